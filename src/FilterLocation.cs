/*
 * Four filter locations numbered 0 to 3; None is 0, Statusbar is 3.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum FilterLocation
    {
        None,
        NavigationPanelTop,
        NavigationPanelBottom,
        Statusbar
    }
}
