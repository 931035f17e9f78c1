// Stand-in for the older Azure storage SDK: shared access signature credentials.
namespace Microsoft.WindowsAzure
{
    public sealed class StorageCredentialsSharedAccessSignature : StorageCredentials
    {
        public StorageCredentialsSharedAccessSignature(string sasToken)
            : base(new Storage.Auth.StorageCredentials(sasToken))
        {
        }
    }
}
