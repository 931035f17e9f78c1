/*
 * Four proxy kinds, SOCKS variants and HTTP CONNECT, valued zero to three.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum FtpProxyType
    {
        Socks4,
        Socks4a,
        Socks5,
        HttpConnect
    }
}
