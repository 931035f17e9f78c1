/*
 * Builds the Home tab, the main page for acting on the selected entry, and refreshes it from a
 * ConnectionControlStates snapshot. Seven groups cover connecting, data entries, typing macros,
 * clipboard copies, VPN, the view gallery and tools, and most buttons are bound to
 * ContextMenuManager items through Tag. SetControlStatesHomeTabPage chooses which groups fit the
 * selected entry's kind, swaps the two typing-macro buttons, paints the status button from the
 * connection, reloads the custom clipboard buttons and rebuilds the tools gallery when its menu's
 * item count has changed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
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
        #region Setter

        /// <summary>
        /// Example: when IsDataEntryOrPVM is true the connect group hides and the data entry group
        /// shows; when it, IsContact and IsSessionScriptTools are all false the reverse holds. With
        /// only IsSessionScriptTools set, both groups are hidden.
        /// </summary>
        public void SetControlStatesHomeTabPage(ConnectionControlStates states)
        {
            pnlHomeConnect.Visible = !states.IsDataEntryOrPVM && !states.IsSessionScriptTools && !states.IsContact;
            pnlHomeDataEntry.Visible = states.IsDataEntryOrPVM || states.IsContact;
            // The view group follows whether MnuViewDetails is enabled, not whether it is visible.
            pnlHomeView.Visible = UIManager.ContextMenuManager.MnuViewDetails.Enabled;
            pnlHomeVPN.Visible = ApplicationManager.IsRemoteDesktopManager;

            ButIntelAMT.Visibility = ToVisibility(UIManager.ContextMenuManager.MnuIntelAMT);
            // Exactly one of the two typing-macro buttons is shown: the data entry variant when
            // IsDataEntry is set, the regular one otherwise.
            ButDataEntryRunTypingMacro.Visibility = ToVisibility(states.IsDataEntry);
            ButRunTypingMacro.Visibility = ToVisibility(!states.IsDataEntry);
            // ButActions is always hidden; this setter runs after the generic menu sync in
            // SetControlStates, so its menu state cannot bring it back.
            ButActions.Visibility = BarItemVisibility.Never;
            // Both status images are taken from the connection on every refresh, so the button
            // follows the current status.
            ButStatus.Glyph = ConnectionStatusManager.GetConnectionStatusSmallImage(states.ConnectionWithGroup, false);
            ButStatus.LargeGlyph = ConnectionStatusManager.GetConnectionStatusLargeImage(states.ConnectionWithGroup, false);            
            RefreshSessionsTools();
            // The three custom clipboard buttons re-read caption, images and enabled state on each
            // refresh, unlike other buttons whose caption is set once at creation.
            ApplyMenuProperties(ButClipboardCustom1, UIManager.ContextMenuManager.MnuClipboardCustom1);
            ApplyMenuProperties(ButClipboardCustom2, UIManager.ContextMenuManager.MnuClipboardCustom2);
            ApplyMenuProperties(ButClipboardCustom3, UIManager.ContextMenuManager.MnuClipboardCustom3);

            // Typing macros are hidden in the free edition.
            pnlHomeMacro.Visible = !RegistrationManager.IsFreeEdition;
        }

        /// <summary>
        /// Copies a menu item's visibility, Text caption, Image and LargeImage and Enabled onto a
        /// button; a null button is ignored. The caption here is Text, while the button was created
        /// with TextRibbon.
        /// </summary>
        private void ApplyMenuProperties(BarButtonItem button, ToolStripAdvancedMenuItem menu)
        {
            if (button == null)
            {
                return;
            }

            button.Visibility = ToVisibility(menu);
            button.Caption = menu.Text;
            button.Glyph = menu.Image;
            button.LargeGlyph = menu.LargeImage;
            button.Enabled = menu.Enabled;
        }
        #endregion

        #region Initializer
        /// <summary>
        /// ButClipboardHost uses FreeEditionAllItemStyle, so it may be drawn large only in the free
        /// edition; the last four clipboard commands stay small.
        /// </summary>
        private void InitializeHomeClipboardPageGroup()
        {
            pnlHomeClipboard = AddRibbonPageGroup("pnlHomeClipboard");
            ButDataEntryPasswordView = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuDataEntryPasswordView, RibbonItemStyles.All);
            ButDataEntryCopyUserName = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuDataEntryCopyUserName, RibbonItemStyles.All);
            ButDataEntryCopyPassword = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuDataEntryCopyPassword, RibbonItemStyles.All);
            ButClipboardUserName = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuClipboardUserName, RibbonItemStyles.All);
            ButClipboardPassword = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuClipboardPassword, RibbonItemStyles.All);
            ButClipboardConnectionString = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuClipboardConnectionString, RibbonItemStyles.All);
            ButClipboardCustom1 = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuClipboardCustom1, RibbonItemStyles.All);
            ButClipboardCustom2 = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuClipboardCustom2, RibbonItemStyles.All);
            ButClipboardCustom3 = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuClipboardCustom3, RibbonItemStyles.All);
            ButClipboardHost = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuClipboardHost, FreeEditionAllItemStyle);            
            ButClipboardUrl = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuClipboardUrl, RibbonItemStyles.SmallWithText);
            ButClipboardDomain = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuClipboardDomain, RibbonItemStyles.SmallWithText);
            ButClipboardCopy = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuClipboardCopy, RibbonItemStyles.SmallWithText);
            ButClipboardPaste = AddBarButtonItem(pnlHomeClipboard, UIManager.ContextMenuManager.MnuClipboardPaste, RibbonItemStyles.SmallWithText);
        }

        /// <summary>
        /// The open button's drop-down copies MnuOpen's children while its own click runs
        /// MnuOpenConnection.
        /// </summary>
        private void InitializeHomeConnectPageGroup()
        {
            pnlHomeConnect = AddRibbonPageGroup("pnlHomeConnect");
            ButOpenConnection = AddBarButtonItemDropDown(pnlHomeConnect, UIManager.ContextMenuManager.MnuOpenConnection, ToArray(UIManager.ContextMenuManager.MnuOpen.DropDownItems), RibbonItemStyles.All);
            ButGroupEntryView = AddBarButtonItem(pnlHomeConnect, UIManager.ContextMenuManager.MnuGroupEntryView, RibbonItemStyles.All);            
            ButPasswordView = AddBarButtonItem(pnlHomeConnect, UIManager.ContextMenuManager.MnuPasswordView, RibbonItemStyles.All);
            ButClose = AddBarButtonItem(pnlHomeConnect, UIManager.ContextMenuManager.MnuClose, RibbonItemStyles.All);
            ButReconnect = AddBarButtonItem(pnlHomeConnect, UIManager.ContextMenuManager.MnuReconnect, RibbonItemStyles.SmallWithText);
            ButFocus = AddBarButtonItem(pnlHomeConnect, UIManager.ContextMenuManager.MnuFocus, RibbonItemStyles.SmallWithText);
            ButLogOff = AddBarButtonItem(pnlHomeConnect, UIManager.ContextMenuManager.MnuLogOff, RibbonItemStyles.SmallWithText);

            ButActiveDirectoryConsole = AddBarButtonItem(pnlHomeConnect, UIManager.ContextMenuManager.MnuActiveDirectoryConsole, RibbonItemStyles.All);
        }

        private void InitializeHomeDataEntryPageGroup()
        {
            pnlHomeDataEntry = AddRibbonPageGroup("pnlHomeDataEntry");
            // The data entry view drop-down offers exactly the external and embedded view
            // commands.
            var array = new[] { UIManager.ContextMenuManager.MnuDataEntryExternalView, UIManager.ContextMenuManager.MnuDataEntryEmbeddedView };
            ButDataEntryView = AddBarButtonItemDropDown(pnlHomeDataEntry, UIManager.ContextMenuManager.MnuDataEntryView, array, RibbonItemStyles.All);
            ButDataEntryOpenUrl = AddBarButtonItem(pnlHomeDataEntry, UIManager.ContextMenuManager.MnuDataEntryOpenUrl, RibbonItemStyles.All);
        }

        /// <summary>
        /// Both macro buttons get the same two sub commands: RunTypingMacroSubItems builds a fresh
        /// array per call and AddBarSubItems creates separate bar items for each button, all tagged
        /// with the same two menu items.
        /// </summary>
        private void InitializeHomeMacroPageGroup()
        {
            pnlHomeMacro = AddRibbonPageGroup("pnlHomeMacro");
            ButRunTypingMacro = AddBarButtonItemDropDown(pnlHomeMacro, UIManager.ContextMenuManager.MnuRunTypingMacro, RunTypingMacroSubItems, RibbonItemStyles.All);
            ButDataEntryRunTypingMacro = AddBarButtonItemDropDown(pnlHomeMacro, UIManager.ContextMenuManager.MnuDataEntryRunTypingMacro, RunTypingMacroSubItems, RibbonItemStyles.All);
            AddBarButtonItem(pnlHomeMacro, UIManager.ContextMenuManager.MnuDataEntryRunTypingMacroFromList, RibbonItemStyles.All);
        }

        /// <summary>
        /// Creation order matters: InitializeHomeViewPageGroup must run before
        /// InitializeHomeToolsPageGroup, which places the tools gallery in pnlHomeView. The array
        /// then fixes the display order, and tpHome is the page Initialize selects at start.
        /// </summary>
        private void InitializeHomeTabPage()
        {
            InitializeHomeConnectPageGroup();
            InitializeHomeDataEntryPageGroup();
            InitializeHomeMacroPageGroup();
            InitializeHomeClipboardPageGroup();
            InitializeHomeVPNPageGroup();
            InitializeHomeViewPageGroup();
            InitializeHomeToolsPageGroup();

            var ribbonPageGroups = new[] { pnlHomeConnect, pnlHomeDataEntry, pnlHomeMacro, pnlHomeClipboard, pnlHomeVPN, pnlHomeView, pnlHomeTools };
            tpHome = AddRibbonPage("tpHome", ribbonPageGroups);
            tpHome.Visible = true;
        }

        private void InitializeHomeToolsPageGroup()
        {
            pnlHomeTools = AddRibbonPageGroup("pnlHomeTools");

            // Intel AMT commands for the sub item; any entry that is not a
            // ToolStripAdvancedMenuItem only starts a new group in the drop-down, as
            // AddBarSubItems does.
            var subItemsAMT = new ToolStripItem[]
            {
                UIManager.ContextMenuManager.MnuIntelAMTOpenKVM,
                UIManager.ContextMenuManager.MnuIntelAMTWebInterface,
                UIManager.ContextMenuManager.MnuIntelAMTOpenSep,
                UIManager.ContextMenuManager.MnuIntelAMTReboot,
                UIManager.ContextMenuManager.MnuIntelAMTPowerUp,
                UIManager.ContextMenuManager.MnuIntelAMTPowerDown,
                UIManager.ContextMenuManager.MnuIntelAMTRemoteReboot
            };

            ButIntelAMT = AddBarSubItemDropDown(pnlHomeTools, UIManager.ContextMenuManager.MnuIntelAMT, subItemsAMT, RibbonItemStyles.All);

            // The tools gallery starts empty and is filled by RefreshSessionsTools once the tools
            // menu has items; it goes to pnlHomeView with four columns in the ribbon and a
            // drop-down of three columns by five rows.
            var childs = new ToolStripAdvancedMenuItem[0];
            ButToolsGroup = AddRibbonGalleryBarItem(pnlHomeView, UIManager.ContextMenuManager.MnuToolsGroup, childs, 4, 3, 5);
            ButActions = AddBarButtonItem(pnlHomeTools, UIManager.ContextMenuManager.MnuActions, RibbonItemStyles.SmallWithText);
            // The set of status and favorites children is copied once here; the bar items then
            // follow their menus' state through SetControlStates.
            ButStatus = AddBarSubItemDropDown(pnlHomeTools, UIManager.ContextMenuManager.MnuStatus, ToArray(UIManager.ContextMenuManager.MnuStatus.DropDownItems), RibbonItemStyles.SmallWithText);
            ButFavorites = AddBarSubItemDropDown(pnlHomeTools, UIManager.ContextMenuManager.MnuFavorites, ToArray(UIManager.ContextMenuManager.MnuFavorites.DropDownItems), FreeEditionAllItemStyle);
            ButCreatePlayList = AddBarButtonItem(pnlHomeTools, UIManager.ContextMenuManager.MnuCreatePlayList, RibbonItemStyles.SmallWithText);
            ButAddServerLog = AddBarButtonItem(pnlHomeTools, UIManager.ContextMenuManager.MnuAddServerLog, RibbonItemStyles.All);
        }


        private void InitializeHomeVPNPageGroup()
        {
            pnlHomeVPN = AddRibbonPageGroup("pnlHomeVPN");
            ButVPNOpen = AddBarButtonItem(pnlHomeVPN, UIManager.ContextMenuManager.MnuVPNOpen, RibbonItemStyles.All);
            ButVPNClose = AddBarButtonItem(pnlHomeVPN, UIManager.ContextMenuManager.MnuVPNClose, RibbonItemStyles.All);
        }

        private void InitializeHomeViewPageGroup()
        {
            pnlHomeView = AddRibbonPageGroup("pnlHomeView");
            // The view gallery shows four 16-pixel columns in the ribbon and, when dropped down,
            // one column of five rows with 32-pixel images, built from MnuView's children.
            ButView = AddRibbonGalleryBarItem(pnlHomeView, UIManager.ContextMenuManager.MnuView, ToArray(UIManager.ContextMenuManager.MnuView.DropDownItems), 4, 1, 5);
        }

        #endregion

        #region Session Tools
        /// <summary>
        /// Rebuilds the tools gallery only when the item count in the drop-down's first group
        /// differs from the tools menu's item count. Example: three gallery items against a menu
        /// that now has four clears both galleries and re-adds all four; equal counts leave the
        /// gallery untouched even if the items themselves differ.
        /// </summary>
        private void RefreshSessionsTools()
        {
            var count = ButToolsGroup.GalleryDropDown.Gallery.Groups[0].Items.Count;

            if (count != UIManager.MainMenuManager.EditMenuManager.MnuToolsGroup.DropDownItems.Count)
            {
                // Both galleries are cleared because AddGalleryItem adds to each of them when a
                // bar gallery is passed.
                ButToolsGroup.GalleryDropDown.Gallery.Groups[0].Items.Clear();
                ButToolsGroup.Gallery.Groups[0].Items.Clear();

                foreach (var item in UIManager.MainMenuManager.EditMenuManager.MnuToolsGroup.DropDownItems)
                {
                    AddGalleryItem(ButToolsGroup, ButToolsGroup.GalleryDropDown, item as ToolStripAdvancedMenuItem);
                }
            }
        }
        #endregion

        #region le fun

        #region Properites
        public BarButtonItem ButActions { get; private set; }
        public BarButtonItem ButActiveDirectoryConsole { get; private set; }
        public BarButtonItem ButAddServerLog { get; private set; }
        public BarButtonItem ButClipboardConnectionString { get; private set; }
        public BarButtonItem ButClipboardCopy { get; private set; }
        public BarButtonItem ButClipboardCustom1 { get; private set; }
        public BarButtonItem ButClipboardCustom2 { get; private set; }
        public BarButtonItem ButClipboardCustom3 { get; private set; }
        public BarButtonItem ButClipboardDomain { get; private set; }
        public BarButtonItem ButClipboardHost { get; private set; }
        public BarButtonItem ButClipboardPassword { get; private set; }
        public BarButtonItem ButClipboardPaste { get; private set; }
        public BarButtonItem ButClipboardUrl { get; private set; }
        public BarButtonItem ButClipboardUserName { get; private set; }
        public BarButtonItem ButClose { get; private set; }
        public BarButtonItem ButCreatePlayList { get; private set; }
        public BarButtonItem ButDataEntryCopyPassword { get; private set; }
        public BarButtonItem ButDataEntryCopyUserName { get; private set; }
        public BarButtonItem ButDataEntryOpenUrl { get; private set; }
        public BarButtonItem ButDataEntryPasswordView { get; private set; }
        public BarButtonItem ButDataEntryRunTypingMacro { get; private set; }
        public BarButtonItem ButDataEntryView { get; private set; }
        public BarSubItem ButFavorites { get; private set; }
        public BarButtonItem ButFocus { get; private set; }
        public BarButtonItem ButGroupEntryView { get; private set; }
        public BarSubItem ButIntelAMT { get; private set; }
        public BarButtonItem ButLogOff { get; private set; }
        public BarButtonItem ButMoveToAnotherGroup { get; private set; }
        public BarButtonItem ButOpenConnection { get; private set; }
        public BarButtonItem ButPasswordView { get; private set; }
        public BarButtonItem ButReconnect { get; private set; }
        public BarButtonItem ButRunTypingMacro { get; private set; }
        public BarSubItem ButStatus { get; private set; }
        public RibbonGalleryBarItem ButToolsGroup { get; private set; }
        public BarButtonItem ButVPNClose { get; private set; }
        public BarButtonItem ButVPNOpen { get; private set; }
        public RibbonGalleryBarItem ButView { get; private set; }
        #endregion

        /// <summary>
        /// Shared drop-down content for the typing-macro buttons on the Home and Actions tabs: the
        /// InPrevious and InTabPage run commands, in that order.
        /// </summary>
        private static ToolStripAdvancedMenuItem[] RunTypingMacroSubItems
        {
            get
            {
                return new ToolStripAdvancedMenuItem[]
                {
                    UIManager.ContextMenuManager.MnuDataEntryRunTypingMacroInPrevious,
                    UIManager.ContextMenuManager.MnuDataEntryRunTypingMacroInTabPage
                };
            }
        }

        #endregion
    }
}
