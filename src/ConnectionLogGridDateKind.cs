/*
 * Date kinds for the log grid, from OriginalTime through UtcToLocalTime and Utc to Custom.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionLogGridDateKind
    {
        OriginalTime,
        UtcToLocalTime,
        Utc,
        Custom
    }
}
