/*
 * Default is zero; V2 precedes V1, so V2 equals one and V1 two.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum HyperVVersion
    {
        Default,
        V2,
        V1
    }
}
