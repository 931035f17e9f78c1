/*
 * Sets the user name stored on one session looked up by GUID, after confirming that the session
 * exists and the current user may edit it. The new name is applied through the connection-type
 * layer, and the connection is then saved, with an optional refresh of the running application.
 */
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Set, "RDMUsername")]
    [CmdletDescription("Set the username from the specified session.")]
    [RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMSessionDomainCommand), typeof(SetRDMSessionDomainCommand), typeof(GetRDMSessionUsernameCommand), typeof(GetRDMSessionPasswordCommand), typeof(SetRDMSessionPasswordCommand))]
    [Example(Code = "PS C:\\> Set-RDMSessionUserName \"{00000000-0000-0000-0000-000000000000}\" \"localadmin\"", Remarks = "Set the username from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
    [Example(Code = "PS C:\\> $list = Get-RDMSession; Get-RDMSessionPassword -ID $list[1].ID -Username ", Remarks = "Retrieves the list of available sessions and gets the password from the the second element in the list.")]
    public class SetRDMSessionUsernameCommand : BaseCommand
    {
        public SetRDMSessionUsernameCommand() : base(false)
        { }

        /// <summary>
        /// Pipeline input binds to ID, so piping several GUIDs runs ProcessRecord once per GUID and
        /// gives each the same UserName.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        /// <summary>
        /// The parameter is mandatory and has no AllowEmptyString attribute, so PowerShell rejects
        /// a null or empty UserName before ProcessRecord runs.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true)]
        public String UserName { get; set; }

        [Parameter(Position = 2, Mandatory = false, HelpMessage = "Send refresh notification to Remote Desktop Manager application.")]
        public SwitchParameter Refresh { get; set; }

        protected override void ProcessRecord()
        {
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

            // No success flag is checked here, so the save below runs whenever the lookup and the
            // permission check pass.
            ConnectionTypeManager.SetHostUserName(connection, UserName);
            ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
            if (Refresh)
            {
                // The refresh follows the save, so the application reloads the stored name; the
                // communicator channel is left open.
                RemoteDesktopManagerCommunicator.RefreshConnections();
            }
        }
    }
}
