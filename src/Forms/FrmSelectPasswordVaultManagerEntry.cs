/*
 * Shows a dialog that lists credential entries from PVMManager in a tree and returns the chosen
 * entry's ID through Uuid. LoadItemsInTreeView rebuilds the tree from scratch: it adds a bold root
 * node, files each entry under a group taken from its path, then sorts. Each selection change
 * calls SetControlStates, which enables OK only when Uuid is non-empty. A double-click repeats
 * that check before pressing OK, and both the refresh image and the open-manager link reload the
 * whole tree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmSelectPasswordVaultManagerEntry : FrmSelectTreeViewEntry
    {
        private System.ComponentModel.IContainer components;
        private ImageList imageListTreeView;

        private Button butOk;
        private Button butCancel;
        private PictureBox imRefresh;
        private LinkLabel butOpenPasswordVaultManager;
        private Daldevel.RemoteDesktopManager.Controls.TreeViewMultiSelect tvList;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private Button butCollapseAll;
        private Button butExpandAll;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        /// <summary>
        /// Null when nothing is selected or the selected node has child nodes, so the root and
        /// group nodes are never returned; otherwise the entry ID stored in the node's Tag.
        /// </summary>
        public string Uuid
        {
            get
            {
                if (tvList.SelectedNodes.Count == 0)
                { 
                    return null; 
                }

                if (tvList.SelectedNodes[0].Nodes.Count > 0)
                { 
                    return null; 
                }

                return tvList.SelectedNodes[0].Tag as string;
            }
        }

        protected override TreeView TreeView
        {
            get { return tvList; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        protected override  void LoadItemsInTreeView()
        {
            tvList.BeginUpdate();
            try
            {
                // Cleared before re-adding so repeated reloads keep the group icon at index 0 and
                // the credential icon at index 1, which the root node and LoadItemInTreeView rely
                // on.
                imageListTreeView.Images.Clear();
                imageListTreeView.Images.Add(ImageManager.GroupSmall);
                imageListTreeView.Images.Add(Resources.RibbonCredentialsSmall);

                tvList.Nodes.Clear();

                PVMManager.PVMInfo[] infos = PVMManager.GetEntries();

                foreach (PVMManager.PVMInfo info in infos)
                {
                    // The root is only created once the first entry arrives, so an empty result
                    // leaves the tree with no nodes; LoadItemInTreeView reads Nodes[0] and needs
                    // it to exist.
                    if (tvList.Nodes.Count == 0)
                    {
                        TreeNode node = tvList.Nodes.Add("List");
                        node.ImageIndex = 0;
                        node.SelectedImageIndex = 0;
                        node.NodeFont = new Font(tvList.Font, FontStyle.Bold);
                    }

                    string strName = PVMManager.Normalize(FileManager.GetFileName(info.Name));

                    // With a user name of admin, the label gains the suffix [admin].
                    if (!String.IsNullOrEmpty(info.UserName))
                    {
                        strName += String.Format(" [{0}]", info.UserName);
                    }

                    // The directory part of the entry's name picks the group, and the ID becomes
                    // the Tag that Uuid returns.
                    LoadItemInTreeView(FileManager.GetDirectoryName(info.Name), strName, info.ID);
                }

                tvList.Sort();
            }
            finally
            {
                // Runs in finally so a failure while loading does not leave the tree stuck without
                // redrawing.
                tvList.EndUpdate();
            }

            AfterLoadItemsInTreeView();
        }

        protected override void SetControlStates()
        {
            butOk.Enabled = !String.IsNullOrEmpty(this.Uuid);
        }

        private void LoadItemInTreeView( string groupParameter, string name, string tag)
        {
            TreeNode nodeGroup = tvList.Nodes[0];

            // An empty group path puts the entry directly under the root.
            if (!String.IsNullOrEmpty(groupParameter))
            {
                nodeGroup = GuiHelper.FindTreeNodeGroup(tvList.Nodes[0], groupParameter, 0);
                nodeGroup.Text = PVMManager.Normalize(nodeGroup.Text);
            }

            TreeNode nodeEntry = nodeGroup.Nodes.Add(PVMManager.Normalize(name));
            nodeEntry.Tag = tag;
            nodeEntry.ImageIndex = 1;
        }

        private void butCollapseAll_Click(object sender, EventArgs e)
        {
            // Collapsing everything and then re-expanding the root keeps the top-level groups
            // visible.
            tvList.CollapseAll();
            if (tvList.Nodes.Count > 0)
            {
                tvList.Nodes[0].Expand();
            }
        }

        private void butExpandAll_Click(object sender, EventArgs e)
        {
            tvList.ExpandAll();
        }

        private void butOpenKeePassPassWordSafe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // NotRunning shows an error and UserAbort returns quietly; any other status reloads
            // the tree.
            PVMManager.PasswordVaultManagerStatus status = PVMManager.EnsureIsPresent();

            if (status == PVMManager.PasswordVaultManagerStatus.NotRunning)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindPasswordVaultManager, false);
                return;
            }
            else if (status == PVMManager.PasswordVaultManagerStatus.UserAbort)
            {
                return;
            }

            LoadItemsInTreeView();
        }

        private void imRefresh_Click(object sender, EventArgs e)
        {
            LoadItemsInTreeView();
        }

        private void tvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SetControlStates();
        }

        private void tvList_DoubleClick(object sender, EventArgs e)
        {
            // Ignores double-clicks on groups or empty space; PerformClick raises butOk's
            // DialogResult.OK, which closes the dialog.
            if (!this.butOk.Enabled)
            { 
                return;
            }

            this.butOk.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// butOk starts disabled until a selection makes Uuid non-empty; AcceptButton and
        /// CancelButton map Enter and Escape to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.imRefresh = new System.Windows.Forms.PictureBox();
            this.butOpenPasswordVaultManager = new System.Windows.Forms.LinkLabel();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.tvList = new Daldevel.RemoteDesktopManager.Controls.TreeViewMultiSelect();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butCollapseAll = new System.Windows.Forms.Button();
            this.butExpandAll = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imRefresh)).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListTreeView.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Enabled = false;
            this.butOk.Location = new System.Drawing.Point(439, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 5;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(519, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // imRefresh
            // 
            this.imRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.imRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imRefresh.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRefreshSmall;
            this.imRefresh.Location = new System.Drawing.Point(576, 70);
            this.imRefresh.Name = "imRefresh";
            this.imRefresh.Size = new System.Drawing.Size(16, 16);
            this.imRefresh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imRefresh.TabIndex = 7;
            this.imRefresh.TabStop = false;
            this.imRefresh.Click += new System.EventHandler(this.imRefresh_Click);
            // 
            // butOpenPasswordVaultManager
            // 
            this.butOpenPasswordVaultManager.AutoSize = true;
            this.butOpenPasswordVaultManager.Location = new System.Drawing.Point(12, 73);
            this.butOpenPasswordVaultManager.Name = "butOpenPasswordVaultManager";
            this.butOpenPasswordVaultManager.Size = new System.Drawing.Size(154, 13);
            this.butOpenPasswordVaultManager.TabIndex = 46;
            this.butOpenPasswordVaultManager.TabStop = true;
            this.butOpenPasswordVaultManager.Text = "Open Password Vault Manager";
            this.butOpenPasswordVaultManager.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butOpenKeePassPassWordSafe_LinkClicked);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Daldevel.RemoteDesktopManager.Properties.Resources.ApplicationVault48x48;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(602, 61);
            this.freWizardHeader.SubTitle = "Select credentials from the list";
            this.freWizardHeader.TabIndex = 47;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Password Vault Manager Credentials list";
            // 
            // tvList
            // 
            this.tvList.AllowDrop = true;
            this.tvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvList.FullRowSelect = true;
            this.tvList.HideSelection = false;
            this.tvList.ImageIndex = 0;
            this.tvList.ImageList = this.imageListTreeView;
            this.tvList.Location = new System.Drawing.Point(9, 96);
            this.tvList.Name = "tvList";
            this.tvList.SelectedImageIndex = 0;
            this.tvList.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.tvList.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.tvList.SelectionMode = Daldevel.RemoteDesktopManager.Controls.TreeViewSelectionMode.SingleSelect;
            this.tvList.ShowLines = false;
            this.tvList.ShowRootLines = false;
            this.tvList.Size = new System.Drawing.Size(584, 328);
            this.tvList.TabIndex = 48;
            this.tvList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvList_AfterSelect);
            this.tvList.DoubleClick += new System.EventHandler(this.tvList_DoubleClick);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCollapseAll);
            this.horizontalPanel1.Controls.Add(this.butExpandAll);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 430);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(602, 38);
            this.horizontalPanel1.TabIndex = 49;
            // 
            // butCollapseAll
            // 
            this.butCollapseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butCollapseAll.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCollapseAllSmall;
            this.butCollapseAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butCollapseAll.Location = new System.Drawing.Point(132, 6);
            this.butCollapseAll.Name = "butCollapseAll";
            this.butCollapseAll.Size = new System.Drawing.Size(120, 26);
            this.butCollapseAll.TabIndex = 17;
            this.butCollapseAll.Text = "Collapse All";
            this.butCollapseAll.UseVisualStyleBackColor = true;
            this.butCollapseAll.Click += new System.EventHandler(this.butCollapseAll_Click);
            // 
            // butExpandAll
            // 
            this.butExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butExpandAll.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonExpandAllSmall;
            this.butExpandAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butExpandAll.Location = new System.Drawing.Point(9, 6);
            this.butExpandAll.Name = "butExpandAll";
            this.butExpandAll.Size = new System.Drawing.Size(120, 26);
            this.butExpandAll.TabIndex = 16;
            this.butExpandAll.Text = "Expand All";
            this.butExpandAll.UseVisualStyleBackColor = true;
            this.butExpandAll.Click += new System.EventHandler(this.butExpandAll_Click);
            // 
            // FrmSelectPasswordVaultManagerEntry
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(602, 468);
            this.Controls.Add(this.tvList);
            this.Controls.Add(this.butOpenPasswordVaultManager);
            this.Controls.Add(this.imRefresh);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "FrmSelectPasswordVaultManagerEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            ((System.ComponentModel.ISupportInitialize)(this.imRefresh)).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
