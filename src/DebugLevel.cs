/*
 * Combinable debug areas, each a distinct power of two from 1 to 8192, so Debug | StopWatch = 10;
 * Off, 0, selects none.
 */
namespace Daldevel.RemoteDesktopManager
{
    [System.Flags]
    public enum DebugLevel
    {
        Off = 0,
        HttpBrowserLinker = 1,
        Debug = 2,
        ProfileManager = 4,
        StopWatch = 8,
        ShowLogSilent = 16,
        ConnectionCache = 32,
        OfflineMode = 64,
        LoadConnectionsDetailed = 128,
        LoadConnections = 256,
        CommandLineParams = 512,
        ChannelListener = 1024,
        OfflineSecurity = 2048,
        DaldevelOnlineDrive = 4096,
        RDMJumpAgent = 8192
    }
}
