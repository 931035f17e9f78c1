/*
 * Close-all actions: CloseAll or LogOffAll, with ordinals 0 and 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CloseAllConnectionAction
    {
        CloseAll,
        LogOffAll
    }
}
