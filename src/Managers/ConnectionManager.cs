/*
 * Keeps the in-memory list of connection entries for the current data source and drives the work
 * done on it: loading from the data source or the offline cache, merging, security filtering,
 * sorting and counting, lookup by ID or group, saving and deleting, and opening sessions.
 * LoadConnections is the central path: it reads settings, pulls entries, prepares and filters
 * them, re-sorts, replays offline edits and arms a one-shot refresh timer. The static list, the
 * weak-reference group caches and loadedDataSourceID are shared by every member, so code that
 * rebuilds the list goes through DisposeAndClearConnections, which also empties the group caches.
 * OpenConnection runs cloning, preparation, VPN, connector, logging and events in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using RemoteDesktopManager.AddOn.SerialDataEntryAddOn;
using Business = Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// All state lives in static fields, so every caller in the process shares one connection list,
    /// one current data source and one refresh timer.
    /// </summary>
    public static class ConnectionManager
    {
        #region Connection

        /// <summary>
        /// Captures six values from a connection when constructed (quick-connect value, tag, main
        /// group and the prepared domain, password and user name from Tools) so that Restore can
        /// write them onto the same or another Connection instance later.
        /// </summary>
        public class ConnectionSubData
        {
            public ConnectionSubData(Connection connection)
            {
                QuickConnectValue = connection.QuickConnectValue;
                Tag = connection.Tag;

                GroupMain = connection.GroupMain;
                PreparedDomain = connection.Tools.PreparedDomain;
                PreparedPassword = connection.Tools.PreparedPassword;
                PreparedUserName = connection.Tools.PreparedUserName;
            }

            public string GroupMain { get; private set; }

            public string PreparedDomain { get; set; }

            public string PreparedPassword { get; set; }

            public string PreparedUserName { get; set; }

            public string QuickConnectValue { get; private set; }

            public object Tag { get; private set; }

            /// <summary>
            /// Writes the six captured values back; a null target is ignored. The three prepared
            /// credential properties have public setters, so values changed on this object after
            /// construction are the ones restored.
            /// </summary>
            public void Restore(Connection connection)
            {
                if (connection == null)
                {
                    return;
                }

                connection.QuickConnectValue = QuickConnectValue;
                connection.Tag = Tag;

                connection.GroupMain = GroupMain;
                connection.Tools.PreparedDomain = PreparedDomain;
                connection.Tools.PreparedPassword = PreparedPassword;
                connection.Tools.PreparedUserName = PreparedUserName;
            }
        }

        /// <summary>
        /// The one list that queries, lookups and saves read. An entry in several groups appears
        /// once per group as separate copies sharing one ID, so ID lookups return the first copy
        /// found and code that must reach every copy filters or removes by ID.
        /// </summary>
        private static readonly List<Connection> connections = new List<Connection>();

        #endregion Connection

        /// <summary>
        /// Maps a group path to its real group entry through a WeakReference, so the cache alone
        /// does not keep an instance alive; ClearGroupCache empties it whenever the list is
        /// cleared.
        /// </summary>
        private static readonly Dictionary<string, WeakReference> groupsDictionary = new Dictionary<string, WeakReference>();
        /// <summary>
        /// One-shot timer: StartRefreshTimer arms it after a load that ends ready, and
        /// RefreshTimerOnTick disables it on its first tick, so one refresh is scheduled per load.
        /// </summary>
        private static readonly Timer refreshTimer = new Timer();
        /// <summary>
        /// Same shape as groupsDictionary, but holds the virtual group entries that
        /// FindConnectionGroup creates when no real group entry exists for a path.
        /// </summary>
        private static readonly Dictionary<string, WeakReference> virtualGroupsDictionary = new Dictionary<string, WeakReference>();
        /// <summary>
        /// True until the first LoadConnections finishes; it gates the startup delay, the
        /// first-load wait dialog and the offline reload rule.
        /// </summary>
        private static bool firstLoad = true;
        private static BaseConnectionDataSource dataSource;
        private static DataSourceSettings dataSourceSettings;

        /// <summary>
        /// ID, as a Guid string, of the data source whose entries are loaded. LoadConnections
        /// compares it to choose between a full reload and an incremental one; Logoff, ResetCache
        /// and a cancelled offline sync set it to null so the next load treats the source as newly
        /// selected.
        /// </summary>
        private static string loadedDataSourceID;
        /// <summary>
        /// Single virtual group returned by FindConnectionGroup for a null group name when
        /// allowNull is false; ClearGroupCache resets it.
        /// </summary>
        private static Connection nullGroupConnection;

        public static event EventHandler DataSourceChanged;

        public static Connection[] ApplicationTools
        {
            get { return connections.Where(connection => IsApplicationTool(connection, true)).ToArray(); }
        }

        public static Connection[] Computers
        {
            get { return connections.Where(connection => connection.ConnectionType == ConnectionType.Computer && !connection.SharedTemplate).ToArray(); }
        }

        public static Connection[] ConnectionStrings
        {
            get { return connections.Where(connection => connection.ConnectionType == ConnectionType.Credential && connection.Credentials.CredentialType == CredentialResolverConnectionType.ConnectionString && !connection.SharedTemplate).ToArray(); }
        }

        /// <summary>
        /// Top-level entries followed by the direct children of each entry that has any;
        /// grandchildren are not expanded. Reads an unsorted snapshot.
        /// </summary>
        public static Connection[] ConnectionWithSubConnections
        {
            get
            {
                List<Connection> cList = new List<Connection>();

                var cons = ConnectionsCache;
                cList.AddRange(cons);

                foreach (Connection c in cons.Where(connection => connection.Children.Length > 0))
                {
                    cList.AddRange(c.Children);
                }
                return cList.ToArray();
            }
        }

        /// <summary>
        /// Sorts the live list in place before copying it (skipped while the data source is in a
        /// batch), and SortConnections also recomputes every Count property, so reading this
        /// property has side effects that ConnectionsCache does not.
        /// </summary>
        public static Connection[] Connections
        {
            get
            {
                if (!DataSource.IsInBatch)
                {
                    SortConnections(connections);
                }

                return connections.ToArray();
            }
        }

        /// <summary>
        /// Unsorted copy of the list as it stands; lookups iterate this snapshot so they neither
        /// sort nor recount.
        /// </summary>
        public static Connection[] ConnectionsCache
        {
            get { return connections.ToArray(); }
        }

        public static int ContactCount { get; private set; }

        public static Connection[] Contacts
        {
            get { return connections.Where(connection => IsContactType(connection, true)).ToArray(); }
        }

        public static int CredentialCount { get; private set; }

        public static Connection[] Credentials
        {
            get { return connections.Where(connection => IsCredentialType(connection, true)).ToArray(); }
        }

        /// <summary>
        /// Walks the sorted Connections list, unlike most neighbours. Keeps credential entries and
        /// data entries carrying a Credential type, skipping shared templates and anything whose
        /// credential type is PrivateKey; for example a data entry with a Credential type and a
        /// PrivateKey credential is left out.
        /// </summary>
        public static Connection[] CredentialsAndCredentialDataEntries
        {
            get
            {
                List<Connection> list = new List<Connection>();
                foreach (var connection in Connections)
                {
                    if (!connection.SharedTemplate)
                    {
                        if (connection.ConnectionType == ConnectionType.Credential || (connection.ConnectionType == ConnectionType.DataEntry && connection.DataEntry.HasType(DataEntryConnectionType.Credential)))
                        {
                            if (connection.Credentials.CredentialType != CredentialResolverConnectionType.PrivateKey)
                            {
                                list.Add(connection);
                            }
                        }
                    }
                }
                return list.ToArray();
            }
        }

        public static Connection[] DataEntries
        {
            get { return connections.Where(connection => IsDataEntryType(connection, true)).ToArray(); }
        }

        public static int DataEntryCount { get; private set; }

        /// <summary>
        /// Current data source. The getter falls back lazily to the first configured data source
        /// and returns null only when none are configured.
        /// </summary>
        public static BaseConnectionDataSource DataSource
        {
            get
            {
                if (DataSources.Length == 0)
                {
                    return null;
                }

                if (dataSource == null)
                {
                    dataSource = ConnectionManager.DataSources[0];
                }

                return dataSource;
            }

            set
            {
                // The timer is stopped even when the value is null or unchanged; it restarts only
                // when a later LoadConnections ends in a ready state.
                refreshTimer.Enabled = false;
                if (value != null && value != dataSource)
                {
                    // The field keeps its previous value and no change event fires, because this
                    // return happens before the try whose finally raises the event.
                    if (value.IsEnterpriseDataSource && !RegistrationManager.IsEnterpriseEdition)
                    {
                        RegistrationManager.ShowFeatureNotSupported();
                        return;
                    }
                    try
                    {
                        // Without a main form only the field is swapped; nothing is reloaded here.
                        if (UIManager.FrmMain == null)
                        {
                            dataSource = value;
                        }
                        else
                        {
                            if (UIManager.FrmMain.CurrentAllConnectionViewFrame != null)
                            {
                                // View states are saved while the outgoing data source is still
                                // current.
                                UIManager.FrmMain.CurrentAllConnectionViewFrame.SaveStates(false);
                            }

                            if (dataSource != null)
                            {
                                // The outgoing data source's connection cache is reset before the
                                // field is replaced.
                                dataSource.ResetConnectionCache();
                            }

                            dataSource = value;

                            // State saving stays off while user info, the selected data source,
                            // the list and the view are refreshed; the inner finally turns it back
                            // on even if a step throws.
                            OptionManager.OptionExtension.DisableSaveStates();
                            try
                            {
                                dataSource.NotifyCurrentUserInfoChanged();

                                UIManager.FrmMain.RefreshSelectedDataSource();

                                // In the opened-connections view the list is not reloaded here.
                                if (UIManager.ViewMode != ViewMode.OpenedConnectionView)
                                {
                                    RefreshConnections();
                                }

                                UIManager.FrmMain.RefreshView(true);
                            }
                            finally
                            {
                                OptionManager.OptionExtension.EnableSaveStates();
                            }
                        }
                    }
                    finally
                    {
                        // Raised from finally with the field's current value, so listeners hear
                        // about the change even when the refresh above throws.
                        InvokeDataSourceChanged(dataSource, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Empty string when no data source is configured; otherwise the Guid in its default
        /// lowercase hyphenated form.
        /// </summary>
        public static string DataSourceID
        {
            get
            {
                if (DataSource == null)
                {
                    return string.Empty;
                }
                return DataSource.ID.ToString();
            }
        }

        /// <summary>
        /// Never returns null: when no settings are loaded the getter hands out a new default
        /// DataSourceSettings on each read, so changes made to that returned object are not kept
        /// anywhere.
        /// </summary>
        public static DataSourceSettings DataSourceSettings
        {
            get { return dataSourceSettings ?? (new DataSourceSettings()); }
            private set
            {
                dataSourceSettings = value;
                // Every assignment, null included, re-applies the security settings.
                SecurityManager.ApplyDataSourceSettings();
            }
        }

        public static BaseConnectionDataSource[] DataSources
        {
            get { return OptionManager.Options.DataSources; }
        }

        /// <summary>
        /// When set, replaces SortConnection inside SortConnections only; ReSortConnections always
        /// uses SortConnection.
        /// </summary>
        public static Comparison<Connection> DefaultSort { get; set; }

        public static int DocumentCount { get; private set; }

        public static Connection[] Documents
        {
            get { return connections.Where(connection => IsDocumentType(connection, true)).ToArray(); }
        }

        /// <summary>
        /// Sum of counters computed by SetCounts, which runs only inside SortConnections (for
        /// example through the Connections getter), so the sum can lag behind edits sorted through
        /// ReSortConnections or direct list changes.
        /// </summary>
        public static int EntryCount
        {
            get { return SessionCount + DataEntryCount + CredentialCount + SubConnectionCount + DocumentCount + ContactCount; }
        }

        /// <summary>
        /// Collects, without duplicates, the entries that non-template, non-VPN entries reference
        /// as an existing-session VPN. Example: two sessions pointing at the same session ID yield
        /// that session once.
        /// </summary>
        public static Connection[] ExistingSessionAsVPNs
        {
            get
            {
                var result = new List<Connection>();

                foreach (var connection in connections)
                {
                    if (!connection.SharedTemplate)
                    {
                        if (connection.ConnectionType != ConnectionType.VPN)
                        {
                            if (connection.VPN.Mode != VPNMode.None)
                            {
                                if (!string.IsNullOrEmpty(connection.VPN.ExistingSessionID))
                                {
                                    var c = FindConnection(connection.VPN.ExistingSessionID);
                                    if (result.IndexOf(c) < 0)
                                    {
                                        result.Add(c);
                                    }
                                }
                            }
                        }
                    }
                }

                return result.ToArray();
            }
        }

        public static int GroupCount { get; private set; }

        public static Connection[] Groups
        {
            get { return Connections.Where(connection => IsGroupType(connection, true)).ToArray(); }
        }

        public static bool IsAdvancedDataSource
        {
            get
            {
                if (DataSource == null)
                {
                    return false;
                }
                return DataSource.IsAdvancedDataSource;
            }
        }

        public static bool IsInLogOffState { get; private set; }

        /// <summary>
        /// Tests the field before the property, so the getter's fallback to the first data source
        /// is not triggered; false until a data source has been selected or resolved.
        /// </summary>
        public static bool IsLocked
        {
            get { return dataSource != null && DataSource.IsLocked; }
        }

        public static bool IsReadOnlyDataSource
        {
            get
            {
                if (DataSource == null)
                {
                    return false;
                }
                return DataSource.IsReadOnly;
            }
        }

        /// <summary>
        /// Cleared at the start of every online load and set once entries were read or an offline
        /// switch succeeded; many mutating methods here return early while it is false.
        /// </summary>
        public static bool IsReady { get; set; }

        public static bool IsReadyOrOffline
        {
            get { return IsReady || OfflineManager.IsOffline; }
        }

        public static int ItemCount { get; private set; }

        public static Connection[] MacroOrScriptOnly
        {
            get { return connections.Where(connection => !connection.SharedTemplate).Where(SessionToolManager.IsMacroOrScriptOnly).ToArray(); }
        }

        public static Connection[] Macros
        {
            get { return connections.Where(connection => !connection.SharedTemplate).Where(SessionToolManager.IsMacro).ToArray(); }
        }

        public static Connection[] Phonebooks
        {
            get
            {
                List<Connection> resultPhonebooks = new List<Connection>();
                foreach (Connection connection in Connections)
                {
                    if (!connection.SharedTemplate)
                    {
                        if (connection.ConnectionType == ConnectionType.Document)
                        {
                            if (connection.Document.DocumentType == DocumentConnectionType.PhoneBook)
                            {
                                resultPhonebooks.Add(connection);
                            }
                        }
                    }
                }

                return resultPhonebooks.ToArray();
            }
        }

        /// <summary>
        /// Unlike the neighbouring properties, shared templates are not excluded here.
        /// </summary>
        public static Connection[] QuickScriptSupportedOnly
        {
            get { return connections.Where(SessionToolConnectionTypeManager.IsQuickScriptSupported).ToArray(); }
        }

        public static int SessionCount { get; private set; }

        public static int SessionScriptToolCount { get; private set; }

        public static Connection[] SessionTools
        {
            get { return connections.Where(connection => connection.ConnectionType == ConnectionType.SessionTool && !connection.SharedTemplate).ToArray(); }
        }

        /// <summary>
        /// Reads the sorted list, so it also re-sorts and recounts.
        /// </summary>
        public static Connection[] Sessions
        {
            get { return Connections.Where(connection => IsSessionType(connection, true)).ToArray(); }
        }

        public static int SubConnectionCount { get; private set; }

        public static Connection[] VPNs
        {
            get { return connections.Where(connection => IsVPNType(connection, true)).ToArray(); }
        }

        private static bool IsUpgradeRequired
        {
            get
            {
                if (DataSource == null)
                {
                    return false;
                }
                return DataSource.IsUpgradeRequired;
            }
        }

        /// <summary>
        /// Adds a new entry and persists it. Offline with editing allowed the entry is only queued
        /// as an offline Add, added to memory and shown; offline without editing nothing happens.
        /// Online it requires IsReady and a subscription that has not expired.
        /// </summary>
        public static void AddConnection(BaseConnectionDataSource connectionDataSource, Connection connection, bool isSharedTemplate)
        {
            if (OfflineManager.IsOffline)
            {
                if (OfflineManager.AllowOfflineEdit)
                {
                    connection.CreatedBy = SecurityManager.CurrentWindowsUserName;
                    connection.CreationDateTime = DateTime.Now;
                    connection.OfflineAction = OfflineAction.Add;
                    OfflineManager.AddOrUpdate(connection, connectionDataSource);
                    connections.Add(connection);
                    UIManager.FrmMain.LoadAllConnectionView(true);
                }
                return;
            }

            if (!IsReady)
            {
                return;
            }

            if (OfflineManager.IsOffline)
            {
                return;
            }

            if (DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // The first in-memory entry with the same ID is removed and disposed before the new
            // one is added.
            var oldConnection = FindConnection(connection.ID);
            if (oldConnection != null)
            {
                connections.Remove(oldConnection);
                oldConnection.Dispose();
            }

            connection.SharedTemplate = isSharedTemplate;
            connection.CreatedBy = SecurityManager.CurrentWindowsUserName;
            connection.CreationDateTime = DateTime.Now;

            // For the personal vault the save is redirected to the personal data source and the
            // entry is not added to this shared list.
            if (PersonalConnectionManager.IsCurrent)
            {
                connectionDataSource = PersonalConnectionManager.PersonalDataSource;
            }
            else
            {
                connections.Add(connection);
                OfflineManager.Merge(connection);
            }

            // DoSaveConnectionPrivateAttachment returns at once when EmbeddedDataInfo is null, so
            // most adds only write the entry itself.
            DoSaveConnection(connection, connectionDataSource);
            DoSaveConnectionPrivateAttachment(connection, connection.EmbeddedDataInfo, connectionDataSource);
        }

        /// <summary>
        /// Equality that survives reloads: same data source and ID, and, because copies of a
        /// multi-group entry share an ID, the same main group unless both sides have exactly one
        /// group. Example: copies of one entry under groups A and B share an ID but have GroupMain
        /// A and B, so they are not equal.
        /// </summary>
        public static bool AreEquals(Connection c1, Connection c2)
        {
            if (c1 == null || c2 == null)
            {
                return false;
            }

            if (ReferenceEquals(c1, c2))
            {
                return true;
            }

            if (c1.DataSourceID != c2.DataSourceID || c1.ID != c2.ID)
            {
                return false;
            }

            if (c1.Groups.Length == 1 && c2.Groups.Length == 1)
            {
                return true;
            }

            return c1.GroupMain == c2.GroupMain;
        }

        public static bool CanCloseConnection(Connection connection)
        {
            return CanCloseConnection(new []{connection});
        }

        /// <summary>
        /// Only the first element decides: it must be open or be a VPN entry. Null or empty input
        /// returns false.
        /// </summary>
        public static bool CanCloseConnection(Connection[] currentConnections)
        {
            if (currentConnections == null || currentConnections.Length < 1)
            {
                return false;
            }

            return OpenedConnectionManager.IsOpened(currentConnections[0]) || currentConnections[0].ConnectionType == ConnectionType.VPN;
        }

        /// <summary>
        /// True when any of the given entries is open, whereas CanCloseConnection looks at the
        /// first entry only.
        /// </summary>
        public static bool CanCloseConnections(Connection[] currentConnections)
        {
            if (currentConnections == null || currentConnections.Length < 1)
            {
                return false;
            }

            foreach (var connection in currentConnections)
            {
                if (OpenedConnectionManager.IsOpened(connection))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only for text add-on entries the user may edit whose add-on configuration asks to
        /// edit on open; every other type returns false. The configuration is parsed from
        /// AddOn.Properties XML on each call.
        /// </summary>
        public static bool CanEditOnOpen(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }
                        
            if (!SecurityManager.CanEdit(connection))
            {
                return false;
            }

            var isAddOn = TextAddOn.IsAddOn(connection);
            if (isAddOn)
            {
                var addOnTextConfiguration = TextConfiguration.FromXml(connection.AddOn.Properties);
                return addOnTextConfiguration.EditOnOpen;
            }
            return false;
        }

        /// <summary>
        /// True when at least one entry is an open configured-RDP entry.
        /// </summary>
        public static bool CanExecuteScript(Connection[] currentConnections)
        {
            if (currentConnections != null && currentConnections.Length >= 1)
            {
                return currentConnections.Any(c => c.ConnectionType == ConnectionType.RDPConfigured && OpenedConnectionManager.IsOpened(c));
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True when at least one entry is a Putty-type entry in one of the two embedded sub modes
        /// that is open embedded; entries in external sub modes never qualify.
        /// </summary>
        public static bool CanExecuteTerminalScript(Connection[] currentConnections)
        {
            if (currentConnections != null && currentConnections.Length >= 1)
            {
                return currentConnections.Any(c =>
                {
                    if (c.ConnectionType == ConnectionType.Putty)
                    {
                        if (c.SubMode == (int)TelnetMode.ProgramEmbedded || c.SubMode == (int)TelnetMode.RemoteDesktopManagerTerminal)
                        {
                            return OpenedConnectionManager.IsOpenedEmbedded(c);
                        }
                    }
                    return false;
                });
            }
            else
            {
                return false;
            }
        }

        public static bool CanFocusConnection(Connection currentConnection)
        {
            if (currentConnection == null)
            {
                return false;
            }

            return CanFocusConnection(new[] {currentConnection});
        }

        /// <summary>
        /// Focus needs exactly one entry that is open and is not ConnectionType.PCAnywhere.
        /// </summary>
        public static bool CanFocusConnection(Connection[] currentConnections)
        {
            return currentConnections != null
                && currentConnections.Length == 1
                && OpenedConnectionManager.IsOpened(currentConnections[0])
                && currentConnections[0].ConnectionType != ConnectionType.PCAnywhere;
        }

        public static Connection CloneConnection(Connection connection, bool cloneSubConnections)
        {
            if (connection == null)
            {
                return null;
            }

            Connection connectionClone = connection.Clone(cloneSubConnections);

            return connectionClone;
        }

        public static void CloseConnection(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            OpenedConnectionManager.Close(connection.ID);
        }

        /// <summary>
        /// Keeps entries with no group and, for multi-group entries, only the copy whose main group
        /// is first in Group. The appended semicolons force whole-name matching: Group A;B with
        /// GroupMain A passes because A;B; starts with A;, while Group AB with GroupMain A fails
        /// because AB; does not start with A;.
        /// </summary>
        public static Connection[] ConnectionsNoMultiGroup()
        {
            List<Connection> c = new List<Connection>();
            c.AddRange(Connections.Where(c1 => string.IsNullOrEmpty(c1.Group) || ((c1.Group + ";").StartsWith(c1.GroupMain + ";"))));
            return c.ToArray();
        }

        /// <summary>
        /// Matches descriptor names case-insensitively under the current culture, builds the entry
        /// from that type's default template and stamps the given subtype; returns null when no
        /// descriptor name matches.
        /// </summary>
        public static Connection CreateConnectionByTypeName(String connectionTypeName, string subType)
        {
            foreach (ConnectionTypeDescriptor d in ConnectionTypeManager.Descriptors)
            {
                if (string.Equals(d.Name, connectionTypeName, StringComparison.CurrentCultureIgnoreCase))
                {
                    var c = CreateConnectionInstance(d.ConnectionType, true);
                    c.ConnectionSubType = subType;
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// With useDefaultSettings the per-type default template supplies the entry; otherwise a
        /// bare Connection gets the type's default options.
        /// </summary>
        public static Connection CreateConnectionInstance(ConnectionType connectionType = ConnectionType.RDPConfigured, bool useDefaultSettings = false)
        {
            if (useDefaultSettings)
            {
                return TemplateManager.CreateDefaultTypeTemplate(connectionType);
            }
            else
            {
                Connection connection = new Connection();

                connection.ConnectionType = connectionType;
                connection.SetDefaultOptions(connectionType);

                return connection;
            }
        }

        /// <summary>
        /// Null source gives null; otherwise behaves as CreateNewConnection with the default
        /// data-entry template for the source's current group.
        /// </summary>
        public static Connection CreateDataEntryConnection(Forms.IConnectionSource source)
        {
            if (source == null)
            {
                return null;
            }

            Connection connection = CreateNewConnection(source.CurrentGroup, string.Empty, ConnectionType.DataEntry);
            if (connection == null)
            {
                return null;
            }

            return connection;
        }

        public static Connection CreateGroupConnection(string currentGroup)
        {
            Connection connection = CreateConnectionInstance(ConnectionType.Group);
            connection.Group = currentGroup;
            if (string.IsNullOrEmpty(connection.Group))
            {
                //If there there's no template, we need to set the group
                connection.Group = currentGroup;
            }
            return connection;
        }

        /// <summary>
        /// Returns null when neither ready nor offline. An empty templateId uses the type's default
        /// template, a non-null ID uses that template, and a null ID with no templates configured
        /// uses the default; a null ID with templates configured reaches the template picker below.
        /// </summary>
        public static Connection CreateNewConnection(string currentGroup, String templateId, ConnectionType connectionType)
        {
            if (!IsReady && !OfflineManager.IsOffline)
            {
                return null;
            }

            Connection connection = null;

            if (templateId == string.Empty)
            {
                connection = ConnectionManager.CreateConnectionInstance(connectionType, true);
            }
            else if (templateId != null)
            {
                connection = TemplateManager.CreateFromTemplate(templateId);
            }
            else if (OptionManager.Options.Templates.Count == 0)
            {
                connection = CreateConnectionInstance(connectionType, true);
            }

            // Also reached when a named template yields no entry; the picker then chooses, and a
            // null pick returns null.
            if (connection == null)
            {
                connection = TemplateManager.SelectTemplate();
                if (connection == null)
                {
                    return null;
                }
            }

            if (string.IsNullOrEmpty(connection.Group))
            {
                // If there there's no template, we need to set the group
                connection.Group = currentGroup;
            }

            TemplateManager.InitializeTemplateInstance(connection);

            return connection;
        }

        public static Connection CreateNewDataEntryConnection(string currentGroup)
        {
            Connection connection = CreateNewConnection(currentGroup, string.Empty, ConnectionType.DataEntry);
            return connection;
        }

        /// <summary>
        /// Concatenates, for each entry, its update time, else its creation time, else its ID, with
        /// no separator; the times are appended through their default ToString, so the text follows
        /// the current culture. Null or empty input gives an empty string.
        /// </summary>
        public static string CreateStamp(Connection[] connectionToStamps)
        {
            if (ArrayUtils.IsNullOrEmpty(connectionToStamps))
            {
                return string.Empty;
            }
            else
            {
                StringBuilder stamp = new StringBuilder();
                foreach (Connection connection in connectionToStamps)
                {
                    if (connection.UpdateDateTime == null)
                    {
                        if (connection.CreationDateTime == null)
                        {
                            stamp.Append(connection.ID);
                        }
                        else
                        {
                            stamp.Append(connection.CreationDateTime);
                        }
                    }
                    else
                    {
                        stamp.Append(connection.UpdateDateTime);
                    }
                }
                return stamp.ToString();
            }
        }

        /// <summary>
        /// Builds a group entry flagged as virtual, named with FileManager.GetFileName of the path;
        /// FindConnectionGroup uses it when no real group entry exists.
        /// </summary>
        public static Connection CreateVirtualGroupConnection(string currentGroup)
        {
            Connection connection = CreateGroupConnection(currentGroup);
            if (connection == null)
            {
                return null;
            }

            connection.Name = FileManager.GetFileName(currentGroup);
            connection.Group = currentGroup;
            connection.GroupDetails.IsVirtual = true;

            return connection;
        }

        /// <summary>
        /// Deletes an entry. Offline with editing allowed, the deletion is queued as an offline
        /// Delete, the entry is removed, logged and disposed, the list re-sorted and the view
        /// reloaded; offline without editing nothing happens. Online it requires IsReady.
        /// </summary>
        public static void DeleteConnection(BaseConnectionDataSource connectionDataSource, Connection connection)
        {
            if (OfflineManager.IsOffline)
            {
                if (OfflineManager.AllowOfflineEdit)
                {
                    connection.UpdatedBy = SecurityManager.CurrentWindowsUserName;
                    connection.UpdateDateTime = DateTime.Now;
                    connection.OfflineAction = OfflineAction.Delete;
                    OfflineManager.AddOrUpdate(connection, connectionDataSource);
                    connections.Remove(connection);
                    LogManager.LogConnectionDeleted(connection);
                    connection.Dispose();
                    ReSortConnections();
                    UIManager.FrmMain.LoadAllConnectionView(true);
                }
                return;
            }

            if (!IsReady)
            {
                return;
            }

            // Removed from memory before the data source is called, so it is gone from the list
            // even when DeleteConnection returns false; only a confirmed deletion is logged and
            // disposes the instance.
            connections.Remove(connection);

            if (PersonalConnectionManager.IsCurrent)
            {
                connectionDataSource = PersonalConnectionManager.PersonalDataSource;
            }

            bool deleted = connectionDataSource.DeleteConnection(connection);
            if (deleted)
            {
                LogManager.LogConnectionDeleted(connection);
                connection.Dispose();
            }
        }

        /// <summary>
        /// Removes the copy shown under one group: the copy leaves the list, DeleteMultiGroups is
        /// called with its main group, and the entry is then saved through SaveConnection before
        /// the copy is disposed. Allowed when ready, or offline with editing allowed.
        /// </summary>
        public static void DeleteConnectionShortcut(BaseConnectionDataSource connectionDataSource, Connection connection)
        {
            if (!IsReady)
            {
                if (!OfflineManager.IsOffline || !OfflineManager.AllowOfflineEdit)
                {
                    return;
                }
            }

            connections.Remove(connection);
            LogManager.LogConnectionShortcutDeleted(connection);
            GroupConnectionTypeManager.DeleteMultiGroups(connection, connection.GroupMain);

            SaveConnection(connectionDataSource, connection);
            connection.Dispose();
        }

        /// <summary>
        /// Sends a fixed text message to each given entry that is open as an embedded RDP view
        /// whose default channel (empty name) is open; entries failing any check are skipped
        /// silently.
        /// </summary>
        public static void ExecuteChannelTest(Connection[] list)
        {
            list.ForEach(c =>
            {
                var watchedConnection = OpenedConnectionManager.Find(c.ID);
                if (watchedConnection == null || watchedConnection.ConnectionResult == null)
                {
                    return;
                }

                var result = watchedConnection.ConnectionResult as EmbededConnectionResult;
                if (result == null)
                {
                    return;
                }

                var view = result.View as FreEmbeddedRDP;
                if (view == null)
                {
                    return;
                }

                if (!view.IsChannelOpened(String.Empty))
                {
                    return;
                }

                var jumpMessage = new JumpMessage();
                jumpMessage.Type = JumpMessageType.Text;
                jumpMessage.Message = "Hello World!";
                view.SendMessage(jumpMessage);
            });
        }

        public static void ExecuteScript(Connection[] list)
        {
            QuickScriptManager.ExecuteScript(list);
        }

        public static void ExecuteTerminalScript(Connection[] list)
        {
            TerminalScriptManager.ExecuteScript(list);
        }

        /// <summary>
        /// Searches the sorted top-level list only; children are not checked, unlike
        /// FindConnection.
        /// </summary>
        public static bool Exists(Guid id)
        {
            if (Connections.IsNullOrEmpty())
            {
                return false;
            }
            foreach (var connection in Connections)
            {
                if (connection.ID == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Null when the entry is null or preparation fails.
        /// </summary>
        public static string ExtractConnectionString(Connection connection, bool applyCredentials)
        {
            var result = ExtractDataConnectionString(connection, applyCredentials);

            if (result == null)
            {
                return null;
            }

            return result.ConnectionString;
        }

        /// <summary>
        /// Returns an empty CredentialInfo rather than null when the entry is null or preparation
        /// fails, so callers can read its fields directly.
        /// </summary>
        public static CredentialInfo ExtractCredentials(Connection connection, bool applyCredentials, bool resolve)
        {
            if (connection == null)
            {
                return new CredentialInfo();
            }

            // The flag is switched off on a clone, so the caller's instance keeps its own setting.
            if (connection.AllowPasswordVariable)
            {
                connection = connection.Clone(true, true);
                connection.AllowPasswordVariable = false;
            }

            // ExtractData returns a prepared copy with credentials and overrides applied, without
            // alternate host, VPN or the already-opened check.
            if (applyCredentials)
            {
                connection = ExtractData(connection, false, true);
                if (connection == null)
                {
                    return new CredentialInfo(); 
                }
            }

            return new CredentialInfo
            {
                UserName = ConnectionTypeManager.GetHostUserName(connection, resolve),
                Domain = ConnectionTypeManager.GetHostDomain(connection, resolve),
                Password = ConnectionTypeManager.GetHostPassword(connection, resolve),
            };
        }

        public static DataConnectionString ExtractDataConnectionString(Connection connection, bool applyCredentials)
        {
            if (connection == null)
            {
                return null;
            }

            if (applyCredentials)
            {
                connection = ExtractData(connection, false, true);
                if (connection == null)
                {
                    return null;
                }
            }

            return ConnectionTypeManager.GetConnectionString(connection, applyCredentials);
        }

        public static DataPrivateKey ExtractDataPrivateKey(Connection connection, bool applyCredentials)
        {
            if (connection == null)
            {
                return null;
            }

            if (applyCredentials)
            {
                connection = ExtractData(connection, false, true);
                if (connection == null)
                {
                    return null;
                }
            }

            return ConnectionTypeManager.GetPrivateKey(connection, applyCredentials);
        }

        public static string ExtractDomain(Connection connection, bool applyCredentials)
        {
            if (connection == null)
            {
                return null;
            }

            if (applyCredentials)
            {
                connection = ExtractData(connection, false, true);
                if (connection == null)
                {
                    return null;
                }
            }

            return ConnectionTypeManager.GetHostDomain(connection, applyCredentials);
        }

        public static string ExtractHostName(Connection connection, bool applyCredentials)
        {
            if (connection == null)
            {
                return null;
            }

            if (applyCredentials)
            {
                connection = ExtractData(connection, false, true);
                if (connection == null)
                {
                    return null;
                }
            }

            // Variables in the host are expanded with this entry as context.
            var host = ConnectionTypeManager.GetHost(connection);
            return VariableManager.FormatAddhoc(host, false, connection);
        }

        public static string ExtractPassword(Connection connection, bool applyCredentials)
        {
            if (connection == null)
            {
                return null;
            }

            if (connection.AllowPasswordVariable)
            {
                connection = connection.Clone(true, true);
                connection.AllowPasswordVariable = false;
            }

            if (applyCredentials)
            {
                connection = ExtractData(connection, false, true);
                if (connection == null)
                {
                    return null;
                }
            }

            return ConnectionTypeManager.GetHostPassword(connection, applyCredentials);
        }

        /// <summary>
        /// May show a picker when the data entry holds several serials; a cancelled picker or no
        /// serial gives null.
        /// </summary>
        public static string ExtractSerial(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            string serial = SelectSerial(connection.Name, connection.DataEntry.SoftwareSerials);

            if (string.IsNullOrEmpty(serial))
            {
                return null;
            }

            return serial;
        }

        public static string ExtractUrl(Connection connection, bool applyCredentials)
        {
            if (connection == null)
            {
                return null;
            }

            if (applyCredentials)
            {
                // Since this one is called repeatedly while browsing in a web browser we don't want prompt on open prompt.
                connection = ExtractData(connection, false, false);
                if (connection == null)
                {
                    return null;
                }
            }

            return ConnectionTypeManager.GetUrl(connection);
        }

        public static string ExtractUserName(Connection connection, bool applyCredentials)
        {
            if (connection == null)
            {
                return null;
            }

            if (applyCredentials)
            {
                connection = ExtractData(connection, false, true);
                if (connection == null)
                {
                    return null;
                }
            }

            return ConnectionTypeManager.GetHostUserName(connection, applyCredentials);
        }

        /// <summary>
        /// Parses the text as a Guid; null or malformed text is caught and gives null instead of an
        /// exception.
        /// </summary>
        public static Connection FindConnection(string connectionId)
        {
            try
            {
                Guid cID = new Guid(connectionId);

                return FindConnection(cID);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Search order: shared top-level entries and their direct children, then the personal
        /// vault when supported, then entries linked by auto-open. The first match wins, so for a
        /// multi-group entry the earliest copy in the snapshot is returned.
        /// </summary>
        public static Connection FindConnection(Guid connectionId)
        {
            var snapShot = ConnectionsCache;

            foreach (Connection c in snapShot)
            {
                if (c.ID == connectionId)
                {
                    return c;
                }
                foreach (Connection connection in c.Children)
                {

                    if (connection.ID == connectionId)
                    {
                        return connection;
                    }
                }
            }

            if (PersonalConnectionManager.IsSupported)
            {
                var result = PersonalConnectionManager.FindConnection(connectionId);
                if (result != null)
                {
                    return result;
                }
            }

            if (AutoOpenManager.LinkedConnections != null)
            {
                foreach (Connection connection in AutoOpenManager.LinkedConnections)
                {
                    if (connection.ID == connectionId)
                    {
                        return connection;
                    }
                    foreach (Connection c in connection.Children)
                    {
                        if (c.ID == connectionId)
                        {
                            return c;
                        }

                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the group entry for a path. With allowNull true it returns null when no real
        /// group entry exists; with allowNull false it never returns null, creating and caching a
        /// virtual group instead (one shared instance for a null name). Both caches hold weak
        /// references, so a cached group can be collected once nothing else holds it and is rebuilt
        /// on the next call.
        /// </summary>
        public static Connection FindConnectionGroup(string groupName, bool allowNull = true)
        {
            if (groupName == null)
            {
                if (allowNull)
                {
                    return null;
                }

                if (nullGroupConnection == null)
                {
                    nullGroupConnection = CreateVirtualGroupConnection(null);
                }

                return nullGroupConnection;
            }

            // A live cached entry is returned without scanning.
            var result = GetConnectionGroupThreadSafe(groupsDictionary, groupName);
            if (result != null)
            {
                return result;
            }

            Connection[] snapshot;
            try
            {
                // The snapshot is taken inside a try; an exception is logged and null returned.
                snapshot = ConnectionsCache;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return null;
            }

            // Linear scan of the snapshot; the first real group entry whose main group equals the
            // path is cached and returned.
            result = snapshot.FirstOrDefault(c => c != null && c.ConnectionType == ConnectionType.Group && c.GroupMain == groupName);

            if (result != null)
            {
                return SetConnectionThreadSafe(groupsDictionary, groupName, result);
            }

            if (allowNull)
            {
                return null;
            }

            // The virtual cache is consulted only after the scan finds no real group, so a real
            // group added later is found by the scan first.
            result = GetConnectionGroupThreadSafe(virtualGroupsDictionary, groupName);
            if (result != null)
            {
                return result;
            }

            result = CreateVirtualGroupConnection(groupName);

            return SetConnectionThreadSafe(virtualGroupsDictionary, groupName, result);
        }

        public static Connection[] FindConnectionGroups(string groupName)
        {
            var snapshot = ConnectionsCache;
            if (ArrayUtils.IsNullOrEmpty(snapshot))
            {
                return new Connection[0];
            }
            List<Connection> list = new List<Connection>();

            foreach (var connection in snapshot)
            {
                if (connection != null && connection.ConnectionType == ConnectionType.Group && connection.GroupMain == groupName)
                {
                    list.Add(connection);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Finds the top-level entry that has this entry as a direct child; private entries are
        /// searched in the personal vault's cache instead of the shared list.
        /// </summary>
        public static Connection FindConnectionParent(Connection item)
        {
            Connection[] matchingConnections = ConnectionsCache;
            if (item.IsPrivate)
            {
                matchingConnections = PersonalConnectionManager.ConnectionsCache;
            }

            if (matchingConnections == null)
            {
                return null;
            }

            foreach (var connection in matchingConnections)
            {
                foreach (var child in connection.Children)
                {
                    if (child.ID == item.ID)
                    {
                        return connection;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Maps a content kind to its list. Connection, Session, Group, Phonebook and
        /// credentials-with-data-entries go through the sorted Connections list; the other kinds
        /// filter the unsorted list or ask their own managers. Unknown kinds give an empty array.
        /// </summary>
        public static Connection[] FindConnections(ConnectionContent connectionContent)
        {
            switch (connectionContent)
            {
                case ConnectionContent.Connection:
                    return Connections;
                case ConnectionContent.Session:
                    return Sessions;
                case ConnectionContent.LocalTemplate:
                    return TemplateManager.LocalTemplates.ToArray();
                case ConnectionContent.SharedTemplate:
                    return TemplateManager.SharedTemplates.ToArray();
                case ConnectionContent.Credential:
                    return Credentials;
                case ConnectionContent.CredentialsAndCredentialDataEntries:
                    return CredentialsAndCredentialDataEntries;
                case ConnectionContent.ConnectionStrings:
                    return ConnectionStrings;
                case ConnectionContent.VPN:
                    return VPNs;
                case ConnectionContent.Group:
                    return Groups;
                case ConnectionContent.SessionTool:
                    return SessionTools;
                case ConnectionContent.ApplicationTool:
                    return ApplicationTools;
                case ConnectionContent.Contact:
                    return Contacts;
                case ConnectionContent.DataEntry:
                    return DataEntries;
                case ConnectionContent.Computer:
                    return Computers;
                case ConnectionContent.MacroScript:
                    return MacroOrScriptOnly;
                case ConnectionContent.Macro:
                    return Macros;
                case ConnectionContent.Document:
                    return Documents;
                case ConnectionContent.Phonebook:
                    return ConnectionManager.Phonebooks;
                case ConnectionContent.Sync:
                    return SyncManager.SyncConnections.ToArray();
                default:
                    return new Connection[0];
            }
        }

        /// <summary>
        /// Compares with Guid.ToString(), the lowercase hyphenated form, so an ID written in braces
        /// or uppercase does not match here.
        /// </summary>
        public static BaseConnectionDataSource FindDataSource(string id)
        {
            if (DataSources.IsNullOrEmpty())
            {
                return null;
            }
            foreach (BaseConnectionDataSource ds in DataSources)
            {
                if (ds.ID.ToString() == id)
                {
                    return ds;
                }
            }
            return null;
        }

        public static BaseConnectionDataSource FindDataSource(Guid id)
        {
            if (DataSources.IsNullOrEmpty())
            {
                return null;
            }
            foreach (BaseConnectionDataSource ds in DataSources)
            {
                if (ds.ID == id)
                {
                    return ds;
                }
            }
            return null;
        }

        /// <summary>
        /// Entries whose credential link equals this entry's ID in the lowercase hyphenated Guid
        /// form.
        /// </summary>
        public static Connection[] FindLinkedConnections(Connection connection)
        {
            if (connection == null)
            {
                return new Connection[0];
            }
            return Connections.Where(c => c.CredentialConnectionID == connection.ID.ToString()).ToArray();
        }

        /// <summary>
        /// Group entries never have a parent. A set Parent wins; otherwise a snapshot is scanned,
        /// and meeting the entry itself at top level ends the search with null.
        /// </summary>
        public static Connection FindParent(Connection connection)
        {
            if (connection == null || connection.ConnectionType == ConnectionType.Group)
            {
                return null;
            }

            if (connection.Parent != null)
            {
                return connection.Parent;
            }

            var snapShot = ConnectionsCache;
            foreach (Connection c in snapShot)
            {
                if (connection.ID == c.ID)
                {
                    return null;
                }

                foreach (Connection childconnection in c.Children)
                {
                    if (childconnection.ID == connection.ID)
                    {
                        return c;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Drops the last backslash-separated segment. Example: A\B\C splits into A, B, C, and A
        /// and B are passed to StringUtils.Concat with a backslash separator; a single segment such
        /// as A gives an empty string, and null or empty input is returned as is. Empty segments
        /// from doubled or trailing backslashes are discarded by the split.
        /// </summary>
        public static string FindParentGroup(string currentGroup)
        {
            if (String.IsNullOrEmpty(currentGroup))
            {
                return currentGroup;
            }

            var groups = currentGroup.Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            if (groups.Length < 2)
            {
                return string.Empty;
            }
            var list = new List<string>(groups);
            list.RemoveAt(list.Count - 1);
            return StringUtils.Concat(list.ToArray(), "\\");
        }

        /// <summary>
        /// Entries that use this entry as their existing-session VPN, matched by ID string.
        /// </summary>
        public static Connection[] FindVPNLinkedConnections(Connection connection)
        {
            if (connection == null)
            {
                return new Connection[0];
            }
            return Connections.Where(c => c.VPN.ExistingSessionID == connection.ID.ToString()).ToArray();
        }

        public static void FocusConnection(Connection currentConnection)
        {
            if (currentConnection == null)
            {
                return;
            }

            OpenedConnectionManager.Focus(currentConnection.ID, currentConnection.GroupMain);
        }

        /// <summary>
        /// Unlisted item types give an empty array.
        /// </summary>
        public static IConnectionTypeDescriptor[] GetDescriptors(ItemTypeEnum itemTypeEnum)
        {
            switch (itemTypeEnum)
            {
                case ItemTypeEnum.Session:
                    return ConnectionTypeManager.Descriptors.ToArray<IConnectionTypeDescriptor>();

                case ItemTypeEnum.Contact:
                    return ContactTypeManager.Descriptors.ToArray<IConnectionTypeDescriptor>();

                case ItemTypeEnum.Credential:
                    return CredentialTypeManager.Descriptors.ToArray<IConnectionTypeDescriptor>();

                case ItemTypeEnum.Document:
                    return DocumentTypeManager.Descriptors.ToArray<IConnectionTypeDescriptor>();

                case ItemTypeEnum.Group:
                    return GroupConnectionTypeManager.Descriptors.ToArray<IConnectionTypeDescriptor>();

                case ItemTypeEnum.DataEntry:
                    return DataEntryConnectionTypeManager.Descriptors.ToArray<IConnectionTypeDescriptor>();

                case ItemTypeEnum.SessionTool:
                    return SessionToolConnectionTypeManager.Descriptors.ToArray<IConnectionTypeDescriptor>();

                default:
                {
                    return new IConnectionTypeDescriptor[0];
                }
            }
        }

        /// <summary>
        /// Counts sessions, data entries and credentials, skipping shared templates; groups,
        /// documents, contacts and tools are not counted.
        /// </summary>
        public static int GetEntryCount(Connection[] connectionItems)
        {
            if (connectionItems.IsNullOrEmpty())
            {
                return 0;
            }

            return connectionItems.Count(connection =>
                IsSessionType(connection, true) ||
                IsDataEntryType(connection, true) ||
                IsCredentialType(connection, true));
        }

        public static string GetGroupName(object selectedItem)
        {
            if (selectedItem == null)
            {
                return null;
            }
            var connection = selectedItem as Connection;
            if (connection != null)
            {
                return connection.GroupMain;
            }
            return null;
        }

        /// <summary>
        /// Distinct non-empty GroupTab values in the order first met in an unsorted snapshot.
        /// </summary>
        public static string[] GetGroupTabs()
        {
            List<string> list = new List<string>();
            Connection[] connections = ConnectionManager.ConnectionsCache;
            foreach (Connection connection in connections)
            {
                if (!string.IsNullOrEmpty(connection.GroupTab))
                {
                    if (list.IndexOf(connection.GroupTab) < 0)
                    {
                        list.Add(connection.GroupTab);
                    }
                }
            }

            return list.ToArray();
        }

        public static string GetId(object selectedItem)
        {
            if (selectedItem == null)
            {
                return null;
            }
            var connection = selectedItem as Connection;
            if (connection != null)
            {
                return connection.ID.ToString();
            }
            return null;
        }

        /// <summary>
        /// Prompts for an open comment only when the entry asks for one. OK returns the typed text;
        /// any other dialog result sets cancel and returns null. Without a prompt cancel stays
        /// false and the result is also null, so callers must test cancel rather than the message.
        /// </summary>
        public static string GetMessageOpenSession(Connection connection, out bool cancel)
        {
            cancel = false;

            if (connection != null)
            {
                if (connection.Events.OpenCommentPrompt)
                {
                    using (Forms.FrmConnectionLogOpenConnectionComment formConnectionLogOpenConnectionComment = new Forms.FrmConnectionLogOpenConnectionComment())
                    {
                        formConnectionLogOpenConnectionComment.IsRequired = connection.Events.OpenCommentIsRequired;
                        formConnectionLogOpenConnectionComment.ConnectionName = connection.NameFormatted;

                        if (formConnectionLogOpenConnectionComment.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                        {
                            return formConnectionLogOpenConnectionComment.Message;
                        }
                        else
                        {
                            cancel = true;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Browser-extension variant: the dialog runs inside an action passed to
        /// ThreadManager.Invoke and its results come back through captured locals; it reads
        /// OpenCommentPromptOnBrowserExtensionLink and shows the dialog without an owner form.
        /// </summary>
        public static string GetMessageOpenSessionFormBrowserExtension(Connection connection, out bool cancel)
        {
            bool cancelResult = false;
            string messageResult = null;

            MethodInvoker action = () =>
            {
                if (connection != null)
                {
                    if (connection.Events.OpenCommentPromptOnBrowserExtensionLink)
                    {
                        using (var formConnectionLogOpenConnectionComment = new Forms.FrmConnectionLogOpenConnectionComment())
                        {
                            formConnectionLogOpenConnectionComment.IsRequired = connection.Events.OpenCommentIsRequired;
                            formConnectionLogOpenConnectionComment.ConnectionName = connection.NameFormatted;

                            if (formConnectionLogOpenConnectionComment.ShowDialog() == DialogResult.OK)
                            {
                                messageResult = formConnectionLogOpenConnectionComment.Message;
                                return;
                            }

                            cancelResult = true;
                        }
                    }
                }
            };

            ThreadManager.Invoke(action);

            cancel = cancelResult;
            return messageResult;
        }

        public static bool IsApplicationTool(Connection connection, bool checkForTemplate)
        {
            if (connection == null)
            {
                return false;
            }

            if (checkForTemplate && connection.SharedTemplate)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.ApplicationTool;
        }

        /// <summary>
        /// ConnectionContent.Connection matches any non-null entry. Only the Session case excludes
        /// shared templates; the two template kinds read the entry's flags and the other listed
        /// kinds compare the type. Kinds not listed return false.
        /// </summary>
        public static bool IsConnectionContent(Connection connection, ConnectionContent connectionContent)
        {
            if (connection == null)
            {
                return false;
            }

            if (connectionContent == ConnectionContent.Connection)
            {
                return true;
            }

            switch (connectionContent)
            {
                case ConnectionContent.VPN:
                    return connection.ConnectionType == ConnectionType.VPN;

                case ConnectionContent.Session:
                    return IsSessionType(connection, true);

                case ConnectionContent.LocalTemplate:
                    return connection.LocalTemplate;

                case ConnectionContent.SharedTemplate:
                    return connection.SharedTemplate;

                case ConnectionContent.Credential:
                    return connection.ConnectionType == ConnectionType.Credential;

                case ConnectionContent.Group:
                    return connection.ConnectionType == ConnectionType.Group;

                case ConnectionContent.SessionTool:
                    return connection.ConnectionType == ConnectionType.SessionTool;

                case ConnectionContent.ApplicationTool:
                    return connection.ConnectionType == ConnectionType.ApplicationTool;

                case ConnectionContent.Contact:
                    return connection.ConnectionType == ConnectionType.Contact;

                case ConnectionContent.DataEntry:
                    return connection.ConnectionType == ConnectionType.DataEntry;

                default:
                {
                    return false;
                }
            }
        }

        public static bool IsContactType(Connection connection, bool checkForTemplate)
        {
            if (connection == null)
            {
                return false;
            }

            if (checkForTemplate && connection.SharedTemplate)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.Contact;
        }

        public static bool IsCredentialType(Connection connection, bool checkForTemplate)
        {
            if (connection == null)
            {
                return false;
            }

            if (checkForTemplate && connection.SharedTemplate)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.Credential;
        }

        public static bool IsDataEntryType(Connection connection, bool checkForTemplate)
        {
            if (connection == null)
            {
                return false;
            }

            if (checkForTemplate && connection.SharedTemplate)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.DataEntry;
        }

        public static bool IsDocumentType(Connection connection, bool checkForTemplate)
        {
            if (connection == null)
            {
                return false;
            }

            if (checkForTemplate && connection.SharedTemplate)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.Document;
        }

        /// <summary>
        /// Excluded when either the local options or the data source settings held by
        /// DataSourceManager list the type ID.
        /// </summary>
        public static bool IsExcludedType(IConnectionTypeDescriptor descriptor)
        {
            if (OptionManager.Options.IsExludedType(descriptor.TypeID))
            {
                return true;
            }

            if (DataSourceManager.DataSourceSettings != null)
            {
                if (DataSourceManager.DataSourceSettings.IsExludedType(descriptor.TypeID))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsGroupType(Connection connection, bool checkForTemplate)
        {
            if (connection == null)
            {
                return false;
            }

            if (checkForTemplate && connection.SharedTemplate)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.Group;
        }

        public static bool IsPlaylistType(Connection connection, bool checkForTemplate)
        {
            if (connection == null)
            {
                return false;
            }

            if (checkForTemplate && connection.SharedTemplate)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.PlayList;
        }

        /// <summary>
        /// True when Putty settings are missing, the port is 0, or the port equals the usual
        /// default for the sub mode: 22 for either SSH mode, 23 for external Telnet. Example:
        /// SubMode RemoteDesktopManagerSSH with port 2222 returns false.
        /// </summary>
        public static bool IsPuttyDefaultPort(Connection connection)
        {
            if (connection.Putty == null || connection.Putty.Port == 0 ||
                (connection.SubMode == (int) TelnetMode.RemoteDesktopManagerTerminal && connection.Putty.Port == 0) ||
                (connection.SubMode == (int) TelnetMode.RemoteDesktopManagerSSH && connection.Putty.Port == 22) ||
                (connection.SubMode == (int) TelnetMode.ExternalSSH && connection.Putty.Port == 22) ||
                (connection.SubMode == (int) TelnetMode.ExternalTelnet && connection.Putty.Port == 23))
            {
                return true;
            }

            return false;
        }

        public static bool IsSessionScriptToolType(Connection connection, bool checkForTemplate)
        {
            if (connection == null)
            {
                return false;
            }

            if (checkForTemplate && connection.SharedTemplate)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.SessionTool;
        }

        /// <summary>
        /// Defined by exclusion: any type not in the list below counts as a session, so VPN, Sync,
        /// PlayList and Computer entries are sessions too.
        /// </summary>
        public static bool IsSessionType(Connection connection, bool checkForTemplate)
        {
            if (connection == null)
            {
                return false;
            }

            if (checkForTemplate && connection.SharedTemplate)
            {
                return false;
            }

            return connection.ConnectionType != ConnectionType.ApplicationTool &&
                   connection.ConnectionType != ConnectionType.Group &&
                   connection.ConnectionType != ConnectionType.SessionTool &&
                   connection.ConnectionType != ConnectionType.Document &&
                   connection.ConnectionType != ConnectionType.Credential &&
                   connection.ConnectionType != ConnectionType.DataEntry &&
                   connection.ConnectionType != ConnectionType.Contact;
        }

        public static bool IsSyncType(Connection connection, bool checkForTemplate)
        {
            if (connection == null)
            {
                return false;
            }

            if (checkForTemplate && connection.SharedTemplate)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.Sync;
        }

        public static bool IsVPNType(Connection connection, bool checkForTemplate=true)
        {
            if (connection == null)
            {
                return false;
            }

            if (checkForTemplate && connection.SharedTemplate)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.VPN;
        }

        /// <summary>
        /// An unknown or malformed ID gives a null lookup and therefore false.
        /// </summary>
        public static bool IsVPNType(string connectionID, bool checkForTemplate = true)
        {
            Connection connection = ConnectionManager.FindConnection(connectionID);
            return ConnectionManager.IsVPNType(connection, true);
        }

        /// <summary>
        /// Loads or refreshes the list for a data source and returns true when the UI should
        /// refresh. Offline it only reloads from the offline cache, after a data-source switch or
        /// when the list is empty. Online it reloads when the source is new or reports changes,
        /// clearing everything first when the source is new, lacks intelligent caching or had its
        /// cache version reset; otherwise the data source's delta is merged. The finally block
        /// re-filters, re-sorts, applies settings, replays offline edits and restarts the timer
        /// when ready.
        /// </summary>
        public static bool LoadConnections(BaseConnectionDataSource connectionDataSource)
        {
            using (new DebugStopwatch($"LoadConnections [{connectionDataSource.TypeName} : {connectionDataSource}]{(string.IsNullOrEmpty(SystemManager.RunningArchitectureBit) ? string.Empty : " - " + SystemManager.RunningArchitectureBit)}"))
            {
                // Stopped for the whole load; only the finally block's StartRefreshTimer re-arms
                // it, and only when IsReady.
                refreshTimer.Enabled = false;

                List<Connection> offlineEdits = null;
                var needToSync = false;

                try
                {
                    if (OfflineManager.IsOffline)
                    {
                        // Example: a first load offline with an empty list reloads from the cache;
                        // a later call for the data source already loaded returns false and leaves
                        // the list untouched.
                        if ((!firstLoad && loadedDataSourceID != connectionDataSource.ID.ToString()) || connections == null || connections.Count == 0)
                        {
                            DisposeAndClearConnections();
                            OfflineManager.Reset();
                            // Emptied so PreLoadFromOffline sees a new data source and actually
                            // reads the offline cache.
                            loadedDataSourceID = string.Empty;

                            return PreLoadFromOffline(connectionDataSource);
                        }

                        return false;
                    }

                    var refreshUI = true;

                    // StartupDelay is in seconds: 5 sleeps 5000 ms behind a wait dialog, on the
                    // first load only and never in console mode.
                    if (firstLoad && OptionManager.Options.StartupDelay > 0)
                    {
                        if (!ConsoleManager.ConsoleMode)
                        {
                            UIManager.ShowWaitProgress(MsgResources.InitialStartupDelay);
                            try
                            {
                                Application.DoEvents();
                                UIManager.Sleep(OptionManager.Options.StartupDelay * 1000);
                            }
                            finally
                            {
                                UIManager.HideWaitProgress();
                            }
                        }
                    }

                    // Without the enterprise edition an enterprise data source loads nothing; the
                    // finally block still records it as loaded.
                    if (connectionDataSource.IsEnterpriseDataSource && !RegistrationManager.IsEnterpriseEdition)
                    {
                        DisposeAndClearConnections();
                    }
                    else
                    {
                        // HasChanged runs only when the same data source is already loaded,
                        // because of the short-circuit; it may reset the cache version, which the
                        // next test reads.
                        if (loadedDataSourceID != connectionDataSource.ID.ToString() || HasChanged(connectionDataSource))
                        {
                            // Full clear for a newly selected data source, for sources without
                            // intelligent caching, or when the cache version equals MinVersion
                            // (set by HasChanged after a security change). Otherwise existing
                            // entries stay and the data source's result is merged into them.
                            if (loadedDataSourceID != connectionDataSource.ID.ToString() || !connectionDataSource.SupportIntelligentCaching || connectionDataSource.VersionEqual(BaseConnectionDataSource.MinVersion))
                            {
                                DisposeAndClearConnections();
                                TemplateManager.SharedTemplates.Clear();
                                SyncManager.SyncConnections.Clear();
                                OfflineManager.Reset();
                            }

                            var showWaitProgress = false;
                            if (firstLoad)
                            {
                                showWaitProgress = true;
                                UIManager.ShowWaitProgress(MsgResources.LoadingSessionsFromDataSource + BusinessResources.CharSpace + DataSource.Name, delay: 1000);
                            }

                            // For a newly selected data source this fills the list from the
                            // offline cache before the data source is queried; for the one already
                            // loaded it only reloads settings from the offline store.
                            PreLoadFromOffline(connectionDataSource);
                            LogManager.LogDebug($"    Offline Mode : {OfflineManager.OfflineMode}", DebugLevel.ConnectionCache);
                            LogManager.LogDebug($"    Caching Type : {dataSource.SessionCachingType}", DebugLevel.ConnectionCache);

                            if (connectionDataSource.SupportIntelligentCaching && connectionDataSource.SessionCachingType == SessionCachingType.IntelligentCaching)
                            {
                                LogManager.LogDebug($"    Current cache version: 0x{StringUtils.ByteArrayToHexString(connectionDataSource.ConnectionCacheVersion)}", DebugLevel.ConnectionCache);
                            }

                            // Offline edits are read before loading because DoSetConnections
                            // clears and rewrites the offline store; they are replayed in the
                            // finally block once the data source is ready.
                            needToSync = OfflineManager.HasOfflineChanges;
                            if (needToSync)
                            {
                                LogManager.LogDebug("    *** Has offline changes ***", DebugLevel.OfflineMode);
                                offlineEdits = OfflineManager.GetOfflineEdits(connectionDataSource);
                            }

                            try
                            {
                                LoadConnectionsFromDataSource(connectionDataSource);
                            }
                            finally
                            {
                                if (showWaitProgress)
                                {
                                    UIManager.HideWaitProgress();
                                }
                            }
                        }
                        else
                        {
                            LogManager.LogDebug("    Connection cache up to date", DebugLevel.ProfileManager);
                            refreshUI = false;
                        }
                    }

                    return refreshUI;
                }
                finally
                {
                    // Runs even when loading returned early or threw, so the source counts as
                    // loaded and the next call takes the up-to-date or merge path.
                    loadedDataSourceID = connectionDataSource.ID.ToString();

                    if (connections != null)
                    {
                        // Security filtering runs over the final list whichever path filled it,
                        // offline preloads and merges included.
                        var result = FilterSecurity(connections.ToArray(), OfflineManager.IsOffline);

                        // No disposal, because the filtered survivors are the same instances being
                        // added back.
                        DisposeAndClearConnections(false);
                        connections.AddRange(result);
                        SyncManager.SyncConnections.Clear();
                        SyncManager.SyncConnections.AddRange(connections.Where(c => c.ConnectionType == ConnectionType.Sync));
                    }

                    ReSortConnections();

                    SecurityManager.ApplyDataSourceSettings();
                    firstLoad = false;

                    NotificationManager.Refresh();

                    // Offline edits are replayed only when loading reached IsReady. If the user
                    // cancels during the sync, the list is cleared, the data source disabled and
                    // marked unloaded so the next load starts over.
                    if (needToSync && IsReady)
                    {
                        try
                        {
                            OfflineManager.SyncOfflineChanges(offlineEdits);
                        }
                        catch (UserCancelConnectionException)
                        {
                            DisposeAndClearConnections();
                            connectionDataSource.IsDisabled = true;
                            IsReady = false;
                            loadedDataSourceID = null;
                        }
                    }

                    // Offline data processing and the auto-refresh timer start only for a ready
                    // data source; a failed or cancelled load leaves the timer stopped.
                    if (IsReady)
                    {
                        OfflineManager.ProcessOfflineData();
                        StartRefreshTimer();
                    }
                }
            }
        }

        /// <summary>
        /// Logs off the data source and marks nothing as loaded. IsInLogOffState is true only while
        /// the view refreshes, which makes RefreshConnections clear the list instead of reloading
        /// it.
        /// </summary>
        public static void Logoff()
        {
            DataSource.Logoff();
            IsReady = false;
            loadedDataSourceID = null;

            IsInLogOffState = true;
            try
            {
                UIManager.RefreshView(false);
            }
            finally
            {
                IsInLogOffState = false;
            }
        }

        public static ConnectionResult OpenConnection(Connection connection)
        {
            return OpenConnection(connection, OpenConnectionMode.Default);
        }

        public static ConnectionResult OpenConnection(Connection connection, OpenConnectionMode mode)
        {
            return OpenConnection(connection, new OpenConnectionParameter(mode));
        }

        /// <summary>
        /// Opens one entry on a clone and returns its result, or null when any step declines.
        /// Order: open mode, status, filter, action-type dispatch, transform, already-opened check,
        /// Prepare, connector, init event, comment prompt, VPN, gateway, before-connect event,
        /// connect or jump, logging, MRU, focus, after-connect event. Entries run as actions (data
        /// entries, credentials, groups, contacts, macro scripts) also return null.
        /// </summary>
        public static ConnectionResult OpenConnection(Connection connection, OpenConnectionParameter parameter)
        {
            if (connection == null || parameter == null)
            {
                return null;
            }

            // We should clone the connection since all manipulation 
            // below alters transitery connection data by mistake.
            connection = connection.Clone(true, true);

            // Custom mode and the three prompt modes may rewrite credentials or ask the user; a
            // cancel here stops before anything else runs.
            if (!ApplyOpenConnectionMode(connection, parameter.Mode))
            {
                return null;
            }

            // The status check runs before the filter is cleared, so a refused status leaves the
            // UI as it was.
            if (!ConnectionStatusManager.ProcessStatus(connection))
            {
                return null;
            }

            if (OptionManager.Options.ClearFilterOnOpenConnection)
            {
                UIManager.FrmMain.Filter = String.Empty;
                UIManager.FrmMain.ApplyFilter();
            }

            UIManager.AddFilter(UIManager.Filter);

            // These types are not connected through a connector; ActionManager runs them and null
            // is returned although the action ran.
            if (connection.ConnectionType == ConnectionType.DataEntry || connection.ConnectionType == ConnectionType.Credential || connection.ConnectionType == ConnectionType.Group || connection.ConnectionType == ConnectionType.Contact)
            {
                ActionManager.ExecuteEntry(connection, parameter.Mode);
                return null;
            }
            if (connection.ConnectionType == ConnectionType.SessionTool)
            {
                // A session tool with a parent or a jump command runs as a macro script against
                // its parent; a standalone tool continues through the normal connect path.
                if (connection.Parent != null || connection.JumpCommand.IsJump)
                {
                    ActionManager.ExecuteMacroScript(connection.Parent, connection);
                    return null;
                }
            }

            // TransformBeforeConnect may return a different instance, so the descriptor is looked
            // up from the transformed entry's type.
            connection = TransformConnection(connection);

            var descriptor = ConnectionTypeManager.Find(connection.ConnectionType, connection.ConnectionSubType);
            if (descriptor == null)
            {
                return null;
            }

            if (!CheckAlreadyOpened(connection))
            {
                return null;
            }

            // copy is false because the entry is already a clone. The alternate host is resolved
            // here unless it must wait until the VPN is open. In prompt modes overrides are
            // applied without their credentials, so the typed credentials stay.
            connection = Prepare(connection, true, !connection.AlternalteHostVPNBefore, true, false, !IsPromptMode(parameter.Mode));

            if (connection == null)
            {
                return null;
            }

            var connector = descriptor.CreateConnector(connection, parameter.Mode);
            if (connector == null)
            {
                return null;
            }

            if (!EventManager.ExecuteOnConnectionInit(connection))
            {
                return null;
            }

            bool cancel;
            // NOTE: The open session prompt comment is not logged there but
            // after the session is opened successfully.
            var logMessage = GetMessageOpenSession(connection, out cancel);
            if (cancel)
            {
                return null;
            }

            VpnResult vpnResult = null;
            // NoVPN skips the VPN entirely; otherwise CheckOpenVPN decides, and a result it
            // produced from a ping is replaced by the one OpenVPN returns.
            if (parameter.Mode != OpenConnectionMode.NoVPN &&
                CheckOpenVPN(connection, out vpnResult))
            {
                vpnResult = VPNManager.OpenVPN(connection);
                // With AlternalteHostVPNBefore the alternate host was skipped in Prepare and is
                // resolved now, after the VPN attempt; cancelling the picker aborts the open.
                if (connection.AlternalteHostVPNBefore && !PrepareAlternateHost(connection))
                {
                    return null;
                }

                // A VPN that did not open still lets the user continue; for existing-session and
                // SSH VPNs the question speaks of a communication session instead.
                if (vpnResult == null || !vpnResult.Opened)
                {
                    string message = LocalizationManager.Resources.UnableToOpenVPNContinue;
                    if (connection.VPN.Application == VPNApplication.ExistingSession
                     || connection.VPN.Application == VPNApplication.SSH)
                    {
                        message = LocalizationManager.Resources.UnableToOpenCommunicationSessionContinue;
                    }

                    if (UIManager.ShowYesNoQuestionMessage(message) == DialogResult.No)
                    {
                        return null;
                    }
                }
            }

            PrepareGateway(connection);

            if (!EventManager.ExecuteOnBeforeConnect(connection))
            {
                return null;
            }

            // The connector applies the mode after events and gateway preparation, so it works on
            // the final prepared entry.
            connector.ApplyOpenConnectionMode(connection, parameter.Mode);

            ConnectionResult result;
            // For a jump, PrepareJumpConnection opens or reuses the jump host and puts the host's
            // result here; Connect is skipped and Jump hands the entry to the host after focus and
            // events.
            var isJump = PrepareJumpConnection(connection, parameter, out result);
            if (!isJump)
            {
                result = connector.Connect(connection, parameter.Mode);
                if (result != null)
                {
                    var logcComment = BusinessResources.ConnectionManagerOpenSessionDefaultMessage;
                    if (connection.IsQuickConnect)
                    {
                        logcComment += BusinessResources.ConnectionManagerOpenSessionQuickConnectDefaultMessage;
                    }

                    LogManager.LogConnectionOpenedInfo logInfo = new LogManager.LogConnectionOpenedInfo(connection, DataSourceID, logcComment, result.ID);
                    logInfo.Prompt = logMessage;
                    logInfo.OpenConnectionMode = parameter.Mode;
                    // Close logging is supported when SupportLogClose finds an active embedded
                    // view or a live external process other than this one.
                    logInfo.SupportClose = (SupportLogClose(connection, result) != ConnectionLogCloseMode.None);

                    // Embedded when the entry opens embedded and the mode is not External, or when
                    // the mode explicitly asks for Embedded.
                    if ((connection.OpenEmbedded && parameter.Mode != OpenConnectionMode.External) || parameter.Mode == OpenConnectionMode.Embedded)
                    {
                        logInfo.IsEmbedded = true;
                    }

                    if (connection.GoOfflineOnConnect)
                    {
                        OfflineManager.GoOffline(DataSource);
                    }

                    LogManager.LogConnectionOpened(logInfo);

                    // Only results with a process or a custom result get a watcher. The VPN result
                    // is withheld from the watcher when the VPN closes manually or is a gateway.
                    if (result.Process != null || result is CustomConnectionResult)
                    {
                        if (connection.VPN.CloseMode == VPNCloseMode.Manually || connection.VPN.Application == VPNApplication.Gateway)
                        {
                            vpnResult = null;
                        }
                        
                        OpenedConnectionManager.AddOpenedConnection(new ConnectionWatcher(result, vpnResult));
                    }
                }
            }

            // Added to the recently used list even when the connector returned null.
            MRUConnectionManager.AddMRU(connection.ID);

            if (UIManager.FrmMain != null)
            {
                UIManager.FrmMain.SetControlStates();
            }

            var embeddedResult = result as EmbededConnectionResult;
            // Docked embedded results get content focus; the main window is forced to the
            // foreground only when the parameter asks.
            if (UIManager.MainFormCreated && embeddedResult != null && connection.DisplayMode != ConnectionDisplayMode.Undocked)
            {
                if (parameter.FocusApplication)
                {
                    WindowUtils.ForceForegroundWindow(UIManager.FrmMainAsForm().Handle);
                }
                EmbeddedViewManager.FocusContent();
            }

            EventManager.ExecuteOnAfterConnect(connection);
                        
            if (isJump)
            {
                Jump(parameter, result);
            }

            if (result != null)
            {
                result.AfterConnect();
            }

            return result;
        }

        /// <summary>
        /// The three modes in which ApplyOpenConnectionMode prompts for credentials.
        /// </summary>
        private static bool IsPromptMode(OpenConnectionMode mode)
        {
            return mode == OpenConnectionMode.ConsolePromptCredentialLogon || mode == OpenConnectionMode.NoConsolePromptCredentialLogon || mode == OpenConnectionMode.PromptCredentialLogon;
        }

        /// <summary>
        /// Appends the duplicate suffix from options after expanding environment variables in it; a
        /// suffix containing %USERNAME% gets the current Windows user name.
        /// </summary>
        public static String FormatDuplicateConnectionLabel(string connectionName)
        {
            return String.Format("{0}{1}", connectionName,
                Environment.ExpandEnvironmentVariables(OptionManager.Options.DuplicateEntrySuffix));
        }

        /// <summary>
        /// Opens several entries one after another and returns only the last result. Above the
        /// warning count, with warnings on, the user must confirm first.
        /// </summary>
        public static ConnectionResult OpenConnections(Connection[] connectionList, OpenConnectionParameter parameter)
        {
            if (Utils.ArrayUtils.IsNullOrEmpty(connectionList))
            {
                return null;
            }

            if (connectionList.Length > OptionManager.Options.MultiOpenConnectionWarningCount
                && OptionManager.Options.MultiOpenConnectionWarning
                && !UIManager.ShowConfirmationMessage(String.Format(MsgResources.ConfirmOpenMultiSessions, connectionList.Length)))
            {
                return null;
            }

            // ViaJump asks once for a jump host, replaces the list with clones pointing at it and
            // continues in Default mode.
            if (parameter.Mode == OpenConnectionMode.ViaJump)
            {
                var result = PrepareOpenViaJump(connectionList);
                if (result == null)
                {
                    return null;
                }

                parameter.Mode = OpenConnectionMode.Default;
                connectionList = result;
            }

            ConnectionResult cResult = null;

            foreach (var connection in connectionList)
            {
                // Each open gets its own parameter copy because OpenConnection and
                // PrepareJumpConnection change Mode and Jump on the parameter they receive.
                var clone = parameter.Clone();

                cResult = OpenConnection(connection, clone);

                // The wait follows every entry, the last included. BatchOpenWaitInterval is in
                // seconds: 2 waits 2000 ms, and 0 falls back to 500 ms.
                if (connectionList.Length > 1)
                {
                    var sleep = OptionManager.Options.BatchOpenWaitInterval * 1000;
                    // default sleep this is not 100% accurate 
                    if (sleep == 0)
                    {
                        sleep = 500;
                    }
                    UIManager.Sleep(sleep);
                }

                Application.DoEvents();
            }

            return cResult;
        }

        /// <summary>
        /// Loads data source settings from the offline store every time, and fills the list from
        /// the offline cache only when this data source is not the one already loaded. Returns true
        /// whenever the data source was new to the call, even if the cache was skipped, and false
        /// otherwise.
        /// </summary>
        public static bool PreLoadFromOffline(BaseConnectionDataSource connectionDataSource)
        {
            LoadDataSourceSettingsFromOffline(connectionDataSource);

            if (loadedDataSourceID != connectionDataSource.ID.ToString())
            {
                // With no offline file and no offline support there is nothing to read; when a
                // file exists, loading continues even for sources without offline support.
                if (!File.Exists(OfflineManager.OfflineFileName(connectionDataSource)))
                {
                    if (!connectionDataSource.SupportOfflineMode)
                    {
                        return true;
                    }
                }

                // Offline caching disallowed by policy also skips the preload.
                if (!OfflineManager.AllowOffline(OfflineMode.Cache))
                {
                    return true;
                }

                using (new DebugStopwatch("OfflineManager.LoadConnections"))
                {
                    var offlineConnectionsList = OfflineManager.PreloadConnections(connectionDataSource).ToList();

                    // Shared templates are split off. The rest pass through PrepareConnectionList
                    // in its default merge mode, which skips security filtering; LoadConnections
                    // filters the whole list afterwards.
                    var list = offlineConnectionsList.Where(c => !c.SharedTemplate).ToArray();

                    connections.AddRange(PrepareConnectionList(list));

                    // Migration runs over the whole list, including entries that were there before
                    // this call.
                    connections.ForEach(MigrateConnection);
                    TemplateManager.SharedTemplates.AddRange(offlineConnectionsList.Where(c => c.SharedTemplate));
                    LogManager.LogDebug($"        Preloaded: {connections.Count}", DebugLevel.ConnectionCache);
                    if (connectionDataSource.SupportIntelligentCaching && connectionDataSource.SessionCachingType == SessionCachingType.IntelligentCaching)
                    {
                        LogManager.LogDebug($"        Offline cache version: 0x{StringUtils.ByteArrayToHexString(connectionDataSource.ConnectionCacheVersion)}", DebugLevel.ConnectionCache);
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Prepares a copy of each entry; a copy that fails preparation is added as null, so the
        /// result keeps the input's length and order.
        /// </summary>
        public static Connection[] Prepare(Connection[] connectionList, bool applyCredentials, bool applyAlternateHost, bool applyVPN, bool applyOverrideCredentials)
        {
            var result = new List<Connection>();
            foreach (var connection in connectionList)
            {
                var clone = Prepare(connection, applyCredentials, applyAlternateHost, applyVPN, true, applyOverrideCredentials);
                result.Add(clone);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Builds a ready-to-use entry: copies it unless told not to, then applies inherited VPN,
        /// overrides, the five linked credential sources, alternate host, private key, domain
        /// override, user-name format, run-as credentials and variables. Returns null when the
        /// alternate-host picker is cancelled or run-as preparation fails.
        /// </summary>
        public static Connection Prepare(Connection connection, bool applyCredentials, bool applyAlternate, bool applyVPN, bool copy = true, bool applyOverrideCredentials = true)
        {
            if (connection == null)
            {
                return null;
            }

            // In this file only OpenConnection passes copy false, since it already holds its own
            // clone.
            if (copy)
            {
                connection = connection.Copy();
            }

            if (applyVPN)
            {
                if (connection.VPN.Mode == VPNMode.Inherited)
                {
                    VPNManager.ApplyInheritedVPN(connection);
                }
            }

            // Overrides are applied first, so the credential links read below are the overridden
            // ones.
            ConnectionOverrideManager.ApplyOverride(connection, OverrideMode.SearchMode, applyOverrideCredentials);

            // Each call resolves one link (session, VPN, RD gateway, data entry, proxy) into the
            // matching part of the entry.
            if (applyCredentials)
            {
                CredentialTypeManager.PrepareCredentials(connection, connection.CredentialConnectionID, CredentialRepositoryDestination.Session);
                CredentialTypeManager.PrepareCredentials(connection, connection.VPN.VPNCredentialConnectionID, CredentialRepositoryDestination.VPN);
                CredentialTypeManager.PrepareCredentials(connection, connection.RDP.GatewayCredentialConnectionID, CredentialRepositoryDestination.RemoteDesktopGateway);
                CredentialTypeManager.PrepareCredentials(connection, connection.DataEntry.CredentialConnectionID, CredentialRepositoryDestination.DataEntry);
                CredentialTypeManager.PrepareCredentials(connection, connection.Putty.ProxyCredentialConnectionID, CredentialRepositoryDestination.Proxy);
            }

            if (applyAlternate)
            {
                if (!PrepareAlternateHost(connection))
                {
                    return null;
                }
            }

            // The domain override runs before the user-name format, so the format can use the
            // resolved domain.
            PreparePrivateKey(connection);

            PrepareDomainOverride(connection);

            PrepareUserNameFormat(connection);

            if (!RunAsManager.PrepareRunAsCredentials(connection))
            {
                return null;
            }

            // The typing macro is saved before variable substitution and put back on the result,
            // so its text stays exactly as stored.
            var afterConnectionTypingMacro = connection.Events.AfterConnectionTypingMacro;

            // Apply variable on every fields that supports it
            var preparedConnection = VariableManager.ApplyVariables(false, false, connection);
            preparedConnection.Events.AfterConnectionTypingMacro = afterConnectionTypingMacro;
            return preparedConnection;
        }

        /// <summary>
        /// Each data-source policy can only move a local option into its restricted state, never
        /// back. Options are saved once, and only when something changed.
        /// </summary>
        public static void ProcesDataSourceSettingsPolicies()
        {
            var change = false;

            if (DataSourceSettings.DisableDragAndDrop)
            {
                if (!OptionManager.Options.DisableDragAndDrop)
                {
                    OptionManager.Options.DisableDragAndDrop = true;
                    change = true;
                }
            }

            if (DataSourceSettings.DisableAutoUpdate)
            {
                if (OptionManager.Options.CheckForUpdateAtStartup)
                {
                    OptionManager.Options.CheckForUpdateAtStartup = false;
                    change = true;
                }
            }

            if (DataSourceSettings.DisableStackTrace)
            {
                if (!OptionManager.Options.DisableStackTrace)
                {
                    OptionManager.Options.DisableStackTrace = true;
                    change = true;
                }
            }


            if (change)
            {
                OptionManager.SaveOptions(false);
            }
        }

        /// <summary>
        /// In log-off state the list is just cleared. After a load that asks for a UI refresh,
        /// images are loaded for shared entries and, when loaded, personal ones. Returns true also
        /// while offline changes are being synced.
        /// </summary>
        public static bool RefreshConnections()
        {
            if (IsInLogOffState)
            {
                DisposeAndClearConnections();
                return true;
            }

            var result = LoadConnections(DataSource);
            if (result)
            {
                ImageManager.LoadConnectionImages(connections.ToArray());

                if (PersonalConnectionManager.IsLoaded)
                {
                    ImageManager.LoadConnectionImagesAddHoc(PersonalConnectionManager.Connections);
                }
            }

            // Runs on every refresh, whether or not anything was reloaded.
            RefreshDatasourceID();

            return result || OfflineManager.IsSyncingChanges;
        }

        /// <summary>
        /// A child is refreshed through its parent and then looked up again by ID, so the caller
        /// receives the new instance.
        /// </summary>
        public static RefreshConnectionResult RefreshConnections(Connection connection)
        {
            if (connection == null)
            {
                return new RefreshConnectionResult(RefreshConnections());
            }

            if (connection.Parent != null)
            {
                var refresh = RefreshConnections(new[] {connection.Parent});
                return new RefreshConnectionResult(refresh.HasRefreshed, FindConnection(connection.ID));
            }

            return RefreshConnections(new[] {connection});
        }

        /// <summary>
        /// Reloads, then swaps each given entry for the instance that now has its ID. Virtual
        /// groups are kept as passed since they are never in the list; entries that no longer exist
        /// are dropped.
        /// </summary>
        public static RefreshConnectionResult RefreshConnections(Connection[] connectionList)
        {
            bool refreshed = RefreshConnections();

            List<Connection> list = new List<Connection>();

            foreach (var c in connectionList)
            {
                if (c.ConnectionType == ConnectionType.Group && c.GroupDetails.IsVirtual)
                {
                    list.Add(c);
                    continue;
                }

                var found = FindConnection(c.ID);
                if (found != null)
                {
                    list.Add(found);
                }
            }

            return new RefreshConnectionResult(refreshed, list.ToArray());
        }

        public static void RefreshDataSourceSettings()
        {
            LoadDataSourceSettingsFromDataSource(DataSource);
            ProcesDataSourceSettingsPolicies();
        }

        /// <summary>
        /// Overwrites DataSourceID on every top-level entry in a snapshot; children are not
        /// visited.
        /// </summary>
        public static void RefreshDatasourceID()
        {
            var snapShot = ConnectionsCache;
            foreach (Connection c in snapShot)
            {
                c.DataSourceID = DataSource.ID;
            }
        }

        /// <summary>
        /// Clearing loadedDataSourceID makes the next LoadConnections treat the source as newly
        /// selected and do a full reload.
        /// </summary>
        public static void ResetCache()
        {
            loadedDataSourceID = null;
            DataSource.ResetConnectionCache();
            SecurityManager.ResetCache();
            SyncManager.Reset();
        }

        /// <summary>
        /// Replaces the list through the same path as a full load, then hands the entries to the
        /// data source.
        /// </summary>
        public static void RestoreConnections(Connection[] newConnections)
        {
            DisposeAndClearConnections();

            DoSetConnections(DataSource, newConnections);
            dataSource.RestoreConnections(newConnections);
        }

        /// <summary>
        /// Saves a new or edited entry. Offline it goes through SaveOfflineEdit; online an expired
        /// subscription stops the save.
        /// </summary>
        public static void SaveConnection(BaseConnectionDataSource connectionDataSource, Connection connection)
        {
            if (OfflineManager.IsOffline)
            {
                SaveOfflineEdit(connectionDataSource, connection);
                return;
            }

            if (DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return;
            }

            // An entry without a creator that is not in memory is stamped as created; one without
            // a creator that is already known gets no stamp; an entry with a creator is stamped as
            // updated.
            if (String.IsNullOrEmpty(connection.CreatedBy))
            {
                var cloneOnDisk = FindConnection(connection.ID);
                if (cloneOnDisk == null)
                {
                    connection.CreatedBy = SecurityManager.CurrentWindowsUserName;
                    connection.CreationDateTime = DateTime.Now;
                }
            }
            else
            {
                connection.UpdatedBy = SecurityManager.CurrentWindowsUserName;
                connection.UpdateDateTime = DateTime.Now;
            }

            if (PersonalConnectionManager.IsCurrent)
            {
                connectionDataSource = PersonalConnectionManager.PersonalDataSource;
            }

            DoSaveConnection(connection, connectionDataSource);
            DoSaveConnectionPrivateAttachment(connection, connection.EmbeddedDataInfo, connectionDataSource);
            
            // Open sessions get the new info first; the re-sort then moves a renamed entry to its
            // place.
            OpenedConnectionManager.UpdateConnectionInfo(connection);

            ReSortConnections();
        }

        /// <summary>
        /// Saves to the data source, then reloads the settings from it and re-applies local
        /// policies, so memory holds what the data source returns.
        /// </summary>
        public static void SaveDataSourceSettings(DataSourceSettings newDataSourceSettings)
        {
            DataSource.SaveDataSourceSettings(newDataSourceSettings);
            RefreshDataSourceSettings();
        }

        /// <summary>
        /// Splits the serials into lines and drops blank ones. No line gives null and one line is
        /// returned as is, untrimmed; two or more open a picker, where anything but OK gives null.
        /// </summary>
        public static string SelectSerial(string connectionName, string serials)
        {
            var multiSerial = StringUtils.SplitLines(serials);
            var serialList = new List<string>();

            foreach (string s in multiSerial)
            {
                if (!string.IsNullOrEmpty(s.Trim()))
                {
                    serialList.Add(s);
                }
            }

            if (serialList.Count == 0)
            {
                return null;
            }
            if (serialList.Count == 1)
            {
                return serialList[0];
            }

            using (var formSelectSerial = new Forms.FrmSelectFromListView(MsgResources.CopySerialToClipboard, string.Format(MsgResources.SelectTheDesiredSerialFromX, connectionName), Resources.RibbonCopySerialLarge, serialList))
            {
                if (formSelectSerial.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    return formSelectSerial.CurrentValue;
                }
                return null;
            }
        }

        /// <summary>
        /// List order: nulls first, entries with a main group before those without, then main group
        /// ordinally, then higher SortPriority first, then name. Example: same group, priorities 5
        /// and 1: i1 is 1 and 1.CompareTo(5) is -1, so the priority-5 entry comes first.
        /// </summary>
        public static int SortConnection(Connection x, Connection y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                return -1;
            }
            if (y == null)
            {
                return 1;
            }

            // Entries with the same ID compare equal before any group or name is looked at.
            if (x.ID == y.ID)
            {
                return 0;
            }

            // Sort virtual groups first because other item doesn't have group member (e.g. PlaceHolder to Complete group sorting behaviour)

            if (!String.IsNullOrEmpty(x.GroupMain) && String.IsNullOrEmpty(y.GroupMain))
            {
                return -1;
            }

            if (!String.IsNullOrEmpty(y.GroupMain) && String.IsNullOrEmpty(x.GroupMain))
            {
                return 1;
            }

            // Ordinal comparison is case-sensitive by code point, so group B sorts before group a.
            int i = String.Compare(StringUtils.NullToEmpty(x.GroupMain), StringUtils.NullToEmpty(y.GroupMain), StringComparison.Ordinal);
            if (i != 0)
            {
                return i;
            }

            int i1;
            if (x.SortPriority != y.SortPriority)
            {
                i1 = y.SortPriority;
                return i1.CompareTo(x.SortPriority);
            }

            int i2;
            // UseDefaultSort compares names ordinally and stops there; otherwise
            // AlphaNumericComparator is used and equal names fall back to the numeric type value.
            if (OptionManager.Options.UseDefaultSort)
            {
                i2 = String.Compare(StringUtils.NullToEmpty(x.NameFormatted), StringUtils.NullToEmpty(y.NameFormatted), StringComparison.Ordinal);
                return i2;
            }

            i2 = AlphaNumericComparator.Compare(StringUtils.NullToEmpty(x.NameFormatted), StringUtils.NullToEmpty(y.NameFormatted));
            if (i2 == 0)
            {
                return ((int)x.ConnectionType).CompareTo((int)y.ConnectionType);
            }

            return i2;
        }

        /// <summary>
        /// An empty path does nothing. Phonebook documents keep the file bytes inside the entry and
        /// are saved; other entries store the file as a private attachment, and document entries
        /// then record the file name and save only when it changed.
        /// </summary>
        public static void UpdateDocument(Connection connection, string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return;
            }

            if (connection.Document.DocumentType == DocumentConnectionType.PhoneBook)
            {
                connection.Document.Data = FileUtils.ReadAllBytes(path);
                connection.Document.Filename = Path.GetFileName(path);
                SaveConnection(DataSourceManager.DataSource, connection);
                return;
            }

            EmbeddedDataInfo info = new EmbeddedDataInfo(path, string.Empty);
            if (DoSaveConnectionPrivateAttachment(connection, info, DataSourceManager.DataSource))
            {
                if (connection.ConnectionType == ConnectionType.Document)
                {
                    var filename = Path.GetFileName(path);
                    if (connection.Document.Filename == filename)
                    {
                        return;
                    }
                    connection.Document.Filename = filename;
                    SaveConnection(DataSourceManager.DataSource, connection);
                }
            }
        }

        /// <summary>
        /// True when nothing needs upgrading; otherwise the data source's own upgrade result.
        /// </summary>
        public static bool Upgrade()
        {
            if (!IsUpgradeRequired)
            {
                return true;
            }

            return DataSource.Upgrade();
        }
        
        /// <summary>
        /// Applies an intelligent-cache delta to the existing list instead of replacing it. Each
        /// incoming entry is migrated and initialized, then added, replaced or removed according to
        /// its cache action; the whole list is then security-filtered, sorted, checked for missing
        /// add-ons and written to the offline store.
        /// </summary>
        internal static void DoMergeConnections(BaseConnectionDataSource connectionDataSource, Connection[] connectionList)
        {
            using (new DebugStopwatch("PrepareConnectionList"))
            {
                // Merge mode skips security filtering here; the merged list is filtered as a whole
                // further down.
                connectionList = PrepareConnectionList(connectionList, mergeMode: true);
            }

            if (connectionList == null || connectionList.Length == 0)
            {
                return;
            }

            // Order: by cache action, then ID, then the copy whose main group is its first group
            // ahead of the other copies of that ID. That copy removes older instances with its ID,
            // so it must come first; handled later it would remove the copies added before it.
            foreach (var newConnection in connectionList.OrderBy(c => c.IntelligentCacheAction).ThenBy(c => c.ID).ThenBy(c => (c.Groups.Length > 1 && c.GroupMain == c.Groups[0] ? 0 : 1)))
            {
                if (newConnection == null)
                {
                    continue;
                }

                MigrateConnection(newConnection);
                newConnection.Initialize();
                // An expired entry still on the default status gets a fixed status identifier.
                if (newConnection.MetaInformation.IsExpired)
                {
                    if (ConnectionStatusManager.IsDefault(newConnection))
                    {
                        newConnection.Status = "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}";
                    }
                }

                // Entries without a creator get the unknown-creator text.
                if (string.IsNullOrEmpty(newConnection.CreatedBy))
                {
                    newConnection.CreatedBy = BusinessResources.CreatedByUnknown;
                }

                // Shared templates go to the template list, never into the connection list.
                if (newConnection.SharedTemplate)
                {
                    //Merge Template
                    TemplateManager.AddSharedTemplate(newConnection, false);
                    OfflineManager.Merge(newConnection);
                }
                else if (newConnection.Groups.Length > 1)
                {
                    //By default, the newconnection is a clone and should only be present under the current group but not the other artificial groups
                    var realGroup = newConnection.Groups[0];
                    // Only the copy in the first group replaces older instances and is written
                    // offline; the others are added alongside it.
                    MergeWithList(newConnection, newConnection.GroupMain == realGroup);
                }
                else
                {
                    MergeWithList(newConnection, true);
                }
            }

            {
                // The filtered result replaces the list; no disposal because the survivors are the
                // same instances.
                var result = FilterSecurity(connections.ToArray(), OfflineManager.IsOffline);

                DisposeAndClearConnections(false);
                connections.AddRange(result);
                SortConnections(connections);
                AddOnManager.VerifyMissingAddons(connections);
                OfflineManager.Save(connectionDataSource);

            }
        }

        /// <summary>
        /// Removes every entry with the ID, every multi-group copy included, without disposing
        /// them; the empty Guid is ignored.
        /// </summary>
        internal static void RemoveConnectionByID(Guid id)
        {
            if (id== Guid.Empty)
            {
                return;
            }
            
            connections.RemoveAll(c => c.ID == id);
        }

        /// <summary>
        /// addToOffline false keeps the extra multi-group copies out of the offline store.
        /// </summary>
        private static void AddToList(Connection connection, bool addToOffline)
        {
            connections.Add(connection);
            if (addToOffline)
            {
                OfflineManager.Merge(connection);
            }
        }

        /// <summary>
        /// Returns false to cancel the open. Custom mode lets the type prepare a custom open; the
        /// three prompt modes wipe stored and linked credentials, ask the user and write the typed
        /// values onto the cloned entry. Other modes pass through unchanged.
        /// </summary>
        private static bool ApplyOpenConnectionMode(Connection connection, OpenConnectionMode openConnectionMode)
        {
            switch (openConnectionMode)
            {
                case OpenConnectionMode.Custom:
                    {
                        if (!ConnectionTypeManager.PrepareCustomOpen(connection))
                        {
                            return false;
                        }

                        break;
                    }

                case OpenConnectionMode.PromptCredentialLogon:
                case OpenConnectionMode.ConsolePromptCredentialLogon:
                case OpenConnectionMode.NoConsolePromptCredentialLogon:
                    {
                        connection.HostDomain = string.Empty;
                        connection.HostPassword = string.Empty;
                        connection.HostUserName = string.Empty;
                        connection.CredentialConnectionID = string.Empty;
                        connection.PersonalConnectionID = string.Empty;

                        connection.PromptCredentials = true;

                        // The dialog is prefilled from the RDP user and domain, which the wipe
                        // above does not touch. Only Cancel aborts; any other result takes the
                        // dialog's values.
                        using (var formPromptCredentialLogin = new Forms.FrmUserLogin())
                        {
                            formPromptCredentialLogin.UserName = connection.RDP.UserName;
                            formPromptCredentialLogin.Domain = connection.RDP.Domain;

                            if (formPromptCredentialLogin.ShowDialog(UIManager.OwnerForm) == DialogResult.Cancel)
                            {
                                return false;
                            }

                            connection.HostUserName = formPromptCredentialLogin.UserName;
                            connection.HostDomain = formPromptCredentialLogin.Domain;
                            connection.HostPassword = formPromptCredentialLogin.Password;
                        }
                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// Runs before every save. ClearTextPassword is emptied, set to the resolved host password,
        /// or set by the target data source, depending on the mode; then an empty password history
        /// is seeded with the old password and the current password is recorded.
        /// </summary>
        private static void BeforeSaveConnection(BaseConnectionDataSource connectionDataSource, Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            // The mode comes from the current DataSource, while the Custom case asks the data
            // source passed in.
            switch (DataSource.ClearTextPasswordMode)
            {
                case ClearTextPasswordMode.None:
                    {
                        connection.ClearTextPassword = String.Empty;
                        break;
                    }

                case ClearTextPasswordMode.ClearText:
                    {
                        connection.ClearTextPassword = StringUtils.NullToEmpty(ConnectionTypeManager.GetHostPassword(connection, true));
                        break;
                    }

                case ClearTextPasswordMode.Custom:
                    {
                        // Get custom backup password
                        connection.ClearTextPassword = StringUtils.NullToEmpty(connectionDataSource.GetClearTextPassword(connection));
                        break;
                    }
            }

            // Initialize password history
            if (connection.MetaInformation.PasswordHistory.Length == 0)
            {
                connection.MetaInformation.SavePasswordHistory(connection.OldPassword, true);
            }

            connection.MetaInformation.SavePasswordHistory(ConnectionTypeManager.GetHostPassword(connection, false), false);
        }

        /// <summary>
        /// Returns false only when the user declines after being told someone has the entry open.
        /// No warning when the entry does not ask for one, the data source has no log, or the
        /// manager is offline.
        /// </summary>
        private static bool CheckAlreadyOpened(Connection connection)
        {
            if (connection == null)
            {
                return true;
            }

            if (!connection.Events.WarnIfAlreadyOpened || !DataSource.Log.IsSupported || OfflineManager.IsOffline)
            {
                return true;
            }

            DataTable dtUsers = DataSource.Log.GetOpenedConnectionInfo(connection.ID);
            if (dtUsers == null || dtUsers.Rows.Count == 0)
            {
                return true;
            }

            // Each column is read only when present, and missing ones show as a question mark.
            // Only the first row is used, even when several users have the entry open.
            string username = "?";
            string ip = "?";
            string opendSince = "?";
            string comment = "?";

            if (dtUsers.Columns["Username"] != null)
            {
                username = dtUsers.Rows[0]["Username"].ToString();
            }

            if (dtUsers.Columns["MachineName"] != null)
            {
                ip = dtUsers.Rows[0]["MachineName"].ToString();
            }

            if (dtUsers.Columns["StartDateTime"] != null && !(DataSetUtils.IsNullOrDBNullOrEmpty(dtUsers.Rows[0]["StartDateTime"])))
            {
                opendSince = ((DateTime)dtUsers.Rows[0]["StartDateTime"]).ToString(UIManager.GetDateTimeFormat(false));
            }

            if (dtUsers.Columns["Prompt"] != null)
            {
                comment = dtUsers.Rows[0]["Prompt"].ToString();
            }

            // Only OK continues; closing the dialog any other way declines the open.
            using (Forms.FrmAlreadyOpenedConfirmation formAlreadyOpenedConfirmation = new Forms.FrmAlreadyOpenedConfirmation(connection))
            {
                formAlreadyOpenedConfirmation.UserName = username;
                formAlreadyOpenedConfirmation.MachineName = ip;
                formAlreadyOpenedConfirmation.OpenedSince = opendSince;
                formAlreadyOpenedConfirmation.Comment = comment;

                if (formAlreadyOpenedConfirmation.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }

            // Removed manually
            if (dtUsers.Columns["ID"] != null && !(DataSetUtils.IsNullOrDBNullOrEmpty(dtUsers.Rows[0]["ID"])))
            {
                // The earlier open record is closed in the log by its row ID.
                LogManager.LogConnectionClosedManual(dtUsers.Rows[0]["ID"].ToString());
            }

            return true;
        }

        /// <summary>
        /// True means the VPN should be opened. An enabled VPN that is not yet open always opens;
        /// otherwise the mode decides: ping and open when unreachable, ask the user, or open when
        /// no network adapter has the configured name. Other modes, and an empty adapter name, mean
        /// no VPN.
        /// </summary>
        private static bool CheckOpenVPN(Connection connection, out VpnResult vpnResult)
        {
            vpnResult = null;

            if (connection.VPN.Enabled && !VPNManager.IsOpened(connection))
            {
                return true;
            }

            switch (connection.VPN.Mode)
            {
                case VPNMode.ConnectPingHost:
                    {
                        return !PingForVPN(connection, out vpnResult);
                    }

                case VPNMode.Confirm:
                    {
                        return UIManager.ShowYesNoQuestionMessage(MsgResources.DoYouWantToOpenTheVPN) ==
                            DialogResult.Yes;
                    }

                case VPNMode.ConnectWithAdapter:
                    {
                        if (string.IsNullOrEmpty(connection.VPN.DetectNetworkAdapterName))
                        {
                            return false;
                        }

                        NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();

                        // All is true only when no adapter carries the name; an adapter with that
                        // name means no VPN is opened.
                        return adapters.All(networkInterface => networkInterface.Name != connection.VPN.DetectNetworkAdapterName);
                    }
            }

            return false;
        }

        /// <summary>
        /// Asks once per data source whether to work offline. When the user agrees and going
        /// offline succeeds, IsReady is set and UserCancelConnectionException stops the online
        /// load; the caller's general catch then returns because the manager is offline.
        /// </summary>
        private static void CheckPromptForOfflineMode(BaseConnectionDataSource newDataSource)
        {
            if (newDataSource.PromptForOfflineMode && !newDataSource.HasVerifiedPromptForOfflineMode)
            {
                if (OfflineManager.OfflineModeAvailable(newDataSource))
                {
                    // Marked as asked before the question is shown, so a No answer is not asked
                    // again.
                    newDataSource.HasVerifiedPromptForOfflineMode = true;
                    if (UIManager.ShowYesNoQuestionMessage(MsgResources.DoYouWantToConnectInOfflineMode) == DialogResult.Yes)
                    {
                        newDataSource.IsDisabled = true;
                        OfflineManager.GoOffline(newDataSource);
                        if (OfflineManager.IsOffline)
                        {
                            IsReady = true;
                            throw new UserCancelConnectionException();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The caches point at list instances, so they are emptied whenever the list is.
        /// </summary>
        private static void ClearGroupCache()
        {
            groupsDictionary.Clear();
            virtualGroupsDictionary.Clear();
            nullGroupConnection = null;
        }
        
        /// <summary>
        /// dispose false is for callers that add the same instances back.
        /// </summary>
        private static void DisposeAndClearConnections(bool dispose = true)
        {
            if (dispose)
            {
                connections.ForEach(
                    (c) =>
                    {
                        c.Dispose();
                    });
            }

            connections.Clear();

            ClearGroupCache();
        }
        
        /// <summary>
        /// A null data source is logged and replaced by the one matching the entry's DataSourceID.
        /// Children are saved by saving their parent. The save result says whether the entry
        /// already existed; null, when no data source was found, skips logging and backup.
        /// </summary>
        private static void DoSaveConnection(Connection connection, BaseConnectionDataSource connectionDataSource)
        {
            if (connection == null)
            {
                return;
            }
            
            if (connectionDataSource == null)
            {
                LogManager.LogSilentError("DoSaveConnection:connectionDataSource is null");
                connectionDataSource = FindDataSource(connection.DataSourceID);
            }
            
            BeforeSaveConnection(connectionDataSource, connection);
            bool? exists = null;
            if (connectionDataSource != null)
            {
                exists = connectionDataSource.SaveConnection(connection.IsChild ? connection.Parent : connection);
            }
            
            ProcessSaveResult(exists, connection);
        }
        
        /// <summary>
        /// Stores embedded data as a private attachment, replacing an existing one with the same
        /// sub type. Data without a path is first written to a temporary file that is deleted
        /// afterwards. Returns false only for a null entry or null info.
        /// </summary>
        private static bool DoSaveConnectionPrivateAttachment(Connection connection, EmbeddedDataInfo embeddedDataInfo, BaseConnectionDataSource connectionDataSource)
        {
            if (connection == null || embeddedDataInfo == null)
            {
                return false;
            }

            if (connectionDataSource == null)
            {
                LogManager.LogSilentError("DoSaveConnectionPrivateAttachment:connectionDataSource is null");
                connectionDataSource = FindDataSource(connection.DataSourceID);
            }

            Guid id = connection.ID;
            // An existing embedded attachment with the same sub type is deleted first, so saving
            // replaces rather than adds.
            AttachmentItem attachmentItem = AttachmentManager.GetEmbeddedAttachment(id.ToString(), embeddedDataInfo.SubType);
            if (attachmentItem != null && connectionDataSource != null)
            {
                connectionDataSource.Attachment.DeleteAttachment(attachmentItem);
            }

            AttachmentItem newItem = new AttachmentItem();
            newItem.IsPrivate = true;

            var baseDir = FileManager.TempDirectory;
            var tempFile = String.Empty;
            string filePath;
            // Passing the data directly to the API is dangerous we store the result on the disk
            // The API will remove the file afterward 
            if (String.IsNullOrEmpty(embeddedDataInfo.Path) && embeddedDataInfo.Data != null)
            {
                // Fixed file name in the temp directory; the attachment itself gets an empty file
                // name in this case.
                tempFile = FileUtils.Combine(baseDir, "Embedded.dat");
                File.WriteAllBytes(tempFile, embeddedDataInfo.Data);
                filePath = tempFile;
                newItem.Filename = String.Empty;
            }
            else
            {
                filePath = embeddedDataInfo.Path;
                newItem.Filename = Path.GetFileName(filePath);
            }
            newItem.PrivateSubType = StringUtils.NullToEmpty(embeddedDataInfo.SubType);
            newItem.ConnectionID = connection.ID;

            GroupConnectionTypeManager.EnsureNonVirtualGroup(connection);

            if (connectionDataSource != null)
            {
                connectionDataSource.Attachment.SaveAttachment(newItem, filePath);
            }

            // tempFile stays empty when a path was given, and File.Exists returns false for an
            // empty string, so only the temporary file is ever deleted here.
            if (File.Exists(tempFile))
            {
                File.Delete(tempFile);
            }

            return true;
        }

        /// <summary>
        /// Full replacement: the prepared, security-filtered list becomes the whole content of the
        /// connection list, template list and offline store. Each entry is migrated and
        /// initialized, and shared templates go to TemplateManager.
        /// </summary>
        private static void DoSetConnections(BaseConnectionDataSource connectionDataSource, Connection[] connectionList)
        {
            DisposeAndClearConnections();

            // mergeMode false applies security filtering here because no merge step follows.
            connectionList = PrepareConnectionList(connectionList, mergeMode: false);

            if (connectionList == null)
            {
                connectionList = new Connection[0];
            }

            // Offline store, templates and sync list are emptied before refilling;
            // LoadConnections' finally block rebuilds the sync list.
            OfflineManager.Clear(connectionDataSource, false);
            TemplateManager.SharedTemplates.Clear();
            SyncManager.SyncConnections.Clear();

            foreach (var c in connectionList)
            {
                if (c != null)
                {
                    MigrateConnection(c);
                    c.Initialize();

                    if (c.MetaInformation.IsExpired)
                    {
                        if (ConnectionStatusManager.IsDefault(c))
                        {
                            c.Status = "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}";
                        }
                    }

                    if (string.IsNullOrEmpty(c.CreatedBy))
                    {
                        c.CreatedBy = BusinessResources.CreatedByUnknown;
                    }

                    if (c.SharedTemplate)
                    {
                        TemplateManager.AddSharedTemplate(c, false);
                    }
                    else if (c.Groups.Length > 1)
                    {
                        //By default, the newconnection is a clone and should only be present under the current group but not the other artificial groups
                        string realGroup = c.Groups[0];
                        // Only the copy in its first group is written offline, so the offline
                        // store receives one record per ID.
                        AddToList(c, c.GroupMain == realGroup);
                    }
                    else
                    {
                        AddToList(c, true);
                    }
                }
            }

            AddOnManager.VerifyMissingAddons(connectionList);
            OfflineManager.Save(connectionDataSource);
        }

        /// <summary>
        /// Shared preparation for the Extract methods: requires a known type descriptor, optionally
        /// runs the already-opened check, then returns a prepared copy without alternate host or
        /// VPN. Null means unknown type, a declined warning or failed preparation.
        /// </summary>
        private static Connection ExtractData(Connection connection, bool checkAlreadyOpened, bool applyCredentials)
        {
            if (connection == null)
            {
                return null;
            }

            Business.ConnectionTypeDescriptor connectionTypeHandler = ConnectionTypeManager.Find(connection.ConnectionType, connection.ConnectionSubType);
            if (connectionTypeHandler == null)
            {
                return null;
            }

            if (checkAlreadyOpened)
            {
                if (!CheckAlreadyOpened(connection))
                {
                    return null;
                }
            }

            return Prepare(connection, applyCredentials, false, false, true, applyOverrideCredentials: true);
        }

        /// <summary>
        /// When ApplicationManager.IsRemoteDesktopManager is true every entry is kept; otherwise
        /// only non-null entries available in the password vault.
        /// </summary>
        private static Connection[] FilterConnectionsByApplication(Connection[] connectionList)
        {
            if (ArrayUtils.IsNullOrEmpty(connectionList))
            {
                return new Connection[0];
            }

            if (ApplicationManager.IsRemoteDesktopManager)
            {
                return connectionList;
            }

            return connectionList.Where(c => c != null && c.IsAvailableInPasswordVault).ToArray();
        }

        /// <summary>
        /// Administrators see everything. Others keep entries whose security group passes HasAccess
        /// against the user's group IDs; without a user ID that list of IDs is empty.
        /// </summary>
        private static Connection[] FilterConnectionsBySecurityGroups(Connection[] connectionList, bool useofflineSecurity)
        {
            if (SecurityManager.IsAdministrator)
            {
                return connectionList;
            }

            if (ArrayUtils.IsNullOrEmpty(connectionList))
            {
                return new Connection[0];
            }

            Guid[] groupInfos = new Guid[0];

            if (SecurityManager.UserInfoID != null)
            {
                if (useofflineSecurity)
                {
                    groupInfos = SecurityManager.GetOfflineUserGroupInfos();
                }
                else
                {
                    groupInfos = SecurityManager.GetUserGroupInfos(SecurityManager.UserInfoID.Value);
                }
            }

            return connectionList.Where(c => SecurityManager.HasAccess(c.SecurityGroup, groupInfos)).ToArray();
        }

        /// <summary>
        /// Removes the subtree of every secured group that passes its security down
        /// (SecurityGroupInherited) and that the user cannot access. Secured groups come from the
        /// data source, or from the offline copy when it returns none; with none at all the list
        /// comes back unchanged.
        /// </summary>
        private static Connection[] FilterConnectionsWithInheritedSecurity(Connection[] connectionList, bool useofflineSecurity)
        {
            if (SecurityManager.IsAdministrator)
            {
                return connectionList;
            }

            if (ArrayUtils.IsNullOrEmpty(connectionList))
            {
                return new Connection[0];
            }

            var result = connectionList.ToList();

            Connection[] securedConnections;
            if (useofflineSecurity)
            {
                securedConnections = OfflineManager.GetSecureConnectionGroups();
            }
            else
            {
                securedConnections = DataSource.GetSecureConnectionGroups();
                if (ArrayUtils.IsNullOrEmpty(securedConnections))
                {
                    securedConnections = OfflineManager.GetSecureConnectionGroups();
                }
            }
            
            if (ArrayUtils.IsNullOrEmpty(securedConnections))
            {
                return connectionList;
            }

            var groupInfos = new Guid[0];

            if (SecurityManager.UserInfoID != null)
            {
                if (useofflineSecurity)
                {
                    groupInfos = SecurityManager.GetOfflineUserGroupInfos();
                }
                else
                {
                    groupInfos = SecurityManager.GetUserGroupInfos(SecurityManager.UserInfoID.Value);
                }
            }

            foreach (var securedConnection in securedConnections)
            {
                if (securedConnection.SecurityGroupInherited && !SecurityManager.HasAccess(securedConnection.SecurityGroup, groupInfos))
                {
                    RemoveConnectionsInGroup(securedConnection, result);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Inherited rules run first, then per-entry groups. Any exception is logged and yields an
        /// empty list, hiding every entry rather than showing unfiltered ones.
        /// </summary>
        private static Connection[] FilterSecurity(Connection[] connectionList, bool useofflineSecurity = false)
        {
            // Without offline security this still runs and queries the data source for secured
            // groups; the mismatch is only logged.
            if (OfflineManager.IsOffline && !useofflineSecurity)
            {
                LogManager.LogSilentError("ERROR: FilterSecurity called while offline.");
            }

            try
            {
                if (connectionList.Length == 0)
                {
                    return new Connection[0];
                }
                connectionList = FilterConnectionsWithInheritedSecurity(connectionList, useofflineSecurity);

                return FilterConnectionsBySecurityGroups(connectionList, useofflineSecurity);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return new Connection[0];
            }
        }

        /// <summary>
        /// Returns the jump host for an entry, or null. For a jump-host VPN the existing session
        /// must already be open, and the entry's VPN mode is switched off so it is not opened as a
        /// VPN. Otherwise a linked jump is looked up directly and an inherited one walks the
        /// inherited groups.
        /// </summary>
        private static Connection FindJumpHost(Connection connection)
        {
            if (connection.VPN.Application == VPNApplication.JumpHost)
            {
                var jumpHost = FindConnection(connection.VPN.ExistingSessionID);
                connection.VPN.Mode = VPNMode.None;
                if (jumpHost != null && OpenedConnectionManager.IsOpened(jumpHost))
                {
                    return jumpHost;
                }

                return null;
            }

            switch (connection.Jump.JumpType)
            {
                case JumpType.Inherited:
                    {
                        // Groups are checked in reverse of GetInheritedGroups' order: a group
                        // flagged as jump host wins, an Inherited group passes on, a linked group
                        // returns its target unless that target is the entry itself, and any other
                        // jump type stops with null.
                        Connection[] inheritedGroups = Enumerable.Reverse(GroupConnectionTypeManager.GetInheritedGroups(connection)).ToArray();

                        foreach (var group in inheritedGroups)
                        {
                            if (group.MetaInformation.IsJumpHost)
                            {
                                return group;
                            }

                            switch (group.Jump.JumpType)
                            {
                                case JumpType.Inherited:
                                    continue;

                                case JumpType.LinkedConnection:
                                    {
                                        if (group.Jump.ConnectionID == connection.ID)
                                        {
                                            return null;
                                        }

                                        return FindConnection(group.Jump.ConnectionID);
                                    }

                                default:
                                    return null;
                            }
                        }
                        break;
                    }

                case JumpType.LinkedConnection:
                    {
                        return FindConnection(connection.Jump.ConnectionID);
                    }
            }
            return null;
        }

        /// <summary>
        /// Keeps the text before the first dot. Example: host01.example.local gives host01; null,
        /// empty or dot-free text is returned unchanged.
        /// </summary>
        private static string FromFQDN(string host)
        {
            if (String.IsNullOrEmpty(host) || !host.Contains("."))
            {
                return host;
            }

            int firstIndexOfDot = host.IndexOf(".", StringComparison.Ordinal);

            return host.Substring(0, firstIndexOfDot);
        }

        /// <summary>
        /// Returns a live cached entry or null; the key of a dead weak reference is removed under
        /// the same lock.
        /// </summary>
        private static Connection GetConnectionGroupThreadSafe(Dictionary<string, WeakReference> dictionary, string groupName)
        {
            if (dictionary == null)
            {
                return null;
            }

            lock (dictionary)
            {
                try
                {
                    WeakReference weakReference;
                    if (dictionary.TryGetValue(groupName, out weakReference))
                    {
                        if (weakReference != null && weakReference.IsAlive)
                        {
                            return weakReference.Target as Connection;
                        }

                        // Don't forget to force remove the key since otherwise it might only get overwritten in the future leaking the key/object!
                        dictionary.Remove(groupName);
                    }
                }
                catch (KeyNotFoundException)
                {
                }
            }

            return null;
        }

        /// <summary>
        /// A security change sets the cache version to MinVersion, which makes LoadConnections
        /// clear everything and reload. Any exception counts as a change, so a failing check
        /// reloads.
        /// </summary>
        private static bool HasChanged(BaseConnectionDataSource connectionDataSource)
        {
            try
            {
                var securityChanged = connectionDataSource.HasSecurityChanged();
                if (securityChanged)
                {
                    connectionDataSource.ConnectionCacheVersion = BaseConnectionDataSource.MinVersion;
                }

                return securityChanged || connectionDataSource.HasSessionChanged();
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe between check
        /// and call cannot leave a null delegate. Embedded views and DataSourceManager are notified
        /// after the listeners.
        /// </summary>
        private static void InvokeDataSourceChanged(BaseConnectionDataSource datasourceChanged, EventArgs e)
        {
            var h = DataSourceChanged;
            if (h != null)
            {
                h(datasourceChanged, e);
            }

            EmbeddedViewManager.NotifyDataSourceChanged(datasourceChanged);
            DataSourceManager.NotifyDataSourceChanged();
        }

        /// <summary>
        /// Second half of a jump open: focuses the jump host's view when it can be focused,
        /// registers the jumped entry with its own watcher, and asks an embedded RDP view to run
        /// it. Other result types are ignored.
        /// </summary>
        private static void Jump(OpenConnectionParameter parameter, ConnectionResult connectionResult)
        {
            if (parameter == null)
            {
                return;
            }

            if (parameter.Jump == null)
            {
                return;
            }

            if (connectionResult == null)
            {
                return;
            }

            var embeddedResult = connectionResult as EmbededConnectionResult;

            if (embeddedResult == null)
            {
                return;
            }

            if (CanFocusConnection(embeddedResult.Connection))
            {
                FocusConnection(embeddedResult.Connection);
            }

            var view = embeddedResult.View as FreEmbeddedRDP;

            if (view != null)
            {
                var jumpResult = new JumpedConnectionResult(parameter.Jump.ConnectionType, parameter.Jump, parameter.Mode, connectionResult);
                var watcher = new ConnectionWatcher(jumpResult, null);

                OpenedConnectionManager.AddOpenedConnection(watcher);
                view.Jump(parameter.Jump);
            }
        }

        /// <summary>
        /// Online load: clears IsReady, loads settings (which may switch to offline), checks
        /// minimal versions, processes settings, initializes and upgrades the data source, loads
        /// security and reads the entries. Success sets IsReady and merges or replaces the list.
        /// </summary>
        private static void LoadConnectionsFromDataSource(BaseConnectionDataSource connectionDataSource)
        {
            using (new DebugStopwatch("LoadConnectionsFromDataSource", showProgress: true))
            {
                // IsReady stays false through every early return below, and LoadConnections'
                // finally block reads it to skip offline sync and the refresh timer.
                IsReady = false;
                connectionDataSource.IsDisabled = false;

                using (new DebugStopwatch("LoadDataSourceSettingsFromDataSource", showProgress: true, depthLevel: 2, parent: null, displayStartLabel: false))
                {
                    LoadDataSourceSettingsFromDataSource(connectionDataSource);
                }

                // Settings loading may have switched to offline; entries then come only from the
                // offline preload.
                if (OfflineManager.IsOffline)
                {
                    return;
                }

                // Version checks are skipped under PowerShellManager.IsPowerShell.
                if (DataSourceSettings != null && DataSourceSettings.CheckMinimalVersion && !PowerShellManager.IsPowerShell)
                {
                    if (ApplicationManager.IsRemoteDesktopManager && !ValidateMinimalVersion(DataSourceSettings.RDMMinimalVersion, DataSourceSettings.RDMInstallerPath))
                    {
                        return;
                    }
                    if (ApplicationManager.IsVault && !ValidateMinimalVersion(DataSourceSettings.PVMMinimalVersion, DataSourceSettings.PVMInstallerPath))
                    {
                        return;
                    }

                }

                ProcessDataSourceSettings(connectionDataSource);

                // An earlier settings failure or ProcessDataSourceSettings may have disabled the
                // data source.
                if (connectionDataSource.IsDisabled)
                {
                    return;
                }

                if (connectionDataSource.IsAdvancedDataSource && RegistrationManager.IsTrialExpired)
                {
                    UIManager.ShowValidationMessage(String.Format(MsgResources.TheDataSourceXCantBeLoadedWithAnExpiredTrial, connectionDataSource.Name));
                    return;
                }

                Connection[] connectionList;

                // Everything from initialization to GetConnections runs in one try; ErrorManager
                // handles any failure and the method returns without touching the list.
                try
                {
                    if (!connectionDataSource.Initialize())
                    {
                        return;
                    }

                    if (!Upgrade())
                    {
                        return;
                    }

                    // Must call it after data source initialization (e.g. SuspendAppendLog)
                    if (!SecurityManager.LoadSecurity())
                    {
                        throw new Exception(String.Format(MsgResources.UnableToFindIntegratedUserWithDefault, SecurityManager.SecurityDataSource.CurrentLoggedUserName));
                    }

                    if (DataSourceSettings != null)
                    {
                        if (!SecurityManager.Provider.Initialize(connectionDataSource, DataSourceSettings.SecurityProviderSettings))
                        {
                            throw new Exception(MsgResources.UnableToInitializeTheSecurityProvider);
                        }
                    }

                    if (DataSource.SupportOfflineMode)
                    {
                        LogManager.LogDebug($"        OfflineManager.OfflineMode : {OfflineManager.OfflineMode.ToString().PadLeft(10)}", DebugLevel.OfflineMode);
                        LogManager.LogDebug($"            ConnectionManager.DataSource.OfflineMode : {DataSource.OfflineMode.ToString().PadLeft(10)}", DebugLevel.OfflineMode);
                        LogManager.LogDebug($"            ConnectionManager.DataSourceSettings.OfflineMode : {(DataSourceSettings == null ? string.Empty : DataSourceSettings.OfflineMode.ToString()).PadLeft(10)}", DebugLevel.OfflineMode);
                        LogManager.LogDebug($"            SecurityManager.CustomSecurity.OfflineMode : {SecurityManager.CustomSecurity.OfflineMode.ToString().PadLeft(10)}", DebugLevel.OfflineMode);
                    }

                    using (new DebugStopwatch("GetConnections", showProgress: true, depthLevel: 2, parent: null, displayStartLabel: false))
                    {
                        connectionList = connectionDataSource.GetConnections();
                    }
                }
                catch (Exception ex)
                {
                    ErrorManager.ProcessConnectionException(connectionDataSource, ex);
                    return;
                }

                // Set only after entries were read, so the merge or replace below runs with
                // IsReady true.
                IsReady = true;

                // Intelligent caching merges the returned delta; any other caching replaces the
                // list.
                if (connectionDataSource.SessionCachingType == SessionCachingType.IntelligentCaching && connectionDataSource.SupportIntelligentCaching)
                {
                    using (new DebugStopwatch("DoMergeConnections"))
                    {
                        DoMergeConnections(connectionDataSource, connectionList);
                    }
                }
                else
                {
                    using (new DebugStopwatch("DoSetConnections", showProgress: true, depthLevel: 2, parent: null, displayStartLabel: false))
                    {
                        DoSetConnections(connectionDataSource, connectionList);
                    }
                }
            }
        }

        /// <summary>
        /// Reads settings from the data source and handles an unreachable one. Unreachable:
        /// AutoGoOffline or the user may switch to offline, otherwise an error shows; both end
        /// through UserCancelConnectionException. A GoOfflineException goes to ErrorManager; any
        /// other exception is ignored when offline, else clears IsReady and is reported once, when
        /// the source is first disabled.
        /// </summary>
        private static void LoadDataSourceSettingsFromDataSource(BaseConnectionDataSource newDataSource)
        {
            if (newDataSource == null)
            {
                DataSourceSettings = null;
                return;
            }

            try
            {
                var online = DataSourceManager.IsDataSourceOnline(newDataSource);
                if (!online)
                {
                    if (OfflineManager.OfflineModeAvailable(newDataSource) &&
                        (newDataSource.AutoGoOffline || UIManager.ShowYesNoQuestionMessage(MsgResources.TheDataSourceIsOfflineDoYouWantToConnectInOfflineMode) == DialogResult.Yes))
                    {
                        newDataSource.HasVerifiedPromptForOfflineMode = true;
                        newDataSource.IsDisabled = true;
                        OfflineManager.GoOffline(newDataSource);
                        if (OfflineManager.IsOffline)
                        {
                            IsReady = true;
                        }
                    }
                    else
                    {
                        UIManager.ShowErrorMessage(MsgResources.TheDataSourceIsOffline);
                    }

                    // Thrown whether or not the switch happened; the general catch returns quietly
                    // when offline and otherwise disables the source.
                    throw new UserCancelConnectionException();
                }

                // Reached only when the data source is online; it may switch to offline and throw
                // before settings are read.
                CheckPromptForOfflineMode(newDataSource);
                using (new DebugStopwatch("GetDataSourceSettings", showProgress: false, depthLevel: 3, parent: null, displayStartLabel: false))
                {
                    // NOTE: Attempt to get the data source settings from the data source
                    // If an exception is thrown the ConnectionManager.DataSourceSettings field will stay to its previous value
                    DataSourceSettings = newDataSource.GetDataSourceSettings();
                }

                // Rejected policies abort through the same exception path as a declined offline
                // switch.
                var result = DataSourceManager.ApplyPolicies(DataSourceSettings);
                if (!result)
                {
                    throw new UserCancelConnectionException();
                }
            }
            catch (GoOfflineException exception)
            {
                ErrorManager.ProcessConnectionException(newDataSource, exception);
            }
            catch (Exception exception)
            {
                if (OfflineManager.IsOffline)
                {
                    return;
                }
                IsReady = false;

                if (!newDataSource.IsDisabled)
                {
                    // Process the exception just once after it's disabled
                    newDataSource.IsDisabled = true;
                    ErrorManager.ProcessConnectionException(newDataSource, exception);
                }
            }
        }

        private static void LoadDataSourceSettingsFromOffline(BaseConnectionDataSource newDataSource)
        {
            if (newDataSource == null)
            {
                DataSourceSettings = null;
                return;
            }
            DataSourceSettings = OfflineManager.GetDataSourceSettings(newDataSource);
        }

        /// <summary>
        /// Merges one incoming entry by its cache action. Existing instances with its ID are
        /// removed and disposed only when mergeToOffline is true. An Add is appended; a non-Add
        /// group removes and disposes everything under its path.
        /// </summary>
        private static void MergeWithList(Connection connection, bool mergeToOffline)
        {
            if (connection == null)
            {
                return;
            }

            // Collected before the Add, so the new instance is not among those removed.
            var toBeDisposed = connections.Where(c => c.ID == connection.ID && mergeToOffline).ToList();
            if (connection.IntelligentCacheAction == IntelligentCacheAction.Add)
            {
                connections.Add(connection);
            }
            else if (IsGroupType(connection, false))
            {
                // The subtree removal leaves in place entries that are themselves marked for
                // deletion.
                RemoveConnectionsInGroup(connection, connections, dispose: true);
            }

            toBeDisposed.ForEach(c =>
            {
                connections.Remove(c);
                c.Dispose();
            });

            if (mergeToOffline)
            {
                OfflineManager.Merge(connection);
            }
            
            // A Delete instance was never added to the list, so it is disposed here.
            if (connection.IntelligentCacheAction == IntelligentCacheAction.Delete)
            {
                connection.Dispose();
            }
        }

        /// <summary>
        /// Child entries carry no group of their own.
        /// </summary>
        private static void MigrateChild(Connection child)
        {
            if (child != null)
            {
                child.Group = String.Empty;
            }
        }

        /// <summary>
        /// Rewrites older stored forms of an entry in place and recurses into its children; every
        /// full load, preload and merge runs it on each entry.
        /// </summary>
        private static void MigrateConnection(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            // Migrate password if any
            if (!String.IsNullOrEmpty(connection.ClearTextPassword))
            {
                // A stored clear-text password becomes the host password.
                connection.HostPassword = connection.ClearTextPassword;
            }

            // Remove trailing slash
            connection.Group = StringUtils.RemoveTraillingSlash(connection.Group);

            // Migrate child shared status
            if (connection.SharedTemplate && connection.Parent!= null && !connection.Parent.SharedTemplate)
            {
                // A child cannot stay a shared template when its parent is not one.
                connection.SharedTemplate = false;
            }

            // Migrate Description
            if (String.IsNullOrEmpty(connection.Description) && connection.DescriptionMode == DescriptionMode.None)
            {
                if (!String.IsNullOrEmpty(connection.DescriptionRtf))
                {
                    connection.DescriptionMode = DescriptionMode.RTF;
                }
                else if (!String.IsNullOrEmpty(connection.DescriptionUrl))
                {
                    connection.DescriptionMode = DescriptionMode.Url;
                }
            }

            if (!String.IsNullOrEmpty(connection.DescriptionRtf) && connection.DescriptionRtf == "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang4105{\\fonttbl{\\f0\\fnil\\fcharset0 Tahoma;}}\n\\viewkind4\\uc1\\pard\\f0\\fs17\\par\n}\n")
            {
                // Default empty rtf
                connection.DescriptionRtf = string.Empty;
            }

            if (connection.ConnectionType == ConnectionType.RDPFilename)
            {
                // RDP-file entries become configured RDP entries in RDP-file sub mode.
                connection.ConnectionType = ConnectionType.RDPConfigured;
                connection.SubMode = (int)RDPMode.RDPFile;
            }

            // Migrate Hyper-V
            if (connection.ConnectionType == ConnectionType.RDPConfigured && !String.IsNullOrEmpty(connection.RDP.HyperVInstanceID))
            {
                connection.RDP.RDPType = RDPType.HyperV;
            }

            if (connection.ConnectionType == ConnectionType.DataEntry)
            {
                foreach (DataEntryConnectionTypeInfo dataEntrySubInfo in connection.DataEntry.ConnectionTypeInfos)
                {
                    // A sub type containing one fixed identifier is replaced by another fixed
                    // identifier; ToLower makes the test case-insensitive.
                    if (dataEntrySubInfo.SubConnectionType.ToLower().Contains("85c04a4d-17d8-4997-a0b2-09c7c49c50f7"))
                    {
                        dataEntrySubInfo.SubConnectionType = "A067CAF6-848A-4f33-9926-D03F9702AAF5";
                    }

                    if (dataEntrySubInfo.DataEntryConnectionType == DataEntryConnectionType.AddOn)
                    {
                        // Serial add-on data is parsed from its XML and moved into the native
                        // serial fields, and the sub info becomes a Serial type with no sub type.
                        if (dataEntrySubInfo.SubConnectionType.ToUpper() == SerialDataEntryAddOn.ADDON_ID.ToString().ToUpper())
                        {
                            SerialDataEntryConfiguration configuration = SerialDataEntryConfiguration.FromXml(dataEntrySubInfo.Data);
                            dataEntrySubInfo.SubConnectionType = string.Empty;
                            dataEntrySubInfo.DataEntryConnectionType = DataEntryConnectionType.Serial;
                            connection.DataEntry.Software = configuration.Software;
                            connection.DataEntry.SoftwareSerials = configuration.Serial;
                            connection.DataEntry.SoftwareUserName = configuration.RegistrationName;
                            connection.DataEntry.SoftwareVersion = configuration.Version;
                        }
                    }
                }

                // migrate typical serial data
                // we don't change the sub connection type for now since data entry
                // is still the parent connection type
                connection.SubMode = (int)DataEntryConnectionType.Serial;
            }

            if (!string.IsNullOrEmpty(connection.CommandLineWorkingDirectory))
            {
                connection.Cmd.UseDefaultWorkingDirectory = false;
            }

            // Migrate Firefox
            if (connection.ConnectionType == ConnectionType.AddOn && connection.ConnectionSubType.ToUpper() == "E7E16C4E-D2C9-461D-8ABB-4B3D4C6880E2".ToUpper())
            {
                connection.ConnectionType = ConnectionType.WebBrowser;
                connection.ConnectionSubType = WebBrowserApplication.FireFox.ToString();
                connection.WebBrowserApplication = WebBrowserApplication.FireFox;

                FirefoxConfiguration configuration = FirefoxConfiguration.FromXml(connection.AddOn.Properties);
                connection.Web.AutoFillLogin = configuration.AutoFillLogin;
                connection.WebBrowserUrl = configuration.DefautURL;

                connection.Web.Domain = configuration.Domain;
                connection.Web.DomainControlId = configuration.DomainControlId;
                
                connection.Web.Password = configuration.Password;
                connection.Web.PasswordControlId = configuration.PasswordControlId;

                connection.Web.SubmitControlId = configuration.SubmitControlId;
                connection.Web.TabPageMode = (WebTabPageMode) configuration.TabMode;

                connection.Web.UserName = configuration.UserName;
                connection.Web.UserNameControlId = configuration.UserNameControlId;

                connection.AddOn.Properties = string.Empty;
            }

            // The custom ping mode is folded into ConnectPingHost; PingForVPN reads the custom
            // host and port from the VPN settings.
            if (connection.VPN.Mode == VPNMode.ConnectPingHostCustom)
            {
                connection.VPN.Mode = VPNMode.ConnectPingHost;
            }

            if (connection.VPN.Application == VPNApplication.Phonebook && connection.VPN.PhoneBookType == PhonebookTypeList.PhonebookTypeListProperty && !String.IsNullOrEmpty(connection.VPN.Phonebook))
            {
                connection.VPN.PhoneBookType = PhonebookTypeList.FileSpecific;
            }

            // recursive migration
            connection.Children.ForEach(child =>
            {
                // Children get the same rules, then lose their group.
                MigrateConnection(child);
                MigrateChild(child);
            });
        }

        /// <summary>
        /// True means the host answered. No host gives false, which makes CheckOpenVPN open the
        /// VPN. A custom ping host replaces the host, and a custom port replaces the port and
        /// forces a port scan. On success VPN group info is added and returned as vpnResult.
        /// </summary>
        private static bool PingForVPN(Connection connection, out VpnResult vpnResult)
        {
            vpnResult = null;

            string hostAdress = ConnectionTypeManager.GetHost(connection);
            if (string.IsNullOrEmpty(hostAdress))
            {
                LogManager.LogInfo(MsgResources.UnableToDetectTheHostAvailability);
                return false;
            }

            UIManager.ShowWaitProgress(LocalizationManager.Resources.PingForVPN);

            try
            {
                Application.DoEvents();

                IsOnlineParameters parameters = connection.ToIsOnlineParameters();
                if (!string.IsNullOrEmpty(connection.VPN.PingCustomHost))
                {
                    parameters.Host = connection.VPN.PingCustomHost;
                }

                // A port scan is forced because a plain ping has no port to test.
                if (connection.VPN.PingCustomPort > 0)
                {
                    parameters.Port = connection.VPN.PingCustomPort;

                    // force scan
                    parameters.Method = PingConnectionMethod.PortScan;
                }

                parameters.PacketCount = OptionManager.Options.IsOnlineVPNPacketCount;

                using (new DebugStopwatch("PingManager.IsOnline:" + parameters.Method))
                {
                    var result = PingManager.IsOnline(parameters);
                    if (result)
                    {
                        vpnResult = VPNManager.AddVPNGroupInfoAfterPing(connection);
                    }

                    return result;
                }
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
        }

        /// <summary>
        /// Picks the host when alternates exist; false only when the user cancels the prompt. The
        /// list holds HostFull when set plus every non-empty alternate, and fewer than two hosts
        /// leave nothing to choose. Example: empty HostFull and one alternate give one entry, so
        /// nothing changes.
        /// </summary>
        private static bool PrepareAlternateHost(Connection newConnection)
        {
            // No alternate host set
            if (ArrayUtils.IsNullOrEmpty(newConnection.AlternateHostList))
            {
                return true;
            }

            List<string> hostList = new List<string>();

            // We can lose the original host clicking this button several times since the host full should get his value set to the result value, if any.
            // type: 1 hostfull selected
            if (!string.IsNullOrEmpty(newConnection.HostFull))
            {
                hostList.Add(newConnection.HostFull);
            }

            // type: 2 at least 1 alternate host
            foreach (var alternateHost in newConnection.AlternateHostList)
            {
                if (!string.IsNullOrEmpty(alternateHost))
                {
                    hostList.Add(alternateHost);
                }
            }

            // ex: type: 2, no alternate host
            if (hostList.Count < 2)
            {
                return true;
            }

            // AlternateHostMode values other than Ping, PortScan and Prompt leave the host
            // unchanged.
            switch (newConnection.AlternateHostMode)
            {
                case AlternateHostMode.Ping:
                case AlternateHostMode.PortScan:
                    {
                        var method = PingConnectionMethod.Ping;

                        if (newConnection.AlternateHostMode == AlternateHostMode.PortScan)
                        {
                            method = PingConnectionMethod.PortScan;
                        }

                        // Writes the host PingManager reports as available; when none is reported
                        // the entry keeps its host.
                        var hostAvailable = PingManager.IsOnlineAlternateHostList(newConnection, hostList, method);
                        if (!String.IsNullOrEmpty(hostAvailable))
                        {
                            newConnection.HostWithPort = hostAvailable;
                        }
                        break;
                    }

                case AlternateHostMode.Prompt:
                    {
                        using (Forms.FrmSelectFromListView frmSelectFromListView = new Forms.FrmSelectFromListView(string.Format(MsgResources.OpenX, newConnection.Name), MsgResources.SelectADestination, null, hostList))
                        {
                            if (frmSelectFromListView.ShowDialog(UIManager.OwnerForm) == DialogResult.Cancel)
                            {
                                return false;
                            }

                            newConnection.HostFull = frmSelectFromListView.CurrentValue;
                        }
                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// Order: application filter, then multi-group expansion, then security on full loads only,
        /// so each group copy is filtered under its own main group.
        /// </summary>
        private static Connection[] PrepareConnectionList(Connection[] connectionList, bool mergeMode = true)
        {
            if (connectionList == null || connectionList.Length == 0)
            {
                return connectionList;
            }

            // Filter by application
            connectionList = FilterConnectionsByApplication(connectionList);

            // Create new connections for multiple custom groups
            connectionList = ProcessMultiGroups(connectionList);

            if (!mergeMode)
            {
                connectionList = FilterSecurity(connectionList);
            }

            return connectionList;
        }

        private static void PreparePrivateKey(Connection connection)
        {
            var descriptor = ConnectionTypeManager.Find(connection);
            if (descriptor == null || !descriptor.SupportPrivateKey)
            {
                return;
            }

            descriptor.PreparePrivateKey(connection);
        }

        /// <summary>
        /// With DomainHostOverride set, the host's resolved name supplies the domain: its first
        /// label is written to HostDomain. A failed lookup leaves the domain unchanged.
        /// </summary>
        private static void PrepareDomainOverride(Connection connection)
        {
            if (!connection.DomainHostOverride || String.IsNullOrEmpty(connection.Host))
            {
                return;
            }

            string fullyQualifiedDomainName = PingManager.GetHostName(connection.Host);
            if (!String.IsNullOrEmpty(fullyQualifiedDomainName))
            {
                connection.HostDomain = FromFQDN(fullyQualifiedDomainName);
            }
        }

        /// <summary>
        /// RDP entries only. An existing gateway entry is injected and wins. Otherwise, with
        /// PingForGateway, a reachable host gets explicit profile use and NoneDetect usage, while
        /// an unreachable host keeps its gateway settings.
        /// </summary>
        private static void PrepareGateway(Connection connection)
        {
            if (connection.ConnectionType != ConnectionType.RDPConfigured)
            {
                return;
            }

            if (!String.IsNullOrEmpty(connection.VPN.ExistingGatewayID))
            {
                RDPManager.InjectGateway(connection, connection.VPN.ExistingGatewayID);
                return;
            }

            if (!connection.RDP.PingForGateway)
            {
                return;
            }

            bool online = PingManager.IsOnline(connection.ToIsOnlineParameters());
            if (!online)
            {
                return;
            }

            connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.Explicit;
            connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.NoneDetect;
        }

        /// <summary>
        /// True when the open becomes a jump; result then holds the jump host's result, possibly
        /// null. Needs a jump type or jump-host VPN, the enterprise edition, jump registration (the
        /// user may register now) and an RDP jump host. The entry's jump type is cleared and the
        /// parameter switched to Embedded with the entry as Jump.
        /// </summary>
        private static bool PrepareJumpConnection(Connection connection, OpenConnectionParameter parameter, out ConnectionResult result)
        {
            result = null;

            // Entries with no jump type and no jump-host VPN, or any entry without the enterprise
            // edition, open normally.
            if ((connection.Jump.JumpType == JumpType.Default && connection.VPN.Application != VPNApplication.JumpHost) || 
                !RegistrationManager.IsEnterpriseEdition)
            {
                return false;
            }

            if (!RegistrationManager.IsRegisteredJump)
            {
                if (!RegistrationManager.ShowRegisterEnterprise(false, true))
                {
                    return false;
                }

                if (!RegistrationManager.IsRegisteredJump)
                {
                    return false;
                }
            }

            // Only an RDP jump host is accepted; anything else opens the entry directly.
            var jumpHost = FindJumpHost(connection);
            if (jumpHost == null || jumpHost.ConnectionType != ConnectionType.RDPConfigured)
            {
                return false;
            }

            connection.Jump.JumpType = JumpType.Default; // remove the jump type

            // The host is cloned with its own jump type cleared, so opening it does not go through
            // its own linked or inherited jump.
            jumpHost = jumpHost.Clone(true, false);
            jumpHost.Jump.JumpType = JumpType.Default;
            parameter.Mode = OpenConnectionMode.Embedded;
            parameter.Jump = connection;
            connection.JumpCommand.ParentConnection = jumpHost;
            connection.JumpCommand.DataSourceID = DataSourceID;

            // An already open jump host is reused rather than opened again.
            var watcher = OpenedConnectionManager.Find(jumpHost.ID);
            if (watcher != null)
            {
                result = watcher.ConnectionResult;
                return true;
            }

            // The shared parameter now says Embedded with Jump set, so the host opens embedded.
            result = OpenConnection(jumpHost, parameter);

            // If the jump host connection doesn't exist, we should not
            // connect, the OpenConnection deal with that since result will be null
            return true;
        }

        /// <summary>
        /// Asks once for jump settings, prefilled from the first entry with a jump type or else the
        /// first entry, and returns clones of all entries pointing at the chosen host with VPN mode
        /// off. Cancel gives null.
        /// </summary>
        private static Connection[] PrepareOpenViaJump(Connection[] connectionList)
        {
            if (Utils.ArrayUtils.IsNullOrEmpty(connectionList))
            {
                return null;
            }

            var connection = connectionList.FirstOrDefault(c => c.Jump.JumpType != JumpType.Default);

            if (connection == null)
            {
                connection = connectionList.FirstOrDefault();
            }

            if (connection == null)
            {
                return null;
            }

            connection = connection.Clone(false);

            using (var formConnectionJump = new Forms.FrmConnectionJump())
            {
                formConnectionJump.LoadConnectionInControls(connection, connection.Jump.JumpType, connection.Jump.ConnectionID, connection.Jump.FilterIsJumpHost);

                if (formConnectionJump.ShowDialog() == DialogResult.Cancel)
                {
                    return null;
                }

                var jumpResult = new List<Connection>(connectionList.Length);
                // Each entry gets its own clone, so the caller's entries keep their jump settings.
                connectionList.ForEach(c =>
                {
                    var clone = c.Clone(false);
                    clone.Jump.ConnectionID = formConnectionJump.JumpSessionID;
                    clone.JumpType = formConnectionJump.JumpType;
                    clone.Jump.FilterIsJumpHost = formConnectionJump.JumpFilterIsJumpHost;
                    clone.VPN.Mode = VPNMode.None;
                    jumpResult.Add(clone);
                });

                return jumpResult.ToArray();
            }
        }

        /// <summary>
        /// Rewrites a non-empty user name with the domain according to UserNameFormat; empty names
        /// are left alone.
        /// </summary>
        private static void PrepareUserNameFormat(Connection connection)
        {
            string userName = connection.HostUserName;
            if (string.IsNullOrEmpty(userName))
            {
                return;
            }

            connection.HostUserName = DomainManager.ReplaceDomain(userName, connection.HostDomain, connection.UserNameFormat);
        }

        /// <summary>
        /// Applies policies, shows the system message and may adopt the data source's serial: when
        /// its expiration is known and later than the local one, or the local one has none, it
        /// replaces the local serial, a TRIAL registration name is cleared and registration is
        /// rechecked.
        /// </summary>
        private static void ProcessDataSourceSettings(BaseConnectionDataSource connectionDataSource)
        {
            if (DataSourceSettings == null)
            {
                return;
            }

            ProcesDataSourceSettingsPolicies();

            DataSourceManager.ProcessDataSourceSystemMessage(DataSourceSettings, connectionDataSource);

            if (!string.IsNullOrEmpty(DataSourceSettings.Serial))
            {
                var expirationDate1 = RegistrationManager.GetExpirationDateFromSerial(OptionManager.Options.RegistrationSerial, allowTrial: true);
                var expirationDate2 = RegistrationManager.GetExpirationDateFromSerial(DataSourceSettings.Serial, false);

                if (expirationDate2 != null)
                {
                    if (expirationDate1 == null || expirationDate1 < expirationDate2)
                    {
                        OptionManager.Options.RegistrationSerial = DataSourceSettings.Serial;

                        if (OptionManager.Options.RegistrationName == "TRIAL")
                        {
                            OptionManager.Options.RegistrationName = string.Empty;
                        }

                        RegistrationManager.CheckRegistration();
                    }
                }
            }
        }

        /// <summary>
        /// Expands each non-template entry with several groups into one copy per group, with that
        /// group as GroupMain. Example: Groups A and B give two copies sharing one ID. Group
        /// entries with the same Group value are then reduced to the most recently updated one.
        /// </summary>
        private static Connection[] ProcessMultiGroups(IEnumerable<Connection> connectionList)
        {
            if (connectionList == null)
            {
                return null;
            }

            var resultList = new List<Connection>();

            foreach (Connection connection in connectionList)
            {
                // Shared templates are never expanded.
                if (connection.Groups.Length > 1 && !connection.SharedTemplate)
                {
                    var copyParameter = new ConnectionCopyParameter
                    {
                        ResetGroupName = true
                    };

                    foreach (string group in connection.Groups)
                    {
                        // ResetGroupName is set on the copy parameter, and GroupMain is assigned
                        // on each copy afterwards.
                        Connection newConnection = connection.Copy(copyParameter);

                        newConnection.GroupMain = group;
                        resultList.Add(newConnection);
                    }
                }
                else
                {
                    resultList.Add(connection);
                }
            }

            // Get duplicate connections
            var duplicateConnections = resultList.Where(c => c.ConnectionType == ConnectionType.Group)
                .GroupBy(c => c.Group)
                .Select(g => g.OrderByDescending(c => c.UpdateDateTime).Skip(1))
                .SelectMany(a => a)
                .ToList();

            // Remove duplicate
            if (duplicateConnections.Any())
            {
                // Duplicates are logged only at the detailed load debug level.
                if (OptionManager.Options.IsDebugLevel(DebugLevel.LoadConnectionsDetailed))
                {
                    duplicateConnections.ForEach(c => LogManager.LogDebug($"Duplicate group {c.Name}({c.GroupDetails.GroupType}) [{c.ID}]", DebugLevel.LoadConnectionsDetailed));
                }

                // Every group entry but the most recently updated one per Group value is removed.
                duplicateConnections.ForEach(h => resultList.Remove(h));
            }

            return resultList.ToArray();
        }

        /// <summary>
        /// true logs an edit and false an add, and both then back up the list; null means nothing
        /// was saved.
        /// </summary>
        private static void ProcessSaveResult(bool? exists, Connection connection)
        {
            if (exists == null)
            {
                return;
            }

            if (exists.Value)
            {
                LogManager.LogConnectionEdited(connection);
            }
            else
            {
                LogManager.LogConnectionAdded(connection);
            }

            // BackupManager receives the sorted Connections, so a save also re-sorts and recounts.
            BackupManager.Backup(DataSource.OnlineBackupDataSourceName, ConnectionManager.Connections);
        }

        /// <summary>
        /// Sorts with SortConnection directly, ignoring DefaultSort, and leaves the counts as they
        /// were; skipped while the data source is in a batch.
        /// </summary>
        private static void ReSortConnections()
        {
            if (DataSource.IsInBatch)
            {
                return;
            }
            connections.Sort(SortConnection);
        }

        /// <summary>
        /// Fires once: disables the timer, then refreshes the view in the foreground when
        /// background refresh is disabled, otherwise starts a background refresh. With no main form
        /// nothing runs and the timer stays off.
        /// </summary>
        private static void RefreshTimerOnTick(object sender, EventArgs eventArgs)
        {
            refreshTimer.Enabled = false;
            if (UIManager.FrmMain == null)
            {
                return;
            }

            if (OptionManager.Options.DisableBackgroundRefresh)
            {
                UIManager.FrmMain.RefreshView(false);
                return;
            }

            UIManager.FrmMain.BeginRefreshView(false);
        }

        /// <summary>
        /// Removes the group's own path and everything below it, iterating backwards so removals do
        /// not shift unvisited indices. The trailing slash makes the match whole-segment: for group
        /// A\B, A\B\C matches and A\BC does not. Entries marked for intelligent-cache deletion are
        /// kept.
        /// </summary>
        private static void RemoveConnectionsInGroup(Connection connectionGroup, List<Connection> result, bool dispose = false)
        {
            if (connectionGroup == null || result == null || result.Count == 0)
            {
                return;
            }

            var groupPath = StringUtils.EnsureTraillingSlash(connectionGroup.GroupMain);

            for (var i = result.Count - 1; i > -1; i--)
            {
                var connection = result[i];
                if (connection.IntelligentCacheAction != IntelligentCacheAction.Delete && connection.GroupMain.StartsWith(connectionGroup.Group) && StringUtils.EnsureTraillingSlash(connection.GroupMain).StartsWith(groupPath))
                {
                    result.Remove(connection);
                    if (dispose)
                    {
                        connection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Offline save, ignored unless offline editing is allowed. A new offline entry keeps its
        /// Add action; others become Edit with update stamps. A multi-group entry's in-memory
        /// copies are replaced by freshly expanded copies.
        /// </summary>
        private static void SaveOfflineEdit(BaseConnectionDataSource connectionDataSource, Connection connection)
        {
            if (OfflineManager.AllowOfflineEdit)
            {
                if (connection.OfflineAction != OfflineAction.Add)
                {
                    connection.UpdatedBy = SecurityManager.CurrentWindowsUserName;
                    connection.UpdateDateTime = DateTime.Now;
                    connection.OfflineAction = OfflineAction.Edit;
                }
                OfflineManager.AddOrUpdate(connection, connectionDataSource);
                OpenedConnectionManager.UpdateConnectionInfo(connection);

                // Handling group multi custom membership
                var multiGroupConnections = ProcessMultiGroups(new[] { connection });

                // More than one result means several groups; the old instances with the ID are
                // removed and disposed first.
                if (multiGroupConnections != null && multiGroupConnections.Length > 1)
                {
                    var found = connections.Where(c => c.ID == connection.ID).ToArray();

                    connections.RemoveAll(c => c.ID == connection.ID);

                    found.ForEach(d => d.Dispose());

                    connections.AddRange(multiGroupConnections);
                }

                // Refresh offline
                ReSortConnections();
                UIManager.FrmMain.LoadAllConnectionView(true);
            }
        }

        /// <summary>
        /// Stores or replaces the weak reference under the lock and returns the entry, so callers
        /// can return the call's result directly.
        /// </summary>
        private static Connection SetConnectionThreadSafe(Dictionary<string, WeakReference> dictionary, string groupName, Connection connection)
        {
            if (dictionary == null)
            {
                return connection;
            }

            lock (dictionary)
            {
                if (dictionary.ContainsKey(groupName))
                {
                    dictionary.Remove(groupName);
                }

                dictionary.Add(groupName, new WeakReference(connection));
            }

            return connection;
        }

        /// <summary>
        /// Recounts from the list. Each entry adds its children to SubConnectionCount and 1 to
        /// ItemCount, then only the first category it matches in the order below. Shared templates
        /// and application tools count only in ItemCount and SubConnectionCount.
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

                    if (IsGroupType(connection, true))
                    {
                        GroupCount++;
                        continue;
                    }

                    if (IsCredentialType(connection, true))
                    {
                        CredentialCount++;
                        continue;
                    }

                    if (IsDataEntryType(connection, true))
                    {
                        DataEntryCount++;
                        continue;
                    }

                    if (IsSessionType(connection, true))
                    {
                        SessionCount++;
                        continue;
                    }

                    if (IsSessionScriptToolType(connection, true))
                    {
                        SessionScriptToolCount++;
                        continue;
                    }

                    if (IsDocumentType(connection, true))
                    {
                        DocumentCount++;
                        continue;
                    }

                    if (IsContactType(connection, true))
                    {
                        ContactCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Uses DefaultSort when set, else SortConnection, then recounts; an exception is logged
        /// and the counts are left as they were.
        /// </summary>
        private static void SortConnections(List<Connection> list)
        {
            Comparison<Connection> comparison = DefaultSort ?? SortConnection;

            try
            {
                list.Sort(comparison);
                SetCounts();
            }
            catch (Exception exception)
            {
                LogManager.LogDebugError(exception);
            }
        }

        /// <summary>
        /// Arms the one-shot timer when the data source supports auto refresh. The interval is in
        /// seconds with a floor of 30: 10 becomes 30000 ms and 120 stays 120000 ms. The handler is
        /// removed before being added, so repeated calls leave one subscription, and the timer is
        /// enabled through ThreadManager.Invoke.
        /// </summary>
        private static void StartRefreshTimer()
        {
            if (!DataSource.IsAutoRefreshSupported)
            {
                return;
            }

            var refresh = DataSource.AutoRefreshInterval;
            if (refresh < 30)
            {
                refresh = 30;
            }

            refreshTimer.Interval = refresh * 1000;
            refreshTimer.Tick -= RefreshTimerOnTick;
            refreshTimer.Tick += RefreshTimerOnTick;
            ThreadManager.Invoke(
                () =>
                {
                    refreshTimer.Enabled = true;
                });
        }

        /// <summary>
        /// Chooses how a close will be logged: an embedded view still open uses the type's embedded
        /// rule, a live external process that is not this process uses the external rule, and
        /// anything else, or an entry excluded from opened sessions, gives None.
        /// </summary>
        private static ConnectionLogCloseMode SupportLogClose(Connection connection, ConnectionResult connectionResult)
        {
            if (connection == null || connectionResult == null || connection.ExludeFromOpenedSession)
            {
                return ConnectionLogCloseMode.None;
            }

            var embedded = connectionResult as EmbededConnectionResult;
            if (embedded != null && !embedded.IsClosed)
            {
                // if embedded and active
                return ConnectionTypeManager.SupportLogCloseEmbedded(connection.ConnectionType, connection.ConnectionSubType);
            }
            try
            {
                // If an embedded tool is attached to another process we want to avoid killing the
                // modern app host if this is an embedded session, RDP metro is an edge case in rev 11
                // since the embedded control is attached to another process, so we should not set 
                // external connection close mode if we are tracking ourself!
                if (connectionResult.Process != null && !BusinessHelper.HasExited(connectionResult.Process) && connectionResult.Process.Id != SystemManager.Process.Id)
                {
                    // if not embedded and active
                    return ConnectionTypeManager.SupportLogCloseExternal(connection.ConnectionType, connection.ConnectionSubType);
                }
            }
            catch (Exception exception)
            {
                LogManager.LogDebugError(exception);
            }
            return ConnectionLogCloseMode.None;
        }

        /// <summary>
        /// Unknown types are returned unchanged; otherwise the type's handler may return a
        /// transformed entry.
        /// </summary>
        private static Connection TransformConnection(Connection connection)
        {
            ConnectionTypeDescriptor connectionTypeHandler = ConnectionTypeManager.Find(connection.ConnectionType, connection.ConnectionSubType);
            if (connectionTypeHandler == null)
            {
                return connection;
            }

            return connectionTypeHandler.TransformBeforeConnect(connection);
        }

        /// <summary>
        /// Returns false only for a non-administrator on an older version. Example: minimal 12.5
        /// against product version 12.0.3 gives 12.0.3 &lt; 12.5, so a warning shows and the
        /// installer, when set, is started. An empty minimal version always passes.
        /// </summary>
        private static bool ValidateMinimalVersion(string versionNumber, string installerPath)
        {
            if (!string.IsNullOrEmpty(versionNumber))
            {
                Version minimalVersion = new Version(versionNumber);
                Version currentVersion = new Version(Application.ProductVersion);
                if (currentVersion < minimalVersion)
                {
                    UIManager.ShowWarningMessage(string.Format(MsgResources.DataSourceVersionCheckFailled, versionNumber, DataSource.Name));
                    if (!string.IsNullOrEmpty(installerPath))
                    {
                        try
                        {
                            // Failure to start the installer is ignored.
                            Process.Start(installerPath);
                        }
                        catch
                        {
                        }
                    }

                    // Administrators may continue on an older version after the warning.
                    if (!SecurityManager.IsAdministrator)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
