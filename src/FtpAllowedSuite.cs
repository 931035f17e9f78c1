/*
 * Lists the allowed FTP cipher suites; AllCiphers is the only value.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum FtpAllowedSuite
    {
        AllCiphers
    }
}
