/*
 * Supplies the frame for embedded SNMP report entries. CreateFrame wraps the embedded connection
 * result in a new SNMP report view, with no export or checks beforehand.
 */
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedSNMPReportConnector : EmbeddedConnector
    {
        #region Methods

        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            return new FreEmbeddedSNMPReport(result);
        }
        #endregion       
    }
}
