namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// A file an add-on's editor asks the program to keep inside the entry.
    /// </summary>
    public class EmbeddedDataInfo
    {
        public EmbeddedDataInfo(string path, string subType)
        {
            this.Path = path;
            this.SubType = subType;
        }

        public byte[] Data { get; set; }

        public string Path { get; private set; }

        public string SubType { get; private set; }
    }
}
