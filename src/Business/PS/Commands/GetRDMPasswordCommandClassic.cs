/*
 * Returns the password of one session found by GUID, but only for sessions whose AllowClipboard
 * flag is set. ProcessRecord first checks that the session exists and then checks the flag,
 * warning and stopping at either step. Otherwise it fetches the password through
 * ConnectionTypeManager, records the read only when the result is non-empty, and writes the
 * result.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Get, "RDM-Password", SupportsShouldProcess = false, SupportsTransactions = false),
    CmdletDescription("Get the password from the specified session.", "Get the password from the specified session. Session must be marked as \"Allow show credentials\" if not null is returned."),
    Example(Code = @"PS C:\> Get-RDM-Password ""{00000000-0000-0000-0000-000000000000}""", Remarks = "Get the password from the session with ID = \"{00000000-0000-0000-0000-000000000000}\"."),
    Example(Code = @"PS C:\> $list = Get-RDMSession; Get-RDM-Password $list[1].ID", Remarks = "Retrieves the list of available sessions and gets the password from the the second element in the list."),
    RelatedCmdlets(typeof(GetRDMSessionCommandClassic), typeof(GetRDMDomainCommandClassic), typeof(SetRDMDomainCommandClassic), typeof(GetRDMUsernameCommandClassic), typeof(SetRDMUsernameCommandClassic), typeof(SetRDMSessionPasswordCommand))]
    public class GetRDMPasswordCommandClassic : BaseCommand
    {
        /// <summary>
        /// Piped GUIDs bind here, and each one is processed separately.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }
        protected override void ProcessRecord()
        {
            var session = Managers.ConnectionManager.FindConnection(ID);
            if (session == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            // This check comes before any password lookup, so a session with AllowClipboard false
            // gets an access-denied warning and no output.
            if (!session.AllowClipboard)
            {
                WriteWarning(MsgResources.AccessDenied);
                return;
            }

            var result = ConnectionTypeManager.GetHostPassword(session, true);

            // The read is recorded through TouchRDMGetPassword only for a non-empty password.
            if (!string.IsNullOrEmpty(result))
            {
                DataEntryConnectionTypeManager.TouchRDMGetPassword(session);
            }

            // A null or empty result is still written to the pipeline.
            WriteObject(result);
        }
    }
}
