// Stand-in for the Rebex libraries (paid, not used): the entries of a remote folder listing.
using System;
using System.Collections.Generic;

namespace Rebex.Net
{
    public class SftpItem
    {
        internal SftpItem(string name, bool isDirectory, long length, DateTime modified)
        {
            this.Name = name;
            this.IsDirectory = isDirectory;
            this.Length = length;
            this.Modified = modified;
        }

        public bool IsDirectory { get; private set; }
        public long Length { get; private set; }
        public DateTime Modified { get; private set; }
        public string Name { get; private set; }
    }

    public class FtpItem
    {
        internal FtpItem(string name, bool isDirectory, long length, DateTime modified)
        {
            this.Name = name;
            this.IsDirectory = isDirectory;
            this.Length = length;
            this.Modified = modified;
        }

        public bool IsDirectory { get; private set; }
        public long Length { get; private set; }
        public DateTime Modified { get; private set; }
        public string Name { get; private set; }
    }

    public class SftpItemCollection : List<SftpItem>
    {
    }

    public class FtpItemCollection : List<FtpItem>
    {
    }
}
