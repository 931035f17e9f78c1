/*
 * Remote desktop session view that uses the version 6.1 client control. Everything except the
 * choice of control comes from the base remote desktop view.
 */
using AxMSTSCLib;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Remote desktop session with the version 6.1 client control.
    /// </summary>
    public class FreEmbeddedRDP61 : FreEmbeddedRDP
    {
        public FreEmbeddedRDP61(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        /// <summary>
        /// Invoked by the base constructor, which docks the returned control and adds it to the
        /// view; no instance state of this class exists yet.
        /// </summary>
        protected override AxMsRdpClient4 CreateClient()
        {
            return new RDPClient61();
        }
    }
}
