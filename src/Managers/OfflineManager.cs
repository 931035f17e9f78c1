/*
 * Keeps an encrypted SQLite cache for each data source so the application can run offline, and
 * later reconciles edits made offline with the live data source. The cache holds serialized
 * connections, security info, settings and a cache version. Writes go through Initialize, which
 * creates the file and applies the ordered upgrade scripts, and then through wrappers that delete
 * and rebuild the file when SQLite reports corruption. A background thread drains queued merge
 * actions in batches. The static version, cacheID and connectionDataSourceInternal fields carry
 * cache state between loading, saving and syncing. Activity logged while offline is written to
 * encrypted files and replayed later by ProcessOfflineData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class OfflineManager
    {
        public static readonly string PERSONAL_VAULT = "PersonalValut";
        public static readonly string PERSONAL_VAULT_CACHEID = "PersonalValutCacheID";

        /// <summary>
        /// Key under which the serialized SecurityInfo is stored in the Properties table. Save
        /// writes it and LoadSecurityPrivate reads it back.
        /// </summary>
        private const string SECURITY_INFO = "SecurityInfo";

        /// <summary>
        /// Merge actions produced by Merge and consumed by ProcessQueue. They are drained either on
        /// the background MergeThread started by the static constructor or synchronously by Close,
        /// which also stops the queue.
        /// </summary>
        private static readonly BlockingQueue<OfflineMergeAction> queue = new BlockingQueue<OfflineMergeAction>();

        /// <summary>
        /// Schema scripts indexed by target version: script i upgrades a file whose DatabaseVersion
        /// is i. Entries may therefore only be appended, never reordered, removed or edited, or
        /// existing files would skip steps or repeat them.
        /// </summary>
        private static readonly List<string> upgradeScripts = new List<string>();

        /// <summary>
        /// Cache identity read from or written to the DatabaseInfo row. It is copied onto the data
        /// source's ConnectionCacheID after loading or syncing, and Clear resets it to Guid.Empty.
        /// </summary>
        private static Guid cacheID;
        /// <summary>
        /// Data source whose offline cache was last preloaded or taken offline. PreloadConnections
        /// uses it to avoid reloading the same source, and GoOnline and the sync steps act on it.
        /// </summary>
        private static BaseConnectionDataSource connectionDataSourceInternal;
        /// <summary>
        /// Sequence number added to offline log file names so that files written in the same second
        /// keep distinct, ordered names. It starts at 1 in each process.
        /// </summary>
        private static int offlineOperationCounter = 1;
        /// <summary>
        /// True while SyncOfflineChanges runs. It blocks re-entry and makes HasOfflineChanges
        /// report false in the meantime.
        /// </summary>
        private static bool syncingOfflineChanges;
        /// <summary>
        /// Cache version blob mirrored from DatabaseInfo.Version. SyncOfflineChanges captures it so
        /// a cancel can restore it.
        /// </summary>
        private static byte[] version;

        /// <summary>
        /// Runs once, on first use of the class. It starts the merge consumer on the thread pool
        /// with the shared queue, then fills upgradeScripts.
        /// </summary>
        static OfflineManager()
        {
            ThreadPool.QueueUserWorkItem(MergeThread, queue);

            InitializeUpgradeScript();
        }

        public delegate void OfflineSaveEventHandler(BaseConnectionDataSource dataSource);

        /// <summary>
        /// Raised at the end of Save, after the security info and DatabaseInfo have been written
        /// for the given data source.
        /// </summary>
        public static event OfflineSaveEventHandler Saving;

        /// <summary>
        /// Export of the offline cache is reported as never allowed.
        /// </summary>
        public static bool AllowExport
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// True only when there is a current data source and the combined OfflineMode grants every
        /// ReadWrite flag.
        /// </summary>
        public static bool AllowOfflineEdit
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }

                return AllowOffline(OfflineMode.ReadWrite);
            }
        }

        public static bool HasOfflineChanges
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }

                // This can happen if we are currently managing changes
                if (syncingOfflineChanges)
                {
                    return false;
                }

                // With no file on disk there can be no pending edits, so the query is skipped.
                if (!OfflineFileExists(ConnectionManager.DataSource))
                {
                    return false;
                }

                if (!AllowOffline(ConnectionManager.DataSource, OfflineMode.Cache))
                {
                    return false;
                }

                // ExecuteScalar is called with rethrow false, so SQLite errors other than
                // corruption come back as null. The catch handles anything else. Every failure
                // path reports no changes.
                try
                {
                    // Rows with an Add, Edit or Delete action are edits not yet pushed. Rows
                    // cached from the server are written with a null action by Add, so they are
                    // not counted.
                    var returnValue = ExecuteScalar<long?>(ConnectionManager.DataSource, ConnectionString(ConnectionManager.DataSource),
                       "select count(*) from Connections where OfflineAction in ('Add', 'Edit', 'Delete');", false);

                    if (!returnValue.HasValue)
                    {
                        return false;
                    }
                    else
                    {
                        return returnValue.Value > 0;
                    }
                }
                catch (Exception)
                {
                }

                return false;
            }
        }

        public static bool IsOffline
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }

                return ConnectionManager.DataSource.IsOffline;
            }
        }

        /// <summary>
        /// True when online, or when offline with ReadWrite granted. A read-only offline session
        /// gives false.
        /// </summary>
        public static bool IsOnlineOrWritableOffline
        {
            get
            {
                return !OfflineManager.IsOffline || OfflineManager.AllowOffline(OfflineMode.ReadWrite);
            }
        }

        /// <summary>
        /// Requires a current data source that allows ReadOnly mode and already has an offline file
        /// on disk.
        /// </summary>
        public static bool IsSupported
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }

                return OfflineModeAvailable(ConnectionManager.DataSource);
            }
        }

        /// <summary>
        /// Return true if the user is currently sync offline changes. Used by the security manager to prevent changes to RDM option.
        /// </summary>
        public static bool IsSyncingChanges
        {
            get { return syncingOfflineChanges; }
        }

        /// <summary>
        /// Intersects the flag sets of the data source, its settings and the user's custom
        /// security, then masks the result with 0x7 or 0 depending on SupportOfflineMode. A flag
        /// survives only if every source grants it, and an unsupported source yields no flags.
        /// Example: if the data source grants ReadOnly and Cache but the settings grant only
        /// ReadOnly, only ReadOnly remains. A current data source is required because it is read
        /// without a null check.
        /// </summary>
        public static OfflineMode OfflineMode
        {
            get
            {
                // Do not put DsSettings when the personal vault is selected
#pragma warning disable 612, 618
                return (OfflineMode)(((int)ConnectionManager.DataSource.OfflineMode) & ((int)ConnectionManager.DataSourceSettings.OfflineMode) & ((int)SecurityManager.CustomSecurity.OfflineMode) & ((ConnectionManager.DataSource.SupportOfflineMode) ? 0x7 : 0x0));
#pragma warning restore 612, 618
            }
        }

        /// <summary>
        /// With Enhanced offline security this returns the stored password hash that
        /// ChangeOfflineSecurity writes. Otherwise it returns an empty secure string.
        /// </summary>
        public static SecureString Password
        {
            get
            {
                if (OptionManager.Options.OfflineSecurity == OfflineSecurity.Enhanced)
                {
                    return OptionManager.Options.OfflinePassword;
                }
                else
                {
                    return StringUtils.EmptySecureString;
                }
            }
        }

        /// <summary>
        /// Writes a copy of the connection to the current data source's cache. The offline action
        /// and original data are taken from the connection and from the existing row.
        /// </summary>
        public static void AddOrUpdate(Connection connection)
        {
            AddOrUpdate(connection, null, true);
        }

        /// <summary>
        /// Same as the overload above for an explicit data source, but the connection is not
        /// cloned. A null data source still falls back to the current one.
        /// </summary>
        public static void AddOrUpdate(Connection connection, BaseConnectionDataSource dataSource)
        {
            AddOrUpdate(connection, dataSource, false);
        }

        /// <summary>
        /// Writes one row as given. "replace into" overwrites any row with the same Id, and the ?
        /// placeholders are bound in array order, so the parameter list must follow the column
        /// list. Does nothing for a null connection or for a data source whose mode lacks Cache.
        /// </summary>
        public static void AddOrUpdate(Connection connection, BaseConnectionDataSource dataSource, bool clone, string offlineAction, string originalData)
        {
            if (connection == null)
            {
                return;
            }

            if (dataSource == null)
            {
                dataSource = ConnectionManager.DataSource;
            }

            if (!AllowOffline(dataSource, OfflineMode.Cache))
            {
                return;
            }

            if (clone)
            {
                connection = connection.Copy(null);
            }

            // Makes sure the file exists and its schema is current before the write.
            Initialize(dataSource);

            var parameters = new[]
            {
                new SQLiteParameter {ParameterName = "@ID", Value = connection.ID},
                new SQLiteParameter {ParameterName = "@Data", Value = SerializeConnection(connection)},
                new SQLiteParameter {ParameterName = "@OriginalData", Value = originalData},
                new SQLiteParameter {ParameterName = "@OfflineAction", Value = offlineAction},
            };

            ExecuteNonQuery(dataSource, ConnectionString(dataSource), "replace into Connections (Id, Data, OriginalData, OfflineAction) values (?, ?, ?, ?);", parameters);
         }

        /// <summary>
        /// Flag test against the combined OfflineMode. Every flag in the requested mode must be
        /// present, so a mode with several flags fails if any one of them is missing.
        /// </summary>
        public static bool AllowOffline(OfflineMode offlineMode = OfflineMode.ReadOnly)
        {
            return ((OfflineMode & offlineMode) == offlineMode);
        }

        public static void ChangeOfflineSecurity(OfflineSecurity offlineSecurity, string offlinePassword, bool promptForPassword)
        {
            UIManager.ShowWaitProgress(MsgResources.ConfiguringOfflineDataSecuritySettings, 500);

            try
            {
                // Capture the connection strings of all data sources since the password might change.
                var dataSources = ConnectionManager.DataSources.Where(ds => OfflineManager.AllowOffline(ds, OfflineMode.Cache)).Select(ds => new { DataSource = ds, ConnectionString = ConnectionString(ds) }).ToList();
                // Only the hash is compared and stored. The connection strings captured above
                // still carry the old passwords, which ChangePassword below uses to open each file
                // before setting its new password.
                offlinePassword = SecurityManager.CreateHash(offlinePassword);

                OptionManager.Options.PromptForOfflineAccess = promptForPassword;

                // Options change only when the security level or the password hash differs.
                // PromptForOfflineAccess is stored either way.
                if (OptionManager.Options.OfflineSecurity != offlineSecurity || offlinePassword != OptionManager.Options.OfflinePassword.FromSecureString())
                {
                    OptionManager.Options.OfflineSecurity = offlineSecurity;
                    // Non-Enhanced security stores an empty password, which matches what the
                    // Password property returns in that case.
                    OptionManager.Options.OfflinePassword = offlineSecurity == OfflineSecurity.Enhanced ? offlinePassword.ToSecureString() : StringUtils.EmptySecureString;
                }

                // Options are saved before the data sources reset their offline passwords, so the
                // reset presumably picks up the new setting.
                OptionManager.SaveOptions(false);

                // All data sources with its offline mode should reset the offline password.
                ConnectionManager.DataSources.ForEach(ds => ds.ResetOfflinePassword());

                // The goal is to update the security on the connections object if any
                dataSources.ForEach(f => SQLiteHelper.ChangePassword(f.ConnectionString, f.DataSource.OfflinePassword));
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
        }

        /// <summary>
        /// Forgets the in-memory cache identity and, by default, the data source's cache ID and
        /// version. The offline file itself is left as it is; ClearOfflineFile is the method that
        /// empties it.
        /// </summary>
        public static void Clear(BaseConnectionDataSource dataSource = null, bool clearDataSourceCache = true)
        {
            if (dataSource == null)
            {
                dataSource = ConnectionManager.DataSource;
            }

            if (!AllowOffline(dataSource, OfflineMode.Cache))
            {
                return;
            }

            version = null;
            cacheID = Guid.Empty;

            if (clearDataSourceCache)
            {
                dataSource.ConnectionCacheID = null;
                dataSource.ConnectionCacheVersion = new byte[8];
            }
        }

        /// <summary>
        /// Empties the file of every data source that allows Cache mode, while a wait indicator is
        /// shown.
        /// </summary>
        public static void ClearAllOfflineFiles()
        {
            UIManager.ShowWaitProgress(MsgResources.ClearingOfflineData, 500);

            try
            {
                ConnectionManager.DataSources.Where(ds => OfflineManager.AllowOffline(ds, OfflineMode.Cache)).ToList().ForEach(ClearOfflineFile);
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
        }

        /// <summary>
        /// Does not check AllowOffline. Initialize creates the file if it is missing before it is
        /// emptied.
        /// </summary>
        public static void ClearOfflineFile(BaseConnectionDataSource dataSource = null)
        {
            if (dataSource == null)
            {
                dataSource = ConnectionManager.DataSource;
            }

            Initialize(dataSource);

            // Drops every cached connection, resets the stored Version, then vacuums to shrink the
            // file. All three statements are passed in a single call.
            ExecuteNonQuery(dataSource, ConnectionString(dataSource), @"delete from Connections;update DatabaseInfo set Version = x'0000000000000000';Vacuum;");
        }

        /// <summary>
        /// Flushes every queued merge action on the calling thread and stops the queue. Because the
        /// queue is stopped, the loop in MergeThread ends as well.
        /// </summary>
        public static void Close()
        {
            try
            {
                UIManager.ShowWaitProgress(MsgResources.SavingOfflineFile, 500);
                ProcessQueue(queue, true);
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
        }

        /// <summary>
        /// Empties the offline file instead of removing it from disk.
        /// </summary>
        public static void Delete(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
            {
                dataSource = ConnectionManager.DataSource;
            }

            ClearOfflineFile(dataSource);
        }

        /// <summary>
        /// Reads the settings snapshot stored by UpdateOffline. Returns null when there is no file,
        /// offline mode is unavailable or nothing was stored. Returns default settings when the
        /// stored text cannot be deserialized.
        /// </summary>
        public static DataSourceSettings GetDataSourceSettings(BaseConnectionDataSource dataSource)
        {
            if (!OfflineManager.OfflineFileExists(dataSource))
            {
                return null;
            }

            if (!OfflineModeAvailable(dataSource))
            {
                return null;
            }

            using (var s = new DebugStopwatch("OfflineManager.GetDataSourceSettings", false, true, 1, null, false))
            {
                Initialize(dataSource);

                var settings = ExecuteScalar<string>(dataSource, ConnectionString(dataSource), @"SELECT Settings FROM DatabaseInfo limit 1;");

                if (string.IsNullOrEmpty(settings))
                {
                    return null;
                }

                try
                {
                    return SerializationManager.LoadObjectFromString<DataSourceSettings>(settings, false);
                }
                catch (Exception ex)
                {
                    LogManager.LogError(ex);

                    return new DataSourceSettings();
                }
            }
        }

        /// <summary>
        /// Reads one value from the Properties table. Without an explicit data source it uses the
        /// preloaded or offline source before the current one. Errors are logged and give null.
        /// </summary>
        public static string GetProperty(string propertyName, BaseConnectionDataSource dataSource = null)
        {
            if (dataSource == null)
            {
                dataSource = connectionDataSourceInternal ?? ConnectionManager.DataSource;
            }

            if (AllowOffline(dataSource, OfflineMode.Cache))
            {
                try
                {
                    var parameters = new []
                    {
                        new SQLiteParameter("@Key", propertyName),
                    };

                    var returnValue = ExecuteScalar<string>(dataSource, ConnectionString(dataSource),
                        "select Value from Properties where Key = ?", parameters, false);

                    return returnValue;
                }
                catch (Exception ex)
                {
                    LogManager.LogDebugError(ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Filters the in-memory connection list, not the offline file.
        /// </summary>
        public static Connection[] GetSecureConnectionGroups()
        {
            return ConnectionManager.Connections.Where(c => c.IsSecureGroup).ToArray();
        }

        /// <summary>
        /// Takes the given data source offline after the enterprise check, the optional offline
        /// password prompt and the data source's own offline validation.
        /// </summary>
        public static void GoOffline(BaseConnectionDataSource connectionDataSource)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            if (connectionDataSource == null)
            {
                return;
            }

            // Recorded before the mode check, so it stays set even when offline mode is refused.
            connectionDataSourceInternal = connectionDataSource;

            if (!AllowOffline(connectionDataSource, OfflineMode.ReadOnly))
            {
                return;
            }

            // Enhanced security with prompting allows three attempts. Each wrong password bumps
            // the counter, and reaching 3 logs off. Example: two wrong entries followed by the
            // right one leave the counter at 2 and break out of the loop. Cancelling the dialog at
            // any point simply returns.
            var counterPassword = 0;
            if (OptionManager.Options.OfflineSecurity == OfflineSecurity.Enhanced && OptionManager.Options.PromptForOfflineAccess)
            {
                using (var form = new FrmOfflinePassword())
                {
                    do
                    {
                        if (form.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                        {
                            return;
                        }

                        // Compared by hash, matching how ChangeOfflineSecurity stored the
                        // password.
                        var regularPassword = SecurityManager.CreateHash(form.Password);
                        if (regularPassword == OptionManager.Options.OfflinePassword.FromSecureString())
                        {
                            break;
                        }

                        counterPassword++;
                    } while (counterPassword < 3);

                    if (counterPassword >= 3)
                    {
                        // Logoff clears the cache state and logs off the data source.
                        Logoff();

                        return;
                    }
                }
            }

            // The finally block refreshes the main form on the UI thread even when validation
            // below returns early. The early returns above this point skip that refresh.
            try
            {
                // Sources that support it check the cached SecurityInfo before the session is
                // marked offline. A failed check leaves the session online.
                if (connectionDataSource.Security.IsOfflinePasswordValidationSupported)
                {
                    // Load the data source security and validate access permission
                    if (!connectionDataSource.Security.ValidateOfflinePassword(LoadSecurityPrivate(connectionDataSource)))
                    {
                        return;
                    }
                }

                connectionDataSource.IsOffline = true;
            }
            finally
            {
                ThreadManager.Invoke(() =>
                {
                    UIManager.FrmMain.RefreshDataSources();
                    UIManager.FrmMain.RefreshView(false);
                });
            }
        }

        /// <summary>
        /// Offers to go offline only when the session is online, offline mode is supported, and a
        /// ping that the source supports fails. Returns true when the user agreed and GoOffline was
        /// called, whether or not that call succeeded.
        /// </summary>
        public static bool GoOfflineFromException()
        {
            if (OfflineManager.IsOffline == false && ConnectionManager.DataSource != null && OfflineManager.IsSupported && ConnectionManager.DataSource.SupportPingOnline && ConnectionManager.DataSource.PingOnline() == false)
            {
                if (UIManager.ShowConfirmationMessage(MsgResources.UnableToConnectGoOffline))
                {
                    OfflineManager.GoOffline(ConnectionManager.DataSource);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Brings the offline data source back online and starts the sync of edits made while
        /// offline.
        /// </summary>
        public static void GoOnline()
        {
            if (connectionDataSourceInternal == null)
            {
                return;
            }

            if (!connectionDataSourceInternal.IsOffline)
            {
                return;
            }

            // The session stays offline and an error is shown when the source cannot be reached.
            if (!DataSourceManager.IsDataSourceOnline(connectionDataSourceInternal))
            {
                UIManager.ShowErrorMessage(MsgResources.TheDataSourceIsOffline, false);
                return;
            }

            // Marked online before syncing, because SyncOfflineChanges returns early if the
            // session is still offline after refreshing connections.
            connectionDataSourceInternal.IsOffline = false;

            // Pending Add, Edit and Delete rows are read before SyncOfflineChanges shows the
            // conflict dialog.
            var offlineEdits = GetOfflineEdits(connectionDataSourceInternal);
            SyncOfflineChanges(offlineEdits);
        }

        /// <summary>
        /// Load offline cached security info
        /// </summary>
        /// <param name="connectionDataSource"></param>
        /// <returns>Return true if the data source has offline security</returns>
        public static bool LoadSecurity(BaseConnectionDataSource connectionDataSource)
        {
            // Reads from the Properties table first, then from the separate encrypted user-info
            // file.
            var securityInfo = LoadSecurityPrivate(connectionDataSource);

            if (securityInfo == null)
            {
                if (OptionManager.Options.IsDebugLevel(DebugLevel.OfflineSecurity))
                {
                    ProfileManager.Log("Not offline security was found, return false");
                }

                return false;
            }

            if (OptionManager.Options.IsDebugLevel(DebugLevel.OfflineSecurity))
            {
                ProfileManager.Log("Offline Security Info");
                ProfileManager.Log(">>>>>>>>>>>>>>>>>>>>>");
                ProfileManager.Log($">   CanAdd: {securityInfo.CanAdd}");
                ProfileManager.Log($">   CanAddCredentials: {securityInfo.CanAddCredentials}");
                ProfileManager.Log($">   CanAddDataEntries: {securityInfo.CanAddDataEntries}");
                ProfileManager.Log($">   CanDelete: {securityInfo.CanDelete}");
                ProfileManager.Log($">   CanDeleteCredentials: {securityInfo.CanDeleteCredentials}");
                ProfileManager.Log($">   CanDeleteDataEntries: {securityInfo.CanDeleteDataEntries}");
                ProfileManager.Log($">   CanEdit: {securityInfo.CanEdit}");
                ProfileManager.Log($">   CanEditCredentials: {securityInfo.CanEditCredentials}");
                ProfileManager.Log($">   CanEditDataEntries: {securityInfo.CanEditDataEntries}");
                ProfileManager.Log($">   GroupInfos:");
                securityInfo.GroupInfos.ForEach(v => ProfileManager.Log($">       {v}"));
                ProfileManager.Log($">   IsAdministrator: {securityInfo.IsAdministrator}");
                ProfileManager.Log($">   OfflineHash: {securityInfo.OfflineHash}");
                ProfileManager.Log($">   OfflineUser: {securityInfo.OfflineUser}");
                ProfileManager.Log($">   SecurityValues:");
                securityInfo.SecurityValues.ForEach(v => ProfileManager.Log($">       {v}"));
                ProfileManager.Log($">   UserInfoID: {securityInfo.UserInfoID}");
                ProfileManager.Log($">   UserOverrideString: {securityInfo.UserOverrideString}");
                ProfileManager.Log(">>>>>>>>>>>>>>>>>>>>>");
            }

            // Applied before the expiration check, so an expired cache still installs its security
            // info before its file is emptied.
            SecurityManager.SetOfflineSecurityInfo(securityInfo);

            // The expiration is written by Save, and a missing value never expires. Example: a
            // cache saved with a 7-day setting and loaded on day 8 is emptied, and the method
            // returns false.
            var expiration = GetExpiration(connectionDataSource);
            if (expiration.HasValue && expiration.Value < DateTime.Now)
            {
                OfflineManager.ClearOfflineFile(connectionDataSource);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Each Log method here records activity only when the current session allows ReadOnly
        /// offline mode. It writes an encrypted file that ProcessOfflineData later replays through
        /// LogManager.
        /// </summary>
        public static void LogConnectionClosed(LogManager.LogConnectionClosedInfo logConnectionClosedInfo)
        {
            if (!AllowOffline(OfflineMode.ReadOnly))
            {
                return;
            }

            var offlineData = ToOfflineData(logConnectionClosedInfo);

            SaveOfflineData(offlineData);
        }

        /// <summary>
        /// The generic information entry is built from its parts because no info object is passed
        /// in.
        /// </summary>
        public static void LogConnectionInformation(Connection connection, string dataSourceID, string message)
        {
            if (!AllowOffline(OfflineMode.ReadOnly))
            {
                return;
            }

            var offlineData = ToOfflineData(LogConnectionInfoType.ConnectionInformation, connection, dataSourceID, message);

            SaveOfflineData(offlineData);
        }

        public static void LogConnectionOpened(LogManager.LogConnectionOpenedInfo logConnectionOpenedInfo)
        {
            if (!AllowOffline(OfflineMode.ReadOnly))
            {
                return;
            }

            var offlineData = ToOfflineData(logConnectionOpenedInfo);

            SaveOfflineData(offlineData);
        }

        public static void LogCredentialsSentToPlugin(LogManager.LogCredentialsSentToPluginInfo logCredentialsSentToPluginInfo)
        {
            if (!AllowOffline(OfflineMode.ReadOnly))
            {
                return;
            }

            var offlineData = ToOfflineData(logCredentialsSentToPluginInfo);

            SaveOfflineData(offlineData);
        }

        public static void LogMacroScriptToolExecution(LogManager.LogMacroScriptToolExecutionInfo logMacroScriptToolExecutionInfo)
        {
            if (!AllowOffline(OfflineMode.ReadOnly))
            {
                return;
            }

            var offlineData = ToOfflineData(logMacroScriptToolExecutionInfo);

            SaveOfflineData(offlineData);
        }

        public static void LogVPNClosed(LogManager.LogVPNClosedInfo logVpnClosedInfo)
        {
            if (!AllowOffline(OfflineMode.ReadOnly))
            {
                return;
            }

            var offlineData = ToOfflineData(logVpnClosedInfo);

            SaveOfflineData(offlineData);
        }

        public static void LogVPNOpened(LogManager.LogVPNOpenedInfo logVpnOpenedInfo)
        {
            if (!AllowOffline(OfflineMode.ReadOnly))
            {
                return;
            }

            var offlineData = ToOfflineData(logVpnOpenedInfo);

            SaveOfflineData(offlineData);
        }

        /// <summary>
        /// Queues a copy for the background writer, so the caller may keep using or disposing its
        /// own connection. ProcessQueue disposes the copy after writing it.
        /// </summary>
        public static void Merge(Connection connection, BaseConnectionDataSource dataSource = null)
        {
            if (connection == null)
            {
                return;
            }

            if (dataSource == null)
            {
                dataSource = ConnectionManager.DataSource;
            }

            if (!AllowOffline(dataSource, OfflineMode.Cache))
            {
                return;
            }

            connection = connection.Copy(null);

            var dataSourceCopy = dataSource;
            var offlineMergeAction = new OfflineMergeAction { Connection = connection, DataSource = dataSourceCopy };
            queue.Enqueue(offlineMergeAction);
        }

        public static bool OfflineFileExists(BaseConnectionDataSource connectionDataSource)
        {
            return System.IO.File.Exists(OfflineFileName(connectionDataSource));
        }

        public static string OfflineFileName(BaseConnectionDataSource dataSource)
        {
            return FileManager.GetOfflineFileName(dataSource);
        }

        /// <summary>
        /// Zero when the data source does not allow Cache mode, whether or not a file exists.
        /// </summary>
        public static long OfflineFileSize(BaseConnectionDataSource dataSource)
        {
            if (!AllowOffline(dataSource, OfflineMode.Cache))
            {
                return 0;
            }

            return FileUtils.GetFileSize(OfflineFileName(dataSource));
        }

        /// <summary>
        /// Offline mode is available only when ReadOnly is allowed and an offline file already
        /// exists.
        /// </summary>
        public static bool OfflineModeAvailable(BaseConnectionDataSource connectionDataSource)
        {
            if (!AllowOffline(connectionDataSource, OfflineMode.ReadOnly))
            {
                return false;
            }

            return OfflineFileExists(connectionDataSource);
        }

        /// <summary>
        /// Loads the cached connections of a data source once, restoring its cache version and ID
        /// from the file. Any refusal or missing file gives an empty list.
        /// </summary>
        public static IEnumerable<Connection> PreloadConnections(BaseConnectionDataSource dataSource)
        {
            // Already preloaded: returning nothing prevents the same cache from being loaded
            // twice. Reset clears this marker.
            if (connectionDataSourceInternal == dataSource)
            {
                return new Connection[0];
            }

            // Recorded before the checks below, so a failed preload still counts as done for this
            // source.
            connectionDataSourceInternal = dataSource;

            if (!OfflineFileExists(dataSource))
            {
                return new Connection[0];
            }

            if (!AllowOffline(dataSource, OfflineMode.Cache))
            {
                return new Connection[0];
            }

            // Resets the static version and cacheID so values from another source cannot carry
            // over to this one.
            Clear(dataSource);

            // Without offline security info nothing is loaded.
            if (!SecurityManager.LoadOfflineSecurity())
            {
                return new Connection[0];
            }

            Initialize(dataSource);

            var connections = LoadConnectionsFromOfflineFile(dataSource);

            // version and cacheID were just filled from DatabaseInfo by
            // LoadConnectionsFromOfflineFile. If the file had no row, they keep the values Clear
            // set.
            dataSource.ConnectionCacheVersion = version;
            dataSource.ConnectionCacheID = cacheID.ToString();

            return connections;
        }

        /// <summary>
        /// Replays every pending offline log file through LogManager. A file that fails is logged
        /// and deleted so it is not retried. Files that succeed are deleted by ProcessOfflineFile.
        /// </summary>
        public static void ProcessOfflineData()
        {
            if (!AllowOffline(OfflineMode.ReadOnly))
            {
                return;
            }

            var fileNames = FileManager.GetOfflineDataFileNames();

            foreach (var file in fileNames)
            {
                try
                {
                    ProcessOfflineFile(file);
                }
                catch (Exception e)
                {
                    LogManager.LogSilentError(e, true);

                    System.IO.File.Delete(file);
                }
            }
        }

        public static void RemoveConnection(Connection connection, BaseConnectionDataSource dataSource = null)
        {
            Remove(connection, dataSource);
        }

        /// <summary>
        /// Reset the offline cache of the connection data source.
        /// </summary>
        public static void Reset()
        {
            // Clearing the marker lets the next PreloadConnections call load even the same data
            // source again.
            connectionDataSourceInternal = null;
        }

        /// <summary>
        /// Refreshes the cache metadata of an existing offline file: the security info, cache
        /// identity, expiration and settings. It then raises Saving.
        /// </summary>
        public static void Save(BaseConnectionDataSource dataSource)
        {
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                return;
            }

            if (!AllowOffline(dataSource, OfflineMode.Cache))
            {
                return;
            }

            using (new DebugStopwatch("OfflineManager.Save", false, true, 2, null, false))
            {
                // Save only refreshes an existing file; it never creates one.
                if (!OfflineFileExists(dataSource))
                {
                    return;
                }

                Initialize(dataSource);

                // The current security info is stored together with the user's connection
                // overrides so LoadSecurity can restore both offline.
                var securityInfo = SecurityManager.GetOfflineSecurityInfo();
                securityInfo.UserOverrideString = ConnectionOverrideManager.ConnectionUserOverridesSaverString.ToString();

                SetProperty(SECURITY_INFO, SerializationManager.SaveObjectToString(securityInfo), dataSource);

                // A setting below 1 means one year. Example: 0 days gives now plus one year, and
                // 14 gives now plus 14 days.
                var defaultExpirationInDay = ConnectionManager.DataSourceSettings.OfflineModeExpiration;

                var expiration = defaultExpirationInDay >= 1 ? DateTime.Now.AddDays(defaultExpirationInDay) : DateTime.Now.AddYears(1);

                // Copies the data source's cache ID and version, the expiration and the current
                // settings into DatabaseInfo and into the static fields.
                UpdateOffline(dataSource, dataSource.ConnectionCacheID, dataSource.ConnectionCacheVersion, expiration);

                if (Saving != null)
                {
                    Saving(dataSource);
                }
            }
        }

        /// <summary>
        /// Stores one value in the Properties table. It uses the same data source fallback as
        /// GetProperty and logs errors instead of throwing.
        /// </summary>
        public static void SetProperty(string propertyName, string value, BaseConnectionDataSource dataSource = null)
        {
            if (dataSource == null)
            {
                dataSource = connectionDataSourceInternal ?? ConnectionManager.DataSource;
            }

            if (AllowOffline(dataSource, OfflineMode.Cache))
            {
                try
                {
                    // A null value is stored as an empty string because Value is declared NOT NULL
                    // in the Properties table.
                    var parameters = new[]
                    {
                        new SQLiteParameter("@Key", propertyName),
                        new SQLiteParameter("@Value", value ?? string.Empty),
                    };

                    // "replace into" overwrites the existing value for the same Key.
                    ExecuteNonQuery(dataSource, ConnectionString(dataSource),
                        "replace into Properties (Key, Value) values (?, ?);", parameters);
                }
                catch (Exception ex)
                {
                    LogManager.LogDebugError(ex);
                }
            }
        }

        /// <summary>
        /// Returns the pending edits from the cache in deserialized form, with null results
        /// dropped. Read errors are logged and give an empty list.
        /// </summary>
        internal static List<Connection> GetOfflineEdits(BaseConnectionDataSource dataSource)
        {
            using (new DebugStopwatch("GetOfflineEdits", false, 0))
            {
                using (var connection = new SQLiteConnection(ConnectionString(dataSource)))
                {
                    try
                    {
                        var sqliteDataReader = ExecuteReader(dataSource, connection,
                            "select Id, Data from Connections where OfflineAction in ('Add', 'Edit', 'Delete');", null);

                        // A null reader means the file was found corrupt and passed to
                        // HandleMalformed, so there is nothing to return.
                        if (sqliteDataReader == null)
                        {
                            return new List<Connection>();
                        }

                        var cs = new List<DatabaseConnectionInformation>();
                        while (sqliteDataReader.Read())
                        {
                            cs.Add(new DatabaseConnectionInformation
                            {
                                ConnectionID = sqliteDataReader.GetGuid(0),
                                Data = sqliteDataReader.GetString(1)
                            });
                        }

                        // Id is read with GetGuid because the column is declared guid and is
                        // written from connection.ID.
                        return DatabaseConnectionInformation.DeserializeData(cs).Where(c => c != null).ToList();
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogDebugError(ex);

                        return new List<Connection>();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the conflict dialog for edits made offline and applies the user's choices to the
        /// live data source. Returns false when the user cancels, which leaves or puts the session
        /// offline and restores the earlier cache version. Returns true in every other case,
        /// including when there is nothing to sync. A cancel with showGoOffline that fails to go
        /// offline throws UserCancelConnectionException.
        /// </summary>
        internal static bool SyncOfflineChanges(List<Connection> offlineEdits, bool showGoOffline = false)
        {
            if (offlineEdits == null)
            {
                return true;
            }

            // This can happen if the user try to change another data source while the sync dialog is already opened.  We do not want to open another sync dialog
            if (syncingOfflineChanges)
            {
                return true;
            }

            // Without edit permission, or with nothing pending, only the main form is refreshed.
            if (!OfflineManager.AllowOfflineEdit || offlineEdits.Count <= 0)
            {
                // I do not put it before the check of offlineEdits since this function is call multiple time and it refresh the treeview
                // this cause the treeview to scroll to the top on every call
                if (UIManager.FrmMain != null)
                {
                    UIManager.FrmMain.RefreshDataSources();
                    // We need to refresh EMB, these quick filters are not refreshed in the UIManager.FrmMain.RefreshDataSources()
                    UIManager.FrmMain.RefreshView(true);
                }

                return true;
            }

            if (connectionDataSourceInternal == null)
            {
                connectionDataSourceInternal = ConnectionManager.DataSource;

                LogManager.LogError("connectionDataSourceInternal was null while in OfflineManager.SyncOfflineChanges");
            }

            // Set before any dialog or refresh so nested calls return at once. The finally block
            // clears it.
            syncingOfflineChanges = true;
            var refresh = true;
            try
            {
                // Each edit is paired with its pre-edit data from the cache. Add rows get null.
                var changes = offlineEdits.Select(c => new ConnectionSync()
                {
                    Offline = c,
                    OriginalXml = GetOriginalData(c, connectionDataSourceInternal)
                }).ToList();

                // Captured before refreshing, so a cancel can restore the version the cache had
                // before the refresh.
                var rollbackVersion = OfflineManager.version;

                // With showGoOffline the connections are not refreshed here.
                if (!showGoOffline)
                {
                    ConnectionManager.RefreshConnections();
                }

                // If the source is still offline after the refresh there is nothing to sync
                // against, so success is reported. The finally block still refreshes the view.
                if (IsOffline)
                {
                    return true;
                }

                var connections = ConnectionManager.Connections;
                // Each change gets the live connection with the same ID, or null when no live
                // connection has that ID.
                changes.Where(c => c.Offline != null).ForEach(c => c.Live = connections.FirstOrDefault(l => l.ID == c.Offline.ID));

                using (var form = new FrmSyncOfflineChanges(changes))
                {
                    form.ShowGoOffline = showGoOffline;

                    if (form.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    {
                        // Cancel with the go-offline option: try to go offline. If the session is
                        // still not offline, abort with UserCancelConnectionException. Otherwise
                        // restore the version and return false.
                        if (showGoOffline)
                        {
                            GoOffline(connectionDataSourceInternal);
                            if (!IsOffline)
                            {
                                throw new UserCancelConnectionException();
                            }

                            RollbackVersion(rollbackVersion, connectionDataSourceInternal);

                            // Out of security, cancel the import since the user did not click yes on all the conflict resolution screen.
                            return false;
                        }
                        else
                        {
                            // Plain cancel: the source is marked offline and the edits are written
                            // back to the cache so none are lost.
                            if (connectionDataSourceInternal != null)
                            {
                                connectionDataSourceInternal.IsOffline = true;
                            }
                            ReApplyToOffline(changes);
                            RollbackVersion(rollbackVersion, connectionDataSourceInternal);

                            return false;
                        }
                    }
                    else
                    {
                        // Accepted changes are pushed to the live source first, then rejected ones
                        // are undone. Failures in either step are counted but do not stop the
                        // remaining changes.
                        var errorCount = ProcessAccepts(changes);
                        errorCount += ProcessRejects(changes);

                        if (errorCount > 0)
                        {
                            UIManager.ShowErrorMessage(String.Format(MsgResources.XOfflineEditsFailedToSyncViewTheApplicationLogForMoreInformation, errorCount), false);
                        }
                    }
                }

                // When offline mode is not allowed for the source there is no cache identity to
                // copy.
                if (!AllowOffline(connectionDataSourceInternal, OfflineMode.ReadOnly))
                {
                    return true;
                }

                if (connectionDataSourceInternal != null)
                {
                    // Only values that are set replace the data source's cache state; a null
                    // version or an empty ID leaves the current one.
                    if (version != null)
                    {
                        connectionDataSourceInternal.ConnectionCacheVersion = version;
                    }

                    if (cacheID != Guid.Empty)
                    {
                        connectionDataSourceInternal.ConnectionCacheID = cacheID.ToString();
                    }
                }

                return true;
            }
            catch (UserCancelConnectionException)
            {
                // A cancelled connection clears the in-memory cache state of the current data
                // source before the exception goes back to the caller.
                Clear();
                // The view refresh in finally is skipped for a cancel; the data source list is
                // still refreshed.
                refresh = false;

                throw;
            }
            finally
            {
                if (UIManager.FrmMain != null)
                {
                    UIManager.FrmMain.RefreshDataSources();
                    if (refresh)
                    {
                        UIManager.FrmMain.RefreshView(true);
                    }
                }

                syncingOfflineChanges = false;
            }
        }

        /// <summary>
        /// Writes a batch of connections in one transaction through one prepared command whose
        /// parameter values are swapped for each row. Any failure rolls back the whole batch and is
        /// only logged.
        /// </summary>
        private static void Add(List<Connection> connections, BaseConnectionDataSource dataSource)
        {
            if (connections == null || !connections.Any())
            {
                return;
            }

            if (dataSource == null)
            {
                dataSource = ConnectionManager.DataSource;
            }

            if (!AllowOffline(dataSource, OfflineMode.Cache))
            {
                return;
            }

            Initialize(dataSource);

            var idParameter = new SQLiteParameter { ParameterName = "@Id", Value = connections.First().ID };
            // The type is fixed to String because the value is reassigned for every row.
            var dataParameter = new SQLiteParameter { ParameterName = "@Data", DbType = DbType.String };
            var offlineActionParameter = new SQLiteParameter { ParameterName = "@OfflineAction", Value = String.Empty };

            var parameters = new[] { idParameter, dataParameter, offlineActionParameter };

            using (var dbConnection = new SQLiteConnection(ConnectionString(dataSource)))
            {
                SQLiteTransaction transaction = null;

                try
                {
                    dbConnection.Open();

                    transaction = dbConnection.BeginTransaction();

                    var command = new SQLiteCommand(dbConnection);
                    // OriginalData is not listed. Because "replace into" deletes a conflicting row
                    // before inserting, an existing row's OriginalData becomes null here.
                    command.CommandText = @"replace into Connections (Id, Data, OfflineAction) values (?, ?, ?);";

                    command.Parameters.AddRange(parameters);

                    SQLiteHelper.PrepareDbCommand(command);

                    command.Prepare();

                    connections.ForEach(c =>
                    {
                        idParameter.Value = c.ID;
                        dataParameter.Value = SerializeConnection(c);
                        // Connections without an offline action get null, which keeps them out of
                        // the pending-edit queries.
                        offlineActionParameter.Value = c.ShouldSerializeOfflineAction() ? c.OfflineAction.ToString() : null;

                        command.ExecuteNonQuery();
                    });

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }

                    LogManager.LogDebugError(ex);
                }
            }
        }

        /// <summary>
        /// Takes the action from the connection and the pre-edit data from the existing row before
        /// writing. Example: a cached row holds A with no OriginalData; saving edit B stores Data B
        /// with OriginalData A. A second edit C reads IfNull(A, B) = A, so the original stays A.
        /// </summary>
        private static void AddOrUpdate(Connection connection, BaseConnectionDataSource dataSource, bool clone)
        {
#pragma warning disable 612, 618
            var offlineAction = connection.ShouldSerializeOfflineAction() ? connection.OfflineAction.ToString() : null;
#pragma warning restore 612, 618
            var originalData = GetOriginalData(connection, dataSource);

            AddOrUpdate(connection, dataSource, clone, offlineAction, originalData);
        }

        /// <summary>
        /// For the current data source, or when none is given, the combined mode including settings
        /// and user security decides. For any other data source only its own OfflineMode flags
        /// count.
        /// </summary>
        private static bool AllowOffline(BaseConnectionDataSource dataSource, OfflineMode offlineMode = OfflineMode.Cache)
        {
            // Decided before the null substitution below, so a null argument always takes the
            // combined-mode path.
            var useSecurity = dataSource == null || dataSource == ConnectionManager.DataSource;

            if (dataSource == null)
            {
                dataSource = connectionDataSourceInternal;
            }

            // If we manage the current datasource do not put their offline mode to take in account global datasource setting
            if (useSecurity)
            {
                return AllowOffline(offlineMode);
            }

            return ((dataSource.OfflineMode & offlineMode) == offlineMode);
        }

        /// <summary>
        /// Built fresh on every call from the file path and the data source's current offline
        /// password. This is why ChangeOfflineSecurity captures the strings before the password
        /// changes. DateTimes are read and written as UTC.
        /// </summary>
        private static string ConnectionString(BaseConnectionDataSource dataSource)
        {
            var connectionString = new SQLiteConnectionStringBuilder(string.Empty)
            {
                DataSource = OfflineFileName(dataSource),
                DateTimeKind = DateTimeKind.Utc,
            };

            connectionString.Password = dataSource.OfflinePassword.FromSecureString();
            // Pooling keeps up to 20 connections open per connection string for reuse. Those
            // pooled handles are what HandleMalformed tries to release before deleting the file.
            return connectionString.ConnectionString + ";Pooling=True;Max Pool Size=20;";
        }

        /// <summary>
        /// Corruption is handled by deleting and rebuilding the file and is never rethrown. Other
        /// SQLite errors are rethrown only when rethrow is true; otherwise the statement simply has
        /// no effect.
        /// </summary>
        private static void ExecuteNonQuery(BaseConnectionDataSource dataSource, string connectionString, string sql, SQLiteParameter[] parameters, bool rethrow = false)
        {
            try
            {
                SQLiteHelper.ExecuteNonQuery(connectionString, sql, parameters, true);
            }
            catch (SQLiteException sqliteEx)
            {
                if (!HandleMalformed(dataSource, sqliteEx))
                {
                    if (rethrow)
                    {
                        throw;
                    }
                }
            }
        }

        private static void ExecuteNonQuery(BaseConnectionDataSource dataSource, string connectionString, string sql, bool rethrow = false)
        {
            ExecuteNonQuery(dataSource, connectionString, sql, null, rethrow);
        }

        /// <summary>
        /// Any SQLite error other than corruption is always rethrown, and corruption gives null,
        /// which callers must check. The reader uses the caller's connection, so the caller
        /// disposes of both.
        /// </summary>
        private static SQLiteDataReader ExecuteReader(BaseConnectionDataSource dataSource, SQLiteConnection connection, string sql, SQLiteParameter[] parameters)
        {
            try
            {
                return SQLiteHelper.ExecuteReader(connection, sql, parameters);
            }
            catch (SQLiteException sqliteEx)
            {
                if (!HandleMalformed(dataSource, sqliteEx))
                {
                    throw;
                }
            }

            return null;
        }

        private static T ExecuteScalar<T>(BaseConnectionDataSource dataSource, string connectionString, string sql, bool rethrow = false)
        {
            return ExecuteScalar<T>(dataSource, connectionString, sql, null, rethrow);
        }

        /// <summary>
        /// Returns default(T) when an error is swallowed, so callers cannot tell a failure from a
        /// null or zero result.
        /// </summary>
        private static T ExecuteScalar<T>(BaseConnectionDataSource dataSource, string connectionString, string sql, SQLiteParameter[] parameters, bool rethrow = false)
        {
            try
            {
                return SQLiteHelper.ExecuteScalar<T>(connectionString, sql, parameters, true);
            }
            catch (SQLiteException sqliteEx)
            {
                if (!HandleMalformed(dataSource, sqliteEx))
                {
                    if (rethrow)
                    {
                        throw;
                    }
                }
            }

            return default(T);
        }

        /// <summary>
        /// Null when Cache mode is not allowed, when nothing is stored, or when the read fails.
        /// </summary>
        private static DateTime? GetExpiration(BaseConnectionDataSource dataSource = null)
        {
            if (dataSource == null)
            {
                dataSource = connectionDataSourceInternal;
            }

            if (AllowOffline(dataSource, OfflineMode.Cache))
            {
                try
                {
                    var returnValue = ExecuteScalar<DateTime?>(dataSource, ConnectionString(dataSource), "select Expiration from DatabaseInfo;");

                    return returnValue;
                }
                catch (Exception ex)
                {
                    LogManager.LogDebugError(ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the pre-edit connection from its stored data. Returns null when there is none,
        /// as for an Add.
        /// </summary>
        private static Connection GetOriginalConnection(Connection connection, BaseConnectionDataSource dataSource)
        {
            var originalData = GetOriginalData(connection, dataSource);

            if (string.IsNullOrEmpty(originalData))
            {
                return null;
            }

            DatabaseConnectionInformation d;

            d = new DatabaseConnectionInformation { Data = originalData };

            d.DeserializeData(false);

            return d.Connection;
        }

        private static string GetOriginalData(Connection connection, BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
            {
                dataSource = ConnectionManager.DataSource;
            }

            if (connection == null)
            {
                return null;
            }

#pragma warning disable 612, 618
            // An added connection has no earlier version to keep.
            if (connection.OfflineAction == OfflineAction.Add)
            {
                return null;
            }
#pragma warning restore 612, 618

            if (!AllowOffline(dataSource, OfflineMode.Cache))
            {
                return null;
            }

            var parameters = new[]
            {
                    new SQLiteParameter {ParameterName = "@ID", Value = connection.ID},
                };

            // OriginalData holds the snapshot from before the first offline edit. Until one
            // exists, the current Data counts as the original.
            return ExecuteScalar<string>(dataSource, ConnectionString(dataSource), "select IfNull(OriginalData, Data) from Connections where ID = ?", parameters);
        }

        /// <summary>
        /// Handles only SQLite corruption. It releases file handles, deletes the file and rebuilds
        /// an empty schema, or schedules deletion at the next start when the file stays locked.
        /// Returns true for every corruption, whether or not the file could be deleted, so callers
        /// treat the error as handled.
        /// </summary>
        private static bool HandleMalformed(BaseConnectionDataSource dataSource, SQLiteException ex)
        {
            if (ex.ResultCode != SQLiteErrorCode.Corrupt)
            {
                return false;
            }

            // Collecting and running finalizers releases SQLite objects not yet disposed, which
            // can otherwise keep the file open.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            var offlineFileName = OfflineFileName(dataSource);
            LogManager.LogInfo($"Offline file - Database disk image is malformed, trying to delete the file: {offlineFileName}");

            // Up to 20 attempts, each after a 100 ms pause, about two seconds in all.
            var tryCount = 20;
            var fileDeleted = false;
            while (tryCount > 0)
            {
                try
                {
                    // Let some room for the system to close the handles
                    Thread.Sleep(100);

                    File.Delete(offlineFileName);
                    LogManager.LogInfo($"Offline file - file has been deleted, will now recreate the file from scratch");
                    // Ends the loop after a successful delete.
                    tryCount = 0;
                    fileDeleted = true;

                    // force rebuilds the schema even though the data source is still marked
                    // initialized from before.
                    Initialize(dataSource, true);
                }
                catch (IOException)
                {
                    LogManager.LogInfo($"Offline file - file is locked");
                    tryCount--;
                }
            }

            if (!fileDeleted)
            {
                // Still locked after every attempt: the path is queued for deletion at the next
                // start-up.
                OptionManager.Options.DeleteOnStartUp.Add(offlineFileName);
                OptionManager.SaveOptions(false);
            }

            return true;
        }

        /// <summary>
        /// Creates the offline file when it is missing and brings its schema up to date, once per
        /// data source object. The flag is tested outside the lock and again inside it, so
        /// concurrent callers such as the merge thread run the setup only once.
        /// </summary>
        private static void Initialize(BaseConnectionDataSource dataSource, bool force = false)
        {
            if (!force && dataSource.IsOfflineInitialized)
            {
                return;
            }

            try
            {
                lock (dataSource)
                {
                    if (!force && dataSource.IsOfflineInitialized)
                    {
                        return;
                    }

                    if (!OfflineManager.OfflineFileExists(dataSource))
                    {
                        InitializeDatabase(dataSource);
                    }

                    // Runs for existing files too, so a file written with fewer scripts receives
                    // the newer ones.
                    Upgrade(dataSource);

                    dataSource.IsOfflineInitialized = true;
                }

            }
            catch (SQLiteException sqliteEx)
            {
                if (!HandleMalformed(dataSource, sqliteEx))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Creates a new, password-protected database file and sets the schema version Upgrade
        /// starts from.
        /// </summary>
        private static void InitializeDatabase(BaseConnectionDataSource dataSource)
        {
            var offlineFileName = OfflineFileName(dataSource);
            var connectionString = ConnectionString(dataSource);

            // Returns early when SQLiteHelper reports that the database already exists.
            if (SQLiteHelper.DatabaseExists(offlineFileName, connectionString))
            {
                return;
            }

            bool fileExist = File.Exists(offlineFileName);
            if (!fileExist)
            {
                SQLiteConnection.CreateFile(offlineFileName);
            }

            // Needed to set the password on non existing database.
            SQLiteHelper.SetPassword(connectionString);

            // Version 0 makes Upgrade run every script. For a pre-existing file it is replaced by
            // the stored DatabaseVersion when that can be read.
            dataSource.OfflineVersion = 0;

            try
            {
                if (fileExist)
                {
                    // This local version shadows the static cache version field, which is not
                    // changed here.
                    var version = ExecuteScalar<int?>(dataSource, connectionString, "select DatabaseVersion from DatabaseInfo;");

                    if (version != null)
                    {
                        dataSource.OfflineVersion = version.Value;
                    }
                }
            }
            catch
            {
                // DO not worry if we cannot retrieve the version
            }
        }

        /// <summary>
        /// Called once from the static constructor. The list position of each script is its schema
        /// version.
        /// </summary>
        private static void InitializeUpgradeScript()
        {
            // Script 0 creates DatabaseInfo with its single row at version 1. Upgrade overwrites
            // DatabaseVersion after the remaining scripts run.
            upgradeScripts.Add("CREATE TABLE IF NOT EXISTS DatabaseInfo (DatabaseVersion int, CacheID Guid, Version BLOB, PRIMARY KEY (DatabaseVersion));\r\nINSERT INTO DatabaseInfo (DatabaseVersion) VALUES (1);");

            upgradeScripts.Add("CREATE TABLE IF NOT EXISTS Connections (\r\n    Id guid NOT NULL, \r\n    Data TEXT NOT NULL,\r\n    PRIMARY KEY (ID)\r\n);");

            upgradeScripts.Add(@"ALTER TABLE DatabaseInfo add Expiration datetime;");

            upgradeScripts.Add(@"ALTER TABLE Connections add OfflineAction varchar NULL;");
            upgradeScripts.Add(@"create index IX_Connections_OfflineAction on Connections(OfflineAction);");
            upgradeScripts.Add(@"PRAGMA auto_vacuum = FULL;");
            upgradeScripts.Add(@"ALTER TABLE DatabaseInfo add Settings varchar NULL;");
            upgradeScripts.Add(@"ALTER TABLE Connections add OriginalData TEXT NULL;");
            // Key-value table used by GetProperty and SetProperty, for example for the serialized
            // security info.
            upgradeScripts.Add("CREATE TABLE IF NOT EXISTS Properties (\r\n    Key varchar(20) NOT NULL, \r\n    Value TEXT NOT NULL,\r\n    PRIMARY KEY (Key)\r\n);");
        }

        /// <summary>
        /// Reads every cached connection that is not marked for deletion and sets the static
        /// version and cacheID from DatabaseInfo. Errors are logged and give an empty list.
        /// </summary>
        private static IEnumerable<Connection> LoadConnectionsFromOfflineFile(BaseConnectionDataSource dataSource)
        {
            using (var s = new DebugStopwatch("LoadConnectionsFromOfflineFile", true, true, 2, null, false))
            {
                using (var s2 = new DebugStopwatch("ReadFromOffline", false, false, 3, s, false))
                {
                    using (var connection = new SQLiteConnection(ConnectionString(dataSource)))
                    {
                        try
                        {
                            // s2 times only the database read; it is paused before
                            // deserialization.
                            s2.Run(false);

                            // Two statements run in one command. The first result set holds the
                            // connections, and the second, reached through NextResult, holds the
                            // DatabaseInfo row.
                            var reader = ExecuteReader(dataSource, connection, @"select Data from Connections where OfflineAction is null or OfflineAction <> 'Delete';" + "select Version, CacheID from DatabaseInfo;", null);

                            if (reader == null)
                            {
                                return new List<Connection>();
                            }

                            var baseConnections = new List<DatabaseConnectionInformation>();
                            while (reader.Read())
                            {
                                baseConnections.Add(new DatabaseConnectionInformation { Data = reader.GetString(0) });
                            }

                            if (reader.NextResult())
                            {
                                while (reader.Read())
                                {
                                    object version = reader.GetValue(0);
                                    // Anything other than a blob is treated as no version.
                                    if (version == DBNull.Value || !(version is byte[]))
                                    {
                                        version = null;
                                    }

                                    // Both values go into the static fields that
                                    // PreloadConnections copies onto the data source.
                                    OfflineManager.version = (byte[])version;
                                    if (reader.IsDBNull(1))
                                    {
                                        cacheID = Guid.Empty;
                                    }
                                    else
                                    {
                                        cacheID = reader.GetGuid(1);
                                    }
                                }
                            }

                            s2.Pause();

                            return DatabaseConnectionInformation.DeserializeData(baseConnections);
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogDebugError(ex);

                            return new List<Connection>();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the cached SecurityInfo for a data source and strips the permissions that offline
        /// sessions never get. Returns null when none is found or loading fails.
        /// </summary>
        private static SecurityInfo LoadSecurityPrivate(BaseConnectionDataSource connectionDataSource)
        {
            try
            {
                var propertySecurity = GetProperty(SECURITY_INFO, connectionDataSource);
                var securityInfo = SerializationManager.LoadObjectFromString<SecurityInfo>(propertySecurity, false);

                var cachedSecurityInfo = FileManager.GetOfflineUserInfoFileName(connectionDataSource);

                // Once the property holds security info, the separate encrypted file is deleted,
                // so the property is used from then on.
                if (securityInfo != null)
                {
                    if (File.Exists(cachedSecurityInfo))
                    {
                        File.Delete(cachedSecurityInfo);
                    }

                    // Offline sessions never allow drag and drop or import, whatever the cached
                    // permissions say.
                    if (securityInfo.CustomSecurity != null)
                    {
                        securityInfo.CustomSecurity.AllowDragAndDrop = false;
                        securityInfo.CustomSecurity.CanImport = false;
                    }
                    return securityInfo;
                }

                // Fallback: the encrypted per-user file, with the same restrictions applied.
                if (!File.Exists(cachedSecurityInfo))
                {
                    return null;
                }

                securityInfo = SecurityManager.LoadObjectFromEncryptedFile<SecurityInfo>(cachedSecurityInfo, false, null);
                if (securityInfo == null)
                {
                    return null;
                }

                if (securityInfo.CustomSecurity != null)
                {
                    securityInfo.CustomSecurity.AllowDragAndDrop = false;
                    securityInfo.CustomSecurity.CanImport = false;
                }
                return securityInfo;
            }
            catch (Exception e)
            {
                // Any failure means there is no offline security, which callers treat as offline
                // security being unavailable.
                LogManager.LogDebugError(e);
                return null;
            }
        }

        /// <summary>
        /// Resets the offline source's cache version and ID, forgets that source, clears the
        /// in-memory cache state and logs off through ConnectionManager.
        /// </summary>
        private static void Logoff()
        {
            if (connectionDataSourceInternal != null)
            {
                connectionDataSourceInternal.ConnectionCacheVersion = BaseConnectionDataSource.MinVersion;
                connectionDataSourceInternal.ConnectionCacheID = null;
            }

            connectionDataSourceInternal = null;

            // Clear falls back to the current data source, because connectionDataSourceInternal
            // was just set to null.
            OfflineManager.Clear();
            ConnectionManager.Logoff();
        }

        /// <summary>
        /// Runs at lowest priority until the queue is stopped. An exception is logged and ends the
        /// thread, after which queued merges wait for Close.
        /// </summary>
        private static void MergeThread(object arg)
        {
            try
            {
                Thread.CurrentThread.Priority = ThreadPriority.Lowest;

                var queueToUse = arg as BlockingQueue<OfflineMergeAction>;
                ProcessQueue(queueToUse);
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }
        }

        /// <summary>
        /// Applies each accepted offline edit to the live data source and returns the number that
        /// failed.
        /// </summary>
        private static int ProcessAccepts(IEnumerable<ConnectionSync> changes)
        {
            var errorCount = 0;

            if (changes == null)
            {
                return 0;
            }

            // Only changes the user explicitly accepted. Null and false are left to
            // ProcessRejects.
            changes.Where(s => s.Accept.HasValue && s.Accept.Value).ToList().ForEach(s =>
            {
                var connection = s.Offline;

                try
                {
#pragma warning disable 612, 618

                    // Replays the offline action against the live source: Delete deletes, Add adds
                    // and Edit saves. Any other action value does nothing.
                    switch (connection.OfflineAction)
                    {
                        case OfflineAction.Delete:
                            ConnectionManager.DeleteConnection(connectionDataSourceInternal, connection);

                            break;

                        case OfflineAction.Add:
                            ConnectionManager.AddConnection(connectionDataSourceInternal, connection, false);

                            break;

                        case OfflineAction.Edit:
                            ConnectionManager.SaveConnection(connectionDataSourceInternal, connection);

                            break;
                    }
#pragma warning restore 612, 618
                }
                catch (Exception ex)
                {
                    // The failure is counted and logged, and the next change is still processed.
                    errorCount++;

                    LogManager.LogInfo($@"Accept - Offline sync failed for Path\Name ""{connection}"" - ID ""{connection.ID}"" - Action ""{connection.OfflineAction}""");

                    LogManager.LogSilentError(ex, true);
                }
            });

            return errorCount;
        }

        /// <summary>
        /// Decrypts one log file, rebuilds the matching LogManager call from its type and deletes
        /// the file once it has been replayed. An exception leaves the deletion to
        /// ProcessOfflineData.
        /// </summary>
        private static void ProcessOfflineFile(string file)
        {
            var offlineData = SecurityManager.LoadObjectFromEncryptedFile<OfflineData>(file, false, null);
            if (offlineData == null)
            {
                return;
            }

            switch (offlineData.LogType)
            {
                case LogConnectionInfoType.ConnectionClosed:
                    var logConnectionClosedInfo = ToLogConnectionClosedInfo(offlineData);
                    LogManager.LogConnectionClosed(logConnectionClosedInfo, false);
                    break;

                case LogConnectionInfoType.ConnectionOpened:
                    var logConnectionOpenedInfo = ToLogConnectionOpenedInfo(offlineData);
                    LogManager.LogConnectionOpened(logConnectionOpenedInfo, false);
                    break;

                case LogConnectionInfoType.VPNClosed:
                    var logVpnClosedInfo = ToLogVPNClosedInfo(offlineData);
                    LogManager.LogVPNClosed(logVpnClosedInfo);
                    break;

                case LogConnectionInfoType.VPNOpened:
                    var logVpnOpenedInfo = ToLogVPNOpenedInfo(offlineData);
                    LogManager.LogVPNOpened(logVpnOpenedInfo);

                    break;

                case LogConnectionInfoType.MacroScriptTool:
                    var logMacroScriptToolExecutionInfo = ToLogMacroScriptToolExecutionInfo(offlineData);
                    LogManager.LogMacroScriptToolExecution(logMacroScriptToolExecutionInfo);
                    break;

                case LogConnectionInfoType.CredentialsSentToPlugin:
                    LogManager.LogCredentialsSentToPlugin(offlineData.Connection);
                    break;

                case LogConnectionInfoType.ConnectionInformation:
                    LogManager.LogConnectionInformation(offlineData.Connection, offlineData.Message);
                    break;
            }

            // Reached only when no exception was thrown, so a replayed entry is not logged twice.
            File.Delete(file);
        }

        /// <summary>
        /// Drains merge actions in batches of up to 512. A batch is written when it is full or when
        /// no more items are waiting at that moment. Example: for three actions that arrive
        /// together, one is dequeued per pass; once the third is buffered and nothing else is
        /// waiting, all three are written together. With quiteOnEmpty the loop stops the queue and
        /// returns as soon as it is empty after a flush.
        /// </summary>
        private static void ProcessQueue(BlockingQueue<OfflineMergeAction> q, bool quiteOnEmpty = false)
        {
            if (q == null)
            {
                return;
            }

            var buffer = new List<OfflineMergeAction>();

            while (!q.IsStopped)
            {
                if (buffer.Count >= 512 || (buffer.Count > 0 && !q.HasItems))
                {
                    // Entries missing a connection or data source are skipped, and each data
                    // source's actions are written separately.
                    var group = buffer.Where(i => i != null && i.Connection != null && i.DataSource != null).GroupBy(a => a.DataSource.ID);
                    group.ForEach(g =>
                    {
                        using (var stopwatch = new DebugStopwatch("ThreadQueue.AddRow", false, true, 0, null, false))
                        {
                            var dataSource = g.First().DataSource;

                            Initialize(dataSource);

                            // Delete actions remove rows, except for secure groups, which are
                            // always written. Default actions and secure groups are written as one
                            // batch. Actions of any other kind are only disposed.
                            var removeList = g.Where(i => i.Connection.IntelligentCacheAction == IntelligentCacheAction.Delete && !i.Connection.IsSecureGroup).ToList();
                            var addList = g.Where(i => i.Connection.IntelligentCacheAction == IntelligentCacheAction.Default || i.Connection.IsSecureGroup).ToList();
                            removeList.ForEach(i => Remove(i.Connection, dataSource));
                            Add(addList.Select(a => a.Connection).ToList(), dataSource);

                            LogManager.LogDebug($"Row Count: {addList.Count}", DebugLevel.ConnectionCache);
                            stopwatch.Count = addList.Count;

                            // The queued copies are disposed after writing, whichever list they
                            // were in.
                            g.ForEach(i => i.Connection.Dispose());

                        }
                    });
                    buffer.Clear();
                }

                // Checked after the flush, so nothing buffered is left behind when the loop quits.
                if (quiteOnEmpty && !q.HasItems)
                {
                    q.Stop();
                    return;
                }

                // The item is only buffered here; it is written on a later pass.
                buffer.Add(q.Dequeue());
            }
        }

        /// <summary>
        /// Undoes every change the user did not accept, including undecided ones, and returns the
        /// number that failed.
        /// </summary>
        private static int ProcessRejects(IEnumerable<ConnectionSync> changes)
        {
            var errorCount = 0;
            if (changes == null)
            {
                return 0;
            }

            changes.Where(s => !s.Accept.HasValue || !s.Accept.Value).ToList().ForEach(s =>
            {
                var connection = s.Offline;

                try
                {
#pragma warning disable 612, 618
                    switch (connection.OfflineAction)
                    {
                        case OfflineAction.Delete:
                            // Put back the deleted entry
                            ConnectionManager.DoMergeConnections(connectionDataSourceInternal, new[] { GetOriginalConnection(connection, connectionDataSourceInternal) });
                            break;

                        // The added entry exists only locally, so it is dropped from the in-memory
                        // list and then from the cache.
                        case OfflineAction.Add:
                            ConnectionManager.RemoveConnectionByID(connection.ID);
                            // Remove the connection from the offline
                            Remove(connection, connectionDataSourceInternal);
                            break;

                        case OfflineAction.Edit:
                            // Put the previous entry, dismiss the edit
                            ConnectionManager.DoMergeConnections(connectionDataSourceInternal, new[] { GetOriginalConnection(connection, connectionDataSourceInternal) });
                            break;
                    }
#pragma warning restore 612, 618
                }
                catch (Exception ex)
                {
                    errorCount++;

                    LogManager.LogInfo($@"Rejects - Offline sync failed for Path\Name ""{connection}"" - ID ""{connection.ID}"" - Action ""{connection.OfflineAction}""");

                    LogManager.LogSilentError(ex, true);
                }
            });

            return errorCount;
        }

        /// <summary>
        /// This function is call when an unexpected error happened on the sync edit function.  We need to make sure all changes are still locally saved.
        /// </summary>
        /// <param name="changes"></param>
        private static void ReApplyToOffline(IEnumerable<ConnectionSync> changes)
        {
            // Called when the sync dialog is cancelled without going offline. It restores each
            // change so it still shows as a pending offline edit.
            if (changes == null)
            {
                return;
            }

            // Each change is written back to the cache with its offline action and original XML,
            // so the pending-edit queries find it again. For Delete the entry is also removed from
            // the live list; for Add and Edit the offline version is merged into it.
            changes.ForEach(s =>
            {
            var connection = s.Offline;
            try
            {
                switch (connection.OfflineAction)
                {
                    case OfflineAction.Delete:
                        //Just put it back in as an offline edit
                        ConnectionManager.RemoveConnectionByID(connection.ID);
                        AddOrUpdate(s.Offline, connectionDataSourceInternal, false, connection.OfflineAction.ToString(), s.OriginalXml);
                        break;
                    case OfflineAction.Add:
                        //Just put it back in as an offline edit
                        ConnectionManager.DoMergeConnections(connectionDataSourceInternal, new[] { s.Offline });
                        AddOrUpdate(s.Offline, connectionDataSourceInternal, false, connection.OfflineAction.ToString(), s.OriginalXml);
                        break;
                    case OfflineAction.Edit:
                        //Just put it back in as an offline edit
                        ConnectionManager.DoMergeConnections(connectionDataSourceInternal, new[] { s.Offline });
                        AddOrUpdate(s.Offline, connectionDataSourceInternal, false, connection.OfflineAction.ToString(), s.OriginalXml);
                        break;
                }
            }
            catch (Exception e)
            {
                // A failure is only logged, and the remaining changes are still restored.
                LogManager.LogInfo($@"reapply Offline changes failed for Path\Name ""{connection}"" - ID ""{connection.ID}"" - Action ""{connection.OfflineAction}""");
                LogManager.LogSilentError(e, true);
            }
            });
        }

        /// <summary>
        /// Deletes the cached row with the connection's Id. Does nothing for a null connection or
        /// without Cache mode.
        /// </summary>
        private static void Remove(Connection connection, BaseConnectionDataSource dataSource)
        {
            if (connection == null)
            {
                return;
            }

            if (dataSource == null)
            {
                dataSource = ConnectionManager.DataSource;
            }

            if (!AllowOffline(dataSource, OfflineMode.Cache))
            {
                return;
            }

            Initialize(dataSource);

            var parameters = new[]
                {
                    new SQLiteParameter {ParameterName = "@ID", Value = connection.ID},
                };

            ExecuteNonQuery(dataSource, ConnectionString(dataSource), "delete from Connections where Id = ?;", parameters);
        }

        // Rollback a version if there is an error during the merge of changes of the connections.
        private static void RollbackVersion(byte[] rollbackVersion, BaseConnectionDataSource dataSource)
        {
            // Without a data source nothing is rolled back, not even the static version.
            if (dataSource == null)
            {
                return;
            }

            dataSource.ConnectionCacheVersion = rollbackVersion;
            version = rollbackVersion;

            var parameters = new SQLiteParameter[] { new SQLiteParameter { ParameterName = "@Version", Value = rollbackVersion } };
            ExecuteNonQuery(dataSource, ConnectionString(dataSource), "update DatabaseInfo set Version = ?;", parameters);
        }

        private static void SaveOfflineData(OfflineData offlineData)
        {
            if (offlineData == null)
            {
                return;
            }

            // We cannot use Guid since 1 Guid is going to be generated per log and we should who the order of operations
            var filename = $"{DateTime.Now.ToString("s").Replace(":", "-")}_{offlineOperationCounter:0000}{".off"}";
            // The name built above is the local time in the sortable "s" format with colons
            // replaced by dashes, because Windows file names cannot contain colons. Then comes the
            // counter padded to at least four digits, then .off. Example: counter 7 gives a name
            // ending in _0007.off, and counter 12345 prints in full.
            filename = Path.Combine(FileManager.OfflineDataDirectory, filename);

            // Incremented for every file, so two logs written in the same second still get
            // distinct, ordered names.
            offlineOperationCounter++;

            if (!Directory.Exists(FileManager.OfflineDataDirectory))
            {
                Directory.CreateDirectory(FileManager.OfflineDataDirectory);
            }

            // Encrypted through SecurityManager. ProcessOfflineFile reads it back with
            // LoadObjectFromEncryptedFile.
            SecurityManager.SaveObjectToEncryptedFile(filename, offlineData, Path.GetFileName(filename), false);
        }

        /// <summary>
        /// Switches Normal mode to Offline only for the duration of the call. The caller's mode is
        /// restored in finally, even if serialization throws. Other modes, such as Compare, are
        /// used as set.
        /// </summary>
        private static string SerializeConnection(Connection connection)
        {
            var currentMode = connection.SerializationMode;

            try
            {
                if (connection.SerializationMode == SerializationMode.Normal)
                {
                    connection.SerializationMode = SerializationMode.Offline;
                }

                return SerializationManager.SaveObjectToString(connection);
            }
            finally
            {
                connection.SerializationMode = currentMode;
            }
        }

        /// <summary>
        /// These converters rebuild LogManager info objects from the fields that the matching
        /// ToOfflineData overloads below stored.
        /// </summary>
        private static LogManager.LogConnectionClosedInfo ToLogConnectionClosedInfo(OfflineData offlineData)
        {
            return new LogManager.LogConnectionClosedInfo(offlineData.ResultID, offlineData.DataSourceID, offlineData.Connection, offlineData.ClosePrompt, offlineData.ActiveTime);
        }

        private static LogManager.LogConnectionOpenedInfo ToLogConnectionOpenedInfo(OfflineData offlineData)
        {
            return new LogManager.LogConnectionOpenedInfo(offlineData.Connection, offlineData.DataSourceID, offlineData.Message, offlineData.ResultIDAsGuid);
        }

        private static LogManager.LogMacroScriptToolExecutionInfo ToLogMacroScriptToolExecutionInfo(OfflineData offlineData)
        {
            return new LogManager.LogMacroScriptToolExecutionInfo(offlineData.Connection, offlineData.DataSourceID, offlineData.Message, offlineData.Comment);
        }

        private static LogManager.LogVPNClosedInfo ToLogVPNClosedInfo(OfflineData offlineData)
        {
            return new LogManager.LogVPNClosedInfo(offlineData.Connection, offlineData.DataSourceID);
        }

        private static LogManager.LogVPNOpenedInfo ToLogVPNOpenedInfo(OfflineData offlineData)
        {
            return new LogManager.LogVPNOpenedInfo(offlineData.Connection, offlineData.DataSourceID);
        }

        private static OfflineData ToOfflineData(LogManager.LogCredentialsSentToPluginInfo info)
        {
            return ToOfflineDataItem(info, LogConnectionInfoType.CredentialsSentToPlugin);
        }

        private static OfflineData ToOfflineData(LogManager.LogVPNOpenedInfo info)
        {
            return ToOfflineDataItem(info, LogConnectionInfoType.VPNOpened);
        }

        private static OfflineData ToOfflineData(LogManager.LogMacroScriptToolExecutionInfo info)
        {
            return ToOfflineDataItem(info, LogConnectionInfoType.MacroScriptTool);
        }

        /// <summary>
        /// Builds a generic info object for entries such as ConnectionInformation, which have no
        /// dedicated info type.
        /// </summary>
        private static OfflineData ToOfflineData(LogConnectionInfoType logConnectionInfoType, Connection connection, string dataSourceID, string message)
        {
            var convertedInfo = new LogManager.LogConnectionInfo(connection, dataSourceID, message);
            return ToOfflineDataItem(convertedInfo, logConnectionInfoType);
        }

        private static OfflineData ToOfflineData(LogManager.LogVPNClosedInfo info)
        {
            return ToOfflineDataItem(info, LogConnectionInfoType.VPNClosed);
        }

        private static OfflineData ToOfflineData(LogManager.LogConnectionOpenedInfo info)
        {
            var o = ToOfflineDataItem(info, LogConnectionInfoType.ConnectionOpened);
            if (o == null)
            {
                return null;
            }

            o.IsEmbedded = info.IsEmbedded;
            o.OpenConnectionMode = info.OpenConnectionMode;
            o.Prompt = info.Prompt;
            // The nullable result ID is stored as text, or null when absent.
            o.ResultID = info.ResultID == null ? null : info.ResultID.Value.ToString();
            o.SupportClose = info.SupportClose;
            return o;
        }

        private static OfflineData ToOfflineData(LogManager.LogConnectionClosedInfo info)
        {
            var o = ToOfflineDataItem(info, LogConnectionInfoType.ConnectionClosed);
            if (o == null)
            {
                return null;
            }

            o.ActiveTime = info.ActiveTime;
            o.CloseMode = info.CloseMode;
            o.ClosePrompt = info.ClosePrompt;
            o.ResultID = info.ResultID;
            o.StartDateTime = info.StartDateTime;
            o.StartDateTimeUtc = info.StartDateTimeUtc;
            o.EndDateTime = info.EndDateTime;
            o.EndDateTimeUtc = info.EndDateTimeUtc;
            return o;
        }

        /// <summary>
        /// Copies the fields shared by all log types, recording the connection by its ID. Null info
        /// gives null, which SaveOfflineData ignores.
        /// </summary>
        private static OfflineData ToOfflineDataItem(LogManager.LogConnectionInfo info, LogConnectionInfoType logConnectionInfoType)
        {
            if (info == null)
            {
                return null;
            }

            var o = new OfflineData(logConnectionInfoType);
            if (info.Connection != null)
            {
                o.ConnectionID = info.Connection.ID.ToString();
            }

            o.Message = info.Message;
            o.Comment = info.Comment;
            o.DataSourceID = info.DataSourceID;
            return o;
        }

        /// <summary>
        /// Writes the cache identity, version, expiration and current data source settings to
        /// DatabaseInfo.
        /// </summary>
        private static void UpdateOffline(BaseConnectionDataSource dataSource, string connectionCacheID, byte[] connectionCacheVersion,
            DateTime expiration)
        {
            if (dataSource == null)
            {
                dataSource = ConnectionManager.DataSource;
            }

            Initialize(dataSource);

            // The static fields are set first, so they match what is written below.
            version = connectionCacheVersion;

            if (String.IsNullOrEmpty(connectionCacheID))
            {
                cacheID = Guid.Empty;
            }
            else
            {
                // A non-empty ID must parse as a Guid; the Guid constructor throws otherwise.
                cacheID = new Guid(connectionCacheID);
            }

            var parameters = new[]
            {
                new SQLiteParameter {ParameterName = "@CacheID", Value = cacheID},
                new SQLiteParameter {ParameterName = "@Version", Value = version},
                new SQLiteParameter {ParameterName = "@Expiration", Value = expiration},
                new SQLiteParameter {ParameterName = "@Settings", Value = SerializationManager.SaveObjectToString(ConnectionManager.DataSourceSettings)},
            };

            // No WHERE clause: DatabaseInfo holds a single row, inserted by the first upgrade
            // script.
            ExecuteNonQuery(dataSource, ConnectionString(dataSource), "update DatabaseInfo set CacheID = ?, Version = ?, Expiration = ?, Settings = ?;", parameters);
        }

        /// <summary>
        /// Runs the scripts the file has not yet received and records the new schema version, both
        /// in memory and in DatabaseInfo.
        /// </summary>
        private static void Upgrade(BaseConnectionDataSource dataSource)
        {
            // This local version shadows the static cache version field.
            var version = dataSource.OfflineVersion;
            var connectionString = ConnectionString(dataSource);

            // This will only happen the first time we connect a data source after RDM start-up
            if (version == -1)
            {
                // rethrow is true, so an unreadable version stops the upgrade instead of coming
                // back as 0 and rerunning every script.
                version = ExecuteScalar<int>(dataSource, connectionString, "select DatabaseVersion from DatabaseInfo;", true);
            }

            // Example: a file at version 3 with nine scripts runs indices 3 to 8, after which
            // DatabaseVersion becomes 9. A new file at 0 runs all nine scripts. Any script failure
            // throws and stops the loop.
            for (var i = version; i < OfflineManager.upgradeScripts.Count; i++)
            {
                // We throw exception
                ExecuteNonQuery(dataSource, connectionString, upgradeScripts[i], true);
            }

            // Recorded in memory first. The write below is skipped when no script ran.
            dataSource.OfflineVersion = OfflineManager.upgradeScripts.Count;
            if (version != OfflineManager.upgradeScripts.Count)
            {
                // We throw exception
                ExecuteNonQuery(dataSource, connectionString, $"update DatabaseInfo set DatabaseVersion = {OfflineManager.upgradeScripts.Count};", true);
            }
        }

        /// <summary>
        /// One row of the sync dialog: the edit made offline, the matching live connection and the
        /// pre-edit original, each with lazily built comparison XML. Accept holds the user's choice
        /// and is null when undecided, which is handled as a reject.
        /// </summary>
        public class ConnectionSync
        {
            private string liveXml;
            private string offlineXml;
            private bool originalConverted;
            private string originalXml;

            public bool? Accept { get; set; }

            /// <summary>
            /// Replace by the merged one
            /// </summary>
            public Connection Live { get; set; }

            public string LiveXml
            {
                get
                {
                    // Built once and cached. An empty result is built again on the next read.
                    if (string.IsNullOrEmpty(this.liveXml))
                    {
                        if (this.Live == null)
                        {
                            this.liveXml = string.Empty;
                            return this.liveXml;
                        }
                        this.liveXml = GetXmlString(this.Live);
                    }
                    return this.liveXml;
                }
            }

            public Connection Offline { get; set; }

            public string OfflineXml
            {
                get
                {
                    if (string.IsNullOrEmpty(this.offlineXml))
                    {
                        if (this.Offline == null)
                        {
                            this.offlineXml = string.Empty;
                            return this.offlineXml;
                        }
                        this.offlineXml = GetXmlString(this.Offline);
                    }
                    return this.offlineXml;
                }
            }

            public string OriginalXml
            {
                get
                {
                    // The stored original uses offline serialization. It is converted to
                    // comparison XML once, on first read, and the flag prevents a second
                    // conversion. An empty value is returned as is and stays unconverted.
                    if (this.originalConverted)
                    {
                        return this.originalXml;
                    }

                    if (string.IsNullOrEmpty(this.originalXml))
                    {
                        return this.originalXml;
                    }

                    this.originalConverted = true;

                    var originalConnection = SerializationManager.LoadObjectFromString<Connection>(this.originalXml, true);
                    this.originalXml = GetXmlString(originalConnection);

                    return this.originalXml;
                }
                set { this.originalXml = value; }
            }

            /// <summary>
            /// Serializes a clone in Compare mode so the caller's connection keeps its own mode.
            /// SerializeConnection does not change Compare mode.
            /// </summary>
            private static string GetXmlString(Connection connection)
            {
                if (connection == null)
                {
                    return string.Empty;
                }

                connection = connection.Clone(true, true);
                connection.SerializationMode = SerializationMode.Compare;
                return OfflineManager.SerializeConnection(connection);
            }
        }

        /// <summary>
        /// A queued pair of a connection copy and the data source whose cache receives it.
        /// ProcessQueue groups these by the data source's ID.
        /// </summary>
        private class OfflineMergeAction
        {
            public Connection Connection { get; set; }

            public BaseConnectionDataSource DataSource { get; set; }
        }
    }
}
