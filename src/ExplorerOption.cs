namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Splitter distances of the embedded explorer views, kept in the user's extension options.
    /// </summary>
    public class ExplorerOption
    {
        public int FileExplorerDistance { get; set; }

        public int SplitterBottomDistance { get; set; }

        public int SplitterLeftDistance { get; set; }

        public int SplitterTopDistance { get; set; }

        public int WindowsExplorerDistance { get; set; }
    }
}
