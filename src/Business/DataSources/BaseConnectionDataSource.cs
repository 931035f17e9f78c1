namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Security;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Daldevel.RemoteDesktopManager.Controls;
    using Daldevel.RemoteDesktopManager.Forms;
    using Daldevel.RemoteDesktopManager.Frames.Embedded;
    using Daldevel.RemoteDesktopManager.Managers;
    using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
    using Daldevel.Utils;
    using Daldevel.RemoteDesktopManager.Properties;

    /// <summary>
    /// Members marked XmlIgnore hold runtime state that is not written when the object is
    /// XML-serialized, and DefaultValue attributes let XmlSerializer omit settings that still have
    /// their default value.
    /// </summary>
    public abstract class BaseConnectionDataSource : IConnectionDataSource, IImageItem
    {
        #region Members

        /// <summary>
        /// Read through ConnectionCacheID, which hides it while session caching is disabled.
        /// </summary>
        private string connectionCacheId;
        /// <summary>
        /// Null until set; the ConnectionCacheVersion getter substitutes MinVersion for null, so
        /// readers never get null from it.
        /// </summary>
        private byte[] connectionCacheVersion;
        /// <summary>
        /// Built lazily by OfflinePassword and cleared by ResetOfflinePassword, so the hash is
        /// computed again on the next access.
        /// </summary>
        private SecureString connectionPassword;

        /// <summary>
        /// Nesting depth of BeginBatch and EndBatch calls; IsInBatch is true while it is above
        /// zero.
        /// </summary>
        private int isInBatchCount = 0;
        /// <summary>
        /// Backing field kept separate so the IsOffline setter can compare old and new values.
        /// </summary>
        private bool isOffline;

        #endregion Members

        #region Abstract

        public abstract DataSourceCategory Category { get; }

        public abstract DataSourceType DataSourceType { get; }

        public abstract Image ImageLarge { get; }

        public abstract Image ImageSmall { get; }

        public abstract bool IsUpgradeRequired { get; }

        public abstract string TypeName { get; }

        [XmlIgnore]
        public abstract int Version { get; set; }

        public abstract bool DeleteConnection(Connection connection);

        public abstract Connection[] GetConnections();

        #endregion Abstract

        #region Constructor

        protected BaseConnectionDataSource()
        {
            this.InitializeDBID();
            this.Name = string.Empty;
            this.OfflineVersion = -1;
            // Every new instance gets fresh GUIDs; Clone still ends up with the source's ID
            // because Assign copies it over this one.
            this.ID = Guid.NewGuid();
            this.PersonalDataSourceID = Guid.NewGuid();
            this.LockUICode = string.Empty;
            this.VersionStamp = string.Empty;
            this.VPN = new VPNConnection();
            this.HttpBrowserLinkerList = new List<HttpBrowserLinkerInfo>();
            this.SessionCachingType = SessionCachingType.IntelligentCaching;
            // These virtual factory calls run before a derived constructor's body, so overrides
            // cannot rely on state that the derived constructor sets.
            this.CreateSubConnection();
            this.UserSettings = new DataSourceUserSettings();
            // Set here to match the DefaultValue(true) attribute, so a value omitted during
            // serialization reads back the same.
            this.AllowOfflineCaching = true;
            this.BackupFileName = string.Empty;
            this.BackupConnectionType = BackupConnectionType.None;
            this.OnlineBackupDataSourceName = string.Empty;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Returns a new 8-byte array on each call, so a caller that changes it cannot affect later
        /// reads; VersionEqual compares by SequenceEqual, so a fresh array still matches.
        /// </summary>
        public static byte[] MinVersion { get { return new byte[8]; } }

        #region IConnectionDataSource

        public virtual bool AllowLock
        {
            get { return false; }
        }

        [DefaultValue(true)]
        public bool AllowOfflineCaching { get; set; }

        [DefaultValue(false)]
        public bool AllowOfflineEdit { get; set; }

        [DefaultValue(false)]
        public bool AllowOfflineMode { get; set; }

        [DefaultValue(false)]
        public bool AlwaysAskForPassword { get; set; }

        [XmlIgnore]
        public AttachmentSubDataSource Attachment { get; private set; }

        [DefaultValue(false)]
        public bool AutoGoOffline { get; set; }

        [DefaultValue(0)]
        public int AutoRefreshInterval { get; set; }

        [DefaultValue(BackupConnectionType.None)]
        public BackupConnectionType BackupConnectionType { get; set; }

        [DefaultValue("")]
        public string BackupFileName { get; set; }

        public virtual ClearTextPasswordMode ClearTextPasswordMode
        {
            get { return ClearTextPasswordMode.None; }
        }

        [XmlIgnore]
        public string ConnectionCacheID
        {
            // Returns empty while SessionCachingType is Disabled, even when an ID was stored, so
            // callers see no cache.
            get { return SessionCachingType == SessionCachingType.Disabled ? string.Empty : this.connectionCacheId; }
            set { this.connectionCacheId = value; }
        }

        [XmlIgnore]
        public byte[] ConnectionCacheVersion
        {
            get
            {
                // Falls back to MinVersion when caching is disabled or nothing is cached yet, so
                // this getter never returns null, even after null is assigned.
                if (SessionCachingType == SessionCachingType.Disabled) { return MinVersion; }
                if (connectionCacheVersion == null) { return MinVersion; }
                return this.connectionCacheVersion;
            }
            set
            {
                this.connectionCacheVersion = value;
            }
        }

        [XmlIgnore]
        public CustomerSubDataSource Customer { get; private set; }

        [DefaultValue("")]
        public virtual string DBID { get; set; }

        public virtual string Description
        {
            get { return this.ToString(); }
        }

        [DefaultValue(false)]
        public bool DisableLock { get; set; }

        [DefaultValue(false)]
        public bool DisableRevealPassword { get; set; }

        public string DisplayName
        {
            get { return Name; }
        }

        public string DisplayText
        {
            get { return this.ToString(); }
        }

        [DefaultValue("")]
        public string GoogleAuthenticator { get; set; }

        [XmlIgnore]
        public bool HasVerifiedPromptForOfflineMode { get; set; }

        [XmlIgnore]
        public List<HttpBrowserLinkerInfo> HttpBrowserLinkerList { get; set; }
        /// <summary>
        /// Array view of HttpBrowserLinkerList for XML serialization; the setter ignores null and
        /// refills the existing list in place, so the instance created in the constructor is kept.
        /// </summary>
        public HttpBrowserLinkerInfo[] HttpBrowserLinkers
        {
            get { return this.HttpBrowserLinkerList.ToArray(); }
            set { if (value == null) { return; } this.HttpBrowserLinkerList.Clear(); this.HttpBrowserLinkerList.AddRange(value); }
        }

        public Guid ID { get; set; }

        [XmlIgnore]
        public InformationSubDataSource Information { get; private set; }

        public virtual bool IsAdvancedDataSource
        {
            get { return false; }
        }

        public virtual bool IsAutoRefreshSupported
        {
            // True only for a positive interval; zero, the default, or a negative value means no
            // auto refresh.
            get { return this.AutoRefreshInterval > 0; }
        }

        public virtual bool IsDataSourceSettingsSupported
        {
            get { return true; }
        }

        [DefaultValue(false)]
        public bool IsDefault { get; set; }

        [XmlIgnore]
        public bool IsDisabled { get; set; }

        public virtual bool IsEnterpriseDataSource
        {
            get { return this.Category == DataSourceCategory.Enterprise; }
        }

        public virtual bool IsExpired
        {
            get { return false; }
        }

        public bool IsInBatch
        {
            get { return this.isInBatchCount > 0; }
        }

        public virtual bool IsInternal
        {
            get { return false; }
        }

        [XmlIgnore]
        public bool IsLocked { get; protected set; }
        
        [XmlIgnore]
        public bool IsOffline
        {
            get { return this.isOffline; }
            // The old value is compared so that OfflineChanged runs only on a real transition, not
            // when the same value is assigned again.
            set
            {
                var oldValue = this.isOffline;
                this.isOffline = value;
                if (oldValue != value)
                {
                    this.OfflineChanged();
                }
            }
        }

        [XmlIgnore]
        public bool IsOfflineInitialized { get; set; }

        public virtual bool IsReadOnly { get; set; }

        [XmlIgnore]
        public string LastSystemMessage { get; set; }

        [DefaultValue("")]
        public string LockUICode { get; set; }

        [XmlIgnore]
        public LogSubDataSource Log { get; private set; }

        [DefaultValue("")]
        public string Name { get; set; }

        public virtual string NameID
        {
            get { return this.GetType().Name.Replace("ConnectionDataSource", string.Empty); }
        }

        [XmlIgnore]
        public OfflineMode OfflineMode
        {
            get
            {
                // Flags are checked by priority: AllowOfflineEdit wins, then AllowOfflineMode,
                // then AllowOfflineCaching; for example, Edit true with Mode false still reads as
                // ReadWrite.
                return this.AllowOfflineEdit ? OfflineMode.ReadWrite : (this.AllowOfflineMode ? OfflineMode.ReadOnly : (this.AllowOfflineCaching ? OfflineMode.Cache : OfflineMode.Disabled));
            }
            set
            {
                // Each level turns on the flags of every lower level, so reading the property back
                // returns the value just set; an unknown value leaves all three flags unchanged.
                switch (value)
                {
                    case OfflineMode.Disabled:
                        this.AllowOfflineCaching = false;
                        this.AllowOfflineMode = false;
                        this.AllowOfflineEdit = false;
                        break;
                    case OfflineMode.Cache:
                        this.AllowOfflineCaching = true;
                        this.AllowOfflineMode = false;
                        this.AllowOfflineEdit = false;
                        break;
                    case OfflineMode.ReadOnly:
                        this.AllowOfflineCaching = true;
                        this.AllowOfflineMode = true;
                        this.AllowOfflineEdit = false;
                        break;
                    case OfflineMode.ReadWrite:
                        this.AllowOfflineCaching = true;
                        this.AllowOfflineMode = true;
                        this.AllowOfflineEdit = true;
                        break;
                    default:
                        break;
                }
            }
        }

        public SecureString OfflinePassword
        {
            get
            {
                // Computed once and then cached. Default mode hashes DefaultSecurity, and Enhanced
                // mode hashes the offline manager's password followed by DefaultSecurity, so the
                // result differs per machine and per data source. Any other OfflineSecurity value
                // leaves the field null, and the getter returns null.
                if (this.connectionPassword == null)
                {
                    switch (OptionManager.Options.OfflineSecurity)
                    {
                        case OfflineSecurity.Default:
                            this.connectionPassword = SecurityManager.CreateHash(this.DefaultSecurity).ToSecureString();
                            break;
                        case OfflineSecurity.Enhanced:
                            this.connectionPassword = SecurityManager.CreateHash(OfflineManager.Password.FromSecureString() + this.DefaultSecurity).ToSecureString();
                            break;
                    }
                }
                return this.connectionPassword;
            }
        }

        [XmlIgnore]
        public int OfflineVersion { get; set; }

        [DefaultValue("")]
        public string OnlineBackupDataSourceName { get; set; }

        public Guid PersonalDataSourceID { get; set; }

        [DefaultValue(PingOnlineMethod.None)]
        public PingOnlineMethod PingOnlineMethod { get; set; }

        public virtual bool PromptForOfflineMode { get; set; }

        [XmlIgnore]
        public SecuritySubDataSource Security { get; private set; }

        [DefaultValue(SessionCachingType.IntelligentCaching)]
        public SessionCachingType SessionCachingType { get; set; }

        public virtual string SubTypeValue
        {
            get { return string.Empty; }
        }

        public virtual bool SupportDataSourceInfo
        {
            get { return false; }
        }

        public virtual bool SupportDataSourceInfoHtml
        {
            get { return false; }
        }

        public virtual bool SupportIntelligentCaching
        {
            get { return false; }
        }

        public virtual bool SupportLogOff
        {
            get { return false; }
        }

        public virtual bool SupportMasterKey
        {
            get { return false; }
        }

        public virtual bool SupportOfflineMode
        {
            get { return false; }
        }

        public virtual bool SupportOnlineBackup
        {
            get { return false; }
        }

        public virtual bool SupportPingOnline
        {
            get { return false; }
        }

        [XmlIgnore]
        public TodoSubDataSource Todo { get; private set; }

        public DataSourceUserSettings UserSettings { get; set; }

        public VPNConnection VPN { get; set; }
        

        [DefaultValue("")]
        public string VersionStamp { get; set; }

        [DefaultValue("")]
        public string Yubikey { get; set; }

        #endregion IConnectionDataSource

        #region IImageItem

        /// <summary>
        /// Explicit implementation, so image lists show the small image without adding a public
        /// Image property to the class.
        /// </summary>
        Image IImageItem.Image
        {
            get { return this.ImageSmall; }
        }

        #endregion IImageItem

        #region Private Properties

        private string DefaultSecurity
        {
            // Machine name followed by the ID's text; for example, machine PC1 gives "PC1" plus
            // the GUID string, which OfflinePassword then hashes.
            get { return Environment.MachineName + this.ID.ToString(); }
        }

        #endregion Private Properties

        #endregion Properties

        #region Methods

        #region IConnectionDataSource

        /// <summary>
        /// Copies settings from this instance onto the target, so the direction is this to
        /// dataSource. The ID is included, so a clone keeps the same identity. A null target is
        /// ignored. The base version does not copy runtime state such as the cache ID, offline
        /// flag, lock state or user settings.
        /// </summary>
        public virtual void Assign(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null) { return; }

            dataSource.ID = this.ID;

            dataSource.IsDefault = this.IsDefault;
            dataSource.AlwaysAskForPassword = this.AlwaysAskForPassword;

            dataSource.LockUICode = this.LockUICode;
            dataSource.VersionStamp = this.VersionStamp;
            dataSource.IsReadOnly = this.IsReadOnly;
            

            dataSource.Name = this.Name;

            dataSource.AllowOfflineCaching = this.AllowOfflineCaching;
            dataSource.AllowOfflineEdit = this.AllowOfflineEdit;
            dataSource.AllowOfflineMode = this.AllowOfflineMode;
            dataSource.AutoGoOffline = this.AutoGoOffline;
            dataSource.PingOnlineMethod = this.PingOnlineMethod;
            dataSource.PromptForOfflineMode = this.PromptForOfflineMode;

            dataSource.AutoRefreshInterval = this.AutoRefreshInterval;
            dataSource.OnlineBackupDataSourceName = OnlineBackupDataSourceName;
            dataSource.BackupFileName = this.BackupFileName;
            dataSource.BackupConnectionType = this.BackupConnectionType;

            dataSource.SessionCachingType = this.SessionCachingType;

            dataSource.DisableRevealPassword = this.DisableRevealPassword;
            dataSource.DisableLock = this.DisableLock;

            // Cloned so the two data sources do not share one VPNConnection instance.
            dataSource.VPN = this.VPN.Clone();
        }

        public virtual Connection[] BeforeImportFromFile(Connection[] connections)
        {
            return connections;
        }

        public virtual void BeginBatch()
        {
            // Must be paired with EndBatch; nested batches only raise the count.
            this.isInBatchCount++;
        }

        public BaseConnectionDataSource Clone()
        {
            // Create needs the runtime type's public parameterless constructor; Assign then copies
            // this instance's settings into the new one.
            var clone = this.Create();
            if (clone == null) { return null; }
            this.Assign(clone);
            return clone;
        }

        public virtual object ConvertVersionFromBytes(byte[] bytes)
        {
            return bytes;
        }

        public virtual byte[] ConvertVersionToBytes(object value)
        {
            // Anything that is not a byte array, including null, maps to MinVersion.
            return value as byte[] ?? MinVersion;
        }

        public virtual Frames.DataSources.FreBaseDataSource CreateFrame()
        {
            return null;
        }

        public virtual FreEmbeddedView CreateFrameDataSourceInfo()
        {
            return null;
        }

        public virtual void DisableDataSourcePassword()
        {
        }

        public virtual void EndBatch()
        {
            this.isInBatchCount--;
            // Clamped at zero so that an extra EndBatch cannot leave the count negative, which
            // would keep a later BeginBatch from entering batch mode.
            if (this.isInBatchCount < 0)
            {
                this.isInBatchCount = 0;
            }
        }

        public virtual string GetClearTextPassword(Connection connection)
        {
            return string.Empty;
        }

        public virtual string GetConnectionErrorMessage(Exception exception, bool includeGenericMessage = true)
        {
            // Dropbox exceptions carry their text in the response, so that text replaces the
            // exception's own message; with includeGenericMessage the text is wrapped in the "data
            // source unavailable" resource format.
            var message = exception.Message;
            if (exception is DropNet.Exceptions.DropboxException)
            {
                var ex = exception as DropNet.Exceptions.DropboxException;
                message = ex.Response.ErrorMessage;
            }

            return !includeGenericMessage ? message : string.Format(MsgResources.TheCurrentDatasourceIsUnavailableX, message);
        }

        public virtual DataSourceSettings GetDataSourceSettings()
        {
            return new DataSourceSettings { SecurityProviderName = NoSecurityProvider.ProviderName };
        }

        public HttpBrowserLinkerInfo GetHttpBrowserLinkerInfo(Guid id)
        {
            // Returns null when no linker has this ID; if IDs repeat, the first match wins.
            return this.HttpBrowserLinkerList.Where(i => i.Id == id).FirstOrDefault();
        }

        public virtual List<string> GetOfflineValues()
        {
            return null;
        }

        public virtual Connection[] GetSecureConnectionGroups()
        {
            return null;
        }

        public virtual bool HasSecurityChanged()
        {
            return true;
        }

        public virtual bool HasSessionChanged()
        {
            return false;
        }

        public virtual bool Initialize()
        {
            return true;
        }

        public virtual void Lock()
        {
        }

        public virtual void Logoff(bool reset = true)
        {
            // The base only clears the session cache ID and version through ResetConnectionCache,
            // so overrides should call it to keep that behaviour.
            this.ResetConnectionCache();
        }

        public virtual bool MigrateStandardEdition()
        {
            return false;
        }

        public virtual void NotifyCurrentUserInfoChanged()
        {
            if (this.Log != null) { this.Log.NotifyCurrentUserInfoChanged(); }
            if (this.Security != null) { this.Security.NotifyCurrentUserInfoChanged(); }
            if (this.Attachment != null) { this.Attachment.NotifyCurrentUserInfoChanged(); }
        }

        public virtual bool PingOnline()
        {
            return true;
        }

        public virtual bool ReSaveConnections(Connection[] connections, DataSourceSettings dataSourceSettings)
        {
            // The base ignores dataSourceSettings and saves each connection through
            // SaveConnections.
            return this.SaveConnections(connections);
        }

        public void ResetConnectionCache()
        {
            this.ConnectionCacheID = string.Empty;
            // Setting MinVersion makes ConnectionCacheVersion read the same as an empty cache.
            this.ConnectionCacheVersion = MinVersion;
        }

        public virtual void ResetCredentialCache()
        {
        }

        public void ResetOfflinePassword()
        {
            this.connectionPassword = null;
        }

        public virtual bool? RestoreConnections(Connection[] connections)
        {
            return false;
        }

        public virtual void SaveConnectionOverrides()
        {
        }

        public virtual bool SaveConnections(Connection[] connections)
        {
            if (connections == null) { return false; }
            // All stops at the first connection whose SaveConnection returns null, leaving the
            // rest unsaved. Only null counts as failure, so a false result passes. An empty array
            // returns true.
            return connections.All(connection => this.SaveConnection(connection) != null);
        }

        public virtual void SaveDataSourceSettings(DataSourceSettings dataSourceSettings)
        {
        }

        public virtual void SaveUserSettings()
        {
        }

        public virtual void SetDefaultSettings()
        {
        }

        public virtual void SetOfflineValues(List<string> values)
        {
        }

        /// <summary>
        /// The nullable result lets an implementation report failure with null, which
        /// SaveConnections treats as a failed save.
        /// </summary>
        public abstract System.Nullable<bool> SaveConnection(Connection connection);

        public bool ShouldSerializePersonalDataSourceID()
        {
            // XmlSerializer finds ShouldSerialize methods by naming convention, so
            // PersonalDataSourceID is written only for advanced data sources.
            return this.IsAdvancedDataSource;
        }

        public bool ShouldSerializeVPN()
        {
            // VPN settings are written only for the AlwaysConnect mode; for other modes nothing is
            // saved, so after loading, the constructor's new VPNConnection applies.
            return this.VPN.Mode == VPNMode.AlwaysConnect;
        }

        public virtual void Tick()
        {
        }

        public override string ToString()
        {
            // Appends the localized offline label in parentheses while offline, and a null Name
            // becomes empty; DisplayText and Description both return this.
            return this.IsOffline ? StringUtils.NullToEmpty(this.Name) + " (" + BusinessResources.Offline + ")" : StringUtils.NullToEmpty(this.Name);
        }

        public virtual bool Unlock()
        {
            return true;
        }

        public virtual bool VersionEqual(byte[] version)
        {
            // Compares element by element with the current cache version, which is MinVersion
            // whenever caching is disabled or nothing is cached.
            return this.ConnectionCacheVersion.SequenceEqual(version);
        }

        public abstract bool Upgrade(bool silent = false);

        #endregion IConnectionDataSource

        internal virtual void AfterDeserialized()
        {
        }

        protected static bool CanMigrateStandardFile(string source, string destination)
        {
            // True only when the source exists, its path starts with the local application data
            // folder joined with the application's subdirectory with "Free" removed, and the
            // destination does not exist yet, so migration never overwrites a file.
            if (!System.IO.File.Exists(source)) { return false; }

            var directory = Environment.ExpandEnvironmentVariables(System.IO.Path.Combine(
                                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                ApplicationManager.Descriptor.LocalApplicationSubDirectory.Replace("Free", "")));

            if (!source.StartsWith(directory)) { return false; }

            return !System.IO.File.Exists(destination);
        }

        protected static void DoAdd(List<Connection> list, Connection connection)
        {
            // A null list or connection is ignored instead of throwing.
            if (list == null) return;
            if (connection == null) return;
            list.Add(connection);
        }

        protected static void DoRemove(List<Connection> list, Connection connection)
        {
            if (list == null) return;
            if (connection == null) return;
            // Matches by ID rather than by reference, so every entry with that ID is removed,
            // including other instances of the same connection.
            list.RemoveAll(i => i.ID == connection.ID);
        }

        protected BaseConnectionDataSource Create()
        {
            // Each subclass needs a public parameterless constructor for this call and for Clone
            // to work.
            return Activator.CreateInstance(this.GetType()) as BaseConnectionDataSource;
        }

        /// <summary>
        /// Overrides may return null to leave out a sub data source; CreateSubConnection and
        /// NotifyCurrentUserInfoChanged both check for null.
        /// </summary>
        protected virtual AttachmentSubDataSource CreateAttachmentSubDataSource()
        {
            return new AttachmentSubDataSource();
        }

        protected virtual CustomerSubDataSource CreateCustomerSubDataSource()
        {
            return new CustomerSubDataSource();
        }

        protected virtual InformationSubDataSource CreateInformationSubDataSource()
        {
            return new InformationSubDataSource();
        }

        protected virtual LogSubDataSource CreateLogSubDataSource()
        {
            return new LogSubDataSource();
        }

        protected virtual SecuritySubDataSource CreateSecuritySubDataSource()
        {
            return new SecuritySubDataSource();
        }

        protected virtual TodoSubDataSource CreateTodoSubDataSource()
        {
            return new TodoSubDataSource();
        }

        /// <summary>
        /// Called by the IsOffline setter after the field has changed, and only when the value
        /// actually differs.
        /// </summary>
        protected virtual void OfflineChanged()
        {
        }

        /// <summary>
        /// Each created sub data source gets Parent set to this instance right away; null results
        /// are skipped and left as null.
        /// </summary>
        private void CreateSubConnection()
        {
            this.Security = this.CreateSecuritySubDataSource();
            if (this.Security != null) { this.Security.Parent = this; }

            this.Log = this.CreateLogSubDataSource();
            if (this.Log != null) { this.Log.Parent = this; }

            this.Attachment = this.CreateAttachmentSubDataSource();
            if (this.Attachment != null) { this.Attachment.Parent = this; }

            this.Todo = this.CreateTodoSubDataSource();
            if (this.Todo != null) { this.Todo.Parent = this; }

            this.Customer = this.CreateCustomerSubDataSource();
            if (this.Customer != null) { this.Customer.Parent = this; }

            this.Information = this.CreateInformationSubDataSource();
            if (this.Information != null) { this.Information.Parent = this; }
        }

        private void InitializeDBID()
        {
            // DBID is virtual, so this assignment runs any override's setter during base
            // construction.
            this.DBID = string.Empty;
        }

        #endregion Methods
    }
}
