/*
 * Proxy protocols for a Telnet connection: the SOCKS variants and HTTP CONNECT.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TelnetProxyType
    {
        Socks4,
        Socks4a,
        Socks5,
        HttpConnect
    }
}
