namespace Daldevel.RemoteDesktopManager
{
    public enum ExplorerOption
    {
        FileExplorerDistance,
        SplitterBottomDistance,
        SplitterLeftDistance,
        SplitterTopDistance,
        WindowsExplorerDistance
    }
}
