/*
 * Two values; Default is 0, so an unset field reads Default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum KeePassMethod
    {
        Default,
        AlwaysPrompt
    }
}
