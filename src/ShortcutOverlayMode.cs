/*
 * Single value, All, which is 0 and the default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ShortcutOverlayMode
    {
        All
    }
}
