// Stand-in for the older Azure storage SDK: the blob service of an account, handed on to
// WindowsAzure.Storage's CloudBlobClient.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.WindowsAzure.StorageClient
{
    public class CloudBlobClient
    {
        private readonly Storage.Blob.CloudBlobClient inner;

        internal CloudBlobClient(Storage.Blob.CloudBlobClient inner)
        {
            this.inner = inner;
        }

        public CloudBlobContainer GetContainerReference(string containerAddress)
        {
            return new CloudBlobContainer(this.inner.GetContainerReference(containerAddress));
        }

        public IEnumerable<CloudBlobContainer> ListContainers()
        {
            return StorageClientException.Run(() => this.inner.ListContainers().Select(c => new CloudBlobContainer(c)).ToList());
        }
    }
}
