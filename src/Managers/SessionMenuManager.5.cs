/*
 * Creates the menu items, separators and lists behind the session menus, then runs a fixed
 * sequence of setup calls over them. Every field is an instance field with an initializer, and
 * initializers run before the constructor body, so each object already exists when the first Init
 * method is called. With importOnly true, the constructor runs only InitImportExportMenus and then
 * AssignShortcuts. Otherwise twelve more Init methods run in a set order around that call. The
 * public readonly fields are the state this class shares with other code: callers can read and
 * configure these exact instances but cannot replace them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        /// <summary>
        /// Starts empty. Because the field is readonly, the list object stays the same for the
        /// manager's lifetime, although items can still be added to it or removed. Its element type
        /// is ToolStripMenuItem, so a ToolStripSeparator cannot be stored here. sessionToolMenus,
        /// by contrast, can hold separators.
        /// </summary>
        private readonly List<ToolStripMenuItem> dynamicSessionToolMenus = new List<ToolStripMenuItem>();
        /// <summary>
        /// Not readonly, so later code can swap in a whole new array. It starts as a zero-length
        /// array rather than null, so reading Length or looping over it before any assignment gives
        /// zero items instead of a NullReferenceException. Its ToolStripItem element type accepts
        /// menu items and separators alike.
        /// </summary>
        private ToolStripItem[] sessionToolMenus = new ToolStripItem[0];

        /// <summary>
        /// Declared and created as the plain WinForms ToolStripMenuItem rather than a type from
        /// Daldevel.RemoteDesktopManager.Controls. Only standard ToolStripMenuItem members apply to
        /// it.
        /// </summary>
        public readonly ToolStripMenuItem MnuImportContactsFrom = new ToolStripMenuItem();

        /// <summary>
        /// Each manager gets its own export items, because these are instance fields with their own
        /// initializers, so two SessionMenuManager objects never share one. readonly fixes only the
        /// reference: callers can still change an item's text, visibility, checked state or event
        /// handlers.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuExportAllConnectionCsv = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExportAllConnectionHtml = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExportAllConnectionXml = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// Declared as ToolStripMenuImportItem, while the export fields around it are
        /// ToolStripAdvancedMenuItem. Code that works with these fields through their declared
        /// types sees a different set of members for this field and for MnuExportHostListCsv.
        /// </summary>
        public readonly ToolStripMenuImportItem MnuExportConnectionList = new ToolStripMenuImportItem();
        public readonly ToolStripAdvancedMenuItem MnuExportEntryCsv = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExportEntryHtml = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExportEntryXml = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExportGroup = new ToolStripAdvancedMenuItem();
        public readonly ToolStripMenuImportItem MnuExportHostListCsv = new ToolStripMenuImportItem();
        public readonly ToolStripAdvancedMenuItem MnuExportRDMConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExportRDPConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExportSpecial = new ToolStripAdvancedMenuItem();

        /// <summary>
        /// The import items, like the export ones, are created by field initializers before the
        /// constructor body runs. They therefore exist in both modes, and in import-only mode
        /// InitImportExportMenus is the only Init method that sees them configured by setup code.
        /// </summary>
        public readonly ToolStripMenuImportItem MnuImportComputers = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportNetworkScan = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportConnection = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportRDP = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromAesAuroraCsv = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromDameWareMRC = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromCoRD = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromDataVaultCsv = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromKeePass = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromKeePassXml = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromKeePassCsv = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromLastPassCsv = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromLogMeIn = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromOutlookContacts = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromVCardContacts = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromMRemote = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromOnePasswordCsv = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromPasspackCsv = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromPasswordAgent = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromPasswordDepot = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromPasswordSafe = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromRDCM = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromRoboForm = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromRoyalTS = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromStickyPasswords = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromSplashIDCsv = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromDashlaneCsv = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromTeamViewerManager = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromTerminals = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportFromVisionApp = new ToolStripMenuImportItem();
        /// <summary>
        /// A ToolStripAdvancedMenuItem among ToolStripMenuImportItem fields. The declared type
        /// decides which members callers can reach; the field's position in this list does not.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuImportGroup = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// The declared type is ToolStripMenuItem, but the object created is a
        /// ToolStripAdvancedMenuItem, which compiles because that type is assignable to
        /// ToolStripMenuItem. Anyone reading the field sees only ToolStripMenuItem members and
        /// needs a cast to reach the ToolStripAdvancedMenuItem ones.
        /// MnuImportSessionFromOtherApplication below is declared the same way.
        /// </summary>
        public readonly ToolStripMenuItem MnuImportLoginFromOtherApplication = new ToolStripAdvancedMenuItem();
        public readonly ToolStripMenuImportItem MnuImportLoginGenericCsv = new ToolStripMenuImportItem();
        public readonly ToolStripMenuImportItem MnuImportSerialCsv = new ToolStripMenuImportItem();
        public readonly ToolStripMenuItem MnuImportSessionFromOtherApplication = new ToolStripAdvancedMenuItem();
        public readonly ToolStripMenuImportItem MnuImportSessionGenericCsv = new ToolStripMenuImportItem();

        /// <summary>
        /// A WinForms ToolStripItem has only one owner at a time, so adding it to a second
        /// ToolStrip or drop-down moves it out of the first. That is why every separator is its own
        /// instance. Putting one separator field into two menus would leave it in only the last one
        /// it was added to.
        /// </summary>
        public readonly ToolStripSeparator SepExportSpecial = new ToolStripSeparator();
        public readonly ToolStripSeparator SepImportExport1 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepImportExport2 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepImportExport3 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepImportExport4 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepImportExport5 = new ToolStripSeparator();

        /// <summary>
        /// The single-owner rule applies to every menu item field too. MnuActions, for example, can
        /// sit in only one parent collection at a time, and showing the same command in two menus
        /// would need a second instance.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuActions = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuActiveDirectoryConsole = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAdd = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddApplicationTool = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddAttachment = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddContact = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddCredential = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddDataEntry = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddDocument = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddEntry = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddFromImport = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddFromTemplate = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddGroup = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddServerLog = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddSessionScriptTool = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddToLocalFavorites = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddToPlayList = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddToSharedFavorites = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAddTodo = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuAgentStatus = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// These declarations pass no arguments and none of them reads another field. Any parent
        /// and child structure, such as batch-edit commands sitting under MnuBatchEdit, has to be
        /// built by code that runs after the field initializers.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuBatchEdit = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuBatchEditChangeCredential = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuBatchEditChangeHostName = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuBatchEditConnectionLocalOverride = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuBatchEditConnectionOverride = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuBatchEditDetectMACAddress = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuBatchEditGeneral = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuBatchEditResetCredential = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuBatchEditResetPassword = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuBatchEditSecurityGroup = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuBatchEditSession = new ToolStripAdvancedMenuItem();

        /// <summary>
        /// Each clipboard item starts with only the defaults its parameterless constructor gives.
        /// No text, image, shortcut or Click handler is set by these declarations.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuClipboard = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClipboardConnectionString = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClipboardCopy = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClipboardCustom1 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClipboardCustom2 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClipboardCustom3 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClipboardDomain = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClipboardHost = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClipboardPassword = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClipboardPaste = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClipboardUrl = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClipboardUserName = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuCloneConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuClose = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuCloseAll = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuCollapseAll = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuComputerManagement = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuContinuousPingConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuCreateGroupShortcut = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuCreatePlayList = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryCopyPassword = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryCopySerial = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryCopyUserName = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryEmbeddedView = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryExternalView = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryOpenUrl = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryPasswordView = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryRunTypingMacro = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryRunTypingMacroFromList = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryRunTypingMacroInPrevious = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryRunTypingMacroInTabPage = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDataEntryView = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuContactMap = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuContactMail = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDefaultOpenConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuDeleteConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuEditConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuEditConnectionLocalOverride = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuEditConnectionOverride = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuEventViewer = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExecuteChannelTest = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExecuteQuickScript = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExecuteTerminalScript = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExpandAll = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuExportDocument = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuFavorites = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuFocus = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuGroupEntryView = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuInstallMissingAddOns = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// The Intel AMT items, along with MnuIntelAMTOpenSep and MnuIntelAMTSep declared among
        /// them, exist whether or not InitIntelAMTMenus runs. That method runs only when importOnly
        /// is false.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuIntelAMT = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTOpenKVM = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// Despite the Mnu prefix, this is a ToolStripSeparator, not a ToolStripMenuItem. It cannot
        /// be cast to ToolStripMenuItem or placed in dynamicSessionToolMenus. MnuIntelAMTSep and
        /// MnuOpenConnectionViaJumpSep are separators in the same way.
        /// </summary>
        public readonly ToolStripSeparator MnuIntelAMTOpenSep = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTPowerDown = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTPowerUp = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTReboot = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTRemoteReboot = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTRemoteReboot2 = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTRemoteRebootToBIOS = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTRemoteRebootToDiagnostics = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTRemoteRebootToPXE = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTRemoteRebootToRedirectCD = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTRemoteRebootToRedirectFloppy = new ToolStripAdvancedMenuItem();
        public readonly ToolStripSeparator MnuIntelAMTSep = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuIntelAMTWebInterface = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuInventoryReport = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuLogOff = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuMoveToAnotherGroup = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuNetStatConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpen = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenConnection = new ToolStripAdvancedMenuItem();
        /// <summary>
        /// MnuOpenConnectionViaJump and its Form, Inherited and NoJump neighbours are separate
        /// instances with no declared link between them. Like every field here, they exist even in
        /// import-only mode, when InitOpenMenus is skipped.
        /// </summary>
        public readonly ToolStripAdvancedMenuItem MnuOpenConnectionViaJump = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenConnectionViaJumpForm = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenConnectionViaJumpInherited = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenConnectionViaJumpNoJump = new ToolStripAdvancedMenuItem();
        public readonly ToolStripSeparator MnuOpenConnectionViaJumpSep = new ToolStripSeparator();
        public readonly ToolStripAdvancedMenuItem MnuOpenConsoleConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenConsoleNoCredentialLogon = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenCustomConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenEmbeddedConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenExternalConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenFromCredentialEntry = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenFromTemplate = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenFullScreenConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenNoConsoleConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenNoConsoleNoCredentialLogon = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenNoCredentialLogon = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenNoVPN = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenPlayListEmbedded = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenPromptAlternateHost = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuOpenShareFolders = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuPasswordView = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuPingConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuPlayList = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuPortScanConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuProperties = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuReconnect = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRemoveFromLocalFavorites = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRemoveFromSharedFavorites = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRenameConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuRunTypingMacro = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSNMPReport = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSaveAsTemplate = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSelectDashboardOfConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSelectInNavigationPane = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuServerHomePage = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuServerRemoteManagement = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuServices = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuSortEntries = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuStatus = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuStatusEdit = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuTerminalSessions = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuToolsGroup = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuTraceRouteConnection = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuUpdateDocument = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuVPN = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuVPNClose = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuVPNOpen = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuView = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewAttachments = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewConnectionHistory = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewContact = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewDetails = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewHyperVServer = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewInformation = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewPasswordHistory = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewSessionLog = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewTerminalServer = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewTodo = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewVMwareHostSystem = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuViewXenServer = new ToolStripAdvancedMenuItem();
        public readonly ToolStripAdvancedMenuItem MnuWakeOnLan = new ToolStripAdvancedMenuItem();


        /// <summary>
        /// None of these separator initializers reads another field, so the order of declaration
        /// has no effect on the objects created. Each separator still follows the
        /// one-menu-at-a-time rule described for SepExportSpecial.
        /// </summary>
        public readonly ToolStripSeparator SepActions = new ToolStripSeparator();
        public readonly ToolStripSeparator SepAdd = new ToolStripSeparator();
        public readonly ToolStripSeparator SepAddData = new ToolStripSeparator();
        public readonly ToolStripSeparator SepAddDocument = new ToolStripSeparator();
        public readonly ToolStripSeparator SepAddImport = new ToolStripSeparator();
        public readonly ToolStripSeparator SepAddItemTemplates = new ToolStripSeparator();
        public readonly ToolStripSeparator SepAddItemTools = new ToolStripSeparator();
        public readonly ToolStripSeparator SepAgent = new ToolStripSeparator();
        public readonly ToolStripSeparator SepBatchEdit = new ToolStripSeparator();
        public readonly ToolStripSeparator SepClipboardCopyEntry = new ToolStripSeparator();
        public readonly ToolStripSeparator SepClipboardCredentials = new ToolStripSeparator();
        public readonly ToolStripSeparator SepClipboardCustom = new ToolStripSeparator();
        public readonly ToolStripSeparator SepDataEntry = new ToolStripSeparator();
        public readonly ToolStripSeparator SepDataEntry2 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepEdit = new ToolStripSeparator();
        public readonly ToolStripSeparator SepFavorite = new ToolStripSeparator();
        public readonly ToolStripSeparator SepGroup1 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepGroup2 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepLoggedActions = new ToolStripSeparator();
        public readonly ToolStripSeparator SepOpenSub1 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepOpenSub2 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepOpenSub3 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepOpenSub4 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepOpenSubViaJump = new ToolStripSeparator();
        public readonly ToolStripSeparator SepProperties = new ToolStripSeparator();
        public readonly ToolStripSeparator SepReconnect = new ToolStripSeparator();
        public readonly ToolStripSeparator SepTools1 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepTools2 = new ToolStripSeparator();
        public readonly ToolStripSeparator SepTreeView = new ToolStripSeparator();
        public readonly ToolStripSeparator SepVPN = new ToolStripSeparator();
        public readonly ToolStripSeparator SepView = new ToolStripSeparator();
        public readonly ToolStripSeparator SepViewConsole = new ToolStripSeparator();

        /// <summary>
        /// The default value false is compiled into each call site, so new SessionMenuManager()
        /// passes false explicitly in every caller. Changing the default here affects other
        /// assemblies only once they are recompiled. With false, fourteen calls run: six Init
        /// methods, InitImportExportMenus, six more Init methods, then AssignShortcuts. With true,
        /// only two run: InitImportExportMenus, then AssignShortcuts.
        /// </summary>
        public SessionMenuManager(bool importOnly = false)
        {
            // The importOnly test is made twice so that, in a full build, InitImportExportMenus
            // keeps its place between the two groups of Init calls. Merging the two blocks into
            // one would move it before or after all of them and change the order in which the Init
            // methods run.
            if (!importOnly)
            {
                // If any Init method throws, the exception leaves the constructor and no
                // SessionMenuManager reaches the caller. The remaining calls in the sequence,
                // AssignShortcuts included, do not run.
                InitAddMenus();
                InitDataEntryMenus();
                InitOpenMenus();
                InitVPNMenus();
                InitViewMenus();
                InitEditDeleteMenus();
            }

            // The only Init method that runs in both modes. In import-only mode, the fields for
            // the other menu areas still exist from their initializers, but none of their Init
            // methods is called.
            InitImportExportMenus();

            // Repeats the earlier condition. Nothing in the constructor assigns importOnly, so
            // both checks always agree: either both groups run or neither does.
            if (!importOnly)
            {
                // This second group always runs after InitImportExportMenus in a full build.
                // Setting importOnly to true skips the group but not the import and export setup
                // before it.
                InitStatusMenus();
                InitIntelAMTMenus();
                InitFavoriteMenus();
                InitClipboardMenus();
                InitToolMenus();
                // The last Init method of a full build, so it runs after every other Init method
                // and immediately before AssignShortcuts.
                InitTreeViewMenus();
            }

            // Runs last in both modes, after whichever Init methods were called. In import-only
            // mode it comes straight after InitImportExportMenus, so any item it touches outside
            // import and export has had only its field initializer applied.
            AssignShortcuts();
        }
    }
}
