/*
 * Interface layouts: Legacy (0), DockingMenu (1) and DockingRibbon (2).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum OptionGUI
    {
        Legacy,
        DockingMenu,
        DockingRibbon
    }
}
