/*
 * Holds the click handlers shared by all ribbon items, tab selection, the page header items and
 * the top-level refresh. Items carry either a ToolStripMenuItem or a DockPanel in Tag, and the
 * handlers here run the menu's click or show the panel. SetControlStates first syncs every item
 * and gallery with its menu, then runs each tab's setter so tab-specific rules override the
 * generic result, and SetShortcuts copies menu shortcut keys onto the items once Initialize has
 * built them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors.Repository;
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
        #region Event handlers

        /// <summary>
        /// Default ItemClick handler of the Add* helpers: a menu Tag is clicked and the handler
        /// stops; otherwise a DockPanel Tag is made visible and focused; any other Tag does
        /// nothing.
        /// </summary>
        private void ButtonOnItemClick(object sender, ItemClickEventArgs e)
        {
            var menu = e.Item.Tag as ToolStripMenuItem;
            if (menu != null)
            {
                menu.PerformClick();
                return;
            }

            var panel = e.Item.Tag as DockPanel;

            if (panel != null)
            {
                panel.Visibility = DockVisibility.Visible;
                panel.Focus();
            }
        }

        /// <summary>
        /// Click on a gallery bar item itself; only a menu Tag is acted on.
        /// </summary>
        private void GalleryBarItemOnItemClick(object sender, ItemClickEventArgs e)
        {
            var menu = e.Item.Tag as ToolStripMenuItem;
            if (menu == null)
            {
                return;
            }

            menu.PerformClick();
        }

        /// <summary>
        /// Click on an item inside a gallery or gallery drop-down; AddGalleryItem tags every such
        /// item with its menu.
        /// </summary>
        private void GalleryOnItemClick(object sender, GalleryItemClickEventArgs e)
        {
            var menu = e.Item.Tag as ToolStripMenuItem;
            if (menu == null)
            {
                return;
            }

            menu.PerformClick();
        }

        /// <summary>
        /// Maps the menu's internal visibility flag to a BarItemVisibility through ToVisibility.
        /// </summary>
        private BarItemVisibility IsVisible(ToolStripMenuItem menu)
        {
            return ToVisibility(menu.GetIsVisibleInternal());
        }

        /// <summary>
        /// Handles both ItemClick of the menu-tagged layout check items and CheckedChanged of the
        /// DockPanel-tagged pane check items. Events before UIManager.Ready are ignored. A menu Tag
        /// runs the menu; a DockPanel Tag makes the panel follow the check state and selects it
        /// when it becomes visible.
        /// </summary>
        private void PaneItemCheckChanged(object sender, ItemClickEventArgs e)
        {
            if (!UIManager.Ready)
            {
                return;
            }

            var toolStripMenuItem = e.Item.Tag as ToolStripMenuItem;
            if (toolStripMenuItem != null)
            {
                toolStripMenuItem.PerformClick();
                return;
            }

            var checkBox = sender as BarCheckItem;
            var dockPanel = e.Item.Tag as DockPanel;

            if (checkBox == null || dockPanel == null)
            {
                return;
            }

            // Nothing to do when the panel already matches: SetControlStatesViewTabPage sets
            // Checked from the panel's visibility, which raises CheckedChanged and arrives here
            // with equal values.
            if (dockPanel.Visible == checkBox.Checked)
            {
                return;
            }

            dockPanel.Visible = checkBox.Checked;
            if (dockPanel.Visible)
            {
                dockPanel.Select();
            }
        }
        #endregion

        #region Initializers
        /// <summary>
        /// Adds the MDI window list and the expand/collapse button to the page header, the window
        /// list starting a new group. With the DisableRibbon option both are hidden.
        /// </summary>
        private void InitializePageHeaderToolbar()
        {            
            cbMidChildren = new BarMdiChildrenListItem();
            cbMidChildren.Glyph = Resources.RibbonWindowSwitchSmall;
            RibbonControl.Items.AddRange(new BarItem[]
			{
				RibbonControl.ExpandCollapseItem, this.cbMidChildren
			});

            RibbonControl.PageHeaderItemLinks.Add(cbMidChildren, true);
            RibbonControl.PageHeaderItemLinks.Add(RibbonControl.ExpandCollapseItem);

            this.cbMidChildren.Caption = UIResources.mnuWindowsList;
            this.cbMidChildren.Id = 72;
            this.cbMidChildren.Name = "cbMidChildren";
            if (OptionManager.Options.DisableRibbon)
            {
                cbMidChildren.Visibility = BarItemVisibility.Never;
                RibbonControl.ExpandCollapseItem.Visibility = BarItemVisibility.Never;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Maps a tab kind to its page; a value without a case does nothing.
        /// </summary>
        public void SelectTabPage(RibbonTabType tabPage)
        {
            switch (tabPage)
            {
                case RibbonTabType.Home:
                    this.SelectTabPage(tpHome);
                    break;

                case RibbonTabType.Action:
                    this.SelectTabPage(tpActions);
                    break;

                case RibbonTabType.Edit:
                    this.SelectTabPage(tpEdit);
                    break;

                case RibbonTabType.View:
                    this.SelectTabPage(tpView);
                    break;

                case RibbonTabType.Administration:
                    this.SelectTabPage(tpAdmin);
                    break;

                case RibbonTabType.Refactoring:
                    this.SelectTabPage(tpRefactor);
                    break;

                case RibbonTabType.Tools:
                    this.SelectTabPage(tpTools);
                    break;

                case RibbonTabType.Windows:
                    this.SelectTabPage(tpWindow);
                    break;

                case RibbonTabType.Help:
                    this.SelectTabPage(tpHelp);
                    break;

            }
        }

        /// <summary>
        /// Selects a page, first making it visible if a setter had hidden it; null or the already
        /// selected page does nothing. A page forced visible here stays so until the next
        /// SetControlStates recomputes it, such as tpAdmin with no data source.
        /// </summary>
        public void SelectTabPage(RibbonPage tabPage)
        {
            if (tabPage == null || this.RibbonControl.SelectedPage == tabPage)
            {
                return;
            }

            if (!tabPage.Visible)
            {
                tabPage.Visible = true;
            }

            this.RibbonControl.SelectedPage = tabPage;

        }

        /// <summary>
        /// Full refresh: BarFilter is hidden, every item and gallery is synced with its tagged
        /// menu, then the tab setters run. They must come after the generic sync so their overrides
        /// win. If the filter had focus before the refresh, it gets focus back afterwards, even
        /// when a setter throws.
        /// </summary>
        public override void SetControlStates()
        {
            this.BarFilter.Visibility = BarItemVisibility.Never;

            foreach (var obj in RibbonControl.Items)
            {
                this.SetControlStateTag(obj as BarItem);
            }
            
            foreach (var item in galleryBarItems)
            {
                SetControlStates(item);
            }
            
            foreach (var drop in galleryDropDowns)
            {
                SetControlStates(drop);
            }

            // Built once from the main form and passed to the Home setter.
            var states = new ConnectionControlStates(UIManager.FrmMain);
            
            var focused = DecoratorManager.FilterControlDecorator.IsFocusedFilter(WinFormsUtils.GetFocusedControl());
            try
            {
                SetControlStatesQuickToolbar();
                SetControlStatesBackstage();
                SetControlStatesHomeTabPage(states);
                SetControlStatesAdminTabPage();
                SetControlStatesViewTabPage();
                SetControlStatesToolsTabPage();
                SetControlStatesWindowTabPage();
                SetControlStatesActionsTabPage();
                SetControlStatesHelpTabPage();
                SetControlStatesEditTabPage();
            }
            finally
            {
                if (focused)
                {
                    DecoratorManager.FilterControlDecorator.FocusFilter(false);
                }
            }
        }

        /// <summary>
        /// Shows a group only if at least one of its BarButtonItemLinks points to an item whose Tag
        /// menu is visible; links of other types are not considered, and a group with no such link
        /// is hidden.
        /// </summary>
        public void SetPanelVisibility(RibbonPageGroup panel)
        {
            panel.Visible = false;

            foreach (var obj in panel.ItemLinks)
            {
                var link = obj as BarButtonItemLink;
                if (link != null)
                {
                    var tsmnu = link.Item.Tag as ToolStripAdvancedMenuItem;
                    if (tsmnu != null)
                    {
                        if (tsmnu.GetIsVisibleInternal())
                        {
                            panel.Visible = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies menu shortcuts to every item currently in RibbonControl.Items; items added after
        /// the last call get none until it runs again. Does nothing before Initialize.
        /// </summary>
        public void SetShortcuts()
        {
            if (RibbonControl == null)
            {
                return;
            }

            foreach (var obj in RibbonControl.Items)
            {
                this.SetShortcut(obj as BarItem);
            }
        }
        #endregion

        /// <summary>
        /// Only items whose Tag is a ToolStripMenuItem with ShortcutKeys set get a shortcut. When
        /// ShortcutManager reports the menu as hook-handled the item receives the fixed
        /// XButton2/VolumeUp BarShortcut rather than the menu's keys; in both cases the displayed
        /// shortcut text comes from the menu's keys.
        /// </summary>
        private void SetShortcut(BarItem item)
        {
            if (item == null)
            {
                return;
            }

            var menu = item.Tag as ToolStripMenuItem;
            if (menu == null || menu.ShortcutKeys == Keys.None)
            {
                return;
            }

            if (ShortcutManager.IsHookHandled(menu))
            {
                item.ItemShortcut = new BarShortcut(Keys.XButton2, Keys.VolumeUp);
            }
            else
            {
                item.ItemShortcut = new BarShortcut(menu.ShortcutKeys);
            }

            item.ShortcutKeyDisplayString = WinFormsUtils.GetShortcutKeyDisplayString(menu.ShortcutKeys);
        }
    }
}
