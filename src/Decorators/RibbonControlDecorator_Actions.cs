/*
 * Builds the Actions tab, which acts on the current embedded view, and keeps it in step with that
 * view. InitializeActionsTabPage creates seven groups from EmbeddedMenuManager and
 * ContextMenuManager items, adds them to a page that starts hidden and registers a contextual
 * category. On each refresh SetControlStatesActionsTabPage hides page and category while the
 * dashboard is current, copies toggle states into the check items and calls RefreshActionsTabPage,
 * which rebuilds the special commands group only when the embedded view's handle differs from
 * loadedEmbeddedViewId and otherwise updates the existing buttons in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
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
        #region Initializers

        /// <summary>
        /// Creates the Actions group with the embedded typing-macro drop-down and the run-from-list
        /// button, and also creates the special commands group, which holds no items until
        /// RefreshActionsTabPage fills it from the current view.
        /// </summary>
        private void InitializeActionsActionsPageGroup()
        {
            pnlActionsActions = AddRibbonPageGroup("pnlActionsActions");
            ButRunTypingMacroEmbedded = AddBarButtonItemDropDown(pnlActionsActions, UIManager.ContextMenuManager.MnuRunTypingMacro, RunTypingMacroSubItems, RibbonItemStyles.All);
            AddBarButtonItem(pnlActionsActions, UIManager.ContextMenuManager.MnuDataEntryRunTypingMacroFromList, RibbonItemStyles.All);

            pnlActionsSpecialCommands = AddRibbonPageGroup("pnlActionsSpecialCommands");
        }

        private void InitializeActionsConnectPageGroup()
        {
            pnlActionsConnect = AddRibbonPageGroup("pnlActionsConnect");
            // RibbonItemStyles.All lets reconnect and disconnect be drawn large; the remaining
            // connect commands use SmallWithText and stay small with their caption.
            ButReconnectEmbedded = AddBarButtonItem(pnlActionsConnect, UIManager.EmbeddedMenuManager.MnuReconnect, RibbonItemStyles.All);
            ButDisconnect = AddBarButtonItem(pnlActionsConnect, UIManager.EmbeddedMenuManager.MnuDisconnect, RibbonItemStyles.All);
            ButDisconnectAll = AddBarButtonItem(pnlActionsConnect, UIManager.EmbeddedMenuManager.MnuDisconnectAll, RibbonItemStyles.SmallWithText);
            ButDisconnectAllExceptCurrent = AddBarButtonItem(pnlActionsConnect, UIManager.EmbeddedMenuManager.MnuDisconnectAllExceptCurrent, RibbonItemStyles.SmallWithText);
            ButLogOffEmbedded = AddBarButtonItem(pnlActionsConnect, UIManager.ContextMenuManager.MnuLogOff, RibbonItemStyles.SmallWithText);
        }

        private void InitializeActionsEditPageGroup()
        {
            pnlActionsEdit = AddRibbonPageGroup("pnlActionsEdit");
            ButEditConnectionEmbedded = AddBarButtonItem(pnlActionsEdit, UIManager.EmbeddedMenuManager.MnuProperties, RibbonItemStyles.SmallWithText);
            ButSaveConnectionAs = AddBarButtonItem(pnlActionsEdit, UIManager.EmbeddedMenuManager.MnuSaveConnectionAs, RibbonItemStyles.SmallWithText);
            ButDuplicate = AddBarButtonItem(pnlActionsEdit, UIManager.EmbeddedMenuManager.MnuDuplicate, RibbonItemStyles.SmallWithText);
        }

        /// <summary>
        /// Besides the layout buttons this also creates pnlActionsSettings. Its four check items
        /// pass defaultClick true, so a click runs the menu command through ButtonOnItemClick, and
        /// SetControlStatesActionsTabPage later copies the menu's Checked state back onto them.
        /// </summary>
        private void InitializeActionsLayoutPageGroup()
        {
            pnlActionsLayout = AddRibbonPageGroup("pnlActionsLayout");
            ButToggleDocked = AddBarButtonItem(pnlActionsLayout, UIManager.EmbeddedMenuManager.MnuToggleDocked, RibbonItemStyles.SmallWithText);
            ButToggleUndocked = AddBarButtonItem(pnlActionsLayout, UIManager.EmbeddedMenuManager.MnuToggleUndocked, RibbonItemStyles.SmallWithText);
            ButToggleFullscreen = AddBarButtonItem(pnlActionsLayout, UIManager.EmbeddedMenuManager.MnuToggleFullscreen, RibbonItemStyles.SmallWithText);
            ButToggleFullWorkAreaScreen = AddBarButtonItem(pnlActionsLayout, UIManager.EmbeddedMenuManager.MnuToggleFullWorkAreaScreen, RibbonItemStyles.SmallWithText);
            pnlActionsSettings = AddRibbonPageGroup("pnlActionsSettings");
            ChkTogglePinned = AddBarCheckItem(pnlActionsSettings, UIManager.EmbeddedMenuManager.MnuTogglePinned, true, RibbonItemStyles.SmallWithText);
            // Replaces the style passed just above so the pinned toggle may also be drawn large.
            ChkTogglePinned.RibbonStyle = RibbonItemStyles.All;
            ChkToggleSmartSizing = AddBarCheckItem(pnlActionsSettings, UIManager.EmbeddedMenuManager.MnuToggleSmartSizing, true, RibbonItemStyles.SmallWithText);
            ChkToggleKeyboardRedirection = AddBarCheckItem(pnlActionsSettings, UIManager.EmbeddedMenuManager.MnuToggleKeyboardRedirection, true, RibbonItemStyles.SmallWithText);
            ChkToggleShowFooter = AddBarCheckItem(pnlActionsSettings, UIManager.EmbeddedMenuManager.MnuToggleShowFooter, true, RibbonItemStyles.SmallWithText);
        }

        private void InitializeActionsScreenshotPageGroup()
        {
            pnlActionsScreenshot = AddRibbonPageGroup("pnlActionsScreenshot");
            ButScreenshotToClipboard = AddBarButtonItem(pnlActionsScreenshot, UIManager.EmbeddedMenuManager.MnuScreenshotToClipboard, RibbonItemStyles.SmallWithText);
            ButScreenshotToFile = AddBarButtonItem(pnlActionsScreenshot, UIManager.EmbeddedMenuManager.MnuScreenshotToFile, RibbonItemStyles.SmallWithText);
            ButScreenshotToFileAndOpen = AddBarButtonItem(pnlActionsScreenshot, UIManager.EmbeddedMenuManager.MnuScreenshotToFileAndOpen, RibbonItemStyles.SmallWithText);
        }

        /// <summary>
        /// Creation order differs from display order: the array below sets the order on the page,
        /// so pnlActionsSpecialCommands is shown third although it is created together with the
        /// Actions group.
        /// </summary>
        private void InitializeActionsTabPage()
        {
            InitializeActionsConnectPageGroup();
            InitializeActionsActionsPageGroup();
            InitializeActionsScreenshotPageGroup();
            InitializeActionsEditPageGroup();
            InitializeActionsLayoutPageGroup();

            var ribbonPageGroups = new[] { pnlActionsConnect, pnlActionsActions, pnlActionsSpecialCommands, pnlActionsLayout, pnlActionsSettings, pnlActionsEdit, pnlActionsScreenshot };
            tpActions = AddRibbonPage("tpActions", ribbonPageGroups);
            // The page starts hidden; SetControlStatesActionsTabPage shows it, together with
            // catActions, whenever the dashboard is not the current view.
            tpActions.Visible = false;
            catActions = new RibbonPageCategory(UIResources.tpActions, Color.ForestGreen, false);
            RibbonControl.PageCategories.Add(catActions);
        }

        #endregion

        #region Setters

        /// <summary>
        /// Loads or refreshes the buttons of pnlActionsSpecialCommands from the current embedded
        /// view. With no view the cached id is reset to 0 and the group emptied, so the next view
        /// always triggers a rebuild. Example: after a view with handle 0x1A4, a call for handle
        /// 0x2F0 rebuilds the group from CreateSpecialCommands, while a second call for 0x2F0 only
        /// re-reads each button's state from its tagged menu item.
        /// </summary>
        public void RefreshActionsTabPage()
        {
            if (EmbeddedViewManager.CurrentEmbeddedView == null)
            {
                loadedEmbeddedViewId = 0;
                ClearItems(pnlActionsSpecialCommands);
                return;
            }

            if (loadedEmbeddedViewId != EmbeddedViewManager.CurrentEmbeddedView.Handle.ToInt64())
            {
                // The id is stored before the rebuild, so any later call for the same view,
                // including one made while the rebuild is still running, takes the update-in-place
                // branch instead of rebuilding again.
                loadedEmbeddedViewId = EmbeddedViewManager.CurrentEmbeddedView.Handle.ToInt64();
                var toolStripItems = EmbeddedViewManager.CurrentEmbeddedView.CreateSpecialCommands();

                ClearItems(pnlActionsSpecialCommands);

                // Only ToolStripAdvancedMenuItem entries become buttons; other entries returned by
                // the view are skipped. When the view returns null or an empty array the group
                // stays empty and the main form's SetControlStates is not called.
                if (toolStripItems != null && toolStripItems.Length > 0)
                {
                    foreach (var toolStripItem in toolStripItems)
                    {
                        var toolStrip = toolStripItem as ToolStripAdvancedMenuItem;

                        if (toolStrip != null)
                        {
                            var btn = AddBarButtonItem(pnlActionsSpecialCommands, toolStrip);
                            try
                            {
                                // Commands without their own images get the generic execute-macro
                                // glyphs. An ArgumentException while assigning them leaves that
                                // button as created and the loop continues with the next command.
                                if (btn.Glyph == null)
                                {
                                    btn.Glyph = Resources.RibbonExecuteMacroSmall;
                                }

                                if (btn.LargeGlyph == null)
                                {
                                    btn.LargeGlyph = Resources.RibbonExecuteMacroLarge;
                                }
                            }
                            catch (ArgumentException ex)
                            {
                            }
                        }
                    }

                    // Runs a full state refresh on the main form once new buttons exist, so their
                    // Enabled and visibility match their menu items right away.
                    UIManager.FrmMain.SetControlStates();
                }
            }
            else
            {
                // Same view as last time: each button is updated from its
                // ToolStripAdvancedMenuItem, since a view may change a command's caption, images,
                // enabled state or visibility without replacing it. Caption comes from TextRibbon
                // and the images from Image and LargeImage.
                foreach (var obj in pnlActionsSpecialCommands.ItemLinks)
                {
                    var link = obj as BarItemLink;
                    if (link != null && link.Item != null && link.Item.Tag != null)
                    {
                        var toolStrip = link.Item.Tag as ToolStripAdvancedMenuItem;

                        if (toolStrip != null)
                        {
                            link.Item.Visibility = ToVisibility(toolStrip);
                            link.Item.Enabled = toolStrip.Enabled;
                            link.Item.Caption = toolStrip.TextRibbon;
                            link.Item.LargeGlyph = toolStrip.LargeImage;
                            link.Item.Glyph = toolStrip.Image;
                        }
                    }
                }
            }
        }        

        /// <summary>
        /// Per-refresh setter for the Actions tab, called from SetControlStates.
        /// RefreshActionsTabPage must run before the special commands group's visibility is
        /// computed from its link count, or a group just rebuilt or just emptied would keep the
        /// previous visibility.
        /// </summary>
        public void SetControlStatesActionsTabPage()
        {
            catActions.Visible = !EmbeddedViewManager.IsDashboardCurrent;
            tpActions.Visible = !EmbeddedViewManager.IsDashboardCurrent;
            SetCheckBox(ChkTogglePinned, UIManager.EmbeddedMenuManager.MnuTogglePinned);
            SetCheckBox(ChkToggleSmartSizing, UIManager.EmbeddedMenuManager.MnuToggleSmartSizing);
            SetCheckBox(ChkToggleKeyboardRedirection, UIManager.EmbeddedMenuManager.MnuToggleKeyboardRedirection);
            SetCheckBox(ChkToggleShowFooter, UIManager.EmbeddedMenuManager.MnuToggleShowFooter);
            RefreshActionsTabPage();

            // Example: a view that returned two special commands leaves two links, so the group
            // shows; with no embedded view ClearItems leaves zero links and the group hides.
            pnlActionsSpecialCommands.Visible = pnlActionsSpecialCommands.ItemLinks.Count > 0;
            // The whole settings group follows the visibility of the pinned toggle's menu item,
            // not the state of each of its four toggles.
            pnlActionsSettings.Visible = UIManager.EmbeddedMenuManager.MnuTogglePinned.GetIsVisibleInternal();
            
        }
               

        /// <summary>
        /// Writes Checked only when it differs from the menu. These check items forward ItemClick
        /// rather than CheckedChanged, so setting Checked here only updates the display and does
        /// not run the menu command again.
        /// </summary>
        private void SetCheckBox(BarCheckItem checkBox, ToolStripAdvancedMenuItem menu)
        {
            if (checkBox.Checked != menu.Checked)
            {
                checkBox.Checked = menu.Checked;
            }
        }

        #endregion

        /// <summary>
        /// Empties a page group: entries of its ItemLinks that are BarItem instances are removed
        /// from RibbonControl.Items and disposed, then the link collection is cleared.
        /// </summary>
        private void ClearItems(RibbonPageGroup panel)
        {
            foreach (var obj in panel.ItemLinks)
            {
                var barItem = obj as BarItem;
                if (barItem != null)
                {
                    RibbonControl.Items.Remove(barItem);
                    barItem.Dispose();
                }
            }

            panel.ItemLinks.Clear();
        }

        #region Properties

        /// <summary>
        /// Public handles on the Actions tab items, assigned once by the initializers above and
        /// read elsewhere in the program; the setters are private.
        /// </summary>
        public BarButtonItem ButDisconnect { get; private set; }
        public BarButtonItem ButDisconnectAll { get; private set; }
        public BarButtonItem ButDisconnectAllExceptCurrent { get; private set; }
        public BarButtonItem ButEditConnectionEmbedded { get; private set; }
        public BarButtonItem ButDuplicate { get; private set; }
        public BarButtonItem ButLogOffEmbedded { get; private set; }
        public BarButtonItem ButReconnectEmbedded { get; private set; }
        public BarButtonItem ButRunTypingMacroEmbedded { get; private set; }
        public BarButtonItem ButSaveConnectionAs { get; private set; }
        public BarButtonItem ButScreenshotToClipboard { get; private set; }
        public BarButtonItem ButScreenshotToFile { get; private set; }
        public BarButtonItem ButScreenshotToFileAndOpen { get; private set; }
        public BarCheckItem ChkToggleShowFooter { get; private set; }
        public BarButtonItem ButToggleDocked { get; private set; }
        public BarButtonItem ButToggleFullWorkAreaScreen { get; private set; }
        public BarButtonItem ButToggleFullscreen { get; private set; }
        public BarButtonItem ButToggleUndocked { get; private set; }
        public BarCheckItem ChkToggleSmartSizing { get; private set; }
        public BarCheckItem ChkToggleKeyboardRedirection { get; private set; }
        public BarCheckItem ChkTogglePinned { get; private set; }

        #endregion
    }
}
