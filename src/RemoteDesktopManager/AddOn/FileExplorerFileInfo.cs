using System;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// A file, folder or root shown by a file explorer add-on.
    /// </summary>
    public class FileExplorerFileInfo
    {
        public string FullPath { get; set; }

        public bool IsDirectory { get; set; }

        public bool IsRoot { get; set; }

        public DateTime? LastModified { get; set; }

        public string Name { get; set; }

        public long Size { get; set; }

        public object Tag { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
