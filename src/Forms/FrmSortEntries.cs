/*
 * Lets the user reorder the connections that share the GroupMain of a given group connection, and
 * stores that order as SortPriority values. The constructor keeps only the matching connections,
 * in their incoming order. Shown fills the list view with one item per connection, each tagged
 * with its Connection. The up and down buttons move the single selected item by one place. Closing
 * with OK writes descending priorities through SaveSortSession, while Reset writes zero to every
 * entry and then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmSortEntries : FrmBorder
    {
        private readonly List<Connection> connections;
        private IContainer components;
        private HorizontalPanel horizontalPanel;
        private Button butCancel;
        private Button butOk;
        private Button butUp;
        private Button butDown;
        private Button butReset;
        private ListView lvConnections;
        private ColumnHeader colImage;
        private ColumnHeader colName;
        private ImageList imageList;
        private FreWizardHeader freWizardHeader;

        /// <summary>
        /// currentGroupConnection is dereferenced for every entry, so it must not be null; entries
        /// whose GroupMain differs are skipped.
        /// </summary>
        public FrmSortEntries(IEnumerable<Connection> connections, Connection currentGroupConnection)
        {
            this.connections = new List<Connection>();

            foreach (var connection in connections)
            {
                if (connection.GroupMain != currentGroupConnection.GroupMain)
                    continue;

                this.connections.Add(connection);
            }

            // Becomes true once 999 or more entries match: 999 gives true and 998 gives false.
            this.ConnectionsOverflow = this.connections.Count() >= 999;
        }

        public bool ConnectionsOverflow { get; private set; }

        /// <summary>
        /// Clears and rebuilds the list from the filtered connections, so repeated calls do not
        /// duplicate items. The empty first cell sits under the icon column, and NameExpanded goes
        /// into the Name column. The Tag holds the Connection that SaveSortSession reads back.
        /// </summary>
        public void LoadConnectionList()
        {
            this.lvConnections.Items.Clear();

            imageList = ImageManager.SmallImageList;
            this.lvConnections.SmallImageList = imageList;

            foreach (var c in connections)
            {
                var item = new ListViewItem();
                item.SubItems.Add(c.NameExpanded);
                item.ImageIndex = ImageManager.GetImageIndex(c);
                item.Tag = c;
                lvConnections.Items.Add(item);
            }
            GuiHelper.SetExplorerTheme(lvConnections);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            this.Icon = UIManager.ApplicationIcon;
        }

        private void FrmSortSession_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only an OK result saves; Cancel leaves every SortPriority unchanged.
            if (this.DialogResult == DialogResult.OK)
            {
                SaveSortSession(false);
            }
        }

        private void FrmSortSession_Shown(object sender, EventArgs e)
        {
            LoadConnectionList();
        }

        private void MoveDown()
        {
            // Does nothing when there is no selection or when the selected item is already last.
            if (this.lvConnections.SelectedIndices.Count == 0 || this.lvConnections.SelectedIndices[0] + 1 >= this.lvConnections.Items.Count)
                return;
            
            int index = this.lvConnections.SelectedIndices[0];
            ListViewItem itm = this.lvConnections.Items[index];

            // Removing the item shifts the later items up, so inserting at index+1 places it one
            // step lower: A,B,C,D with B selected becomes A,C,D and then A,C,B,D.
            this.lvConnections.Items.Remove(this.lvConnections.SelectedItems[0]);
            this.lvConnections.Items.Insert(index+1, itm);
        }

        private void MoveUp()
        {
            if (this.lvConnections.SelectedIndices.Count == 0 || this.lvConnections.SelectedIndices[0] - 1 == -1)
                return;
            
            int index = this.lvConnections.SelectedIndices[0];
            ListViewItem itm =this.lvConnections.Items[index];

            this.lvConnections.Items.Remove(this.lvConnections.SelectedItems[0]);
            this.lvConnections.Items.Insert(index - 1, itm);
        }

        private void SaveSortSession(bool reset)
        {
            // With reset, every item gets 0. Otherwise numbering starts at the item count and
            // drops by one per connection, so three items get 3, 2 and 1, and the top of the list
            // has the highest value.
            int start = 0;
            if (!reset)
            {
                start = lvConnections.Items.Count;
            }

            // All saves run inside one batch, and the finally block ends it even when a save
            // throws.
            ConnectionManager.DataSource.BeginBatch();

            try
            {
                for (int i = 0; i < lvConnections.Items.Count; i++)
                {
                    UIManager.ShowWaitProgress(i, lvConnections.Items.Count, MsgResources.Saving);

                    ListViewItem item = lvConnections.Items[i];
                    var connection = item.Tag as Connection;

                    if (connection != null)
                    {
                        // Only connections whose priority actually changes are saved.
                        if (connection.SortPriority != start)
                        {
                            connection.SortPriority = start;
                            ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                        }
                        if (!reset)
                        {
                            start--;
                        }
                    }
                }

                UIManager.ShowWaitProgress(lvConnections.Items.Count, lvConnections.Items.Count, MsgResources.Saving);
            }
            catch (Exception e)
            {
                // A failure is logged rather than rethrown, and the items after the failing one
                // are not processed.
                LogManager.LogSilentError(e, true);
            }
            finally
            {
                UIManager.HideWaitProgress();
                ConnectionManager.DataSource.EndBatch();
            }
        }

        private void butDown_Click(object sender, EventArgs e)
        {
            MoveDown();
        }

        private void butReinitialize_Click(object sender, EventArgs e)
        {
            SaveSortSession(true);
            Close();
        }

        private void butUp_Click(object sender, EventArgs e)
        {
            MoveUp();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.freWizardHeader = new FreWizardHeader();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.butUp = new Button();
            this.butDown = new Button();
            this.butReset = new Button();
            this.lvConnections = new ListView();
            this.colImage = new ColumnHeader();
            this.colName = new ColumnHeader();
            this.imageList = new ImageList(this.components);
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();

            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25f);
            this.freWizardHeader.Image = Resources.DashboardSortLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(664, 61);
            this.freWizardHeader.SubTitle = "Select the connection you want to sort";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Sort Entries";

            this.horizontalPanel.BackColor = Color.Transparent;
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.horizontalPanel.Location = new Point(0, 422);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(664, 40);
            this.horizontalPanel.TabIndex = 5;

            this.butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(497, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;

            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(578, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;

            this.butUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butUp.Location = new Point(574, 67);
            this.butUp.Name = "butUp";
            this.butUp.Size = new Size(79, 23);
            this.butUp.TabIndex = 2;
            this.butUp.Tag = "[value]";
            this.butUp.Text = "▲";
            this.butUp.UseVisualStyleBackColor = true;
            this.butUp.Click += new EventHandler(this.butUp_Click);

            this.butDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butDown.Location = new Point(574, 96);
            this.butDown.Name = "butDown";
            this.butDown.Size = new Size(79, 23);
            this.butDown.TabIndex = 3;
            this.butDown.Tag = "[value]";
            this.butDown.Text = "▼";
            this.butDown.UseVisualStyleBackColor = true;
            this.butDown.Click += new EventHandler(this.butDown_Click);

            this.butReset.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butReset.Location = new Point(573, 143);
            this.butReset.Name = "butReset";
            this.butReset.Size = new Size(80, 23);
            this.butReset.TabIndex = 4;
            this.butReset.Text = "Reset";
            this.butReset.UseVisualStyleBackColor = true;
            this.butReset.Click += new EventHandler(this.butReinitialize_Click);

            this.lvConnections.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvConnections.Columns.AddRange(new ColumnHeader[] { this.colImage, this.colName });
            this.lvConnections.FullRowSelect = true;
            this.lvConnections.Location = new Point(5, 67);
            this.lvConnections.MultiSelect = false;
            this.lvConnections.Name = "lvConnections";
            this.lvConnections.Size = new Size(560, 349);
            this.lvConnections.SmallImageList = this.imageList;
            this.lvConnections.TabIndex = 1;
            this.lvConnections.UseCompatibleStateImageBehavior = false;
            this.lvConnections.View = View.Details;

            this.colImage.Text = "";
            this.colImage.Width = 30;

            this.colName.Text = "Name";
            this.colName.Width = 500;

            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new Size(16, 16);
            this.imageList.TransparentColor = Color.Transparent;

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(664, 462);
            this.Controls.Add(this.lvConnections);
            this.Controls.Add(this.butReset);
            this.Controls.Add(this.butDown);
            this.Controls.Add(this.butUp);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.freWizardHeader);
            this.MinimumSize = new Size(680, 500);
            this.Name = "FrmSortEntries";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sort Entries";
            this.FormClosed += new FormClosedEventHandler(this.FrmSortSession_FormClosed);
            this.Shown += new EventHandler(this.FrmSortSession_Shown);
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
