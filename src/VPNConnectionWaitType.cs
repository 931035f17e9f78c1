/*
 * How the program waits for a VPN connection; Time is the only value.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VPNConnectionWaitType
    {
        Time
    }
}
