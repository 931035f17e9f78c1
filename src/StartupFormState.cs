/*
 * Minimized is 0, which makes it the default; FullScreen is 3.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum StartupFormState
    {
        Minimized,
        LastSaved,
        Maximized,
        FullScreen
    }
}
