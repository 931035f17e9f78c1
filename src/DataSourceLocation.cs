/*
 * Three locations numbered 0 to 2: Statusbar, then navigation panel top and bottom.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DataSourceLocation
    {
        Statusbar,
        NavigationPanelTop,
        NavigationPanelBottom
    }
}
