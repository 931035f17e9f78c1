/*
 * Reads a KeePass XML export and turns each entry into a Connection whose shape depends on
 * XmlTransferType: a credential data entry, a web data entry or a plain credential. The file text
 * has its Meta and History elements removed and is deserialized into the KeePassFile classes. Each
 * Root's groups are then walked recursively. A group's name is appended to its parent's path with
 * a backslash, and that path is placed under the main form's current group. Entries go into one
 * shared list, which the walk fills depth first.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using Daldevel.RemoteDesktopManager.Business.Helpers;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;

using Daldevel.Utils;

#endregion

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class KeePassXmlImporter
    {
        /// <summary>
        /// A missing file shows an error and returns an empty array. Otherwise the whole file is
        /// read into memory as text before parsing.
        /// </summary>
        public static Connection[] Import(string fileName, XmlTransferType xmlTransferType)
        {
            if (!File.Exists(fileName))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindTheKeePassDatabase);
                return new Connection[0];
            }

            string file = FileUtils.ReadAllText(fileName);
            // Both element names are stripped from the text before deserialization, so those
            // subtrees never reach the KeePassFile classes.
            file = XmlHelper.RemoveNodes(file, "Meta");
            file = XmlHelper.RemoveNodes(file, "History");

            KeePassFile keePassFile = SerializationManager.LoadObjectFromString<KeePassFile>(file, true);

            List<Connection> connections = new List<Connection>();

            // Only Root items are converted, and other item types are ignored. Each of a Root's
            // groups starts with an empty parent path, so its path is just its own name.
            foreach (var item in keePassFile.Items)
            {
                var root = item as KeePassFileRoot;
                if (root != null)
                {
                    string parentGroup = string.Empty;
                    foreach (var group in root.Group)
                    {
                        if (group != null)
                        {
                            ProcessGroup(xmlTransferType, group, parentGroup, connections);
                        }
                    }
                }
            }

            return connections.ToArray();
        }

        /// <summary>
        /// For example, parent Internet and new group Mail give Internet\Mail, while an empty
        /// parent gives Mail alone.
        /// </summary>
        private static string ConcatGroup(string parentGroup, string newGroup)
        {
            if (string.IsNullOrEmpty(parentGroup))
            {
                return newGroup;
            }

            return parentGroup + "\\" + newGroup;
        }

        /// <summary>
        /// Keys are compared after lower-casing, so Title and title both set the name. Only the
        /// first Value element is read, an empty Value array gives an empty string, and keys other
        /// than the five known ones are ignored. When a key repeats, the later value wins.
        /// </summary>
        private static Connection ConvertToAccountDataEntry(GroupEntry groupEntry, String groupName)
        {
            Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry);
            connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Credential));

            foreach (GroupEntryString str in groupEntry.String)
            {
                string value = str.Value.Length > 0 ? str.Value[0].Value : string.Empty;
                switch (str.Key.ToLower())
                {
                    case "title":
                        connection.Name = value;
                        break;

                    case "username":
                        connection.DataEntry.UserName = value;
                        break;

                    case "password":
                        connection.DataEntry.Password = value;
                        break;

                    case "notes":
                        connection.Description = value;
                        break;

                    case "url":
                        connection.DataEntry.Url = value;
                        break;
                }
            }
            connection.OpenEmbedded = true;

            connection.Group = GetGroup(groupName);
            return connection;
        }

        /// <summary>
        /// Uses the same key matching as the data entry converters, but a non-empty URL is also
        /// appended to the description, so the result depends on key order. Notes a followed by URL
        /// x gives a, a newline and x. URL x followed by Notes a leaves only a, because the notes
        /// case overwrites the description.
        /// </summary>
        private static Connection ConvertToCredential(GroupEntry groupEntry, string groupName)
        {
            Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential);

            foreach (GroupEntryString str in groupEntry.String)
            {
                string value = str.Value.Length > 0 ? str.Value[0].Value : string.Empty;
                switch (str.Key.ToLower())
                {
                    case "title":
                        connection.Name = value;
                        break;

                    case "username":
                        connection.Credentials.UserName = value;
                        break;

                    case "password":
                        connection.Credentials.Password = value;
                        break;

                    case "notes":
                        connection.Description = value;
                        break;

                    case "url":
                        if (!string.IsNullOrEmpty(value))
                        {
                            connection.Url = value;
                            connection.Description = !string.IsNullOrEmpty(connection.Description) ? connection.Description + Environment.NewLine + value : value;
                        }
                        break;
                }
            }
            connection.OpenEmbedded = true;

            connection.Group = GetGroup(groupName);
            return connection;
        }

        /// <summary>
        /// Works like the account converter but fills the web user name and web password instead.
        /// </summary>
        private static Connection ConvertToWebDataEntry(GroupEntry groupEntry, String groupName)
        {
            Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry);
            connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Web));

            foreach (GroupEntryString str in groupEntry.String)
            {
                string value = str.Value.Length > 0 ? str.Value[0].Value : string.Empty;
                switch (str.Key.ToLower())
                {
                    case "title":
                        connection.Name = value;
                        break;

                    case "username":
                        connection.DataEntry.WebUserName = value;
                        break;

                    case "password":
                        connection.DataEntry.WebPassword = value;
                        break;

                    case "notes":
                        connection.Description = value;
                        break;

                    case "url":
                        connection.DataEntry.Url = value;
                        break;
                }
            }
            connection.OpenEmbedded = true;

            connection.Group = GetGroup(groupName);
            return connection;
        }

        /// <summary>
        /// With no current group the KeePass path is used as it is; otherwise FileUtils.Combine
        /// receives the current group and the path.
        /// </summary>
        private static string GetGroup(string groupName)
        {
            if (string.IsNullOrEmpty(UIManager.FrmMain.CurrentGroup))
            {
                return groupName;
            }

            return FileUtils.Combine(UIManager.FrmMain.CurrentGroup, groupName);
        }

        /// <summary>
        /// A transfer type outside the three handled values leaves the connection null, and the
        /// entry is dropped without notice.
        /// </summary>
        private static void ProcessEntry(XmlTransferType xmlTransferType, GroupEntry groupEntry, String parentGroup, List<Connection> connections)
        {
            Connection connection = null;

            switch (xmlTransferType)
            {
                case XmlTransferType.Account:
                    connection = ConvertToAccountDataEntry(groupEntry, parentGroup);
                    break;

                case XmlTransferType.Web:
                    connection = ConvertToWebDataEntry(groupEntry, parentGroup);
                    break;

                case XmlTransferType.Credential:
                    connection = ConvertToCredential(groupEntry, parentGroup);
                    break;
            }

            if (connection == null)
            {
                return;
            }

            connections.Add(connection);
        }

        /// <summary>
        /// The full path is built before recursing, so each subgroup gets its parent's path.
        /// Subgroups are handled before the group's own entries: for group A holding subgroup B and
        /// entry e, B's entries are added before e. A null subgroup or entry array is skipped.
        /// </summary>
        private static void ProcessGroup(XmlTransferType xmlTransferType, Group groupItem, string parentGroup, List<Connection> connections)
        {
            if (groupItem == null)
            {
                return;
            }

            string groupName = ConcatGroup(parentGroup, groupItem.Name);

            if (groupItem.Group1 != null)
            {
                foreach (Group group in groupItem.Group1)
                {
                    ProcessGroup(xmlTransferType, @group, groupName, connections);
                }
            }

            if (groupItem.Entry != null)
            {
                foreach (GroupEntry groupEntry in groupItem.Entry)
                {
                    ProcessEntry(xmlTransferType, groupEntry, groupName, connections);
                }
            }
        }
    }
}
