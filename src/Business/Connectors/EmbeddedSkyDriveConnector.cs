/*
 * Supplies the embedded frame by wrapping the connection result in a new FreEmbeddedSkyDrive, with
 * no checks beforehand.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedSkyDriveConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult connectionResult)
        {
            return new FreEmbeddedSkyDrive(connectionResult);
        }
    }
}
