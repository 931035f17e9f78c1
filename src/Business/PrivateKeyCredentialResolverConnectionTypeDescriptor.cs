using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Private Key credential entry type. No resolver for it exists in this code.
    /// </summary>
    public class PrivateKeyCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public PrivateKeyCredentialResolverConnectionTypeDescriptor()
            : base("Private Key", CredentialResolverConnectionType.PrivateKey, Resources.CredentialPrivateKeySmall, Resources.CredentialPrivateKeyLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            return null;
        }
    }
}
