// Stand-in for the 1Password keychain reader (OnePasswordManagement): one entry of a keychain.
namespace OnePasswordManagement
{
    public class KeychainItem
    {
        public KeychainItem Folder { get; internal set; }
        public string Id { get; internal set; }
        public bool IsDeleted { get; internal set; }
        public bool IsFolder { get; internal set; }
        public string Name { get; internal set; }
    }
}
