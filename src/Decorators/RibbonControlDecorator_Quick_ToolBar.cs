/*
 * Builds the quick access toolbar and persists its layout. InitializeQuickToolbar creates five
 * command buttons and two combo box fields; ResetQuickToolbar arranges them in a fixed default
 * order, LoadQuickToolbarLayout restores a saved XML layout when the file exists, and
 * SaveQuickToolbarLayout writes the layout only when it differs from that default, deleting the
 * file otherwise so the next start falls back to ResetQuickToolbar.
 */
using System;
using System.IO;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    public partial class RibbonControlDecorator
    {
        #region Initialize
        /// <summary>
        /// True only for exactly seven links whose item names follow the ResetQuickToolbar order;
        /// both lists must change together, or a default layout would be saved as a custom one.
        /// </summary>
        protected bool IsDefaultQuickToolbar
        {
            get
            {
                if (RibbonControl.Toolbar.ItemLinks.Count != 7)
                {
                    return false;
                }

                return
                    RibbonControl.Toolbar.ItemLinks[0].Item.Name == butNew.Name &&
                    RibbonControl.Toolbar.ItemLinks[1].Item.Name == butEdit.Name &&
                    RibbonControl.Toolbar.ItemLinks[2].Item.Name == butRefresh.Name &&
                    RibbonControl.Toolbar.ItemLinks[3].Item.Name == butFilter.Name &&
                    RibbonControl.Toolbar.ItemLinks[4].Item.Name == barFilter.Name &&
                    RibbonControl.Toolbar.ItemLinks[5].Item.Name == barQuickConnect.Name &&
                    RibbonControl.Toolbar.ItemLinks[6].Item.Name == butLockApplication.Name;
            }
        }

        /// <summary>
        /// Linear search of RibbonControl.Items by Name; returns the first match or null.
        /// </summary>
        public BarItem FindBarItem(string name)
        {
            foreach (var item in RibbonControl.Items)
            {
                var barItem = item as BarItem;
                if (barItem != null && barItem.Name == name)
                {
                    return barItem;
                }
            }

            return null;
        }

        /// <summary>
        /// A file that fails to load is logged silently and the toolbar keeps whatever links it
        /// had; a missing file resets the toolbar to the default.
        /// </summary>
        public void LoadQuickToolbarLayout()
        {
            if (File.Exists(FileManager.CurrentOptionQuickToolbarFileName))
            {
                try
                {
                    RibbonControl.Toolbar.RestoreLayoutFromXml(FileManager.CurrentOptionQuickToolbarFileName);
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex, true);
                }
            }
            else
            {
                ResetQuickToolbar();
            }
        }

        /// <summary>
        /// The order here defines the default layout that IsDefaultQuickToolbar recognises.
        /// </summary>
        public void ResetQuickToolbar()
        {
            RibbonControl.Toolbar.ItemLinks.Clear();
            RibbonControl.Toolbar.ItemLinks.Add(butNew, IsNewGroup(butNew));
            RibbonControl.Toolbar.ItemLinks.Add(butEdit, IsNewGroup(butEdit));
            RibbonControl.Toolbar.ItemLinks.Add(butRefresh, IsNewGroup(butRefresh));
            RibbonControl.Toolbar.ItemLinks.Add(butFilter, IsNewGroup(butFilter));           
            RibbonControl.Toolbar.ItemLinks.Add(barFilter, IsNewGroup(barFilter));
            RibbonControl.Toolbar.ItemLinks.Add(barQuickConnect, IsNewGroup(barQuickConnect));
            RibbonControl.Toolbar.ItemLinks.Add(butLockApplication, IsNewGroup(butLockApplication));            
        }

        /// <summary>
        /// Skipped before UIManager.Ready. A default toolbar is not saved; its file is removed
        /// instead, so the next load resets to the default.
        /// </summary>
        public void SaveQuickToolbarLayout()
        {
            if (!UIManager.Ready)
            {
                return;
            }

            if (IsDefaultQuickToolbar)
            {
                if (File.Exists(FileManager.CurrentOptionQuickToolbarFileName))
                {
                    File.Delete(FileManager.CurrentOptionQuickToolbarFileName);
                }

                return;
            }

            RibbonControl.Toolbar.SaveLayoutToXml(FileManager.CurrentOptionQuickToolbarFileName);
        }

        /// <summary>
        /// The command buttons have no Tag, so the generic sync in SetControlStates skips them;
        /// InitializeQuickToolbarButton ties their click and enabled state directly to the menu
        /// instead. The two edit items keep their new-group flag in Tag rather than in
        /// newGroupItems.
        /// </summary>
        private void InitializeQuickToolbar()
        {
            butLockApplication = CreateBarButtonItem("butLockApplication", true);   
            InitializeQuickToolbarButton(butLockApplication, UIManager.MainMenuManager.MnuLockApplication);

            butNew = CreateBarButtonItem("butNew");         
            InitializeQuickToolbarButton(butNew, UIManager.ContextMenuManager.MnuAddEntry);

            butRefresh = CreateBarButtonItem("butRefresh");
            InitializeQuickToolbarButton(butRefresh, UIManager.MainMenuManager.MnuRefresh);

            butEdit = CreateBarButtonItem("butEdit");
            InitializeQuickToolbarButton(butEdit, UIManager.ContextMenuManager.MnuProperties);

            butFilter = CreateBarButtonItem("butFilter", true);
            InitializeQuickToolbarButton(butFilter, UIManager.MainMenuManager.MnuFilterSearch);

            barQuickConnect = CreateBarEditItem("barQuickConnect", true);
            barQuickConnectRepository = new RepositoryItemComboBox();

            barFilter = CreateBarEditItem("barFilter", true);
            barFilterRepository = new RepositoryItemComboBox();

            // ExpandCollapseItem is registered here together with the quick items.
            RibbonControl.Items.AddRange(new BarItem[] { RibbonControl.ExpandCollapseItem,
                butLockApplication,
                butNew,
                barFilter,
                butFilter,
                butRefresh,                
                butEdit,                
                barQuickConnect });

            barQuickConnect.Caption = UIResources.lblQuick + BusinessResources.CharSpace;
            barQuickConnect.Edit = barQuickConnectRepository;
            // Widths are in pixels: 200 for quick connect and 160 for the filter.
            barQuickConnect.Width = 200;
            barQuickConnectRepository.AutoHeight = false;
            barQuickConnectRepository.Name = "barQuickConnectRepository";
            barQuickConnectRepository.UseParentBackground = true;
            // Leaving either editor closes the active in-place editor through Repository_Leave.
            barQuickConnectRepository.Leave += Repository_Leave;

            barFilter.Caption = UIResources.lblFilter + BusinessResources.CharSpace;
            barFilter.Edit = barFilterRepository;
            barFilter.Width = 160;
            barFilterRepository.AutoHeight = false;
            barFilterRepository.HideSelection = false;
            barFilterRepository.Name = "barFilterRepository";
            barFilterRepository.UseParentBackground = true;
            barFilterRepository.Leave += Repository_Leave;
        }

        /// <summary>
        /// Caption and glyph come from the menu; a click runs the menu, and every change of the
        /// menu's Enabled is pushed to the button at once. The lambdas capture both objects, so the
        /// two stay linked for the life of the menu.
        /// </summary>
        private void InitializeQuickToolbarButton(BarButtonItem button, ToolStripAdvancedMenuItem toolStripMenuItem)
        {
            button.Caption = toolStripMenuItem.TextRibbon;
            button.Glyph = toolStripMenuItem.QuickBarSmallImage;
            button.ItemClick += (sender, args) => toolStripMenuItem.PerformClick();
            toolStripMenuItem.EnabledChanged += (sender, args) => button.Enabled = toolStripMenuItem.Enabled;
        }

        /// <summary>
        /// Reads the bar manager's SelectionInfo property by reflection and, when it is present,
        /// closes its active editor.
        /// </summary>
        private void Repository_Leave(object sender, EventArgs e)
        {
            var value = Daldevel.Utils.ReflectionUtils.GetPropertyValue(RibbonControl.Manager, "SelectionInfo") as DevExpress.XtraBars.ViewInfo.BarSelectionInfo;
            if (value != null)
            {
                value.CloseEditor();
            }
        }

        #endregion

        #region Setter

        /// <summary>
        /// The lock button shows when its menu is visible and the DisableLockRibbonQuickToolBar
        /// option is off; quick connect hides when the data source settings disable it. The filter
        /// field is hidden separately in SetControlStates.
        /// </summary>
        private void SetControlStatesQuickToolbar()
        {
            butLockApplication.Visibility = ToVisibility(UIManager.MainMenuManager.MnuLockApplication.GetIsVisibleInternal() && !OptionManager.Options.DisableLockRibbonQuickToolBar);
            butLockApplication.Enabled = UIManager.MainMenuManager.MnuLockApplication.Enabled;
           
            BarQuickConnect.Visibility = ToVisibility(!ConnectionManager.DataSourceSettings.DisableQuickConnect);            
        }
        #endregion

        #region le fun

        #region Properties
        public BarEditItem BarFilter { get { return barFilter; } }
        public BarEditItem BarQuickConnect { get { return barQuickConnect; } }
        #endregion

        #endregion
    }
}
