/*
 * Single value, Code, which is 0 and the default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ScreenConnectSessionType
    {
        Code
    }
}
