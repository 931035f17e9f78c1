// Stand-in for the older Azure storage SDK: a storage account, handed on to WindowsAzure.Storage.
using Microsoft.WindowsAzure.StorageClient;

namespace Microsoft.WindowsAzure
{
    public sealed class CloudStorageAccount
    {
        private readonly Storage.CloudStorageAccount inner;

        public CloudStorageAccount(StorageCredentials storageCredentials, bool useHttps)
            : this(new Storage.CloudStorageAccount(storageCredentials.Inner, useHttps))
        {
        }

        private CloudStorageAccount(Storage.CloudStorageAccount inner)
        {
            this.inner = inner;
        }

        public static CloudStorageAccount DevelopmentStorageAccount
        {
            get { return new CloudStorageAccount(Storage.CloudStorageAccount.DevelopmentStorageAccount); }
        }

        public CloudBlobClient CreateCloudBlobClient()
        {
            return new CloudBlobClient(this.inner.CreateCloudBlobClient());
        }
    }
}
