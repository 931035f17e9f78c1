/*
 * Replaces the stored password of one session, looked up by its GUID, with a SecureString supplied
 * by the caller. ProcessRecord finds the connection and returns with a warning if it is missing or
 * the current user cannot edit it. It then asks the connection-type layer to set the password and
 * saves only when that call reports success. With -Refresh, the running application is told to
 * reload its connection list after the save.
 */
using System;
using System.Management.Automation;
using System.Security;
using Daldevel.RemoteDesktopManager.Managers;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Set, "RDMPassword")]
    [CmdletDescription("Set the password from the specified session.", "Set the password from the specified session. Session must be marked as \"Allow show credentials\" if not null is returned.")]
    [RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMSessionDomainCommand), typeof(SetRDMSessionDomainCommand), typeof(GetRDMSessionUsernameCommand), typeof(SetRDMSessionUsernameCommand), typeof(GetRDMSessionPasswordCommand))]
    [Example(Code = "PS C:\\> Set-RDMSessionPassword -ID \"{00000000-0000-0000-0000-000000000000}\" -Password (Read-Host -AsSecureString \"Password\")", Remarks = "Set the password from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
    [Example(Code = "PS C:\\> $list = Get-RDMSession; Set-RDMSessionPassword -ID $list[1].ID -Password (Read-Host -AsSecureString \"Password\")", Remarks = "Retrieves the list of available sessions and sets the password from the the second element in the list.")]
    public class SetRDMSessionPasswordCommand : BaseCommand
    {
        public SetRDMSessionPasswordCommand() : base(false)
        { }

        /// <summary>
        /// Because ValueFromPipeline is set, a stream of GUIDs can be piped in; ProcessRecord then
        /// runs once per GUID with the same Password.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        [Parameter(Position = 1, Mandatory = true, HelpMessage = "Password as SecurString.\r\nUse either \"Read-Host -AsSecureString\" or \"ConvertTo-SecureString\"")]
        public SecureString Password { get; set; }

        [Parameter(Position = 2, Mandatory = false, HelpMessage = "Send refresh notification to Remote Desktop Manager application.")]
        public SwitchParameter Refresh { get; set; }

        protected override void ProcessRecord()
        {
            // A null result means no session with this ID is in the current data source; the
            // cmdlet warns and stops instead of throwing.
            Connection connection = ConnectionManager.FindConnection(ID);
            if (connection == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            if (!SecurityManager.CanEdit(connection))
            {
                WriteWarning(MsgResources.AccessDenied);
                return;
            }

            // SetHostPassword returns a flag. When it is false, nothing is saved, no refresh is
            // sent and no warning is written, so the caller gets no output either way.
            var result = ConnectionTypeManager.SetHostPassword(connection, Password);
            if (result)
            {
                ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                if (Refresh)
                {
                    // Unlike Set-RDMSession, the communicator channel is not closed after this
                    // refresh.
                    RemoteDesktopManagerCommunicator.RefreshConnections();
                }
            }
        }
    }
}
