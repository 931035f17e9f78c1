/*
 * Implements a PowerShell cmdlet that closes one open session chosen by its GUID. ProcessRecord
 * looks the session up in the connection manager, warns and stops if it is not found, and asks the
 * user to confirm unless -Force is set. It then passes a close request naming that session's ID to
 * the communicator and closes the communicator channel.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Close, "RDM-Session", SupportsShouldProcess = true, SupportsTransactions = false),
    CmdletDescription("Close an opened session.", "You will be prompted to confirm the close."),
    Example(Code = @"PS C:\> Close-RDM-Session -ID ""{00000000-0000-0000-0000-000000000000}"" -Force", Remarks = "Force close of the session with ID = \"{00000000-0000-0000-0000-000000000000}\"."),
    Example(Code = @"PS C:\> Close-RDM-Session ""{00000000-0000-0000-0000-000000000000}""", Remarks = "Close session with ID = \"{00000000-0000-0000-0000-000000000000}\"."),
    Example(Code = @"PS C:\> $list = Get-RDM-Session; Close-RDM-Session $list[1].ID", Remarks = "Retrieves the list of available sessions, close the session at index 1."),
    RelatedCmdlets(typeof(GetRDMDatasourceCommandClassic), typeof(SetRDMDatasourceCommandClassic), typeof(GetRDMSessionCommandClassic))]
    public class CloseRDMSessionCommandClassic : BaseCommand
    {
        /// <summary>
        /// Because ValueFromPipeline is set, a GUID piped in binds here and ProcessRecord runs once
        /// per piped value, so each ID is looked up, confirmed and closed on its own.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to be closed.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        /// <summary>
        /// When present, the ShouldContinue prompt is skipped entirely.
        /// </summary>
        [Parameter(Position = 2, Mandatory = false, HelpMessage = "Forces close of the session without confirmation by the user. Optional.")]
        public SwitchParameter Force { get; set; }
        protected override void ProcessRecord()
        {
            var session = Managers.ConnectionManager.FindConnection(ID);
            // An unknown ID only writes a warning, so a pipeline of IDs goes on to the next one.
            if (session == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            if (!Force)
            {
                // These flags are local, so they start false on every record and the user is
                // prompted again for each piped ID.
                bool yesToAll = false, noToAll = false;
                string message = string.Format(MsgResources.DoYouReallyWantToCloseTheSessionX, session.Name);
                if (!ShouldContinue(message, MsgResources.Warning, ref yesToAll, ref noToAll))
                {
                    return;
                }
            }

            // The request is given as argument strings: "/Close", then "/Session:" followed by the
            // found session's ID.
            RemoteDesktopManagerCommunicator.CloseConnections(new string[] { "/Close", string.Format("/Session:{0}", session.ID) });
            // Runs after every close request, so it happens once per processed ID.
            RemoteDesktopManagerCommunicator.CloseChannel();
        }
    }
}
