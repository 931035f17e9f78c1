/*
 * Builds the View menu: one method fills the top-level View drop-down and two nested drop-downs,
 * then gives each item it touches a name, a localized caption and usually images and a click
 * handler. The first nested drop-down holds the view-style choices under the all-entries item, and
 * the second holds the pane toggles under the layout item. Display order in each drop-down comes
 * only from the arrays passed to AddRange, not from the order of the setup blocks that follow.
 * Several items prepared here are in neither AddRange list, so this method configures them without
 * placing them in a menu. Handlers are attached with +=, so each extra call would subscribe every
 * handler again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Business;
using System.Drawing;
using Daldevel.AzureManagement;
using Microsoft.Win32;
using Daldevel.RemoteDesktopManager.AddOn;
using DevExpress.XtraBars;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class MainMenuManager
    {
        /// <summary>
        /// Only assigns properties and subscribes events. Nothing runs a handler during setup, so
        /// what a click does lives entirely in the handler methods named on each Click line. A
        /// second call would make each click run its handler twice.
        /// </summary>
        private void InitViewMenus()
        {
            MnuView.DropDownItems.AddRange(new ToolStripItem[] { MnuAllConnection, MnuPersonalConnection, MnuOpenedConnection, MnuMRUConnection, MnuFavoriteConnection, MnuApplicationTools, toolStripSeparator16, MnuViewCredentials, MnuViewSessionScriptTools, MnuViewSyncs, MnuViewVPNs,  MnuFilterSearch, MnuQuickConnect, toolStripSeparator1, MnuViewConnectionLogLocal, MnuViewConnectionLogGlobal, MnuViewTodoGlobal, MnuAdvancedSearch, MnuPlayListManager, toolStripSeparator9, MnuClearMostRecentlyUsedSessions, MnuLayout });
            // Name, not the field name, is the string a by-name lookup in a
            // ToolStripItemCollection matches. The values here mix "mnu" and "Mnu" prefixes, so
            // copy the exact string when looking an item up.
            MnuView.Name = "mnuView";
            // The caption is read from the resource accessor once, under the culture in effect
            // when this runs. A later culture change leaves every caption here unchanged until
            // Text is assigned again.
            MnuView.Text = Properties.UIResources.mnuView;
	
            // This item has both a submenu and its own Click handler. The six children (four view
            // styles, a separator, then tree view) choose how entries are shown, while clicking
            // the parent itself runs mnuAllConnection_Click.
            MnuAllConnection.DropDownItems.AddRange(new ToolStripItem[] { MnuTiles, MnuList, MnuDetails, MnuLargeImage, toolStripSeparator8, MnuTreeView });
            // Its menu images come from ApplicationManager.Descriptor rather than Resources,
            // unlike every other item here. They follow whatever that descriptor supplies, while
            // the two ribbon images on the next lines are fixed resources.
            MnuAllConnection.Image = ApplicationManager.Descriptor.ApplicationSmall;
            MnuAllConnection.LargeImage = ApplicationManager.Descriptor.ApplicationLarge;
            MnuAllConnection.RibbonSmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonAllEntriesSmall;
            MnuAllConnection.RibbonLargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonAllEntriesLarge;
            MnuAllConnection.Name = "mnuAllConnection";
            MnuAllConnection.Text = Properties.UIResources.mnuAllConnection;
            MnuAllConnection.Click += new EventHandler(mnuAllConnection_Click);
	
            // The four view-style items share one pattern: small and large image, name, caption
            // and handler. Each has a separate handler, and nothing here groups them or sets a
            // checked state, so any "only one selected" behavior must come from those handlers.
            MnuTiles.Image = Properties.Resources.ViewTileIconSmall;
            MnuTiles.LargeImage = Properties.Resources.ViewTileIconLarge;
            MnuTiles.Name = "mnuTiles";
            MnuTiles.Text = Properties.UIResources.mnuTiles;
            MnuTiles.Click += new EventHandler(mnuTiles_Click);
            
            MnuList.Image = Properties.Resources.ViewListIconSmall;
            MnuList.LargeImage = Properties.Resources.ViewListIconLarge;
            MnuList.Name = "mnuList";
            MnuList.Text = Properties.UIResources.mnuList;
            MnuList.Click += new EventHandler(mnuList_Click);
            
            MnuDetails.Image = Properties.Resources.ViewDetailsIconSmall;
            MnuDetails.LargeImage = Properties.Resources.ViewDetailsIconLarge;
            MnuDetails.Name = "mnuDetails";
            MnuDetails.Text = Properties.UIResources.mnuDetails;
            MnuDetails.Click += new EventHandler(mnuDetails_Click);
            
            MnuLargeImage.Image = Properties.Resources.ViewLargeIconSmall;
            MnuLargeImage.LargeImage = Properties.Resources.ViewLargeIconLarge;
            MnuLargeImage.Name = "mnuLargeImage";

            MnuLargeImage.Text = Properties.UIResources.mnuLargeImage;
            MnuLargeImage.Click += new EventHandler(mnuLargeImage_Click);

            MnuAdvancedSearch.Image = Properties.Resources.RibbonAdvancedSearchSmall;
            MnuAdvancedSearch.LargeImage = Properties.Resources.RibbonAdvancedSearchLarge;
            MnuAdvancedSearch.RibbonSmallImage = Properties.Resources.RibbonAdvancedSearchSmall;
            MnuAdvancedSearch.RibbonLargeImage = Properties.Resources.RibbonAdvancedSearchLarge;
            MnuAdvancedSearch.Name = "mnuAdvancedSearch";
            MnuAdvancedSearch.Text = Properties.UIResources.mnuAdvancedSearch;
            MnuAdvancedSearch.Click += new EventHandler(mnuAdvancedSearch_Click);

            // A separator only gets a name. It takes no caption, image or handler.
            toolStripSeparator8.Name = "toolStripSeparator8";
            
            // Tree view is the last child of the all-entries submenu, below toolStripSeparator8,
            // which separates it from the four list-style views.
            MnuTreeView.Image = Properties.Resources.RibbonViewTreeIconSmall;
            MnuTreeView.LargeImage = Properties.Resources.RibbonViewTreeIconLarge;
            MnuTreeView.Name = "mnuTreeView";
            MnuTreeView.Text = Properties.UIResources.mnuTreeView;
            MnuTreeView.Click += new EventHandler(mnuTreeView_Click);

            // From here on, most items reuse one small image for both the menu and ribbon small
            // slots, and one large image for both large slots. Swapping an icon means changing
            // both lines of the pair.
            MnuOpenedConnection.Image = Properties.Resources.RibbonOpenedSmall;
            MnuOpenedConnection.LargeImage = Properties.Resources.RibbonOpenedLarge;
            MnuOpenedConnection.RibbonSmallImage = Properties.Resources.RibbonOpenedSmall;
            MnuOpenedConnection.RibbonLargeImage = Properties.Resources.RibbonOpenedLarge;
            MnuOpenedConnection.Name = "mnuOpenedConnection";
            MnuOpenedConnection.Text = Properties.UIResources.mnuOpenedConnection;
            MnuOpenedConnection.Click += new EventHandler(mnuOpenedConnection_Click);

            // The local and global opened-connection items are in neither AddRange list. This
            // method gives them names, captions, images and handlers separate from
            // mnuOpenedConnection_Click, but places neither in a menu.
            MnuOpenedConnectionLocal.Image = Properties.Resources.RibbonSessionSmall;
            MnuOpenedConnectionLocal.LargeImage = Properties.Resources.RibbonSessionLarge;
            MnuOpenedConnectionLocal.RibbonSmallImage = Properties.Resources.RibbonSessionSmall;
            MnuOpenedConnectionLocal.RibbonLargeImage = Properties.Resources.RibbonSessionLarge;
            MnuOpenedConnectionLocal.Name = "MnuOpenedConnectionLocal";
            MnuOpenedConnectionLocal.Text = Properties.UIResources.mnuOpenedConnectionLocal;
            MnuOpenedConnectionLocal.Click += new EventHandler(mnuOpenedConnectionLocal_Click);

            MnuOpenedConnectionGlobal.Image = Properties.Resources.RibbonDataSourcesSmall;
            MnuOpenedConnectionGlobal.LargeImage = Properties.Resources.RibbonDataSourcesLarge;
            MnuOpenedConnectionGlobal.RibbonSmallImage = Properties.Resources.RibbonDataSourcesSmall;
            MnuOpenedConnectionGlobal.RibbonLargeImage = Properties.Resources.RibbonDataSourcesLarge;
            MnuOpenedConnectionGlobal.Name = "MnuOpenedConnectionGlobal";
            MnuOpenedConnectionGlobal.Text = Properties.UIResources.mnuOpenedConnectionGlobal;
            MnuOpenedConnectionGlobal.Click += new EventHandler(mnuOpenedConnectionGlobal_Click);

            // This item is the fourth entry of the View list, between opened connections and
            // favorites.
            MnuMRUConnection.Image = Properties.Resources.RibbonMRUSmall;
            MnuMRUConnection.LargeImage = Properties.Resources.RibbonMRULarge;
            MnuMRUConnection.RibbonSmallImage = Properties.Resources.RibbonMRUSmall;
            MnuMRUConnection.RibbonLargeImage = Properties.Resources.RibbonMRULarge;
            MnuMRUConnection.Name = "mnuMRUConnection";
            MnuMRUConnection.Text = Properties.UIResources.mnuMRUConnection;
            MnuMRUConnection.Click += new EventHandler(mnuMRUConnection_Click);

            // Favorites and personal connections use different resources for menu and ribbon, for
            // example FavoritesSmall versus RibbonFavoritesSmall. Both sets must be kept when
            // replacing an icon.
            MnuFavoriteConnection.Image = Properties.Resources.FavoritesSmall;
            MnuFavoriteConnection.LargeImage = Properties.Resources.FavoritesLarge;
            MnuFavoriteConnection.RibbonSmallImage = Properties.Resources.RibbonFavoritesSmall;
            MnuFavoriteConnection.RibbonLargeImage = Properties.Resources.RibbonFavoritesLarge;
            MnuFavoriteConnection.Name = "mnuFavoriteConnection";
            // The handler is attached before Text is set. Order does not matter, since no event
            // fires while this method runs.
            MnuFavoriteConnection.Click +=new EventHandler(mnuFavoriteConnection_Click);
            MnuFavoriteConnection.Text = Properties.UIResources.mnuFavoriteConnection;
		
            MnuPersonalConnection.Image = Properties.Resources.PersonalConnectionSmall;
            MnuPersonalConnection.LargeImage = Properties.Resources.PersonalConnectionLarge;
            MnuPersonalConnection.RibbonSmallImage = Properties.Resources.RibbonPersonalConnectionSmall;
            MnuPersonalConnection.RibbonLargeImage = Properties.Resources.RibbonPersonalConnectionLarge;
            MnuPersonalConnection.Name = "mnuPersonalConnection";
            MnuPersonalConnection.Click +=new EventHandler(mnuPersonalConnection_Click);
            MnuPersonalConnection.Text = Properties.UIResources.mnuPersonalConnection;
            		
            // The tools item closes the first group of the View list. toolStripSeparator16 follows
            // it.
            MnuApplicationTools.Image = Properties.Resources.ToolsSmall;
            MnuApplicationTools.LargeImage = Properties.Resources.ToolsLarge;
            MnuApplicationTools.RibbonSmallImage = Properties.Resources.RibbonToolsSmall;
            MnuApplicationTools.RibbonLargeImage = Properties.Resources.RibbonToolsLarge;
            MnuApplicationTools.Name = "MnuApplicationTools";
            MnuApplicationTools.Text = Properties.UIResources.mnuApplicationTools;
            MnuApplicationTools.Click += new EventHandler(mnuApplicationTools_Click);
            
            // The local and global log items form a pair with distinct images and handlers. They
            // head the third group of the View list, right after toolStripSeparator1.
            MnuViewConnectionLogLocal.Image = Properties.Resources.RibbonLocalLogSmall;
            MnuViewConnectionLogLocal.LargeImage = Properties.Resources.RibbonLocalLogLarge;
            MnuViewConnectionLogLocal.RibbonSmallImage = Properties.Resources.RibbonLocalLogSmall;
            MnuViewConnectionLogLocal.RibbonLargeImage = Properties.Resources.RibbonLocalLogLarge;
            MnuViewConnectionLogLocal.Name = "mnuViewConnectionLogLocal";
            MnuViewConnectionLogLocal.Click += new EventHandler(mnuViewConnectionLogLocal_Click);
            MnuViewConnectionLogLocal.Text = Properties.UIResources.mnuViewConnectionLogLocal;

            MnuViewConnectionLogGlobal.Image = Properties.Resources.RibbonSharedLogSmall;
            MnuViewConnectionLogGlobal.LargeImage = Properties.Resources.RibbonSharedLogLarge;
            MnuViewConnectionLogGlobal.RibbonSmallImage = Properties.Resources.RibbonSharedLogSmall;
            MnuViewConnectionLogGlobal.RibbonLargeImage = Properties.Resources.RibbonSharedLogLarge;
            MnuViewConnectionLogGlobal.Name = "mnuViewConnectionLogGlobal";
            MnuViewConnectionLogGlobal.Click += new EventHandler(mnuViewConnectionLogGlobal_Click);
            MnuViewConnectionLogGlobal.Text = Properties.UIResources.mnuViewConnectionLogGlobal;

            // The delete-global-log item shares all four images with the global log view item
            // above but calls its own handler. It is in neither AddRange list, so it is only
            // configured here.
            MnuDeleteConnectionLogGlobal.Image = Properties.Resources.RibbonSharedLogSmall;
            MnuDeleteConnectionLogGlobal.LargeImage = Properties.Resources.RibbonSharedLogLarge;
            MnuDeleteConnectionLogGlobal.RibbonSmallImage = Properties.Resources.RibbonSharedLogSmall;
            MnuDeleteConnectionLogGlobal.RibbonLargeImage = Properties.Resources.RibbonSharedLogLarge;
            MnuDeleteConnectionLogGlobal.Name = "mnuDeleteConnectionLogGlobal";
            MnuDeleteConnectionLogGlobal.Click += new EventHandler(mnuDeleteConnectionLogGlobal_Click);
            MnuDeleteConnectionLogGlobal.Text = Properties.UIResources.mnuDeleteConnectionLogGlobal;

            MnuViewTodoGlobal.Image = Properties.Resources.RibbonTodoSmall;
            MnuViewTodoGlobal.LargeImage = Properties.Resources.RibbonTodoLarge;
            MnuViewTodoGlobal.RibbonSmallImage = Properties.Resources.RibbonTodoSmall;
            MnuViewTodoGlobal.RibbonLargeImage = Properties.Resources.RibbonTodoLarge;
            MnuViewTodoGlobal.Name = "MnuViewTodoGlobal";
            MnuViewTodoGlobal.Click += new EventHandler(mnuViewTodoGlobal_Click);
            MnuViewTodoGlobal.Text = Properties.UIResources.mnuViewTodoGlobal;

            // toolStripSeparator1 divides the quick-connect group from the log group in the View
            // list.
            toolStripSeparator1.Name = "toolStripSeparator1";

            // The clear-history item gets no image, so it shows as text only, both here and in any
            // ribbon that reads its ribbon image properties.
            MnuClearMostRecentlyUsedSessions.Name = "mnuClearMostRecentlyUsedSessions";
            MnuClearMostRecentlyUsedSessions.Text = Properties.UIResources.mnuClearMostRecentlyUsedSessions;
            MnuClearMostRecentlyUsedSessions.Click += new EventHandler(mnuClearMostRecentlyUsedSessions_Click);
            MnuClearMostRecentlyUsedSessions.Text = Properties.UIResources.mnuClearMostRecentlyUsedSessions;

            // toolStripSeparator9 sits just above the clear-history and layout items at the bottom
            // of the View list.
            toolStripSeparator9.Name = "toolStripSeparator9";
            
            // Credentials opens the second group of the View list, directly after
            // toolStripSeparator16.
            MnuViewCredentials.Image = Properties.Resources.RibbonCredentialsSmall;
            MnuViewCredentials.LargeImage = Properties.Resources.RibbonCredentialsLarge;
            MnuViewCredentials.RibbonSmallImage = Properties.Resources.RibbonCredentialsSmall;
            MnuViewCredentials.RibbonLargeImage = Properties.Resources.RibbonCredentialsLarge;
            MnuViewCredentials.Name = "mnuViewCredentials";
            MnuViewCredentials.Text = Properties.UIResources.mnuViewCredentials;
            MnuViewCredentials.Click += new EventHandler(mnuViewCredentials_Click);

            // MnuFilterFocus and MnuFilterSearch share the mnuFilter caption and the search images
            // but call different handlers. Only MnuFilterSearch is in the View list, and only it
            // sets QuickBarSmallImage, so the focus item is prepared without being placed.
            MnuFilterFocus.Image = Properties.Resources.RibbonSearchSmall;
            MnuFilterFocus.LargeImage = Properties.Resources.RibbonSearchLarge;
            MnuFilterFocus.RibbonSmallImage = Properties.Resources.RibbonSearchSmall;
            MnuFilterFocus.RibbonLargeImage = Properties.Resources.RibbonSearchLarge;
            MnuFilterFocus.Name = "mnuFilter";
            MnuFilterFocus.Text = Properties.UIResources.mnuFilter;
            MnuFilterFocus.Click += new EventHandler(mnuFilterFocus_Click);

            MnuFilterSearch.Image = Properties.Resources.RibbonSearchSmall;
            MnuFilterSearch.LargeImage = Properties.Resources.RibbonSearchLarge;
            MnuFilterSearch.QuickBarSmallImage = Properties.Resources.QuickBarSearchSmall;
            MnuFilterSearch.RibbonSmallImage = Properties.Resources.RibbonSearchSmall;
            MnuFilterSearch.RibbonLargeImage = Properties.Resources.RibbonSearchLarge;
            MnuFilterSearch.Name = "mnuFilterSearch";
            MnuFilterSearch.Text = Properties.UIResources.mnuFilter;
            MnuFilterSearch.Click += new EventHandler(mnuFilterSearch_Click);

            // MnuSelectTreeList gets no images at all, and MnuSelectDashboard gets only ribbon
            // images. Neither is in an AddRange list here.
            MnuSelectTreeList.Name = "mnuSelectTreeList";
            MnuSelectTreeList.Text = Properties.UIResources.mnuSelectTreeList;
            MnuSelectTreeList.Click += new EventHandler(mnuSelectTreeList_Click);

            MnuSelectDashboard.Name = "MnuSelectDashboard";
            MnuSelectDashboard.Text = Properties.UIResources.mnuSelectDashboard;
            MnuSelectDashboard.RibbonSmallImage = Properties.Resources.RibbonDashboardSmall;
            MnuSelectDashboard.RibbonLargeImage = Properties.Resources.RibbonDashboardLarge;
            MnuSelectDashboard.Click += new EventHandler(mnuSelectDashboard_Click);

            // The caption reuses the resource entry mnuTrayiconQuickConnect rather than a
            // View-specific entry, so this caption changes whenever that entry is edited.
            MnuQuickConnect.Image = Properties.Resources.QuickConnectSmall;
            MnuQuickConnect.LargeImage = Properties.Resources.QuickConnectLarge;
            MnuQuickConnect.RibbonSmallImage = Properties.Resources.RibbonQuickConnectSmall;
            MnuQuickConnect.RibbonLargeImage = Properties.Resources.RibbonQuickConnectLarge;
            MnuQuickConnect.Name = "MnuQuickConnect";
            MnuQuickConnect.Text = Properties.UIResources.mnuTrayiconQuickConnect;
            MnuQuickConnect.Click += new EventHandler(mnuQuickConnect_Click);

            MnuViewSessionScriptTools.Image = Properties.Resources.RibbonSessionToolSmall;
            MnuViewSessionScriptTools.LargeImage = Properties.Resources.RibbonSessionToolLarge;
            MnuViewSessionScriptTools.RibbonSmallImage = Properties.Resources.RibbonSessionToolSmall;
            MnuViewSessionScriptTools.RibbonLargeImage = Properties.Resources.RibbonSessionToolLarge;
            MnuViewSessionScriptTools.Name = "mnuViewSessionScriptTools";
            MnuViewSessionScriptTools.Text = Properties.UIResources.mnuViewSessionScriptTools;
            // The handler name starts with a capital M, unlike the others in this method. The
            // subscription must name that exact method.
            MnuViewSessionScriptTools.Click += new EventHandler(MnuViewSessionScriptTools_Click);

            // VPNs are configured after session scripts, but in the View list they come after
            // syncs. Again, only the AddRange array decides order.
            MnuViewVPNs.Image = Properties.Resources.RibbonVPNSmall;
            MnuViewVPNs.LargeImage = Properties.Resources.RibbonVPNLarge;
            MnuViewVPNs.RibbonSmallImage = Properties.Resources.RibbonVPNSmall;
            MnuViewVPNs.RibbonLargeImage = Properties.Resources.RibbonVPNLarge;
            MnuViewVPNs.Name = "mnuViewVPNs";
            MnuViewVPNs.Text = Properties.UIResources.mnuViewVPNs;
            MnuViewVPNs.Click += new EventHandler(mnuViewVPNs_Click);
            
            MnuViewSyncs.Image = Properties.Resources.SyncSmall;
            MnuViewSyncs.LargeImage = Properties.Resources.SyncLarge;
            MnuViewSyncs.RibbonSmallImage = Properties.Resources.RibbonSyncSmall;
            MnuViewSyncs.RibbonLargeImage = Properties.Resources.RibbonSyncLarge;
            MnuViewSyncs.Name = "mnuViewSyncs";
            MnuViewSyncs.Text = Properties.UIResources.mnuViewSyncs;
            MnuViewSyncs.Click += new EventHandler(mnuViewSyncs_Click);
	
            // Sets the order of the layout submenu: header, dashboard, footer, left, tabbed,
            // tabbed group, tabbed group bar, then top pane last, with no separators. MnuLayout
            // gets no Click handler, so it only opens this list.
            MnuLayout.DropDownItems.AddRange(new ToolStripItem[] { MnuLayoutHeaderPane, MnuLayoutDashboardPane, MnuLayoutFooterPane, MnuLayoutLeftPane, MnuLayoutTabbedPane, MnuLayoutTabbedGroupPane, MnuLayoutTabbedGroupBar, MnuLayoutTopPane });
            MnuLayout.Image = Properties.Resources.RibbonLayoutSmall;
            MnuLayout.LargeImage = Properties.Resources.RibbonLayoutLarge;
            MnuLayout.RibbonSmallImage = Properties.Resources.RibbonLayoutSmall;
            MnuLayout.RibbonLargeImage = Properties.Resources.RibbonLayoutLarge;
            MnuLayout.Name = "mnuLayout";
            MnuLayout.Text = Properties.UIResources.mnuLayout;

            // Each pane item sets Name, Text and Click before its images. That order is free,
            // since nothing reads these properties until the menu is shown.
            MnuLayoutHeaderPane.Name = "mnuLayoutHeaderPane";
            MnuLayoutHeaderPane.Text = Properties.UIResources.mnuLayoutHeaderPane;
            MnuLayoutHeaderPane.Click += new EventHandler(mnuLayoutHeaderPane_Click);
            MnuLayoutHeaderPane.Image = Properties.Resources.RibbonHeaderPaneSmall;
            MnuLayoutHeaderPane.LargeImage = Properties.Resources.RibbonHeaderPaneLarge;
            MnuLayoutHeaderPane.RibbonSmallImage = Properties.Resources.RibbonHeaderPaneSmall;
            MnuLayoutHeaderPane.RibbonLargeImage = Properties.Resources.RibbonHeaderPaneLarge;
            
            // The dashboard pane item reuses the same dashboard images as MnuSelectDashboard's
            // ribbon slots. Changing RibbonDashboardSmall or RibbonDashboardLarge affects both.
            MnuLayoutDashboardPane.Name = "mnuLayoutDashboardPane";
            MnuLayoutDashboardPane.Text = Properties.UIResources.mnuLayoutDashboardPane;
            MnuLayoutDashboardPane.Click += new EventHandler(mnuLayoutDashboardPane_Click);
            MnuLayoutDashboardPane.Image = Properties.Resources.RibbonDashboardSmall;
            MnuLayoutDashboardPane.LargeImage = Properties.Resources.RibbonDashboardLarge;
            MnuLayoutDashboardPane.RibbonSmallImage = Properties.Resources.RibbonDashboardSmall;
            MnuLayoutDashboardPane.RibbonLargeImage = Properties.Resources.RibbonDashboardLarge;

            MnuLayoutFooterPane.Name = "mnuLayoutFooterPane";
            MnuLayoutFooterPane.Text = Properties.UIResources.mnuLayoutFooterPane;
            MnuLayoutFooterPane.Click += new EventHandler(mnuLayoutFooterPane_Click);
            MnuLayoutFooterPane.Image = Properties.Resources.RibbonFooterPaneSmall;
            MnuLayoutFooterPane.LargeImage = Properties.Resources.RibbonFooterPaneLarge;
            MnuLayoutFooterPane.RibbonSmallImage = Properties.Resources.RibbonFooterPaneSmall;
            MnuLayoutFooterPane.RibbonLargeImage = Properties.Resources.RibbonFooterPaneLarge;

            // MnuLayoutStatusBar reuses the footer pane's four images and subscribes
            // mnuLayoutFooterPane_Click, so clicking it runs exactly the code the footer pane item
            // runs. It is not in the layout list here, and editing that handler changes both
            // items.
            MnuLayoutStatusBar.Image = Properties.Resources.RibbonFooterPaneSmall;
            MnuLayoutStatusBar.LargeImage = Properties.Resources.RibbonFooterPaneLarge;
            MnuLayoutStatusBar.RibbonSmallImage = Properties.Resources.RibbonFooterPaneSmall;
            MnuLayoutStatusBar.RibbonLargeImage = Properties.Resources.RibbonFooterPaneLarge;
            MnuLayoutStatusBar.Name = "mnuLayoutStatusBar";
            MnuLayoutStatusBar.Text = Properties.UIResources.mnuLayoutStatusBar;
            MnuLayoutStatusBar.Click += new EventHandler(mnuLayoutFooterPane_Click);

            // Top pane is configured before left pane, but it is the last entry of the layout
            // submenu because it ends the AddRange array.
            MnuLayoutTopPane.Image = Properties.Resources.RibbonTopPaneSmall;
            MnuLayoutTopPane.LargeImage = Properties.Resources.RibbonTopPaneLarge;
            MnuLayoutTopPane.RibbonSmallImage = Properties.Resources.RibbonTopPaneSmall;
            MnuLayoutTopPane.RibbonLargeImage = Properties.Resources.RibbonTopPaneLarge;
            MnuLayoutTopPane.Name = "mnuLayoutTopPane";
            MnuLayoutTopPane.Text = Properties.UIResources.mnuLayoutTopPane;
            MnuLayoutTopPane.Click += new EventHandler(mnuLayoutTopPane_Click);

            // Left pane uses the navigation images in all four slots, and it is the fourth entry
            // in the layout submenu.
            MnuLayoutLeftPane.Name = "mnuLayoutLeftPane";
            MnuLayoutLeftPane.Click += new EventHandler(mnuLayoutLeftPane_Click);
            MnuLayoutLeftPane.Text = Properties.UIResources.mnuLayoutLeftPane;
            MnuLayoutLeftPane.Image = Properties.Resources.RibbonNavigationSmall;
            MnuLayoutLeftPane.LargeImage = Properties.Resources.RibbonNavigationLarge;
            MnuLayoutLeftPane.RibbonSmallImage = Properties.Resources.RibbonNavigationSmall;
            MnuLayoutLeftPane.RibbonLargeImage = Properties.Resources.RibbonNavigationLarge;

            // Tabbed pane uses the tabbed-entries images in all four slots.
            MnuLayoutTabbedPane.Name = "MnuLayoutTabbedPane";
            MnuLayoutTabbedPane.Click += new EventHandler(mnuLayoutTabbedPane_Click);
            MnuLayoutTabbedPane.Text = Properties.UIResources.mnuLayoutTabbedPane;
            MnuLayoutTabbedPane.Image = Properties.Resources.RibbonTabbedEntriesPaneSmall;
            MnuLayoutTabbedPane.LargeImage = Properties.Resources.RibbonTabbedEntriesPaneLarge;
            MnuLayoutTabbedPane.RibbonSmallImage = Properties.Resources.RibbonTabbedEntriesPaneSmall;
            MnuLayoutTabbedPane.RibbonLargeImage = Properties.Resources.RibbonTabbedEntriesPaneLarge;
            
            MnuLayoutTabbedGroupPane.Name = "MnuLayoutTabbedGroupPane";
            MnuLayoutTabbedGroupPane.Text = Properties.UIResources.mnuLayoutTabbedGroupPane;
            MnuLayoutTabbedGroupPane.Click += new EventHandler(mnuLayoutTabbedGroupPane_Click);
            // The tabbed group pane takes its menu images from the grouped-bar resources, the same
            // ones the next item uses. Its ribbon images come from the grouped-tab-pane resources,
            // so menu and ribbon show different icons for it.
            MnuLayoutTabbedGroupPane.Image = Properties.Resources.RibbonGroupedBarSmall;
            MnuLayoutTabbedGroupPane.LargeImage = Properties.Resources.RibbonGroupedBarLarge;
            MnuLayoutTabbedGroupPane.RibbonSmallImage = Properties.Resources.RibbonGroupedTabPaneSmall;
            MnuLayoutTabbedGroupPane.RibbonLargeImage = Properties.Resources.RibbonGroupedTabPaneLarge;

            MnuLayoutTabbedGroupBar.Name = "MnuLayoutTabbedGroupBar";
            MnuLayoutTabbedGroupBar.Text = Properties.UIResources.mnuLayoutTabbedGroupBar;
            MnuLayoutTabbedGroupBar.Click += new EventHandler(mnuLayoutTabbedGroupBar_Click);
            // The tabbed group bar uses grouped-bar images in all four slots. It is the seventh
            // layout entry, just before top pane.
            MnuLayoutTabbedGroupBar.Image = Properties.Resources.RibbonGroupedBarSmall;
            MnuLayoutTabbedGroupBar.LargeImage = Properties.Resources.RibbonGroupedBarLarge;
            MnuLayoutTabbedGroupBar.RibbonSmallImage = Properties.Resources.RibbonGroupedBarSmall;
            MnuLayoutTabbedGroupBar.RibbonLargeImage = Properties.Resources.RibbonGroupedBarLarge;

        }
    }
}
