/*
 * Shows the entries of a 1Password keychain as a searchable tree and reports the chosen entry's
 * folder path and id. The keychain is either given to the constructor or, when only a connection
 * is given, fetched from the connection's credentials the first time the base class asks to load
 * items. FilterItemsInTreeView rebuilds the whole tree on each load and on each keystroke in the
 * search box: a bold root, an Unassigned group, folder groups built from each item's parent chain,
 * then one leaf per credential tagged with its item. CurrentItem reads the selection and drives
 * both the Ok button state and the public title and id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms {
    public partial class FrmSelectOnePasswordEntry : FrmSelectTreeViewEntry {
        public FrmSelectOnePasswordEntry() {

        }

        /// <summary>
        /// A null keychain leaves both databaseName and the keychain unset.
        /// </summary>
        public FrmSelectOnePasswordEntry(OnePasswordManagement.Keychain keychain, string databaseName) {
            if (keychain == null) return;

            this.databaseName = databaseName;
            this.onePasswordKeychain = keychain;
        }

        public FrmSelectOnePasswordEntry(Connection connection) {
            this.connection = connection;
        }

        public string OnePasswordTitle {
            get {
                if (this.CurrentItem == null) {
                    return null;
                }

                // Example: an item "Mail" in folder "Work" inside folder "Personal" gives
                // "Personal\Work\Mail" on Windows; an item with no folder gives "\Mail" because
                // the group string is empty.
                var title = this.GetItemGroupString(this.CurrentItem);
                title += Path.DirectorySeparatorChar + this.CurrentItem.Name;

                return title;
            }
        }

        public string OnePasswordUuid {
            get {
                if (this.CurrentItem == null) {
                    return null;
                }

                return this.CurrentItem.Id;
            }
        }

        protected override TreeView TreeView {
            get { return this.tvList; }
        }

        /// <summary>
        /// Only the first selected node is examined, and a node with children counts as no choice.
        /// The as cast yields null for any node whose Tag is not a KeychainItem.
        /// </summary>
        OnePasswordManagement.KeychainItem CurrentItem {
            get {
                //ignore multi-select for now
                if (tvList.SelectedNodes.Count == 0) {
                    return null;
                }
                if (tvList.SelectedNodes[0].Nodes.Count > 0) {
                    return null;
                }
                return tvList.SelectedNodes[0].Tag as OnePasswordManagement.KeychainItem;
            }
        }

        protected override void DoInitializeComponent() {
            base.DoInitializeComponent();

            InitializeComponent();
        }

        /// <summary>
        /// The keychain is fetched only when none is held yet, so a refresh reuses the one already
        /// loaded.
        /// </summary>
        protected override void LoadItemsInTreeView() {
            using (new WaitCursor()) {
                if (this.onePasswordKeychain == null) {
                    this.onePasswordKeychain = OnePasswordManager.GetKeyChain(this.connection.Credentials);
                }

                if (this.onePasswordKeychain == null) return;

                // Clearing text that was not empty already raises TextChanged and rebuilds once;
                // the explicit call below covers the case where the box was empty.
                this.txtSearch.Text = String.Empty;

                this.FilterItemsInTreeView();

                tvList.ExpandAll();
            }
        }

        protected override void SetControlStates() {
            // Folder items are never given leaves by this form, but the IsFolder check keeps Ok
            // disabled if one were tagged on a node.
            butOk.Enabled = (CurrentItem != null && !CurrentItem.IsFolder);
        }
        private void FilterItemsInTreeView() {
            tvList.BeginUpdate();
            try {
                // Images are re-added on each rebuild so index 0 is the folder icon and index 1
                // the credential icon, matching the ImageIndex values set on nodes.
                imageListTreeView.Images.Clear();
                imageListTreeView.Images.Add(Resources.FolderBlueSmall);
                imageListTreeView.Images.Add(Resources.CredentialDefaultSmall);

                tvList.Nodes.Clear();

                foreach (OnePasswordManagement.KeychainItem item in this.onePasswordKeychain) {
                    //apply filter
                    if (!String.IsNullOrEmpty(this.txtSearch.Text)) {
                        if (!item.Name.ToUpper().Contains(this.txtSearch.Text.ToUpper())) {
                            continue;
                        }
                    }
                    // The root and its Unassigned group are created with the first item that
                    // passes the search filter, so a search with no match leaves the tree empty.
                    if (tvList.Nodes.Count == 0) {
                        //Name for the root of the tree
                        string rootName = this.databaseName;

                        // A connection's stored database name takes precedence over the
                        // constructor's databaseName.
                        if (this.connection != null) {
                            rootName = connection.Credentials.OnePasswordDatabase;
                        }

                        TreeNode treeNode = tvList.Nodes.Add(rootName);
                        treeNode.ImageIndex = 0;
                        treeNode.SelectedImageIndex = 0;
                        treeNode.NodeFont = new Font(tvList.Font, FontStyle.Bold);
                        GuiHelper.FindTreeNodeGroup(tvList.Nodes[0], UIResources.lblUnassigned, 0);
                    }

                    if (item.IsDeleted) {
                        continue;
                    }

                    // Folders without a parent folder get no group of their own here; a nested
                    // folder adds its full path, parent names included.
                    if (item.IsFolder && item.Folder == null) {
                        continue;
                    }

                    var itemGroupString = GetItemGroupString(item);

                    // Credentials with no parent folder go under Unassigned. A folder appends its
                    // own name, e.g. "Work" inside "Personal" gives group "Personal\Work".
                    if (!item.IsFolder && (String.IsNullOrEmpty(itemGroupString))) {
                        itemGroupString = UIResources.lblUnassigned;
                    }

                    if (item.IsFolder) {
                        itemGroupString += Path.DirectorySeparatorChar + item.Name;
                        GuiHelper.FindTreeNodeGroup(tvList.Nodes[0], itemGroupString, 0);
                    } else {
                        LoadItemInTreeView(itemGroupString, item.Name, item);
                    }
                }

                // Sorting happens once after all nodes are added; search results are expanded so
                // matches inside groups are visible.
                tvList.Sort();

                // If there is a search we expand the node to see the results easily
                if (!String.IsNullOrEmpty(this.txtSearch.Text)) {
                    this.tvList.ExpandAll();
                }
            } finally {
                // EndUpdate sits in finally so the tree redraws even if building throws;
                // AfterLoadItemsInTreeView then runs only after a rebuild that completed.
                tvList.EndUpdate();
            }
            AfterLoadItemsInTreeView();
        }

        /// <summary>
        /// Walks the Folder links upward, inserting each name at the front so the outermost folder
        /// comes first; an item with no folder yields an empty string.
        /// </summary>
        private string GetItemGroupString(OnePasswordManagement.KeychainItem keychainItem) {
            //rebuild the whole path of the parent folders
            OnePasswordManagement.KeychainItem folder = keychainItem.Folder;

            List<string> folders = new List<string>();
            while (folder != null) {
                folders.Insert(0, folder.Name);
                folder = folder.Folder;
            }

            return String.Join(new string(Path.DirectorySeparatorChar, 1), folders.ToArray());
        }

        /// <summary>
        /// The node goes directly under the root when the group is empty, otherwise under the group
        /// node found or made for the path.
        /// </summary>
        private void LoadItemInTreeView(string groupParameter, string name, OnePasswordManagement.KeychainItem tag) {

            TreeNode node = tvList.Nodes[0];

            if (!String.IsNullOrEmpty(groupParameter)) {
                node = GuiHelper.FindTreeNodeGroup(tvList.Nodes[0], groupParameter, 0);
            }

            TreeNode n = node.Nodes.Add(name);
            n.Tag = tag;
            n.ImageIndex = tag.IsFolder ? 0 : 1;
        }

        /// <summary>
        /// Collapses everything, then re-expands the root so top-level groups stay visible.
        /// </summary>
        void butCollapseAll_Click(object sender, EventArgs e) {
            tvList.CollapseAll();
            if (tvList.Nodes.Count > 0) {
                tvList.Nodes[0].Expand();
            }
        }

        void butExpandAll_Click(object sender, EventArgs e) {
            tvList.ExpandAll();
        }

        void imRefresh_Click(object sender, EventArgs e) {
            LoadItemsInTreeView();
        }

        void tvList_AfterSelect(object sender, TreeViewEventArgs e) {
            SetControlStates();
        }

        /// <summary>
        /// Double-clicking acts as Ok only when Ok is enabled, so double-clicking a group does not
        /// close the form.
        /// </summary>
        void tvList_DoubleClick(object sender, EventArgs e) {
            if (!butOk.Enabled) return;
            butOk.PerformClick();
        }

        /// <summary>
        /// Each keystroke rebuilds the whole tree from the keychain.
        /// </summary>
        void txtSearch_TextChanged(object sender, EventArgs e) {
            this.FilterItemsInTreeView();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.imageListTreeView = new ImageList(this.components);
            this.butOk = new Button();
            this.butCancel = new Button();
            this.imRefresh = new PictureBox();
            this.freWizardHeaderOnePassword = new FreWizardHeader();
            this.tvList = new TreeViewMultiSelect();
            this.horizontalPanel1 = new HorizontalPanel();
            this.butCollapseAll = new Button();
            this.butExpandAll = new Button();
            this.lblSearch = new Label();
            this.txtSearch = new TextBox();
            ((ISupportInitialize)this.imRefresh).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListTreeView.ImageSize = new Size(16, 16);
            this.imageListTreeView.TransparentColor = Color.Transparent;
            // 
            // butOk
            // 
            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Enabled = false;
            this.butOk.Location = new Point(437, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 5;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(517, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // imRefresh
            // 
            this.imRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.imRefresh.Cursor = Cursors.Hand;
            this.imRefresh.Image = Resources.RibbonRefreshSmall;
            this.imRefresh.Location = new Point(576, 70);
            this.imRefresh.Name = "imRefresh";
            this.imRefresh.Size = new Size(16, 16);
            this.imRefresh.SizeMode = PictureBoxSizeMode.AutoSize;
            this.imRefresh.TabIndex = 7;
            this.imRefresh.TabStop = false;
            this.imRefresh.Click += new EventHandler(this.imRefresh_Click);
            // 
            // freWizardHeaderOnePassword
            // 
            this.freWizardHeaderOnePassword.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeaderOnePassword.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeaderOnePassword.Dock = DockStyle.Top;
            this.freWizardHeaderOnePassword.Font = new Font("Tahoma", 8.25f);
            this.freWizardHeaderOnePassword.Image = Resources.CredentialOnePasswordLarge;
            this.freWizardHeaderOnePassword.Location = new Point(0, 0);
            this.freWizardHeaderOnePassword.Name = "freWizardHeaderOnePassword";
            this.freWizardHeaderOnePassword.Size = new Size(602, 61);
            this.freWizardHeaderOnePassword.SubTitle = "Select credentials from the list";
            this.freWizardHeaderOnePassword.TabIndex = 47;
            this.freWizardHeaderOnePassword.TabStop = false;
            this.freWizardHeaderOnePassword.Title = "1Password Credentials list";
            // 
            // tvList
            // 
            this.tvList.AllowDrop = true;
            this.tvList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvList.FullRowSelect = true;
            this.tvList.HideSelection = false;
            this.tvList.ImageIndex = 0;
            this.tvList.ImageList = this.imageListTreeView;
            this.tvList.Location = new Point(7, 96);
            this.tvList.Name = "tvList";
            this.tvList.SelectedImageIndex = 0;
            this.tvList.SelectionBackColor = SystemColors.Highlight;
            this.tvList.SelectionForeColor = SystemColors.HighlightText;
            this.tvList.SelectionMode = TreeViewSelectionMode.SingleSelect;
            this.tvList.ShowLines = false;
            this.tvList.ShowRootLines = false;
            this.tvList.Size = new Size(588, 327);
            this.tvList.TabIndex = 48;
            this.tvList.AfterSelect += new TreeViewEventHandler(this.tvList_AfterSelect);
            this.tvList.DoubleClick += new EventHandler(this.tvList_DoubleClick);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCollapseAll);
            this.horizontalPanel1.Controls.Add(this.butExpandAll);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new Point(0, 430);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(602, 38);
            this.horizontalPanel1.TabIndex = 49;
            // 
            // butCollapseAll
            // 
            this.butCollapseAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butCollapseAll.Image = Resources.RibbonCollapseAllSmall;
            this.butCollapseAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.butCollapseAll.Location = new Point(132, 6);
            this.butCollapseAll.Name = "butCollapseAll";
            this.butCollapseAll.Size = new Size(120, 26);
            this.butCollapseAll.TabIndex = 15;
            this.butCollapseAll.Text = "Collapse All";
            this.butCollapseAll.UseVisualStyleBackColor = true;
            this.butCollapseAll.Click += new EventHandler(this.butCollapseAll_Click);
            // 
            // butExpandAll
            // 
            this.butExpandAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butExpandAll.Image = Resources.RibbonExpandAllSmall;
            this.butExpandAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.butExpandAll.Location = new Point(9, 6);
            this.butExpandAll.Name = "butExpandAll";
            this.butExpandAll.Size = new Size(120, 26);
            this.butExpandAll.TabIndex = 14;
            this.butExpandAll.Text = "Expand All";
            this.butExpandAll.UseVisualStyleBackColor = true;
            this.butExpandAll.Click += new EventHandler(this.butExpandAll_Click);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new Point(10, 72);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(40, 13);
            this.lblSearch.TabIndex = 53;
            this.lblSearch.Text = "Search";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new Point(70, 69);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(226, 21);
            this.txtSearch.TabIndex = 52;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            // 
            // FrmSelectOnePasswordEntry
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(602, 468);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.tvList);
            this.Controls.Add(this.imRefresh);
            this.Controls.Add(this.freWizardHeaderOnePassword);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new Size(400, 300);
            this.Name = "FrmSelectOnePasswordEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            ((ISupportInitialize)this.imRefresh).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Null unless the Connection constructor was used; LoadItemsInTreeView then reads
        /// credentials from it.
        /// </summary>
        readonly Connection connection;
        readonly string databaseName;
        /// <summary>
        /// Set by the constructor or on the first load, and kept for later refreshes.
        /// </summary>
        OnePasswordManagement.Keychain onePasswordKeychain;

        IContainer components;
        ImageList imageListTreeView;
        Button butOk;
        Button butCancel;
        PictureBox imRefresh;
        TreeViewMultiSelect tvList;
        HorizontalPanel horizontalPanel1;
        Label lblSearch;
        TextBox txtSearch;
        Button butCollapseAll;
        Button butExpandAll;
        private FreWizardHeader freWizardHeaderOnePassword;
    }
}
