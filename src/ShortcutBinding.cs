/*
 * None is 0, KeyAlt is 1, KeyControl is 2, KeyShift is 3.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ShortcutBinding
    {
        None,
        KeyAlt,
        KeyControl,
        KeyShift
    }
}
