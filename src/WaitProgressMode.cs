/*
 * Where wait progress is shown: a Window (0) or the Statusbar (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum WaitProgressMode
    {
        Window,
        Statusbar
    }
}
