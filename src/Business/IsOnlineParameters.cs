/*
 * Carries the settings for one reachability check of a host: target name, resolved address, packet
 * count, timeout, port and check method. The two constructors set defaults, and the Method getter
 * resolves a Default choice through the global options.
 */
using System.Net;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class IsOnlineParameters
    {
        private PingConnectionMethod method;


        public IPAddress ResolvedHostIP { get; set; }


        public string Host { get; set; }

        public PingConnectionMethod Method
        {
            // A Default method falls back to the global option, and if that is Default too the
            // result is Ping, so this getter never returns Default.
            get
            {
                if (method == PingConnectionMethod.Default)
                {
                    if (OptionManager.Options.PingConnectionMethod == PingConnectionMethod.Default)
                    {
                        return PingConnectionMethod.Ping;
                    }
                    return OptionManager.Options.PingConnectionMethod;
                }
                return method;
            }
            set { method = value; }
        }

        public int PacketCount { get; set; }

        public int PingTimeout { get; set; }

        public int Port { get; set; }
        
        /// <summary>
        /// Runs the one-argument constructor first, then replaces the Ping method it set with
        /// PortScan.
        /// </summary>
        public IsOnlineParameters(string host, int port)
            : this(host)
        {
            this.Port = port;
            this.Method = PingConnectionMethod.PortScan;
        }
        
        public IsOnlineParameters(string host)
        {
            this.Host = host;
            // The timeout is copied from the options here, so later option changes don't reach an
            // existing instance.
            this.PacketCount = 3;
            this.PingTimeout = OptionManager.Options.PingTimeout;
            this.Method = PingConnectionMethod.Ping;
        }
    }
}
