/*
 * Methods for checking a connection: default, ping, port scan or TCP.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PingConnectionMethod
    {
        Default,
        Ping,
        PortScan,
        Tcp
    }
}
