/*
 * Builds the View tab and keeps its check items in step with options and dock panels. Besides
 * menu-bound buttons the tab holds two kinds of check items: layout toggles tagged with a menu
 * item, whose ItemClick runs the menu through PaneItemCheckChanged, and pane toggles tagged with a
 * DockPanel, whose CheckedChanged shows or hides the panel. SetControlStatesViewTabPage pushes
 * current option values and panel visibility back into those check items on each refresh.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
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
        #region Setter

        /// <summary>
        /// Each check item is written only when it differs, since writing Checked on a pane toggle
        /// raises CheckedChanged.
        /// </summary>
        public void SetControlStatesViewTabPage()
        {
            if (ChkStatusBar.Checked != OptionManager.Options.ShowFooterSectionPane)
            {
                ChkStatusBar.Checked = OptionManager.Options.ShowFooterSectionPane;
            }

            if (ChkTopPane.Checked != OptionManager.Options.ShowTopSectionPane)
            {
                ChkTopPane.Checked = OptionManager.Options.ShowTopSectionPane;
            }

            if (ChkDashboard.Checked != OptionManager.Options.ShowDashboardSectionPane)
            {
                ChkDashboard.Checked = OptionManager.Options.ShowDashboardSectionPane;
            }

            // Pane toggles in barCheckItems follow their panel's visibility; menu-tagged check
            // items in the same list are skipped because their Tag is not a DockPanel.
            foreach (var b in barCheckItems)
            {
                var dockPanel = b.Tag as DockPanel;
                if (dockPanel != null && b.Checked != dockPanel.Visible)
                {
                    b.Checked = dockPanel.Visible;   
                }
            }

            if (ChkTodo != null)
            {
                ChkTodo.Enabled = ConnectionManager.DataSource.Todo.IsSupported;

                if (ChkTodo.Checked)
                {
                    if (!ConnectionManager.DataSource.Todo.IsSupported)
                    {
                        ChkTodo.Checked = false;
                    }
                }
            }

            // Log views are hidden in the free edition.
            pnlViewLogs.Visible = !RegistrationManager.IsFreeEdition;
        }
        #endregion

        #region Initialize

        /// <summary>
        /// Layout toggles use defaultClick false and attach PaneItemCheckChanged, so that handler
        /// alone runs the menu on a click. Their initial Checked comes from the options; setting it
        /// does not raise ItemClick.
        /// </summary>
        private void InitializeViewLayoutPageGroup()
        {
            pnlViewLayout = AddRibbonPageGroup("pnlViewLayout");
            ChkDashboard = AddBarCheckItem(pnlViewLayout, UIManager.MainMenuManager.MnuLayoutDashboardPane, false, RibbonItemStyles.Large);
            ChkDashboard.ItemClick += new ItemClickEventHandler(this.PaneItemCheckChanged);
            ChkDashboard.Checked = OptionManager.Options.ShowDashboardSectionPane;
            // The super tooltip shows the display string of Alt+F6; the next toggles use Alt+F11,
            // Alt+F7 and Alt+F8.
            CreateSuperToolTip(ChkDashboard, WinFormsUtils.GetShortcutKeyDisplayString(Keys.F6 | Keys.Alt));

            ChkTopPane = AddBarCheckItem(pnlViewLayout, UIManager.MainMenuManager.MnuLayoutTopPane, false, RibbonItemStyles.SmallWithText);
            ChkTopPane.ItemClick += new ItemClickEventHandler(this.PaneItemCheckChanged);
            ChkTopPane.Checked = OptionManager.Options.ShowTopSectionPane;
            CreateSuperToolTip(ChkTopPane, WinFormsUtils.GetShortcutKeyDisplayString(Keys.F11 | Keys.Alt));

            ChkStatusBar = AddBarCheckItem(pnlViewLayout,UIManager.MainMenuManager.MnuLayoutStatusBar, false, RibbonItemStyles.SmallWithText);
            ChkStatusBar.ItemClick += new ItemClickEventHandler(this.PaneItemCheckChanged);
            ChkStatusBar.Checked = OptionManager.Options.ShowFooterSectionPane;
            CreateSuperToolTip(ChkStatusBar, WinFormsUtils.GetShortcutKeyDisplayString(Keys.F7 | Keys.Alt));

            ChkTabbedGroupBar = AddBarCheckItem(pnlViewLayout, UIManager.MainMenuManager.MnuLayoutTabbedGroupBar, false, RibbonItemStyles.SmallWithText);
            ChkTabbedGroupBar.ItemClick += new ItemClickEventHandler(this.PaneItemCheckChanged);
            ChkTabbedGroupBar.Checked = OptionManager.Options.ShowTabbedGroupSectionBar;

            // The navigation pane toggle is bound to the dock panel and uses the navigation images
            // passed here instead of the docking decorator's.
            var item = AddBarCheckItem(pnlViewLayout, DecoratorManager.DockingControlDecorator.DockRootNavigation, RibbonItemStyles.All, Resources.RibbonNavigationSmall, Resources.RibbonNavigationLarge);
            CreateSuperToolTip(item, WinFormsUtils.GetShortcutKeyDisplayString(Keys.F8 | Keys.Alt));

            // Footer group: one icon-only toggle per footer dock panel; the four virtualization
            // panels are added only in the RemoteDesktopManager application.
            pnlViewFooter = AddRibbonPageGroup("pnlViewFooter");
            AddBarCheckItem(pnlViewFooter, DecoratorManager.DockingControlDecorator.DockDescription, RibbonItemStyles.SmallWithoutText, Resources.RibbonDescriptionSmall, Resources.RibbonDescriptionLarge);
            AddBarCheckItem(pnlViewFooter, DecoratorManager.DockingControlDecorator.DockDetails, RibbonItemStyles.SmallWithoutText, Resources.RibbonDetailsSmall, Resources.RibbonDetailsLarge);
            AddBarCheckItem(pnlViewFooter, DecoratorManager.DockingControlDecorator.DockInformation, RibbonItemStyles.SmallWithoutText, Resources.RibbonInformationSmall, Resources.RibbonInformationLarge);
            AddBarCheckItem(pnlViewFooter, DecoratorManager.DockingControlDecorator.DockAttachments, RibbonItemStyles.SmallWithoutText, Resources.RibbonAttachmentSmall, Resources.RibbonAttachmentLarge);
            AddBarCheckItem(pnlViewFooter, DecoratorManager.DockingControlDecorator.DockSubConnections, RibbonItemStyles.SmallWithoutText, Resources.RibbonSubConnectionSmall, Resources.RibbonSubConnectionLarge);
            AddBarCheckItem(pnlViewFooter, DecoratorManager.DockingControlDecorator.DockLogs, RibbonItemStyles.SmallWithoutText, Resources.RibbonSharedLogSmall, Resources.RibbonSharedLogLarge);

            if (ApplicationManager.IsRemoteDesktopManager)
            {
                AddBarCheckItem(pnlViewFooter, DecoratorManager.DockingControlDecorator.DockTerminals, RibbonItemStyles.SmallWithoutText, Resources.RibbonTerminalServicesSmall, Resources.RibbonTerminalServicesLarge);
                AddBarCheckItem(pnlViewFooter, DecoratorManager.DockingControlDecorator.DockHyperV, RibbonItemStyles.SmallWithoutText, Resources.RibbonHyperVSmall, Resources.RibbonHyperVLarge);
                AddBarCheckItem(pnlViewFooter, DecoratorManager.DockingControlDecorator.DockXenServer, RibbonItemStyles.SmallWithoutText, Resources.RibbonXenServerSmall, Resources.RibbonXenServerLarge);
                AddBarCheckItem(pnlViewFooter, DecoratorManager.DockingControlDecorator.DockVMware, RibbonItemStyles.SmallWithoutText, Resources.RibbonVMWareSmall, Resources.RibbonVMWareLarge);
            }

            // ChkTodo is kept so the setter can enable or clear it by data source support.
            ChkTodo = AddBarCheckItem(pnlViewFooter, DecoratorManager.DockingControlDecorator.DockTodo, RibbonItemStyles.SmallWithoutText, Resources.RibbonTodoSmall, Resources.RibbonTodoLarge);
        }

        private void InitializeViewLogsPageGroup()
        {
            pnlViewLogs = AddRibbonPageGroup("pnlViewLogs");
            ButViewConnectionLogLocal = AddBarButtonItem(pnlViewLogs, UIManager.MainMenuManager.MnuViewConnectionLogLocal, RibbonItemStyles.All);
            ButViewConnectionLogGlobal = AddBarButtonItem(pnlViewLogs, UIManager.MainMenuManager.MnuViewConnectionLogGlobal, RibbonItemStyles.All);
        }

        private void InitializeViewPanelsPageGroup()
        {
            pnlViewPanels = AddRibbonPageGroup("pnlViewPanels");
            // The all-connections drop-down copies MnuAllConnection's children; the
            // opened-connections drop-down offers the local and global variants listed in tsamis.
            ButAllConnection = AddBarButtonItemDropDown(pnlViewPanels, UIManager.MainMenuManager.MnuAllConnection, ToArray(UIManager.MainMenuManager.MnuAllConnection.DropDownItems), RibbonItemStyles.All);
            var tsamis = new[] { UIManager.MainMenuManager.MnuOpenedConnectionLocal, UIManager.MainMenuManager.MnuOpenedConnectionGlobal };
            ButPersonalConnection = AddBarButtonItem(pnlViewPanels, UIManager.MainMenuManager.MnuPersonalConnection, RibbonItemStyles.All);
            ButOpenedConnection = AddBarButtonItemDropDown(pnlViewPanels, UIManager.MainMenuManager.MnuOpenedConnection, tsamis, RibbonItemStyles.All);
            ButFavoriteConnection = AddBarButtonItem(pnlViewPanels, UIManager.MainMenuManager.MnuFavoriteConnection, RibbonItemStyles.SmallWithoutText);
            ButMRUConnection = AddBarButtonItem(pnlViewPanels, UIManager.MainMenuManager.MnuMRUConnection, RibbonItemStyles.SmallWithoutText);
            ButApplicationTools = AddBarButtonItem(pnlViewPanels, UIManager.MainMenuManager.MnuApplicationTools, RibbonItemStyles.SmallWithoutText);
            ButViewTodoGlobal = AddBarButtonItem(pnlViewPanels, UIManager.MainMenuManager.MnuViewTodoGlobal, RibbonItemStyles.All);
        }

        /// <summary>
        /// Display order: panels, view, logs, layout, footer; pnlViewFooter is created inside
        /// InitializeViewLayoutPageGroup, so that call must precede AddRibbonPage.
        /// </summary>
        private void InitializeViewTabPage()
        {
            InitializeViewPanelsPageGroup();
            InitializeViewViewPageGroup();
            InitializeViewLogsPageGroup();
            InitializeViewLayoutPageGroup();
            tpView = AddRibbonPage("mnuView", pnlViewPanels, pnlViewView, pnlViewLogs, pnlViewLayout, pnlViewFooter);
        }

        private void InitializeViewViewPageGroup()
        {
            pnlViewView = AddRibbonPageGroup("pnlViewView");
            ButViewAdvancedSearch = AddBarButtonItem(pnlViewView, UIManager.MainMenuManager.MnuAdvancedSearch, RibbonItemStyles.All);
            ButViewPlayListManager = AddBarButtonItem(pnlViewView, UIManager.MainMenuManager.MnuPlayListManager, RibbonItemStyles.All);
            ButViewCredentials = AddBarButtonItem(pnlViewView, UIManager.MainMenuManager.MnuViewCredentials, RibbonItemStyles.SmallWithText);
            ButViewSessionScriptTools = AddBarButtonItem(pnlViewView, UIManager.MainMenuManager.MnuViewSessionScriptTools, RibbonItemStyles.SmallWithText);
            ButViewSyncs = AddBarButtonItem(pnlViewView, UIManager.MainMenuManager.MnuViewSyncs, RibbonItemStyles.SmallWithText);
            ButViewVPNs = AddBarButtonItem(pnlViewView, UIManager.MainMenuManager.MnuViewVPNs, RibbonItemStyles.SmallWithText);
            // Tab groups toggle, bound to the DockRootTabGroups panel rather than to a menu.
            AddBarCheckItem(pnlViewView, DecoratorManager.DockingControlDecorator.DockRootTabGroups, RibbonItemStyles.SmallWithText, Resources.RibbonGroupedTabPaneSmall, Resources.RibbonGroupedTabPaneLarge);
            ButFilter = AddBarButtonItem(pnlViewView, UIManager.MainMenuManager.MnuFilterSearch, RibbonItemStyles.SmallWithText);

            // The notification pane toggle exists only outside the free edition; its images are
            // set after creation, replacing the docking decorator's defaults.
            if (!RegistrationManager.IsFreeEdition)
            {
                var visibility = AddBarCheckItem(pnlViewView, DecoratorManager.DockingControlDecorator.DockRootNotification, RibbonItemStyles.All);
                SetRibbonImages(visibility, Resources.RibbonNotificationSmall, Resources.RibbonNotificationLarge);
            }

            ButQuickConnect = AddBarButtonItem(pnlViewView, UIManager.MainMenuManager.MnuQuickConnect, RibbonItemStyles.All);
        }

        #endregion

        #region le fun

        #region Properties

        /// <summary>
        /// Public handles on the View tab items, assigned in the initializers above.
        /// </summary>
        public BarButtonItem ButAllConnection { get; private set; }
        public BarButtonItem ButApplicationTools { get; private set; }
        public BarButtonItem ButFavoriteConnection { get; private set; }
        public BarButtonItem ButFilter { get; private set; }
        public BarButtonItem ButMRUConnection { get; private set; }
        public BarButtonItem ButOpenedConnection { get; private set; }
        public BarButtonItem ButPersonalConnection { get; private set; }
        public BarButtonItem ButQuickConnect { get; private set; }
        public BarButtonItem ButViewAdvancedSearch { get; private set; }
        public BarButtonItem ButViewConnectionLogGlobal { get; private set; }
        public BarButtonItem ButViewConnectionLogLocal { get; private set; }
        public BarButtonItem ButViewCredentials { get; private set; }
        public BarButtonItem ButViewPlayListManager { get; private set; }
        public BarButtonItem ButViewSessionScriptTools { get; private set; }
        public BarButtonItem ButViewSyncs { get; private set; }
        public BarButtonItem ButViewTodoGlobal { get; private set; }
        public BarButtonItem ButViewVPNs { get; private set; }
        public BarCheckItem ChkDashboard { get; private set; }
        public BarCheckItem ChkStatusBar { get; private set; }
        public BarCheckItem ChkTabbedGroupBar { get; private set; }
        public BarCheckItem ChkTodo { get; private set; }
        public BarCheckItem ChkTopPane { get; private set; }
        #endregion

        #endregion
    }
}
