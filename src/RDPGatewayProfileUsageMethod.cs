/*
 * Two choices, Default (0) and Explicit (1), numbered by declaration order.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPGatewayProfileUsageMethod
    {
        Default,
        Explicit
    }
}
