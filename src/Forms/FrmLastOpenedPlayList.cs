/*
 * Shows a checklist of connections and turns the rows still checked into a play list named
 * "LastOpened". Rows come from LoadConnectionList, and each row keeps its Connection in Tag. The
 * PlayList property reads that Tag back later. DoInitializeComponent must run before
 * LoadConnectionList, because it creates the sort helper that loading switches off and on.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmLastOpenedPlayList : FrmBase
    {
        /// <summary>
        /// Stays null until DoInitializeComponent runs. LoadConnectionList dereferences it without
        /// a check.
        /// </summary>
        private ListViewSortHelper sortHelper = null;

        public ConnectionPlayList PlayList
        {
            get
            {
                // A new list is built on every read. It follows the rows' current display order,
                // so sorting changes the item order. Rows that are unchecked, or whose Tag is not
                // a Connection, are left out.
                var playList = new ConnectionPlayList("LastOpened");
                foreach (ListViewItem lvi in lvSessions.Items)
                {
                    if (lvi.Checked)
                    {
                        var c = lvi.Tag as Connection;
                        if (c != null)
                        {
                            playList.Add(new ConnectionPlayListItem(c.DataSourceID, c.ID));
                        }
                    }
                }

                return playList;
            }
        }

        public void LoadConnectionList(Connection[] connections)
        {
            // Sorting is paused while rows are added and turned back on in the finally block, even
            // if adding throws.
            sortHelper.Enabled = false;
            try
            {
                foreach (var c in connections)
                {
                    // Rows are appended to any already present, so a second call adds to the
                    // earlier rows. Every new row starts checked.
                    ListViewItem i = lvSessions.Items.Add(c.NameExpanded);
                    i.SubItems.Add(c.HostExpanded);
                    i.SubItems.Add(c.GroupMain);
                    i.Tag = c;
                    i.Checked = true;
                }

                UIManager.ApplyStyle(lvSessions);

                SetControlState();
            }
            finally
            {
                sortHelper.Enabled = true;
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();

            var columnSortConverters = new[]
				{
					typeof(ListViewTextSort),
					typeof(ListViewTextSort),
					typeof(ListViewTextSort)
				};
            sortHelper = new ListViewSortHelper(lvSessions, columnSortConverters);
        }

        private void SetControlState()
        {
            // The header text is replaced only when a default play list name is set. Otherwise the
            // designer's title and subtitle stay.
            if (!string.IsNullOrEmpty(OptionManager.Options.DefaultPlayList))
            {
                freWizardHeader.Title = string.Format(MsgResources.DefaultPlayListX, OptionManager.Options.DefaultPlayList);
                freWizardHeader.SubTitle = MsgResources.PleaseVerifyYourSelection;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            butOpen = new System.Windows.Forms.Button();
            butCancel = new System.Windows.Forms.Button();
            freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            lvSessions = new Daldevel.RemoteDesktopManager.Controls.ListViewXP();
            colName = new System.Windows.Forms.ColumnHeader();
            colHost = new System.Windows.Forms.ColumnHeader();
            colGroup = new System.Windows.Forms.ColumnHeader();
            horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOpen
            // 
            butOpen.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            butOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
            butOpen.Image = Properties.Resources.RibbonConnectSmall;
            butOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            butOpen.Location = new System.Drawing.Point(413, 6);
            butOpen.Name = "butOpen";
            butOpen.Size = new System.Drawing.Size(166, 26);
            butOpen.TabIndex = 0;
            butOpen.Text = "Open";
            butOpen.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            butCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            butCancel.Location = new System.Drawing.Point(585, 6);
            butCancel.Name = "butCancel";
            butCancel.Size = new System.Drawing.Size(75, 26);
            butCancel.TabIndex = 1;
            butCancel.Text = "Cancel";
            butCancel.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader
            // 
            freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            freWizardHeader.Image = Properties.Resources.DashboardPlayListLarge;
            freWizardHeader.Location = new System.Drawing.Point(0, 0);
            freWizardHeader.Name = "freWizardHeader";
            freWizardHeader.Size = new System.Drawing.Size(672, 61);
            freWizardHeader.SubTitle = "Do you want to restore the last opened connections?";
            freWizardHeader.TabIndex = 0;
            freWizardHeader.TabStop = false;
            freWizardHeader.Title = "Restore opened connection";
            // 
            // horizontalPanel1
            // 
            horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            horizontalPanel1.Controls.Add(butCancel);
            horizontalPanel1.Controls.Add(butOpen);
            horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            horizontalPanel1.Location = new System.Drawing.Point(0, 382);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new System.Drawing.Size(672, 38);
            horizontalPanel1.TabIndex = 2;
            // 
            // lvSessions
            // 
            lvSessions.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            lvSessions.CheckBoxes = true;
            lvSessions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            colName,
            colHost,
            colGroup});
            lvSessions.FullRowSelect = true;
            lvSessions.HideSelection = false;
            lvSessions.Location = new System.Drawing.Point(8, 67);
            lvSessions.MultiSelect = false;
            lvSessions.Name = "lvSessions";
            lvSessions.Size = new System.Drawing.Size(656, 305);
            lvSessions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            lvSessions.TabIndex = 1;
            lvSessions.UseCompatibleStateImageBehavior = false;
            lvSessions.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            colName.Text = "Name";
            colName.Width = 147;
            // 
            // colHost
            // 
            colHost.Text = "Host";
            colHost.Width = 140;
            // 
            // colGroup
            // 
            colGroup.Text = "Group";
            colGroup.Width = 261;
            // 
            // FrmLastOpenedPlayList
            // 
            this.AcceptButton = butOpen;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = butCancel;
            this.ClientSize = new System.Drawing.Size(672, 420);
            this.Controls.Add(lvSessions);
            this.Controls.Add(freWizardHeader);
            this.Controls.Add(horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FrmLastOpenedPlayList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Button butOpen;
        private Button butCancel;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private Daldevel.RemoteDesktopManager.Controls.ListViewXP lvSessions;
        private ColumnHeader colName;
        private ColumnHeader colHost;
        private ColumnHeader colGroup;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
