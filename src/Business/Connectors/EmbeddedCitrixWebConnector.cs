/*
 * Supplies the embedded frame by wrapping the given connection result in a new
 * FreEmbeddedCitrixWeb, with no checks beforehand.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedCitrixWebConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            return new FreEmbeddedCitrixWeb(result);
        }
    }
}
