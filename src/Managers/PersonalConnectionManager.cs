/*
 * Keeps the current data source's private vault connections in memory and serves them to the rest
 * of the program. The first read of Connections or FindConnection calls Refresh, which pulls
 * connections from a per-data-source PersonalXmlConnectionDataSource, marks them private and
 * recomputes the per-type counters. A data source change calls Reset, which empties the list so
 * the next access reloads. The vault content and its cache ID are also mirrored into
 * OfflineManager properties when content is saved and when OfflineManager raises Saving, and
 * offline they are read back from those properties instead of the data source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    internal static class PersonalConnectionManager
    {
        /// <summary>
        /// Shared by every member; Refresh and Reset mutate it in place, and public getters hand
        /// out copies.
        /// </summary>
        private static readonly List<Connection> connections = new List<Connection>();
        /// <summary>
        /// Maps ConnectionManager.DataSourceID to the PersonalXmlConnectionDataSource created for
        /// that data source, so switching back to a data source reuses its earlier instance.
        /// </summary>
        private static readonly Hashtable dataSources = new Hashtable();

        /// <summary>
        /// Subscribes once for the process lifetime, so the first use of the class arms the
        /// reset-on-data-source-change and the offline save hooks.
        /// </summary>
        static PersonalConnectionManager()
        {
            ConnectionManager.DataSourceChanged += ConnectionManager_DataSourceChanged;
            OfflineManager.Saving += OfflineManager_Saving;
        }

        /// <summary>
        /// Sorts the shared list in place on every read and then returns a copy, so callers can't
        /// alter the cached list through the array.
        /// </summary>
        public static Connection[] Connections
        {
            get
            {
                if (!IsSupported)
                {
                    return new Connection[0];
                }

                if (!IsLoaded)
                {
                    Refresh();
                }

                connections.Sort(ConnectionManager.DefaultSort ?? ConnectionManager.SortConnection);
                return connections.ToArray();
            }
        }

        /// <summary>
        /// Unlike Connections, this neither loads nor sorts; it may be empty or stale when IsLoaded
        /// is false.
        /// </summary>
        public static Connection[] ConnectionsCache => connections.ToArray();

        public static int ContactCount { get; private set; }
        public static int CredentialCount { get; private set; }
        /// <summary>
        /// Includes plain credential entries and data entries whose DataEntry has the Credential
        /// type; goes through Connections, so it can trigger a load.
        /// </summary>
        public static Connection[] CredentialsAndCredentialDataEntries
        {
            get
            {
                if (!IsSupported)
                {
                    return new Connection[0];
                }

                Connection[] connections = Connections;
                return connections.Where(connection => connection.ConnectionType == ConnectionType.Credential || (connection.ConnectionType == ConnectionType.DataEntry && connection.DataEntry.HasType(DataEntryConnectionType.Credential))).ToArray();
            }
        }
        public static int DataEntryCount { get; private set; }
        public static int DocumentCount { get; private set; }
        /// <summary>
        /// GroupCount and SessionScriptToolCount are not part of this sum, while child connections
        /// are added through SubConnectionCount.
        /// </summary>
        public static int EntryCount => SessionCount + DataEntryCount + CredentialCount + SubConnectionCount + DocumentCount + ContactCount;
        public static int GroupCount { get; private set; }

        public static bool IsCurrent
        {
            get
            {
                // A missing settings object or a disabled private vault makes the personal view
                // count as not current, whatever the view mode.
                if (DataSourceManager.DataSourceSettings == null || DataSourceManager.DataSourceSettings.DisablePrivateVault)
                {
                    return false;
                }

                return UIManager.ViewMode == ViewMode.PersonalConnectionView;
            }
        }

        public static bool IsLoaded { get; private set; }

        public static bool IsReadOnly => PersonalDataSource.IsReadOnly;
        public static bool IsSupported
        {
            get
            {
                if (DataSourceManager.DataSource == null)
                {
                    return false;
                }

                // Both the data source's security support and the vault not being disabled in
                // settings are needed.
                return DataSourceManager.DataSource.Security.IsPersonalConnectionSupported && !DataSourceManager.DataSourceSettings.DisablePrivateVault;
            }
        }
        public static int ItemCount { get; private set; }
        public static PersonalXmlConnectionDataSource PersonalDataSource
        {
            get
            {
                // Returns the cached instance for the current data source ID if one exists;
                // otherwise creates one with the data source's PersonalDataSourceID and caches it.
                if (dataSources.Contains(ConnectionManager.DataSourceID)) {
                    return dataSources[ConnectionManager.DataSourceID] as PersonalXmlConnectionDataSource;
                }

                var ds = new PersonalXmlConnectionDataSource();
                ds.ID = DataSourceManager.DataSource.PersonalDataSourceID;
                dataSources[ConnectionManager.DataSourceID] = ds;

                return ds;
            }
        }
        public static int SessionCount { get; private set; }
        public static int SessionScriptToolCount { get; private set; }
        public static int SubConnectionCount { get; private set; }

        public static Connection FindConnection(string connectionId)
        {
            if (!IsSupported)
            {
                return null;
            }

            try
            {
                // A string that is not a valid GUID throws here; the catch swallows it, and any
                // exception from the Guid overload, returning null.
                Guid guid = new Guid(connectionId);
                return FindConnection(guid);
            }
            catch
            {
                // ignored
            }

            return null;
        }

        public static Connection FindConnection(Guid connectionId)
        {
            if (!IsSupported)
            {
                return null;
            }

            if (!IsLoaded)
            {
                Refresh();
            }

            // Searches top-level connections and their direct children only; a match is returned
            // on first hit in cache order.
            foreach (Connection connection in ConnectionsCache)
            {
                if (connection.ID == connectionId)
                {
                    return connection;
                }

                foreach (Connection child in connection.Children)
                {
                    if (child.ID == connectionId)
                    {
                        return child;
                    }
                }
            }

            return null;
        }

        public static Connection FindConnectionGroup(string groupName, bool allowNull = true)
        {
            if (!IsSupported)
            {
                return null;
            }

            // Reads the cache without calling Refresh, so before a load this returns null even if
            // the vault holds the group.
            if (ArrayUtils.IsNullOrEmpty(ConnectionsCache))
            {
                return null;
            }

            foreach (Connection connection in ConnectionsCache)
            {
                if (connection != null && connection.ConnectionType == ConnectionType.Group)
                {
                    if (connection.GroupMain == groupName)
                    {
                        return connection;
                    }
                }
            }

            // With allowNull false, a missing group is replaced by a virtual group connection
            // built for groupName, never by null.
            if (allowNull)
            {
                return null;
            }

            return ConnectionManager.CreateVirtualGroupConnection(groupName);
        }

        public static string GetPersonalConnectionCacheID()
        {
            // Offline, the cache ID comes from the value last stored under PERSONAL_VAULT_CACHEID,
            // with no call to the data source.
            if (OfflineManager.IsOffline)
            {
                return OfflineManager.GetProperty(OfflineManager.PERSONAL_VAULT_CACHEID, null);
            }

            return DataSourceManager.DataSource.Security.GetPersonalConnectionCacheID();
        }

        public static bool IsPersonalConnection(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            // Matches by ID against top-level cached connections only, without loading, so
            // children and not-yet-loaded vaults give false.
            foreach (Connection cache in ConnectionsCache)
            {
                if (cache.ID == connection.ID)
                {
                    return true;
                }
            }

            return false;
        }

        public static string LoadConnectionContent()
        {
            if (OfflineManager.IsOffline)
            {
                return OfflineManager.GetProperty(OfflineManager.PERSONAL_VAULT, null);
            }

            return DataSourceManager.DataSource.Security.GetPersonalConnections();
        }

        public static void Refresh()
        {
            // When unsupported or the connection manager is not ready, the list is emptied and all
            // counters drop to zero, but IsLoaded is left as it was.
            if (!IsSupported || !ConnectionManager.IsReady)
            {
                connections.Clear();
                SetCounts();
                return;
            }

            using (new DebugStopwatch("PersonalConnectionManager.Refresh"))
            {
                // If the data source reports no session change, the current list and counters are
                // kept as they are.
                if (!PersonalDataSource.HasSessionChanged())
                {
                    return;
                }

                connections.Clear();

                Connection[] connectionList = PersonalDataSource.GetConnections();
                // An empty or null result returns with the list cleared but IsLoaded unchanged and
                // the counters not recomputed.
                if (ArrayUtils.IsNullOrEmpty(connectionList))
                {
                    return;
                }

                foreach (Connection c in connectionList)
                {
                    // Flags each loaded connection as private before it enters the shared list.
                    c.IsPrivate = true;
                }
                connections.AddRange(connectionList);
                ImageManager.LoadConnectionImagesAddHoc(connections.ToArray());

                // Set only after a non-empty load, so an empty vault makes Connections and
                // FindConnection call Refresh again on their next use.
                IsLoaded = true;
                SetCounts();
            }
        }

        /// <summary>
        /// Clears the list and the data source's ConnectionCacheID; IsLoaded false makes the next
        /// Connections or FindConnection call run Refresh.
        /// </summary>
        public static void Reset()
        {
            connections.Clear();
            PersonalDataSource.ConnectionCacheID = string.Empty;
            IsLoaded = false;
            SetCounts();
        }

        public static void SaveConnectionContent(string content)
        {
            if (!IsSupported)
            {
                return;
            }

            // Writes to the data source first, then stores the same content and the cache ID
            // fetched afterwards as the offline copy.
            DataSourceManager.DataSource.Security.SavePersonalConnections(content);
            OfflineManager.SetProperty(OfflineManager.PERSONAL_VAULT, content, null);
            OfflineManager.SetProperty(OfflineManager.PERSONAL_VAULT_CACHEID, GetPersonalConnectionCacheID(), null);
        }

        private static void ConnectionManager_DataSourceChanged(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Stores the vault content and cache ID in offline properties when OfflineManager raises
        /// Saving; the dataSource argument is not used.
        /// </summary>
        private static void OfflineManager_Saving(BaseConnectionDataSource dataSource)
        {
            if (!IsSupported)
            {
                return;
            }

            // ConnectionCacheID is read here and written back at the end, so whatever the calls in
            // between leave in it is replaced by the earlier value.
            var cache = PersonalDataSource.ConnectionCacheID;
            var connections = PersonalDataSource.GetConnections();
            string content = PersonalDataSource.GetContent(connections);

            OfflineManager.SetProperty(OfflineManager.PERSONAL_VAULT, content, null);
            OfflineManager.SetProperty(OfflineManager.PERSONAL_VAULT_CACHEID, GetPersonalConnectionCacheID(), null);

            PersonalDataSource.ConnectionCacheID = cache;
        }

        /// <summary>
        /// Each non-null connection adds one to ItemCount and the length of its Children to
        /// SubConnectionCount, then is counted in the first matching category only, tested in the
        /// order group, credential, data entry, session, script tool, document, contact. Example:
        /// three sessions plus one group with two children give ItemCount 4, SessionCount 3,
        /// GroupCount 1, SubConnectionCount 2, and EntryCount 5.
        /// </summary>
        private static void SetCounts()
        {
            SessionCount = 0;
            GroupCount = 0;
            CredentialCount = 0;
            DataEntryCount = 0;
            DocumentCount = 0;
            ContactCount = 0;
            SessionScriptToolCount = 0;
            SubConnectionCount = 0;
            ItemCount = 0;

            foreach (Connection connection in connections)
            {
                if (connection != null)
                {
                    SubConnectionCount += connection.Children.Length;
                    ItemCount++;

                    if (ConnectionManager.IsGroupType(connection, true)) { GroupCount++; }
                    else if (ConnectionManager.IsCredentialType(connection, true)) { CredentialCount++; }
                    else if (ConnectionManager.IsDataEntryType(connection, true)) { DataEntryCount++; }
                    else if (ConnectionManager.IsSessionType(connection, true)) { SessionCount++; }
                    else if (ConnectionManager.IsSessionScriptToolType(connection, true)) { SessionScriptToolCount++; }
                    else if (ConnectionManager.IsDocumentType(connection, true)) { DocumentCount++; }
                    else if (ConnectionManager.IsContactType(connection, true)) { ContactCount++; }
                }
            }
        }
    }
}
