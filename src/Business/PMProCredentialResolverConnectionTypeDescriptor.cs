/*
 * Describes the Password Manager Pro credential entry type and creates a resolver for it from the
 * entry's credentials.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Password Manager Pro credential entry type.
    /// </summary>
    public class PMProCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public PMProCredentialResolverConnectionTypeDescriptor()
            : base("Password Manager Pro", CredentialResolverConnectionType.PMPro, Resources.CredentialPMProSmall, Resources.CredentialPMProLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            // Each call builds a new resolver. A null credentialConnection throws here, because
            // its Credentials are read directly.
            return new CredentialPMProResolver(credentialConnection.Credentials);
        }
    }
}
