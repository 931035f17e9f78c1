/*
 * Remote desktop session view that uses the version 6.0 client control. The base view creates the
 * control through CreateClient, docks it and handles every connection step.
 */
using AxMSTSCLib;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Remote desktop session with the version 6.0 client control.
    /// </summary>
    public class FreEmbeddedRDP60 : FreEmbeddedRDP
    {
        public FreEmbeddedRDP60(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        /// <summary>
        /// Runs during base construction, ahead of this constructor's body, so it can only build
        /// and return a new control.
        /// </summary>
        protected override AxMsRdpClient4 CreateClient()
        {
            return new RDPClient60();
        }
    }
}
