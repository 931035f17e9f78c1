// Stand-in for the older Azure storage SDK: a container's properties.
using System;

namespace Microsoft.WindowsAzure.StorageClient
{
    public class BlobContainerProperties
    {
        private readonly Storage.Blob.BlobContainerProperties inner;

        internal BlobContainerProperties(Storage.Blob.BlobContainerProperties inner)
        {
            this.inner = inner;
        }

        public DateTime LastModifiedUtc
        {
            get { return this.inner.LastModified.HasValue ? this.inner.LastModified.Value.UtcDateTime : DateTime.MinValue; }
        }
    }
}
