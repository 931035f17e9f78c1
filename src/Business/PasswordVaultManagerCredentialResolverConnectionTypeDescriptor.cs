using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Password Vault Manager credential entry type.
    /// </summary>
    public class PasswordVaultManagerCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public PasswordVaultManagerCredentialResolverConnectionTypeDescriptor()
            : base("Password Vault Manager", CredentialResolverConnectionType.PasswordVaultManager, Resources.CredentialDefaultSmall, Resources.CredentialDefaultLarge)
        {
        }

        /// <summary>
        /// Key of Password Vault Manager in the installation paths, and its executable.
        /// </summary>
        public const string ApplicationName = "PasswordVaultManager";
        public const string ApplicationFileName = "PasswordVaultManager.exe";

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            return new CredentialPasswordVaultManagerResolver(credentialConnection.Credentials);
        }
    }
}
