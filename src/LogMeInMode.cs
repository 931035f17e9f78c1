/*
 * The two modes this connection kind offers: DesktopShortcut and DashboardHost.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum LogMeInMode
    {
        DesktopShortcut,
        DashboardHost
    }
}
