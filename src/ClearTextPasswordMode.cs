/*
 * Clear-text password modes: None, ClearText and Custom, with ordinals 0 to 2.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ClearTextPasswordMode
    {
        None,
        ClearText,
        Custom
    }
}
