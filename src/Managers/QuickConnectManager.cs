/*
 * Opens an ad-hoc connection from a typed host and keeps a most-recent-first history of those
 * hosts in the saved options. QuickConnect builds a connection for the chosen type (RDP, VNC, WEB,
 * or otherwise a template of that name). It then fills in the host, name and any supplied
 * credentials, port and tab title, opens the connection, and records the host through Add, which
 * saves the options.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.Globalization;
using System.Security;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class QuickConnectManager
    {
        public static void Add(string host)
        {
            // Hosts that are null or only whitespace are ignored, and nothing is recorded when the
            // maximum item count is below 1.
            if (String.IsNullOrEmpty(StringUtils.NullToEmpty(host).Trim()))
                return;

            if (OptionManager.Options.QuickConnectMaxItem < 1)
                return;

            // Removing the entry before inserting it at index 0 moves an existing entry to the
            // front instead of duplicating it.
            OptionManager.Options.QuickConnect.Remove(host);
            OptionManager.Options.QuickConnect.Insert(0, host);

            // The list is trimmed from the end to twice the configured maximum; for example, a
            // maximum of 10 keeps 20 entries.
            while (OptionManager.Options.QuickConnect.Count > (OptionManager.Options.QuickConnectMaxItem * 2))
            {
                OptionManager.Options.QuickConnect.RemoveAt(OptionManager.Options.QuickConnect.Count - 1);
            }

            OptionManager.SaveOptions(false);
        }

        public static bool QuickConnect(QuickConnectParameter parameter)
        {
            if (parameter == null)
                return false;

            // For template-based types this mode is replaced by Default, whatever the caller asked
            // for.
            OpenConnectionMode openConnectionMode = parameter.ConnectionMode;

            Connection connection;

            switch (parameter.QuickConnectType)
            {
                case "RDP":
                    connection = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, true);
                    break;
                case "VNC":
                    connection = ConnectionManager.CreateConnectionInstance(ConnectionType.VNC, true);
                    break;
                case "WEB":
                    connection = ConnectionManager.CreateConnectionInstance(ConnectionType.WebBrowser, true);
                    if (!parameter.HostName.ToUpper().StartsWith("HTTP"))
                        parameter.HostName = "http://" + parameter.HostName;
                    break;
                default:
                    connection = TemplateManager.CreateFromTemplate(parameter.QuickConnectType, true);
                    openConnectionMode = OpenConnectionMode.Default;
                    break;
            }

            // Any branch can end here with a null connection, but the message shown refers to a
            // template.
            if (connection == null)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindTheSelectedTemplate, false);
                return false;
            }

            // The host is overwritten only when neither the host nor, for a web browser, the URL
            // contains the $QUICK_CONNECT$ placeholder. Otherwise the placeholder is kept and
            // QuickConnectValue carries the typed value.
            if (!StringUtils.NullToEmpty(connection.HostWithPort).Contains("$QUICK_CONNECT$"))
            {
                if (connection.ConnectionType != ConnectionType.WebBrowser || !StringUtils.NullToEmpty(connection.WebBrowserUrl).Contains("$QUICK_CONNECT$"))
                {
                    connection.HostWithPort = parameter.HostName;
                }
            }

            connection.QuickConnectValue = parameter.HostName;

            if (!String.IsNullOrEmpty(OptionManager.Options.QuickConnectPrefix))
            {
                connection.Name = OptionManager.Options.QuickConnectPrefix + parameter.HostName;
            }
            else
            {
                connection.Name = parameter.HostName;
            }

            // Optional values are applied only when supplied, so template values stay in place
            // otherwise.
            if (!String.IsNullOrEmpty(parameter.Domain))
                connection.HostDomain = parameter.Domain;

            if (!String.IsNullOrEmpty(parameter.UserName))
                connection.HostUserName = parameter.UserName;

            if (parameter.Port > 0)
                connection.HostPort = parameter.Port;

            if (!StringUtils.IsNullOrEmpty(parameter.Password))
                connection.HostPassword = StringUtils.FromSecureString(parameter.Password);

            if (!String.IsNullOrEmpty(parameter.TabTitle))
                connection.TabTitle = parameter.TabTitle;
            
            ConnectionManager.OpenConnection(connection, openConnectionMode);
            // The host is added to the history only after the open call returns.
            Add(parameter.HostName);
            return true;
        }

        public class QuickConnectParameter
        {
            /// <summary>
            /// Holds one quick-connect request; the open mode starts at Default.
            /// </summary>
            public QuickConnectParameter()
            {
                ConnectionMode = OpenConnectionMode.Default;
            }

            public OpenConnectionMode ConnectionMode { get; set; }

            public string Domain { get; set; }

            public string HostName { get; set; }

            public SecureString Password { get; set; }

            public int Port { get; set; }

            public string PortString
            {
                set
                {
                    // A null or empty value leaves Port unchanged. Unparsable text sets Port to 0,
                    // which QuickConnect treats as no port.
                    if (!string.IsNullOrEmpty(value))
                    {
                        try
                        {
                            Port = int.Parse(value);
                        }
                        catch
                        {
                            Port = 0;
                        }
                    }
                }
                get { return Port.ToString(CultureInfo.InvariantCulture); }
            }

            public string QuickConnectType { get; set; }

            public string TabTitle { get; set; }

            public string UserName { get; set; }
        }
    }
}
