/*
 * Three gateway credential sources, numbered 0 to 2, UserPassword first.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPGatewayCredentialsSource
    {
        UserPassword,
        Smartcard,
        AskMeLater
    }
}
