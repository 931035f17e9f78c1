namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Type of a row of the server log table (stored as a number); no value is named by this code.
    /// </summary>
    public enum LogMessageType
    {
    }
}
