/*
 * Ten tile colour styles numbered 0 through 9 in declared order, Blue first.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DashboardTileStyle
    {
        Blue,
        DarkGreen,
        Green,
        DarkBlue,
        LightBlue,
        DarkGray,
        LightGray,
        Orange,
        Yellow,
        Red
    }
}
