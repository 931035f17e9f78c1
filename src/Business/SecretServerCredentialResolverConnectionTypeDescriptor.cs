/*
 * Declares the Secret Server credential type. Each CreateResolver call builds a new
 * CredentialSecretServerResolver from the given entry's Credentials settings, not from the entry
 * itself.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Secret Server credential entry type.
    /// </summary>
    public class SecretServerCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public SecretServerCredentialResolverConnectionTypeDescriptor()
            : base("Secret Server", CredentialResolverConnectionType.SecretServer, Resources.CredentialSecretServerSmall, Resources.CredentialSecretServerLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            return new CredentialSecretServerResolver(credentialConnection.Credentials);
        }
    }
}
