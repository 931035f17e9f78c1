/*
 * Two double-click actions: SelectTemplate is 0, SelectSubConnection is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DoubleClickActions
    {
        SelectTemplate,
        SelectSubConnection
    }
}
