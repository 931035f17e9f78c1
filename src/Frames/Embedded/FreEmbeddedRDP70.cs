/*
 * Remote desktop session view that uses the version 7.0 client control. The base view makes the
 * control through CreateClient and carries out connecting, focus and channel messages.
 */
using AxMSTSCLib;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Remote desktop session with the version 7.0 client control.
    /// </summary>
    public class FreEmbeddedRDP70 : FreEmbeddedRDP
    {
        public FreEmbeddedRDP70(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        /// <summary>
        /// Called while the base view is still being constructed, so it returns a fresh control
        /// without touching instance state.
        /// </summary>
        protected override AxMsRdpClient4 CreateClient()
        {
            return new RDPClient70();
        }
    }
}
