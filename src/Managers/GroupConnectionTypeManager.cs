using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Folder (group) entries: their type descriptors, the host and credentials they hold for
    /// their children, and the group paths. A path is a backslash separated folder list
    /// ("Root\Sub"); an entry shown in several folders keeps them in Group separated by ';'.
    /// </summary>
    public static class GroupConnectionTypeManager
    {
        #region Constants

        private const char GroupSeparator = '\\';
        private const char MultiGroupSeparator = ';';

        #endregion

        #region Fields

        private static readonly List<GroupConnectionTypeDescriptor> descriptors = new List<GroupConnectionTypeDescriptor>();

        #endregion

        #region Properties

        public static GroupConnectionTypeDescriptor[] Descriptors
        {
            get { return descriptors.ToArray(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Removes one folder from the folders an entry is shown in.
        /// </summary>
        public static void DeleteMultiGroups(Connection connection, string group)
        {
            if (connection == null || string.IsNullOrEmpty(group))
            {
                return;
            }

            connection.Group = string.Join(MultiGroupSeparator.ToString(), GetMultiGroups(connection.Group).Where(g => !string.Equals(g, group, StringComparison.OrdinalIgnoreCase)).ToArray());
        }

        /// <summary>
        /// A folder that only exists through the paths of its entries is stored as a real entry,
        /// so that data can be attached to it.
        /// </summary>
        public static void EnsureNonVirtualGroup(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group || !connection.GroupDetails.IsVirtual)
            {
                return;
            }

            connection.GroupDetails.IsVirtual = false;
            ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
        }

        public static GroupConnectionTypeDescriptor Find(GroupConnectionType connectionType, string connectionSubType)
        {
            foreach (GroupConnectionTypeDescriptor descriptor in descriptors)
            {
                if (descriptor.IsOfType(connectionType, connectionSubType))
                {
                    return descriptor;
                }
            }

            return null;
        }

        public static DataConnectionString GetConnectionString(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group || connection.GroupDetails.GroupType != GroupConnectionType.Database)
            {
                return null;
            }

            return new DataConnectionString
            {
                DataProviderType = connection.GroupDetails.DataProviderType,
                ConnectionString = connection.GroupDetails.ConnectionString
            };
        }

        public static OpenConnectionMode GetDefaultAction(Connection connection)
        {
            return OpenConnectionMode.Default;
        }

        public static string GetHost(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group)
            {
                return string.Empty;
            }

            return connection.GroupDetails.Host;
        }

        public static string GetHostDomain(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group)
            {
                return string.Empty;
            }

            return connection.GroupDetails.Domain;
        }

        public static string GetHostPassword(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group)
            {
                return string.Empty;
            }

            return connection.GroupDetails.Password;
        }

        public static string GetHostUserName(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group)
            {
                return string.Empty;
            }

            return connection.GroupDetails.UserName;
        }

        public static string GetHostWithPort(Connection connection)
        {
            return GetHost(connection);
        }

        /// <summary>
        /// The folders above an entry, from the root down to the nearest one. A folder entry is
        /// part of its own path; it is left out unless includeSelf is set.
        /// </summary>
        public static Connection[] GetInheritedGroups(Connection connection, bool includeSelf = false)
        {
            if (connection == null)
            {
                return new Connection[0];
            }

            List<Connection> groups = SplitInGroupConnections(connection.GroupMain, false).ToList();
            if (!includeSelf && groups.Count > 0 && connection.ConnectionType == ConnectionType.Group && groups[groups.Count - 1].ID == connection.ID)
            {
                groups.RemoveAt(groups.Count - 1);
            }

            return groups.ToArray();
        }

        /// <summary>
        /// The folders of a ';' separated list, trimmed, without empty items.
        /// </summary>
        public static string[] GetMultiGroups(string group)
        {
            if (string.IsNullOrEmpty(group))
            {
                return new string[0];
            }

            return group.Split(MultiGroupSeparator).Select(g => g.Trim()).Where(g => g.Length > 0).ToArray();
        }

        /// <summary>
        /// The path of the folder that holds the given folder; empty for a root folder.
        /// </summary>
        public static string GetParentGroup(string group)
        {
            if (string.IsNullOrEmpty(group))
            {
                return string.Empty;
            }

            string trimmed = group.TrimEnd(GroupSeparator);
            int index = trimmed.LastIndexOf(GroupSeparator);
            return index < 0 ? string.Empty : trimmed.Substring(0, index);
        }

        public static string GetTypeID(GroupConnectionType connectionType, string connectionSubType)
        {
            return "Group" + connectionType + (connectionSubType ?? string.Empty);
        }

        /// <summary>
        /// Adds one folder to the folders an entry is shown in.
        /// </summary>
        public static void MergeMultiGroups(Connection connection, string group)
        {
            if (connection == null || string.IsNullOrEmpty(group))
            {
                return;
            }

            List<string> groups = GetMultiGroups(connection.Group).ToList();
            if (!groups.Any(g => string.Equals(g, group, StringComparison.OrdinalIgnoreCase)))
            {
                groups.Add(group);
            }

            connection.Group = string.Join(MultiGroupSeparator.ToString(), groups.ToArray());
        }

        public static void SetConnectionString(Connection connection, DataConnectionString connectionString)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group || connectionString == null)
            {
                return;
            }

            connection.GroupDetails.DataProviderType = connectionString.DataProviderType;
            connection.GroupDetails.ConnectionString = connectionString.ConnectionString;
        }

        public static void SetHost(Connection connection, string host)
        {
            if (connection != null && connection.ConnectionType == ConnectionType.Group)
            {
                connection.GroupDetails.Host = host ?? string.Empty;
            }
        }

        public static void SetHostDomain(Connection connection, string domain)
        {
            if (connection != null && connection.ConnectionType == ConnectionType.Group)
            {
                connection.GroupDetails.Domain = domain ?? string.Empty;
            }
        }

        public static bool SetHostPassword(Connection connection, string password)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group)
            {
                return false;
            }

            connection.GroupDetails.Password = password;
            return true;
        }

        public static void SetHostUserName(Connection connection, string userName)
        {
            if (connection != null && connection.ConnectionType == ConnectionType.Group)
            {
                connection.GroupDetails.UserName = userName ?? string.Empty;
            }
        }

        public static void SetHostWithPort(Connection connection, string host)
        {
            SetHost(connection, host);
        }

        /// <summary>
        /// The folder entries of each level of a path, from the root down ("A", "A\B", "A\B\C").
        /// Folders that only exist through the paths of their entries (virtual) are left out
        /// unless includeVirtual is set.
        /// </summary>
        public static Connection[] SplitInGroupConnections(string group, bool includeVirtual)
        {
            List<Connection> result = new List<Connection>();
            if (string.IsNullOrEmpty(group))
            {
                return result.ToArray();
            }

            string path = string.Empty;
            foreach (string part in group.Split(new[] { GroupSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                path = path.Length == 0 ? part : path + GroupSeparator + part;
                Connection connection = ConnectionManager.FindConnectionGroup(path, true);
                if (connection != null && (includeVirtual || !connection.GroupDetails.IsVirtual))
                {
                    result.Add(connection);
                }
            }

            return result.ToArray();
        }

        #endregion
    }
}
