/*
 * Contact modes: Default or Link.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ContactMode
    {
        Default,
        Link
    }
}
