/*
 * Connects the application to a remote server data source through a SOAP proxy. It logs on, keeps
 * the session alive, loads and decrypts sessions and data source settings, and saves changes back.
 * Almost every server call goes through ExecuteAction, which reads the Proxy property. That
 * property runs Login, which builds the proxy, prompts for or reuses credentials, and on success
 * stores the session key and starts the keep-alive timer; the timer's Enabled flag is the
 * logged-on state, so Logoff and failed logins stop it. GetDataSourceSettings must run before
 * GetConnections, because it fills the connection array that GetConnections decrypts.
 * HasSecurityChanged and HasSessionChanged compare cache IDs and version bytes against the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Forms.RDMO;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMSProxy;
using Daldevel.Utils;
using LogManager = Daldevel.RemoteDesktopManager.Managers.LogManager;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Data source backed by the server's web service. Plain settings such as Server, UserName and
    /// SafePassword are written by XML serialization, while properties marked XmlIgnore hold login
    /// state that exists only at run time.
    /// </summary>
    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class RDMSConnectionDataSource : BaseConnectionDataSource
    {
        /// <summary>
        /// A parameterless call whose result ExecuteAction returns. Each Proxy wrapper passes a
        /// lambda that reads Proxy inside its body, so every retry logs on again if the session was
        /// dropped.
        /// </summary>
        public delegate T ExecuteActionDelegate<out T>();

        /// <summary>
        /// Credentials of the last successful login, kept in memory so that Login can log on again
        /// without prompting. Only ProcessLoginResult fills them; ResetCredentialCache clears both.
        /// </summary>
        private SecureString cachePassword;
        private string cacheUserName;

        /// <summary>
        /// The last connection array actually received from the server. It is reused when GetData
        /// reports the connections as cached, so the server doesn't have to resend them.
        /// </summary>
        private RDMOConnectionInfo[] connectionDataCache;
        /// <summary>
        /// The connections that GetConnections will decrypt. Only GetDataSourceSettings sets this
        /// field, and it sets it to null first, so GetConnections returns an empty array until
        /// settings arrive with IncludeConnections.
        /// </summary>
        private RDMOConnectionInfo[] dataSourceSettingsConnectionData;
        /// <summary>
        /// Set once the server rejects Login2. From then on DoLogin calls the old Login directly
        /// for the rest of this instance's life.
        /// </summary>
        private bool isUsingOldLogin;

        /// <summary>
        /// Null until Login creates it and reset to null by Logoff, so the next Proxy read builds a
        /// fresh proxy and session.
        /// </summary>
        private RDMSServicesSafe proxy;

        public RDMSConnectionDataSource()
        {
            // With 600000 ms the keep-alive ping runs every ten minutes, and only while the timer
            // is enabled, which is the logged-on state.
            timerKeepAlive.Interval = 600000;
            timerKeepAlive.Tick += timerKeepAlive_Tick;

            // With the default of 1, Login leaves the proxy's own RetryCount untouched, because it
            // only copies values above 1.
            RetryCount = 1;
        }

        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread. Its Enabled flag also serves as
        /// IsLogged.
        /// </summary>
        private readonly Timer timerKeepAlive = new Timer();

        /// <summary>
        /// Version bytes fetched by HasSecurityChanged and used once by HasSessionChanged, which
        /// saves a second server call. The field starts non-null, so the first HasSessionChanged
        /// compares these bytes instead of asking the server.
        /// </summary>
        private byte[] lastCurrentMaxVersion = new byte[8];

        #region Class

        /// <summary>
        /// Pairs a server connection record with the Connection decrypted from it. It travels as
        /// the Object of each DatabaseConnectionInformation, so results of the batch decryption can
        /// be matched back to their record.
        /// </summary>
        private class RDMOConnectionInfoThread
        {
            public Connection Connection { get; set; }

            public RDMOConnectionInfo ConnectionInfo { get; set; }

            /// <summary>
            /// Drops both references after GetConnections has copied the results out. The
            /// Connection objects themselves stay alive in the returned array.
            /// </summary>
            public void Dispose()
            {
                ConnectionInfo = null;
                Connection = null;
            }
        }

        #endregion

        #region Properties

        public static string DefaultServerName
        {
            get { return "http://127.0.0.1/RDMS"; }
        }

        public override bool AllowLock
        {
            get { return !DisableLock; }
        }

        public override DataSourceCategory Category
        {
            get { return DataSourceCategory.Enterprise; }
        }

        public RDMODataSourceInfo DataSourceInfo { get; set; }

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.RDMS; }
        }

        public override Image ImageLarge
        {
            get { return Resources.DataSourceRDMSLarge; }
        }

        public override Image ImageSmall
        {
            get { return Resources.DataSourceRDMSSmall; }
        }

        public override bool IsAdvancedDataSource
        {
            get { return true; }
        }

        public override bool IsExpired
        {
            // True only when license info is loaded, has an expiration in the past, and the
            // subscription type is not None. For example, an expiration yesterday with
            // SubscriptionType None still reports not expired.
            get { return DataSourceInfo != null && DataSourceInfo.LicenseExpiration.HasValue && DataSourceInfo.LicenseExpiration.Value < DateTime.Now && DataSourceInfo.SubscriptionType != SubscriptionProductType.None; }
        }

        public override bool IsUpgradeRequired
        {
            get { return false; }
        }

        [XmlIgnore]
        public bool LoggedOn
        {
            // Mirrors the keep-alive timer's Enabled flag, so it turns false as soon as Logoff or
            // a failed login stops the timer.
            get { return IsLogged; }
        }

        public string LoggedUserName
        {
            get { return cacheUserName; }
        }

        [XmlIgnore]
        public RDMSLoginInfo LoginInfo { get; private set; }

        /// <summary>
        /// Plain-text view over SafePassword. Reading decrypts with Key() and writing encrypts with
        /// it. A null or empty value maps to an empty SafePassword, and an empty SafePassword reads
        /// back as an empty string. Only SafePassword is serialized.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                if (string.IsNullOrEmpty(SafePassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(SafePassword, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    SafePassword = string.Empty;
                else
                    SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        /// <summary>
        /// Another name for the base AlwaysAskForPassword flag. Login and DisableDataSourcePassword
        /// read and set that flag directly.
        /// </summary>
        public bool PromptForPassword
        {
            get { return AlwaysAskForPassword; }
            set { AlwaysAskForPassword = value; }
        }

        public bool PromptForUserName { get; set; }

        /// <summary>
        /// Typed views over the base sub-data sources. The casts succeed because the Create
        /// factories further down build the RDMS types.
        /// </summary>
        protected RDMSAttachmentSubDataSource RDMSAttachment
        {
            get { return (RDMSAttachmentSubDataSource)Attachment; }
        }

        protected RDMSLogSubDataSource RDMSLog
        {
            get { return (RDMSLogSubDataSource)Log; }
        }

        protected RDMSSecuritySubDataSource RDMSSecurity
        {
            get { return (RDMSSecuritySubDataSource)Security; }
        }

        /// <summary>
        /// Each read makes sure a proxy exists and tries to log on. In test login mode it makes one
        /// attempt with stored or cached credentials and returns the proxy whatever happens. If the
        /// user cancels the dialog, Login returns without logging on, and the proxy comes back with
        /// UserCanceled set, which ExecuteAction checks.
        /// </summary>
        public RDMSServicesSafe Proxy
        {
            get
            {
                if (TestLoginMode)
                {
                    Login(true);
                    return proxy;
                }

                // Up to three attempts. The first (retry 2) uses stored or cached credentials. The
                // next two pass false, which forces the login dialog. An RDMSLoginException on the
                // last attempt reaches the caller.
                for (var retry = 2; retry >= 0; retry--)
                {
                    try
                    {
                        Login(retry == 2);
                        return proxy;
                    }
                    catch (RDMSLoginException)
                    {
                        if (retry == 0)
                            throw;
                    }
                }

                return null;
            }
        }

        public int RetryCount { get; set; }

        /// <summary>
        /// Read on every call, so changing the option takes effect at the next load without
        /// rebuilding the data source.
        /// </summary>
        private static bool RunMultiThreaded
        {
            get { return !OptionManager.Options.DisableMultiThreadLoading; }
        }

        public string SafePassword { get; set; }

        /// <summary>
        /// Setting true starts the keep-alive pings and setting false stops them; the login state
        /// lives nowhere else.
        /// </summary>
        private bool IsLogged
        {
            get { return timerKeepAlive.Enabled; }
            set { timerKeepAlive.Enabled = value; }
        }

        public string Server { get; set; }

        public string ServerVersion
        {
            // Null before the first successful login, because LoginInfo is set only by Login and
            // Unlock.
            get
            {
                if (LoginInfo == null)
                    return null;

                return LoginInfo.ServerVersion;
            }
        }

        public override bool SupportDataSourceInfo
        {
            get { return true; }
        }

        public override bool SupportDataSourceInfoHtml
        {
            get { return true; }
        }

        public override bool SupportIntelligentCaching
        {
            get { return true; }
        }

        public override bool SupportLogOff
        {
            get { return true; }
        }

        public override bool SupportOfflineMode
        {
            get { return true; }
        }


        public override bool SupportPingOnline
        {
            get { return true; }
        }

        public bool TestLoginMode { get; set; }

        public override string TypeName
        {
            get { return "Remote Desktop Manager Server"; }
        }

        public string UserName { get; set; }

        [XmlIgnore]
        public override int Version
        {
            get { return 1; }
            set { }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Builds the wire form of a connection. The security provider encrypts the whole
        /// connection into Data, while RDMSBusinessHelper copies readable fields into MetaData for
        /// the server. A null connection gives null.
        /// </summary>
        public static RDMOConnectionInfo ToRDMOConnectionInfo(BaseConnectionDataSource dataSource, Connection connection, ISecurityProvider securityProvider)
        {
            if (connection == null)
                return null;

            var item = new RDMOConnectionInfo();
            item.ID = connection.ID;
            var data = securityProvider.Encrypt(dataSource, connection);
            item.Data = data;
            if (item.MetaData == null)
                item.MetaData = new RDMOConnectionMetaData();

            RDMSBusinessHelper.SaveMetaData(connection, item.MetaData);

            item.SecurityGroup = connection.SecurityGroup;
            return item;
        }

        /// <summary>
        /// Keeps the array length and order: null entries become null items. A null array throws
        /// from Select.
        /// </summary>
        public static RDMOConnectionInfo[] ToRDMOConnectionInfos(BaseConnectionDataSource dataSource, Connection[] connections, ISecurityProvider securityProvider)
        {
            return connections.Select(c => ToRDMOConnectionInfo(dataSource, c, securityProvider)).ToArray();
        }

        /// <summary>
        /// Copies each settings field one to one and casts enums between the local and proxy types
        /// by their numeric value. It also stores the whole object serialized in Settings. A null
        /// input gives an empty settings object. ToDataSourceSettings reads Settings first and
        /// falls back to these fields, so a new field must be added in both places.
        /// </summary>
        public static RDMODataSourceSettings ToRDMODataSourceSettings(DataSourceSettings dataSourceSettings)
        {
            var dataSourceDataSettings = new RDMODataSourceSettings();

            if (dataSourceSettings == null)
            {
                return dataSourceDataSettings;
            }

            dataSourceDataSettings.DBID = dataSourceSettings.DBID;
            dataSourceDataSettings.AllowLogCommentsEditing = dataSourceSettings.AllowLogCommentsEditing;
            dataSourceDataSettings.AutoLockOnIdle = (DefaultBoolean)dataSourceSettings.AutoLockOnIdle;
            dataSourceDataSettings.AutoLockOnMinimize = (DefaultBoolean)dataSourceSettings.AutoLockOnMinimize;
            dataSourceDataSettings.AutoLockTimeOut = dataSourceSettings.AutoLockTimeOut;
            dataSourceDataSettings.ConnectionUnsafePassword = dataSourceSettings.ConnectionUnsafePassword;
            dataSourceDataSettings.DisableDragAndDrop = dataSourceSettings.DisableDragAndDrop;
            dataSourceDataSettings.DisableToolPassword = dataSourceSettings.DisableToolPassword;
            dataSourceDataSettings.DisablePrivateVault = dataSourceSettings.DisablePrivateVault;
            dataSourceDataSettings.DisableDataSourcePassword = dataSourceSettings.DisableDataSourcePassword;
            dataSourceDataSettings.DisableUserSpecificSettingsPassword = dataSourceSettings.DisableUserSpecificSettingsPassword;
            dataSourceDataSettings.ExcludedTypes = dataSourceSettings.ExcludedTypes;
            dataSourceDataSettings.HideRegistration = dataSourceSettings.HideRegistration;
            dataSourceDataSettings.CheckMinimalVersion = dataSourceSettings.CheckMinimalVersion;
            dataSourceDataSettings.Serial = dataSourceSettings.Serial;
            dataSourceDataSettings.SystemMessage = dataSourceSettings.SystemMessage;
            dataSourceDataSettings.RDMInstallerPath = dataSourceSettings.RDMInstallerPath;
            dataSourceDataSettings.RDMMinimalVersion = dataSourceSettings.RDMMinimalVersion;
            dataSourceDataSettings.PVMInstallerPath = dataSourceSettings.PVMInstallerPath;
            dataSourceDataSettings.PVMMinimalVersion = dataSourceSettings.PVMMinimalVersion;
            dataSourceDataSettings.AllowOfflineCaching = dataSourceSettings.AllowOfflineCaching;
            dataSourceDataSettings.AllowOfflineMode = dataSourceSettings.AllowOfflineMode;
            dataSourceDataSettings.AllowOfflineEdit = dataSourceSettings.AllowOfflineEdit;
            dataSourceDataSettings.SecurityProviderName = dataSourceSettings.SecurityProviderName;
            dataSourceDataSettings.SecurityProviderSettings = dataSourceSettings.SecurityProviderSettings;
            dataSourceDataSettings.AllowAttachments = dataSourceSettings.AllowAttachments;
            dataSourceDataSettings.AllowClipboardPassword = dataSourceSettings.AllowClipboardPassword;
            dataSourceDataSettings.AllowConnectionLogs = dataSourceSettings.AllowConnectionLogs;
            dataSourceDataSettings.AllowLocalSpecificSettings = dataSourceSettings.AllowLocalSpecificSettings;
            dataSourceDataSettings.AllowRevealPassword = dataSourceSettings.AllowRevealPassword;
            dataSourceDataSettings.AllowSendKeyPassword = dataSourceSettings.AllowSendKeyPassword;
            dataSourceDataSettings.AllowUserSpecificSettings = dataSourceSettings.AllowUserSpecificSettings;
            dataSourceDataSettings.ForceApplicationPasswordWindows = dataSourceSettings.ForceApplicationPasswordWindows;
            dataSourceDataSettings.DisableAutoUpdate = dataSourceSettings.DisableAutoUpdate;
            dataSourceDataSettings.DisableSharedFavorites = dataSourceSettings.DisableSharedFavorites;
            dataSourceDataSettings.PromptForOfflinePassword = (PromptForOfflinePassword)dataSourceSettings.PromptForOfflinePassword;
            dataSourceDataSettings.DisableLocalPassword = dataSourceSettings.DisableLocalPassword;
            dataSourceDataSettings.DisablePasswordVariable = dataSourceSettings.DisablePasswordVariable;
            dataSourceDataSettings.DisableSharedPassword = dataSourceSettings.DisableSharedPassword;
            dataSourceDataSettings.OfflineModeExpiration = dataSourceSettings.OfflineModeExpiration;
            dataSourceDataSettings.PasswordClipboard = (ClipboardAccess)dataSourceSettings.PasswordClipboard;
            dataSourceDataSettings.PasswordHistory = dataSourceSettings.PasswordHistory;
            dataSourceDataSettings.Settings = SerializationManager.SaveObjectToString(dataSourceSettings);

            return dataSourceDataSettings;
        }

        #endregion

        #region Methods

        public override void Assign(BaseConnectionDataSource dataSource)
        {
            // The base copy runs first. The fields below are then copied from this instance onto
            // the argument; the argument is the target, not this.
            base.Assign(dataSource);

            var rdms = dataSource as RDMSConnectionDataSource;

            // For a target of another data source type, only the base fields are copied.
            if (rdms == null)
                return;

            // Goes through the Password setter, so the target encrypts the text again into its own
            // SafePassword.
            rdms.Password = Password;
            rdms.AlwaysAskForPassword = AlwaysAskForPassword;
            rdms.PromptForUserName = PromptForUserName;
            rdms.PromptForOfflineMode = PromptForOfflineMode;
            rdms.SessionCachingType = SessionCachingType;
            rdms.UserName = UserName;
            rdms.Server = Server;
        }

        public override FreBaseDataSource CreateFrame()
        {
            return new FreRDMSDataSource();
        }

        public override FreEmbeddedView CreateFrameDataSourceInfo()
        {
            return new FreRDMSDataSourceInfo(this);
        }


        public override bool DeleteConnection(Connection connection)
        {
            return ProxyDeleteConnection(connection);
        }

        /// <summary>
        /// Clears the stored password and forces the dialog at every later login. Cached in-memory
        /// credentials are not touched here.
        /// </summary>
        public override void DisableDataSourcePassword()
        {
            base.DisableDataSourcePassword();
            SafePassword = string.Empty; // force
            AlwaysAskForPassword = true;
        }

        /// <summary>
        /// Runs a server call with retries. It returns default(T) at once if the last login was
        /// canceled. Otherwise it tries up to Proxy.RetryCount times; after each failure it logs
        /// silently, waits 300 ms and pumps UI messages. If all tries fail, it logs off without
        /// clearing cached credentials and calls the action once more, and any exception from that
        /// call reaches the caller. For example, with RetryCount 2 the action runs at most three
        /// times, and with 0 it runs once, after a logoff.
        /// </summary>
        public T ExecuteAction<T>(ExecuteActionDelegate<T> action)
        {
            if (Proxy.UserCanceled)
                return default(T);

            for (var i = 0; i < Proxy.RetryCount; i++)
            {
                try
                {
                    return action();
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex, true);
                    System.Threading.Thread.Sleep(300);
                }
                Application.DoEvents();
            }

            // Dropping the proxy makes the final call's Proxy read build a new proxy and log on
            // again, normally with the cached credentials.
            Logoff(false);
            return action();
        }

        /// <summary>
        /// Decrypts the records loaded by the last GetDataSourceSettings, or returns an empty array
        /// when none are loaded. The loaded array isn't cleared here, so calling this again
        /// decrypts the same records again.
        /// </summary>
        public override Connection[] GetConnections()
        {
            using (MeasureGetConnections())
            {
                if (dataSourceSettingsConnectionData != null && dataSourceSettingsConnectionData != null)
                {
                    using (MeasureDataSourceSettings())
                    {
                        var arrayConnections = dataSourceSettingsConnectionData.Select(c => new RDMOConnectionInfoThread { ConnectionInfo = c }).ToList();

                        var result = new List<Connection>();
                        DecryptAndDesrializeConnections(arrayConnections, result);

                        HandleLogs(result);

                        // Releases only the wrapper records; the connections were already copied
                        // into the result list.
                        arrayConnections.ForEach(c => c.Dispose());

                        return result.ToArray();
                    }
                }
            }

            return new Connection[0];
        }

        /// <summary>
        /// Writes two debug lines: how many entries the intelligent cache should add or update, and
        /// how many it should delete.
        /// </summary>
        private void HandleLogs(List<Connection> result)
        {
            LogManager.LogDebug(string.Format("            Fetched {0} sessions", result.Count(s => s.IntelligentCacheAction == IntelligentCacheAction.AddUpdate)), DebugLevel.ProfileManager);
            LogManager.LogDebug(string.Format("            Fetched {0} removed sessions", result.Count(s => s.IntelligentCacheAction == IntelligentCacheAction.Delete)), DebugLevel.ProfileManager);
        }

        /// <summary>
        /// Fetches settings from the server and sends the current cache ID and version so the
        /// server can leave out unchanged connections. When the response includes connections, the
        /// cache ID comes from the intelligent or simple ID according to SessionCachingType, and
        /// the version is stored. A canceled login throws UserCancelConnectionException before the
        /// response is used.
        /// </summary>
        public override DataSourceSettings GetDataSourceSettings()
        {
            // Cleared first, so a failed call or a response without connections never leaves stale
            // records for GetConnections.
            dataSourceSettingsConnectionData = null;

            var settings = ProxyGetData(ConnectionCacheID, ConnectionCacheVersion);

            if (proxy != null && proxy.UserCanceled)
                throw new UserCancelConnectionException();

            if (settings.IncludeConnections)
            {
                ConnectionCacheID = SessionCachingType == SessionCachingType.IntelligentCaching ? settings.IntelligentCacheID : settings.ConnectionCacheID;
                ConnectionCacheVersion = settings.Version;

                // The server says the client already holds the current set, so the array kept from
                // an earlier response is used again.
                if (settings.IsConnectionCached)
                {
                    dataSourceSettingsConnectionData = connectionDataCache;
                }
                else
                {
                    dataSourceSettingsConnectionData = settings.Connections;
                    connectionDataCache = settings.Connections;
                }
            }

            return ToDataSourceSettings(settings);
        }

        /// <summary>
        /// Returns true without a server call when no cache ID is known yet. Otherwise it fetches
        /// the server's cache IDs and version and keeps the version for HasSessionChanged. It then
        /// compares, ignoring case, the ID that matches the caching type.
        /// </summary>
        public override bool HasSecurityChanged()
        {
            if (string.IsNullOrEmpty(ConnectionCacheID))
                return true;

            var dataSourceID = DataSourceInfo == null ? Guid.Empty : DataSourceInfo.ID;
            var cacheValues = ProxyGetConnectionCacheIDAndVersionSafe(dataSourceID);
            lastCurrentMaxVersion = cacheValues.Version;

            if (SessionCachingType == SessionCachingType.IntelligentCaching)
            {
                return !StringUtils.AreCaseInsensitiveEquals(ConnectionCacheID, cacheValues.IntelligentCacheID);
            }

            return !StringUtils.AreCaseInsensitiveEquals(ConnectionCacheID, cacheValues.ConnectionCacheID);
        }

        /// <summary>
        /// Under intelligent caching it uses the version saved by the last HasSecurityChanged just
        /// once and then clears the field, so a later call asks the server through
        /// ProxyGetMaxSessionVersion. The sessions count as changed when VersionEqual rejects that
        /// version. Other caching types use the base check.
        /// </summary>
        public override bool HasSessionChanged()
        {
            if (SessionCachingType == SessionCachingType.IntelligentCaching && SupportIntelligentCaching)
            {
                var currentMaxVersion = lastCurrentMaxVersion;
                lastCurrentMaxVersion = null;
                if (currentMaxVersion == null)
                {
                    var dataSourceID = DataSourceInfo == null ? Guid.Empty : DataSourceInfo.ID;
                    currentMaxVersion = ProxyGetMaxSessionVersion(dataSourceID);
                }

                return !VersionEqual(currentMaxVersion);
            }

            return base.HasSessionChanged();
        }

        /// <summary>
        /// Parses both strings as System.Version, so the comparison goes component by component.
        /// For example, server 10.5 against 9.9 gives true, where string order would give false.
        /// Returns false before login or when the server sent no version. A malformed argument
        /// throws from the Version constructor.
        /// </summary>
        public bool IsServerVersionGreaterThan(string version)
        {
            if (LoginInfo == null || string.IsNullOrEmpty(LoginInfo.ServerVersion))
                return false;

            var serverVersion = new Version(LoginInfo.ServerVersion);
            return serverVersion > new Version(version);
        }

        /// <summary>
        /// Marks the data source locked only when locking is allowed. Unlock then asks for the
        /// password again.
        /// </summary>
        public override void Lock()
        {
            base.Lock();

            if (AllowLock)
                IsLocked = true;
        }


        /// <summary>
        /// Stops the keep-alive timer and drops the proxy. Passing true also forgets the cached
        /// credentials, so the next login shows the dialog.
        /// </summary>
        public override void Logoff(bool reset)
        {
            IsLogged = false;
            proxy = null;

            if (reset)
                ResetCredentialCache();
        }

        /// <summary>
        /// Logs off but keeps the cached credentials, so the next server call logs on again
        /// silently and picks up the new user info.
        /// </summary>
        public override void NotifyCurrentUserInfoChanged()
        {
            base.NotifyCurrentUserInfoChanged();
            Logoff(false);
        }

        /// <summary>
        /// Returns false when no server is set or on any error. Returns true without contacting the
        /// server when the ping method is None. Otherwise it checks whether the Server URL answers.
        /// </summary>
        public override bool PingOnline()
        {
            try
            {
                if (string.IsNullOrEmpty(Server))
                    return false;

                if (PingOnlineMethod == PingOnlineMethod.None)
                    return true;

                return PingManager.IsUrlOnline(Server);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }
        }

        /// <summary>
        /// Each Proxy wrapper from here on makes one service call through ExecuteAction, so it gets
        /// login, retries and the final re-login attempt. After a canceled login they return the
        /// type's default, which is null for the result objects.
        /// </summary>
        public RDMOSaveResult ProxyAddLogEntry(RDMOLogEntry logEntry)
        {
            return ExecuteAction(() => Proxy.AddLogEntry(logEntry));
        }

        public RDMOSaveResult ProxyAddUserInfo(RDMOUserInfo userInfo, string password)
        {
            return ExecuteAction(() => Proxy.AddUserInfo(userInfo, password));
        }

        public RDMOSaveResult ProxyChangePassword(string oldPassword, string newPassword)
        {
            return ExecuteAction(() => Proxy.ChangePassword(oldPassword, newPassword));
        }

        public bool ProxyDeleteConnection(Connection connection)
        {
            // Sends the ID as a string. Returns true only when the server reports Success, and
            // false also when the login was canceled.
            return ExecuteAction(() => Proxy.DeleteConnection(connection.ID.ToString()) == RDMODeleteResult.Success);
        }

        public RDMODeleteResult ProxyDeleteGroupInfo(Guid secuirtyGroupId)
        {
            return ExecuteAction(() => Proxy.DeleteGroupInfo(secuirtyGroupId));
        }

        public RDMODeleteResult ProxyDeleteRoleInfo(Guid id)
        {
            return ExecuteAction(() => Proxy.DeleteRoleInfo(id));
        }

        public RDMODeleteResult ProxyDeleteUserInfo(Guid id)
        {
            return ExecuteAction(() => Proxy.DeleteUserInfo(id));
        }

        /// <summary>
        /// A SOAP fault is taken to mean the server lacks this method. The data source then
        /// switches to simple caching from this point on and returns only the plain cache ID,
        /// leaving the other CacheValues fields at their defaults.
        /// </summary>
        public CacheValues ProxyGetConnectionCacheIDAndVersionSafe(Guid dataSourceID)
        {
            try
            {
                return ExecuteAction(() => Proxy.GetConnectionCacheIDAndVersion(dataSourceID.ToString()));
            }
            catch (SoapException)
            {
                //old RDMS versions do not have GetConnectionCacheIDAndVersion
                SessionCachingType = SessionCachingType.SimpleCaching;
                var values = new CacheValues();
                var cacheID = ExecuteAction(() => Proxy.GetConnectionCacheID());
                values.ConnectionCacheID = cacheID;
                return values;
            }
        }

        public RDMODataSourceInfo ProxyGetDataSourceInfo()
        {
            return ExecuteAction(() => Proxy.GetDataSourceInfo());
        }

        public RDMOGroupInfo[] ProxyGetGroupInfos()
        {
            return ExecuteAction(() => Proxy.GetGroupInfos());
        }

        public RDMOGroupInfo[] ProxyGetGroupInfosByUserInfoId(Guid userInfoId)
        {
            return ExecuteAction(() => Proxy.GetGroupInfosByUserInfoId(userInfoId));
        }

        public string[] ProxyGetGroupNames()
        {
            return ExecuteAction(() => Proxy.GetGroupNames());
        }

        public string[] ProxyGetLoggedUserNames()
        {
            return ExecuteAction(() => Proxy.GetLoggedUserNames());
        }

        public string[] ProxyGetMachineNames()
        {
            return ExecuteAction(() => Proxy.GetMachineNames());
        }

        public byte[] ProxyGetMaxSessionVersion(Guid dataSourceID)
        {
            return ExecuteAction(() => Proxy.GetMaxSessionVersion(dataSourceID.ToString()));
        }

        public DataTable ProxyGetOpenedConnectionInfo(Guid connectionID)
        {
            return ExecuteAction(() => Proxy.GetOpenedConnectionInfo(connectionID));
        }

        public DataTable ProxyGetOpenedConnections()
        {
            return ExecuteAction(() => Proxy.GetOpenedConnections());
        }

        public string ProxyGetPersonalConnectionCacheID()
        {
            return ExecuteAction(() => Proxy.GetPersonalConnectionCacheID());
        }

        public string ProxyGetPersonalConnections()
        {
            return ExecuteAction(() => Proxy.GetPersonalConnections());
        }

        public RDMORoleInfo[] ProxyGetRoleInfos()
        {
            return ExecuteAction(() => Proxy.GetRoleInfos());
        }

        public Guid[] ProxyGetUserGroupInfos(Guid userInfoId)
        {
            return ExecuteAction(() => Proxy.GetUserGroupInfos(userInfoId));
        }

        public RDMOUserInfo[] ProxyGetUserInfos()
        {
            return ExecuteAction(() => Proxy.GetUserInfos());
        }

        public string[] ProxyGetUserNames()
        {
            return ExecuteAction(() => Proxy.GetUserNames());
        }

        public void ProxyKeepAlive()
        {
            // Returns true only to fit the delegate's result type; the value is thrown away.
            ExecuteAction(() =>
                            {
                                Proxy.KeepAlive();
                                return true;
                            });
        }

        public RDMOSaveInfo ProxySaveConnection(RDMOConnectionInfo connection)
        {
            return ExecuteAction(() => Proxy.SaveConnection(connection));
        }

        public RDMOSaveResult ProxySaveConnectionOverride(RDMOConnectionOverrideInfo connectionOverride)
        {
            return ExecuteAction(() => Proxy.SaveConnectionOverride(connectionOverride));
        }

        public RDMOSaveInfo ProxySaveConnections(RDMOConnectionInfo[] connectionInfos)
        {
            return ExecuteAction(() => Proxy.SaveConnections(connectionInfos));
        }

        public RDMOSaveResult ProxySaveDataSourceSettings(RDMODataSourceSettings dataSourceSettings)
        {
            return ExecuteAction(() => Proxy.SaveDataSourceSettings(dataSourceSettings));
        }

        public RDMOSaveResult ProxySaveGroupInfo(string originalName, RDMOGroupInfo groupInfo)
        {
            return ExecuteAction(() => Proxy.SaveGroupInfo(originalName, groupInfo));
        }

        public void ProxySavePersonalConnections(string content)
        {
            // Like ProxyKeepAlive, it wraps a call without a result in a delegate that returns
            // true.
            ExecuteAction(() =>
                            {
                                Proxy.SavePersonalConnections(content);
                                return true;
                            });
        }

        public RDMOSaveResult ProxySaveRoleInfo(RDMORoleInfo roleInfo)
        {
            return ExecuteAction(() => Proxy.SaveRoleInfo(roleInfo));
        }

        public RDMOSaveResult ProxySaveUserInfo(RDMOUserInfo userInfo)
        {
            return ExecuteAction(() => Proxy.SaveUserInfo(userInfo));
        }

        public RDMOSaveResult ProxySaveUserSettingsSafe(string xml)
        {
            return ExecuteAction(() => Proxy.SaveUserSettings(xml));
        }

        public RDMOSaveResult ProxyUpdateLogEntry(RDMOLogEntry logEntry)
        {
            return ExecuteAction(() => Proxy.UpdateLogEntry(logEntry));
        }

        public RDMOSaveResult ProxyUpdateLogEntryEnd(Guid logEntryId, DateTime endDateTime, string closePrompt)
        {
            return ExecuteAction(() => Proxy.UpdateLogEntryEnd(logEntryId, endDateTime, closePrompt));
        }

        /// <summary>
        /// Forgets only the in-memory credentials. SafePassword and UserName stay as stored.
        /// </summary>
        public override void ResetCredentialCache()
        {
            cacheUserName = null;
            cachePassword = null;
        }

        /// <summary>
        /// Encrypts the connection with the current security provider and saves it. Returns null
        /// when no result came back, for example after a canceled login. Otherwise it shows an
        /// error for any non-success result and returns the server's Exists flag whatever the
        /// result.
        /// </summary>
        public override bool? SaveConnection(Connection connection)
        {
            using (new DebugStopwatch("RDMS.SaveConnection"))
            {
                var result = ProxySaveConnection(ToRDMOConnectionInfo(this, connection, SecurityManager.Provider));
                if (result == null)
                    return null;

                if (result.Result != RDMOSaveResult.Success)
                    RDMOManager.ShowSaveResultError(result.Result, result.ErrorMessage);

                return result.Exists;
            }
        }

        /// <summary>
        /// Sends the current user's overrides keyed by the user info ID, or by Guid.Empty when
        /// there is no user ID.
        /// </summary>
        public override void SaveConnectionOverrides()
        {
            var rdmOverrideInfo = new RDMOConnectionOverrideInfo();
            rdmOverrideInfo.Data = ConnectionOverrideManager.ConnectionUserOverridesSaverString.ToString();
            rdmOverrideInfo.ID = SecurityManager.UserInfoID.GetValueOrDefault();
            ProxySaveConnectionOverride(rdmOverrideInfo);
        }

        /// <summary>
        /// Saves all connections in one call. Returns true only on Success. A missing result, for
        /// example after a canceled login, gives false without a message, while a failure shows the
        /// error first.
        /// </summary>
        public override bool SaveConnections(Connection[] connections)
        {
            var result = ProxySaveConnections(ToRDMOConnectionInfos(this, connections, SecurityManager.Provider));

            if (result == null)
                return false;

            if (result.Result != RDMOSaveResult.Success)
                RDMOManager.ShowSaveResultError(result.Result, result.ErrorMessage);

            return result.Result == RDMOSaveResult.Success;
        }

        public override void SaveDataSourceSettings(DataSourceSettings dataSourceSettings)
        {
            ProxySaveDataSourceSettings(ToRDMODataSourceSettings(dataSourceSettings));
        }

        /// <summary>
        /// Returns true at once when nobody is logged in. Otherwise it asks only for the password
        /// of the logged-in user, with the name fixed and no go-offline option, and logs on again.
        /// Canceling the dialog, or getting a null login result, returns false.
        /// </summary>
        public override bool Unlock()
        {
            if (LoginInfo == null || LoginInfo.UserInfo == null)
                return true;

            using (var loginPrompt = new FrmRDMSLogin())
            {
                loginPrompt.UserNameEditable = false;
                loginPrompt.ShowGoOffline = false;

                loginPrompt.UserName = LoginInfo.UserInfo.Name;
                if (loginPrompt.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    RDMSLoginInfo info;

                    using (new WaitProgressHandler(MsgResources.ConnectingToRemoteDesktopManagerServer, 500))
                    {
                        info = DoLogin(LoginInfo.UserInfo.Name, loginPrompt.Password);
                    }

                    if (info == null || LoginInfo.UserInfo == null)
                        return false;

                    // On success or grace period, the new login info replaces the old, the lock
                    // clears, and ProcessLoginResult attaches the new session key.
                    if (info.Result == RDMOLoginResult.Success || info.Result == RDMOLoginResult.InGracePeriod)
                    {
                        LoginInfo = info;
                        IsLocked = false;
                        ProcessLoginResult(LoginInfo.UserInfo.Name, loginPrompt.Password, false, LoginInfo);
                        return true;
                    }

                    // Every other result makes ProcessLoginResult reset the login state, show the
                    // message and throw RDMSLoginException out of Unlock.
                    ProcessLoginResult(LoginInfo.UserInfo.Name, loginPrompt.Password, false, info);
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Nothing to upgrade on the client side, so it always reports success.
        /// </summary>
        public override bool Upgrade(bool silent)
        {
            return true;
        }

        #endregion

        #region Protected

        protected override AttachmentSubDataSource CreateAttachmentSubDataSource()
        {
            return new RDMSAttachmentSubDataSource();
        }

        protected override InformationSubDataSource CreateInformationSubDataSource()
        {
            return new RDMSInformationSubDataSource();
        }

        protected override LogSubDataSource CreateLogSubDataSource()
        {
            return new RDMSLogSubDataSource();
        }

        protected override SecuritySubDataSource CreateSecuritySubDataSource()
        {
            return new RDMSSecuritySubDataSource();
        }

        protected override TodoSubDataSource CreateTodoSubDataSource()
        {
            return new RDMSTodoSubDataSource();
        }

        #endregion

        #region Private

        /// <summary>
        /// Debug timers for loading. GetConnections wraps the data source settings timer, and the
        /// decrypt and deserialize timers take the foreach timer as their parent.
        /// </summary>
        private static DebugStopwatch MeasureDataSourceSettings()
        {
            return new DebugStopwatch("this.dataSourceSettingsConnectionData", false, true, 3);
        }

        private static DebugStopwatch MeasureDecrypt(DebugStopwatch parent)
        {
            return new DebugStopwatch("Decrypt" + (RunMultiThreaded ? " - multi-threaded" : string.Empty), false, false, 5, parent);
        }

        private static DebugStopwatch MeasureDeserialize(DebugStopwatch parent)
        {
            return new DebugStopwatch("LoadObjectFromString" + (RunMultiThreaded ? " - multi-threaded" : string.Empty), false, false, 5, parent);
        }

        private static DebugStopwatch MeasureForeach()
        {
            return new DebugStopwatch("ConnectionInfos.Foreach", false, true, 4);
        }

        private static DebugStopwatch MeasureGetConnections()
        {
            return new DebugStopwatch("RDMS.GetConnections", true, true, 2);
        }

        /// <summary>
        /// Fixed key the Password property uses to encrypt and decrypt SafePassword.
        /// </summary>
        private static string Key()
        {
            return "<PASSWORD_ENCRYPTION_KEY>";
        }

        /// <summary>
        /// Runs only with multi-threaded loading and detailed debug logging both on. It logs each
        /// record the batch step left without a Connection and shows at most 20 characters of the
        /// decrypted data, or of the raw value when that is empty. The line says decrypt when Data
        /// is empty and deserialize otherwise. For example, a 30-character value logs its first 20
        /// characters followed by three dots.
        /// </summary>
        private static void LogDecryptAndDesrializeConnections(Guid id, DatabaseConnectionInformation databaseConnectionInformation)
        {
            if (RunMultiThreaded && OptionManager.Options.IsDebugLevel(DebugLevel.LoadConnectionsDetailed))
            {
                if (databaseConnectionInformation.Connection == null)
                {
                    var data = databaseConnectionInformation.Data;
                    if (string.IsNullOrEmpty(data))
                    {
                        data = databaseConnectionInformation.Value;
                        if (string.IsNullOrEmpty(data))
                        {
                            data = "<empty/>";
                        }
                    }

                    data = data.Length < 20 ? data : data.Substring(0, 20) + "...";

                    LogManager.LogDebug(string.Format("Connection [ID:{0}] did not multi-thread {2} [Data:{1}]", id, data, string.IsNullOrEmpty(databaseConnectionInformation.Data) ? "decrypt" : "deserialize"), DebugLevel.LoadConnectionsDetailed);
                }
            }
        }

        /// <summary>
        /// Prefers the full object serialized in Settings. It falls back to a field-by-field copy
        /// when Settings is empty or doesn't load, and returns default settings for a null input.
        /// </summary>
        private static DataSourceSettings ToDataSourceSettings(RDMODataSourceSettings dataSourceSettings)
        {
            if (dataSourceSettings == null)
                return new DataSourceSettings();

            if (!string.IsNullOrEmpty(dataSourceSettings.Settings))
            {
                var settings = SerializationManager.LoadObjectFromString<DataSourceSettings>(dataSourceSettings.Settings, false);
                if (settings != null)
                {
                    return settings;
                }
            }

            var set = new DataSourceSettings();

            set.DBID = dataSourceSettings.DBID;
            set.AllowLogCommentsEditing = dataSourceSettings.AllowLogCommentsEditing;
            set.AutoLockOnIdle = (DefaultBoolean)dataSourceSettings.AutoLockOnIdle;
            set.AutoLockOnMinimize = (DefaultBoolean)dataSourceSettings.AutoLockOnMinimize;
            set.AutoLockTimeOut = dataSourceSettings.AutoLockTimeOut;
            set.ConnectionUnsafePassword = dataSourceSettings.ConnectionUnsafePassword;
            set.DisableDragAndDrop = dataSourceSettings.DisableDragAndDrop;
            set.DisableToolPassword = dataSourceSettings.DisableToolPassword;
            set.DisablePrivateVault = dataSourceSettings.DisablePrivateVault;
            set.DisableDataSourcePassword = dataSourceSettings.DisableDataSourcePassword;
            set.DisableUserSpecificSettingsPassword = dataSourceSettings.DisableUserSpecificSettingsPassword;
            set.ExcludedTypes = dataSourceSettings.ExcludedTypes;
            set.HideRegistration = dataSourceSettings.HideRegistration;
            set.CheckMinimalVersion = dataSourceSettings.CheckMinimalVersion;
            set.Serial = dataSourceSettings.Serial;
            set.SystemMessage = dataSourceSettings.SystemMessage;
            set.RDMInstallerPath = dataSourceSettings.RDMInstallerPath;
            set.RDMMinimalVersion = dataSourceSettings.RDMMinimalVersion;
            set.PVMInstallerPath = dataSourceSettings.PVMInstallerPath;
            set.PVMMinimalVersion = dataSourceSettings.PVMMinimalVersion;
            set.AllowOfflineCaching = dataSourceSettings.AllowOfflineCaching;
            set.AllowOfflineMode = dataSourceSettings.AllowOfflineMode;
            set.AllowOfflineEdit = dataSourceSettings.AllowOfflineEdit;
            set.SecurityProviderName = dataSourceSettings.SecurityProviderName;
            set.SecurityProviderSettings = dataSourceSettings.SecurityProviderSettings;
            set.AllowAttachments = dataSourceSettings.AllowAttachments;
            set.AllowClipboardPassword = dataSourceSettings.AllowClipboardPassword;
            set.AllowConnectionLogs = dataSourceSettings.AllowConnectionLogs;
            set.AllowLocalSpecificSettings = dataSourceSettings.AllowLocalSpecificSettings;
            set.AllowRevealPassword = dataSourceSettings.AllowRevealPassword;
            set.AllowSendKeyPassword = dataSourceSettings.AllowSendKeyPassword;
            set.AllowUserSpecificSettings = dataSourceSettings.AllowUserSpecificSettings;
            set.ForceApplicationPasswordWindows = dataSourceSettings.ForceApplicationPasswordWindows;
            set.DisableAutoUpdate = dataSourceSettings.DisableAutoUpdate;
            set.DisableSharedFavorites = dataSourceSettings.DisableSharedFavorites;
            set.PromptForOfflinePassword = (PromptForOfflinePassword)dataSourceSettings.PromptForOfflinePassword;
            set.DisableLocalPassword = dataSourceSettings.DisableLocalPassword;
            set.DisablePasswordVariable = dataSourceSettings.DisablePasswordVariable;
            set.DisableSharedPassword = dataSourceSettings.DisableSharedPassword;
            set.OfflineModeExpiration = dataSourceSettings.OfflineModeExpiration;
            set.PasswordClipboard = (ClipboardAccess)dataSourceSettings.PasswordClipboard;
            set.PasswordHistory = dataSourceSettings.PasswordHistory;

            return set;
        }

        /// <summary>
        /// Wraps a record for DatabaseConnectionInformation: the encrypted payload goes in Value
        /// and the wrapper itself in Object, so the results can be tied back to it.
        /// </summary>
        private static DatabaseConnectionInformation ToDatabaseConnectionInformation(RDMOConnectionInfoThread c)
        {
            return new DatabaseConnectionInformation
            {
                ConnectionID = c.ConnectionInfo.ID,
                Value = c.ConnectionInfo.Data,
                Object = c,
                SecurityGroup = c.ConnectionInfo.SecurityGroup,
                AttachmentCount = c.ConnectionInfo.AttachmentCount,
                AttachmentPrivateCount = c.ConnectionInfo.AttachmentPrivateCount,
                TodoOpenCount = c.ConnectionInfo.TodoOpenCount,
            };
        }


        /// <summary>
        /// Decrypts and deserializes all records in one batch, then walks them in input order.
        /// Delete entries without data become stub connections built from metadata, so the
        /// intelligent cache can remove them. Other records get a second single-threaded attempt
        /// when needed, and records that still fail are skipped without notice. Surviving
        /// connections take their ID, security group and inheritance flag from the record, and
        /// their name and group from metadata when those are non-empty.
        /// </summary>
        private void DecryptAndDesrializeConnections(IEnumerable<RDMOConnectionInfoThread> connectionInfos, List<Connection> result)
        {
            using (var foreachWatch = MeasureForeach())
            {
                using (var deserializeWatch = MeasureDeserialize(foreachWatch))
                {
                    using (var decryptwatch = MeasureDecrypt(foreachWatch))
                    {
                        #region Simple multi-threading

                        var databaseconnectionsInformation = connectionInfos.Select(ToDatabaseConnectionInformation).ToList();

                        DatabaseConnectionInformation.DecryptAndDeserializeData(this, databaseconnectionsInformation);

                        foreach (var databaseConnectionInformation in databaseconnectionsInformation)
                        {
                            var thread2 = (RDMOConnectionInfoThread)databaseConnectionInformation.Object;
                            // Copies the batch result onto the wrapper, because
                            // VerifyDecryptAndDesrializeConnections and the code after it read it
                            // from there.
                            thread2.Connection = databaseConnectionInformation.Connection;
                            var info = thread2.ConnectionInfo;

                            Connection connection;
                            // A deleted entry arrives without a payload, so only the metadata
                            // fields are available to describe it.
                            if (string.IsNullOrEmpty(databaseConnectionInformation.Data) && info.IntelligentCacheAction == RDMSProxy.IntelligentCacheAction.Delete)
                            {
                                connection = new Connection();
                                connection.ID = info.ID;
                                connection.SecurityGroup = info.SecurityGroup;
                                connection.Name = info.MetaData.Name;
                                connection.Group = info.MetaData.Group;
                                connection.ConnectionType = (ConnectionType)info.MetaData.ConnectionType;
                                connection.IntelligentCacheAction = (IntelligentCacheAction)info.IntelligentCacheAction;

                                result.Add(connection);
                                continue;
                            }

                            LogDecryptAndDesrializeConnections(info.ID, databaseConnectionInformation);

                            if (!VerifyDecryptAndDesrializeConnections(thread2, deserializeWatch, decryptwatch))
                            {
                                continue;
                            }

                            connection = thread2.Connection;
                            if (connection == null)
                                continue;
                            
                            // The server record's values win over whatever was stored inside the
                            // encrypted payload.
                            connection.ID = info.ID;
                            connection.SecurityGroup = info.SecurityGroup;
                            if (!string.IsNullOrEmpty(info.MetaData.Name))
                                connection.Name = info.MetaData.Name;
                            if (!string.IsNullOrEmpty(info.MetaData.Group))
                                connection.Group = info.MetaData.Group;
                            connection.SecurityGroupInherited = info.MetaData.SecurityGroupInherited;
                            connection.IntelligentCacheAction = (IntelligentCacheAction)info.IntelligentCacheAction;

                            result.Add(connection);
                        }

                        #endregion
                    }
                }
            }
        }


        /// <summary>
        /// Tries Login2 with the client version, the client tag and an encrypted password, unless
        /// an earlier call already switched to the old Login. A SOAP fault whose message names the
        /// Login2 action marks the server as old and retries with Login. Other SOAP faults are
        /// logged and give null. A network failure gives null when the application goes offline,
        /// and is rethrown otherwise.
        /// </summary>
        private RDMSLoginInfo DoLogin(string userName, string password)
        {
            var par = new RDMOLoginParameters();
            par.Version = ApplicationManager.Version;
            par.Client = ApplicationManager.Descriptor.Tag;
            par.SafePassword = RDMSManager.EncryptPassword(password);

            if (isUsingOldLogin)
            {
                ProfileManager.LogDebug("RDMS Login (old)");
                return proxy.Login(userName, password);
            }

            try
            {
                ProfileManager.LogDebug("RDMS Login");
                return proxy.Login2(userName, password, par);
            }
            catch (SoapException ex)
            {
                LogManager.LogSilentError(ex, true);
                if (ex.Message.Contains("SOAPAction: http://daldevel.net/rdms/Login2"))
                {
                    isUsingOldLogin = true;
                    ProfileManager.LogDebug("RDMS Login (old)");
                    return proxy.Login(userName, password);
                }
            }
            catch (WebException)
            {
                if (OfflineManager.GoOfflineFromException())
                    return null;

                throw;
            }

            return null;
        }

        /// <summary>
        /// Makes sure a proxy exists and, when not logged in, finds credentials and logs on. A new
        /// proxy is built when there is none or no session. Stored credentials are used after
        /// variable expansion. When either one is empty, or useCredentials is false, cached
        /// credentials are used if useCredentials is true and both are present; otherwise the
        /// dialog is shown.
        /// </summary>
        private void Login(bool useCredentials)
        {
            if (proxy == null || !IsLogged)
            {
                proxy = RDMSManager.CreateProxy(Server);

                if (RetryCount > 1)
                    proxy.RetryCount = RetryCount;
            }

            // Cleared on every call, so a cancel from an earlier attempt doesn't block this one.
            proxy.UserCanceled = false;

            if (!IsLogged)
            {
                var loggedUserName = VariableManager.ExpandVariables(UserName);
                var loggedPassword = VariableManager.ExpandVariables(Password);
                var rememberPassword = false;

                if ((string.IsNullOrEmpty(loggedUserName)) || (string.IsNullOrEmpty(loggedPassword)) || (!useCredentials))
                {
                    if (!useCredentials || StringUtils.IsNullOrEmpty(cachePassword) || string.IsNullOrEmpty(cacheUserName))
                    {
                        using (var loginPrompt = new FrmRDMSLogin())
                        {
                            loginPrompt.AlwaysAskForPassword = AlwaysAskForPassword;

                            if (!PromptForUserName)
                                loginPrompt.UserName = loggedUserName;

                            if (!AlwaysAskForPassword)
                                loginPrompt.Password = loggedPassword;

                            // OK takes the dialog's values, Abort throws GoOfflineException, and
                            // any other result marks the proxy canceled and returns without
                            // logging on.
                            var res = loginPrompt.ShowDialog(UIManager.OwnerForm);

                            if (res == DialogResult.OK)
                            {
                                rememberPassword = loginPrompt.RememberPassword;

                                loggedUserName = loginPrompt.UserName;
                                loggedPassword = loginPrompt.Password;
                            }
                            else if (res == DialogResult.Abort)
                            {
                                throw new GoOfflineException();
                            }
                            else
                            {
                                proxy.UserCanceled = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        loggedUserName = cacheUserName;
                        loggedPassword = StringUtils.FromSecureString(cachePassword);
                    }
                }

                // The offline user and hash are recorded before the server answers, so they hold
                // these credentials even if the login then fails.
                SecurityManager.OfflineHash = SecurityManager.CreateHash(loggedPassword);
                SecurityManager.OfflineUser = loggedUserName;

                using (new WaitProgressHandler(MsgResources.ConnectingToRemoteDesktopManagerServer, 500))
                {
                    var info = DoLogin(loggedUserName, loggedPassword);
                    // A null result, from going offline or from an unrecognized SOAP fault, leaves
                    // IsLogged false and returns without an error.
                    if (info == null)
                        return;
                    LoginInfo = info;
                }

                ProcessLoginResult(loggedUserName, loggedPassword, rememberPassword, LoginInfo);
            }
        }

        /// <summary>
        /// Stops the keep-alive timer, forgets cached credentials and shows the reason. The caller
        /// then throws.
        /// </summary>
        private void ProcessInvalidLogin(Exception ex)
        {
            IsLogged = false;
            ResetCredentialCache();

            UIManager.ShowErrorMessage(ex.Message, false);
        }

        /// <summary>
        /// On Success or InGracePeriod it sets the session key as the SOAP header, starts
        /// keep-alive, caches the credentials in memory, optionally saves the password, and warns
        /// about a grace period. Every other result resets the login, shows its message and throws
        /// RDMSLoginException, which the Proxy getter catches to retry with the dialog.
        /// </summary>
        private void ProcessLoginResult(string userName, string password, bool rememberPassword, RDMSLoginInfo rdmsLoginInfo)
        {
            switch (rdmsLoginInfo.Result)
            {
                case RDMOLoginResult.Success:
                case RDMOLoginResult.InGracePeriod:

                    // Later service calls identify the session through this header, so it must be
                    // set before IsLogged turns true.
                    proxy.SessionHeaderValue = new SessionHeader();
                    proxy.SessionHeaderValue.s = rdmsLoginInfo.SessionKey;

                    IsLogged = true;
                    cacheUserName = userName;
                    cachePassword = StringUtils.ToSecureString(password);

                    if (rememberPassword)
                    {
                        // The Password setter encrypts the text into SafePassword, and saving the
                        // options writes it to disk.
                        Password = password;
                        OptionManager.SaveOptions(false);
                    }

                    if (rdmsLoginInfo.Result == RDMOLoginResult.InGracePeriod)
                    {
                        UIManager.ShowMessage(MsgResources.YourRemoteDesktopManagerServerSubscriptionIsExpiredYouAreInGracePeriod);
                    }

                    break;
                case RDMOLoginResult.ExpiredSubscription:
                    var exp = new RDMSLoginException(MsgResources.YourRemoteDesktopManagerServerSubscriptionIsExpired);
                    ProcessInvalidLogin(exp);
                    throw exp;
                case RDMOLoginResult.InvalidSubscription:
                    var iv = new RDMSLoginException(MsgResources.TheCurrentDataSourceSubscriptionIsInvalid);
                    ProcessInvalidLogin(iv);
                    throw iv;
                case RDMOLoginResult.DisabledUser:
                    var du = new RDMSLoginException(MsgResources.TheUserIsDisabled);
                    ProcessInvalidLogin(du);
                    throw du;
                case RDMOLoginResult.NotApprovedUser:
                    var nap = new RDMSLoginException(MsgResources.RDMSUserIsNotApproved);
                    ProcessInvalidLogin(nap);
                    throw nap;
                default:
                    var ex = new RDMSLoginException(MsgResources.InvalidUserNameOrPasswordPleaseVerifyYourCredentials);
                    ProcessInvalidLogin(ex);
                    throw ex;
            }
        }

        /// <summary>
        /// Sends the caller's cache ID and version, so the server can answer that the connections
        /// are cached instead of resending them.
        /// </summary>
        private RDMODataSourceSettings ProxyGetData(string proxyConnectionCacheID, byte[] version)
        {
            var options = new RDMODataOptions();
            options.ConnectionCacheID = proxyConnectionCacheID;
            options.Version = version;

            return ExecuteAction(() => Proxy.GetData(options));
        }

        /// <summary>
        /// Returns true without work when multi-threaded loading ran and already produced a
        /// connection. Otherwise it decrypts and deserializes the record again on this thread,
        /// timing each step. It returns false when decryption gives no data or deserialization
        /// gives no connection. The result is written back onto the wrapper, which the caller reads
        /// next.
        /// </summary>
        private bool VerifyDecryptAndDesrializeConnections(RDMOConnectionInfoThread connectionInfoThread, DebugStopwatch deserializeStopwatch, DebugStopwatch decryptStopwatch)
        {
            if (!RunMultiThreaded || connectionInfoThread.Connection == null)
            {
                var log = connectionInfoThread.Connection == null && OptionManager.Options.IsDebugLevel(DebugLevel.LoadConnectionsDetailed);
                var databaseconnectionsInformation = ToDatabaseConnectionInformation(connectionInfoThread);

                decryptStopwatch.Run(false);
                databaseconnectionsInformation.DecryptData(this, false);
                decryptStopwatch.Pause();

                if (log)
                {
                    LogManager.LogDebug(string.Format("Decrypt trying again... {0}", string.IsNullOrEmpty(databaseconnectionsInformation.Data) ? "failed" : "worked"), DebugLevel.LoadConnectionsDetailed);
                }

                if (string.IsNullOrEmpty(databaseconnectionsInformation.Data))
                {
                    return false;
                }

                deserializeStopwatch.Run(false);
                databaseconnectionsInformation.DeserializeData(false);
                ((RDMOConnectionInfoThread)databaseconnectionsInformation.Object).Connection = databaseconnectionsInformation.Connection;
                deserializeStopwatch.Pause();

                if (log)
                {
                    LogManager.LogDebug(string.Format("Deserialize trying again... {0}", connectionInfoThread.Connection == null ? "failed" : "worked"), DebugLevel.LoadConnectionsDetailed);
                }

                if (connectionInfoThread.Connection == null)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Skips the ping when offline or without an internet connection. Errors are swallowed and
        /// logged for debugging, except the one whose message is the server's invalid-session text.
        /// </summary>
        private void timerKeepAlive_Tick(object sender, EventArgs e)
        {
            if (OfflineManager.IsOffline)
                return;

            if (!AspNetUtils.IsInternetConnected)
                return;

            try
            {
                ProxyKeepAlive();
            }
            catch (Exception ex)
            {
                if (!ex.Message.Contains("Invalid session provided!!!"))
                {
                    LogManager.LogDebugError(ex);
                }
            }
        }
    }
}
