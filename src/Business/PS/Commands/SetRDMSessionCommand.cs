/*
 * Saves a session object obtained earlier from Get-RDMSession or New-RDMSession back into the
 * current data source, after checking edit rights on the connection it wraps. ProcessRecord
 * unwraps the connection, checks edit permission and saves it. With -Refresh it then tells the
 * running application to reload and closes the channel.
 */
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Set, "RDMSession")]
    [CmdletDescription("Save/set the session.", "Save/set the session. Session must be first fetch via Session property of the Get-RDM-Session cmdlet or via the New-RDMSession result.")]
    [RelatedCmdlets(typeof(GetRDMDatasourceCommand), typeof(SetRDMDatasourceCommand),
        typeof(GetRDMSessionCommand), typeof(NewRDMSessionCommand), typeof(RemoveRDMSessionCommand))]
    [Example(Code = "PS C:\\> $list = Get-RDMSession; $list[1].Name = \"New Name\";Set-RDMSession $list[1]", Remarks = "Retrieves the list of available sessions, modify the name of the second session, update the session.")]
    [Example(Code = "PS C:\\> $session = New-RDMSession -Name \"New Sesion\" -Host \"myServer\" -Kind \"RDPConfigured\";Set-RDMSession $session", Remarks = "Create & save new session.")]
    public class SetRDMSessionCommand : BaseCommand
    {
        public SetRDMSessionCommand() : base(false)
        { }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "Session object, must be retrieved from Get-RDMSession or created via New-RDMSession.")]
        public Session Session { get; set; }

        [Parameter(Position = 1, Mandatory = false, HelpMessage = "Send refresh notification to Remote Desktop Manager application.")]
        public SwitchParameter Refresh { get; set; }

        protected override void ProcessRecord()
        {
            // The `as` cast leaves session null when the wrapped object is not a Connection, and
            // that value still goes to the permission check unchanged.
            var session = this.Session.session as Connection;
            // When the check fails, a warning is written and the method returns, so nothing is
            // saved and no refresh is sent.
            if (!SecurityManager.CanEdit(session))
            {
                WriteWarning(MsgResources.AccessDenied);
                return;
            }

            ConnectionManager.SaveConnection(ConnectionManager.DataSource, session);

            if (Refresh)
            {
                // The refresh runs only after the save, so the application reloads the updated
                // data; the channel is closed right afterwards.
                RemoteDesktopManagerCommunicator.RefreshConnections();
                RemoteDesktopManagerCommunicator.CloseChannel();
            }
        }
    }
}
