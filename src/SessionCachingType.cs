/*
 * Five values from 0; Disabled is 0 and DisableCaching is 4.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SessionCachingType
    {
        Disabled,
        SimpleCaching,
        NoCaching,
        IntelligentCaching,
        DisableCaching
    }
}
