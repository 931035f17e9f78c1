/*
 * Binary or ASCII transfer mode; Binary, being first, is the zero default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum FtpTransferType
    {
        Binary,
        Ascii
    }
}
