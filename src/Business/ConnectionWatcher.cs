using System;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// An opened session that is watched until it closes, with the VPN opened for it, if any,
    /// which is closed with it.
    /// </summary>
    public class ConnectionWatcher
    {
        public ConnectionWatcher(ConnectionResult connectionResult, VpnResult vpnResult)
        {
            this.ConnectionResult = connectionResult;
            this.VpnResult = vpnResult;
            this.StartDate = DateTime.Now;
        }

        public ConnectionResult ConnectionResult { get; private set; }

        public DateTime StartDate { get; private set; }

        public VpnResult VpnResult { get; private set; }
    }
}
