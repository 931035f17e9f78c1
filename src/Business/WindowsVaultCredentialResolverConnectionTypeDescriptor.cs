/*
 * Describes the Windows Credential Manager credential entry type, shown with the default
 * credential icons.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Windows Credential Manager credential entry type.
    /// </summary>
    public class WindowsVaultCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public WindowsVaultCredentialResolverConnectionTypeDescriptor()
            : base("Windows Credential Manager", CredentialResolverConnectionType.WindowsVault, Resources.CredentialDefaultSmall, Resources.CredentialDefaultLarge)
        {
        }

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            // Each call builds a new resolver bound to the Credentials part of the entry passed
            // in, so that entry's Credentials must be set.
            return new CredentialWindowsVaultResolver(credentialConnection.Credentials);
        }
    }
}
