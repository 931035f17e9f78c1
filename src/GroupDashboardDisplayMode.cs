/*
 * One member, All, with value zero, the default of any unset field.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum GroupDashboardDisplayMode
    {
        All
    }
}
