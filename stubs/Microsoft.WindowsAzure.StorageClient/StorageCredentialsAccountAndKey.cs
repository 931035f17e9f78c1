// Stand-in for the older Azure storage SDK: account name and shared key credentials.
namespace Microsoft.WindowsAzure
{
    public sealed class StorageCredentialsAccountAndKey : StorageCredentials
    {
        public StorageCredentialsAccountAndKey(string accountName, string key)
            : base(new Storage.Auth.StorageCredentials(accountName, key))
        {
        }
    }
}
