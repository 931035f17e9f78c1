// Stand-in for the older Azure storage SDK: an item of a blob listing (a blob or a directory).
using System;

namespace Microsoft.WindowsAzure.StorageClient
{
    public interface IListBlobItem
    {
        Uri Uri { get; }
    }
}
