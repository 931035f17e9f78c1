/*
 * Says which tab page gets focus: None (0), or the Dashboard (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TabPageFocusType
    {
        None,
        Dashboard
    }
}
