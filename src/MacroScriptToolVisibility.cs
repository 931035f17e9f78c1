/*
 * Where a macro/script tool shows: default, always, per platform, hidden, absent.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum MacroScriptToolVisibility
    {
        Default,
        Always,
        WindowsOnly,
        Hidden,
        MacOnly,
        DoesNotExist
    }
}
