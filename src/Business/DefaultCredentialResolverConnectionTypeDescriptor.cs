/*
 * Describes the Default credential entry type, whose resolver is built from the credentials stored
 * on the credential entry itself.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Default credential entry type.
    /// </summary>
    public class DefaultCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public DefaultCredentialResolverConnectionTypeDescriptor()
            : base("Default", CredentialResolverConnectionType.Default, Resources.CredentialDefaultSmall, Resources.CredentialDefaultLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            // A null credentialConnection throws here. Unlike the Apple Keychain, Firefox and
            // Connection String types, which return null, this type always gives a resolver.
            return new CredentialResolver(credentialConnection.Credentials);
        }
    }
}
