/*
 * DoNotPlay is 0, which makes it the default; BringToThisComputer is 2.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SoundHook
    {
        DoNotPlay,
        LeaveAtRemoteComputer,
        BringToThisComputer
    }
}
