/*
 * Remote desktop session view that uses the version 8.0 client control. Connecting, disconnecting
 * and agent messages all come from the base remote desktop view.
 */
using AxMSTSCLib;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Remote desktop session with the version 8.0 client control.
    /// </summary>
    public class FreEmbeddedRDP80 : FreEmbeddedRDP
    {
        public FreEmbeddedRDP80(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        /// <summary>
        /// The base constructor calls this before this class's constructor body runs, then docks
        /// the result and adds it to its controls.
        /// </summary>
        protected override AxMsRdpClient4 CreateClient()
        {
            return new RDPClient80();
        }
    }
}
