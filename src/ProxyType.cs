namespace Daldevel.RemoteDesktopManager
{
    public enum ProxyType
    {
        None,
        Socks4,
        Socks4a,
        Socks5,
        HttpConnect
    }
}
