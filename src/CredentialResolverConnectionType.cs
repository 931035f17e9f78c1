/*
 * Enumerates nineteen credential resolver connection types: None, Default, then seventeen kinds of
 * external store or source, among them a connection string, a private key and a host.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CredentialResolverConnectionType
    {
        None,
        Default,
        KeePass,
        LastPass,
        PasswordSafe,
        RoboForm,
        OnePassword,
        WindowsVault,
        PasswordVaultManager,
        ChromePasswordManager,
        SecretServer,
        FirefoxPasswordManager,
        ConnectionString,
        PrivateKey,
        Host,
        AppleKeychain,
        PMPro,
        Passwordstate,
        PleasantPasswordServer
    }
}
