/*
 * Kind of VPN connection command: Route (0) or Custom (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VPNConnectionCommandType
    {
        Route,
        Custom
    }
}
