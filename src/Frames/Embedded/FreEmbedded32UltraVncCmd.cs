using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Stand-in for the UltraVNC viewer run through the 32-bit host in a 64-bit process: the
    /// session is shown by the built-in VNC client, as FreEmbeddedVNC does.
    /// </summary>
    public class FreEmbedded32UltraVncCmd : FreEmbeddedVNC
    {
        public FreEmbedded32UltraVncCmd(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }
    }
}
