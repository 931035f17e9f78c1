namespace Daldevel.RemoteDesktopManager
{
    public enum FilterLocation
    {
        None,
        Status,
        NavigationPanelTop,
        NavigationPanelBottom,
        Statusbar,
        Bottom,
        Top,
        StatusBar
    }
}
