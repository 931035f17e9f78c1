// Stand-in for the older Azure storage SDK: a blob's properties, read from and written to
// WindowsAzure.Storage's blob properties.
using System;

namespace Microsoft.WindowsAzure.StorageClient
{
    public class BlobProperties
    {
        private readonly Storage.Blob.BlobProperties inner;

        internal BlobProperties(Storage.Blob.BlobProperties inner)
        {
            this.inner = inner;
        }

        public string ContentType
        {
            get { return this.inner.ContentType; }
            set { this.inner.ContentType = value; }
        }

        public DateTime LastModifiedUtc
        {
            get { return this.inner.LastModified.HasValue ? this.inner.LastModified.Value.UtcDateTime : DateTime.MinValue; }
        }

        public long Length
        {
            get { return this.inner.Length; }
        }
    }
}
