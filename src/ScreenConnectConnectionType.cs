/*
 * Host is 0, which makes it the default; Guest is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ScreenConnectConnectionType
    {
        Host,
        Guest
    }
}
