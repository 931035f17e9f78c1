/*
 * Three two-factor choices; None is 0, so unset fields read None.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum LastPassTwoFactorAuthenticationType
    {
        None,
        GoogleAuthenticator,
        Yubikey
    }
}
