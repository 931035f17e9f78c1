// Stand-in for the older Azure storage SDK: a virtual directory (name prefix) in a container,
// handed on to WindowsAzure.Storage's CloudBlobDirectory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.WindowsAzure.StorageClient
{
    public class CloudBlobDirectory : IListBlobItem
    {
        private readonly Storage.Blob.CloudBlobDirectory inner;

        internal CloudBlobDirectory(Storage.Blob.CloudBlobDirectory inner)
        {
            this.inner = inner;
        }

        public Uri Uri
        {
            get { return this.inner.Uri; }
        }

        public IEnumerable<IListBlobItem> ListBlobs()
        {
            return StorageClientException.Run(() => Wrap(this.inner.ListBlobs()));
        }

        internal static List<IListBlobItem> Wrap(IEnumerable<Storage.Blob.IListBlobItem> items)
        {
            return items.Select(Wrap).ToList();
        }

        private static IListBlobItem Wrap(Storage.Blob.IListBlobItem item)
        {
            var blockBlob = item as Storage.Blob.CloudBlockBlob;
            if (blockBlob != null)
                return new CloudBlockBlob(blockBlob);

            var blob = item as Storage.Blob.CloudBlob;
            if (blob != null)
                return new CloudBlob(blob);

            return new CloudBlobDirectory((Storage.Blob.CloudBlobDirectory)item);
        }
    }
}
