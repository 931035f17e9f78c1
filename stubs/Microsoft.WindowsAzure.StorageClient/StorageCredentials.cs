// Stand-in for the older Azure storage SDK: credentials for a storage account, handed on to
// WindowsAzure.Storage's StorageCredentials.
namespace Microsoft.WindowsAzure
{
    public abstract class StorageCredentials
    {
        internal StorageCredentials(Storage.Auth.StorageCredentials inner)
        {
            this.Inner = inner;
        }

        internal Storage.Auth.StorageCredentials Inner { get; private set; }
    }
}
