/*
 * Two monitor choices: Default is 0, Primary is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DisplayMonitor
    {
        Default,
        Primary
    }
}
