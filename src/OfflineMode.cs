namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Each mode holds the rights of the modes below it (caching 1, offline 2, edit 4), so that
    /// combining several sources with a bitwise and keeps the most restrictive one.
    /// </summary>
    public enum OfflineMode
    {
        Disabled = 0,
        Cache = 1,
        ReadOnly = 3,
        ReadWrite = 7
    }
}
