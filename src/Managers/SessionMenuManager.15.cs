/*
 * Click handlers and helpers for the session context menu. Most handlers read the current
 * connection, connections or selection from Source and pass them to a manager that does the work.
 * Embedded views are opened through EmbeddedViewManager, and several handlers first require the
 * enterprise edition. Moving entries re-groups selected group nodes before single connections,
 * sharing one list of already-moved connections, then refreshes the view. PrepareBatchEdit narrows
 * a selection to connections that can be batch edited. SetControlLabels rewrites menu captions and
 * visibility from the selection count and the vault mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using DevExpress.XtraTreeList.Nodes;
using Daldevel.RemoteDesktopManager.Business.DataObjects;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        /// <summary>
        /// Runs the current connection's typing macro inside a tab page rather than in the default
        /// mode used by MnuRunTypingMacro_Click.
        /// </summary>
        private void MnuRunTypingMacroInTabPage_Click(object sender, EventArgs eventArgs)
        {
            ActionManager.ExecuteTypingMacro(Source.CurrentConnection, ExecuteMacroScriptMode.InTabPage);
        }

        private void MnuRunTypingMacro_Click(object sender, EventArgs eventArgs)
        {
            ActionManager.ExecuteTypingMacro(Source.CurrentConnection, ExecuteMacroScriptMode.Default);
        }

        private void MnuSNMPReport_Click(object sender, EventArgs e)
        {
            SessionToolManager.OpenSNMPReport(Source);
        }

        /// <summary>
        /// Saves the selected entries as a template. It requires a source, a current entry or
        /// group, and the enterprise edition.
        /// </summary>
        private void MnuSaveAsTemplate_Click(object sender, EventArgs e)
        {
            if (this.Source == null)
            {
                return;
            }

            if (Source.CurrentConnectionWithGroup == null)
            {
                return;
            }

            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            // Users who cannot edit the current connection are not asked and get a shared
            // template. Users who can edit must pick a type, and Cancel aborts the save.
            bool shared = true;
            if (SecurityManager.CanEdit(Source.CurrentConnection))
            {
                var result = UIManager.ShowYesNoCancelMessage(Resources.RibbonTemplateLarge, MsgResources.PleaseChooseTheDesiredTemplateType, MsgResources.LocalTemplate, MsgResources.SharedTemplate);
                if (result == DialogResult.Cancel)
                    return;

                // shared is true only when the dialog returns Yes; No gives a non-shared template.
                shared = (result == DialogResult.Yes);
            }

            // The null check above is on the single CurrentConnectionWithGroup, but every entry in
            // CurrentConnectionsWithGroups is saved, together with the current group.
            ActionManager.SaveAsTemplate(Source.CurrentConnectionsWithGroups, shared, Source.CurrentGroup);
        }

        private void MnuSelectDashboardOfConnection_Click(object sender, EventArgs e)
        {
            ((IConnectionSource)UIManager.FrmMain).SelectConnection(Source.CurrentConnection);
        }

        /// <summary>
        /// Selects the current connection's play list in the navigation pane, reached through its
        /// PlayList.ConnectionPlayList link.
        /// </summary>
        private void MnuSelectInNavigationPaneClick(object sender, EventArgs args)
        {
            PlayListManager.SelectPlayList(Source.CurrentConnection.PlayList.ConnectionPlayList);
        }

        private void MnuServerHomePage_Click(object sender, EventArgs e)
        {
            SessionToolManager.OpenServerHomePage(Source);
        }

        private void MnuServerRemoteManagement_Click(object sender, EventArgs e)
        {
            SessionToolManager.OpenServerRemoteManagement(Source);
        }

        private void MnuServices_Click(object sender, EventArgs e)
        {
            SessionToolManager.OpenServices(Source);
        }

        private void MnuTerminalSessions_Click(object sender, EventArgs e)
        {
            SessionToolManager.OpenTerminalSessions(Source);
        }

        private void MnuTraceRouteConnection_Click(object sender, EventArgs e)
        {
            SessionToolManager.Ping(Source, PingMode.TraceRoute, false);
        }

        /// <summary>
        /// Replaces the current connection's document with a file the user picks.
        /// </summary>
        private void MnuUpdateDocument_Click(object sender, EventArgs e)
        {
            if (Source == null || Source.CurrentConnection == null)
                return;

            if (!RegistrationManager.ValidateEnterprise())
                return;

            var connection = Source.CurrentConnection;
            // The open-file filter comes from the connection's document type. The dialog starts
            // from the connection's existing file name and the default document path in the
            // options.
            var filter = DocumentTypeManager.GetFilter(connection);
            var file = GuiHelper.OpenFile(filter, connection.Document.Filename, OptionManager.Options.DefaultSaveAsDocumentPath, true);

            // An empty or null path means the dialog was cancelled, so the connection is left
            // unchanged.
            if (string.IsNullOrEmpty(file))
                return;

            ConnectionManager.UpdateDocument(connection, file);
        }

        private void MnuVPNClose_Click(object sender, EventArgs e)
        {
            VPNManager.CloseVPN(Source.CurrentConnection, true);
        }

        /// <summary>
        /// Prepares the connection before the VPN is opened. The third flag is the inverse of the
        /// connection's AlternalteHostVPNBefore setting, and the prepared result, not the raw
        /// connection, goes to OpenVPN.
        /// </summary>
        private void MnuVPNOpen_Click(object sender, EventArgs e)
        {
            var assignedConnection = ConnectionManager.Prepare(Source.CurrentConnection, true, !Source.CurrentConnection.AlternalteHostVPNBefore, true, true, true);
            VPNManager.OpenVPN(assignedConnection);
        }

        /// <summary>
        /// Opens the attachments view. Unlike the other views it also accepts a selected group with
        /// no current connection, because it uses CurrentConnectionWithGroup.
        /// </summary>
        private void MnuViewAttachments_Click(object sender, EventArgs args)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            if (Source.CurrentConnection == null && !Source.IsGroupSelected)
                return;

            var freEmbeddedAttachments = new FreEmbeddedAttachments(Source.CurrentConnectionWithGroup);
            EmbeddedViewManager.Open(Source.CurrentConnectionWithGroup, freEmbeddedAttachments, false, OpenConnectionMode.Default);
            // Processes pending window messages so the newly opened embedded view can be laid out
            // and painted before the handler returns. The other view handlers below end the same
            // way.
            Application.DoEvents();
        }
        
        private void MnuViewConnectionHistoryClick(object sender, EventArgs e)
        {
            ActionManager.ViewConnectionHistory(Source.CurrentConnection);
        }

        private void MnuViewContact_Click(object sender, EventArgs args)
        {
            ActionManager.ViewContact(Source.CurrentConnection);
        }

        /// <summary>
        /// Opens the details view for the current connection, with no edition check.
        /// </summary>
        private void MnuViewDetails_Click(object sender, EventArgs args)
        {
            if (Source.CurrentConnection == null)
                return;

            var freEmbeddedDetails = new FreEmbeddedDetails(Source.CurrentConnection);
            EmbeddedViewManager.Open(Source.CurrentConnection, freEmbeddedDetails, false, OpenConnectionMode.Default);
            Application.DoEvents();
        }

        /// <summary>
        /// Opens the Hyper-V virtual machine view for the current connection. A missing connection
        /// is checked before the enterprise validation, so no edition prompt appears when nothing
        /// is selected.
        /// </summary>
        private void MnuViewHyperVServer_Click(object sender, EventArgs args)
        {
            if (Source.CurrentConnection == null)
            {
                return;
            }

            if (!RegistrationManager.ValidateEnterprise())
                return;

            var freEmbeddedHyperVVirtualMachines = new FreEmbeddedHyperVVirtualMachines(Source.CurrentConnection);
            EmbeddedViewManager.Open(Source.CurrentConnection, freEmbeddedHyperVVirtualMachines, false, OpenConnectionMode.Default);
            Application.DoEvents();
        }

        private void MnuViewInformation_Click(object sender, EventArgs args)
        {
            if (Source.CurrentConnection == null)
                return;
     
            var freEmbeddedInformation = new FreEmbeddedInformation(Source.CurrentConnection);
            EmbeddedViewManager.Open(Source.CurrentConnection, freEmbeddedInformation, false, OpenConnectionMode.Default);
            Application.DoEvents();
        }

        /// <summary>
        /// Password history uses IsEnterpriseEdition with its own message that names the required
        /// edition, rather than ValidateEnterprise.
        /// </summary>
        private void MnuViewPasswordHistory_Click(object sender, EventArgs args)
        {
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                RegistrationManager.ShowFeatureNotSupported(string.Format(MsgResources.PasswordHistoryOnlyAvailableInTheXEdition, RegistrationManager.EnterpriseLabel));
                return;
            }

            if (Source.CurrentConnection == null)
                return;

            var form = new FrmPasswordHistory(Source.CurrentConnection);
            // The history form is shown modally and is not disposed here.
            form.ShowDialog();
        }
        
        private void MnuViewSessionLogClick(object sender, EventArgs args)
        {
            if (Source.CurrentConnection == null)
                return;

            if (!RegistrationManager.ValidateEnterprise())
                return;

            var freEmbeddedLog = new FreEmbeddedLog(Source.CurrentConnection);
            EmbeddedViewManager.Open(Source.CurrentConnection, freEmbeddedLog, false, OpenConnectionMode.Default);
            Application.DoEvents();
        }

        private void MnuViewTerminalServer_Click(object sender, EventArgs args)
        {
            if (Source.CurrentConnection == null)
            {
                return;
            }

            if (!RegistrationManager.ValidateEnterprise())
                return;

            var freEmbeddedTerminalSessions = new FreEmbeddedTerminalSessions(Source.CurrentConnection);
            EmbeddedViewManager.Open(Source.CurrentConnection, freEmbeddedTerminalSessions, false, OpenConnectionMode.Default);
            Application.DoEvents();
        }

        private void MnuViewTodo_Click(object sender, EventArgs args)
        {
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                RegistrationManager.ShowFeatureNotSupported();
                return;
            }

            if (Source.CurrentConnection == null)
                return;

            var freEmbeddedTodo = new FreEmbeddedTodo(Source.CurrentConnection);
            EmbeddedViewManager.Open(Source.CurrentConnection, freEmbeddedTodo, false, OpenConnectionMode.Default);
            Application.DoEvents();
        }

        private void MnuAddTodo_Click(object sender, EventArgs args)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            if (Source.CurrentConnection == null)
                return;

            //temporize view todo to see connection attached to todo only in the view
            var embeddedFormTodo = EmbeddedViewManager.GetTodoByConnectionID(Source.CurrentConnection.ID);
            if (embeddedFormTodo == null)
            {
                var freEmbeddedTodo = new FreEmbeddedTodo(Source.CurrentConnection);
                EmbeddedViewManager.Open(Source.CurrentConnection, freEmbeddedTodo, false, OpenConnectionMode.Default);
            }
            else
            {
                embeddedFormTodo.Focus();
            }

            Application.DoEvents();

            TodoAdapter adapter = TodoManager.NewTodoAdapter();
            adapter.Todo.ConnectionID = UIManager.FrmMain.CurrentConnection.ID;

            using (FrmTodoEditor form = new FrmTodoEditor())
            {
                form.Initialize(adapter);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    TodoManager.SaveTodoAdapter(ConnectionManager.FindConnection(adapter.ConnectionID), adapter);
                }
            }
        }

        private void MnuViewVMwareHostSystem_Click(object sender, EventArgs args)
        {
            if (Source.CurrentConnection == null)
            {
                return;
            }

            if (!RegistrationManager.ValidateEnterprise())
                return;

            var freEmbeddedVMwareVirtualMachines = new FreEmbeddedVMwareVirtualMachines(Source.CurrentConnection);
            EmbeddedViewManager.Open(Source.CurrentConnection, freEmbeddedVMwareVirtualMachines, false, OpenConnectionMode.Default);
            Application.DoEvents();
        }

        private void MnuViewXenServer_Click(object sender, EventArgs args)
        {
            if (Source.CurrentConnection == null)
            {
                return;
            }

            if (!RegistrationManager.ValidateEnterprise())
                return;

            var freEmbeddedXenServerVirtualMachines = new FreEmbeddedXenServerVirtualMachines(Source.CurrentConnection);
            EmbeddedViewManager.Open(Source.CurrentConnection, freEmbeddedXenServerVirtualMachines, false, OpenConnectionMode.Default);
            Application.DoEvents();
        }

        private void MnuWakeOnLan_Click(object sender, EventArgs e)
        {
            SessionToolManager.WakeOnLan(Source);
        }

        /// <summary>
        /// Moves one group node under newGroup and rewrites the group path of each connection below
        /// it. Connections already listed in movedConnections are skipped, and each one that is
        /// rewritten is added to the list.
        /// </summary>
        private void MoveGroupToAnotherGroup(string newGroup, TreeListNode sourceNode, List<Connection> movedConnections)
        {
            if (!IsTreeSource)
                return;

            // The connections are collected before the node's Tag is overwritten, because the Tag
            // holds the old group path.
            Connection[] connections = TreeSource.GetGroupConnections(sourceNode, true);
            string node = GetText(sourceNode);
            string sourceNodePath = sourceNode.Tag.ToString();
            // The node's own name is appended only when it has a path and that path differs from
            // the target. For example, node "B" with path "A\B" moved to "C" becomes "C\B", and
            // moved to the root ("") it becomes "B".
            if (!string.IsNullOrEmpty(sourceNodePath))
            {
                if (sourceNodePath != newGroup)
                {
                    if (string.IsNullOrEmpty(newGroup))
                        newGroup = newGroup + node;
                    else
                        newGroup = newGroup + "\\" + node;
                }
            }
            
            // The node's Tag now holds the new full path, so later reads of this node see the
            // moved location.
            sourceNode.Tag = newGroup;

            // All saves are grouped into one data-source batch. The finally block ends the batch
            // even if a save throws.
            ConnectionManager.DataSource.BeginBatch();
            try
            {
                foreach (var connection in connections)
                {
                    if (movedConnections.Contains(connection))
                        continue;

                    // A connection directly in the moved group takes the new path as it is.
                    if (connection.Group == sourceNodePath)
                    {
                        connection.Group = newGroup;
                    }
                    else
                    {
                        // A connection in a subgroup keeps the part of its path after the old
                        // prefix. For example, old "A\B", new "C\B" and group "A\B\D" give "C\B"
                        // plus "\D", which is "C\B\D". With an empty old path, the whole old group
                        // is appended.
                        connection.Group = newGroup + connection.Group.Substring(StringUtils.NullToEmpty(sourceNodePath).Length, connection.Group.Length - StringUtils.NullToEmpty(sourceNodePath).Length);
                    }
                    ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                    movedConnections.Add(connection);
                }
            }
            finally
            {
                ConnectionManager.DataSource.EndBatch();
            }
        }

        /// <summary>
        /// Asks for a target group, checks the user may save there, moves the selected groups and
        /// connections, then refreshes and reveals the target group.
        /// </summary>
        private void MoveToAnotherGroup()
        {
            if (Source == null)
                return;

            string newGroup;
            using (FrmSelectGroup frmSelectGroup = new FrmSelectGroup())
            {
                // The picker starts on the current connection's group, or on the root ("") when
                // nothing is current.
                if (Source.CurrentConnection != null)
                    frmSelectGroup.LoadConnectionList(Source.CurrentConnection.Group, ConnectionManager.Connections, true, false);
                else
                    frmSelectGroup.LoadConnectionList(string.Empty, ConnectionManager.Connections, true, false);

                if (frmSelectGroup.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                // A null choice is stored as "", which stands for the root group from here on.
                newGroup = StringUtils.NullToEmpty(frmSelectGroup.CurrentGroup);
            }

            // Permission is checked once for the target group before anything moves. A denial
            // shows the access message and moves nothing.
            var result = SecurityManager.CanSaveInGroup(newGroup, SaveMode.Edit);
            if (result.Result != CanSaveResult.ResultValue.Ok)
            {
                UIManager.ShowAccessDeniedInGroup(result);
                return;
            }

            // Shared across both steps so a connection re-grouped as part of a group is not moved
            // again by a later call that receives this list.
            List<Connection> movedConnections = new List<Connection>();
            //STEP 1: Move node physically from source to destination, also move connections and subgroup connections.

            if (IsTreeSource)
            {
                var selectedNodes = TreeSource.CurrentSelectedNodes;
                if (selectedNodes == null || selectedNodes.Length == 0)
                    return;

                // Step 1 handles only group nodes, those whose Tag is not a Connection. Nodes with
                // a null Tag are ignored.
                foreach (var selectedNode in selectedNodes)
                {
                    if (selectedNode == null|| selectedNode.Tag == null)
                        continue;

                    var connection = selectedNode.Tag as Connection;
                    if (connection != null)
                        continue; // Will do it in STEP 2.

                    MoveGroupToAnotherGroup(newGroup, selectedNode, movedConnections);
                }

                // Step 2 runs after all groups have moved and handles the selected connection
                // nodes.
                foreach (var selectedNode in selectedNodes)
                {
                    var connection = selectedNode.Tag as Connection;
                    if (connection == null)
                        continue;

                    MoveSessionToAnotherGroup(newGroup, connection, movedConnections);
                }
            }
            else
            {
                // Sources that are not trees have no group nodes, so each current connection is
                // moved on its own.
                foreach (var connection in Source.CurrentConnections)
                {
                    MoveSessionToAnotherGroup(newGroup, connection, movedConnections);
                }
            }

            Source.RefreshView(false);

            // Falls back to the main form's tree when this source is not a tree, so the moved-to
            // group is still selected and expanded in the sessions root.
            ITreeConnectionSource treeSource = TreeSource ?? UIManager.FrmMain.TreeSource;
            if (treeSource != null)
            { 
                treeSource.SelectGroup(newGroup, ConnectionRootType.Sessions);
                treeSource.ExpandGroup(newGroup, ConnectionRootType.Sessions);
            }
            
        }

        /// <summary>
        /// Runs an opened-process action from the menu item's Tag. It runs only when the current
        /// connection has a watcher whose result has a live Process, and that process is passed to
        /// the action.
        /// </summary>
        private void OnOpenedProcessActionMenuItemOnClick(object menu, EventArgs e)
        {
            var menuItem = menu as ToolStripMenuItem;
            if (menuItem == null)
                return;

            var action = menuItem.Tag as IOpenedProcessAction;
            var connection = Source.CurrentConnection;

            if (ObjectUtils.IsNotNull(action))
            {
                ConnectionWatcher connectionWatcher = OpenedConnectionManager.Find(connection.ID);
                if (connectionWatcher == null
                    || connectionWatcher.ConnectionResult == null
                    || connectionWatcher.ConnectionResult.Process == null)
                {
                    return;
                }

                action.Execute(Source.CurrentConnection, connectionWatcher.ConnectionResult.Process);
            }
        }

        /// <summary>
        /// Runs the session action stored in the menu item's Tag against the current connection.
        /// Items whose Tag is not an ISessionAction do nothing.
        /// </summary>
        private void OnSessionActionMenuItemOnClick(object menu, EventArgs e)
        {
            var menuitem = menu as ToolStripMenuItem;
            if (menuitem == null)
                return;

            var action = menuitem.Tag as ISessionAction;
            if (ObjectUtils.IsNull(action))
                return;

            action.Execute(Source.CurrentConnection);
        }

        /// <summary>
        /// The menu item's Tag holds the connection used for the jump, and it is opened from Source
        /// as a linked connection.
        /// </summary>
        private void OpenViaJumpOnClick(object sender, EventArgs args)
        {
            var menu = sender as ToolStripMenuItem;

            if (menu == null)
                return;

            var connection = menu.Tag as Connection;

            if (connection == null)
                return;

            JumpManager.OpenConnections(Source, connection, JumpType.LinkedConnection);
        }

        /// <summary>
        /// Returns the connections to batch edit. It returns null when the edition check fails,
        /// when there is no selection, or when no type supports batch edit. It returns an empty
        /// array when the refresh yields none or validation fails.
        /// </summary>
        private Connection[] PrepareBatchEdit(bool checkSupport, bool useSelection = false)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return null;

            Connection[] connections;

            // useSelection picks CurrentSelection; otherwise CurrentConnections is used.
            if (useSelection)
            {
                connections = Source.CurrentSelection;
            }
            else
            {
                connections = Source.CurrentConnections;
            }

            if (ArrayUtils.IsNullOrEmpty(connections))
                return null;

            // The connections are reloaded from the data source before editing, and the refreshed
            // array replaces the original.
            var connectionResult = ConnectionManager.RefreshConnections(connections);
            connections = connectionResult.Connections;

            if (ArrayUtils.IsNullOrEmpty(connections))
                return new Connection[0];

            // MissingAddOn connection are corrupted, can't do batch edit on them
            var filteredConnections = new List<Connection>();
            foreach (var connection in connections)
            {
                if (!AddOnManager.IsMissingAddOn(connection))
                {
                    filteredConnections.Add(connection);
                }
            }

            connections = filteredConnections.ToArray();

            // Without checkSupport, every connection whose add-on is present is returned, whatever
            // its type.
            if (!checkSupport)
                return connections;

            // The list is reused for the second filter, so it must be cleared here.
            filteredConnections.Clear();

            foreach (var connection in connections)
            {
                if (ConnectionTypeManager.SupportBatchEdit(connection.ConnectionType, connection.ConnectionSubType))
                {
                    filteredConnections.Add(connection);
                }
            }

            // All selected connections not supported
            if (filteredConnections.Count == 0)
            {
                UIManager.ShowMessage(MsgResources.BatchEditIsNotSupportedForAnySelectedTypeOfSession);
                return null;
            }

            var supportedConnections = filteredConnections.ToArray();

            // If validation of the batch edit fail, no connections are valid for the edit
            if (!ValidateBatchEdit(connections))
            {
                return new Connection[0];
            }

            return supportedConnections;
           
        }

        /// <summary>
        /// The menu item's Tag holds a macro entry, which runs against the current connection. A
        /// Tag that is not a Connection reaches ExecuteMacroScript as null.
        /// </summary>
        private void SessionTool_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null)
            {
                return;
            }

            var macro = item.Tag as Connection; // it is a macro

            ActionManager.ExecuteMacroScript(Source.CurrentConnection, macro, ExecuteMacroScriptMode.Default);
        }

        /// <summary>
        /// Sets menu captions and visibility from the selection. currentConnections must not be
        /// null, because its Length is read.
        /// </summary>
        private void SetControlLabels(Connection[] currentConnections, ConnectionControlStates states)
        {
            // In vault mode the play list items are hidden from the start. In the other mode they
            // start visible and the single-entry branch may hide them again.
            MnuPlayList.Visible = !ApplicationManager.IsVault;
            MnuCreatePlayList.Visible = !ApplicationManager.IsVault;
            MnuAddToPlayList.Visible = !ApplicationManager.IsVault;

            // A group other than the root gets the group caption for Edit. The two override
            // captions are the same in both branches.
            if (states.IsGroupSelected && !states.IsRootSelected)
            {
                MnuEditConnection.Text = UIResources.mnuEditConnection_Group;
                MnuEditConnectionOverride.Text = UIResources.mnuEditConnectionOverride;
                MnuEditConnectionLocalOverride.Text = UIResources.mnuEditConnectionLocalOverride;
            }
            else
            {
                MnuEditConnection.Text = UIResources.mnuEditConnection;
                MnuEditConnectionOverride.Text = UIResources.mnuEditConnectionOverride;
                MnuEditConnectionLocalOverride.Text = UIResources.mnuEditConnectionLocalOverride;
            }

            int count = currentConnections.Length;
            // With more than one entry, captions take the count. For example, three selected
            // connections give the multi-select Open and Delete texts formatted with 3, and a
            // selected group uses the group variants instead.
            if (count > 1)
            {
                MnuSaveAsTemplate.Text = UIResources.mnuSaveAsTemplateGroup;
                if(ApplicationManager.IsVault)
                {
                    if (states.IsGroupSelected)
                    {
                        MnuOpenConnection.Text = string.Format(UIResources.mnuOpenConnection_GroupMultiSelect, count);
                        MnuDeleteConnection.Text = string.Format(UIResources.mnuDeleteConnection_GroupMultiSelect, count);
                        MnuRenameConnection.Text = UIResources.mnuRenameConnection_Group;
                        MnuExportRDMConnection.Text = UIResources.mnuExportRDMConnection_Group_Vault;
                    }
                    else
                    {
                        MnuOpenConnection.Text = string.Format(UIResources.mnuOpenConnection_MultiSelect, count);
                        MnuDeleteConnection.Text = string.Format(UIResources.mnuDeleteConnection_MultiSelect, count);
                        MnuRenameConnection.Text = UIResources.mnuRenameConnection;
                        MnuExportRDMConnection.Text = string.Format(UIResources.mnuExportRDMConnection_MultiSelect_Vault, count);
                    }
                }
                else
                {
                    // Play list and jump captions are set with the count only outside vault mode,
                    // where these items stay visible.
                    MnuCreatePlayList.Text = string.Format(UIResources.mnuCreatePlayList_MultiSelect, count);
                    MnuAddToPlayList.Text = string.Format(UIResources.mnuAddToPlayList_MultiSelect, count);
                    MnuOpenConnectionViaJump.Text = string.Format(UIResources.mnuOpenConnectionViaJump_MultiSelect, count);


                    if (states.IsGroupSelected)
                    {
                        MnuOpenConnection.Text = string.Format(UIResources.mnuOpenConnection_GroupMultiSelect, count);
                        MnuDeleteConnection.Text = string.Format(UIResources.mnuDeleteConnection_GroupMultiSelect, count);
                        MnuRenameConnection.Text = UIResources.mnuRenameConnection_Group;
                        MnuExportRDMConnection.Text = UIResources.mnuExportRDMConnection_Group;
                    }
                    else
                    {
                        MnuOpenConnection.Text = string.Format(UIResources.mnuOpenConnection_MultiSelect, count);
                        MnuDeleteConnection.Text = string.Format(UIResources.mnuDeleteConnection_MultiSelect, count);
                        MnuRenameConnection.Text = UIResources.mnuRenameConnection;
                        MnuExportRDMConnection.Text = string.Format(UIResources.mnuExportRDMConnection_MultiSelect, count);
                    }
                }
            }
            else
            {
                MnuSaveAsTemplate.Text = UIResources.mnuSaveAsTemplate;
                MnuOpenConnection.Text = UIResources.mnuOpenConnection;
                MnuOpenConnectionViaJump.Text = UIResources.mnuOpenConnectionViaJump;
                if (ApplicationManager.IsVault)
                {
                    MnuExportRDMConnection.Text = UIResources.mnuExportRDMConnection_Vault;
                    MnuCreatePlayList.Visible = false;
                }
                else
                {
                    MnuExportRDMConnection.Text = UIResources.mnuExportRDMConnection;
                    MnuCreatePlayList.Text = UIResources.mnuCreatePlayListOneEntry;
                    // With zero entries the play list items are hidden, and with exactly one they
                    // are shown.
                    MnuCreatePlayList.Visible = (count == 1);
                    MnuAddToPlayList.Text = UIResources.mnuAddToPlayListOneEntry;
                    MnuAddToPlayList.Visible = (count == 1);
                }
                // With no connection but a current group connection, Delete and Rename use the
                // group captions.
                if (0 == count && null != Source.CurrentGroupConnection)
                {
                    MnuDeleteConnection.Text = UIResources.mnuDeleteConnection_Group;
                    MnuRenameConnection.Text = UIResources.mnuRenameConnection_Group;
                }
                else
                {
                    MnuDeleteConnection.Text = UIResources.mnuDeleteConnection;
                    MnuRenameConnection.Text = UIResources.mnuRenameConnection;
                }
            }
        }

        #region Global ToolStripMenItem Click Event for menu directly accept selected connections, Or single connection only connection

        #region Main Session Actions

        /// <summary>
        /// Closes every current connection after the edition check.
        /// </summary>
        private void CloseAllClick(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            ActionManager.CloseAllCurrentConnections(Source.CurrentConnections);
        }

        private void SortEntriesClick(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;

            using (FrmSortEntries frm = new FrmSortEntries(Source.CurrentConnections, Source.CurrentGroupConnection))
            {
                // The form reports an overflow when the group has too many connections to sort. An
                // error is shown instead of the dialog, and the using block still disposes the
                // form.
                if (frm.ConnectionsOverflow)
                {
                    UIManager.ShowErrorMessage(MsgResources.ThereAreTooManyConnectionsToSortInThisGroup, false);
                    return;
                }

                frm.ShowDialog();
                // The view is refreshed after the dialog closes, whatever the dialog result.
                Source.RefreshView(false);
            }
        }

        #endregion

        /// <summary>
        /// Runs a session tool add-on from the menu item's Tag. A current connection is required
        /// even in multi-select mode.
        /// </summary>
        private void ToolStripMenuItemOnClick(object sender, EventArgs eventArgs)
        {
            var connection = Source.CurrentConnection;
            if (connection == null)
                return;

            var menu = sender as ToolStripMenuItem;
            if (menu == null)
            {
                return;
            }

            var sessionTool = menu.Tag as ISessionToolAddOn;
            if (sessionTool == null)
                return;


            // A tool that also implements ISessionToolAddOn2 and reports SupportMultiSelect
            // receives all current connections at once; any other tool receives only the current
            // one.
            var multiSelectSessionTool = menu.Tag as ISessionToolAddOn2;
            if (multiSelectSessionTool != null && multiSelectSessionTool.SupportMultiSelect)
            {
                var connections = Source.CurrentConnections;

                // Each connection is prepared before use, with the same flags as the
                // single-connection path, and the prepared results are passed as an ISession
                // array.
                var clonedConnection = new List<Connection>();
                foreach (var connectionClone in connections)
                { 
                  clonedConnection.Add(ConnectionManager.Prepare(connectionClone, false, true, true, true, true));   
                }

                var executeResult = multiSelectSessionTool.Execute(clonedConnection.ToArray<ISession>());
                    
                // A null result list means there is nothing to report.
                if (executeResult == null)
                    return;

                foreach (var r in executeResult)
                {
                    // Each result is processed with a null connection, because one multi-select
                    // result is not tied to a single connection here.
                    ActionManager.ProcessToolExecuteResult(null, sessionTool.Name, sessionTool.SmallImage, r);
                }
            }
            else
            {
                // The prepared connection replaces the original, so the tool and the result
                // processing both get the prepared one.
                connection = ConnectionManager.Prepare(connection, false, true, true, true, true);

                var result = sessionTool.Execute(connection);
                ActionManager.ProcessToolExecuteResult(connection, sessionTool.Name, sessionTool.SmallImage, result);
            }
        }

        #endregion

    }
}
