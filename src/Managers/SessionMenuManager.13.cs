/*
 * Sets up and handles part of the session menu bar: the View drop-down, the Actions drop-down, the
 * jump-group submenus, and the Add, favorites and batch-edit commands. InitViewMenus gives each
 * View item its images, name, text and click handler, then fills MnuView in display order. The
 * drop-down handlers clear and rebuild their lists each time they open, so the items always match
 * the current selection and the current template list. Click handlers act on the selection exposed
 * by Source and hand the work to the manager classes. Several commands stop early unless
 * RegistrationManager.ValidateEnterprise returns true. Commands that save many entries wrap the
 * saves in BeginBatch and EndBatch on ConnectionManager.DataSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Managers
{    
#region Session Menu
    public partial class SessionMenuManager
    {
        #region Session Menu - Attached Events

        /// <summary>
        /// Configures every View menu item once and then builds the View drop-down. Each block
        /// attaches its Click handler with +=, so running this method a second time would attach a
        /// second handler and fire each command twice per click.
        /// </summary>
        private void InitViewMenus()
        {
            #region MnuView
            MnuView.Name = "MnuView";
            MnuView.Text = UIResources.mnuView;

            #region MnuViewDetails
            // Image and LargeImage are set to the same bitmaps as RibbonSmallImage and
            // RibbonLargeImage, so the item shows the same picture in the classic menu and in the
            // ribbon.
            MnuViewDetails.Image = Properties.Resources.RibbonDetailsSmall;
            MnuViewDetails.LargeImage = Properties.Resources.RibbonDetailsLarge;
            MnuViewDetails.RibbonSmallImage = Properties.Resources.RibbonDetailsSmall;
            MnuViewDetails.RibbonLargeImage = Properties.Resources.RibbonDetailsLarge;
            MnuViewDetails.Name = "MnuViewDetails";
            MnuViewDetails.Click += new EventHandler(MnuViewDetails_Click);
            MnuViewDetails.Text = UIResources.mnuViewDetails;
            #endregion

            #region MnuViewContact
            MnuViewContact.Image = Properties.Resources.RibbonContactSmall;
            MnuViewContact.LargeImage = Properties.Resources.RibbonContactLarge;
            MnuViewContact.RibbonSmallImage = Properties.Resources.RibbonContactSmall;
            MnuViewContact.RibbonLargeImage = Properties.Resources.RibbonContactLarge;
            // Only a few items, such as Contact, Session Log and Select in Navigation Pane, also
            // get a DashboardLargeImage; the others leave it unset.
            MnuViewContact.DashboardLargeImage = Properties.Resources.DashboardContactLarge;
            MnuViewContact.Name = "MnuViewContact";
            MnuViewContact.Click += new EventHandler(MnuViewContact_Click);
            MnuViewContact.Text = UIResources.mnuViewContact;
            #endregion

            #region MnuViewTodo
            MnuViewTodo.Image = Properties.Resources.RibbonTodoSmall;
            MnuViewTodo.LargeImage = Properties.Resources.RibbonTodoLarge;
            MnuViewTodo.RibbonSmallImage = Properties.Resources.RibbonTodoSmall;
            MnuViewTodo.RibbonLargeImage = Properties.Resources.RibbonTodoLarge;
            MnuViewTodo.Name = "MnuViewTodo";
            MnuViewTodo.Click += new EventHandler(MnuViewTodo_Click);
            MnuViewTodo.Text = UIResources.mnuViewTodo;
            #endregion

            #region MnuViewTerminalServer
            MnuViewTerminalServer.Image = Properties.Resources.RibbonTerminalServicesSmall;
            MnuViewTerminalServer.LargeImage = Properties.Resources.RibbonTerminalServicesLarge;
            MnuViewTerminalServer.RibbonSmallImage = Properties.Resources.RibbonTerminalServicesSmall;
            MnuViewTerminalServer.RibbonLargeImage = Properties.Resources.RibbonTerminalServicesLarge;
            MnuViewTerminalServer.Name = "MnuViewTerminalServer";
            MnuViewTerminalServer.Click += new EventHandler(MnuViewTerminalServer_Click);
            MnuViewTerminalServer.Text = UIResources.mnuViewTerminalServer;
            #endregion

            #region MnuViewHyperVServer
            MnuViewHyperVServer.Image = Properties.Resources.RibbonHyperVSmall;
            MnuViewHyperVServer.LargeImage = Properties.Resources.RibbonHyperVLarge;
            MnuViewHyperVServer.RibbonSmallImage = Properties.Resources.RibbonHyperVSmall;
            MnuViewHyperVServer.RibbonLargeImage = Properties.Resources.RibbonHyperVLarge;
            MnuViewHyperVServer.Name = "MnuViewHyperVServer";
            MnuViewHyperVServer.Click += new EventHandler(MnuViewHyperVServer_Click);
            MnuViewHyperVServer.Text = UIResources.mnuViewHyperVServer;
            #endregion

            #region MnuViewXenServer
            MnuViewXenServer.Image = Properties.Resources.RibbonXenServerSmall;
            MnuViewXenServer.LargeImage = Properties.Resources.RibbonXenServerLarge;
            MnuViewXenServer.RibbonSmallImage = Properties.Resources.RibbonXenServerSmall;
            MnuViewXenServer.RibbonLargeImage = Properties.Resources.RibbonXenServerLarge;
            MnuViewXenServer.Name = "MnuViewXenServer";
            MnuViewXenServer.Click += new EventHandler(MnuViewXenServer_Click);
            MnuViewXenServer.Text = UIResources.mnuViewXenServer;
            #endregion

            #region || MnuViewVMwareHostSystem ||
            MnuViewVMwareHostSystem.Image = Properties.Resources.RibbonVMWareSmall;
            MnuViewVMwareHostSystem.LargeImage = Properties.Resources.RibbonVMWareLarge;
            MnuViewVMwareHostSystem.RibbonSmallImage = Properties.Resources.RibbonVMWareSmall;
            MnuViewVMwareHostSystem.RibbonLargeImage = Properties.Resources.RibbonVMWareLarge;
            MnuViewVMwareHostSystem.Name = "MnuViewVMwareHostSystem";
            MnuViewVMwareHostSystem.Click += new EventHandler(MnuViewVMwareHostSystem_Click);
            MnuViewVMwareHostSystem.Text = UIResources.mnuViewVMwareHostSystem;
            #endregion 

            #region MnuViewPasswordHistory
            MnuViewPasswordHistory.Image = Properties.Resources.RibbonPasswordHistorySmall;
            MnuViewPasswordHistory.LargeImage = Properties.Resources.RibbonPasswordHistoryLarge;
            MnuViewPasswordHistory.RibbonSmallImage = Properties.Resources.RibbonPasswordHistorySmall;
            MnuViewPasswordHistory.RibbonLargeImage = Properties.Resources.RibbonPasswordHistoryLarge;
            MnuViewPasswordHistory.Name = "MnuViewPasswordHistory";
            MnuViewPasswordHistory.Click += new EventHandler(MnuViewPasswordHistory_Click);
            MnuViewPasswordHistory.Text = UIResources.mnuViewPasswordHistory;
            #endregion

            #region MnuViewConnectionHistory
            MnuViewConnectionHistory.Image = Properties.Resources.RibbonEntryHistorySmall;
            MnuViewConnectionHistory.LargeImage = Properties.Resources.RibbonEntryHistoryLarge;
            MnuViewConnectionHistory.RibbonSmallImage = Properties.Resources.RibbonEntryHistorySmall;
            MnuViewConnectionHistory.RibbonLargeImage = Properties.Resources.RibbonEntryHistoryLarge;
            MnuViewConnectionHistory.Name = "MnuViewConnectionHistory";
            MnuViewConnectionHistory.Text = UIResources.mnuViewConnectionHistory;
            // Here the Click handler is attached after Text is set, unlike the other blocks; the
            // order makes no difference to how the item behaves.
            MnuViewConnectionHistory.Click += new EventHandler(MnuViewConnectionHistoryClick);
            #endregion

            #region MnuViewInformation
            MnuViewInformation.Image = Properties.Resources.RibbonInformationSmall;
            MnuViewInformation.LargeImage = Properties.Resources.RibbonInformationLarge;
            MnuViewInformation.RibbonSmallImage = Properties.Resources.RibbonInformationSmall;
            MnuViewInformation.RibbonLargeImage = Properties.Resources.RibbonInformationLarge;
            MnuViewInformation.Name = "MnuViewInformation";
            MnuViewInformation.Click += new EventHandler(MnuViewInformation_Click);
            MnuViewInformation.Text = UIResources.mnuViewInformation;
            #endregion

            #region MnuViewAttachments
            MnuViewAttachments.Image = Properties.Resources.RibbonAttachmentSmall;
            MnuViewAttachments.LargeImage = Properties.Resources.RibbonAttachmentLarge;
            MnuViewAttachments.RibbonSmallImage = Properties.Resources.RibbonAttachmentSmall;
            MnuViewAttachments.RibbonLargeImage = Properties.Resources.RibbonAttachmentLarge;
            MnuViewAttachments.Name = "MnuViewAttachments";
            MnuViewAttachments.Click += new EventHandler(MnuViewAttachments_Click);
            MnuViewAttachments.Text = UIResources.mnuViewAttachments;
            #endregion

            #region MnuViewSessionLog
            MnuViewSessionLog.Image = Properties.Resources.RibbonSharedLogSmall;
            MnuViewSessionLog.LargeImage = Properties.Resources.RibbonSharedLogLarge;
            MnuViewSessionLog.RibbonSmallImage = Properties.Resources.RibbonSharedLogSmall;
            MnuViewSessionLog.RibbonLargeImage = Properties.Resources.RibbonSharedLogLarge;
            MnuViewSessionLog.DashboardLargeImage = Properties.Resources.DashboardLogLarge;
            MnuViewSessionLog.Name = "MnuViewSessionLog";
            MnuViewSessionLog.Click += new EventHandler(MnuViewSessionLogClick);
            MnuViewSessionLog.Text = UIResources.mnuViewSessionLog;
            #endregion

            #region Selected in Navigation
            // MnuSelectInNavigationPane and MnuOpenPlayListEmbedded are set up here, but they are
            // not in the View drop-down list built at the end of this method.
            MnuSelectInNavigationPane.Image = Properties.Resources.RibbonNavigationSmall;
            MnuSelectInNavigationPane.LargeImage = Properties.Resources.RibbonNavigationLarge;
            MnuSelectInNavigationPane.RibbonSmallImage = Properties.Resources.RibbonNavigationSmall;
            MnuSelectInNavigationPane.RibbonLargeImage = Properties.Resources.RibbonNavigationLarge;
            MnuSelectInNavigationPane.DashboardLargeImage = Properties.Resources.DashboardNavigationLarge;
            MnuSelectInNavigationPane.Name = "MnuSelectInNavigationPane";
            MnuSelectInNavigationPane.Click += new EventHandler(MnuSelectInNavigationPaneClick);
            MnuSelectInNavigationPane.Text = UIResources.butSelectInNavigationPane;
            #endregion

            #region MnuOpenPlayListEmbedded
            MnuOpenPlayListEmbedded.Image = Properties.Resources.EmbeddedSmall;
            MnuOpenPlayListEmbedded.LargeImage = Properties.Resources.EmbeddedLarge;
            MnuOpenPlayListEmbedded.DashboardLargeImage = Properties.Resources.DashboardConnectEmbeddedLarge;
            MnuOpenPlayListEmbedded.Name = "MnuOpenPlayListEmbedded";
            MnuOpenPlayListEmbedded.Click += new EventHandler(MnuOpenPlayListEmbeddedClick);
            MnuOpenPlayListEmbedded.Text = UIResources.butOpenEmbedded;
            #endregion

            // The display order comes from this array, not from the order of the setup blocks
            // above. For example, Information comes right after Details. SepViewConsole splits the
            // entry views from the server console views (Hyper-V, Terminal Server, VMware, Xen).
            MnuView.DropDownItems.AddRange(new ToolStripItem[]
                    {
                        MnuViewDetails,
                        MnuViewInformation,
                        MnuViewContact,
                        MnuViewAttachments,
                        MnuViewSessionLog,
                        MnuViewPasswordHistory,
                        MnuViewConnectionHistory,
                        MnuViewTodo,
                        SepViewConsole,
                        MnuViewHyperVServer,
                        MnuViewTerminalServer,
                        MnuViewVMwareHostSystem,
                        MnuViewXenServer
                    });
            #endregion
        }

        #endregion

        #region Mnu Actions attached events

        /// <summary>
        /// Makes sure there is a nested submenu for every level of a backslash-separated group path
        /// under items. Each level's full path is the key in jumpMenuGroups, and the method returns
        /// at once if the full path is already known. For "A\B\C", the loop looks up "A", then
        /// "A\B", then "A\B\C". It reuses any level already registered and creates only the levels
        /// that are missing.
        /// </summary>
        private void LoadJumpGroupMenu(string groupName, ToolStripItemCollection items)
        {
            if (jumpMenuGroups.ContainsKey(groupName)) { return; }
            
            // The path is split on the backslash. An empty groupName gives one empty segment, so
            // the loop still runs once, with ctl as the empty string.
            string[] split       = groupName.Split('\\');
            // ctl grows segment by segment into the path so far, and ctlMenu holds the menu item
            // for the previous level; null means the new item belongs directly in items.
            string ctl           = string.Empty;
            ToolStripMenuItem ctlMenu  = null;
            // New items are gathered per parent collection and added at the end, with one AddRange
            // call for each collection.
            Dictionary<ToolStripItemCollection, List<ToolStripItem>> items2Add = new Dictionary<ToolStripItemCollection, List<ToolStripItem>>();

            foreach (string name in split)
            {
                // This adds the separator only between segments. The first segment becomes ctl on
                // its own, so keys never start with a backslash.
                if (!string.IsNullOrEmpty(ctl))
                {
                    ctl = ctl + "\\" + name;
                }
                else
                {
                    ctl = name;
                }

                // When the lookup gives no menu item for this path prefix, a new submenu item is
                // built and registered. Otherwise the existing item becomes the parent for the
                // next level.
                ToolStripMenuItem grpItem = jumpMenuGroups[ctl] as ToolStripMenuItem;
                if (grpItem == null)
                {
                    //note that '&' is significant in groups including menu item
                    ToolStripMenuItem itm = new ToolStripMenuItem(TrayiconManager.FixAmpersand(name));
                    // The Tag keeps the full path, such as "A\B", so the MouseDown and
                    // DropDownOpening handlers can tell which group was used. The dummy child
                    // gives the item a drop-down arrow before its real contents exist.
                    itm.MouseDown += TrayiconManager.GroupMenuItemOnMouseDown;
                    itm.DropDownOpening += GroupMenuDropDownOpening;
                    itm.Tag = ctl;
                    itm.DropDownItems.Add(TrayiconManager.NewDummyItem());

                    // A top-level item goes under the collection the caller passed in. A deeper
                    // item goes under the previous level's DropDownItems, which may belong to an
                    // item created earlier in this same call.
                    if (ctlMenu == null)
                    {
                        if (!items2Add.ContainsKey(items))
                        {
                            items2Add.Add(items, new List<ToolStripItem>());
                        }
                        items2Add[items].Add(itm);
                    }
                    else
                    {
                        if (!items2Add.ContainsKey(ctlMenu.DropDownItems))
                        {
                            items2Add.Add(ctlMenu.DropDownItems, new List<ToolStripItem>());
                        }
                        items2Add[ctlMenu.DropDownItems].Add(itm);
                    }
                    // Registering at once lets later segments, and later calls, find this level
                    // instead of creating a duplicate.
                    jumpMenuGroups.Add(ctl, itm);
                    ctlMenu = itm;
                }
                else
                {
                    ctlMenu = grpItem;
                }
            }

            // Items created in this call are attached to their parents only here. Each collection
            // gets its new items in the order the loop created them.
            items2Add.ForEach(kv => kv.Key.AddRange(kv.Value.ToArray()));
        }

        /// <summary>
        /// Logs off every open RDP session among the selected entries, after the enterprise check
        /// and an optional confirmation.
        /// </summary>
        private void LogOff()
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            ConnectionWatcher[] rdpSessions = OpenedConnectionManager.GetOpenedConnectionsFromConnections(Source.CurrentConnections, ConnectionType.RDPConfigured);

            // No dialog appears when none of the selected entries has an open RDP session.
            if (rdpSessions.Length == 0) { return; }

            // The prompt names the user of the first session when there is one session. With
            // several, it gives the count instead; for example, three open sessions produce the
            // LogOffFromXSessions text with 3. Any answer other than Yes cancels the log-off for
            // all of them.
            if (!OptionManager.Options.DisableLogoffConfirmationMessage)
            {
                string message = string.Format(MsgResources.LogOffX, rdpSessions[0].ConnectionResult.Connection.UserName);

                if (rdpSessions.Length > 1)
                {
                    message = string.Format(MsgResources.LogOffFromXSessions, rdpSessions.Length);
                }

                DialogResult question = UIManager.ShowYesNoQuestionMessage(message, MessageBoxDefaultButton.Button1);
                if (question != DialogResult.Yes) { return; }
            }

            // Each log-off goes to ThreadManager.LogOffSession, one call per session. This method
            // does not wait for the sessions to close.
            foreach (ConnectionWatcher rdpSession in rdpSessions)
            {
                Connection connection = rdpSession.ConnectionResult.Connection;
                ThreadManager.LogOffSession(connection);
            }
        }

        /// <summary>
        /// Rebuilds the Actions drop-down each time it opens, from the actions of the current
        /// entry's connection type and subtype. Session actions are always listed. Opened-process
        /// actions are added only when the entry has a running watched process.
        /// </summary>
        private void MnuActionsOnDropDownOpening(object sender, EventArgs eventArgs)
        {
            // The list is cleared first, so actions left over from a previously selected entry
            // never stay in the menu.
            MnuActions.DropDownItems.Clear();

            try
            {
                Connection connection = Source.CurrentConnection;
                if (connection == null) { return; }

                ISessionAction[] sessionActions = ConnectionTypeManager.GetSessionActions(connection.ConnectionType, connection.ConnectionSubType);
                foreach (ISessionAction action in sessionActions)
                {
                    ToolStripMenuItem mnu = ToToolStripMenuItem(action);
                    // Actions that ToToolStripMenuItem turns into null are skipped. The ones kept
                    // stay visible but are disabled when IsEnabled returns false for this entry.
                    if (mnu != null)
                    {
                        mnu.Click += OnSessionActionMenuItemOnClick;
                        mnu.Enabled = action.IsEnabled(connection);
                        MnuActions.DropDownItems.Add(mnu);
                    }
                }

                ConnectionWatcher watcher = OpenedConnectionManager.Find(connection.ID);
                // Stops here when the entry is not open or has no process. The finally block still
                // runs, so AddActionNone is called after this early return too.
                if (watcher == null || watcher.ConnectionResult == null || watcher.ConnectionResult.Process == null) { return; }

                // Opened-process actions get both the entry and its live process for IsEnabled,
                // and they use a separate click handler from the session actions.
                IOpenedProcessAction[] openedActions = ConnectionTypeManager.GetOpenedProcessActions(connection.ConnectionType, connection.ConnectionSubType);
                foreach (IOpenedProcessAction action in openedActions)
                {
                    ToolStripMenuItem mnu = ToToolStripMenuItem(action);
                    if (mnu != null)
                    {
                        mnu.Click += OnOpenedProcessActionMenuItemOnClick;
                        mnu.Enabled = action.IsEnabled(connection, watcher.ConnectionResult.Process);
                        MnuActions.DropDownItems.Add(mnu);
                    }
                }
            }
            finally
            {
                // Runs on every exit from the try block, including the return when there is no
                // current entry and any exception while the list is built.
                AddActionNone();
            }
        }

        #endregion

        #region Mnu Tools attached events
        /// <summary>
        /// Opens an Active Directory console for the selected entry. It works on the copy returned
        /// by Clone(false), changing its type to ADConsole while keeping the ActiveDirectoryConsole
        /// host it already had.
        /// </summary>
        private void MnuActiveDirectoryConsoleClick(object sender, EventArgs e)
        {
            // The selection check comes before the enterprise check, so the enterprise check does
            // not run when nothing is selected.
            if (Source.CurrentConnectionWithGroup == null) { return; }

            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            Connection connectionToConnect = Source.CurrentConnectionWithGroup.Clone(false);

            string host = connectionToConnect.ActiveDirectoryConsole.Host;

            connectionToConnect.ConnectionType = ConnectionType.ADConsole;
            connectionToConnect.ActiveDirectoryConsole.Host = host;

            ConnectionManager.OpenConnection(connectionToConnect, OpenConnectionMode.Default);
        }

        private void MnuAddApplicationTool_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            AddFromConnectionType(ConnectionType.ApplicationTool);
        }

        private void MnuAddAttachment_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            // The details pane is refreshed only when AddAttachment returns a value. A null result
            // leaves the view as it is.
            if (!AttachmentManager.AddAttachment(Source.CurrentConnectionWithGroup, null).HasValue) { return; }

            UIManager.FrmMain.RefreshDetails();
        }

        /// <summary>
        /// These Add handlers differ only in the AddConnectionType passed to
        /// ActionManager.AddEntry, which receives Source so the entry can be placed relative to the
        /// current selection.
        /// </summary>
        private void MnuAddConnection_Click(object sender, EventArgs e)
        {
            ActionManager.AddEntry(Source, AddConnectionType.Session);
        }

        private void MnuAddContact_Click(object sender, EventArgs e)
        {
            ActionManager.AddEntry(Source, AddConnectionType.Contact);
        }

        private void MnuAddCredential_Click(object sender, EventArgs e)
        {
            ActionManager.AddEntry(Source, AddConnectionType.Credentials);
        }

        private void MnuAddDataEntry_Click(object sender, EventArgs e)
        {
            ActionManager.AddEntry(Source, AddConnectionType.DataEntry);
        }

        private void MnuAddDocument_Click(object sender, EventArgs e)
        {
            ActionManager.AddEntry(Source, AddConnectionType.Document);
        }

        private void MnuAddEntry_Click(object sender, EventArgs e)
        {
            ActionManager.AddEntry(Source, AddConnectionType.Default);
        }

        private void MnuAddFromImport_Click(object sender, EventArgs e)
        {
            ActionManager.AddFromImport(Source);
        }

        /// <summary>
        /// Rebuilds the From Template submenu on every open from TemplateManager.Templates. With no
        /// templates, it shows a single disabled "none" item so the submenu is never empty.
        /// </summary>
        private void MnuAddFromTemplateOnDropDownOpening(object sender, EventArgs args)
        {
            MnuAddFromTemplate.DropDownItems.Clear();
            SortableBindingList<Connection> templates = TemplateManager.Templates;

            if (templates.Count == 0)
            {
                ToolStripMenuItem itm1 = new ToolStripMenuItem();
                itm1.Text = UIResources.mnuTemplateNone;
                itm1.Enabled = false;
                MnuAddFromTemplate.DropDownItems.Add(itm1);
                return;
            }

            foreach (Connection connection in templates)
            {
                ToolStripMenuItem itm = new ToolStripMenuItem();
                itm.Image = ImageManager.GetSmallImage(connection);
                itm.Text = TemplateManager.GetTemplateName(connection);
                // The template ID is stored as a string in Tag, which
                // AddFromTemplateToolStripMenuItemOnClick has to parse back to find the template.
                itm.Tag = connection.ID.ToString();
                itm.Click += AddFromTemplateToolStripMenuItemOnClick;

                MnuAddFromTemplate.DropDownItems.Add(itm);
            }
        }

        /// <summary>
        /// Offers a template picker that does not allow a blank template. On OK, it builds a new
        /// connection in the current group from the chosen TemplateID, with RDPConfigured passed as
        /// the connection type argument, and hands it to DoAddConnection.
        /// </summary>
        private void MnuAddFromTemplate_Click(object sender, EventArgs e)
        {
            using (FrmSelectTemplate fr = new FrmSelectTemplate(false)) 
            {
                fr.AllowBlankTemplate = false;
                if (fr.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    Connection template = ConnectionManager.CreateNewConnection(Source.CurrentGroup, fr.TemplateID, ConnectionType.RDPConfigured);
                    DoAddConnection(template);
                }
            }
        }

        /// <summary>
        /// A new group entry is created as a child of the current group and then added through
        /// ActionManager.AddConnection.
        /// </summary>
        private void MnuAddGroup_Click(object sender, EventArgs e)
        {
            Connection group = ConnectionManager.CreateConnectionInstance(ConnectionType.Group, false);
            group.Group = Source.CurrentGroup;
            
            ActionManager.AddConnection(group, true);
        }

        private void MnuAddServerLog_Click(object sender, EventArgs e)
        {
            ActionManager.AddLogComment();
        }

        private void MnuAddSessionScriptTool_Click(object sender, EventArgs e)
        {
            ActionManager.AddEntry(Source, AddConnectionType.SessionTool);
        }

        /// <summary>
        /// The guard checks only the focused entry, but the loop adds every selected entry. Local
        /// favorites go through FavoriteManager, and the entries are not saved to the data source.
        /// </summary>
        private void MnuAddToLocalFavorites_Click(object sender, EventArgs e)
        {
            if (Source.CurrentConnection == null) { return; }

            foreach (Connection connection in Source.CurrentConnections)
            {
                FavoriteManager.AddToLocalFavorite(connection);    
            }

            // The control states, the connection cache and the view are refreshed in this order so
            // the favorite markers show at once.
            SetControlStates();
            ConnectionManager.ResetCache();

            Source.RefreshView(false);
        }

        private void MnuAddToPlayList_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            // Does nothing when no entries are selected, even after the enterprise check passes.
            if (Source.CurrentConnections.Length == 0) { return; }

            AddToPlayList();
        }

        /// <summary>
        /// Shared favorites are stored on the entries themselves: each selected entry gets
        /// IncludeInFavorite set and is saved. BeginBatch and EndBatch wrap the saves, and EndBatch
        /// runs in finally even if a save throws.
        /// </summary>
        private void MnuAddToSharedFavorites_Click(object sender, EventArgs e)
        {
            if (Source.CurrentConnection == null) { return; }

            ConnectionManager.DataSource.BeginBatch();
            try
            {
                foreach (Connection connection in Source.CurrentConnections)
                {
                    connection.IncludeInFavorite = true;
                    ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                }
            }
            finally
            {
                ConnectionManager.DataSource.EndBatch();
            }

            SetControlStates();
            ConnectionManager.ResetCache();

            Source.RefreshView(false);
        }

        /// <summary>
        /// Changes the credentials on the entries returned by PrepareBatchEdit. The dialog starts
        /// with the focused entry's user name, domain and credential link, so it opens with the
        /// current values for the first entry.
        /// </summary>
        private void MnuBatchEditChangeCredential_Click(object sender, EventArgs e)
        {
            Connection[] connections = PrepareBatchEdit(false, false);

            if (!ValidateBatchEdit(connections)) { return; }

            using (FrmBatchEditChangeCredential fr = new FrmBatchEditChangeCredential())
            {
                fr.UserName = Source.CurrentConnection.UserName;
                fr.Domain = Source.CurrentConnection.Domain;
                fr.CredentialConnectionID = Source.CurrentConnection.CredentialConnectionID;
                fr.CredentialConnectionGroup = Source.CurrentConnection.CredentialConnectionGroup;

                if (fr.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    // The lambda runs once for each connection. Every entry gets the new
                    // credentials and credential link. RDPConfigured entries also get the password
                    // and user name copied into their RDP settings, but only when the dialog value
                    // is not null, so a null field leaves the existing value in place.
                    BatchEdit(connections, connection =>
                    {
                        connection.SetCredentials(fr.UserName, fr.Password, fr.Domain);
                        connection.CredentialConnectionID = fr.CredentialConnectionID;
                        connection.CredentialConnectionGroup = fr.CredentialConnectionGroup;

                        if (connection.ConnectionType != ConnectionType.RDPConfigured)
                            return;

                        if (fr.Password != null)
                            connection.RDP.Password = fr.Password;

                        if (fr.UserName != null)
                            connection.UserName = fr.UserName;

                    });
                }
            }
        }

        /// <summary>
        /// Sets one new host name on all selected entries. The dialog starts with the focused
        /// entry's host.
        /// </summary>
        private void MnuBatchEditChangeHostName_Click(object sender, EventArgs e)
        {
            Connection[] connections = PrepareBatchEdit(false, false);

            if (!ValidateBatchEdit(connections)) { return; }

            using (FrmBatchEditChangeHostName fr = new FrmBatchEditChangeHostName())
            {
                fr.HostName = Source.CurrentConnection.Host;

                if (fr.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    BatchEdit(connections, connection =>
                                               {
                                                   // The port is read before Host is assigned and
                                                   // written back afterwards when it is positive. For
                                                   // example, an entry on port 3390 keeps 3390 after
                                                   // the host change, while a port of 0 is not written
                                                   // back.
                                                   int port = connection.HostPort;
                                                   connection.Host = fr.HostName;
                                                   if (port > 0)
                                                       connection.HostPort = port;
                                               });
                }
            }
        }

        /// <summary>
        /// The local and user override commands share BatchEditConnectionOverride and differ only
        /// in the OverrideMode they pass.
        /// </summary>
        private void MnuBatchEditConnectionLocalOverride_Click(object sender, EventArgs e)
        {
            BatchEditConnectionOverride(OverrideMode.Local);
        }

        private void MnuBatchEditConnectionOverride_Click(object sender, EventArgs e)
        {
            BatchEditConnectionOverride(OverrideMode.User);
        }

        /// <summary>
        /// Looks up and stores the MAC address of each selected entry's host. The user must confirm
        /// first, and the wait cursor stays on for the whole loop.
        /// </summary>
        private void MnuBatchEditDetectMACAddress_Click(object sender, EventArgs e)
        {
            DialogResult result = UIManager.ShowYesNoQuestionMessage(
                Properties.MsgResources.ConfirmDetectAllMACAddresses);

            if (result != DialogResult.Yes)
                return;

            using (new WaitCursor())
            {
                Connection[] connections = PrepareBatchEdit(false, false);

                if (!ValidateBatchEdit(connections)) { return; }

                ConnectionManager.DataSource.BeginBatch();
                try
                {
                    foreach (Connection connection in connections)
                    {
                        // The host comes from ExtractHostName with true as its second argument,
                        // and that result is used for both lookups below.
                        string host = ConnectionManager.ExtractHostName(connection, true);

                        string mac = PingManager.GetMACAddress(host);

                        // PingManager is tried first. WMIHelper is asked only when that gives null
                        // or an empty string, with null for both of its other arguments.
                        if (string.IsNullOrEmpty(mac))
                        {
                            mac = WMIHelper.GetMACAddress(host, null, null);
                        }

                        // An entry is saved only when one of the two lookups found a MAC, so
                        // entries whose host gives no answer keep their old MAC value.
                        if (!string.IsNullOrEmpty(mac))
                        {
                            connection.MetaInformation.MAC = mac;
                            ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                        }
                    }
                }
                finally
                {
                    ConnectionManager.DataSource.EndBatch();
                }

                // The main view is refreshed after EndBatch, so it shows the saved MAC values.
                UIManager.FrmMain.RefreshView(false);
            }
        }

        #endregion


    }
    #endregion
}
