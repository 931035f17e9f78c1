/*
 * Five gateway usage choices, numbered 0 to 4; ProxyModeNoneDirect is 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPGatewayUsageMethod
    {
        ProxyModeNoneDirect,
        ModeDirect,
        ProxyModeDetect,
        ProxyModeDefault,
        NoneDetect
    }
}
