/*
 * Six protocol choices, implicitly valued zero to five in declared order.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum FtpProtocol
    {
        Ftp,
        SFtp,
        SCP,
        Ftpes,
        Ftps,
        Session
    }
}
