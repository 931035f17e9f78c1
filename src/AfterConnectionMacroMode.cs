/*
 * Enumerates two macro mode values, Default (zero) and Link (one).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum AfterConnectionMacroMode
    {
        Default,
        Link
    }
}
