/*
 * Lets the user manage play lists on two tabs: local play lists held by PlayListManager, and
 * shared ones stored as connections of type PlayList in ConnectionManager. The New, Edit and
 * Delete buttons check which tab is selected and call the local or shared handler. Open, Open
 * Embedded and Select need exactly one item selected on the current tab, which CurrentPlayList
 * resolves. Both list views share one image list: index 0 is the default icon, and custom icons
 * are keyed by their image MD5. The local view also drives the startup default combo, whose choice
 * is written to OptionManager as soon as the selection changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmPlayListManager  : FrmBorder
    {
        /// <summary>
        /// Sorting helper for the local list only; it is switched off while items are added in bulk
        /// and switched back on in a finally block.
        /// </summary>
        private ListViewSortHelper sortHelper;

        /// <summary>
        /// Owns the image list, so disposing the form disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ListViewXP lvSessions;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.Button butOpen;
        private System.Windows.Forms.Button butEdit;
        private System.Windows.Forms.Button butDelete;
        private HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Button butSelectInNavigationPane;
        private System.Windows.Forms.Button butNew;
        /// <summary>
        /// Shared by both list views; LoadPlayLists, LoadSharedPlayLists and the edit paths assume
        /// the default icon sits at index 0.
        /// </summary>
        private System.Windows.Forms.ImageList imageListListView;
        private System.Windows.Forms.Label lblDefaultAtStartUp;
        private System.Windows.Forms.ComboBox cbDefaultAtStartUp;
        private System.Windows.Forms.CheckBox chkConfirmationAtStartup;
        private System.Windows.Forms.Button butOpenEmbedded;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpLocal;
        private System.Windows.Forms.TabPage tpShared;
        private ListViewXP lvSharedSessions;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        /// <summary>
        /// Returns null unless exactly one item is selected in the visible tab's list; on the
        /// Shared tab the play list is taken from the selected Connection's PlayList.
        /// </summary>
        private ConnectionPlayList CurrentPlayList
        {
            get 
            {
                if (this.tabControl.SelectedTab == this.tpLocal)
                {
                    if (this.lvSessions.SelectedItems.Count != 1)
                    {
                        return null;
                    }
                    var sessionItem = this.lvSessions.SelectedItems[0];
                    return sessionItem.Tag as ConnectionPlayList;
                }
                else
                {
                    if (this.lvSharedSessions.SelectedItems.Count != 1)
                    {
                        return null;
                    }
                    var sessionItem = this.lvSharedSessions.SelectedItems[0];
                    var connection = sessionItem.Tag as Connection;
                    if (connection == null)
                    {
                        return null;
                    }
                    return connection.PlayList.ConnectionPlayList;
                }
            }
        }

        /// <summary>
        /// Reads the Shared list whichever tab is showing, and returns null when there is no single
        /// selection or the item's tag is not a Connection.
        /// </summary>
        private Connection CurrentSharedPlayListConnection 
        {
            get 
            {
                if (this.lvSharedSessions.SelectedItems.Count != 1)
                {
                    return null;
                }
                var sessionItem = this.lvSharedSessions.SelectedItems[0];
                var connection = sessionItem.Tag as Connection;
                if (connection == null)
                {
                    return null;
                }
                return connection;
            }
        }

        /// <summary>
        /// A null argument makes it load every local play list from PlayListManager; the shared
        /// list is loaded either way. sortHelper and the image list must already exist, because
        /// both loaders use them.
        /// </summary>
        public FrmPlayListManager(ConnectionPlayList[] connectionPlayLists)
        {
            if (connectionPlayLists != null)
            {
                this.LoadPlayLists(connectionPlayLists);
                this.LoadSharedPlayLists();
            }
            else
            {
                this.LoadPlayLists(PlayListManager.GetPlayLists());
                this.LoadSharedPlayLists();
            }
            // Preselects the last opened play list, if it is in the local list.
            this.SetFocus(OptionManager.Options.LastOpenedPlayList);
        }

        /// <summary>
        /// Items are appended to whatever the local list already holds.
        /// </summary>
        public void LoadPlayLists(ConnectionPlayList[] connectionPlayLists)
        {
            // Sorts the caller's array in place, by ordinal (case-sensitive) name.
            Array.Sort(connectionPlayLists, (x1, y1) => { return String.CompareOrdinal(x1.Name, y1.Name); });

            this.sortHelper.Enabled = false;
            try
            {
                foreach (var connectionPlayList in connectionPlayLists)
                {
                    String name = connectionPlayList.Name;
                    // The "LastOpened" entry is either hidden, depending on an option, or shown
                    // under a localized label; its tag keeps the original name, which SetFocus
                    // matches on.
                    if (connectionPlayList.Name == "LastOpened")
                    {
                        if (OptionManager.Options.HideLastOpenedPlayListInPlayListManagement)
                        {
                            continue;
                        }
                        name = LocalizationManager.GetUIText("lblLastOpened", false); 
                    }

                    System.Windows.Forms.ListViewItem imageItem = new System.Windows.Forms.ListViewItem(name);
                    imageItem.Tag = connectionPlayList;
                    if (connectionPlayList.HasImage)
                    {
                        this.AddImage(connectionPlayList);
                        imageItem.ImageKey = connectionPlayList.ImageMD5;
                    }
                    else
                    {
                        // Index 0 is the default play list icon added in DoInitializeComponent.
                        imageItem.ImageIndex = 0;
                    }

                    this.lvSessions.Items.Add(imageItem);
                }
            }
            finally
            {
                this.sortHelper.Enabled = true;
            }

            GuiHelper.SetExplorerTheme(this.lvSessions);
            GuiHelper.ResizeColumnsByContentAndHeader(this.lvSessions, false);

            // The combo is filled from item texts, so the list must be populated first.
            this.LoadDefaultPlayListAtStartupCombo();
            this.chkConfirmationAtStartup.Checked = OptionManager.Options.PlayListConfirmationAtStartup;
        }

        /// <summary>
        /// The list is cleared and rebuilt from ConnectionManager.Connections, so this can be
        /// called again after a create or edit.
        /// </summary>
        public void LoadSharedPlayLists()
        {
            this.lvSharedSessions.Clear();

            this.sortHelper.Enabled = false;
            try
            {
                foreach (var connection in ConnectionManager.Connections)
                {
                    if (connection.ConnectionType == ConnectionType.PlayList)
                    {
                        String name = connection.Name;

                        System.Windows.Forms.ListViewItem imageItem = new System.Windows.Forms.ListViewItem(name);
                        imageItem.Tag = connection;
                        if (connection.HasImage)
                        {
                            // The image is registered from the play list, but the item key comes
                            // from the connection's ImageMD5.
                            this.AddImage(connection.PlayList.ConnectionPlayList);
                            imageItem.ImageKey = connection.ImageMD5;
                        }
                        else
                        {
                            imageItem.ImageIndex = 0;
                        }

                        this.lvSharedSessions.Items.Add(imageItem);
                    }
                }
            }
            finally
            {
                this.sortHelper.Enabled = true;
            }

            GuiHelper.SetExplorerTheme(this.lvSharedSessions);
            GuiHelper.ResizeColumnsByContentAndHeader(this.lvSharedSessions, false);
        }

        /// <summary>
        /// The image list must exist before the default icon is added, so that the icon gets index
        /// 0. SetControlStates runs with nothing selected and disables the buttons that need a
        /// selection.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();

            this.Icon = UIManager.ApplicationIcon;
            this.sortHelper = new ListViewSortHelper(this.lvSessions, new Type[] { typeof(ListViewTextSort) });
            this.imageListListView.Images.Add(Resources.RibbonPlayListLarge);

            this.SetControlStates();
        }

        /// <summary>
        /// Does nothing when there are no image bytes, or when an image with the same MD5 is
        /// already registered, so identical icons share one entry.
        /// </summary>
        private void AddImage(ConnectionPlayList connectionPlayList)
        {
            if (ArrayUtils.IsNullOrEmpty(connectionPlayList.Image))
            {
                return;
            }

            if (this.imageListListView.Images.ContainsKey(connectionPlayList.ImageMD5))
            {
                return;
            }

            this.imageListListView.Images.Add(connectionPlayList.ImageMD5, ImageUtils.GetImageFromBytes(connectionPlayList.Image));
        }

        /// <summary>
        /// After the user confirms, deletes by name, removes the item and rebuilds the combo so the
        /// deleted name is no longer offered.
        /// </summary>
        private void DeleteLocalPlayList()
        {
            if (this.lvSessions.SelectedItems.Count != 1)
            {
                return;
            }

            var sessionItem = this.lvSessions.SelectedItems[0];
            var connectionPlayList = sessionItem.Tag as ConnectionPlayList;
            if (connectionPlayList == null)
            {
                return;
            }

            if (UIManager.ShowConfirmationMessage(String.Format(MsgResources.DeleteXPlayList, connectionPlayList.Name)))
            {
                PlayListManager.DeletePlayList(connectionPlayList.Name);
                this.lvSessions.Items.Remove(sessionItem);
                this.LoadDefaultPlayListAtStartupCombo();
            }
        }

        /// <summary>
        /// Deletes the connection from the current data source and refreshes the main view before
        /// removing the item here.
        /// </summary>
        private void DeleteSharedPlayList()
        {
            if (this.lvSharedSessions.SelectedItems.Count != 1)
            {
                return;
            }

            var sessionItem = this.lvSharedSessions.SelectedItems[0];
            var connection = sessionItem.Tag as Connection;
            if (connection == null)
            {
                return;
            }

            if (UIManager.ShowConfirmationMessage(String.Format(MsgResources.DeleteXPlayList, connection.Name)))
            {
                ConnectionManager.DeleteConnection(ConnectionManager.DataSource, connection);
                UIManager.RefreshView();
                this.lvSharedSessions.Items.Remove(sessionItem);
                this.LoadDefaultPlayListAtStartupCombo();
            }
        }

        /// <summary>
        /// The edit dialog returns null when cancelled, and nothing changes then.
        /// </summary>
        private void EditLocalPlayList()
        {
            if (this.lvSessions.SelectedItems.Count != 1)
            {
                return;
            }

            var sessionItem = this.lvSessions.SelectedItems[0];
            var connectionPlayList = sessionItem.Tag as ConnectionPlayList;
            if (connectionPlayList == null)
            {
                return;
            }

            var editedConnectionPlayList = PlayListManager.EditPlayList(connectionPlayList);
            if (editedConnectionPlayList == null)
            {
                return;
            }

            // The second argument is true when the name is unchanged, compared case-insensitively;
            // for example, renaming "Work" to "WORK" counts as unchanged. A failed save ends the
            // edit, leaving the list as it was.
            if (!PlayListManager.SavePlayList(editedConnectionPlayList, editedConnectionPlayList.Name.ToUpper() == connectionPlayList.Name.ToUpper()))
            {
                return;
            }

            // On a real rename the old entry is deleted. If it was the startup default, the
            // default moves to the new name.
            if (editedConnectionPlayList.Name.ToUpper() != connectionPlayList.Name.ToUpper())
            {
                PlayListManager.DeletePlayList(connectionPlayList.Name);
                if (OptionManager.Options.DefaultPlayList.ToUpper() == connectionPlayList.Name.ToUpper())
                {
                    PlayListManager.SetPlayListToDefault(editedConnectionPlayList.Name);
                }
            }

            connectionPlayList.Name = editedConnectionPlayList.Name;
            sessionItem.SubItems[0].Text = editedConnectionPlayList.Name;
            // The tag is replaced by the edited object, so later actions use the saved version.
            sessionItem.Tag = editedConnectionPlayList;

            if (editedConnectionPlayList.HasImage)
            {
                this.AddImage(editedConnectionPlayList);
                sessionItem.ImageKey = editedConnectionPlayList.ImageMD5;
            }
            else
            {
                sessionItem.ImageIndex = 0;
            }
            this.SetFocus(editedConnectionPlayList.Name);

            OptionManager.Options.LastOpenedPlayList = editedConnectionPlayList.Name;
            OptionManager.SaveOptions(false);

            this.LoadDefaultPlayListAtStartupCombo();
        }

        /// <summary>
        /// Edits the selected shared connection in the connection editor and reloads the shared
        /// list only when the dialog returns OK.
        /// </summary>
        private void EditSharedPlayList()
        {
            using (var frm = ActionManager.GetFormConnectionEditor(this.CurrentSharedPlayListConnection, null, ConnectionEditMode.Default, false))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    this.LoadSharedPlayLists();
                }
            }
        }

        /// <summary>
        /// Fixed entries come first: index 0 is the "no default" label and index 1 is the "last
        /// opened connections" label. The names from the visible tab's list follow.
        /// </summary>
        private void LoadDefaultPlayListAtStartupCombo()
        {
            this.cbDefaultAtStartUp.Items.Clear();
            this.cbDefaultAtStartUp.Items.Add(UIResources.lblNoDefault);
            this.cbDefaultAtStartUp.Items.Add(UIResources.lblLastOpenedConnections);

            if (this.tabControl.SelectedTab == this.tpLocal)
            { 
                foreach (System.Windows.Forms.ListViewItem item in this.lvSessions.Items)
                {
                    this.cbDefaultAtStartUp.Items.Add(item.Text);
                }
            }

            if (this.tabControl.SelectedTab == this.tpShared)
            {
                foreach (System.Windows.Forms.ListViewItem item in this.lvSharedSessions.Items)
                {
                    this.cbDefaultAtStartUp.Items.Add(item.Text);
                }
            }

            if (!String.IsNullOrEmpty(OptionManager.Options.DefaultPlayList))
            {
                // A default that starts with this marker string selects index 0, matching what the
                // change handler writes for index 0.
                if (OptionManager.Options.DefaultPlayList.StartsWith("3177799C-4367-4EB7-8100-6C725091BD12"))
                {
                    this.cbDefaultAtStartUp.SelectedIndex = 0;
                }
            }

            if (!String.IsNullOrEmpty(OptionManager.Options.DefaultPlayList))
            {
                // Selects the entry whose text equals the stored default, if there is one.
                this.cbDefaultAtStartUp.Text = OptionManager.Options.DefaultPlayList;
            }

            // Falls back to index 1. Because the change handler fires on every selection, an empty
            // stored default leads here and writes String.Empty back through SetPlayListToDefault.
            if (this.cbDefaultAtStartUp.SelectedIndex == -1)
            {
                this.cbDefaultAtStartUp.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Starts from a blank play list; a cancel or a failed save leaves the list unchanged.
        /// </summary>
        private void NewLocalPlayList()
        {
            var connectionPlayList = PlayListManager.EditPlayList(new ConnectionPlayList());
            if (connectionPlayList == null)
            {
                return;
            }

            if (!PlayListManager.SavePlayList(connectionPlayList, false))
            {
                return;
            }

            // The item is tagged with the copy read back from PlayListManager, while the icon is
            // taken from the edited object.
            var savedConnectionPlayList = PlayListManager.GetPlayList(connectionPlayList.Name);
            System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(savedConnectionPlayList.Name);
            item.Tag = savedConnectionPlayList;
            
            if (connectionPlayList.HasImage)
            {
                this.AddImage(connectionPlayList);
                item.ImageKey = connectionPlayList.ImageMD5;
            }
            else
            {
                item.ImageIndex = 0;
            }

            this.lvSessions.Items.Add(item);
            this.SetFocus(savedConnectionPlayList.Name);

            OptionManager.Options.LastOpenedPlayList = connectionPlayList.Name;
            OptionManager.SaveOptions(false);

            this.LoadDefaultPlayListAtStartupCombo();
        }

        /// <summary>
        /// Adds a new PlayList connection through ActionManager, then rebuilds the shared list so
        /// the new entry appears.
        /// </summary>
        private void NewSharedPlayList()
        { 
            ActionManager.AddConnection(ConnectionManager.CreateConnectionInstance(ConnectionType.PlayList, false), true, true);
            this.LoadSharedPlayLists();
        }

        /// <summary>
        /// Does nothing without a single selection. Otherwise it records the play list as last
        /// opened and queues its execution through ThreadManager.
        /// </summary>
        private void OpenCurrentPlayList(bool embedded)
        {
            var playList = this.CurrentPlayList;
            if (playList == null)
            {
                return;
            }

            OptionManager.Options.LastOpenedPlayList = playList.Name;
            OptionManager.SaveOptions(false);

            // The lambda captures the local playList, not CurrentPlayList, so execution does not
            // depend on the list selection once the form closes.
            ThreadManager.Push(() => PlayListManager.ExecutePlayList(playList, embedded, false), 100);
        }

        /// <summary>
        /// CurrentPlayList is re-read from the selection each time; it cannot change between these
        /// calls because nothing here alters the selection.
        /// </summary>
        private void SelectFromCurrent()
        {
            if (this.CurrentPlayList == null)
            {
                return;
            }

            OptionManager.Options.LastOpenedPlayList = this.CurrentPlayList.Name;
            OptionManager.SaveOptions(false);

            PlayListManager.SelectPlayList(this.CurrentPlayList);
        }

        /// <summary>
        /// New stays enabled at all times. The other actions need a single selection on the visible
        /// tab, and the startup options are shown only on the Local tab.
        /// </summary>
        private void SetControlStates()
        {
            this.butDelete.Enabled = this.CurrentPlayList != null;
            this.butEdit.Enabled = this.CurrentPlayList != null;
            this.butOpen.Enabled = this.CurrentPlayList != null;
            this.butOpenEmbedded.Enabled = this.CurrentPlayList != null;
            this.butSelectInNavigationPane.Enabled = this.CurrentPlayList != null;
            this.lblDefaultAtStartUp.Visible = this.tabControl.SelectedTab == this.tpLocal;
            this.cbDefaultAtStartUp.Visible = this.tabControl.SelectedTab == this.tpLocal;
            this.chkConfirmationAtStartup.Visible = this.tabControl.SelectedTab == this.tpLocal;
        }

        /// <summary>
        /// Searches only the local list, matching the tag's Name case-insensitively; the first
        /// match is selected and focused.
        /// </summary>
        private void SetFocus(string playListName)
        {
            if (String.IsNullOrEmpty(playListName))
            {
                return;
            }

            foreach (System.Windows.Forms.ListViewItem item in this.lvSessions.Items)
            {
                var playList = item.Tag as ConnectionPlayList;
                if (playList != null && playList.Name.ToUpper() == playListName.ToUpper())
                {
                    item.Selected = true;
                    this.lvSessions.Focus();
                    break;
                }
            }
        }
        
        /// <summary>
        /// The two checks are exclusive, since only one tab page can be selected.
        /// </summary>
        private void butDelete_Click(object sender, System.EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.tpLocal)
            {
                this.DeleteLocalPlayList();
            }

            if (this.tabControl.SelectedTab == this.tpShared)
            {
                this.DeleteSharedPlayList();
            }
        }

        private void butEdit_Click(object sender, System.EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.tpLocal)
            {
                this.EditLocalPlayList();
            }

            if (this.tabControl.SelectedTab == this.tpShared)
            {
                this.EditSharedPlayList();
            }
        }

        private void butNew_Click(object sender, System.EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.tpLocal)
            {
                this.NewLocalPlayList();
            }

            if (this.tabControl.SelectedTab == this.tpShared)
            {
                this.NewSharedPlayList();
            }
        }

        /// <summary>
        /// Setting DialogResult closes a form shown modally, and the selected play list is then
        /// opened embedded.
        /// </summary>
        private void butOpenEmbedded_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.OpenCurrentPlayList(true);
        }

        private void butOpen_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.OpenCurrentPlayList(false);
        }

        private void butSelectInNavigationPane_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;

            this.SelectFromCurrent();
        }

        /// <summary>
        /// Maps index 1 to an empty default and index 0 to the marker string; any other index
        /// stores the play list name shown in the combo.
        /// </summary>
        private void cbDefaultAtStartUp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbDefaultAtStartUp.SelectedIndex == 1)
            {
                PlayListManager.SetPlayListToDefault(String.Empty);
            }
            else
            {
                if (this.cbDefaultAtStartUp.SelectedIndex == 0)
                {
                    PlayListManager.SetPlayListToDefault("3177799C-4367-4EB7-8100-6C725091BD12");
                }
                else
                {
                    PlayListManager.SetPlayListToDefault(this.cbDefaultAtStartUp.Text);
                }
            }

            // The confirmation option stays usable unless the stored default equals the marker
            // string; the value is read back from the options, not from the combo.
            this.chkConfirmationAtStartup.Enabled = OptionManager.Options.DefaultPlayList != "3177799C-4367-4EB7-8100-6C725091BD12"; 
        }

        /// <summary>
        /// Saves on every change, including the one LoadPlayLists causes when it sets Checked to a
        /// different value.
        /// </summary>
        private void chkConfirmationAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            OptionManager.Options.PlayListConfirmationAtStartup = this.chkConfirmationAtStartup.Checked;
            OptionManager.SaveOptions(false);
        }

        /// <summary>
        /// The form closes even when the click selected nothing; in that case OpenCurrentPlayList
        /// returns without opening anything.
        /// </summary>
        private void lvSessions_DoubleClick(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.OpenCurrentPlayList(false);
            this.Close();
        }

        private void lvSessions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SetControlStates();
        }

        /// <summary>
        /// Goes through CurrentPlayList, which reads this list only while the Shared tab is
        /// selected.
        /// </summary>
        private void lvSharedSessions_DoubleClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.OpenCurrentPlayList(false);
            this.Close();
        }

        private void lvSharedSessions_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }
        
        /// <summary>
        /// Disposing the container also disposes the shared image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a header at the top, a tab control with two tile-view lists using
        /// 32x32 icons, New/Edit/Delete on the right, startup options below, and the open buttons
        /// in a bottom panel. It also attaches the event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageListListView = new System.Windows.Forms.ImageList(this.components);
            this.butNew = new System.Windows.Forms.Button();
            this.butDelete = new System.Windows.Forms.Button();
            this.butEdit = new System.Windows.Forms.Button();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butOpenEmbedded = new System.Windows.Forms.Button();
            this.butSelectInNavigationPane = new System.Windows.Forms.Button();
            this.butOpen = new System.Windows.Forms.Button();
            this.lblDefaultAtStartUp = new System.Windows.Forms.Label();
            this.lvSessions = new Daldevel.RemoteDesktopManager.Controls.ListViewXP();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.cbDefaultAtStartUp = new System.Windows.Forms.ComboBox();
            this.chkConfirmationAtStartup = new System.Windows.Forms.CheckBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpLocal = new System.Windows.Forms.TabPage();
            this.tpShared = new System.Windows.Forms.TabPage();
            this.lvSharedSessions = new Daldevel.RemoteDesktopManager.Controls.ListViewXP();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.horizontalPanel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpLocal.SuspendLayout();
            this.tpShared.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListListView
            // 
            this.imageListListView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListListView.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListListView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // butNew
            // 
            this.butNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butNew.Location = new System.Drawing.Point(543, 88);
            this.butNew.Name = "butNew";
            this.butNew.Size = new System.Drawing.Size(86, 26);
            this.butNew.TabIndex = 28;
            this.butNew.Text = "New";
            this.butNew.UseVisualStyleBackColor = true;
            this.butNew.Click += new System.EventHandler(this.butNew_Click);
            // 
            // butDelete
            // 
            this.butDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butDelete.Location = new System.Drawing.Point(543, 152);
            this.butDelete.Name = "butDelete";
            this.butDelete.Size = new System.Drawing.Size(86, 26);
            this.butDelete.TabIndex = 26;
            this.butDelete.Text = "Delete";
            this.butDelete.UseVisualStyleBackColor = true;
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // butEdit
            // 
            this.butEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butEdit.Location = new System.Drawing.Point(543, 120);
            this.butEdit.Name = "butEdit";
            this.butEdit.Size = new System.Drawing.Size(86, 26);
            this.butEdit.TabIndex = 24;
            this.butEdit.Text = "Edit";
            this.butEdit.UseVisualStyleBackColor = true;
            this.butEdit.Click += new System.EventHandler(this.butEdit_Click);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butOpenEmbedded);
            this.horizontalPanel1.Controls.Add(this.butSelectInNavigationPane);
            this.horizontalPanel1.Controls.Add(this.butOpen);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 376);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(634, 38);
            this.horizontalPanel1.TabIndex = 27;
            // 
            // butOpenEmbedded
            // 
            this.butOpenEmbedded.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOpenEmbedded.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.EmbeddedSmall;
            this.butOpenEmbedded.Location = new System.Drawing.Point(346, 6);
            this.butOpenEmbedded.Name = "butOpenEmbedded";
            this.butOpenEmbedded.Size = new System.Drawing.Size(150, 26);
            this.butOpenEmbedded.TabIndex = 24;
            this.butOpenEmbedded.Text = "Open Embedded";
            this.butOpenEmbedded.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butOpenEmbedded.UseVisualStyleBackColor = true;
            this.butOpenEmbedded.Click += new System.EventHandler(this.butOpenEmbedded_Click);
            // 
            // butSelectInNavigationPane
            // 
            this.butSelectInNavigationPane.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butSelectInNavigationPane.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonNavigationSmall;
            this.butSelectInNavigationPane.Location = new System.Drawing.Point(129, 6);
            this.butSelectInNavigationPane.Name = "butSelectInNavigationPane";
            this.butSelectInNavigationPane.Size = new System.Drawing.Size(210, 26);
            this.butSelectInNavigationPane.TabIndex = 0;
            this.butSelectInNavigationPane.Text = "Select in Navigation Pane";
            this.butSelectInNavigationPane.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butSelectInNavigationPane.UseVisualStyleBackColor = true;
            this.butSelectInNavigationPane.Click += new System.EventHandler(this.butSelectInNavigationPane_Click);
            // 
            // butOpen
            // 
            this.butOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOpen.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonConnectSmall;
            this.butOpen.Location = new System.Drawing.Point(502, 6);
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new System.Drawing.Size(122, 26);
            this.butOpen.TabIndex = 23;
            this.butOpen.Text = "Open";
            this.butOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butOpen.UseVisualStyleBackColor = true;
            this.butOpen.Click += new System.EventHandler(this.butOpen_Click);
            // 
            // lblDefaultAtStartUp
            // 
            this.lblDefaultAtStartUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDefaultAtStartUp.AutoSize = true;
            this.lblDefaultAtStartUp.Location = new System.Drawing.Point(5, 352);
            this.lblDefaultAtStartUp.Name = "lblDefaultAtStartUp";
            this.lblDefaultAtStartUp.Size = new System.Drawing.Size(93, 13);
            this.lblDefaultAtStartUp.TabIndex = 29;
            this.lblDefaultAtStartUp.Tag = Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblDefaultAtStartUp.Text = "Default at startup";
            // 
            // lvSessions
            // 
            this.lvSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvSessions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName});
            this.lvSessions.FullRowSelect = true;
            this.lvSessions.HideSelection = false;
            this.lvSessions.LargeImageList = this.imageListListView;
            this.lvSessions.Location = new System.Drawing.Point(6, 6);
            this.lvSessions.MultiSelect = false;
            this.lvSessions.Name = "lvSessions";
            this.lvSessions.Size = new System.Drawing.Size(513, 241);
            this.lvSessions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvSessions.TabIndex = 0;
            this.lvSessions.UseCompatibleStateImageBehavior = false;
            this.lvSessions.View = System.Windows.Forms.View.Tile;
            this.lvSessions.SelectedIndexChanged += new System.EventHandler(this.lvSessions_SelectedIndexChanged);
            this.lvSessions.DoubleClick += new System.EventHandler(this.lvSessions_DoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 40;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardPlayListLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(634, 61);
            this.freWizardHeader.SubTitle = "Manage your play list as you want.";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Play list management";
            // 
            // cbDefaultAtStartUp
            // 
            this.cbDefaultAtStartUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbDefaultAtStartUp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultAtStartUp.FormattingEnabled = true;
            this.cbDefaultAtStartUp.Location = new System.Drawing.Point(120, 349);
            this.cbDefaultAtStartUp.Name = "cbDefaultAtStartUp";
            this.cbDefaultAtStartUp.Size = new System.Drawing.Size(249, 21);
            this.cbDefaultAtStartUp.TabIndex = 29;
            this.cbDefaultAtStartUp.Tag = "[Value]";
            this.cbDefaultAtStartUp.SelectedIndexChanged += new System.EventHandler(this.cbDefaultAtStartUp_SelectedIndexChanged);
            // 
            // chkConfirmationAtStartup
            // 
            this.chkConfirmationAtStartup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkConfirmationAtStartup.AutoSize = true;
            this.chkConfirmationAtStartup.Location = new System.Drawing.Point(384, 351);
            this.chkConfirmationAtStartup.Name = "chkConfirmationAtStartup";
            this.chkConfirmationAtStartup.Size = new System.Drawing.Size(138, 17);
            this.chkConfirmationAtStartup.TabIndex = 30;
            this.chkConfirmationAtStartup.Text = "Confirmation at startup";
            this.chkConfirmationAtStartup.UseVisualStyleBackColor = true;
            this.chkConfirmationAtStartup.CheckedChanged += new System.EventHandler(this.chkConfirmationAtStartup_CheckedChanged);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpLocal);
            this.tabControl.Controls.Add(this.tpShared);
            this.tabControl.Location = new System.Drawing.Point(6, 65);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(533, 279);
            this.tabControl.TabIndex = 31;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tpLocal
            // 
            this.tpLocal.Controls.Add(this.lvSessions);
            this.tpLocal.Location = new System.Drawing.Point(4, 22);
            this.tpLocal.Name = "tpLocal";
            this.tpLocal.Padding = new System.Windows.Forms.Padding(3);
            this.tpLocal.Size = new System.Drawing.Size(525, 253);
            this.tpLocal.TabIndex = 0;
            this.tpLocal.Text = "Local";
            this.tpLocal.UseVisualStyleBackColor = true;
            // 
            // tpShared
            // 
            this.tpShared.Controls.Add(this.lvSharedSessions);
            this.tpShared.Location = new System.Drawing.Point(4, 22);
            this.tpShared.Name = "tpShared";
            this.tpShared.Padding = new System.Windows.Forms.Padding(3);
            this.tpShared.Size = new System.Drawing.Size(523, 251);
            this.tpShared.TabIndex = 1;
            this.tpShared.Text = "Shared";
            this.tpShared.UseVisualStyleBackColor = true;
            // 
            // lvSharedSessions
            // 
            this.lvSharedSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvSharedSessions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvSharedSessions.FullRowSelect = true;
            this.lvSharedSessions.HideSelection = false;
            this.lvSharedSessions.LargeImageList = this.imageListListView;
            this.lvSharedSessions.Location = new System.Drawing.Point(6, 6);
            this.lvSharedSessions.MultiSelect = false;
            this.lvSharedSessions.Name = "lvSharedSessions";
            this.lvSharedSessions.Size = new System.Drawing.Size(511, 239);
            this.lvSharedSessions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvSharedSessions.TabIndex = 1;
            this.lvSharedSessions.UseCompatibleStateImageBehavior = false;
            this.lvSharedSessions.View = System.Windows.Forms.View.Tile;
            this.lvSharedSessions.SelectedIndexChanged += new System.EventHandler(this.lvSharedSessions_SelectedIndexChanged);
            this.lvSharedSessions.DoubleClick += new System.EventHandler(this.lvSharedSessions_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 40;
            // 
            // FrmPlayListManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(634, 414);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.chkConfirmationAtStartup);
            this.Controls.Add(this.cbDefaultAtStartUp);
            this.Controls.Add(this.butNew);
            this.Controls.Add(this.lblDefaultAtStartUp);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.butDelete);
            this.Controls.Add(this.butEdit);
            this.Controls.Add(this.freWizardHeader);
            this.MinimumSize = new System.Drawing.Size(340, 350);
            this.Name = "FrmPlayListManager";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpLocal.ResumeLayout(false);
            this.tpShared.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
