using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Connection String credential entry type. No resolver for it exists in this code.
    /// </summary>
    public class ConnectionStringCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public ConnectionStringCredentialResolverConnectionTypeDescriptor()
            : base("Connection String", CredentialResolverConnectionType.ConnectionString, Resources.RibbonDatabaseSmall, Resources.RibbonDatabaseLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            return null;
        }
    }
}
