using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Stand-in for the UltraVNC viewer control, which is not available here: the session is
    /// shown by the built-in VNC client, as FreEmbeddedVNC does.
    /// </summary>
    public class FreEmbeddedUltraVnc : FreEmbeddedVNC
    {
        public FreEmbeddedUltraVnc(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }
    }
}
