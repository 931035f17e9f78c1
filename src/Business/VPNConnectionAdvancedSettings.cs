
/*
 * Editable copy of a connection's VPN detection settings. LoadFromConnection copies the adapter
 * name and the custom ping host and port from connection.VPN, and SaveToConnection writes them
 * back. A null connection makes either call do nothing. Changes reach the connection only after
 * SaveToConnection is called.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class VPNConnectionAdvancedSettings
    {
        public string DetectNetworkAdapterName { get; set; }
        public string PingCustomHost { get; set; }
        public int PingCustomPort { get; set; }

        public void LoadFromConnection(Connection connection)
        {
            if (connection == null) { return; }

            DetectNetworkAdapterName = connection.VPN.DetectNetworkAdapterName;
            PingCustomHost = connection.VPN.PingCustomHost;
            PingCustomPort = connection.VPN.PingCustomPort;
        }

        public void SaveToConnection(Connection connection)
        {
            if (connection == null) { return; }

            connection.VPN.DetectNetworkAdapterName = DetectNetworkAdapterName;
            connection.VPN.PingCustomHost = PingCustomHost;
            connection.VPN.PingCustomPort = PingCustomPort;
        }
    }
}
