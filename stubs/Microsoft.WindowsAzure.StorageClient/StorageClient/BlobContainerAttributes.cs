// Stand-in for the older Azure storage SDK: the attributes (properties) of a container.
namespace Microsoft.WindowsAzure.StorageClient
{
    public class BlobContainerAttributes
    {
        internal BlobContainerAttributes(Storage.Blob.BlobContainerProperties properties)
        {
            this.Properties = new BlobContainerProperties(properties);
        }

        public BlobContainerProperties Properties { get; private set; }
    }
}
