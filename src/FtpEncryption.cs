/*
 * Lists the FTP encryption modes: implicit, explicit SSL, explicit TLS, or none.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum FtpEncryption
    {
        ImplicitEncryption,
        ExplicitSSLEncryption,
        ExplicitTLSEncryption,
        NoEncryption
    }
}
