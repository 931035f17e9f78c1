using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Mozilla Firefox credential entry type. No resolver for it exists in this code.
    /// </summary>
    public class FirefoxCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public FirefoxCredentialResolverConnectionTypeDescriptor()
            : base("Mozilla Firefox", CredentialResolverConnectionType.FirefoxPasswordManager, Resources.FirefoxSmall, Resources.FirefoxLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            return null;
        }
    }
}
