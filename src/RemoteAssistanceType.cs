namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Stored in the entry's XML; Default is the value of a new entry.
    /// </summary>
    public enum RemoteAssistanceType
    {
        Default
    }
}
