namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// A remote file dragged out of a file explorer, fetched when it is dropped.
    /// </summary>
    public class DragDropSelectedItem
    {
        public DragDropSelectedItem(string sourceFileName)
        {
            this.SourceFileName = sourceFileName;
        }

        public string SourceFileName { get; private set; }
    }
}
