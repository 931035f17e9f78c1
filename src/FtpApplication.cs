/*
 * Lists the FTP client choices: default, configured, or a named client.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum FtpApplication
    {
        Default,
        Configured,
        Filezilla,
        WinSCP
    }
}
