// Stand-in for the older Azure storage SDK: a block blob, handed on to WindowsAzure.Storage's
// CloudBlockBlob.
using System;

namespace Microsoft.WindowsAzure.StorageClient
{
    public class CloudBlockBlob : CloudBlob
    {
        public CloudBlockBlob(string blobAbsoluteUri, StorageCredentials credentials)
            : base(new Storage.Blob.CloudBlockBlob(new Uri(blobAbsoluteUri), credentials.Inner))
        {
        }

        internal CloudBlockBlob(Storage.Blob.CloudBlockBlob inner)
            : base(inner)
        {
        }
    }
}
