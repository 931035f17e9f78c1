/*
 * Sets the host user name of one connection, found by GUID, and saves the connection to the
 * current data source. Unless NoRefresh is set, it then asks the running application to refresh
 * its connections. If the connection is missing or the caller lacks edit permission, the cmdlet
 * writes a warning and stops before changing anything.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Set, "RDM-Username", SupportsShouldProcess = false, SupportsTransactions = false)]
    [Example(Code = "PS C:\\> $list = Get-RDMSession; Get-RDM-Password -ID $list[1].ID -Username ", Remarks = "Retrieves the list of available sessions and gets the password from the the second element in the list.")]
    [Example(Code = "PS C:\\> Set-RDM-Username \"{00000000-0000-0000-0000-000000000000}\" \"localadmin\"", Remarks = "Set the username from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
    [CmdletDescription("Set the username from the specified session.")]
    [RelatedCmdlets(typeof(GetRDMSessionCommandClassic), typeof(GetRDMSessionDomainCommand), typeof(SetRDMDomainCommandClassic), typeof(GetRDMUsernameCommandClassic), typeof(GetRDMPasswordCommandClassic), typeof(SetRDMPasswordCommandClassic))]
    public class SetRDMUsernameCommandClassic : BaseCommand
    {
        /// <summary>
        /// Because ID accepts pipeline input, ProcessRecord runs once per piped GUID, so each ID is
        /// looked up, changed and saved on its own.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = @"Specifies the GUID of the session to get the password from.

Must be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        [Parameter(Position = 2, Mandatory = false, HelpMessage = @"Do not send refresh notification back to Remote Desktop Manager.
This should be used when looping trough sessions (for optimization).")]
        public SwitchParameter NoRefresh { get; set; }

        [Parameter(Position = 1, Mandatory = true)]
        public string UserName { get; set; }

        protected override void ProcessRecord()
        {
            Connection connection = ConnectionManager.FindConnection(ID);

            // A null lookup result means no connection has this ID.
            if (connection == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            // The permission check comes before any change, so a connection the caller cannot edit
            // is left untouched.
            if (!SecurityManager.CanEdit(connection))
            {
                WriteWarning(MsgResources.AccessDenied);
                return;
            }

            ConnectionTypeManager.SetHostUserName(connection, UserName);

            // The save follows the change, so the stored connection carries the new user name.
            ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);

            // Unlike the session cmdlet, this path sends only the refresh and does not close the
            // communication channel.
            if (!NoRefresh)
            {
                RemoteDesktopManagerCommunicator.RefreshConnections();
            }
        }
    }
}
