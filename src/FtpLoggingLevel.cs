namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// How much of a transfer session goes to its log; the values are those of Rebex.LogLevel,
    /// which the log writer is handed.
    /// </summary>
    public enum FtpLoggingLevel
    {
        Verbose = 0,
        Debug = 10,
        Info = 20,
        Error = 30,
        Off = 100
    }
}
