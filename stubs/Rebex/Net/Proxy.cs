// Stand-in for the Rebex libraries (paid, not used): the proxy a connection goes through.
using System.Net;

namespace Rebex.Net
{
    public enum ProxyType
    {
        None,
        Socks4,
        Socks4a,
        Socks5,
        HttpConnect
    }

    public enum ProxyAuthentication
    {
        None,
        NtlmWindows
    }

    public class Proxy
    {
        public Proxy()
        {
        }

        public Proxy(ProxyType proxyType, string host, int port)
            : this(proxyType, ProxyAuthentication.None, host, port, false, null)
        {
        }

        public Proxy(ProxyType proxyType, ProxyAuthentication authentication, string host, int port, bool bypassProxyOnLocal, NetworkCredential credentials)
        {
            this.ProxyType = proxyType;
            this.Authentication = authentication;
            this.Host = host;
            this.Port = port;
            this.BypassProxyOnLocal = bypassProxyOnLocal;
            this.Credentials = credentials;
        }

        public ProxyAuthentication Authentication { get; set; }
        public bool BypassProxyOnLocal { get; set; }
        public NetworkCredential Credentials { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public ProxyType ProxyType { get; set; }
    }
}
