/*
 * Saves a session object back to the current data source as a connection, then, unless NoRefresh
 * is set, asks the running application to reload its connections and closes the communication
 * channel. No lookup or permission check happens here, so the Session parameter must already carry
 * an underlying connection object.
 */
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [CmdletDescription("Save/set the session.", "Save/set the session. Session must be first fetch via Session property of the Get-RDM-Session cmdlet or via the New-RDMSession result.")]
    [Example(Code = "PS C:\\> $session = New-RDM-Session -Name \"New Sesion\" -Host \"myServer\" -Kind \"RDPConfigured\";Set-RDMSession $session", Remarks = "Create & save new session.")]
    [Example(Code = "PS C:\\> $list = Get-RDM-Session; $list[1].Session.Name = \"New Name\";Set-RDM-Session $list[1].Session", Remarks = "Retrieves the list of available sessions, modify the name of the second session, update the session.")]
    [RelatedCmdlets(typeof(GetRDMDatasourceCommandClassic), typeof(SetRDMDatasourceCommandClassic), typeof(GetRDMSessionCommandClassic), typeof(GetRDMUsernameCommandClassic), typeof(RemoveRDMSessionCommandClassic))]
    [Cmdlet(VerbsCommon.Set, "RDM-Session", SupportsShouldProcess = false, SupportsTransactions = false)]
    public class SetRDMSessionCommandClassic : BaseCommand
    {
        [Parameter(Position = 1, Mandatory = false, HelpMessage = @"Do not send refresh notification back to Remote Desktop Manager.
This should be used when looping trough sessions (for optimization).")]
        public SwitchParameter NoRefresh { get; set; }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "Session object, must be retrieved from Get-RDM-Session or created via New-RDMSession.")]
        public Session Session { get; set; }

        protected override void ProcessRecord()
        {
            // The cast uses 'as', so if the wrapped object is not a Connection, the value handed
            // to SaveConnection is null rather than an exception being thrown here.
            var connection = this.Session.session as Connection;         
            ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
            // The refresh runs only after the save, so the application reloads the state just
            // written; skipping it saves one refresh per call when looping.
            if (!NoRefresh)
            {
                RemoteDesktopManagerCommunicator.RefreshConnections();
                RemoteDesktopManagerCommunicator.CloseChannel();
            }
        }       

    }
}
