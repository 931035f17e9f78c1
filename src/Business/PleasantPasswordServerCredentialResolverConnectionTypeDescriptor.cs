/*
 * Registers the Pleasant Password Server credential entry type with its own icons and, for an
 * entry of that type, builds a resolver from the entry's Credentials settings.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Pleasant Password Server credential entry type.
    /// </summary>
    public class PleasantPasswordServerCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public PleasantPasswordServerCredentialResolverConnectionTypeDescriptor()
            : base("Pleasant Password Server", CredentialResolverConnectionType.PleasantPasswordServer, Resources.CredentialPleasantPasswordServerSmall, Resources.CredentialPleasantPasswordServerLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            // Each call builds a new resolver; none is cached on the descriptor.
            return new CredentialPleasantPasswordServerResolver(credentialConnection.Credentials);
        }
    }
}
