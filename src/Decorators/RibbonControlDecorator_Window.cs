/*
 * Builds the Window tab with MDI arrangement buttons, window management and tree view commands,
 * and a header pane toggle. The toggle runs its menu and then a full SetControlStates so the whole
 * ribbon reflects the new layout, and the setter keeps the toggle in step with the
 * ShowHeaderSectionPane option on every refresh.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Painter;
using Daldevel.RemoteDesktopManager.Business;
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
        /// chkHeaderPane uses defaultClick false with its own click handler; after creation its
        /// style and caption replace the values taken from the menu, and its Checked starts from
        /// the option.
        /// </summary>
        private void InitializeWindowHeaderPageGroup()
        {
            pnlWindowHeader = AddRibbonPageGroup("pnlWindowHeader");
            ButCascade = AddBarButtonItem(pnlWindowHeader, UIManager.MainMenuManager.MnuCascade, RibbonItemStyles.SmallWithText);
            ButTileHorizontal = AddBarButtonItem(pnlWindowHeader, UIManager.MainMenuManager.MnuTileHorizontal, RibbonItemStyles.SmallWithText);
            ButTileVertical = AddBarButtonItem(pnlWindowHeader, UIManager.MainMenuManager.MnuTileVertical, RibbonItemStyles.SmallWithText);
            ButArrangeIcons = AddBarButtonItem(pnlWindowHeader, UIManager.MainMenuManager.MnuArrangeIcons, RibbonItemStyles.SmallWithText);
            chkHeaderPane = AddBarCheckItem(pnlWindowHeader, UIManager.MainMenuManager.MnuLayoutHeaderPane, false, RibbonItemStyles.SmallWithText);
            chkHeaderPane.ItemClick += chkHeaderItemClick;
            chkHeaderPane.Checked = OptionManager.Options.ShowHeaderSectionPane;
            chkHeaderPane.RibbonStyle = RibbonItemStyles.All;
            chkHeaderPane.Caption = UIResources.chkHeaderPane;
        }

        /// <summary>
        /// Groups are created windows, tree view, header but shown header, windows, tree view.
        /// </summary>
        private void InitializeWindowTabPage()
        {
            InitializeWindowWindowPageGroup();
            InitializeWindowTreeViewPageGroup();
            InitializeWindowHeaderPageGroup();
            tpWindow = AddRibbonPage("mnuWindow", pnlWindowHeader, pnlWindowWindows, pnlWindowTreeView);
        }

        private void InitializeWindowTreeViewPageGroup()
        {
            pnlWindowTreeView = AddRibbonPageGroup("pnlWindowTreeView");
            ButExpandAll = AddBarButtonItem(pnlWindowTreeView, UIManager.ContextMenuManager.MnuExpandAll, RibbonItemStyles.All);
            ButCollapseAll = AddBarButtonItem(pnlWindowTreeView, UIManager.ContextMenuManager.MnuCollapseAll, RibbonItemStyles.All);
        }

        private void InitializeWindowWindowPageGroup()
        {
            pnlWindowWindows = AddRibbonPageGroup("pnlWindowWindows");
            ButCloseCurrent = AddBarButtonItem(pnlWindowWindows, UIManager.MainMenuManager.MnuCloseCurrent, RibbonItemStyles.All);
            ButCloseAll = AddBarButtonItem(pnlWindowWindows, UIManager.MainMenuManager.MnuCloseAll, RibbonItemStyles.All);
            ButResetLayout = AddBarButtonItem(pnlWindowWindows, UIManager.MainMenuManager.MnuResetLayout, RibbonItemStyles.SmallWithText);
            ButChangeDataSource = AddBarButtonItem(pnlWindowWindows, UIManager.MainMenuManager.MnuChangeDataSource, RibbonItemStyles.SmallWithText);
            // The switch window entry is a BarMdiChildrenListItem, which lists the open MDI child
            // windows.
            ButSwitchWindow = AddBarMdiChildrenListItem(pnlWindowWindows, UIManager.MainMenuManager.MnuSwitchWindow, RibbonItemStyles.SmallWithText);
        }
        #endregion

        #region Setter

        /// <summary>
        /// Tree view commands show only in the all-connections view. ButArrangeIcons is always
        /// hidden; this runs after the generic sync in SetControlStates, so its menu state cannot
        /// bring it back.
        /// </summary>
        public void SetControlStatesWindowTabPage()
        {
            pnlWindowTreeView.Visible = UIManager.ViewMode == ViewMode.AllConnectionView;
            if (chkHeaderPane.Checked != OptionManager.Options.ShowHeaderSectionPane) 
            {
                chkHeaderPane.Checked = OptionManager.Options.ShowHeaderSectionPane;
            }

            ButArrangeIcons.Visibility = BarItemVisibility.Never;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Ignored before UIManager.Ready. After the menu runs, SetControlStates refreshes the
        /// ribbon, which also brings chkHeaderPane back in line with the option.
        /// </summary>
        private void chkHeaderItemClick(object sender, ItemClickEventArgs e)
        {
            if (!UIManager.Ready)
            {
                return;
            }

            var toolStripMenuItem = e.Item.Tag as ToolStripMenuItem;
            if (toolStripMenuItem != null)
            {
                toolStripMenuItem.PerformClick();
                this.SetControlStates();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Public handles on the Window tab items, assigned in the initializers above.
        /// </summary>
        public BarButtonItem ButCascade { get; private set; }
        public BarButtonItem ButChangeDataSource { get; private set; }
        public BarButtonItem ButArrangeIcons { get; private set; }
        public BarButtonItem ButCloseAll { get; private set; }
        public BarButtonItem ButCloseCurrent { get; private set; }
        public BarButtonItem ButCollapseAll { get; private set; }
        public BarButtonItem ButExpandAll { get; private set; }
        public BarButtonItem ButResetLayout { get; private set; }
        public BarMdiChildrenListItem ButSwitchWindow { get; private set; }
        public BarButtonItem ButTileHorizontal { get; private set; }
        public BarButtonItem ButTileVertical { get; private set; }
        public BarCheckItem chkHeaderPane { get; private set; }
        #endregion
    }
    
}
