/*
 * Supplies the embedded frame for this connector by wrapping the given connection result in a new
 * FreEmbeddedAzureTableStorage; no validation or credential preparation happens before
 * construction.
 */
using System.Web;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedAzureTableStorageConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            return new FreEmbeddedAzureTableStorage(result);
        }
    }
}
