/*
 * Three keyboard hook choices, numbered 0 to 2 in declaration order.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum KeyboardHook
    {
        OnTheLocalComputer,
        OnTheRemoteComputer,
        InFullScreenMode
    }
}
