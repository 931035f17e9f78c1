// Stand-in for the older Azure storage SDK: who may read a container without a key.
namespace Microsoft.WindowsAzure.StorageClient
{
    public enum BlobContainerPublicAccessType
    {
        Off,
        Container,
        Blob
    }
}
