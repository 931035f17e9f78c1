/*
 * Embedded connector variant whose only change is to build an FreEmbeddedFtp frame from the
 * connection result when a view is created.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedFtpConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            return new FreEmbeddedFtp(result);
        }
    }
}
