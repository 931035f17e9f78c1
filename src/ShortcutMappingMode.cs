/*
 * None is 0, Text is 1, NoEmbeddedFocus is 2, Global is 3.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ShortcutMappingMode
    {
        None,
        Text,
        NoEmbeddedFocus,
        Global
    }
}
