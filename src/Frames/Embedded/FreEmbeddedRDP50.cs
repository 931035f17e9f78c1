/*
 * Remote desktop session view that uses the version 5.0 client control. The base view does all the
 * connecting and messaging; this class only picks the control.
 */
using AxMSTSCLib;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Remote desktop session with the version 5.0 client control.
    /// </summary>
    public class FreEmbeddedRDP50 : FreEmbeddedRDP
    {
        public FreEmbeddedRDP50(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        /// <summary>
        /// Called from the base constructor before this class's constructor body runs, so it must
        /// not rely on instance state.
        /// </summary>
        protected override AxMsRdpClient4 CreateClient()
        {
            return new RDPClient50();
        }
    }
}
