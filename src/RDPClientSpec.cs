/*
 * Four client settings, numbered 0 to 3 by declaration order, Default first.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPClientSpec
    {
        Default,
        ThinClientMode,
        SmallCacheMode,
        FullMode
    }
}
