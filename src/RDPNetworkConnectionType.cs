/*
 * Seven network connection types numbered 0 to 6: Default 0, LAN 6.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPNetworkConnectionType
    {
        Default,
        Modem,
        LowSpeedBroadband,
        Satellite,
        HighSpeedBroadband,
        WAN,
        LAN
    }
}
