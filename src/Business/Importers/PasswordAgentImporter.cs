/*
 * Reads a Password Agent XML export and turns its entries into credential data-entry connections,
 * grouped by folder path. Import checks that the file exists, deserializes it with the
 * WINDOWS-1252 encoding and calls ConvertToConnection for each top-level group.
 * ConvertToConnection recurses depth first through nested groups and carries the chain of ancestor
 * groups down to each entry. CreateConnection builds one connection per entry, and GetGroup joins
 * the names in the chain with backslashes to form the group path. A failure at any loading step
 * shows an error message and returns an empty array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Security.Cryptography;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business.Importers.PasswordAgent;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class PasswordAgentImporter
    {
        public static Connection[] Import(string fileName)
        {
            // Each early exit shows a message and returns an empty array, never null.
            if (!File.Exists(fileName))
            {
                UIManager.ShowErrorMessage(string.Format("Unable to find the Password Agent account list ({0})!", fileName));
                return new Connection[0];
            }

            data Data = SerializationManager.LoadObjectFromFile<data>(fileName, true, "WINDOWS-1252");
            if (Data == null)
            {
                UIManager.ShowErrorMessage(string.Format("Unable to load the Password Agent accounts from Xml!"));
                return new Connection[0];
            }

            if (Data.group == null)
            {
                UIManager.ShowErrorMessage(string.Format("Unable to find the root in the Password Agent Xml!"));
                return new Connection[0];
            }

            List<Connection> connections = new List<Connection>();
            foreach (group dataGrop in Data.group)
            {
                // Each top-level group starts with an empty ancestor chain.
                Connection[] groupConnection = ConvertToConnection(dataGrop, new List<group>());
                if (!ArrayUtils.IsNullOrEmpty(groupConnection))
                {
                    connections.AddRange(groupConnection);
                }
            }

            return connections.ToArray();
        }

        /// <summary>
        /// Returns null for a null group. Otherwise it returns an array, possibly empty, holding
        /// this group's own entries followed by those of its subgroups, depth first.
        /// </summary>
        private static Connection[] ConvertToConnection(group passwordAgentGroup, List<group> parentList)
        {
            if (passwordAgentGroup == null)
            {
                return null;
            }

            // The chain is copied before this group is added, so sibling branches never share a
            // list. With one shared list, a second sibling would also carry the first sibling's
            // name in its path.
            List<group> parentListCopy = new List<group>();
            foreach (group group in parentList)
            {
                parentListCopy.Add(group);
            }
            parentListCopy.Add(passwordAgentGroup);

            List<Connection> connections = new List<Connection>();

            if (passwordAgentGroup.entry != null)
            {
                foreach (groupEntry groupEntry in passwordAgentGroup.entry)
                {
                    Connection connection = CreateConnection(groupEntry, parentListCopy);
                    if (connection != null)
                    {
                        connections.Add(connection);
                    }
                }
            }

            // Subgroups are stored in group1, and each is converted with the extended chain. For
            // example, an entry in Servers inside Work gets the chain Work, Servers.
            if (passwordAgentGroup.group1 != null)
            {
                foreach (group subPasswordAgentGroup in passwordAgentGroup.group1)
                {
                    Connection[] c = ConvertToConnection(subPasswordAgentGroup, parentListCopy);
                    if (!ArrayUtils.IsNullOrEmpty(c))
                    {
                        connections.AddRange(c);
                    }
                }
            }

            return connections.ToArray();
        }

        private static Connection CreateConnection(groupEntry groupEntry, List<group> parentList)
        {
            Connection c = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, false);
            // Each entry becomes a data entry with a single Credential type.
            c.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Credential, string.Empty));

            c.Name = groupEntry.name;
            c.Description = groupEntry.note;

            c.DataEntry.UserName = groupEntry.account;
            c.DataEntry.Password = groupEntry.password;
            c.DataEntry.Url = groupEntry.link;

            DateTime d;
            // Dates are parsed with DateTime.TryParse under the current culture. A missing or
            // unparsable value leaves the connection's own default in place.
            if (groupEntry.date_added != null && DateTime.TryParse(groupEntry.date_added, out d))
            {
                c.CreationDateTime = d;
            }

            if (groupEntry.date_modified != null && DateTime.TryParse(groupEntry.date_modified, out d))
            {
                c.UpdateDateTime = d;
            }

            if (groupEntry.date_expire != null && DateTime.TryParse(groupEntry.date_expire, out d))
            {
                c.MetaInformation.Expiration = d;
            }

            c.Group = GetGroup(parentList);
            c.OpenEmbedded = true;

            return c;
        }

        /// <summary>
        /// Returns null for a null or empty list. Otherwise the loop appends each name followed by
        /// a backslash, and TrimEnd then strips the trailing backslashes. For example, Work and
        /// Servers give Work\Servers.
        /// </summary>
        private static string GetGroup(List<group> groups)
        {
            if (groups == null || groups.Count == 0)
            {
                return null;
            }
            string group = string.Empty;
            foreach (group parentGroup in groups)
            {
                group += parentGroup.name + "\\";
            }

            group = group.TrimEnd('\\');
            return group;
        }
    }
}
