/*
 * Builds and refreshes the backstage (File) view. Plain commands become BackstageViewButtonItems
 * whose click runs the tagged menu item and closes the view; larger features become
 * BackstageViewTabItems hosting a FreRibbonTabView that reloads its data whenever the tab's
 * selection changes. InitializeBackstageView fixes the display order and which items exist for the
 * application and edition, and SetControlStatesBackstage copies each button's menu state, toggles
 * two separators from the buttons around them and asks every hosted tab view to update its own
 * controls.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using DevExpress.Utils;
namespace Daldevel.RemoteDesktopManager.Decorators
{
    public partial class RibbonControlDecorator
    {
        #region Initialize

        /// <summary>
        /// Creates a button bound to a menu item. The pressed glyph is always the dashboard small
        /// image; the normal glyph is that same image in modern style and the menu's Image
        /// otherwise. The button is added both to the backstage and to backstageViewButtonItems, so
        /// SetControlStatesBackstage syncs it with the menu.
        /// </summary>
        private BackstageViewButtonItem AddBackstageButton(ToolStripAdvancedMenuItem item)
        {
            var backStageViewButtonItem = new BackstageViewButtonItem();
            backStageViewButtonItem.Caption = item.TextRibbon;
            backStageViewButtonItem.GlyphPressed = item.DashboardSmallImage;
            if (UIManager.UseModernStyle)
            {
                backStageViewButtonItem.Glyph = item.DashboardSmallImage;
            }
            else
            {
                backStageViewButtonItem.Glyph = item.Image;
            }

            backStageViewButtonItem.Tag = item;
            backStageViewButtonItem.ItemClick += this.BackstageViewButtonItem_ItemClick;
            backStageViewButtonItem.CloseBackstageViewOnClick = true;
            
            BackstageViewControl.Items.Add(backStageViewButtonItem);
            backstageViewButtonItems.Add(backStageViewButtonItem);

            return backStageViewButtonItem;
        }
        /// <summary>
        /// Separators are only added to the view; the two whose visibility the setter manages are
        /// kept through SepRDMO and SepLock.
        /// </summary>
        private BackstageViewItemSeparator AddBackstageSeparator()
        {
            var backstageViewItemSeparator = new BackstageViewItemSeparator();
                        
            BackstageViewControl.Items.Add(backstageViewItemSeparator);
            

            return backstageViewItemSeparator;
        }

        /// <summary>
        /// Tab counterpart of AddBackstageButton with the same caption and glyph rules;
        /// PrepareBackstateTabItem hosts the given view, hooks selection and adds the tab to the
        /// backstage.
        /// </summary>
        private BackstageViewTabItem AddBackstageTabItem(ToolStripAdvancedMenuItem item, FreRibbonTabView ribbonTabView)
        {
            var backStageViewTabItem = new BackstageViewTabItem();
            backStageViewTabItem.Caption = item.TextRibbon;
            backStageViewTabItem.GlyphPressed = item.DashboardSmallImage;
            if (UIManager.UseModernStyle)
            {
                backStageViewTabItem.Glyph = item.DashboardSmallImage;
            }
            else
            {
                backStageViewTabItem.Glyph = item.Image;
            }

            backStageViewTabItem.Tag = item;

            PrepareBackstateTabItem(ribbonTabView, backStageViewTabItem);
                                    
            return backStageViewTabItem;
        }

        /// <summary>
        /// Any backstage button whose Tag is a ToolStripMenuItem runs that menu's click; other tags
        /// are ignored. Closing the view is handled by CloseBackstageViewOnClick, set when the
        /// button is created.
        /// </summary>
        private void BackstageViewButtonItem_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            var menu = e.Item.Tag as ToolStripMenuItem;
            if (menu == null)
            {
                return;
            }

            menu.PerformClick();
        }

        /// <summary>
        /// Hides the backstage content; does nothing before Initialize has set RibbonControl.
        /// </summary>
        public void CloseBackstageView()
        {
            if (RibbonControl == null)
            {
                return;
            }

            RibbonControl.HideApplicationButtonContentControl();
        }
        
        /// <summary>
        /// Items appear in the order they are added here. MyAccountInfo exists only in the
        /// RemoteDesktopManager application and Templates only outside the free edition, so those
        /// two properties stay null otherwise and callers must allow for it.
        /// </summary>
        private void InitializeBackstageView()
        {
            RibbonControl.ApplicationButtonText = UIResources.mnuFile;
                        
            ButGoOffline = AddBackstageButton(UIManager.MainMenuManager.MnuGoOffline);
            ButGoOnline = AddBackstageButton(UIManager.MainMenuManager.MnuGoOnline);
            ButLockApplication = AddBackstageButton(UIManager.MainMenuManager.MnuLockApplication);
            ButMyDataSourceInfo = AddBackstageButton(UIManager.MainMenuManager.MnuMyDataSourceInfo);
            
            // SepRDMO sits between the four online, offline, lock and data source buttons and the
            // RDMO tabs; the setter hides it when all four buttons above it are hidden.
            SepRDMO = AddBackstageSeparator();
            ButRDMO = AddBackstageTabItem(UIManager.MainMenuManager.MnuRDMO, new FreRDMORibbonTabView());
            ButRDMOBackup = AddBackstageTabItem(UIManager.MainMenuManager.MnuRDMOBackup, new FreBackupRibbonTabView());
            AddBackstageSeparator();
            

            ButLogOffDataSource = AddBackstageButton(UIManager.MainMenuManager.MnuLogOffDataSource);
            ButDataSources = AddBackstageButton(UIManager.MainMenuManager.MnuDataSources);

            // SepLock precedes the master key and password buttons and is hidden when both of them
            // are.
            SepLock = AddBackstageSeparator();
            ButChangeMasterKey = AddBackstageButton(UIManager.MainMenuManager.MnuChangeMasterKey);
            ButManagePassword = AddBackstageButton(UIManager.MainMenuManager.MnuManagePassword);
            AddBackstageSeparator();
            ButImport = AddBackstageTabItem(UIManager.MainMenuManager.MnuImport, new FreImportRibbonTabView());
            ButExport = AddBackstageTabItem(UIManager.MainMenuManager.MnuExport, new FreExportRibbonTabView());
            
            AddBackstageSeparator();
            ButOptions = AddBackstageButton(UIManager.MainMenuManager.MnuOptions);

            
            if (ApplicationManager.IsRemoteDesktopManager)
            {
                ButMyAccountInfo = AddBackstageTabItem(UIManager.MainMenuManager.MnuMyAccountInfo, new FreMyAccountRibbonTabView());
            }
            
            if (!RegistrationManager.IsFreeEdition)
            {
                ButTemplates = AddBackstageTabItem(UIManager.MainMenuManager.MnuTemplates, new FreTemplateRibbonTabView());
            }

            AddBackstageSeparator();
            ButExit = AddBackstageButton(UIManager.MainMenuManager.MnuExit);
            
        }

        /// <summary>
        /// The view fills a BackstageViewClientControl as its first and only child, which
        /// TabItemOnSelectedChanged relies on when it reads Controls[0]. The view is also kept in
        /// freRibbonTabViews so the backstage refresh reaches it even when its tab is not open.
        /// </summary>
        private void PrepareBackstateTabItem(FreRibbonTabView freRibbonTabView, BackstageViewTabItem tabItem)
        {
            freRibbonTabViews.Add(freRibbonTabView);
            tabItem.SelectedChanged += this.TabItemOnSelectedChanged;
            
            freRibbonTabView.Dock = DockStyle.Fill;
            var backstageViewClientControl = new BackstageViewClientControl();
            backstageViewClientControl.Controls.Add(freRibbonTabView);
            tabItem.ContentControl = backstageViewClientControl;

            BackstageViewControl.Items.Add(tabItem);
            backstageViewTabItems.Add(tabItem);
        }

        #endregion

        #region Setter

        /// <summary>
        /// Only button items are synced with their menus here; tab items keep their own Enabled and
        /// Visible, except ButExport, which is disabled while the personal connection is current.
        /// </summary>
        private void SetControlStatesBackstage()
        {
            foreach (var item in backstageViewButtonItems)
            {
                var menu = item.Tag as ToolStripMenuItem;
                if (menu != null)
                {
                    item.Enabled = menu.Enabled;
                    item.Visible = menu.GetIsVisibleInternal();
                }
            }

            ButExport.Enabled = !PersonalConnectionManager.IsCurrent;
            SepLock.Visible = ButChangeMasterKey.Visible || ButManagePassword.Visible;
            // Example: with Go Offline visible and the other three hidden the separator shows;
            // with all four hidden it hides, so the list does not open with a separator.
            SepRDMO.Visible = ButGoOffline.Visible || ButGoOnline.Visible || ButLockApplication.Visible || ButMyDataSourceInfo.Visible;

            
            // Every hosted tab view recomputes its own control states, open or not.
            foreach (var ribbonTabView in freRibbonTabViews)
            {
                ribbonTabView.SetControlStates();
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Reloads a tab's view when its selection changes; senders that are not tab items and
        /// content that is not a FreRibbonTabView are ignored. LoadDataInControls runs before
        /// SetControlStates so the view's state is computed from freshly loaded data.
        /// </summary>
        private void TabItemOnSelectedChanged(object sender, BackstageViewItemEventArgs backstageViewItemEventArgs)
        {
            var el = sender as BackstageViewTabItem;
            if (el == null)
            {
                return;
            }

            var ribbonTabView = el.ContentControl.Controls[0] as FreRibbonTabView;
            if (ribbonTabView == null)
            {
                return;
            }

            ribbonTabView.LoadDataInControls();
            ribbonTabView.SetControlStates();
        }
        #endregion

        #region le fun

        #region Properties

        /// <summary>
        /// Public handles on the backstage items, assigned in InitializeBackstageView; the two
        /// separators stay private because only SetControlStatesBackstage toggles them.
        /// </summary>
        public BackstageViewButtonItem ButChangeMasterKey { get; private set; }
        public BackstageViewButtonItem ButDataSources { get; private set; }
        public BackstageViewButtonItem ButExit { get; private set; }
        public BackstageViewTabItem ButExport { get; private set; }
        public BackstageViewButtonItem ButGoOffline { get; private set; }
        public BackstageViewButtonItem ButGoOnline { get; private set; }
        public BackstageViewTabItem ButImport { get; private set; }
        public BackstageViewButtonItem ButLockApplication { get; private set; }
        public BackstageViewButtonItem ButLogOffDataSource { get; private set; }
        public BackstageViewButtonItem ButManagePassword { get; private set; }
        public BackstageViewButtonItem ButMyDataSourceInfo { get; private set; }
        public BackstageViewTabItem ButMyAccountInfo { get; private set; }
        public BackstageViewButtonItem ButOptions { get; private set; }
        public BackstageViewTabItem ButRDMO { get; private set; }
        public BackstageViewTabItem ButRDMOBackup { get; private set; }
        public BackstageViewButtonItem ButRefresh { get; private set; }
        public BackstageViewTabItem ButTemplates { get; private set; }
        private BackstageViewItemSeparator SepLock { get; set; }
        private BackstageViewItemSeparator SepRDMO { get; set; }
        #endregion

        #endregion
    }
}
