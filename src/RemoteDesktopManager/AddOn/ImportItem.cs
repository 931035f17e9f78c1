namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An entry offered to an import add-on: where it is, its name, its address and the entry.
    /// </summary>
    public class ImportItem
    {
        public ImportItem(string group, string name, string host, object tag)
        {
            this.Group = group;
            this.Name = name;
            this.Host = host;
            this.Tag = tag;
        }

        public string Group { get; private set; }

        public string Host { get; private set; }

        public string Name { get; private set; }

        public object Tag { get; private set; }
    }
}
