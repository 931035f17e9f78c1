namespace Daldevel.RemoteDesktopManager
{
    public enum FtpSecurityType
    {
        NoSecurity
    }
}
