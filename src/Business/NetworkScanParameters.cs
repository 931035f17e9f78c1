/*
 * Holds an IP address to scan together with an optional host name.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class NetworkScanParameters
    {
        /// <summary>
        /// A null or empty host leaves Host null.
        /// </summary>
        public NetworkScanParameters(string ip, string host = null)
        {
            IP = ip;
            if (!string.IsNullOrEmpty(host))
            {
                Host = host;
            }
        }

        public string Host { get; set; }

        public string IP { get; set; }
    }
}
