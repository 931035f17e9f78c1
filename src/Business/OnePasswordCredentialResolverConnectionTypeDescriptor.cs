using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The 1Password credential entry type. No resolver for it exists in this code.
    /// </summary>
    public class OnePasswordCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public OnePasswordCredentialResolverConnectionTypeDescriptor()
            : base("1Password", CredentialResolverConnectionType.OnePassword, Resources.CredentialOnePasswordSmall, Resources.CredentialOnePasswordLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            return null;
        }
    }
}
