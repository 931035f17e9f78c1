using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Google Chrome credential entry type. No resolver for it exists in this code.
    /// </summary>
    public class GoogleChromeCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public GoogleChromeCredentialResolverConnectionTypeDescriptor()
            : base("Google Chrome", CredentialResolverConnectionType.ChromePasswordManager, Resources.CredentialDefaultSmall, Resources.CredentialDefaultLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            return null;
        }
    }
}
