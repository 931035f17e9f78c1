/*
 * Shows a dialog where the user picks a connection group from a read-only tree and can add or
 * remove scratch groups. The caller fills the tree with LoadConnectionList, which loads
 * connections, adds group entries, replays the groups kept in the static tempGroups list and
 * selects the starting group. After the dialog closes, the caller reads CurrentGroup. New groups
 * live only in tempGroups and the tree, and only groups in that list can be deleted. The Current
 * Group button closes the dialog with OK and makes CurrentGroup return the main form's group
 * instead of the tree selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSelectGroup : FrmBorder
    {
        #region Attributes
        /// <summary>
        /// Static, so groups added in one instance of the dialog are replayed by LoadConnectionList
        /// in every later instance for the life of the process.
        /// </summary>
        private static readonly List<string> tempGroups = new List<string>();
        /// <summary>
        /// Set by the Current Group button. Once true, CurrentGroup ignores the tree selection for
        /// this instance.
        /// </summary>
        private bool currentGroupSelected;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private Daldevel.RemoteDesktopManager.Controls.ToolStripEx ToolStrip;
        private System.Windows.Forms.ToolStripLabel lblNewGroup;
        private System.Windows.Forms.ToolStripTextBox txtGroup;
        private System.Windows.Forms.ToolStripButton butAddGroup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton butDeleteGroup;
        private System.Windows.Forms.ToolStripLabel lblTwoSpaces;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Button butCurrentGroup;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button butCollapseAll;
        private System.Windows.Forms.Button butExpandAll;
        private Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionTreeListView freConnectionTreeView;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        #endregion

        #region Constructor

        public FrmSelectGroup()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the main form's current group if the Current Group button was pressed, otherwise
        /// the group selected in the tree.
        /// </summary>
        public string CurrentGroup
        {
            get
            {
                if (this.currentGroupSelected)
                {
                    return UIManager.FrmMain.CurrentGroup;
                }

                return this.freConnectionTreeView.SelectedGroup;
            }
        }        
        public bool MultiSelect
        {
            set { freConnectionTreeView.MultiSelect = value; }
            get { return freConnectionTreeView.MultiSelect; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The order matters: the view flags are set before connections load, and groups are built
        /// only after the extra group entries are appended. CollapseAll and SelectGroup run last so
        /// that the expansion done by AddGroup is undone before the starting group is selected.
        /// </summary>
        public void LoadConnectionList(string group, Connection[] connections, bool showSessionGroupOnly, bool showCredentialGroupOnly)
        {
            this.freConnectionTreeView.ShowSessionGroupOnly = showSessionGroupOnly;
            this.freConnectionTreeView.ShowCredentialGroupOnly = showCredentialGroupOnly;
            this.freConnectionTreeView.ReadOnly = true;
            this.freConnectionTreeView.LoadConnectionList(connections);

            List<Connection> conList = new List<Connection>(connections);
            // Each non-empty name returned for the starting group becomes a group connection, so
            // LoadGroups receives it together with the real connections.
            var names = GroupConnectionTypeManager.GetMultiGroups(group);
            foreach (var name in names)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    var con = ConnectionManager.CreateGroupConnection(name);
                    conList.Add(con);
                }
            }

            this.freConnectionTreeView.LoadGroups(conList.ToArray());
            // False means no selection happens here, so the single SelectGroup call at the end
            // decides the selected node.
            foreach (var item in tempGroups)
            {
                this.AddGroup(item, false);
            }
         
            this.freConnectionTreeView.CollapseAll();
            this.freConnectionTreeView.SelectGroup(group, ConnectionRootType.Sessions);
        }

        protected override void AfterTranslate()
        {
            base.AfterTranslate();
            this.butAddGroup.Text = UIResources.butAddGroup;
            this.lblNewGroup.Text = UIResources.lblNewGroup;
        }

        /// <summary>
        /// The designer sets MultiSelect to true; the line below forces single selection. The
        /// tooltip shows the main form's current group, the value CurrentGroup returns after that
        /// button is used.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            UIManager.ApplyStyle(ToolStrip);

            this.freConnectionTreeView.MultiSelect = false;
            this.freConnectionTreeView.UseOptionFilter = false;
            this.freConnectionTreeView.ShowSessionGroupOnly = true;

            this.toolTip.SetToolTip(this.butCurrentGroup, UIManager.FrmMain.CurrentGroup);
        }

        /// <summary>
        /// Does nothing if a node with this name already exists. Otherwise it creates the node,
        /// expands its parent chain and selects it only when the node has a parent.
        /// </summary>
        private void AddGroup(string group, bool selectGroupNode)
        {
            TreeListNode node = this.freConnectionTreeView.FindItem(group) as TreeListNode;
            if (node != null)
            {
                return;
            }

            node = this.freConnectionTreeView.LoadGroup(group, false);
            if (node != null && node.ParentNode != null)
            {
                node.ParentNode.ExpandAll();
                if (selectGroupNode)
                {
                    this.freConnectionTreeView.SelectGroup(group, ConnectionRootType.Sessions);
                }
            }
        }

        private void butCollapseAll_Click(object sender, EventArgs e)
        {
            this.freConnectionTreeView.CollapseAll();
        }

        private void butCurrentGroup_Click(object sender, EventArgs e)
        {
            this.currentGroupSelected = true;
        }

        /// <summary>
        /// Deletion is refused for any group not in tempGroups, so groups that came from loaded
        /// connections stay. The name is removed from the list before its node is deleted from the
        /// tree.
        /// </summary>
        private void butDeleteGroup_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.CurrentGroup))
            {
                return;
            }

            if (tempGroups.IndexOf(this.CurrentGroup) < 0)
            {
                UIManager.ShowWarningMessage(MsgResources.TheGroupMustNotBeUsedByASessionToBeRemoved);
                return;
            }
         
            TreeListNode node = this.freConnectionTreeView.LoadGroup(this.CurrentGroup, true);
            tempGroups.Remove(this.CurrentGroup);
            if (node != null)
            {
                this.freConnectionTreeView.TreeView.DeleteNode(node);
            }
        }

        private void butExpandAll_Click(object sender, EventArgs e)
        {
            this.freConnectionTreeView.ExpandAll();
        }

        /// <summary>
        /// The typed name is nested under the current group by FileUtils.Combine when a group is
        /// selected. The result is appended to tempGroups even when AddGroup then finds an existing
        /// node and returns early.
        /// </summary>
        private void butNewGroup_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtGroup.Text))
            {
                return;
            }

            string group = this.txtGroup.Text;
            if (!string.IsNullOrEmpty(this.CurrentGroup))
            {
                group = Daldevel.Utils.FileUtils.Combine(this.CurrentGroup, group);
            }

            tempGroups.Add(group);
            this.AddGroup(group, true);
        }

        /// <summary>
        /// Double-clicking a tree node acts like OK, closing the dialog with DialogResult.OK.
        /// </summary>
        private void freConnectionTreeView_DoubleClick(object sender, EventArgs e)
        {
            this.butOk.PerformClick();
        }
        #endregion

        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The add/delete toolbar is created with Visible set to false. butCurrentGroup has
        /// DialogResult.OK, so clicking it both sets the flag and closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.freConnectionTreeView = new Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionTreeListView();
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.ToolStrip = new Daldevel.RemoteDesktopManager.Controls.ToolStripEx();
            this.lblTwoSpaces = new System.Windows.Forms.ToolStripLabel();
            this.lblNewGroup = new System.Windows.Forms.ToolStripLabel();
            this.txtGroup = new System.Windows.Forms.ToolStripTextBox();
            this.butAddGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.butDeleteGroup = new System.Windows.Forms.ToolStripButton();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butCollapseAll = new System.Windows.Forms.Button();
            this.butExpandAll = new System.Windows.Forms.Button();
            this.butCurrentGroup = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ToolStrip.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // freConnectionTreeView
            // 
            this.freConnectionTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.freConnectionTreeView.CustomFilterString = null;
            this.freConnectionTreeView.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionTreeView.Location = new System.Drawing.Point(9, 67);
            this.freConnectionTreeView.MultiSelect = true;
            this.freConnectionTreeView.Name = "freConnectionTreeView";
            this.freConnectionTreeView.Size = new System.Drawing.Size(666, 349);
            this.freConnectionTreeView.TabIndex = 0;
            this.freConnectionTreeView.DoubleTreeNodeClick += new System.EventHandler(this.freConnectionTreeView_DoubleClick);
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(516, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(597, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // ToolStrip
            // 
            this.ToolStrip.ClickThrough = true;
            this.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblTwoSpaces,
            this.lblNewGroup,
            this.txtGroup,
            this.butAddGroup,
            this.toolStripSeparator1,
            this.butDeleteGroup});
            this.ToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.ToolStrip.Location = new System.Drawing.Point(0, 61);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Padding = new System.Windows.Forms.Padding(0, 5, 1, 0);
            this.ToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.ToolStrip.Size = new System.Drawing.Size(584, 32);
            this.ToolStrip.TabIndex = 0;
            this.ToolStrip.Text = "toolStrip1";
            this.ToolStrip.Visible = false;
            // 
            // lblTwoSpaces
            // 
            this.lblTwoSpaces.Name = "lblTwoSpaces";
            this.lblTwoSpaces.Size = new System.Drawing.Size(13, 24);
            this.lblTwoSpaces.Text = "  ";
            // 
            // lblNewGroup
            // 
            this.lblNewGroup.Name = "lblNewGroup";
            this.lblNewGroup.Size = new System.Drawing.Size(67, 24);
            this.lblNewGroup.Text = "New Group";
            // 
            // txtGroup
            // 
            this.txtGroup.Margin = new System.Windows.Forms.Padding(2);
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.Size = new System.Drawing.Size(100, 23);
            // 
            // butAddGroup
            // 
            this.butAddGroup.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.GroupSmall;
            this.butAddGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butAddGroup.Name = "butAddGroup";
            this.butAddGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.butAddGroup.Size = new System.Drawing.Size(85, 24);
            this.butAddGroup.Text = "Add Group";
            this.butAddGroup.Click += new System.EventHandler(this.butNewGroup_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // butDeleteGroup
            // 
            this.butDeleteGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDeleteGroup.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
            this.butDeleteGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDeleteGroup.Name = "butDeleteGroup";
            this.butDeleteGroup.Size = new System.Drawing.Size(23, 24);
            this.butDeleteGroup.Text = "Delete group";
            this.butDeleteGroup.Click += new System.EventHandler(this.butDeleteGroup_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardGroupLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(684, 61);
            this.freWizardHeader.SubTitle = "Select or manage group / folder";
            this.freWizardHeader.TabIndex = 4;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Group / Folder";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCollapseAll);
            this.horizontalPanel1.Controls.Add(this.butExpandAll);
            this.horizontalPanel1.Controls.Add(this.butCurrentGroup);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 424);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(684, 38);
            this.horizontalPanel1.TabIndex = 13;
            // 
            // butCollapseAll
            // 
            this.butCollapseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butCollapseAll.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCollapseAllSmall;
            this.butCollapseAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butCollapseAll.Location = new System.Drawing.Point(130, 7);
            this.butCollapseAll.Name = "butCollapseAll";
            this.butCollapseAll.Size = new System.Drawing.Size(120, 26);
            this.butCollapseAll.TabIndex = 13;
            this.butCollapseAll.Text = "Collapse All";
            this.butCollapseAll.UseVisualStyleBackColor = true;
            this.butCollapseAll.Click += new System.EventHandler(this.butCollapseAll_Click);
            // 
            // butExpandAll
            // 
            this.butExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butExpandAll.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExpandAllSmall;
            this.butExpandAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butExpandAll.Location = new System.Drawing.Point(7, 7);
            this.butExpandAll.Name = "butExpandAll";
            this.butExpandAll.Size = new System.Drawing.Size(120, 26);
            this.butExpandAll.TabIndex = 12;
            this.butExpandAll.Text = "Expand All";
            this.butExpandAll.UseVisualStyleBackColor = true;
            this.butExpandAll.Click += new System.EventHandler(this.butExpandAll_Click);
            // 
            // butCurrentGroup
            // 
            this.butCurrentGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCurrentGroup.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butCurrentGroup.Location = new System.Drawing.Point(391, 7);
            this.butCurrentGroup.Name = "butCurrentGroup";
            this.butCurrentGroup.Size = new System.Drawing.Size(119, 26);
            this.butCurrentGroup.TabIndex = 4;
            this.butCurrentGroup.Tag = "[Value]";
            this.butCurrentGroup.Text = "Current Group";
            this.butCurrentGroup.UseVisualStyleBackColor = true;
            this.butCurrentGroup.Click += new System.EventHandler(this.butCurrentGroup_Click);
            // 
            // toolTip
            // 
            this.toolTip.Tag = "[Value]";
            // 
            // FrmSelectGroup
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(684, 462);
            this.Controls.Add(this.freConnectionTreeView);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.ToolStrip);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FrmSelectGroup";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
