using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The KeePass credential entry type.
    /// </summary>
    public class KeePassCredentialResolverConnectionTypeDescriptor : CredentialResolverConnectionTypeDescriptor
    {
        public KeePassCredentialResolverConnectionTypeDescriptor()
            : base("KeePass", CredentialResolverConnectionType.KeePass, Resources.CredentialKeepassSmall, Resources.CredentialKeepassLarge)
        {
        }

        /// <summary>
        /// Key of KeePass in the installation paths, and the files in its folder.
        /// </summary>
        public const string ApplicationName = "KeePass";
        public const string ApplicationFileName = "KeePass.exe";
        public const string KeePassPlugin = "RemoteDesktopManagerPlugin.dll";
        public const string KeePassConnector = "RemoteDesktopManagerConnector.dll";

        public override CredentialResolver CreateResolver(Connection credentialConnection)
        {
            return new CredentialKeePassResolver(credentialConnection.Credentials);
        }
    }
}
