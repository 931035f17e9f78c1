using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The helpers the menu handlers of the other pieces call: adding, deleting, batch edits,
    /// overrides, play lists, the jump host menu, Intel AMT power commands and menu upkeep.
    /// </summary>
    public partial class SessionMenuManager
    {
        #region Methods

        /// <summary>
        /// Keeps one disabled "None" item in an empty Actions menu, so the menu still opens and
        /// fills itself when the entry has actions.
        /// </summary>
        private void AddActionNone()
        {
            if (MnuActions.DropDownItems.Count > 0)
                return;

            MnuActions.DropDownItems.Add(new ToolStripMenuItem(UIResources.butNone) { Enabled = false });
        }

        /// <summary>
        /// Fills the jump host menu at one group level: the root (item null) or the group of the
        /// item that opens. Jump hosts whose main group is that level are added there.
        /// </summary>
        private void AddConnections(ToolStripMenuItem item)
        {
            if (jumpMenuConnections == null)
                return;

            string groupLevel = item == null ? string.Empty : StringUtils.NullToEmpty(item.Tag as string);
            var items = new List<ToolStripItem>();

            foreach (Connection connection in jumpMenuConnections)
            {
                if (StringUtils.NullToEmpty(connection.GroupMain).TrimEnd('\\') != groupLevel)
                    continue;

                var connectionItem = new ToolStripMenuItem(TrayiconManager.FixAmpersand(connection.NameFormatted));
                connectionItem.Tag = connection;
                connectionItem.Image = connection.SmallImage;
                connectionItem.Click += OpenViaJumpOnClick;
                items.Add(connectionItem);
            }

            ToolStripItemCollection target = item == null ? MnuOpenConnectionViaJump.DropDownItems : item.DropDownItems;
            target.AddRange(items.ToArray());
        }

        private void AddFromConnectionType(ConnectionType connectionType)
        {
            DoAddConnection(ConnectionManager.CreateNewConnection(Source.CurrentGroup, null, connectionType));
        }

        /// <summary>
        /// Adds the selected entries to a play list the user picks; with no play list yet, a new
        /// one is created from them instead.
        /// </summary>
        private void AddToPlayList()
        {
            string[] names = PlayListManager.GetPlayListNames();
            if (names.Length == 0)
            {
                CreatePlayList();
                return;
            }

            var table = new DataTable();
            table.Columns.Add("Name");
            foreach (string name in names)
            {
                table.Rows.Add(name);
            }

            using (var frm = new FrmSelectFromList(UIResources.mnuPlayList, UIResources.mnuAddToPlayListOneEntry, null, table))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK || frm.CurrentRow == null)
                    return;

                ConnectionPlayList playList = PlayListManager.GetPlayList(frm.CurrentRow["Name"].ToString());
                if (playList == null)
                    return;

                foreach (Connection connection in Source.CurrentConnections)
                {
                    if (!playList.Exists(connection.ID))
                    {
                        playList.Add(new ConnectionPlayListItem(connection.DataSourceID, connection.ID));
                    }
                }

                PlayListManager.SavePlayList(playList);
            }
        }

        /// <summary>
        /// Applies the same edit to every connection and saves each, in one batch.
        /// </summary>
        private void BatchEdit(Connection[] connections, Action<Connection> edit)
        {
            ConnectionManager.DataSource.BeginBatch();
            try
            {
                foreach (Connection connection in connections)
                {
                    edit(connection);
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
        /// Edits one override, starting from the current entry's, and gives a copy of it to
        /// every connection of the batch.
        /// </summary>
        private void BatchEditConnectionOverride(OverrideMode overrideMode)
        {
            Connection[] connections = PrepareBatchEdit(false, false);

            if (!ValidateBatchEdit(connections)) { return; }

            Connection first = Source.CurrentConnection ?? connections[0];
            using (var frm = new FrmConnectionOverride(first, ConnectionOverrideManager.GetConnectionOverride(first, overrideMode), ToConnectionOverrideMode(overrideMode)))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                BaseConnectionOverride connectionOverride = frm.ConnectionOverride;
                foreach (Connection connection in connections)
                {
                    BaseConnectionOverride copy = connectionOverride.Clone();
                    copy.ConnectionID = connection.ID;
                    ConnectionOverrideManager.SetConnectionOverride(overrideMode, copy);
                }
            }

            ConnectionOverrideManager.SaveConnectionOverrides(overrideMode);
        }

        private bool CheckIntelAMTSupport()
        {
            return Source.CurrentConnection != null && Source.CurrentConnection.Tools.IntelAMTIsSupported;
        }

        private void CreatePlayList()
        {
            ConnectionPlayList playList = PlayListManager.EditPlayList(new ConnectionPlayList(string.Empty, Source.CurrentConnections));
            if (playList == null)
                return;

            PlayListManager.SavePlayList(playList, false);
        }

        /// <summary>
        /// Deletes the selection, with everything the selected groups hold, after the delete
        /// right is checked on each and the user confirms.
        /// </summary>
        private void DeleteConnections()
        {
            List<Connection> connections = GetContainedConnections(true);
            if (connections.Count == 0)
                return;

            foreach (Connection connection in connections)
            {
                var result = SecurityManager.CanDeleteBySecurityGroupDetails(connection);
                if (result.Result != CanSaveResult.ResultValue.Ok)
                {
                    UIManager.ShowAccessDenied(result);
                    return;
                }
            }

            if (UIManager.ShowYesNoQuestionMessage(GetExtendedConfirmationMessage()) != DialogResult.Yes)
                return;

            ConnectionManager.DataSource.BeginBatch();
            try
            {
                foreach (Connection connection in connections)
                {
                    ConnectionManager.DeleteConnection(ConnectionManager.DataSource, connection);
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

        private void DoAddConnection(Connection connection)
        {
            if (connection == null)
                return;

            ActionManager.AddConnection(connection, true);
            Source.NotifyCurrentConnectionListChanged();
        }

        private void EditConnectionOverride(OverrideMode overrideMode)
        {
            Connection connection = Source.CurrentConnectionWithGroup;
            if (connection == null)
                return;

            using (var frm = new FrmConnectionOverride(connection, ConnectionOverrideManager.GetConnectionOverride(connection, overrideMode), ToConnectionOverrideMode(overrideMode)))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                BaseConnectionOverride connectionOverride = frm.ConnectionOverride;
                connectionOverride.ConnectionID = connection.ID;
                ConnectionOverrideManager.SetConnectionOverride(overrideMode, connectionOverride);
            }

            ConnectionOverrideManager.SaveConnectionOverrides(overrideMode);
            SetControlStates();
        }

        /// <summary>
        /// Hides the separators that would show first, last or next to another separator, from
        /// the items' state as it now stands.
        /// </summary>
        private static void EnsureNoDoubleSeparator(ToolStripMenuItem menu)
        {
            ToolStripItem lastShown = null;
            foreach (ToolStripItem item in menu.DropDownItems)
            {
                if (item is ToolStripSeparator && item.Available && (lastShown == null || lastShown is ToolStripSeparator))
                {
                    item.Available = false;
                }

                if (item.Available)
                {
                    lastShown = item;
                }
            }

            if (lastShown is ToolStripSeparator)
            {
                lastShown.Available = false;
            }
        }

        /// <summary>
        /// The selection with its sub connections and, when asked, every entry filed under a
        /// selected group (the selected group path included, so groups with no group entry count).
        /// </summary>
        private List<Connection> GetContainedConnections(bool includeGroupContent)
        {
            var result = new List<Connection>();
            var groupPaths = new List<string>();

            Connection[] selection = includeGroupContent ? Source.CurrentConnectionsWithGroups : Source.CurrentConnections;
            if (selection != null)
            {
                foreach (Connection connection in selection.Where(c => c != null))
                {
                    result.Add(connection);
                    result.AddRange(connection.Children.Where(c => !result.Contains(c)));
                    if (connection.ConnectionType == ConnectionType.Group)
                    {
                        groupPaths.Add(StringUtils.NullToEmpty(connection.Group).TrimEnd('\\'));
                    }
                }
            }

            if (!includeGroupContent)
                return result;

            if (Source.IsGroupSelected && !string.IsNullOrEmpty(Source.CurrentGroup))
            {
                groupPaths.Add(Source.CurrentGroup.TrimEnd('\\'));
            }

            foreach (string groupPath in groupPaths.Where(g => g.Length > 0))
            {
                foreach (Connection entry in ConnectionManager.Connections)
                {
                    string group = StringUtils.NullToEmpty(entry.Group);
                    if ((group == groupPath || group.StartsWith(groupPath + "\\")) && !result.Contains(entry))
                    {
                        result.Add(entry);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// " N entries" for what the selection holds beyond what is selected, or an empty string.
        /// </summary>
        private string GetConnectionsContain(bool includeGroupContent)
        {
            Connection[] selection = includeGroupContent ? Source.CurrentConnectionsWithGroups : Source.CurrentConnections;
            int count = GetContainedConnections(includeGroupContent).Count - (selection == null ? 0 : selection.Length);
            if (count <= 0)
                return string.Empty;

            return " " + string.Format(MsgResources.XEntries, count);
        }

        private static TreeList GetMainTreeView()
        {
            ITreeConnectionSource treeSource = UIManager.FrmMain.TreeSource;
            return treeSource == null ? null : treeSource.TreeView;
        }

        /// <summary>
        /// A group node's own name: the last part of the group path in its tag.
        /// </summary>
        private static string GetText(TreeListNode node)
        {
            string path = node.Tag == null ? string.Empty : node.Tag.ToString().TrimEnd('\\');
            int index = path.LastIndexOf('\\');
            return index < 0 ? path : path.Substring(index + 1);
        }

        private static bool HasHost(Connection[] connections)
        {
            return connections.Any(c => c != null && !string.IsNullOrEmpty(c.Host));
        }

        /// <summary>
        /// Sends one power command to the entry's Intel AMT and reports the result.
        /// </summary>
        private void IntelAMTPerformAction(Connection connection, ToolStripMenuItem item, IntelAMTPowerCommand command)
        {
            IntelAMTRun(connection, item, amt => IntelAMTManager.PerformPowerOperation(amt, command));
        }

        /// <summary>
        /// Reboots the entry's machine to the boot target the remote control values name.
        /// </summary>
        private void IntelAMTPerformRemoteAction(Connection connection, ToolStripMenuItem item, int specialCommand, int specialCommandParameter, int oemParameters)
        {
            IntelAMTRun(connection, item, amt => IntelAMTManager.PerformRemoteBoot(amt, specialCommand, specialCommandParameter, oemParameters));
        }

        /// <summary>
        /// Connects to the entry's Intel AMT with its prepared credentials, runs the operation and
        /// shows its message. The menu item stays disabled meanwhile.
        /// </summary>
        private void IntelAMTRun(Connection connection, ToolStripMenuItem item, Func<Intel.Manageability.IAMTInstance, IntelAMTManager.IntelAmtResult> operation)
        {
            if (!CheckIntelAMTSupport() || connection == null)
                return;

            Connection prepared = SessionToolManager.PrepareIntelAMTConnection(connection);
            if (prepared == null)
                return;

            item.Enabled = false;
            try
            {
                using (new WaitCursor())
                {
                    var amt = IntelAMTManager.Connect(ConnectionManager.ExtractHostName(prepared, true), prepared.Tools.IntelAMTUserName, prepared.Tools.IntelAMTPassword);
                    var result = operation(amt);
                    if (result == null)
                        return;

                    if (result.Success)
                        UIManager.ShowMessage(result.Message);
                    else
                        UIManager.ShowErrorMessage(result.Message, false);
                }
            }
            finally
            {
                item.Enabled = true;
            }
        }

        private void MoveSessionToAnotherGroup(string newGroup, Connection connection, List<Connection> movedConnections)
        {
            if (connection == null || movedConnections.Contains(connection))
                return;

            connection.Group = newGroup;
            ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
            movedConnections.Add(connection);
        }

        private static bool ServerHomePageAvailable(Connection connection)
        {
            return connection != null && !string.IsNullOrEmpty(connection.MetaInformation.ServerHomePageUrl);
        }

        private static bool ServerManagementAvailable(Connection connection)
        {
            return connection != null && !string.IsNullOrEmpty(connection.MetaInformation.ServerRemoteManagementUrl);
        }

        private static ConnectionOverrideMode ToConnectionOverrideMode(OverrideMode overrideMode)
        {
            return overrideMode == OverrideMode.Local || overrideMode == OverrideMode.LocalMachineSpecific ? ConnectionOverrideMode.LocalMachineSpecific : ConnectionOverrideMode.UserSpecific;
        }

        /// <summary>
        /// A menu item for an action of the connection type; the action rides in its tag for the
        /// click handler.
        /// </summary>
        private static ToolStripMenuItem ToToolStripMenuItem(object action)
        {
            if (action == null)
                return null;

            return new ToolStripMenuItem(action.ToString()) { Tag = action };
        }

        /// <summary>
        /// A batch needs connections, and the edit right on each of them.
        /// </summary>
        private bool ValidateBatchEdit(Connection[] connections)
        {
            if (ArrayUtils.IsNullOrEmpty(connections))
                return false;

            foreach (Connection connection in connections)
            {
                var result = SecurityManager.CanEditBySecurityGroupDetails(connection);
                if (result.Result != CanSaveResult.ResultValue.Ok)
                {
                    UIManager.ShowAccessDenied(result);
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
