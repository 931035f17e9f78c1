/*
 * Supplies the embedded frame by wrapping the given connection result in a new FreEmbeddedAws,
 * with no checks beforehand.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedAwsConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            return new FreEmbeddedAws(result);
        }
    }
}
