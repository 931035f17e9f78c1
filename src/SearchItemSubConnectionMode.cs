/*
 * Single value, Ignore, which is 0 and the default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SearchItemSubConnectionMode
    {
        Ignore
    }
}
