using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Linq;

namespace Daldevel.Utils
{
    public static class AspNetUtils
    {
        /// <summary>
        /// True when a network interface other than loopback or a tunnel is up.
        /// </summary>
        public static bool IsInternetConnected
        {
            get
            {
                try
                {
                    return NetworkInterface.GetIsNetworkAvailable()
                        && NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
                            && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                            && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
                }
                catch (NetworkInformationException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The value of an appSettings entry of the web site's web.config file; null when the
        /// file or the entry is missing.
        /// </summary>
        public static string GetAppSettings(string webSiteName, string webConfigPath, string settingName)
        {
            if (string.IsNullOrEmpty(webConfigPath) || !File.Exists(webConfigPath))
            {
                return null;
            }

            XDocument document = XDocument.Load(webConfigPath);
            XElement entry = document.Root?
                .Elements("appSettings")
                .Elements("add")
                .LastOrDefault(e => string.Equals((string)e.Attribute("key"), settingName, StringComparison.OrdinalIgnoreCase));

            return (string)entry?.Attribute("value");
        }
    }
}
