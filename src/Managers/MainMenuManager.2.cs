/*
 * Declares every main-menu item and separator as a field that is created when a MainMenuManager is
 * constructed, then has the constructor run a fixed sequence of Init methods. Field initializers
 * run before the constructor body, so each item already exists when the first Init call starts,
 * and any Init method can reach items declared under any group heading. The group headings (files,
 * RDM, edit, view, window, tools, help) only order the declarations; creating an item here does
 * not place it in a menu. Most items are public readonly fields, so outside code holds direct
 * references to the same objects for the life of the manager.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Helpers;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Manages the main menu.
    /// </summary>
    public partial class MainMenuManager
    {
        // Files
        public readonly ToolStripAdvancedMenuItem MnuFile = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// Every menu field is assigned a new ToolStripAdvancedMenuItem by its initializer, so each
        /// MainMenuManager has its own items and two managers never share one. Readonly stops the
        /// field from being pointed at another item after construction, but the item's own
        /// properties can still be changed.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuDataSources = new ToolStripAdvancedMenuItem();

        // RDM
        public readonly ToolStripAdvancedMenuItem MnuRDMO = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// The RDM group is the longest in the class. C# runs these initializers in declaration
        /// order, from top to bottom. That order only decides when each object is created; it does
        /// not fix where the item appears in a menu.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuRDMS = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// Going online and going offline are two separate items rather than one item whose text
        /// changes. Code that switches between the two states has a reference to each.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuGoOnline = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuGoOffline = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuMyDataSourceInfo = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDatabaseSettings = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// SepRDMOBackup is public, unlike most separators in this class, so code outside
        /// MainMenuManager can reach the separator declared with the backup items below it.
        /// </summary>
        public readonly ToolStripSeparator SepRDMOBackup = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuRDMOBackup = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOBackupLogin = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOBackupLogout = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOBackupViewSubscription = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOBackupRestore = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOBackupViewHistory = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOBackupExecute = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// A private separator such as this one can only be reached from inside MainMenuManager.
        /// Only the class's own methods can place it, show it or hide it.
        /// </summary>
        private readonly ToolStripSeparator sepCustomInstaller = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuRDMOCustomInstallerManager = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOCustomInstallerViewSubscription = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOCustomInstallerPackager = new ToolStripAdvancedMenuItem();
        private readonly ToolStripSeparator sepTools1 = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuChangeCurrentPassword = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuChangeMasterKey = new ToolStripAdvancedMenuItem();
        private readonly ToolStripSeparator sepAdmin2 = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuSecurityGroups = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRoles = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuUsers = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuMyDefaultCredentials = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// SepAdmin is public, while sepAdmin further down is a separate private field. C# names
        /// are case-sensitive, so the two are distinct separators; changing one does not touch the
        /// other.
        /// </summary>
        public readonly ToolStripSeparator SepAdmin = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuAdmin = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuPMProUserSettingsManager = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuUserSpecificSettingsManager = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSecurityProvider = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDefaultContactTypeTemplates = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDefaultCredentialTypeTemplates = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDefaultDocumentTypeTemplates = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDefaultGroupTypeTemplates = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDefaultSessionTypeTemplates = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDefaultTemplates = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuTemplates = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// sepAccount2 is private. It is declared between the template items and the public
        /// SepImportExport that follows.
        /// </summary>
        private readonly ToolStripSeparator sepAccount2 = new ToolStripSeparator();
        /// <summary>
        /// SepImportExport is public, like SepOptions below, so outside code can reach the
        /// separator next to the import and export items.
        /// </summary>
        public readonly ToolStripSeparator SepImportExport = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuImport = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExport = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// importExportMenuManager is a SessionMenuManager built with true, while editMenuManager
        /// in the edit group is built with false. They are two distinct instances, so state held by
        /// one is not seen by the other. Both are private, so only this class decides how they are
        /// used.
        /// </summary>
        private readonly SessionMenuManager importExportMenuManager = new SessionMenuManager(true);
        /// <summary>
        /// SepOptions is public and is declared just before the options item. Outside code can
        /// reach it in the same way as the other public separators.
        /// </summary>
        public readonly ToolStripSeparator SepOptions = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuOptions = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRefactoring = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// The opened-connection item is declared first, followed by its local and global items.
        /// All three are independent objects; declaring them together does not nest one under
        /// another.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuOpenedConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenedConnectionLocal = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenedConnectionGlobal = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDeleteConnectionLogGlobal = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuPersonalConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuFavoriteConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuMRUConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAllConnection = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// This private sepAdmin differs from the public SepAdmin above only by case, so a change
        /// meant for one must use the exact name.
        /// </summary>
        private readonly ToolStripSeparator sepAdmin = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuOpenRemoteDesktop = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuQuickConnect = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuChangeDataSource = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLockApplication = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLogOffDataSource = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExit = new ToolStripAdvancedMenuItem();

        // Edit
        public readonly ToolStripAdvancedMenuItem MnuEdit = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// editMenuManager is the SessionMenuManager built with false. It is private and separate
        /// from importExportMenuManager, so each keeps its own state.
        /// </summary>
        private readonly SessionMenuManager editMenuManager = new SessionMenuManager(false);

        // View
        public readonly ToolStripAdvancedMenuItem MnuView = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// The View group declares the layout, display-mode, filter and log items. Like every other
        /// field here, each one exists before the constructor body runs.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuResetLayout = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuTreeView = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuList = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDetails = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuTiles = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRefresh = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuForceRefresh = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// MnuLayout is declared just before the MnuLayout* pane and bar items. The common prefix
        /// groups them by name only; nothing in these declarations links them together.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuLayout = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLayoutStatusBar = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLayoutHeaderPane = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLayoutFooterPane = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLayoutLeftPane = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLayoutTabbedPane = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLayoutTopPane = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLayoutDashboardPane = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLayoutTabbedGroupBar = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLayoutTabbedGroupPane = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// The tree/list and dashboard selection items are two separate objects, so code that
        /// reflects which view is active needs both references.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuSelectTreeList = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSelectDashboard = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLargeImage = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuFilterSearch = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuFilterFocus = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAdvancedSearch = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewSyncs = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewCredentials = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewVPNs = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewSessionScriptTools = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewConnectionLogGlobal = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewConnectionLogLocal = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewTodoGlobal = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuChangeHistory = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewLog = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewDeleted = new ToolStripAdvancedMenuItem();

        // Window
        public readonly ToolStripAdvancedMenuItem MnuWindow = new ToolStripAdvancedMenuItem();        
        /// <summary>
        /// The Window items are declared before the Tools group, but InitWindowMenus is called
        /// after InitToolsMenus in the constructor. Declaration order and setup order are therefore
        /// not the same.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuCloseCurrent = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuCloseAll = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuTileHorizontal = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuTileVertical = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuCascade = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuArrangeIcons = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSwitchWindow = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// Both window separators are private. Only this class can use them to split the arrange
        /// items from the close items.
        /// </summary>
        private readonly ToolStripSeparator sepWindowArrange = new ToolStripSeparator();
        private readonly ToolStripSeparator sepWindowClose = new ToolStripSeparator();

        // Tools
        public readonly ToolStripAdvancedMenuItem MnuTools = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// The Tools group holds the account, RDMO, generator and manager items. Its setup call
        /// runs after the view and refactor calls.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuRDMAgent = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuMyAccountInfo = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// SepMyAccountInfo is private even though its name starts with a capital letter like the
        /// public separators. Use the access modifier, not the casing, to tell who can reach it.
        /// </summary>
        private readonly ToolStripSeparator SepMyAccountInfo = new ToolStripSeparator();
        private readonly ToolStripSeparator sepOffline = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuRDMOLogin = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOLogout = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOCreateAccount = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOEditAccount = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOImportRegistration = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRDMOImportDataSources = new ToolStripAdvancedMenuItem();                
        public readonly ToolStripAdvancedMenuItem MnuPleasantPasswordServerAccount = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSecretServerAccount = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// sepRDMO and sepTools2 are private separators declared between the account items and
        /// MnuRDMOTools.
        /// </summary>
        private readonly ToolStripSeparator sepRDMO = new ToolStripSeparator();
        private readonly ToolStripSeparator sepTools2 = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuRDMOTools = new ToolStripAdvancedMenuItem();        
        public readonly ToolStripAdvancedMenuItem MnuRDMOSerialVaultManager = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuMyDefaultPrivateKey = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSshKeyGenerator = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSessionScriptToolManager = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuPlayListManager = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAnsiPlayer = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuChocolateyConsole = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuApplicationTools = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExtensionsManager = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddOnManager = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRemoteApp = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRemoteAppMMC = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuShowServerLogs = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuTranslationManager = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuPasswordGenerator = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuPasswordAnalyzer = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuPortGenerator = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuCertificateGenerator = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuManagePassword = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClearMostRecentlyUsedSessions = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuPowerShellCmdLet = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// sepTools3 is private and is declared before the PuTTY and remote desktop configuration
        /// items, which are the last fields in the Tools group.
        /// </summary>
        private readonly ToolStripSeparator sepTools3 = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuPuttyManager = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRemoteDesktopConfig = new ToolStripAdvancedMenuItem();

        // Help
        public readonly ToolStripAdvancedMenuItem MnuHelp = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// The Help group starts with the profiler and support items. It is the last group to be
        /// set up, through InitHelpMenus.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuProfiler= new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuEmailSupport = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuForum = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuHelpOnline = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuCheckVersion = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRegisterVersion = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuUpgradeVersion = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuHomePage = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAbout = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuWhatsNew = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// MnuFollowUs is declared ahead of the seven MnuFollowUs* items that follow it. As with
        /// the layout items, only the naming groups them in this list.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuFollowUs = new ToolStripAdvancedMenuItem();        
        public readonly ToolStripAdvancedMenuItem MnuFollowUsBlog = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuFollowUsFacebook = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuFollowUsGoogle = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuFollowUsLinkedIn = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuFollowUsSpiceworks = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuFollowUsTwitter = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuFollowUsYoutube = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSupport = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuReports = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// sepTools4 and sepTools5 are private separators declared among the help items. Their
        /// names share the tools prefix, but what they separate depends on where the class's own
        /// methods place them, not on where they are declared.
        /// </summary>
        private readonly ToolStripSeparator sepTools4 = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuDiagnostic = new ToolStripAdvancedMenuItem();
        private readonly ToolStripSeparator sepTools5 = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuFeatures = new ToolStripAdvancedMenuItem();

        // Separators
        private readonly ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator();
        /// <summary>
        /// These general-purpose separators are private and are not named after any group. Only the
        /// class's own methods can put them into a menu.
        /// </summary>
        private readonly ToolStripSeparator toolStripSeparator2 = new ToolStripSeparator();
        private readonly ToolStripSeparator toolStripSeparator6 = new ToolStripSeparator();
        private readonly ToolStripSeparator toolStripSeparator8 = new ToolStripSeparator();
        private readonly ToolStripSeparator toolStripSeparator9 = new ToolStripSeparator();
        private readonly ToolStripSeparator toolStripSeparator10 = new ToolStripSeparator();
        private readonly ToolStripSeparator toolStripSeparator13 = new ToolStripSeparator();
        private readonly ToolStripSeparator toolStripSeparator14 = new ToolStripSeparator();
        private readonly ToolStripSeparator toolStripSeparator15 = new ToolStripSeparator();
        private readonly ToolStripSeparator toolStripSeparator16 = new ToolStripSeparator();

        /// <summary>
        /// Initializes a new instance of the <see cref="MainMenuManager"/> class.
        /// </summary>
        public MainMenuManager()
        {       
            // Every field initializer above has finished before this call, so no Init method sees
            // a null item from this class. The sequence is fixed: if an Init method depends on
            // work done by an earlier call, moving the calls changes that result, so keep this
            // order unless those methods are checked.
            InitFileMenus();
            InitRDMOMenus();
            // The backup setup runs directly after the RDMO setup. Its items are declared in the
            // RDM group next to SepRDMOBackup.
            InitRDMOBackupMenus();
            InitEditMenus();
            InitViewMenus();
            // InitRefactorMenus runs between the view and tools setup. MnuRefactoring itself is
            // declared in the RDM group.
            InitRefactorMenus();
            InitToolsMenus();
            // The window setup runs after the tools setup even though the Window fields are
            // declared earlier. This shows that the constructor, not the field order, decides the
            // setup sequence.
            InitWindowMenus();
            // The help setup is the last call. If any Init call throws, the exception leaves the
            // constructor, no MainMenuManager is returned, and the calls after the failing one
            // never run.
            InitHelpMenus();
        }

    }
}
