/*
 * Clears the connection manager's cache and then asks the running application to refresh its
 * connections, with no parameters and no data-source check.
 */
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [CmdletDescription("Update RDM user interface.")]
    [Example(Code = "PS C:\\> Update-RDMUI", Remarks = "Update RDM user interface.")]
    [Cmdlet(VerbsData.Update, "UpdateRDMUI", SupportsShouldProcess = false, SupportsTransactions = false)]
    public class UpdateRDMUICommand : BaseCommand
    {
        public UpdateRDMUICommand() : base(true)
        {
        }

        protected override void ProcessRecord()
        {
            // The cache is reset before the refresh request is sent.
            ConnectionManager.ResetCache();
            RemoteDesktopManagerCommunicator.RefreshConnections();
        }
    }
}
