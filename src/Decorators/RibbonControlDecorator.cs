/*
 * Declares the shared state of the ribbon decorator, a partial class whose other parts build every
 * ribbon page, the backstage view and the quick toolbar during Initialize. Each page and page
 * group is kept in a field so the SetControlStates* setters can later show or hide it. Bar items
 * point back to their source ToolStripMenuItem through Tag, and SetControlStateTag copies that
 * menu's Enabled and visibility onto the ribbon item whenever SetControlStates walks
 * RibbonControl.Items. The lists created in the constructor collect items that need their own
 * handling on each refresh: backstage buttons and tabs, check items, galleries, gallery drop-downs
 * and backstage tab views.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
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
    public partial class RibbonControlDecorator : BaseControlDecorator
    {
        /// <summary>
        /// Names of bar items that CreateBarButtonItem, CreateBarCheckItem or CreateBarSubItem
        /// created with newGroup set; IsNewGroup looks names up here. The list is static, so it is
        /// shared by every decorator instance and keeps growing with each such call; a name added
        /// twice is still found by IndexOf.
        /// </summary>
        private static readonly List<string> newGroupItems = new List<string>();
        private RibbonPageGroup pnlAdminManagement;
        private RibbonPageGroup pnlAdminOther;
        private RibbonPageGroup pnlAdminSettings;
        private RibbonPage tpAdmin;
        private RibbonPageGroup pnlHelpAbout;
        private RibbonPageGroup pnlHelpFollowUs;
        private RibbonPageGroup pnlHelpHelp;
        private RibbonPageGroup pnlHelpSupport;
        private RibbonPage tpHelp;
        private RibbonPageGroup pnlWindowHeader;
        private RibbonPageGroup pnlWindowTreeView;
        private RibbonPageGroup pnlWindowWindows;
        private RibbonPage tpWindow;
        private RibbonPageGroup pnlToolsConsoles;
        private RibbonPageGroup pnlToolsGenerators;
        private RibbonPageGroup pnlToolsManagers;
        private RibbonPageGroup pnlToolsTools;
        private RibbonPage tpRefactor;
        private RibbonPage tpTools;
        private RibbonPageGroup pnlViewFooter;
        private RibbonPageGroup pnlViewLayout;
        private RibbonPageGroup pnlViewLogs;
        private RibbonPageGroup pnlViewPanels;
        private RibbonPageGroup pnlViewView;
        private RibbonPage tpView;
        private RibbonPageGroup pnlEditAdd;
        private RibbonPageGroup pnlEditBatch;
        private RibbonPageGroup pnlEditEdit;
        private RibbonPageGroup pnlEditExport;
        private RibbonPageGroup pnlEditOverrides;
        private RibbonPage tpEdit;
        /// <summary>
        /// Window handle, as a long, of the embedded view whose special commands are loaded in
        /// pnlActionsSpecialCommands, or 0 when no embedded view is current. RefreshActionsTabPage
        /// compares it with the current view to choose between rebuilding the group and updating it
        /// in place.
        /// </summary>
        private long loadedEmbeddedViewId;
        private RibbonPageGroup pnlActionsActions;
        private RibbonPageGroup pnlActionsConnect;
        private RibbonPageGroup pnlActionsEdit;
        private RibbonPageGroup pnlActionsLayout;
        private RibbonPageGroup pnlActionsScreenshot;
        private RibbonPageGroup pnlActionsSettings;
        private RibbonPageGroup pnlActionsSpecialCommands;
        private RibbonPage tpActions;
        private RibbonPageGroup pnlHomeClipboard;
        private RibbonPageGroup pnlHomeConnect;
        private RibbonPageGroup pnlHomeDataEntry;
        private RibbonPageGroup pnlHomeMacro;
        private RibbonPageGroup pnlHomeTools;
        private RibbonPageGroup pnlHomeVPN;
        private RibbonPageGroup pnlHomeView;
        private RibbonPage tpHome;
        private BarMdiChildrenListItem cbMidChildren;
        private BarEditItem barFilter;
        private RepositoryItemComboBox barFilterRepository;
        private BarEditItem barQuickConnect;
        private RepositoryItemComboBox barQuickConnectRepository;
        private BarButtonItem butEdit;
        private BarButtonItem butFilter;
        private BarButtonItem butLockApplication;
        private BarButtonItem butNew;
        private BarButtonItem butRefresh;
        /// <summary>
        /// Filled by AddBackstageButton as buttons are created; SetControlStatesBackstage walks it
        /// to copy each button's Enabled and Visible from its tagged menu.
        /// </summary>
        private readonly List<BackstageViewButtonItem> backstageViewButtonItems;
        private readonly List<BackstageViewTabItem> backstageViewTabItems;
        /// <summary>
        /// Every check item made by either AddBarCheckItem overload; SetControlStatesViewTabPage
        /// walks it to align the DockPanel-tagged ones with their panel's visibility.
        /// </summary>
        private readonly List<BarCheckItem> barCheckItems;
        /// <summary>
        /// In-ribbon galleries and their drop-downs, both walked by SetControlStates so each
        /// gallery item follows its menu's enabled and visible state.
        /// </summary>
        private readonly List<RibbonGalleryBarItem> galleryBarItems;
        private readonly List<GalleryDropDown> galleryDropDowns;
        /// <summary>
        /// Backstage tab views registered by PrepareBackstateTabItem; SetControlStatesBackstage
        /// asks each one to refresh its own controls.
        /// </summary>
        private readonly List<FreRibbonTabView> freRibbonTabViews;
        private RibbonPageCategory catActions;

        public RibbonControlDecorator()
        {
            backstageViewButtonItems = new List<BackstageViewButtonItem>();
            backstageViewTabItems = new List<BackstageViewTabItem>();
            freRibbonTabViews = new List<FreRibbonTabView>();
            barCheckItems = new List<BarCheckItem>();
            galleryBarItems = new List<RibbonGalleryBarItem>();
            galleryDropDowns = new List<GalleryDropDown>();
        }

        /// <summary>
        /// Syncs one ribbon item with the ToolStripMenuItem stored in its Tag: Enabled is copied
        /// and Visibility comes from IsVisible. A null item, which SetControlStates passes for
        /// entries of RibbonControl.Items that are not BarItems, and items whose Tag is something
        /// else, such as a DockPanel or a template ID string, are left untouched.
        /// </summary>
        private void SetControlStateTag(BarItem item)
        {
            if (item == null)
            {
                return;
            }

            var menu = item.Tag as ToolStripMenuItem;

            if (menu != null)
            {
                item.Enabled = menu.Enabled;
                item.Visibility = IsVisible(menu);
            }
        }
    }
}
