using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The LastPass credential entry type. No resolver for it exists in this code.
    /// </summary>
    public class LastPassCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public LastPassCredentialResolverConnectionTypeDescriptor()
            : base("LastPass", CredentialResolverConnectionType.LastPass, Resources.CredentialLastPassSmall, Resources.CredentialLastPassLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            return null;
        }
    }
}
