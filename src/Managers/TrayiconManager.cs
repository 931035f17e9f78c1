/*
 * Builds and runs the notification-area icon and the context menu that is rebuilt every time it
 * opens. The static constructor creates the icon and its menu and hooks Opening, which checks the
 * lock and then calls LoadTrayiconContextMenu to repopulate everything. Group folders are created
 * up front by LoadTrayiconGroupMenu, each with a placeholder child, and recorded in the shared
 * groups table. When a folder opens, GroupMenuDropDownOpening swaps the placeholder for
 * connections taken from the shared connections snapshot through AddConnections. The
 * opened-session, MRU, play list, data source and tool submenus also hold a placeholder, and their
 * Load methods refill them each time they open. Clicking a connection opens it, while
 * right-clicking a connection or group shows the main form's connection menu for it.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Business.Connectors;
    using Daldevel.RemoteDesktopManager.Business.DataSources;
    using Daldevel.RemoteDesktopManager.Properties;

    using Daldevel.RemoteDesktopManager.Forms;

    /// <summary>
    /// Manager for the trayicon
    /// </summary>
    public static class TrayiconManager
    {
        // must be an invalid folder name
        internal const string DummyItem = "~~DummyItem~~";

        /// <summary>
        /// The trayicon instance
        /// </summary>
        private static readonly NotifyIcon notifyIcon;

        /// <summary>
        /// Snapshot copied from ConnectionManager.Connections on each rebuild. AddConnections reads
        /// it at the root and again whenever a folder opens, so folders show the list as it was
        /// when the menu was last rebuilt.
        /// </summary>
        private static List<Connection> connections;
        /// <summary>
        /// Maps a trimmed, backslash-separated group path such as "Servers\Web" to its folder menu
        /// item. It is replaced on each rebuild, and both LoadTrayiconGroupMenu and AddConnections
        /// look folders up in it by that exact path.
        /// </summary>
        private static Hashtable groups;

        /// <summary>
        /// Initializes static members of the <see cref="TrayiconManager"/> class.
        /// </summary>
        static TrayiconManager()
        {
            notifyIcon = new NotifyIcon();
            // The application icon is loaded at 16x16, the size used in the notification area.
            notifyIcon.Icon = new Icon(UIManager.ApplicationIcon, 16, 16);
            notifyIcon.Text = UIManager.DefaultFormTitle;
            notifyIcon.ContextMenuStrip = new ContextMenuStrip();
            // Opening triggers a full rebuild each time the menu is shown, and Move keeps the menu
            // near the cursor.
            notifyIcon.ContextMenuStrip.Opening += cmTrayicon_Opening;
            notifyIcon.ContextMenuStrip.Move += contextMenuStrip_Move;

            UIManager.ApplyStyle(notifyIcon.ContextMenuStrip);
        }

        /// <summary>
        /// Gets or sets the custom menu list.
        /// </summary>
        /// <value>The custom menu list.</value>
        public static ToolStripMenuItem[] CustomMenus { get; set; }

        /// <summary>
        /// Gets the trayicon instance
        /// </summary>
        /// <value>The notify icon.</value>
        public static NotifyIcon NotifyIcon
        {
            get { return notifyIcon; }
        }

        /// <summary>
        /// Hide this instance.
        /// </summary>
        public static void Hide()
        {
            // Only hides the icon; the NotifyIcon object and its menu are kept.
            if (notifyIcon != null)
                notifyIcon.Visible = false;
        }

        /// <summary>
        /// Loads the Trayicon Context menu.
        /// </summary>
        /// <param name="includeConnections">
        /// Indicates if connection should be included 
        ///  (false means only the root)
        /// </param>
        public static void LoadTrayiconContextMenu(bool includeConnections)
        {
            using (new DebugStopwatch("LoadTrayiconContextMenu", false, 0))
            {
                // Re-attach the handlers without registering them twice
                NotifyIcon.DoubleClick -= Trayicon_DoubleClick;
                NotifyIcon.DoubleClick += Trayicon_DoubleClick;

                // A left single click also goes through Trayicon_MouseDown to the same toggle as a
                // double click, and both handlers are first removed so that repeated rebuilds
                // leave exactly one subscription each.
                NotifyIcon.MouseDown -= Trayicon_MouseDown;
                NotifyIcon.MouseDown += Trayicon_MouseDown;

                var cm = NotifyIcon.ContextMenuStrip;
                // SuspendLayout is paired with ResumeLayout in the finally block, so layout
                // resumes even if building the items throws partway.
                cm.SuspendLayout();

                try
                {
                    // Tags are cleared recursively before the old items are removed, which drops
                    // their references to connection, data source and similar objects.
                    Clear(cm);

                    cm.ImageList = ImageManager.SmallImageList;
                    // A fresh table is required here: LoadTrayiconGroupMenu skips any path already
                    // present, so leftover entries would point at items from the cleared menu and
                    // no new folders would be built.
                    groups = new Hashtable();

                    // Get all (local) connections (including child connections)
                    connections = new List<Connection>(ConnectionManager.Connections);

                    // Include sessions
                    if (OptionManager.Options.TrayiconIncludeSessions)
                    {
                        // Include connections
                        if (includeConnections)
                        {
                            using (var swGroup = new DebugStopwatch("LoadTrayiconContextMenu:Groups"))
                            {
                                using (var sw = new DebugStopwatch("LoadTrayiconContextMenu:Groups:LoadTrayiconGroupMenu", false, false, 1, swGroup, false))
                                {
                                    // Only connections that pass IsExcludedInTrayicon create
                                    // folders, so a group holding only excluded entries gets no
                                    // folder. Trimming the trailing backslash turns "Servers\Web\"
                                    // into "Servers\Web", the same key AddConnections later looks
                                    // up.
                                    foreach (Connection connection in connections.Where(connection => !IsExcludedInTrayicon(connection)))
                                    {
                                        var group = connection.GroupMain;
                                        if (!string.IsNullOrEmpty(group))
                                        {
                                            group = group.TrimEnd('\\');
                                            sw.Run(false);
                                            LoadTrayiconGroupMenu(@group, cm.Items);
                                            sw.Pause();
                                        }
                                    }
                                }
                            }

                            // Called with no folder, this adds only connections with an empty
                            // group directly to the root. Grouped connections are added later,
                            // when their folder opens.
                            AddConnections();

                            // The separator depends on the unfiltered snapshot count, not on how
                            // many items were actually added above.
                            if (connections.Count > 0)
                                cm.Items.Add(new ToolStripSeparator());
                        }
                    }

                    cm.Items.Add(UIResources.TrayiconRefresh, Resources.RibbonRefreshSmall, Trayicon_Refresh);
                    cm.Items.Add(new ToolStripSeparator());

                    if (OptionManager.Options.TrayiconIncludeOpenedSessions && ApplicationManager.IsRemoteDesktopManager)
                    {
                        // The cast is checked because Add(string) is declared to return a
                        // ToolStripItem; the submenu wiring only happens when it really is a menu
                        // item.
                        var mnu = cm.Items.Add(UIResources.mnuTrayiconOpenedSessions) as ToolStripMenuItem;

                        if (mnu != null)
                        {
                            mnu.DropDownOpening += mnuOpenedConnnectionDropDownOpening;
                            // The empty child gives the item a submenu arrow so DropDownOpening
                            // fires. LoadOpenedConnectionMenus then clears it and lists the
                            // sessions open at that moment.
                            mnu.DropDownItems.Add(string.Empty);
                        }

                        cm.Items.Add(new ToolStripSeparator());
                    }

                    if (OptionManager.Options.TrayiconIncludeMRU && ApplicationManager.IsRemoteDesktopManager)
                    {
                        var mnu = cm.Items.Add(UIResources.mnuTrayiconMRU) as ToolStripMenuItem;

                        if (mnu != null)
                        {
                            mnu.Image = Resources.RibbonMRUSmall;
                            mnu.DropDownOpening += mnuMRUConnnectionDropDownOpening;
                            // Same placeholder pattern: the MRU list is read when the submenu
                            // opens, not when the tray menu is built.
                            mnu.DropDownItems.Add(string.Empty);
                        }

                        cm.Items.Add(new ToolStripSeparator());
                    }

                    if (OptionManager.Options.TrayiconIncludePlayList && ApplicationManager.IsRemoteDesktopManager)
                    {
                        var mnu = cm.Items.Add(UIResources.mnuTrayiconPlayList) as ToolStripMenuItem;

                        if (mnu != null)
                        {
                            mnu.Image = Resources.RibbonPlayListSmall;
                            mnu.DropDownOpening += mnuPlayListDropDownOpening;
                            mnu.DropDownItems.Add(string.Empty);
                        }

                        cm.Items.Add(new ToolStripSeparator());
                    }

                    // Data sources are only offered when there is more than one, since the submenu
                    // exists to switch between them.
                    if (OptionManager.Options.TrayiconIncludeDataSources && ConnectionManager.DataSources.Length > 1)
                    {
                        var mnu = cm.Items.Add(UIResources.mnuTrayiconDataSources) as ToolStripMenuItem;

                        if (mnu != null)
                        {
                            mnu.DropDownOpening += mnuDataSourceDropDownOpening;
                            mnu.DropDownItems.Add(string.Empty);
                        }

                        cm.Items.Add(new ToolStripSeparator());
                    }

                    if (OptionManager.Options.TrayiconIncludeExternalTools && ApplicationToolManager.ApplicationTools.Length > 0 && ApplicationManager.IsRemoteDesktopManager)
                    {
                        var mnu = cm.Items.Add(UIResources.mnuTrayiconTools) as ToolStripMenuItem;

                        if (mnu != null)
                        {
                            mnu.DropDownOpening += mnuExternalToolsDropDownOpening;
                            mnu.DropDownItems.Add(string.Empty);
                        }

                        cm.Items.Add(new ToolStripSeparator());
                    }


                    if (OptionManager.Options.TrayiconIncludeAdhocRDP && ApplicationManager.IsRemoteDesktopManager)
                    {
						// The handler ignores its sender and always starts an ad hoc remote
						// desktop.
						cm.Items.Add(UIResources.mnuTrayiconOpenNewRemoteDesktop, null, (object aSender, EventArgs aE) => RemoteDesktopConnector.OpenRemoteDesktop());
                    }

                    if (CustomMenus != null)
                    {
                        foreach (ToolStripMenuItem item in CustomMenus)
                        {
                            // Each custom menu is mirrored by a new item with the same text, and
                            // the original is kept in Tag. The click is forwarded with
                            // PerformClick, so the original item's own handlers run while that
                            // item stays in the collection it already belongs to.
                            var cloneItem = cm.Items.Add(item.Text, null, (object aSender, EventArgs aE) => 
                            { 
                                var c = aSender as ToolStripMenuItem;
                                if (c == null) return;

                                var t = c.Tag as ToolStripMenuItem;
                                if (t == null) return;
                                t.PerformClick(); 
                            });
                            
                            cloneItem.Tag = item;
                        }
                    }

                    // quick connect
                    if (OptionManager.Options.TrayiconIncludeQuickConnect && ApplicationManager.IsRemoteDesktopManager)
                    {
                        cm.Items.Add(UIResources.mnuTrayiconQuickConnect, null, mnuQuickConnectOnClick);
                    }

                    if (OptionManager.Options.TrayiconIncludeFilter)
                    {
                        cm.Items.Add(UIResources.mnuFilter, null, mnuFilterOnClick);
                    }

                    // This separator closes the ad hoc, quick connect and custom block. A filter
                    // item alone does not add it, and it is only added in the main application
                    // mode.
                    if (OptionManager.Options.TrayiconIncludeAdhocRDP ||
                        OptionManager.Options.TrayiconIncludeQuickConnect ||
                        CustomMenus != null)
                    {
                        // Add a separator
                        if (ApplicationManager.IsRemoteDesktopManager)
                        {
                            cm.Items.Add(new ToolStripSeparator());
                        }
                    }

                    // Included maximize when minimized
                    if (OptionManager.Options.TrayiconIncludeMaximize)
                    {
                        var item = cm.Items.Add(UIResources.mnuTrayiconMaximize, null, Trayicon_Maximize);
                        // Disabled while the main form is already maximized; if FrmMain is null
                        // the item stays enabled.
                        if (UIManager.FrmMain != null)
                            item.Enabled = UIManager.FrmMain.WindowState != FormWindowState.Maximized;
                    }

                    // Included restore / minimize
                    if (OptionManager.Options.TrayiconIncludeRestore)
                    {
                        // The label follows the current state, but both labels use the same
                        // handler, which toggles between restoring and minimizing.
                        if (UIManager.IsMinimized)
                            cm.Items.Add(UIResources.mnuTrayiconRestore, null, Trayicon_DoubleClick);
                        else
                            cm.Items.Add(UIResources.mnuTrayiconMinimize, null, Trayicon_DoubleClick);
                    }

                    // Included exit 
                    cm.Items.Add(UIResources.mnuTrayiconExit, Resources.RibbonExitSmall, (object aSender, EventArgs aE) => ActionManager.ExitApplication(true));
                }
                finally
                {
                    // Runs even when building fails, so the strip is never left with its layout
                    // suspended.
                    cm.ResumeLayout(true);
                }
            }
        }

        /// <summary>
        /// Works depth-first: it clears the item's own Tag, then recurses into drop-down children.
        /// Separators and other non-menu items only have their own Tag cleared, and null input is
        /// ignored.
        /// </summary>
        internal static void ClearToolStripItemTag(ToolStripItem toolStripItem)
        {
            if (toolStripItem == null)
                return;

            toolStripItem.Tag = null;

            var item = toolStripItem as ToolStripMenuItem;
            if (item == null)
                return;

            foreach (ToolStripItem childItem in item.DropDownItems)
                ClearToolStripItemTag(childItem);
        }

        /// <summary>
        /// A single "&amp;" marks a mnemonic in menu text, so it is doubled to show literally; for
        /// example "R&amp;D" becomes "R&amp;&amp;D" and displays as "R&amp;D". Null or empty text
        /// is returned as is.
        /// </summary>
        internal static string FixAmpersand(string text)
        {
            return string.IsNullOrEmpty(text) ? text : text.Replace("&", "&&");
        }

        /// <summary>
        /// The DummyItem string in Tag is the marker GroupMenuDropDownOpening looks for to tell
        /// whether a folder has not been filled yet.
        /// </summary>
        internal static ToolStripItem NewDummyItem()
        {
            return new ToolStripMenuItem(string.Empty) { Tag = DummyItem };
        }

        /// <summary>
        /// With item null it fills the root of the tray menu. Otherwise it fills the given folder
        /// with the connections whose group path equals that folder's path.
        /// </summary>
        private static void AddConnections(ToolStripMenuItem item = null)
        {
            using (var ss = new DebugStopwatch("LoadTrayiconContextMenu:Connections"))
            {
                var groupLevel = string.Empty;

                // Rebuilds the folder's path by walking up the OwnerItem chain and prepending each
                // Text. For a "Web" folder under "Servers", this gives "Web\" and then
                // "Servers\Web\", which is trimmed to "Servers\Web". For the root, the loop does
                // not run and the path stays empty.
                for (var toolStripMenuItem = item; toolStripMenuItem != null; toolStripMenuItem = toolStripMenuItem.OwnerItem as ToolStripMenuItem)
                    groupLevel = toolStripMenuItem.Text + @"\" + groupLevel;  
                groupLevel = groupLevel.TrimEnd('\\');

                // New items are grouped by the parent that will hold them, so each parent gets one
                // AddRange. Keys are notifyIcon for the root, a folder item, or a connection item
                // that holds child connections.
                var children = new Dictionary<object, List<ToolStripItem>>();

                foreach (Connection connection in connections)
                {
                    if (IsExcludedInTrayicon(connection))
                        continue;

                    // Add connection's item
                    var connectionItem = new ToolStripMenuItem(FixAmpersand(connection.NameFormatted))
                    {
                        Tag = connection
                    };

                    connectionItem.Click += MenuItemOnClick;
                    connectionItem.MouseDown += MenuItemOnMouseDown;

                    if (OpenedConnectionManager.IsOpened(connection))
                        connectionItem.Image = Resources.StatusConnectedSmall;
                    else
                        connectionItem.Image = connection.SmallImage;

                    var group = connection.GroupMain;
                    
                    if (string.IsNullOrEmpty(group)) // only connections at the root
                    {
                        // When filling a folder, root-level connections are skipped, because they
                        // were already added at the root.
                        if (item != null)
                            continue;

                        if (!children.ContainsKey(notifyIcon))
                            children.Add(notifyIcon, new List<ToolStripItem>());

                        children[notifyIcon].Add(connectionItem);
                    }
                    else
                    {
                        group = group.TrimEnd('\\');

                        // Needs an exact path match, so connections in deeper subfolders wait
                        // until their own folder is opened.
                        if (groupLevel != group)
                            continue;

                        // If no folder is registered for this path, the connection is not shown.
                        var groupItem = groups[group] as ToolStripMenuItem;
                        if (groupItem == null)
                            continue;

                        if (!children.ContainsKey(groupItem))
                            children.Add(groupItem, new List<ToolStripItem>());

                        children[groupItem].Add(connectionItem);
                    }

                    // Child connections become a submenu of their parent's item. A parent that was
                    // excluded has already been skipped, so its children are not shown either.
                    foreach (Connection connectionEx in connection.Children)
                    {
                        if (IsExcludedInTrayicon(connectionEx))
                            continue;
                        // Add connection's item
                        var connectionExItem = new ToolStripMenuItem(FixAmpersand(connectionEx.NameFormatted))
                        {
                            Tag = connectionEx
                        };

                        connectionExItem.Click += MenuItemOnClick;
                        connectionExItem.MouseDown += MenuItemOnMouseDown;

                        if (OpenedConnectionManager.IsOpened(connectionEx))
                            connectionExItem.Image = Resources.StatusConnectedSmall;
                        else
                            connectionExItem.Image = connectionEx.SmallImage;

                        // The parent becomes a key only once a visible child exists, so parents
                        // without shown children stay plain clickable items.
                        if (!children.ContainsKey(connectionItem))
                            children.Add(connectionItem, new List<ToolStripItem>());

                        children[connectionItem].Add(connectionExItem);
                    }
                }

                // add all connection and group at the right place
                children.ForEach(kv =>
                {
                    // Folder and connection keys are menu items and receive drop-down entries. The
                    // notifyIcon key stands for the top level of the tray menu.
                    var groupItem = kv.Key as ToolStripMenuItem;
                    if (groupItem != null)
                        groupItem.DropDownItems.AddRange(kv.Value.ToArray());
                    else if (kv.Key is NotifyIcon)
                        notifyIcon.ContextMenuStrip.Items.AddRange(kv.Value.ToArray());
                });
            }
        }

        private static void Clear(ContextMenuStrip contextMenuStrip)
        {
            foreach (ToolStripItem item in contextMenuStrip.Items)
                ClearToolStripItemTag(item);

            contextMenuStrip.Items.Clear();
        }

        /// <summary>
        /// Clears tags and removes the submenu entries, but the item itself stays in its owner so
        /// it can be refilled.
        /// </summary>
        private static void Clear(ToolStripItem toolStripItem)
        {
            if (toolStripItem == null)
                return;

            ClearToolStripItemTag(toolStripItem);

            var item = toolStripItem as ToolStripMenuItem;
            if (item != null)
                item.DropDownItems.Clear();
        }

        /// <summary>
        /// Toggles the main window: it restores when minimized, otherwise it minimizes.
        /// </summary>
        private static void DoubleClick()
        {
            try
            {
                // Pending window messages are processed before the minimized state is read.
                Application.DoEvents();

                if (UIManager.IsMinimized)
                {
                    // If the first restore reports failure, nothing more is tried.
                    if (!UIManager.RestoreApplication(UIManager.FrmMain, false))
                        return;

                    // Retry once when the main form is still not visible
                    if (!UIManager.FrmMain.Visible)
                        UIManager.RestoreApplication(UIManager.FrmMain, false);
                }
                else
                    UIManager.MinimizeApplication(UIManager.FrmMain, false);
            }
            catch (Exception e)
            {
                // Errors are logged here so they do not propagate out of the tray event handlers.
                LogManager.LogDebugError(e);
            }
        }

        /// <summary>
        /// A folder is filled at most once per rebuild. The placeholder was added first and
        /// subfolders were appended after it when the tree was built, so after it is removed the
        /// connections follow the subfolders.
        /// </summary>
        private static void GroupMenuDropDownOpening(object sender, EventArgs e)
        {
            var m = sender as ToolStripMenuItem;
            if (m == null) return;

            // There is nothing left to add, dummy item has been removed previously
            if (m.DropDownItems.Count == 0) return;

            // Connections already added
            if (m.DropDownItems[0].Tag == null || 
                m.DropDownItems[0].Tag.ToString() != DummyItem) return;

            // Remove dummy menu item
            m.DropDownItems.RemoveAt(0);
	
            // Add all connections
            AddConnections(m);

        } 

        /// <summary>
        /// Folder items carry their full group path as a string Tag. A right click clears the
        /// filter so the group can be shown, selects it among the sessions in the main form, and
        /// opens the main connection menu at the cursor. Other buttons do nothing here.
        /// </summary>
        internal static void GroupMenuItemOnMouseDown(object sender, MouseEventArgs args)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null)
                return;

            // groups don't have a connection object inside
            var groupname = item.Tag as string;
            if (!string.IsNullOrEmpty(groupname))
            {
                // Only on right click
                if (args.Button == MouseButtons.Right)
                {
                    UIManager.Filter = string.Empty;
                    UIManager.FrmMain.SelectGroup(groupname, ConnectionRootType.Sessions);

                    UIManager.FrmMain.ConnectionContextMenu.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
                }
            }
        }

        /// <summary>
        /// The checks run in order, and the first match excludes: the entry is not flagged for the
        /// tray, it is a group, it is a credential while credentials are hidden, or favorites-only
        /// is on and it is not a favorite.
        /// </summary>
        private static bool IsExcludedInTrayicon(Connection connection)
        {
            if (!connection.ShowInTrayIcon)
                return true;

            // Exclude groups
            if (connection.ConnectionType == ConnectionType.Group)
                return true;

            // Exclude credential entries unless enabled
            if (!OptionManager.Options.ShowCredentialInTrayIcon && connection.ConnectionType == ConnectionType.Credential)
                return true;

            if (OptionManager.Options.ShowOnlyFavoriteInTrayIcon)
            {
                if (!FavoriteManager.IsFavorite(connection))
                    return true;
            }
         
            return false;
        }

        /// <summary>
        /// Lists every data source. The active one, compared with ==, is checked and bold without
        /// an image, and the others show their image. Clicking an entry makes the data source held
        /// in its Tag the active one.
        /// </summary>
        private static void LoadDataSourceMenus(ToolStripMenuItem rootItem)
        {
            if (rootItem == null)
                return;

            Clear(rootItem);

            foreach (var dataSource in ConnectionManager.DataSources)
            {
                var item = new ToolStripMenuItem(FixAmpersand(dataSource.Name), null, (object sender, EventArgs e) =>
                {
                    var menu = sender as ToolStripMenuItem;
                    try
                    {
                        if (menu != null && menu.Tag is BaseConnectionDataSource)
                        {
                            var ds = menu.Tag as BaseConnectionDataSource;
                            ConnectionManager.DataSource = ds;
                        }
                    }
                    catch { }
                });

                item.Tag = dataSource;
                // The check mark reflects the data source that is active when the submenu opens,
                // because the list is rebuilt on each opening.
                item.Checked = dataSource == ConnectionManager.DataSource;

                if (!item.Checked)
                    item.Image = dataSource.ImageSmall;
                else
                    item.Font = new Font(item.Font, FontStyle.Bold);

                rootItem.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Each MRU entry carries its Connection in Tag, so the shared MenuItemOnClick opens it.
        /// The IsExcludedInTrayicon rules and the open-state image are not applied to these
        /// entries.
        /// </summary>
        private static void LoadMRUConnectionMenus(ToolStripMenuItem rootItem)
        {
            if (rootItem == null)
                return;

            Clear(rootItem);

            foreach (MRUConnectionDetail connectionDetail in MRUConnectionManager.MRU)
            {
                var item = new ToolStripMenuItem(FixAmpersand(connectionDetail.Connection.NameFormatted), null, MenuItemOnClick)
                {
                    Tag = connectionDetail.Connection,
                    Image = connectionDetail.Connection.SmallImage
                };
                 
                rootItem.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Entries are built from the sessions open when the submenu opens. Clicking one calls
        /// Focus on the OpenedConnection held in Tag.
        /// </summary>
        private static void LoadOpenedConnectionMenus(ToolStripMenuItem rootItem)
        {
            if (rootItem == null)
                return;

            Clear(rootItem);

            var openedConnections = OpenedConnectionManager.OpenedConnections;
            foreach (OpenedConnection openedConnection in openedConnections)
            {
                var item = new ToolStripMenuItem(FixAmpersand(openedConnection.Title), null, (object sender, EventArgs e) =>
                {
                    var menu = sender as ToolStripMenuItem;
                    try
                    {
                        if (menu != null && menu.Tag is OpenedConnection)
                        {
                            var oconnection = menu.Tag as OpenedConnection;
                            oconnection.Focus();
                        }
                    }
                    catch {}
                })
                {
                    Image = openedConnection.Image,
                    Tag = openedConnection
                };

                rootItem.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Clicking an entry runs the play list in its Tag through ExecutePlayList with the flags
        /// false and true, and any exception is logged silently.
        /// </summary>
        private static void LoadPlayListMenus(ToolStripMenuItem rootItem)
        {
            if (rootItem == null)
                return;

            Clear(rootItem);

            var playlists = PlayListManager.GetPlayLists();
            foreach (var playlist in playlists)
            {
                var item = new ToolStripMenuItem(FixAmpersand(playlist.Name), null, (object sender, EventArgs e) =>
                {
                    var menu = sender as ToolStripMenuItem;
                    try
                    {
                        if (menu != null && menu.Tag is ConnectionPlayList)
                        {
                            var p = menu.Tag as ConnectionPlayList;
                            PlayListManager.ExecutePlayList(p, false, true);
                        }
                    }
                    catch (Exception ex) { LogManager.LogSilentError(ex, true); }
                });

                item.Tag = playlist;
                item.Image = Resources.RibbonPlayListSmall;

                rootItem.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Lists every application tool with its own image, and clicking an entry calls Execute on
        /// the tool held in Tag.
        /// </summary>
        private static void LoadToolMenus(ToolStripMenuItem rootItem)
        {
            if (rootItem == null)
                return;

            Clear(rootItem);

            foreach (BaseApplicationTool tool in ApplicationToolManager.ApplicationTools)
            {
                var item = new ToolStripMenuItem(FixAmpersand(tool.Name), null, (object sender, EventArgs e) =>
                {
                    var menu = sender as ToolStripMenuItem;
                    try
                    {
                        if (menu != null && menu.Tag is BaseApplicationTool)
                        {
                            var t = menu.Tag as BaseApplicationTool;
                            t.Execute();
                        }
                    }
                    catch { }
                });

                item.Tag = tool;
                item.Image = tool.SmallImage;

                rootItem.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Creates any missing folders along a path. For "Servers\Web" with an empty table, it
        /// creates "Servers", queues it under items and registers it, then creates "Web", queues it
        /// under the Servers drop-down and registers it as "Servers\Web". Segments already
        /// registered are reused as parents. Text shows only the last segment, while Tag holds the
        /// full path.
        /// </summary>
        private static void LoadTrayiconGroupMenu(string groupName, ToolStripItemCollection items)
        {
            // Already done
            if (groups.ContainsKey(groupName))
                return;

            var groupNameParent = groupName.Split('\\');

            string subgroupName = null;
            ToolStripMenuItem subgroup = null;
            // New folders are queued by the collection that will hold them and added in one batch
            // at the end.
            var children = new Dictionary<ToolStripItemCollection, List<ToolStripItem>>();
            foreach (var group in groupNameParent)
            {
                // Add parent before
                if (!string.IsNullOrEmpty(subgroupName))
                    subgroupName += "\\" + group;
                else
                    subgroupName = group;

                var existItem = groups[subgroupName] as ToolStripMenuItem;
                if (existItem == null)
                {
                    var item = new ToolStripMenuItem(FixAmpersand(group));

                    item.MouseDown += GroupMenuItemOnMouseDown;
                    item.DropDownOpening += GroupMenuDropDownOpening;

                    item.Tag = subgroupName;
                    // Every new folder gets the placeholder before any subfolder is appended, so
                    // the placeholder stays at index 0, where GroupMenuDropDownOpening checks for
                    // it.
                    item.DropDownItems.Add(NewDummyItem());

                    if (subgroup == null)
                    {
                        if(!children.ContainsKey(items))
                            children.Add(items, new List<ToolStripItem>());
                        children[items].Add(item);
                    }
                    else
                    {
                        if (!children.ContainsKey(subgroup.DropDownItems))
                            children.Add(subgroup.DropDownItems, new List<ToolStripItem>());
                        children[subgroup.DropDownItems].Add(item);
                    }

                    groups.Add(subgroupName, item);
                    subgroup = item;
                }
                else
                    subgroup = existItem;
            }

            // Each collection receives all its new folders in a single AddRange, in the order they
            // were created.
            children.ForEach(kv => kv.Key.AddRange(kv.Value.ToArray()));
        }

        /// <summary>
        /// Opens the connection held in Tag. The visibility state is captured first, and the main
        /// form is restored beforehand only if it was hidden or minimized and the connection opens
        /// embedded in a supporting type, is a credential type, or the always-restore option is
        /// set. The connection is then selected in the main form.
        /// </summary>
        private static void MenuItemOnClick(object sender, EventArgs args)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null)
                return;

            var connection = item.Tag as Connection;
            if (connection == null)
                return;

            var wasMinimized = !UIManager.FrmMain.Visible || UIManager.FrmMain.WindowState == FormWindowState.Minimized;
            var closeForEmbedded = connection.OpenEmbedded && ConnectionTypeManager.SupportEmbedded(connection.ConnectionType, connection.ConnectionSubType, connection.SubMode);
            var closeForCredential = ConnectionManager.IsCredentialType(connection, true);
            // Restore
            if ((closeForEmbedded || closeForCredential) || OptionManager.Options.AlwaysRestoreWhenOpeningExternal)
            {
                if (wasMinimized)
                    UIManager.RestoreApplication(UIManager.FrmMain, false);
            }

            ActionManager.OpenConnection(connection, OpenConnectionMode.Default);

            // AfterConnectionOpened
            (UIManager.FrmMain as IConnectionSource).SelectConnection(connection);
        }

        /// <summary>
        /// A right click on a connection clears the filter, selects the connection in the main form
        /// and shows its connection menu at the cursor position.
        /// </summary>
        private static void MenuItemOnMouseDown(object sender, MouseEventArgs args)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null)
                return;

            var connection = item.Tag as Connection;
            if (connection == null)
                return;

            // Only on right click
            if (args.Button == MouseButtons.Right)
            {
                UIManager.Filter = string.Empty;

                (UIManager.FrmMain as IConnectionSource).SelectConnection(connection);

                UIManager.FrmMain.ConnectionContextMenu.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
            }
        }

        private static void Trayicon_DoubleClick(object sender, EventArgs e)
        {
            DoubleClick();
        }

        private static void Trayicon_Maximize(object sender, EventArgs e)
        {
            UIManager.RestoreApplication(UIManager.FrmMain, true);
        }

        private static void Trayicon_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                DoubleClick();
        }

        private static void Trayicon_Refresh(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// If the lock is not released, the menu is cancelled and not shown. Otherwise it is fully
        /// rebuilt, including connections, on every opening.
        /// </summary>
        private static void cmTrayicon_Opening(object sender, CancelEventArgs e)
        {
            if (!LockManager.EnsureUnlocked())
            {
                e.Cancel = true;
                return;
            }

            LoadTrayiconContextMenu(true);
        }

        /// <summary>
        /// Pulls the menu back to the cursor when it lands at a negative coordinate. For example,
        /// with the cursor at (1200, 900) and the menu's Left at -50, Left becomes 1200, and Top
        /// changes only if it is also negative.
        /// </summary>
        private static void contextMenuStrip_Move(object sender, EventArgs e)
        {
            if (OptionManager.Options.DisableSmartTrayIconPosition)
                return;

            var pt = Cursor.Position;
            if (pt.X > 0 && notifyIcon.ContextMenuStrip.Left < 0)
                notifyIcon.ContextMenuStrip.Left = pt.X;
            if (pt.Y > 0 && notifyIcon.ContextMenuStrip.Top < 0)
                notifyIcon.ContextMenuStrip.Top = pt.Y;
        }

        private static void mnuDataSourceDropDownOpening(object sender, EventArgs e)
        {
            LoadDataSourceMenus(sender as ToolStripMenuItem);
        }

        private static void mnuExternalToolsDropDownOpening(object sender, EventArgs e)
        {
            LoadToolMenus(sender as ToolStripMenuItem);
        }

        private static void mnuFilterOnClick(object sender, EventArgs args)
        {
            UIManager.ShowFilterPrompt(true);
        }

        private static void mnuMRUConnnectionDropDownOpening(object sender, EventArgs args)
        {
            LoadMRUConnectionMenus(sender as ToolStripMenuItem);
        }

        private static void mnuOpenedConnnectionDropDownOpening(object sender, EventArgs args)
        {
            LoadOpenedConnectionMenus(sender as ToolStripMenuItem);
        }

        private static void mnuPlayListDropDownOpening(object sender, EventArgs args)
        {
            LoadPlayListMenus(sender as ToolStripMenuItem);
        }

        private static void mnuQuickConnectOnClick(object sender, EventArgs args)
        {
            ActionManager.ShowQuickConnect();
        }
    }
}
