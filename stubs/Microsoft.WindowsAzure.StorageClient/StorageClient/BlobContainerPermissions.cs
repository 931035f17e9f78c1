// Stand-in for the older Azure storage SDK: the public access setting of a container.
namespace Microsoft.WindowsAzure.StorageClient
{
    public class BlobContainerPermissions
    {
        public BlobContainerPublicAccessType PublicAccess { get; set; }
    }
}
