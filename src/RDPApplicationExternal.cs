/*
 * Two values, Default (0) and Thinstuff (1), numbered by declaration order.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPApplicationExternal
    {
        Default,
        Thinstuff
    }
}
