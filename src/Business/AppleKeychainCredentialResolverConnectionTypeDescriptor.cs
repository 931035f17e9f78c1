using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Apple Keychain credential entry type. No resolver for it exists in this code.
    /// </summary>
    public class AppleKeychainCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public AppleKeychainCredentialResolverConnectionTypeDescriptor()
            : base("Apple Keychain", CredentialResolverConnectionType.AppleKeychain, Resources.CredentialDefaultSmall, Resources.CredentialDefaultLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            return null;
        }
    }
}
