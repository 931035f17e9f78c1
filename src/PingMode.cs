/*
 * Network test modes: Ping (0), PortScan (1), TraceRoute (2).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PingMode
    {
        Ping,
        PortScan,
        TraceRoute
    }
}
