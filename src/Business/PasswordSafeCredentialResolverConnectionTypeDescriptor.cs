/*
 * Describes the Password Safe credential entry type. Each CreateResolver call wraps the entry's
 * Credentials in a new CredentialPasswordSafeResolver.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Password Safe credential entry type.
    /// </summary>
    public class PasswordSafeCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public PasswordSafeCredentialResolverConnectionTypeDescriptor()
            : base("Password Safe", CredentialResolverConnectionType.PasswordSafe, Resources.CredentialPasswordSafeSmall, Resources.CredentialPasswordSafeLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            // credentialConnection must not be null, since its Credentials are read directly.
            return new CredentialPasswordSafeResolver(credentialConnection.Credentials);
        }
    }
}
