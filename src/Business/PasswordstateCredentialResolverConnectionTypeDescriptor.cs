/*
 * Registers the Passwordstate credential entry type under its display name, enum value and default
 * credential icons, and turns an entry of that type into a resolver.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Passwordstate credential entry type.
    /// </summary>
    public class PasswordstateCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public PasswordstateCredentialResolverConnectionTypeDescriptor()
            : base("Passwordstate", CredentialResolverConnectionType.Passwordstate, Resources.CredentialDefaultSmall, Resources.CredentialDefaultLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            // The resolver is built from the entry's Credentials settings alone, not from the
            // whole Connection.
            return new CredentialPasswordstateResolver(credentialConnection.Credentials);
        }
    }
}
