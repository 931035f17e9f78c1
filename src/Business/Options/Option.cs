/*
 * Holds the application's user settings as one XML-serializable object. The constructor fills in
 * each default, and the DefaultValue attributes repeat those defaults so XmlSerializer leaves
 * unchanged values out of the file and a reload gets them back from the constructor. Collections
 * live in private lists that the UI binds to through XmlIgnore properties. Parallel array
 * properties are what the serializer reads and writes: their setters clear and refill the lists,
 * and the matching ShouldSerialize methods skip empty ones. Secrets and data sources are written
 * only in encrypted form through SecurityManager.EncryptBasic. The plain-text accessors for them
 * are marked XmlIgnore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Security;
using Daldevel.RemoteDesktopManager.Managers;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    /// <summary>
    /// XmlSerializerAssembly tells XmlSerializer to take the serialization code for this type from
    /// the named pre-generated assembly instead of generating it at runtime.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class Option
    {
        /// <summary>
        /// Name and path pair used for both the custom installation path list and the executable
        /// override list. Only CustomInstallationPathArray drops entries whose Path is empty when
        /// loading.
        /// </summary>
        public class CustomInstallationPath
        {
            public string Name { get; set; }
            public string Path { get; set; }
        }

        /// <summary>
        /// Proxy configuration held in Option.DefaultProxy. Its password is kept only as
        /// SafePassword, encrypted with ProxyKey rather than the Option key, so proxy secrets and
        /// option secrets are encrypted independently of each other.
        /// </summary>
        public class ProxySettings
        {
            /// <summary>
            /// used to encrypt password, not to be changed if you want the proxy password to stay valid...
            /// </summary>
            private static string ProxyKey()
            {
                // Password is the only caller, using this value both to encrypt and to decrypt, so
                // reading gives back what was set.
                return "<PROXY_ENCRYPTION_KEY>";
            }

            /// <summary>
            /// Each value set here equals its DefaultValue attribute, so a property the serializer
            /// omitted from the XML reloads with the same value it had when saved.
            /// </summary>
            public ProxySettings()
            {
                this.ProxySettingType = ProxySettingType.NoProxy;
                this.Address = string.Empty;
                this.Port = 0;
                this.BypassOnLocal = true;
                this.BypassList = string.Empty;
                this.Domain = string.Empty;
                this.UserName = string.Empty;
                this.SafePassword = string.Empty;
            }

            [System.ComponentModel.DefaultValue(ProxySettingType.NoProxy)]
            public ProxySettingType ProxySettingType { get; set; }

            [System.ComponentModel.DefaultValue("")]
            public string Address { get; set; }

            [System.ComponentModel.DefaultValue(0)]
            public int Port { get; set; }

            [System.ComponentModel.DefaultValue(true)]
            public bool BypassOnLocal { get; set; }

            [System.ComponentModel.DefaultValue("")]
            public string BypassList { get; set; }

            /// <summary>
            /// Not set in the constructor. The bool default of false already matches the attribute.
            /// </summary>
            [System.ComponentModel.DefaultValue(false)]
            public bool UseSpecificCredential { get; set; }

            [System.ComponentModel.DefaultValue("")]
            public string Domain { get; set; }

            [System.ComponentModel.DefaultValue("")]
            public string UserName { get; set; }

            /// <summary>
            /// Plain-text view over SafePassword. XmlIgnore keeps the clear value out of the XML,
            /// so only the encrypted form is persisted. An empty value maps to empty in both
            /// directions without calling the cipher, so a blank password never gets an encrypted
            /// form.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public string Password
            {
                get
                {
                    if (string.IsNullOrEmpty(this.SafePassword))
                    {
                        return string.Empty;
                    }

                    // Decrypts with the same ProxyKey that the setter encrypts with.
                    return SecurityManager.DecryptBasic(this.SafePassword, ProxyKey());
                }
                set
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.SafePassword = string.Empty;
                    }
                    else
                    {
                        this.SafePassword = SecurityManager.EncryptBasic(value, ProxyKey());
                    }
                }
            }

            /// <summary>
            /// The persisted form of Password. Assigning it directly skips encryption, so it must
            /// already hold EncryptBasic output for Password to read back correctly.
            /// </summary>
            [System.ComponentModel.DefaultValue("")]
            public string SafePassword { get; set; }
        }

        /// <summary>
        /// used to encrypt data sources and stored passwords...
        /// </summary>
        private static string Key()
        {
            // Used by EncryptedDataSources, OfflinePassword, RDMOPassword and
            // TeamViewerManagerDatabaseInfo. A value stored under this key can only be read back
            // with the same key.
            return "<OPTION_ENCRYPTION_KEY>";
        }

        /// <summary>
        /// The values set here mirror the DefaultValue attributes. When changing a default, change
        /// both: the serializer compares against the attribute to decide whether to write a value,
        /// but an omitted value reloads as whatever the constructor sets.
        /// </summary>
        public Option()
        {
            this.ForceRestoreWithDesktopShortcut = true;
            this.UILayoutOption = new OptionUILayout();
            this.IncludeDocumentsInFilter = true;
            this.IncludeContactsInFilter = true;
            this.IncludeCredentialsInFilter = true;
            this.IncludeSessionToolsInFilter = true;
            this.IncludeSessionsInFilter = true;
            this.IncludeShortcutsInFilter = true;
            this.IncludeVPNInFilter = true;
            this.IncludeDataEntryInFilter = true;
            this.IncludeSyncInFilter = true;
            this.IncludeExpiredEntryInReport = true;
            this.IncludeExpiredWarrantyInReport = true;
            this.IncludeExpiredSoftwareRenewalInReport = true;
            this.IncludeStatusMessageInReport = true;
            this.IncludeExpiredPassportInReport = true;
            this.IncludeExpiringEntryInReport = true;
            this.IncludeExpiringWarrantyInReport = true;
            this.IncludeExpiringSoftwareRenewalInReport = true;
            this.IncludeExpiringPassportInReport = true;
            this.IsOnlineVPNPacketCount = 3;
            this.SubscribeToNewsletter = true;
            this.AppActivateAutoFocus = true;
            this.AutoFocusDashboard = true;
            this.AutoFocusTabOnItemSelect = true;
            this.AutoFocusItemOnTabSelect = true;
            this.ForceFullReconnectWithRDPGateway = true;
            this.ConnectionView = AllConnectionView.TreeView;
            this.MRUConnectionView = AllConnectionView.TreeView;
            this.FavoriteConnectionView = AllConnectionView.TreeView;
            this.GroupConnectionView = AllConnectionView.Details;
            this.ApplicationToolConnectionView = AllConnectionView.TreeView;
            this.OpenedConnectionView = AllConnectionView.TreeView;
            this.LocalLogDateFilter = DateFilter.Last7Days;
            this.LocalLogDateUsed = true;
            this.LocalLogVersion = string.Empty;
            this.LocalLogMessage = string.Empty;
            this.LocalLogRecord = LocalLogRecordType.Both;
            this.LogGlobalDateFilter = DateFilter.Last7Days;
            this.ReOpenLastDatasource = true;
            this.UseDefaultRegistration = true;
            this.FindRDPGatewayInWindowsVault = true;
            this.CurrentLanguage = "en-US";
            this.ApplicationLogPath = string.Empty;
            this.AutoUpdateSuffix = string.Empty;
            this.CustomSettings = string.Empty;
            this.DefaultScreenShotFolder = string.Empty;
            this.DefaultSaveAsDocumentPath = string.Empty;
            this.DefaultTemplatePath = string.Empty;
            this.LastOpenedPlayList = string.Empty;
            this.RDMOUserName = string.Empty;
            this.SelectedNewEntryItem = string.Empty;
            this.CheckForUpdateVersionToSkip = string.Empty;
            this.TodoFilterOption = new TodoFilterOption();

            this.CheckForUpdateAtStartup = true;
            this.PingConnectionMode = PingConnectionMode.Off;
            this.RDClientAdditionalParameters = string.Empty;
            this.RDClientInstallationPath = string.Empty;
            this.ErrorName = string.Empty;
            this.ErrorCompany = string.Empty;
            this.ErrorEmail = string.Empty;
            this.UseTempFolder = true;
            this.ConfirmExit = true;
            this.ShowSplashscreen = true;
            this.ShowFavoriteInConnectionList = true;
            this.LogConnection = LogConnectionType.File;
            this.PingTimeout = 100;
            this.PingContinuousWaitTime = 500;
            this.PingConnectionMethod = PingConnectionMethod.Ping;
            this.PortGeneratorBoundaries = true;
            // The default range starts just above the well-known ports (0 to 1023) and ends at
            // 65535, the largest TCP/UDP port number.
            this.PortGeneratorFromValue = 1024;
            this.PortGeneratorToValue = 65535;
            this.BatchOpenWaitInterval = 1;
            this.FilterMaxItem = 10;
            this.MRUMaxItem = 10;
            this.MRUPasswordPatternMaxItem = 10;
            this.QuickConnectMaxItem = 10;
            this.LogMessageFilterMaxItem = 10;
            this.QuickConnectPrefix = "Quick connect - ";
            this.ScreenshotJpegQuality = 94;
            this.OpenedConnectionAutoRefreshInterval = 10000;
            this.RefreshBeforeEdit = true;
            this.UpdateRepositoryUri = "http://updates.example/products.htm";
            this.DefaultMD5Hash = string.Empty;
            this.EnsureKeePassPresent = true;
            this.EnsurePasswordVaultManagerPresent = true;
            // Assigned through the RDMOUrl property, whose getter returns this same default
            // whenever the stored value is empty.
            this.RDMOUrl = "https://online.example";
            this.KeePassDelay = 60;
            this.TreeViewFullRowSelect = true;
            this.CommandLineCodePage = 850;
            this.KeepOpenedOnDisconnectPingWait = 2000;
            this.MissingAddOnDirective = MissingAddOnDirective.ShowDialog;
            this.RDMOSafePassword = string.Empty;
            this.RDMOSyncDataSources = true;
            this.OfflineSafePassword = string.Empty;
            this.OfflineSecurity = OfflineSecurity.Default;
            this.PlayListConfirmationAtStartup = true;
            this.EmbeddedSplitterDistance = 310;
            this.TrayiconIncludeDataSources = true;
            this.TrayiconIncludeFilter = true;
            this.TrayiconIncludeMaximize = true;
            this.TrayiconIncludeMRU = true;
            this.TrayiconIncludeOpenedSessions = true;
            this.TrayiconIncludePlayList = true;
            this.TrayiconIncludeRestore = true;
            this.TrayiconIncludeSessions = true;
            this.TrayiconIncludeQuickConnect = true;
            this.TrayiconIncludeExternalTools = true;
            this.GrabInput = true;
            this.QuickConnectSorted = true;
            this.QuickConnectType = "RDP";
            this.AutoCloseTabOnDisconnect = true;
            this.UseRDPGenericCredential = true;
            this.UseRDPGatewayGenericCredential = true;
            this.ResetNavigationPaneLayout = true;
            this.ResetFilterSettings = true;
            this.ResetQuickAccessToolBarLayout = true;
            this.ResetWindowsLayout = true;
            this.ResetTreeColumns = true;
            this.ShowGroupSubConnections = true;
            this.ShowHeaderSectionPane = true;
            this.ShowFooterSectionPane = true;
            this.ShowSessionSectionPane = true;
            this.ShowTabbedSectionPane = true;
            this.ShowTabbedGroupSectionPane = true;
            this.ShowTabbedGroupSectionBar = true;
            this.ShowImageInTabPage = true;
            this.ShowDashboardSectionPane = true;
            this.ShowTopSectionPane = true;
            this.FavoriteShowSubConnections = true;
            this.BroadcastCopyMessage = true;
            // Goes through the AutoLockTimeOut setter into the backing field. The getter would
            // also report 5 for any stored value below 1.
            this.AutoLockTimeOut = 5;
            this.UseSQLConnection = true;
            this.ShowTabTitleInApplicationBar = true;
            this.ApplicationNameOverride = string.Empty;
            this.EmbeddedDelay = 1200;
            this.UseBoldFontInTreeView = true;
            this.CheckOpenedConnectionOnClose = true;
            this.RDPSmartSizingStreched = true;
            this.RDPVersion = RDPVersion.Default;
            this.RDPLogOffMethod = RDPLogOffMethod.Automatic;
            this.VPNExistingSessionWaitTime = 5;
            this.DetailsRefreshDelay = 300;
            this.DefaultProxy = new ProxySettings();
            this.VirtualMachineThumbnailHeight = 240;
            this.VirtualMachineThumbnailWidth = 320;
            this.DefaultMailToSubject = string.Empty;
            this.DefaultMailToBody = string.Empty;
            this.DefaultPlayList = string.Empty;
            this.TaskbarVisibility = UIElementVisibility.AlwaysVisible;
            this.TrayiconVisibility = UIElementVisibility.AlwaysVisible;
            // Date only, with no DefaultValue attribute, so it is always written. Because loading
            // runs this constructor and then applies the XML, a reloaded file keeps its saved date
            // instead of the load date.
            this.CreationDate = DateTime.Today;
            this.MultiOpenConnectionWarning = true;
            this.MultiOpenConnectionWarningCount = 1;
            this.TeamViewerManagerDatabaseInfo = string.Empty;
            this.TeamViewerIsIDAutoFormated = true;
            this.LoadSubConnectionInTreeView = true;
            this.ClearRDPPasswordOnDisconnect = true;
            this.WakeOnLanPort = 7;
            this.PortScanTimeout = 5;
            // FavoriteConnectionView was set to TreeView earlier in this constructor. This later
            // assignment is the one that remains, and it matches the Details DefaultValue
            // attribute.
            this.FavoriteConnectionView = AllConnectionView.Details;
            this.PersonalConnectionView = AllConnectionView.TreeView;
            this.OpenSessionShortcutSilent = true;
            this.AttachmentListView = AllConnectionView.Tile;
            this.StandardRegistrationEmail = string.Empty;
            this.StandardRegistrationTag = string.Empty;
            this.StandardRegistrationDate = string.Empty;
            this.FilterInterval = 300;
            this.ClearClipboardDelay = 10;
            this.RibbonExpanded = true;
            this.DefaultOpenEmbedded = true;
            this.ShowCredentialInTrayIcon = true;
            // The value depends on ApplicationManager.IsVault at construction time. It therefore
            // cannot be a DefaultValue attribute, whose arguments must be constants, so
            // ShouldSerializeSelectedNewEntryNode recomputes the same choice instead.
            this.SelectedNewEntryNode = Managers.ApplicationManager.IsVault ? ItemTypeEnum.DataEntry : ItemTypeEnum.Session;
            this.DataSourceLocation = DataSourceLocation.NavigationPanelTop;
            this.TreeViewItemHeight = 20;
            this.UseConnectionColorInTabText = true;
            this.LogGlobalDateUsed = true;
            this.LogGlobalGroupName = string.Empty;
            this.LogGlobalMachineName = string.Empty;
            this.LogGlobalMessage = string.Empty;
            this.LogGlobalUserName = string.Empty;
            this.ShowFilterDialogOnDoubleClick = true;
            this.LogMeInProcessTime = 400;
            this.UseModernStyle = true;
            this.DefaultCertificateCommonName = "localhost";
            this.DefaultCertificateKeySize = CertificateKeySize.K2048;
            this.TodoRefreshDelay = 2;
            this.AllowEmptyRDPPassword = true;
            this.DefaultRDPClientSpec = RDPClientSpec.FullMode;
            this.NotificationExpiringDays = 30;
            this.NotificationExpiringPassportDays = 30;
            this.NotificationExpiringWarrantyDays = 30;
            this.NotificationExpiringSoftwareRenewalDays = 30;
            this.DefaultFirefoxEngine = WebBrowserSubApplication.MozNETR19_8;
            this.GroupDashboardDisplayMode = GroupDashboardDisplayMode.All;
            this.GroupDashboardDisplayMax = 250;
            this.NetworkScanResolveIP = true;
            this.PowerShellBufferSizeRows = 4000;
            this.PowerShellBufferSizeCols = 192;
            this.PowerShellWindowSizeRows = 84;
            this.PowerShellWindowSizeCols = 192;
            this.PowerShellExecutionMode = PowerShellExecutionMode.EncodedCommand;
            this.AgentConnectionTimeOut = 15;
            this.DuplicateEntrySuffix = " - Copy";
            this.WakeOnLANBroadcastIPAddress = string.Empty;
            this.NavBarDefaultOpenConnectionMode = OpenConnectionMode.Default;
        }

        #region variables

        /// <summary>
        /// These readonly lists are created once and never replaced. The array setters clear and
        /// refill them, so references handed out by the XmlIgnore list properties stay valid after
        /// settings are reloaded.
        /// </summary>
        private readonly List<OptionGlobalAddOnSettings> addOnGlobalSettings = new List<OptionGlobalAddOnSettings>();
        private readonly List<string> connectionStatusReportSelectedStatusIDs = new List<string>();
        private readonly List<CustomInstallationPath> customInstallationPathList = new List<CustomInstallationPath>();
        private readonly SortableBindingList<ApplicationToolCustom> customToolList = new SortableBindingList<ApplicationToolCustom>();
        private readonly SortableBindingList<BaseConnectionDataSource> dataSourceList = new SortableBindingList<BaseConnectionDataSource>();
        private readonly List<string> deleteOnStartUp = new List<string>();
        private readonly List<string> excludedTypes = new List<string>();
        private readonly List<CustomInstallationPath> executableOverrideList = new List<CustomInstallationPath>();
        private readonly SortableBindingList<string> filters = new SortableBindingList<string>();
        private readonly SortableBindingList<string> logMessageFilters = new SortableBindingList<string>();
        private readonly SortableBindingList<string> quickConnect = new SortableBindingList<string>();
        private readonly List<OptionReport> reports = new List<OptionReport>();
        private readonly List<LogFilter> savedLogFilterList = new List<LogFilter>();
        private readonly List<SearchItemParameters> savedSearchItemParameters = new List<SearchItemParameters>();
        private readonly List<OptionSessionTool> sessionTools = new List<OptionSessionTool>();
        private readonly List<ShortcutDefinition> shortcutDefinitions = new List<ShortcutDefinition>();
        private readonly SortableBindingList<Connection> templates = new SortableBindingList<Connection>();
        private readonly List<TreeListColumnInfo> treeColumns = new List<TreeListColumnInfo>();
        private readonly SortableBindingList<UserInfoTemplate> userTemplates = new SortableBindingList<UserInfoTemplate>();
        private readonly List<OptionVariable> variables = new List<OptionVariable>();
        /// <summary>
        /// Unlike the readonly lists above, these two are replaced whole by their property setters,
        /// so a reference obtained earlier no longer reflects the option after a set.
        /// </summary>
        private List<PasswordConfiguration> passwordConfigurationTemplates = new List<PasswordConfiguration>();
        private PasswordConfiguration passwordGenerator = new PasswordConfiguration();

        /// <summary>
        /// Raw stored value. AutoLockTimeOut reports 5 instead of any value below 1.
        /// </summary>
        private int autoLockTimeOut;
        /// <summary>
        /// Null or empty here makes RDMOUrl report its built-in default.
        /// </summary>
        private string rdmoUrl;

        #endregion variables

        #region Properties

        /// <summary>
        /// Serialized form of the add-on settings list. The getter returns a new array each time,
        /// and the setter replaces the contents; a null or empty array leaves the list empty.
        /// Duplicate AddOnId entries are kept, but FindGlobalAddOnSettings only ever returns the
        /// first one.
        /// </summary>
        public OptionGlobalAddOnSettings[] AddOnGlobalSettings
        {
            get
            {
                return this.addOnGlobalSettings.ToArray();
            }
            set
            {
                this.addOnGlobalSettings.Clear();
                if (!ArrayUtils.IsNullOrEmpty(value))
                {
                    this.addOnGlobalSettings.AddRange(value);
                }
            }
        }

        [DefaultValue(15)]
        public int AgentConnectionTimeOut { get; set; }

        [DefaultValue(true)]
        public bool AllowEmptyRDPPassword { get; set; }

        /// <summary>
        /// Serialized as an XML attribute of the Option element rather than as a child element, so
        /// renaming the property changes the attribute name in saved files.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        [DefaultValue(false)]
        public bool AllowMultiInstance { get; set; }

        [DefaultValue(false)]
        public bool AllowMultipleConnectionPerSession { get; set; }

        [DefaultValue(false)]
        public bool AllowNonUpgradedDataSource { get; set; }

        [DefaultValue(false)]
        public bool AllowTreeViewcolumnSorting { get; set; }

        [DefaultValue(false)]
        public bool AlwaysOnTop { get; set; }

        [DefaultValue(false)]
        public bool AlwaysRestoreWhenOpeningExternal { get; set; }

        [DefaultValue(false)]
        public bool AlwaysShowGoOfflineButton { get; set; }

        [DefaultValue(true)]
        public bool AppActivateAutoFocus { get; set; }

        [DefaultValue("")]
        public string ApplicationLogPath { get; set; }

        [DefaultValue("")]
        public string ApplicationNameOverride { get; set; }

        [DefaultValue(AllConnectionView.TreeView)]
        public AllConnectionView ApplicationToolConnectionView { get; set; }

        [DefaultValue(AllConnectionView.Tile)]
        public AllConnectionView AttachmentListView { get; set; }

        [DefaultValue(true)]
        public bool AutoCloseTabOnDisconnect { get; set; }

        [DefaultValue(true)]
        public bool AutoFocusDashboard { get; set; }

        [DefaultValue(true)]
        public bool AutoFocusItemOnTabSelect { get; set; }

        [DefaultValue(true)]
        public bool AutoFocusTabOnItemSelect { get; set; }

        /// <summary>
        /// An empty string means no custom path is set. ResetInstallationPaths returns this
        /// property and the other per-tool path properties to empty, which matches their
        /// DefaultValue, so they drop out of the saved XML.
        /// </summary>
        [DefaultValue("")]
        public string AutoHotKeyInstallationPath { get; set; }

        [DefaultValue("")]
        public string AutoIt3InstallationPath { get; set; }

        [DefaultValue(false)]
        public bool AutoLockOnIdle { get; set; }

        [DefaultValue(false)]
        public bool AutoLockOnMinimize { get; set; }

        /// <summary>
        /// For example, a stored 0 or -3 reads as 5, and 12 reads as 12. The raw value is kept in
        /// the field. The serializer compares the getter's result with DefaultValue(5), so a value
        /// clamped to 5 is omitted and reloads as 5.
        /// </summary>
        [DefaultValue(5)]
        public int AutoLockTimeOut
        {
            get
            {
                return this.autoLockTimeOut < 1 ? 5 : this.autoLockTimeOut;
            }
            set
            {
                this.autoLockTimeOut = value;
            }
        }

        [DefaultValue(false)]
        public bool AutoRefreshHyperVVirtualMachines { get; set; }

        [DefaultValue(false)]
        public bool AutoRefreshTerminalSessions { get; set; }

        [DefaultValue(false)]
        public bool AutoRefreshTodo { get; set; }

        [DefaultValue(false)]
        public bool AutoRefreshVMwareHostSystem { get; set; }

        [DefaultValue(false)]
        public bool AutoRefreshXenServerVirtualMachines { get; set; }

        [DefaultValue(false)]
        public bool AutoRegisterSSHFingerprint { get; set; }

        [DefaultValue(false)]
        public bool AutoSelectQuickConnectText { get; set; }

        [DefaultValue("")]
        public string AutoUpdateSuffix { get; set; }

        [DefaultValue(1)]
        public int BatchOpenWaitInterval { get; set; }

        [DefaultValue(true)]
        public bool BroadcastCopyMessage { get; set; }

        [DefaultValue(false)]
        public bool CaseSensitiveFilter { get; set; }

        [DefaultValue(false)]
        public bool CheckForServerAvailability { get; set; }

        [DefaultValue(true)]
        public bool CheckForUpdateAtStartup { get; set; }

        [DefaultValue(false)]
        public bool CheckForUpdateIncludeBeta { get; set; }

        [DefaultValue("")]
        public string CheckForUpdateVersionToSkip { get; set; }

        [DefaultValue(true)]
        public bool CheckOpenedConnectionOnClose { get; set; }

        [DefaultValue("")]
        public string ChocolateyInstallationPath { get; set; }

        [DefaultValue("")]
        public string CiscoVPNClientInstallationPath { get; set; }

        [DefaultValue("")]
        public string CitrixInstallationPath { get; set; }

        [DefaultValue(10)]
        public int ClearClipboardDelay { get; set; }

        [DefaultValue(false)]
        public bool ClearFilterOnOpenConnection { get; set; }

        [DefaultValue(false)]
        public bool ClearQuickConnectOnExit { get; set; }

        [DefaultValue(true)]
        public bool ClearRDPPasswordOnDisconnect { get; set; }

        [DefaultValue(false)]
        public bool CollapseOnClearFilter { get; set; }

        [DefaultValue(false)]
        public bool CollapseOnClose { get; set; }

        [DefaultValue(false)]
        public bool CollapseOnOpenEmbedded { get; set; }

        [DefaultValue(false)]
        public bool CollapseRoot { get; set; }

        [DefaultValue(850)] // OEM-Multilingual Latin I; Western European (DOS)
        public int CommandLineCodePage { get; set; }

        [DefaultValue(false)]
        public bool CompatibleConsoleMode { get; set; }

        [DefaultValue(true)]
        public bool ConfirmExit { get; set; }

        [DefaultValue(ConnectionDetailMode.Description)]
        public ConnectionDetailMode ConnectionDetailMode { get; set; }

        /// <summary>
        /// The getter returns a copy, and the setter replaces the list, treating null as empty.
        /// There is no ShouldSerialize method for it, so an empty array is still written.
        /// </summary>
        public string[] ConnectionStatusReportSelectedStatusIDs
        {
            get
            {
                return this.connectionStatusReportSelectedStatusIDs.ToArray();
            }
            set
            {
                this.connectionStatusReportSelectedStatusIDs.Clear();
                if (value != null) this.connectionStatusReportSelectedStatusIDs.AddRange(value);
            }
        }

        [DefaultValue(AllConnectionView.TreeView)]
        public AllConnectionView ConnectionView { get; set; }

        public DateTime CreationDate { get; set; }

        [DefaultValue("en-US")]
        public string CurrentLanguage { get; set; }

        /// <summary>
        /// On load, entries whose Path is null or empty are dropped. For example, {Name A, Path
        /// set} and {Name B, Path empty} keep only A. The getter returns a new array, so editing
        /// that array leaves the list unchanged.
        /// </summary>
        public CustomInstallationPath[] CustomInstallationPathArray
        {
            get
            {
                return this.customInstallationPathList.ToArray();
            }
            set
            {
                this.customInstallationPathList.Clear();
                if (value == null) return;
                foreach (CustomInstallationPath tool in value)
                {
                    if (!string.IsNullOrEmpty(tool.Path))
                    {
                        this.customInstallationPathList.Add(tool);
                    }
                }
            }
        }

        /// <summary>
        /// Live list for code and UI. XmlIgnore leaves CustomInstallationPathArray as the only
        /// serialized copy of this data, so it is not written twice.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<CustomInstallationPath> CustomInstallationPathList
        {
            get
            {
                return this.customInstallationPathList;
            }
        }

        [DefaultValue("")]
        public string CustomSettings { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public SortableBindingList<ApplicationToolCustom> CustomToolList
        {
            get
            {
                return this.customToolList;
            }
        }

        /// <summary>
        /// The getter copies the binding list into a new array each time. The setter expects a
        /// non-null array because it enumerates value without a null check. Unlike DataSources, it
        /// does not sort.
        /// </summary>
        public ApplicationToolCustom[] CustomTools
        {
            get
            {
                List<ApplicationToolCustom> list = new List<ApplicationToolCustom>(this.CustomToolList);
                return list.ToArray();
            }
            set
            {
                this.customToolList.Clear();
                foreach (ApplicationToolCustom tool in value)
                {
                    this.customToolList.Add(tool);
                }
            }
        }

        [DefaultValue("")]
        public string DamewareInstallationPath { get; set; }

        /// <summary>
        /// Live list bound by the UI. It is refilled from EncryptedDataSources when settings load,
        /// and both that setter and the DataSources setter leave it sorted by Name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SortableBindingList<BaseConnectionDataSource> DataSourceList
        {
            get
            {
                return this.dataSourceList;
            }
        }

        [DefaultValue(DataSourceLocation.NavigationPanelTop)]
        public DataSourceLocation DataSourceLocation { get; set; }

        /// <summary>
        /// Each XmlArrayItem names a concrete data source type that the serializer may find in this
        /// array. An element whose runtime type is not listed here can't be written or read, so a
        /// new data source class must be added to this list.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem(typeof(ContainerDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(MySQLConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(SQLServerConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(SQLiteConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(AccessConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(XmlConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(S3ConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(RDMOConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(FtpConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(SFTPConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(AddOnConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(DropBoxConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(DaldevelOnlineDriveConnectionDataSource))]
        [System.Xml.Serialization.XmlArrayItem(typeof(WebConnectionDataSource))]
        public BaseConnectionDataSource[] DataSources
        {
            // Returns a new array built from the live list, so reordering or replacing items in
            // the array leaves DataSourceList as it is.
            get
            {
                List<BaseConnectionDataSource> list = new List<BaseConnectionDataSource>(this.DataSourceList);
                return list.ToArray();
            }
            // Expects a non-null array. After refilling, it sorts ordinally by Name, so the order
            // follows character codes: "Beta" comes before "alpha" because 'B' (66) is below 'a'
            // (97).
            set
            {
                this.DataSourceList.Clear();
                foreach (BaseConnectionDataSource ds in value)
                {
                    this.DataSourceList.Add(ds);
                }

                this.DataSourceList.Sort((aDataSourceA, aDataSourceB) => string.CompareOrdinal(aDataSourceA.Name, aDataSourceB.Name));
            }
        }

        [DefaultValue(0)]
        public int DebugLevel { get; set; }

        [DefaultValue("localhost")]
        public string DefaultCertificateCommonName { get; set; }

        [DefaultValue(CertificateKeySize.K2048)]
        public CertificateKeySize DefaultCertificateKeySize { get; set; }

        [DefaultValue(CredentialEntryAction.Default)]
        public CredentialEntryAction DefaultCredentialEntryAction { get; set; }

        [DefaultValue(DataEntryAction.Default)]
        public DataEntryAction DefaultDataEntryAction { get; set; }

        [DefaultValue(ConnectionDisplayMode.External)]
        public ConnectionDisplayMode DefaultDataEntryDisplayMode { get; set; }

        [DefaultValue(DisplayMonitor.Primary)]
        public DisplayMonitor DefaultDisplayMonitor { get; set; }

        [DefaultValue(WebBrowserSubApplication.MozNETR19_8)]
        public WebBrowserSubApplication DefaultFirefoxEngine { get; set; }

        [DefaultValue(FtpApplication.Default)]
        public FtpApplication DefaultFtpApplication { get; set; }

        [DefaultValue(GroupEntryAction.Default)]
        public GroupEntryAction DefaultGroupEntryAction { get; set; }

        [DefaultValue(WebBrowserApplication.Default)]
        public WebBrowserApplication DefaultLogMeInApplication { get; set; }

        [DefaultValue("")]
        public string DefaultMD5Hash { get; set; }

        [DefaultValue("")]
        public string DefaultMailToBody { get; set; }

        [DefaultValue("")]
        public string DefaultMailToSubject { get; set; }

        [DefaultValue(true)]
        public bool DefaultOpenEmbedded { get; set; }

        [DefaultValue("")]
        public string DefaultPlayList { get; set; }

        /// <summary>
        /// The constructor supplies a ProxySettings set to NoProxy. With no DefaultValue, the whole
        /// nested object is written on every save.
        /// </summary>
        public ProxySettings DefaultProxy { get; set; }

        [DefaultValue(PuttyApplication.Putty)]
        public PuttyApplication DefaultPuttyApplication { get; set; }

        [DefaultValue(RDPClientSpec.FullMode)]
        public RDPClientSpec DefaultRDPClientSpec { get; set; }

        [DefaultValue("")]
        public string DefaultSaveAsDocumentPath { get; set; }

        [DefaultValue("")]
        public string DefaultScreenShotFolder { get; set; }

        [DefaultValue(RibbonTabType.Default)]
        public RibbonTabType DefaultTabSelectedOnConnection { get; set; }

        [DefaultValue(RibbonTabType.Default)]
        public RibbonTabType DefaultTabSelectedOnItemSelect { get; set; }

        [DefaultValue("")]
        public string DefaultTemplatePath { get; set; }

        [DefaultValue(VNCType.RealVNC)]
        public VNCType DefaultVNCApplication { get; set; }

        [DefaultValue(WebBrowserApplication.Default)]
        public WebBrowserApplication DefaultWebBrowserApplication { get; set; }

        /// <summary>
        /// The same live list serves both code and the serializer. The setter copies value's items
        /// into the existing list instead of replacing it, so value must not be null; List.AddRange
        /// throws ArgumentNullException on null.
        /// </summary>
        public List<string> DeleteOnStartUp
        {
            get
            {
                return this.deleteOnStartUp;
            }
            set
            {
                this.deleteOnStartUp.Clear();
                this.deleteOnStartUp.AddRange(value);
            }
        }

        [DefaultValue(300)]
        public int DetailsRefreshDelay { get; set; }

        [DefaultValue(false)]
        public bool DisableAnalytics { get; set; }

        [DefaultValue(false)]
        public bool DisableBackgroundRefresh { get; set; }

        [DefaultValue(false)]
        public bool DisableCustomImages { get; set; }

        [DefaultValue(false)]
        public bool DisableDragAndDrop { get; set; }

        [DefaultValue(false)]
        public bool DisableEmbeddedRDPErrorMessage { get; set; }

        [DefaultValue(false)]
        public bool DisableEscapeCloseHotKey { get; set; }

        [DefaultValue(false)]
        public bool DisableExecuteTypingMacroBalloon { get; set; }

        [DefaultValue(false)]
        public bool DisableHttpLinker { get; set; }

        [DefaultValue(false)]
        public bool DisableInternetCheck { get; set; }

        [DefaultValue(false)]
        public bool DisableLockRibbonQuickToolBar { get; set; }

        [DefaultValue(false)]
        public bool DisableLogoffConfirmationMessage { get; set; }

        [DefaultValue(false)]
        public bool DisableMultiThreadLoading { get; set; }

        [DefaultValue(false)]
        public bool DisableOpenOnEnterKey { get; set; }

        [DefaultValue(false)]
        public bool DisableRDPLocalDevices { get; set; }

        [DefaultValue(false)]
        public bool DisableRDPVirtualChannel { get; set; }

        [DefaultValue(false)]
        public bool DisableRDPWinposstr { get; set; }

        [DefaultValue(false)]
        public bool DisableRibbon { get; set; }

        [DefaultValue(false)]
        public bool DisableRibbonQuickToolBar { get; set; }

        [DefaultValue(false)]
        public bool DisableScrollbarTheme { get; set; }

        [DefaultValue(false)]
        public bool DisableSmartAutoExpandFilter { get; set; }

        [DefaultValue(false)]
        public bool DisableSmartTrayIconPosition { get; set; }

        [DefaultValue(false)]
        public bool DisableStackTrace { get; set; }

        [DefaultValue(false)]
        public bool DontShowFreeUpgradePeriodOver { get; set; }

        [DefaultValue(" - Copy")]
        public string DuplicateEntrySuffix { get; set; }

        [DefaultValue(false)]
        public bool EditionSelected { get; set; }

        [DefaultValue(1200)]
        public int EmbeddedDelay { get; set; }

        [DefaultValue(310)]
        public int EmbeddedSplitterDistance { get; set; }

        [DefaultValue(false)]
        public bool EnableSelectionInDescription { get; set; }

        /// <summary>
        /// This is the only form in which data sources are saved, since ShouldSerializeDataSources
        /// returns false. Each entry is a space, the data source's runtime type name, a "|" and its
        /// serialized text, with the whole string encrypted with Key(). Reading this property also
        /// changes the objects it serializes, as shown below.
        /// </summary>
        public string[] EncryptedDataSources
        {
            get
            {
                List<string> list = new List<string>();
                foreach (BaseConnectionDataSource ds in this.DataSources)
                {
                    // The LockManager values are stamped onto each data source only once
                    // UIManager.MainFormCreated is true. Before that, the data sources are saved
                    // with whatever values they already carry.
                    if (UIManager.MainFormCreated)
                    {
                        ds.VersionStamp = LockManager.VersionStamp;
                        ds.Yubikey = LockManager.Yubikey;
                        ds.GoogleAuthenticator = LockManager.GoogleAuthenticator;
                    }
                    // The setter's Trim removes the leading space again. For example, an
                    // XmlConnectionDataSource produces " XmlConnectionDataSource|" followed by its
                    // serialized text before encryption.
                    string strTemp = " " + ds.GetType().Name + "|" + SerializationManager.SaveObjectToString(ds);
                    strTemp = SecurityManager.EncryptBasic(strTemp, Key());
                    list.Add(strTemp);
                }

                return list.ToArray();
            }
            set
            {
                // Null or empty input returns before clearing, so the data sources already in the
                // list are kept rather than wiped.
                if (value == null || value.Length == 0)
                {
                    return;
                }

                // From here on, the list is rebuilt from scratch out of the decrypted entries.
                this.DataSourceList.Clear();

                foreach (string s in value)
                {
                    // Each entry is decoded on its own. A failure is logged and only that entry is
                    // skipped, so one bad entry doesn't lose the rest.
                    try
                    {
                        var item = SecurityManager.DecryptBasic(s, Key());
                        // Splits at the first "|" only, so any "|" inside the serialized content
                        // stays in the content. An entry with no "|" gives an index of -1,
                        // Substring throws, and the catch below handles it.
                        var index = item.IndexOf("|", StringComparison.Ordinal);
                        var type = item.Substring(0, index);
                        var content = item.Substring(index + 1);
                        // The type is resolved by name through DataSourceTypeManager after
                        // trimming the leading space that the getter added.
                        Type finalType = DataSourceTypeManager.FindType(type.Trim());
                        if (finalType == null)
                        {
                            LogManager.LogDebug("Unable to find the data source type", Daldevel.RemoteDesktopManager.DebugLevel.Debug);
                        }

                        var data = SerializationManager.LoadObjectFromString(content, finalType, false, null) as BaseConnectionDataSource;

                        this.DataSourceList.Add(data);
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogDebugError(ex);
                    }
                }

                // The same ordinal Name sort as the DataSources setter, so the loaded order
                // doesn't depend on the order in which entries were saved.
                this.DataSourceList.Sort((aDataSourceA, aDataSourceB) => string.CompareOrdinal(aDataSourceA.Name, aDataSourceB.Name));
            }
        }

        [DefaultValue(true)]
        public bool EnsureKeePassPresent { get; set; }

        [DefaultValue(true)]
        public bool EnsurePasswordVaultManagerPresent { get; set; }

        [DefaultValue("")]
        public string ErrorCompany { get; set; }

        [DefaultValue("")]
        public string ErrorEmail { get; set; }

        [DefaultValue("")]
        public string ErrorName { get; set; }

        /// <summary>
        /// The getter returns a copy. The setter replaces the list, and a null array simply leaves
        /// it empty. IsExludedType searches this list.
        /// </summary>
        public string[] ExcludedTypes
        {
            get
            {
                return this.excludedTypes.ToArray();
            }
            set
            {
                this.excludedTypes.Clear();
                if (value == null) return;
                this.excludedTypes.AddRange(value);
            }
        }

        /// <summary>
        /// Works on the same list as ExecutableOverrideList. Unlike CustomInstallationPathArray,
        /// this setter keeps entries whose Path is empty.
        /// </summary>
        public CustomInstallationPath[] ExecutableOverrideArray
        {
            get
            {
                return ExecutableOverrideList.ToArray();
            }
            set
            {
                ExecutableOverrideList.Clear();
                if (value == null) return;
                this.ExecutableOverrideList.AddRange(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<CustomInstallationPath> ExecutableOverrideList
        {
            get
            {
                return this.executableOverrideList;
            }
        }

        [DefaultValue(false)]
        public bool ExpandSelectionTreeView { get; set; }

        [DefaultValue(false)]
        public bool FavoriteApplyFilter { get; set; }

        [DefaultValue(AllConnectionView.Details)]
        public AllConnectionView FavoriteConnectionView { get; set; }

        [DefaultValue(true)]
        public bool FavoriteShowSubConnections { get; set; }

        [DefaultValue("")]
        public string FilezillaInstallationPath { get; set; }

        /// <summary>
        /// The getter drops blank entries, so {"web", "   ", "sql"} serializes as {"web", "sql"}.
        /// The setter keeps whatever it receives, blanks included, and a null array just empties
        /// the list.
        /// </summary>
        public string[] FilterArray
        {
            get
            {
                List<string> list = new List<string>();
                foreach (string s in this.Filters)
                {
                    if (!string.IsNullOrEmpty(StringUtils.NullToEmpty(s).Trim()))
                    {
                        list.Add(s);
                    }
                }
                return list.ToArray();
            }
            set
            {
                this.filters.Clear();
                if (value == null) return;

                foreach (string s in value)
                {
                    this.filters.Add(s);
                }
            }
        }

        [DefaultValue(300)]
        public int FilterInterval { get; set; }

        [DefaultValue(FilterLocation.Statusbar)]
        public FilterLocation FilterLocation { get; set; }

        [DefaultValue(10)]
        public int FilterMaxItem { get; set; }

        /// <summary>
        /// Live list behind FilterArray. XmlIgnore keeps the serializer from writing it a second
        /// time.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SortableBindingList<string> Filters
        {
            get
            {
                return this.filters;
            }
        }
        [DefaultValue(true)]
        public bool FindRDPGatewayInWindowsVault { get; set; }

        [DefaultValue("")]
        public string FirefoxInstallationPath { get; set; }

        [DefaultValue(false)]
        public bool FocusListByDefault { get; set; }

        [DefaultValue(true)]
        public bool ForceFullReconnectWithRDPGateway { get; set; }

        [DefaultValue(true)]
        public bool ForceRestoreWithDesktopShortcut { get; set; }

        [DefaultValue(false)]
        public bool ForceShowSessionListAtStartup { get; set; }

        [DefaultValue(false)]
        public bool ForceUpdate { get; set; }

        [DefaultValue(ConnectionLogGridDateKind.OriginalTime)]
        public ConnectionLogGridDateKind FreConnectionLogListGridDateKind { get; set; }

        [DefaultValue(FormWindowState.Normal)]
        public FormWindowState FrmMainWindowState { get; set; }

        [DefaultValue("")]
        public string GoogleChromeInstallationPath { get; set; }

        [DefaultValue(true)]
        public bool GrabInput { get; set; }

        [DefaultValue(AllConnectionView.Details)]
        public AllConnectionView GroupConnectionView { get; set; }

        [DefaultValue(250)]
        public int GroupDashboardDisplayMax { get; set; }

        [DefaultValue(GroupDashboardDisplayMode.All)]
        public GroupDashboardDisplayMode GroupDashboardDisplayMode { get; set; }

        [DefaultValue(false)]
        public bool HideConnectionMacroScriptPanel { get; set; }

        [DefaultValue(false)]
        public bool HideDetailsPanel { get; set; }

        [DefaultValue(false)]
        public bool HideFollowUs { get; set; }

        [DefaultValue(false)]
        public bool HideLastOpenedPlayListInPlayListManagement { get; set; }

        [DefaultValue(false)]
        public bool HideMdiOverflow { get; set; }

        [DefaultValue(false)]
        public bool HideVersionLabel { get; set; }

        [DefaultValue(false)]
        public bool HighlightActiveTab { get; set; }

        [DefaultValue("")]
        public string HpRGSInstallationPath { get; set; }

        [DefaultValue("")]
        public string HyperVInstallationPath { get; set; }

        /// <summary>
        /// Of the Include...InFilter flags, the constructor turns on the item-type ones (documents,
        /// contacts, credentials, session tools, sessions, shortcuts, VPN, data entries and sync).
        /// Field-based ones such as this address flag start false, matching their DefaultValue.
        /// </summary>
        [DefaultValue(false)]
        public bool IncludeAddressInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCellInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCityInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCompanyInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeContactNameInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeContactReferenceInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeContactsInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCountryInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeCredentialsInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCustomInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCustomerNumberInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeDataEntryInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeDescriptionInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeDocumentsInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeDomainInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeEmailInFilter { get; set; }

        /// <summary>
        /// Every Expired and Expiring report flag is switched on by the constructor, matching these
        /// DefaultValue(true) attributes.
        /// </summary>
        [DefaultValue(true)]
        public bool IncludeExpiredEntryInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiredPassportInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiredSoftwareRenewalInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiredWarrantyInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringEntryInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringPassportInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringSoftwareRenewalInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringWarrantyInReport { get; set; }

        [DefaultValue(false)]
        public bool IncludeFaxInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeGroupInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeHostInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeInformationNotesInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeKeywordInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeOnlyFavoriteOnlyInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludePhoneInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeSessionToolsInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeSessionsInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeShortcutsInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeStateInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeStatusMessageInReport { get; set; }

        [DefaultValue(false)]
        public bool IncludeSubConnectionsInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeSyncInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeTypeInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeUserNameInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeVPNInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeWorkPhoneInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeZipCodeInFilter { get; set; }

        [DefaultValue(3)]
        public int IsOnlineVPNPacketCount { get; set; }

        [DefaultValue(60)]
        public int KeePassDelay { get; set; }

        [DefaultValue("")]
        public string KeePassInstallationPath { get; set; }

        [DefaultValue(2000)]
        public int KeepOpenedOnDisconnectPingWait { get; set; }

        [DefaultValue(false)]
        public bool LargeFont { get; set; }

        [DefaultValue("")]
        public string LastOpenedPlayList { get; set; }

        [DefaultValue(0)]
        public int LastSizeOfAddOnInfos { get; set; }

        [DefaultValue(false)]
        public bool LoadCredentialsInSessions { get; set; }

        [DefaultValue(true)]
        public bool LoadSubConnectionInTreeView { get; set; }

        [DefaultValue(DateFilter.Last7Days)]
        public DateFilter LocalLogDateFilter { get; set; }

        [DefaultValue(true)]
        public bool LocalLogDateUsed { get; set; }

        [DefaultValue(false)]
        public bool LocalLogErrorSilentUsed { get; set; }

        [DefaultValue(false)]
        public bool LocalLogErrorUsed { get; set; }

        [DefaultValue(false)]
        public bool LocalLogFatalErrorUsed { get; set; }

        [DefaultValue(false)]
        public bool LocalLogInfoUsed { get; set; }

        [DefaultValue("")]
        public string LocalLogMessage { get; set; }

        [DefaultValue(false)]
        public bool LocalLogMessageUsed { get; set; }

        [DefaultValue(LocalLogRecordType.Both)]
        public LocalLogRecordType LocalLogRecord { get; set; }

        [DefaultValue("")]
        public string LocalLogVersion { get; set; }

        [DefaultValue(false)]
        public bool LocalLogVersionUsed { get; set; }

        [DefaultValue(LogConnectionType.File)]
        public LogConnectionType LogConnection { get; set; }

        [DefaultValue(DateFilter.Last7Days)]
        public DateFilter LogGlobalDateFilter { get; set; }

        [DefaultValue(ConnectionLogGridDateKind.OriginalTime)]
        public ConnectionLogGridDateKind LogGlobalDateKind { get; set; }

        [DefaultValue(true)]
        public bool LogGlobalDateUsed { get; set; }

        [DefaultValue("")]
        public string LogGlobalGroupName { get; set; }

        [DefaultValue("")]
        public string LogGlobalMachineName { get; set; }

        [DefaultValue("")]
        public string LogGlobalMessage { get; set; }

        [DefaultValue("")]
        public string LogGlobalUserName { get; set; }

        [DefaultValue(400)]
        public int LogMeInProcessTime { get; set; }

        [DefaultValue(10)]
        public int LogMessageFilterMaxItem { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public SortableBindingList<string> LogMessageFilters
        {
            get
            {
                return this.logMessageFilters;
            }
        }

        /// <summary>
        /// Follows the same rules as FilterArray: the getter leaves out blank entries, and the
        /// setter keeps everything and treats null as empty.
        /// </summary>
        public string[] LogMessageFiltersArray
        {
            get
            {
                List<string> list = new List<string>();
                foreach (string s in this.LogMessageFilters)
                {
                    if (!string.IsNullOrEmpty(StringUtils.NullToEmpty(s).Trim()))
                    {
                        list.Add(s);
                    }
                }
                return list.ToArray();
            }
            set
            {
                this.logMessageFilters.Clear();
                if (value == null) return;

                foreach (string s in value)
                {
                    this.logMessageFilters.Add(s);
                }
            }
        }

        [DefaultValue(AllConnectionView.TreeView)]
        public AllConnectionView MRUConnectionView { get; set; }

        [DefaultValue(10)]
        public int MRUMaxItem { get; set; }

        [DefaultValue(10)]
        public int MRUPasswordPatternMaxItem { get; set; }

        [DefaultValue(0)]
        public int MainFormMinimalHeight { get; set; }

        [DefaultValue(0)]
        public int MainFormMinimalWidth { get; set; }

        [DefaultValue(false)]
        public bool MinimizeOnClose { get; set; }

        [DefaultValue(false)]
        public bool MinimizeOnOpenExternal { get; set; }

        [DefaultValue(MissingAddOnDirective.ShowDialog)]
        public MissingAddOnDirective MissingAddOnDirective { get; set; }

        [DefaultValue(true)]
        public bool MultiOpenConnectionWarning { get; set; }

        [DefaultValue(1)]
        public int MultiOpenConnectionWarningCount { get; set; }

        [DefaultValue(OpenConnectionMode.Default)]
        public OpenConnectionMode NavBarDefaultOpenConnectionMode { get; set; }

        [DefaultValue(false)]
        public bool NetworkScanEditImported { get; set; }

        [DefaultValue(true)]
        public bool NetworkScanResolveIP { get; set; }

        /// <summary>
        /// The four NotificationExpiring day counts all default to 30, both here and in the
        /// constructor.
        /// </summary>
        [DefaultValue(30)]
        public int NotificationExpiringDays { get; set; }

        [DefaultValue(30)]
        public int NotificationExpiringPassportDays { get; set; }

        [DefaultValue(30)]
        public int NotificationExpiringSoftwareRenewalDays { get; set; }

        [DefaultValue(30)]
        public int NotificationExpiringWarrantyDays { get; set; }

        [DefaultValue(false)]
        public bool OfflineNtfsEncryption { get; set; }

        /// <summary>
        /// Each get builds a new SecureString from the decrypted OfflineSafePassword, and an empty
        /// stored value yields an empty SecureString rather than null. The setter converts the
        /// SecureString back to plain text once to test for empty and again to encrypt it with
        /// Key().
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SecureString OfflinePassword
        {
            get
            {
                if (string.IsNullOrEmpty(this.OfflineSafePassword))
                {
                    return StringUtils.ToSecureString(string.Empty);
                }

                return StringUtils.ToSecureString(SecurityManager.DecryptBasic(this.OfflineSafePassword, Key()));
            }
            set
            {
                if (string.IsNullOrEmpty(StringUtils.FromSecureString(value)))
                {
                    this.OfflineSafePassword = string.Empty;
                }
                else
                {
                    this.OfflineSafePassword = SecurityManager.EncryptBasic(StringUtils.FromSecureString(value), Key());
                }
            }
        }

        /// <summary>
        /// Persisted encrypted form behind OfflinePassword. Like the other Safe properties, it must
        /// hold EncryptBasic output made with Key().
        /// </summary>
        [DefaultValue("")]
        public string OfflineSafePassword { get; set; }

        [DefaultValue(OfflineSecurity.Default)]
        public OfflineSecurity OfflineSecurity { get; set; }

        [DefaultValue(false)]
        public bool OldUI { get; set; }

        [DefaultValue(true)]
        public bool OpenSessionShortcutSilent { get; set; }

        [DefaultValue(10000)]
        public int OpenedConnectionAutoRefreshInterval { get; set; }

        [DefaultValue(OpenedConnectionSource.Local)]
        public OpenedConnectionSource OpenedConnectionSource { get; set; }

        [DefaultValue(AllConnectionView.TreeView)]
        public AllConnectionView OpenedConnectionView { get; set; }

        /// <summary>
        /// Derived from OldUI and DisableRibbon, and not saved itself. OldUI takes precedence: when
        /// it is true the result is Legacy whatever DisableRibbon holds. Otherwise DisableRibbon
        /// chooses between DockingMenu and DockingRibbon.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OptionGUI OptionGUI
        {
            get
            {
                if (this.OldUI)
                {
                    return OptionGUI.Legacy;
                }

                if (this.DisableRibbon)
                {
                    return OptionGUI.DockingMenu;
                }

                return OptionGUI.DockingRibbon;
            }
            set
            {
                switch (value)
                {
                    case OptionGUI.DockingRibbon:
                        this.DisableRibbon = false;
                        this.OldUI = false;
                        break;
                    case OptionGUI.DockingMenu:
                        this.DisableRibbon = true;
                        this.OldUI = false;
                        break;
                    // Legacy only sets OldUI and leaves DisableRibbon untouched. The two docking
                    // cases set both flags, so switching from Legacy to either one fully restores
                    // the chosen layout. Any other value changes nothing.
                    case OptionGUI.Legacy:
                        this.OldUI = true;
                        break;
                }
            }
        }

        [DefaultValue("")]
        public string PCAnywhereInstallationPath { get; set; }

        [DefaultValue("")]
        public string PCAnywherePath { get; set; }

        [DefaultValue("")]
        public string PSExecInstallationPath { get; set; }

        /// <summary>
        /// The setter stores the given list itself, not a copy, so later changes made by the caller
        /// show up here. Null is accepted and the getter then returns null.
        /// </summary>
        public List<PasswordConfiguration> PasswordConfigurationTemplates
        {
            get
            {
                return passwordConfigurationTemplates;
            }
            set
            {
                passwordConfigurationTemplates = value;
            }
        }

        /// <summary>
        /// Same as PasswordConfigurationTemplates: the given object is stored as is, and the getter
        /// returns that same reference.
        /// </summary>
        public PasswordConfiguration PasswordGenerator
        {
            get
            {
                return passwordGenerator;
            }
            set
            {
                passwordGenerator = value;
            }
        }

        [DefaultValue("")]
        public string PasswordVaultManagerInstallationPath { get; set; }

        [DefaultValue(false)]
        public bool PersonalApplyFilter { get; set; }

        [DefaultValue(AllConnectionView.TreeView)]
        public AllConnectionView PersonalConnectionView { get; set; }

        [DefaultValue(PingConnectionMethod.Ping)]
        public PingConnectionMethod PingConnectionMethod { get; set; }

        [DefaultValue(PingConnectionMode.Off)]
        public PingConnectionMode PingConnectionMode { get; set; }

        [DefaultValue(false)]
        public bool PingContinuousUndocked { get; set; }

        [DefaultValue(500)]
        public int PingContinuousWaitTime { get; set; }

        [DefaultValue(100)]
        public int PingTimeout { get; set; }

        [DefaultValue(true)]
        public bool PlayListConfirmationAtStartup { get; set; }

        [DefaultValue(true)]
        public bool PortGeneratorBoundaries { get; set; }

        [DefaultValue(1024)]
        public int PortGeneratorFromValue { get; set; }

        [DefaultValue(false)]
        public bool PortGeneratorIncludePortsUsedInSessions { get; set; }

        [DefaultValue(false)]
        public bool PortGeneratorIncludeRegisteredPorts { get; set; }

        [DefaultValue(false)]
        public bool PortGeneratorIncludeWellKnownPorts { get; set; }

        [DefaultValue(65535)]
        public int PortGeneratorToValue { get; set; }

        [DefaultValue(5)]
        public int PortScanTimeout { get; set; }

        [DefaultValue(192)]
        public int PowerShellBufferSizeCols { get; set; }

        [DefaultValue(4000)]
        public int PowerShellBufferSizeRows { get; set; }

        [DefaultValue(PowerShellExecutionMode.EncodedCommand)]
        public PowerShellExecutionMode PowerShellExecutionMode { get; set; }

        [DefaultValue("")]
        public string PowerShellInstallationPath { get; set; }

        [DefaultValue(192)]
        public int PowerShellWindowSizeCols { get; set; }

        [DefaultValue(84)]
        public int PowerShellWindowSizeRows { get; set; }

        [DefaultValue(false)]
        public bool PromptDataSourceOnStartUp { get; set; }

        [DefaultValue(false)]
        public bool PromptForOfflineAccess { get; set; }

        [DefaultValue("")]
        public string PuttyInstallationPath { get; set; }

        [DefaultValue(DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Default)]
        public DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation QuickAccessToolbarLocation { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public SortableBindingList<string> QuickConnect
        {
            get
            {
                return this.quickConnect;
            }
        }

        /// <summary>
        /// Follows the same rules as FilterArray: blank entries are skipped when saving, the setter
        /// keeps them, and a null array empties the list.
        /// </summary>
        public string[] QuickConnectArray
        {
            get
            {
                List<string> list = new List<string>();
                foreach (string s in this.QuickConnect)
                {
                    if (!string.IsNullOrEmpty(StringUtils.NullToEmpty(s).Trim()))
                        list.Add(s);
                }
                return list.ToArray();
            }
            set
            {
                this.quickConnect.Clear();
                if (value == null) return;

                foreach (string s in value)
                {
                    this.quickConnect.Add(s);
                }
            }
        }

        [DefaultValue(10)]
        public int QuickConnectMaxItem { get; set; }

        [DefaultValue("Quick connect - ")]
        public string QuickConnectPrefix { get; set; }

        [DefaultValue(true)]
        public bool QuickConnectSorted { get; set; }

        [DefaultValue("RDP")]
        public string QuickConnectType { get; set; }

        [DefaultValue("")]
        public string RDClientAdditionalParameters { get; set; }

        [DefaultValue("")]
        public string RDClientInstallationPath { get; set; }

        [DefaultValue(false)]
        public bool RDMOAutomaticSignIn { get; set; }

        /// <summary>
        /// Plain-text view over RDMOSafePassword, using the shared Key(). Empty maps to empty
        /// without calling the cipher, and XmlIgnore keeps the clear value out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string RDMOPassword
        {
            get
            {
                return string.IsNullOrEmpty(this.RDMOSafePassword) ? string.Empty : SecurityManager.DecryptBasic(this.RDMOSafePassword, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.RDMOSafePassword = string.Empty;
                }
                else
                {
                    this.RDMOSafePassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [DefaultValue("")]
        public string RDMOSafePassword { get; set; }

        [DefaultValue(true)]
        public bool RDMOSyncDataSources { get; set; }

        /// <summary>
        /// Null or empty falls back to the default, so callers never see an empty URL. For example,
        /// setting "" reads back the default. Because the getter then equals the DefaultValue, that
        /// case is also omitted from the XML.
        /// </summary>
        [DefaultValue("https://online.example")]
        public string RDMOUrl
        {
            get
            {
                if (string.IsNullOrEmpty(this.rdmoUrl))
                {
                    return "https://online.example";
                }

                return this.rdmoUrl;
            }
            set
            {
                this.rdmoUrl = value;
            }
        }

        [DefaultValue("")]
        public string RDMOUserName { get; set; }

        [DefaultValue(RDPLogOffMethod.Automatic)]
        public RDPLogOffMethod RDPLogOffMethod { get; set; }

        [DefaultValue(true)]
        public bool RDPSmartSizingStreched { get; set; }

        [DefaultValue(RDPVersion.Default)]
        public RDPVersion RDPVersion { get; set; }

        [DefaultValue("")]
        public string RadminInstallationPath { get; set; }

        [DefaultValue(true)]
        public bool ReOpenLastDatasource { get; set; }

        [DefaultValue(false)]
        public bool ReconnectOnDoubleClick { get; set; }

        [DefaultValue(true)]
        public bool RefreshBeforeEdit { get; set; }

        [DefaultValue("")]
        public string RegistrationEmail { get; set; }

        [DefaultValue("")]
        public string RegistrationName { get; set; }

        [DefaultValue("")]
        public string RegistrationSerial { get; set; }

        [DefaultValue("")]
        public string RegistrationSerialJump { get; set; }

        [DefaultValue("")]
        public string RemoteAssistanceInstallationPath { get; set; }

        /// <summary>
        /// The getter returns a copy, and the setter replaces the list, treating null as empty.
        /// With no ShouldSerialize method, an empty array is still written.
        /// </summary>
        public OptionReport[] ReportsArray
        {
            get
            {
                return this.reports.ToArray();
            }
            set
            {
                this.reports.Clear();
                if (value == null) return;
                this.reports.AddRange(value);
            }
        }

        [DefaultValue(true)]
        public bool ResetFilterSettings { get; set; }

        [DefaultValue(true)]
        public bool ResetNavigationPaneLayout { get; set; }

        [DefaultValue(true)]
        public bool ResetQuickAccessToolBarLayout { get; set; }

        [DefaultValue(true)]
        public bool ResetTreeColumns { get; set; }

        [DefaultValue(true)]
        public bool ResetWindowsLayout { get; set; }

        [DefaultValue(true)]
        public bool RibbonExpanded { get; set; }

        [DefaultValue("")]
        public string SNMPInstallationPath { get; set; }

        [DefaultValue("")]
        public string SafariInstallationPath { get; set; }

        /// <summary>
        /// The getter leaves out null entries, so they never reach the XML. The setter adds every
        /// item it receives, nulls included, and treats a null array as empty.
        /// </summary>
        public LogFilter[] SavedLogFilterArray
        {
            get
            {
                List<LogFilter> list = new List<LogFilter>();
                foreach (LogFilter s in this.SavedLogFilterList)
                {
                    if (s != null)
                        list.Add(s);
                }
                return list.ToArray();
            }
            set
            {
                this.savedLogFilterList.Clear();
                if (value == null) return;

                foreach (LogFilter s in value)
                {
                    this.savedLogFilterList.Add(s);
                }
            }
        }

        /// <summary>
        /// Live list behind SavedLogFilterArray. It is marked XmlIgnore so the serializer writes
        /// only the array form.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<LogFilter> SavedLogFilterList
        {
            get
            {
                return this.savedLogFilterList;
            }
        }

        /// <summary>
        /// The getter leaves out null entries.
        /// </summary>
        public SearchItemParameters[] SavedSearchItemParametersArray
        {
            get
            {
                List <SearchItemParameters> list = new List<SearchItemParameters>();
                foreach (SearchItemParameters s in this.savedSearchItemParameters)
                {
                    if (s != null)
                    {
                        list.Add(s);
                    }
                }

                return list.ToArray();
            }
            set
            {
                // Null leaves the list untouched. Other values are appended without clearing
                // first, so items already in the list remain alongside the new ones.
                if (value == null)
                {
                    return;
                }
                foreach (SearchItemParameters s in value)
                {
                    this.savedSearchItemParameters.Add(s);
                }
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<SearchItemParameters> SavedSearchItemParametersList
        {
            get
            {
                return this.savedSearchItemParameters;
            }
        }

        [DefaultValue(94)]
        public int ScreenshotJpegQuality { get; set; }

        [DefaultValue(ConnectionCategory.RemoteConnection)]
        public ConnectionCategory SelectedNewEntryConnectionCategory { get; set; }

        [DefaultValue("")]
        public string SelectedNewEntryItem { get; set; }

        public ItemTypeEnum SelectedNewEntryNode { get; set; }

        [DefaultValue(WebBrowserApplication.Default)]
        public WebBrowserApplication ServerRemoteManagementWebBrowserApplication { get; set; }

        [DefaultValue(false)]
        public bool ServerRemoteManagementWebBrowserEmbedded { get; set; }

        [DefaultValue(false)]
        public bool SessionPanelRightAligned { get; set; }

        /// <summary>
        /// The setter keeps only tools with a non-empty ID whose Visibility is not DoesNotExist.
        /// For example, {ID "a", visible}, {ID "", visible} and {ID "b", DoesNotExist} load as just
        /// "a". A null or empty array leaves the list empty.
        /// </summary>
        public OptionSessionTool[] SessionTools
        {
            get
            {
                return this.sessionTools.ToArray();
            }
            set
            {
                this.sessionTools.Clear();
                if (!ArrayUtils.IsNullOrEmpty(value))
                {
                    foreach (OptionSessionTool tool in value)
                    {
                        if (!string.IsNullOrEmpty(tool.ID) && tool.Visibility != MacroScriptToolVisibility.DoesNotExist)
                        {
                            this.sessionTools.Add(tool);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The getter returns a copy. The setter replaces the list, and a null or empty array
        /// leaves it empty.
        /// </summary>
        public ShortcutDefinition[] ShortcutDefinitions
        {
            get
            {
                return this.shortcutDefinitions.ToArray();
            }
            set
            {
                this.shortcutDefinitions.Clear();
                if (!ArrayUtils.IsNullOrEmpty(value))
                {
                    this.shortcutDefinitions.AddRange(value);
                }
            }
        }

        [DefaultValue(ShortcutOverlayMode.All)]
        public ShortcutOverlayMode ShortcutOverlayMode { get; set; }

        /// <summary>
        /// Uses exact equality, not the bit test in IsDebugLevel. DebugLevel must equal
        /// CommandLineParams alone; combined with any other flag this returns false. It is
        /// read-only, so XmlSerializer does not write it.
        /// </summary>
        public bool ShowCommandLineParams
        {
            get
            {
                return this.DebugLevel == (int)Daldevel.RemoteDesktopManager.DebugLevel.CommandLineParams;
            }
        }

        [DefaultValue(false)]
        public bool ShowContactSubConnections { get; set; }

        [DefaultValue(true)]
        public bool ShowCredentialInTrayIcon { get; set; }

        [DefaultValue(false)]
        public bool ShowCredentialSubConnections { get; set; }

        [DefaultValue(true)]
        public bool ShowDashboardSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowFavoriteInConnectionList { get; set; }

        [DefaultValue(true)]
        public bool ShowFilterDialogOnDoubleClick { get; set; }

        [DefaultValue(true)]
        public bool ShowFooterSectionPane { get; set; }

        [DefaultValue(false)]
        public bool ShowGroupDetails { get; set; }

        [DefaultValue(false)]
        public bool ShowGroupInTabTitle { get; set; }

        [DefaultValue(true)]
        public bool ShowGroupSubConnections { get; set; }

        [DefaultValue(true)]
        public bool ShowHeaderSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowImageInTabPage { get; set; }

        [DefaultValue(false)]
        public bool ShowLiveSession { get; set; }

        [DefaultValue(false)]
        public bool ShowOnlyFavoriteInTrayIcon { get; set; }

        [DefaultValue(false)]
        public bool ShowRootLines { get; set; }

        [DefaultValue(true)]
        public bool ShowSessionSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowSplashscreen { get; set; }

        [DefaultValue(false)]
        public bool ShowTabTitleGroupInApplicationBar { get; set; }

        [DefaultValue(true)]
        public bool ShowTabTitleInApplicationBar { get; set; }

        [DefaultValue(true)]
        public bool ShowTabbedGroupSectionBar { get; set; }

        [DefaultValue(true)]
        public bool ShowTabbedGroupSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowTabbedSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowTopSectionPane { get; set; }

        [DefaultValue(false)]
        public bool ShowTreeViewGroupLast { get; set; }

        [DefaultValue("")]
        public string SkypeInstallationPath { get; set; }

        [DefaultValue("")]
        public string SonicVPNClientInstallationPath { get; set; }

        [DefaultValue(0)]
        public int SplitterDistance { get; set; }

        [DefaultValue("")]
        public string StandardRegistrationDate { get; set; }

        [DefaultValue("")]
        public string StandardRegistrationEmail { get; set; }

        [DefaultValue("")]
        public string StandardRegistrationTag { get; set; }

        /// <summary>
        /// Computed from StartupFormState. Setting true forces Minimized, while setting false does
        /// nothing, so this property can never move the state away from Minimized. When it reads
        /// true it is written to the XML, and on load it sets Minimized again.
        /// </summary>
        [DefaultValue(false)]
        public bool StartMinimized
        {
            get
            {
                return this.StartupFormState == StartupFormState.Minimized;
            }
            set
            {
                if (value)
                {
                    this.StartupFormState = StartupFormState.Minimized;
                }
            }
        }

        [DefaultValue(0)]
        public int StartupDelay { get; set; }

        [DefaultValue(StartupFormState.LastSaved)]
        public StartupFormState StartupFormState { get; set; }

        [DefaultValue(true)]
        public bool SubscribeToNewsletter { get; set; }

        [DefaultValue("")]
        public string TSXClientInstallationPath { get; set; }

        [DefaultValue(UIElementVisibility.AlwaysVisible)]
        public UIElementVisibility TaskbarVisibility { get; set; }

        [DefaultValue("")]
        public string TeamViewerInstallationPath { get; set; }

        [DefaultValue(true)]
        public bool TeamViewerIsIDAutoFormated { get; set; }

        /// <summary>
        /// Plain-text view over TeamViewerManagerSafeDatabaseInfo, encrypted with the shared Key().
        /// Empty maps to empty without calling the cipher.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string TeamViewerManagerDatabaseInfo
        {
            get
            {
                return string.IsNullOrEmpty(this.TeamViewerManagerSafeDatabaseInfo) ? string.Empty : SecurityManager.DecryptBasic(this.TeamViewerManagerSafeDatabaseInfo, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.TeamViewerManagerSafeDatabaseInfo = string.Empty;
                }
                else
                {
                    this.TeamViewerManagerSafeDatabaseInfo = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [DefaultValue(TeamViewerManagerDatabaseType.Sqlite)]
        public TeamViewerManagerDatabaseType TeamViewerManagerDatabaseType { get; set; }

        [DefaultValue(false)]
        public bool TeamViewerManagerIgnoreExistingSession { get; set; }

        [DefaultValue("")]
        public string TeamViewerManagerSafeDatabaseInfo { get; set; }

        /// <summary>
        /// The getter copies the templates into an array. The setter expects a non-null value,
        /// since it clears and then adds value without a null check.
        /// </summary>
        public Connection[] TemplateArray
        {
            get
            {
                return this.Templates.ToArray();
            }
            set
            {
                this.templates.Clear();
                this.templates.AddRange(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public SortableBindingList<Connection> Templates
        {
            get
            {
                return this.templates;
            }
        }

        [DefaultValue(TelnetColors.Black)]
        public TelnetColors TerminalColorBackground { get; set; }

        [DefaultValue(TelnetColors.LightGray)]
        public TelnetColors TerminalColorBold { get; set; }

        [DefaultValue(TelnetColors.LightGray)]
        public TelnetColors TerminalColorDoubleUnderline { get; set; }

        [DefaultValue(TelnetColors.LightGray)]
        public TelnetColors TerminalColorForeground { get; set; }

        [DefaultValue(TelnetColorScheme.None)]
        public TelnetColorScheme TerminalColorScheme { get; set; }

        [DefaultValue(TelnetColors.LightGray)]
        public TelnetColors TerminalColorSingleUnderline { get; set; }

        [DefaultValue("")]
        public string TightVNCInstallationPath { get; set; }

        /// <summary>
        /// Created by the constructor with no DefaultValue, so it is written on every save.
        /// </summary>
        public TodoFilterOption TodoFilterOption { get; set; }

        [DefaultValue(false)]
        public bool TodoGlobalAutoRefreshChecked { get; set; }

        [DefaultValue(2)]
        public int TodoRefreshDelay { get; set; }

        /// <summary>
        /// The only tray-icon item left off by default. The constructor switches on every other
        /// Trayicon...Include flag.
        /// </summary>
        [DefaultValue(false)]
        public bool TrayiconIncludeAdhocRDP { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeDataSources { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeExternalTools { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeFilter { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeMRU { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeMaximize { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeOpenedSessions { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludePlayList { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeQuickConnect { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeRestore { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeSessions { get; set; }

        [DefaultValue(UIElementVisibility.AlwaysVisible)]
        public UIElementVisibility TrayiconVisibility { get; set; }

        /// <summary>
        /// Shares its list with TreeListColumns. The getter returns a copy, and the setter replaces
        /// the contents, treating null as empty. With no ShouldSerialize method, an empty array is
        /// still written.
        /// </summary>
        public TreeListColumnInfo[] TreeColumnsArray
        {
            get
            {
                return this.treeColumns.ToArray();
            }
            set
            {
                this.treeColumns.Clear();
                if (value == null) return;
                this.treeColumns.AddRange(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<TreeListColumnInfo> TreeListColumns
        {
            get
            {
                return this.treeColumns;
            }
        }

        [DefaultValue(true)]
        public bool TreeViewFullRowSelect { get; set; }

        [DefaultValue(20)]
        public int TreeViewItemHeight { get; set; }

        [DefaultValue(0)]
        public int TreeViewItemIndent { get; set; }

        public OptionUILayout UILayoutOption { get; set; }

        [DefaultValue("")]
        public string UltraVNCInstallationPath { get; set; }

        [DefaultValue("http://updates.example/products.htm")]
        public string UpdateRepositoryUri { get; set; }

        [DefaultValue(false)]
        public bool UseBasicUI { get; set; }

        [DefaultValue(true)]
        public bool UseBoldFontInTreeView { get; set; }

        [DefaultValue(false)]
        public bool UseClassicDashboard { get; set; }

        [DefaultValue(true)]
        public bool UseConnectionColorInTabText { get; set; }

        [DefaultValue(false)]
        public bool UseCurrentDirectoryForOffline { get; set; }

        [DefaultValue(false)]
        public bool UseCurrentDirectoryForPlayList { get; set; }

        [DefaultValue(true)]
        public bool UseDefaultRegistration { get; set; }

        [DefaultValue(false)]
        public bool UseDefaultSort { get; set; }

        [DefaultValue(false)]
        public bool UseLegacyActiveDirectoryComputerLister { get; set; }

        [DefaultValue(true)]
        public bool UseModernStyle { get; set; }

        [DefaultValue(false)]
        public bool UseOldPuttyIntegration { get; set; }

        [DefaultValue(false)]
        public bool UseOldWebBrowserEngine { get; set; }

        [DefaultValue(false)]
        public bool UsePuttySendKey { get; set; }

        [DefaultValue(true)]
        public bool UseRDPGatewayGenericCredential { get; set; }

        [DefaultValue(true)]
        public bool UseRDPGenericCredential { get; set; }

        [DefaultValue(true)]
        public bool UseSQLConnection { get; set; }

        [DefaultValue(true)]
        public bool UseTempFolder { get; set; }

        [DefaultValue(false)]
        public bool UseTouchUI { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public SortableBindingList<UserInfoTemplate> UserTemplates
        {
            get
            {
                return this.userTemplates;
            }
        }

        /// <summary>
        /// Same pattern as TemplateArray: the getter copies, and the setter expects a non-null
        /// array.
        /// </summary>
        public UserInfoTemplate[] UserTemplatesArray
        {
            get
            {
                return this.UserTemplates.ToArray();
            }
            set
            {
                this.userTemplates.Clear();
                this.userTemplates.AddRange(value);
            }
        }

        [DefaultValue("")]
        public string VMRCInstallationPath { get; set; }

        [DefaultValue("")]
        public string VMwareInfrastructureInstallationPath { get; set; }

        [DefaultValue("")]
        public string VMwarePlayerInstallationPath { get; set; }

        [DefaultValue("")]
        public string VMwareWorkstationInstallationPath { get; set; }

        [DefaultValue("")]
        public string VNCInstallationPath { get; set; }

        [DefaultValue("")]
        public string VNCPlusInstallationPath { get; set; }

        [DefaultValue(5)]
        public int VPNExistingSessionWaitTime { get; set; }

        [DefaultValue(0)]
        public int VPNOpenedDelay { get; set; }

        /// <summary>
        /// The getter returns a copy. The setter replaces the list, treating null as empty.
        /// ShouldSerializeVariablesArray skips writing it when it is empty.
        /// </summary>
        public OptionVariable[] VariablesArray
        {
            get
            {
                return this.variables.ToArray();
            }
            set
            {
                this.variables.Clear();
                if (value == null) return;
                this.variables.AddRange(value);
            }
        }

        [DefaultValue("")]
        public string VirtualBoxInstallationPath { get; set; }

        [DefaultValue(240)]
        public int VirtualMachineThumbnailHeight { get; set; }

        [DefaultValue(320)]
        public int VirtualMachineThumbnailWidth { get; set; }

        [DefaultValue("")]
        public string VirtualPCInstallationPath { get; set; }

        [DefaultValue(WaitProgressMode.Window)]
        public WaitProgressMode WaitProgressMode { get; set; }

        [DefaultValue("")]
        public string WakeOnLANBroadcastIPAddress { get; set; }

        [DefaultValue(7)]
        public int WakeOnLanPort { get; set; }

        [DefaultValue(false)]
        public bool WebBrowserScriptErrorsSuppressed { get; set; }

        [DefaultValue("")]
        public string WinSCPInstallationPath { get; set; }

        [DefaultValue("")]
        public string WindowsVirtualPCInstallationPath { get; set; }

        [DefaultValue("")]
        public string XLaunchInstallationPath { get; set; }

        [DefaultValue("")]
        public string XenCenterInstallationPath { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Appends without the ID and Visibility filtering that the SessionTools setter applies,
        /// and without checking for duplicates; null is ignored. A tool added here with an empty ID
        /// or DoesNotExist visibility stays in memory but is dropped the next time settings load.
        /// </summary>
        public void AddSessionTool(OptionSessionTool sessionTool)
        {
            if (sessionTool == null) return;

            this.sessionTools.Add(sessionTool);
        }

        /// <summary>
        /// Linear scan of the live list. It returns the first entry whose AddOnId matches, or null
        /// when none does.
        /// </summary>
        public OptionGlobalAddOnSettings FindGlobalAddOnSettings(System.Guid addOnId)
        {
            foreach (OptionGlobalAddOnSettings setting in this.addOnGlobalSettings)
            {
                if (setting.AddOnId == addOnId) return setting;
            }

            return null;
        }

        /// <summary>
        /// Scans the array that the SessionTools getter builds. String == compares ordinally and
        /// case-sensitively, so "RDP" and "rdp" don't match. It returns the first match, or null.
        /// </summary>
        public OptionSessionTool FindSessionTool(string id)
        {
            foreach (OptionSessionTool tool in this.SessionTools)
            {
                if (tool.ID == id)
                {
                    return tool;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null both when no entry exists for the id and when the entry's Data is itself
        /// null, so callers can't tell those cases apart.
        /// </summary>
        public string GetGlobalAddOnSettings(System.Guid addOnId)
        {
            OptionGlobalAddOnSettings settings = this.FindGlobalAddOnSettings(addOnId);
            return settings == null ? null : settings.Data;
        }

        /// <summary>
        /// Delegates entirely to BusinessHelper, with this instance as the root object.
        /// </summary>
        public object GetProperty(string containerName, string propertyName)
        {
            return BusinessHelper.GetProperty(this, containerName, propertyName);
        }

        /// <summary>
        /// Bit test on DebugLevel that is true when every bit of level is set. For example,
        /// DebugLevel 6 (binary 110) with a level of 2 gives 6 &amp; 2 = 2, so true; with a level
        /// of 1 it gives 0, so false. A DebugLevel of 0 returns false straight away.
        /// </summary>
        public bool IsDebugLevel(DebugLevel level)
        {
            if (this.DebugLevel == 0)
            {
                return false;
            }

            try
            {
                return (this.DebugLevel & (int)level) == (int)level;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match through List.IndexOf against ExcludedTypes.
        /// </summary>
        public bool IsExludedType(string id)
        {
            return this.excludedTypes.IndexOf(id) > -1;
        }

        /// <summary>
        /// Empties both path lists and sets the per-tool path properties, PCAnywherePath included,
        /// to empty strings. Those properties then equal their DefaultValue and are omitted on the
        /// next save. Non-path settings such as RDClientAdditionalParameters are left unchanged.
        /// </summary>
        public void ResetInstallationPaths()
        {
            this.CustomInstallationPathList.Clear();
            this.ExecutableOverrideList.Clear();
            this.AutoHotKeyInstallationPath = string.Empty;
            this.AutoIt3InstallationPath = string.Empty;
            this.ChocolateyInstallationPath = string.Empty;
            this.CiscoVPNClientInstallationPath = string.Empty;
            this.CitrixInstallationPath = string.Empty;
            this.DamewareInstallationPath = string.Empty;
            this.FilezillaInstallationPath = string.Empty;
            this.FirefoxInstallationPath = string.Empty;
            this.GoogleChromeInstallationPath = string.Empty;
            this.HpRGSInstallationPath = string.Empty;
            this.HyperVInstallationPath = string.Empty;
            this.KeePassInstallationPath = string.Empty;
            this.PCAnywhereInstallationPath = string.Empty;
            this.PCAnywherePath = string.Empty;
            this.PSExecInstallationPath = string.Empty;
            this.PasswordVaultManagerInstallationPath = string.Empty;
            this.PowerShellInstallationPath = string.Empty;
            this.PuttyInstallationPath = string.Empty;
            this.RDClientInstallationPath = string.Empty;
            this.RadminInstallationPath = string.Empty;
            this.RemoteAssistanceInstallationPath = string.Empty;
            this.SNMPInstallationPath = string.Empty;
            this.SafariInstallationPath = string.Empty;
            this.SkypeInstallationPath = string.Empty;
            this.SonicVPNClientInstallationPath = string.Empty;
            this.TSXClientInstallationPath = string.Empty;
            this.TeamViewerInstallationPath = string.Empty;
            this.TightVNCInstallationPath = string.Empty;
            this.UltraVNCInstallationPath = string.Empty;
            this.VMRCInstallationPath = string.Empty;
            this.VMwareInfrastructureInstallationPath = string.Empty;
            this.VMwarePlayerInstallationPath = string.Empty;
            this.VMwareWorkstationInstallationPath = string.Empty;
            this.VNCInstallationPath = string.Empty;
            this.VNCPlusInstallationPath = string.Empty;
            this.VirtualBoxInstallationPath = string.Empty;
            this.VirtualPCInstallationPath = string.Empty;
            this.WinSCPInstallationPath = string.Empty;
            this.WindowsVirtualPCInstallationPath = string.Empty;
            this.XLaunchInstallationPath = string.Empty;
            this.XenCenterInstallationPath = string.Empty;
        }

        /// <summary>
        /// Updates the first entry found for addOnId, or adds a new one. Both paths return true, so
        /// the result carries no information about success.
        /// </summary>
        public bool SaveGlobalAddOnSettings(System.Guid addOnId, string data)
        {
            OptionGlobalAddOnSettings settings = this.FindGlobalAddOnSettings(addOnId);
            if (settings == null)
            {
                settings = new OptionGlobalAddOnSettings(addOnId, data);
                this.addOnGlobalSettings.Add(settings);
                return true;
            }

            settings.Data = data;
            return true;
        }

        /// <summary>
        /// Delegates entirely to BusinessHelper, with this instance as the root object. The result
        /// is whatever BusinessHelper returns.
        /// </summary>
        public bool SetProperty(string path, string propertyName, object value)
        {
            return BusinessHelper.SetProperty(this, path, propertyName, value);
        }

        /// <summary>
        /// XmlSerializer calls a public ShouldSerializeX method before writing property X and skips
        /// X when it returns false. This one and the similar ones below skip empty collections, so
        /// the saved file has no element for them and a reload leaves the list empty.
        /// </summary>
        public bool ShouldSerializeAddOnGlobalSettings()
        {
            return !ArrayUtils.IsNullOrEmpty(this.AddOnGlobalSettings);
        }

        public bool ShouldSerializeCustomInstallationPathArray()
        {
            return !ArrayUtils.IsNullOrEmpty(this.CustomInstallationPathArray);
        }

        public bool ShouldSerializeCustomTools()
        {
            return !ArrayUtils.IsNullOrEmpty(this.CustomTools);
        }

        /// <summary>
        /// For serialization
        /// </summary>
        public bool ShouldSerializeDataSources()
        {
            // Always false, so the plain DataSources array is never written and data sources are
            // saved only through EncryptedDataSources. The XmlArrayItem types still let a file
            // that contains a DataSources element be read.
            return false;
        }

        public bool ShouldSerializeExcludedTypes()
        {
            return !ArrayUtils.IsNullOrEmpty(this.ExcludedTypes);
        }

        public bool ShouldSerializeExecutableOverrideArray()
        {
            return !ArrayUtils.IsNullOrEmpty(this.ExecutableOverrideArray);
        }

        public bool ShouldSerializeFilterArray()
        {
            // Calls FilterArray, which already dropped blank entries, so a list holding only
            // blanks is not written at all.
            return !ArrayUtils.IsNullOrEmpty(this.FilterArray);
        }

        public bool ShouldSerializeLogMessageFiltersArray()
        {
            // Works like ShouldSerializeFilterArray: a list holding only blank messages produces
            // no element.
            return !ArrayUtils.IsNullOrEmpty(this.LogMessageFiltersArray);
        }

        public bool ShouldSerializeQuickConnectArray()
        {
            // Works like ShouldSerializeFilterArray: a list holding only blank quick connect
            // strings is not written.
            return !ArrayUtils.IsNullOrEmpty(this.QuickConnectArray);
        }

        public bool ShouldSerializeSavedLogFilterArray()
        {
            // The array has nulls removed, so a list holding only null filters is not written.
            return !ArrayUtils.IsNullOrEmpty(this.SavedLogFilterArray);
        }

        public bool ShouldSerializeSelectedNewEntryNode()
        {
            // Recomputes the constructor's vault-dependent default, so the node is written only
            // when it differs from what a fresh Option would start with.
            var selected = Managers.ApplicationManager.IsVault ? ItemTypeEnum.DataEntry : ItemTypeEnum.Session;
            return this.SelectedNewEntryNode != selected;
        }

        public bool ShouldSerializeShortcutDefinitions()
        {
            return !ArrayUtils.IsNullOrEmpty(this.ShortcutDefinitions);
        }

        public bool ShouldSerializeTemplateArray()
        {
            // Builds the array just to test it, so each save copies the templates once more before
            // writing them.
            return !ArrayUtils.IsNullOrEmpty(this.TemplateArray);
        }

        public bool ShouldSerializeUserTemplatesArray()
        {
            return !ArrayUtils.IsNullOrEmpty(this.UserTemplatesArray);
        }

        public bool ShouldSerializeVariablesArray()
        {
            return !ArrayUtils.IsNullOrEmpty(this.VariablesArray);
        }

        #endregion Methods
    }
}
