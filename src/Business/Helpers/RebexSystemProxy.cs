/*
 * Parses a proxy setting of the form "type=server:port", or a bare "server:port" treated as https,
 * and converts it into a Rebex Proxy. Only the types "https" and "socks" map to a proxy type; any
 * other type makes TranslateToRebexProxy return null.
 */
using System;
using Rebex.Net;

namespace Daldevel.RemoteDesktopManager.Business.Helpers
{
    public class RebexSystemProxy
    {
        public RebexSystemProxy(string proxy)
        {
            int separatorIndex;
            if ((separatorIndex = proxy.IndexOf('=')) == -1)
            {
                //Suppose its in the form 'server:port' and that we have a https proxy.
                ParseServerPort(proxy);
                Type = "https";
                return;
            }
            ParseServerPort(proxy.Substring(separatorIndex + 1));
            Type = proxy.Substring(0, separatorIndex);
        }

        public int Port { get; set; }

        public string Server { get; set; }

        public string Type { get; set; }

        public Proxy TranslateToRebexProxy()
        {
            var first = new Proxy();
            // The match is exact and case-sensitive, so "HTTPS" gives null.
            switch (Type)
            {
                case "https":
                    first.ProxyType = ProxyType.HttpConnect;
                    break;

                case "socks":
                    first.ProxyType = ProxyType.Socks4a;
                    break;

                default:
                    return null;
            }

            first.Host = Server;
            first.Port = Port;

            return first;
        }

        private void ParseServerPort(string serverPort)
        {
            var separatorIndex = serverPort.IndexOf(':');

            // With no ':' IndexOf returns -1 and Substring throws, and a non-numeric port makes
            // int.Parse throw, so the constructor fails on either.
            Server = serverPort.Substring(0, separatorIndex);
            Port = int.Parse(serverPort.Substring(separatorIndex + 1));
        }
    }
}
