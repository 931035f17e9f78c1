/*
 * Turns Terminals favorites into new Connection entries. Import deserializes Terminals.config
 * through SerializationManager, and ImportXML walks an exported XmlDocument. Both return an empty
 * array when the file does not exist, gather their favorites into a list, and pass it to
 * ConvertToConnections. That method calls ConvertToConnection on each favorite and keeps only the
 * non-null results. The class keeps no state, so the two entry points are independent.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Daldevel.RemoteDesktopManager.Business.Importers.Terminals;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>
    /// Imports the favorites of Terminals, from its own Terminals.config or from its exported
    /// favorites XML. Favorites of a protocol that has no matching entry type are skipped, and a
    /// favorite's first tag becomes its group. Missing or unreadable files give an empty array.
    /// </summary>
    public static class TerminalsImporter
    {
        #region Methods

        /// <summary>
        /// Favorites from every settings section are merged in document order before conversion.
        /// </summary>
        public static Connection[] Import(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return new Connection[0];
            }

            // A null result is allowed and, like a null Items, just gives an empty array.
            configuration config = SerializationManager.LoadObjectFromFile<configuration>(fileName, true);

            var favorites = new List<configurationSettingsFavoritesAdd>();
            if (config != null && config.Items != null)
            {
                foreach (configurationSettings settings in config.Items)
                {
                    // A section without favorites is skipped rather than failing the whole import.
                    if (settings != null && settings.favorites != null)
                    {
                        favorites.AddRange(settings.favorites);
                    }
                }
            }

            return ConvertToConnections(favorites);
        }

        /// <summary>
        /// Reads an exported file, where each "favorite" element holds its settings as child
        /// elements named like the attributes of Terminals.config.
        /// </summary>
        public static Connection[] ImportXML(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return new Connection[0];
            }

            var document = new XmlDocument();
            // XmlDocument.Load throws on malformed XML, and nothing here catches it.
            document.Load(fileName);

            var favorites = new List<configurationSettingsFavoritesAdd>();
            // GetElementsByTagName matches "favorite" elements at any depth, not only children of
            // the root.
            foreach (XmlNode node in document.GetElementsByTagName("favorite"))
            {
                // A child element that is absent leaves its field null, which later steps treat as
                // empty.
                favorites.Add(new configurationSettingsFavoritesAdd
                {
                    name = GetChildText(node, "name"),
                    serverName = GetChildText(node, "serverName"),
                    port = GetChildText(node, "port"),
                    protocol = GetChildText(node, "protocol"),
                    userName = GetChildText(node, "userName"),
                    domainName = GetChildText(node, "domainName"),
                    url = GetChildText(node, "url"),
                    notes = GetChildText(node, "notes"),
                    tags = GetChildText(node, "tags")
                });
            }

            return ConvertToConnections(favorites);
        }

        /// <summary>
        /// Returns null for a protocol it does not map, so the caller drops that favorite.
        /// </summary>
        private static Connection ConvertToConnection(configurationSettingsFavoritesAdd favorite)
        {
            string host = favorite.serverName;
            // A port of 0 here means "use the protocol's default", as the branches below show.
            int port = ToInt(favorite.port);
            Connection connection;

            // NullToEmpty sends a null protocol to the default branch instead of throwing.
            switch (StringUtils.NullToEmpty(favorite.protocol).ToUpper())
            {
                case "RDP":
                    connection = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, true);
                    // The port is appended only when it is set and not the RDP default: host "srv"
                    // with port 3390 gives "srv:3390", while 3389 or 0 gives "srv".
                    connection.Url = (port > 0 && port != 3389) ? string.Format("{0}:{1}", host, port) : host;
                    connection.UserName = favorite.userName;
                    connection.Domain = favorite.domainName;
                    break;
                case "VNC":
                    connection = ConnectionManager.CreateConnectionInstance(ConnectionType.VNC, true);
                    // Same rule with the VNC default: port 5901 gives "host:5901", and 5900 or 0
                    // gives the bare host.
                    connection.VNC.Host = (port > 0 && port != 5900) ? string.Format("{0}:{1}", host, port) : host;
                    break;
                case "SSH":
                case "TELNET":
                    connection = ConnectionManager.CreateConnectionInstance(ConnectionType.Putty, true);
                    connection.Putty.UseSession = false;
                    // The protocol cannot be null here because the case label matched it.
                    connection.Putty.ProtocolType = favorite.protocol.ToUpper() == "SSH" ? PuttyProtocolType.SSH : PuttyProtocolType.Telnet;
                    connection.Putty.Host = host;
                    // A port of 0 is passed through unchanged.
                    connection.Putty.Port = port;
                    connection.Putty.LoginName = favorite.userName;
                    break;
                case "ICA CITRIX":
                    connection = ConnectionManager.CreateConnectionInstance(ConnectionType.ICA, true);
                    connection.Citrix.Host = host;
                    connection.Citrix.UserName = favorite.userName;
                    connection.Citrix.Domain = favorite.domainName;
                    break;
                case "HTTP":
                case "HTTPS":
                    connection = ConnectionManager.CreateConnectionInstance(ConnectionType.WebBrowser, true);
                    connection.WebBrowserUrl = string.IsNullOrEmpty(favorite.url) ? string.Format("{0}://{1}", favorite.protocol.ToLower(), host) : favorite.url;
                    break;
                default:
                    return null;
            }

            // An unnamed favorite takes its host as its name.
            connection.Name = string.IsNullOrEmpty(favorite.name) ? host : favorite.name;
            connection.Description = favorite.notes;

            string tags = StringUtils.NullToEmpty(favorite.tags);
            int comma = tags.IndexOf(',');
            // Tags "Servers, Linux" give group "Servers"; a tag list with no comma is used whole,
            // after trimming.
            string group = (comma >= 0 ? tags.Substring(0, comma) : tags).Trim();
            // Blank or whitespace-only first tags give no group at all.
            connection.Group = group.Length == 0 ? null : group;

            return connection;
        }

        /// <summary>
        /// Keeps the input order and skips favorites whose protocol has no mapping.
        /// </summary>
        private static Connection[] ConvertToConnections(IEnumerable<configurationSettingsFavoritesAdd> favorites)
        {
            var connections = new List<Connection>();

            foreach (configurationSettingsFavoritesAdd favorite in favorites)
            {
                Connection connection = ConvertToConnection(favorite);
                if (connection != null)
                {
                    connections.Add(connection);
                }
            }

            return connections.ToArray();
        }

        private static string GetChildText(XmlNode node, string name)
        {
            // The indexer returns the first child element with that name, or null.
            XmlNode child = node[name];
            // InnerText joins the text of all descendants of the child.
            return child == null ? null : child.InnerText;
        }

        private static int ToInt(string value)
        {
            int result;
            // Null, empty or out-of-range text fails TryParse and yields 0.
            return int.TryParse(value, out result) ? result : 0;
        }

        #endregion
    }
}
