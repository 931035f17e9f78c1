/*
 * Four plugin states numbered 0 to 3; an unset field reads Undefined.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum KeePassPluginStatus
    {
        Undefined,
        NotInstalled,
        Installed,
        OutOfDate
    }
}
