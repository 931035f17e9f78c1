/*
 * Builds the Tools tab's managers, consoles, generators and tools groups from MainMenuManager
 * items. Its setter decides which groups suit the running application, the Windows version and the
 * edition, and whether the separate Refactoring tab shows; the remaining button states come from
 * the generic menu sync in SetControlStates.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors.Repository;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    public partial class RibbonControlDecorator
    {
        #region Initializer
        /// <summary>
        /// Consoles: PowerShell, the RDMS console and the Chocolatey console, each of which may be
        /// drawn large.
        /// </summary>
        private void InitializeToolsConsolesPageGroup()
        {
            pnlToolsConsoles = AddRibbonPageGroup("pnlToolsConsoles");
            ButPowerShellCmdLet = AddBarButtonItem(pnlToolsConsoles, UIManager.MainMenuManager.MnuPowerShellCmdLet, RibbonItemStyles.All);
            ButRDMS = AddBarButtonItem(pnlToolsConsoles, UIManager.MainMenuManager.MnuRDMS, RibbonItemStyles.All);
            ButChocolateyConsole = AddBarButtonItem(pnlToolsConsoles, UIManager.MainMenuManager.MnuChocolateyConsole, RibbonItemStyles.All);
        }

        private void InitializeToolsGeneratorsPageGroup()
        {
            pnlToolsGenerators = AddRibbonPageGroup("pnlToolsGenerators");
            ButPasswordGenerator = AddBarButtonItem(pnlToolsGenerators, UIManager.MainMenuManager.MnuPasswordGenerator, RibbonItemStyles.All);
            ButSshKeyGenerator = AddBarButtonItem(pnlToolsGenerators, UIManager.MainMenuManager.MnuSshKeyGenerator, RibbonItemStyles.SmallWithText);
            ButCertificateGenerator = AddBarButtonItem(pnlToolsGenerators, UIManager.MainMenuManager.MnuCertificateGenerator, RibbonItemStyles.SmallWithText);
            // FreeEditionAllItemStyle lets the port generator be drawn large only in the free
            // edition.
            ButPortGenerator = AddBarButtonItem(pnlToolsGenerators, UIManager.MainMenuManager.MnuPortGenerator, FreeEditionAllItemStyle);
        }

        private void InitializeToolsManagersPageGroup()
        {
            pnlToolsManagers = AddRibbonPageGroup("pnlToolsManagers");
            ButAddOnManager = AddBarButtonItem(pnlToolsManagers, UIManager.MainMenuManager.MnuAddOnManager, RibbonItemStyles.All);
            ButExtensionsManager = AddBarButtonItem(pnlToolsManagers, UIManager.MainMenuManager.MnuExtensionsManager, RibbonItemStyles.All);
            ButSessionScriptToolManager = AddBarButtonItem(pnlToolsManagers, UIManager.MainMenuManager.MnuSessionScriptToolManager, RibbonItemStyles.All);
            ButTranslationManager = AddBarButtonItem(pnlToolsManagers, UIManager.MainMenuManager.MnuTranslationManager, RibbonItemStyles.All);
        }

        /// <summary>
        /// Display order equals creation order: managers, consoles, generators, tools.
        /// </summary>
        private void InitializeToolsTabPage()
        {
            InitializeToolsManagersPageGroup();
            InitializeToolsConsolesPageGroup();
            InitializeToolsGeneratorsPageGroup();
            InitializeToolsToolsPageGroup();
            tpTools = AddRibbonPage("mnuTools", pnlToolsManagers, pnlToolsConsoles, pnlToolsGenerators, pnlToolsTools);
        }

        private void InitializeToolsToolsPageGroup()
        {
            pnlToolsTools = AddRibbonPageGroup("pnlToolsTools");
            ButPasswordAnalyzer = AddBarButtonItem(pnlToolsTools, UIManager.MainMenuManager.MnuPasswordAnalyzer, RibbonItemStyles.All);
            // This button is not kept in a property; it still syncs with its menu through Tag.
            AddBarButtonItem(pnlToolsTools, UIManager.MainMenuManager.MnuRDMAgent, RibbonItemStyles.All);
            ButAnsiPlayer = AddBarButtonItem(pnlToolsTools, UIManager.MainMenuManager.MnuAnsiPlayer, RibbonItemStyles.SmallWithText);
            ButPuttyManager = AddBarButtonItem(pnlToolsTools, UIManager.MainMenuManager.MnuPuttyManager, RibbonItemStyles.SmallWithText);
            // Open remote desktop may be drawn large only in the free edition.
            ButOpenRemoteDesktop = AddBarButtonItem(pnlToolsTools, UIManager.MainMenuManager.MnuOpenRemoteDesktop, FreeEditionAllItemStyle);
            ButRemoteDesktopConfig = AddBarButtonItem(pnlToolsTools, UIManager.MainMenuManager.MnuRemoteDesktopConfig, RibbonItemStyles.SmallWithText);
            ButRemoteAppMMC = AddBarButtonItem(pnlToolsTools, UIManager.MainMenuManager.MnuRemoteAppMMC, RibbonItemStyles.SmallWithText);
            ButRemoteApp = AddBarButtonItem(pnlToolsTools, UIManager.MainMenuManager.MnuRemoteApp, RibbonItemStyles.SmallWithText);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Public handles on the Tools tab buttons, assigned in the initializers above.
        /// </summary>
        public BarButtonItem ButAddOnManager { get; private set; }
        public BarButtonItem ButAnsiPlayer { get; private set; }
        public BarButtonItem ButCertificateGenerator { get; set; }
        public BarButtonItem ButChocolateyConsole { get; private set; }
        public BarButtonItem ButExtensionsManager { get; private set; }
        public BarButtonItem ButOpenRemoteDesktop { get; private set; }
        public BarButtonItem ButPasswordAnalyzer { get; private set; }
        public BarButtonItem ButPasswordGenerator { get; private set; }
        public BarButtonItem ButPortGenerator { get; private set; }
        public BarButtonItem ButPowerShellCmdLet { get; private set; }
        public BarButtonItem ButPuttyManager { get; private set; }
        public BarButtonItem ButRDMS { get; private set; }
        public BarButtonItem ButRemoteApp { get; private set; }
        public BarButtonItem ButRemoteAppMMC { get; private set; }
        public BarButtonItem ButRemoteDesktopConfig { get; private set; }
        public BarButtonItem ButSessionScriptToolManager { get; private set; }
        public BarButtonItem ButSshKeyGenerator { get; private set; }
        public BarButtonItem ButTranslationManager { get; private set; }
        #endregion

        /// <summary>
        /// Consoles need the RemoteDesktopManager application, Windows Vista or later and a paid
        /// edition; the tools group needs only the application. tpRefactor, built in
        /// InitializeRefactorTabPage, shows when IsVisible maps the refactoring menu to Always.
        /// </summary>
        public void SetControlStatesToolsTabPage()
        {
            pnlToolsConsoles.Visible = ApplicationManager.IsRemoteDesktopManager && SystemUtils.IsWindowsVistaOrBetter && !RegistrationManager.IsFreeEdition;
            pnlToolsTools.Visible = ApplicationManager.IsRemoteDesktopManager;
            tpRefactor.Visible = (IsVisible(UIManager.MainMenuManager.MnuRefactoring) == BarItemVisibility.Always);
        }
    }
}
