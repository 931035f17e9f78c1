// Stand-in for the older Azure storage SDK: the storage error the program tells apart.
namespace Microsoft.WindowsAzure.StorageClient
{
    public enum StorageErrorCode
    {
        ResourceNotFound
    }
}
