/*
 * Shows the entries of a Password Safe database as a searchable tree and lets the user pick one
 * leaf. The path-taking constructor opens a PasswordSafeReader. LoadItemsInTreeView then reads all
 * entries into itemKeyValuePairs, and FilterItemsInTreeView rebuilds the tree from that array on
 * each load and each search change. Selecting a node calls SetControlStates, and the caller then
 * reads PasswordSafeUuid and PasswordSafeName through the same reader.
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
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmSelectPasswordSafeEntry : FrmSelectTreeViewEntry
    {
        /// <summary>
        /// Database file name without directory or extension, used as the label of the bold root
        /// node.
        /// </summary>
        private readonly string databaseName;
        private readonly PasswordSafeReader passwordSafeReader;
        /// <summary>
        /// Entries kept so the search can rebuild the tree without reading the database again; each
        /// key becomes a leaf's Tag and each value gives its path and text.
        /// </summary>
        private KeyValuePair<string, string>[] itemKeyValuePairs;

        #region Properties

        /// <summary>
        /// Joins the selected entry's group and title with FileUtils.Combine, or returns the title
        /// alone when the group is null or empty.
        /// </summary>
        public string PasswordSafeName
        {
            get
            {
                string group = this.passwordSafeReader.GetGroup(this.PasswordSafeUuid);
                string title = this.passwordSafeReader.GetTitle(this.PasswordSafeUuid);
                if (String.IsNullOrEmpty(group))
                {
                    return title;
                }
                return FileUtils.Combine(group, title);
            }
        }

        public PasswordSafeReader PasswordSafeReader
        {
            get
            {
                return this.passwordSafeReader;
            }
        }

        /// <summary>
        /// Null when nothing is selected or the selected node has children, so the root and groups
        /// never count as a choice; otherwise the leaf's Tag, the entry key.
        /// </summary>
        public string PasswordSafeUuid
        {
            get
            {
                if (this.tvList.SelectedNodes.Count == 0)
                {
                    return null;
                }

                if (this.tvList.SelectedNodes[0].Nodes.Count > 0)
                {
                    return null;
                }

                return this.tvList.SelectedNodes[0].Tag as string;
            }
        }

        protected override TreeView TreeView
        {
            get
            {
                return this.tvList;
            }
        }

        #endregion

        public FrmSelectPasswordSafeEntry()
        {
        }

        public FrmSelectPasswordSafeEntry(string passwordSafeDatabase)
        {
            this.databaseName = Path.GetFileNameWithoutExtension(passwordSafeDatabase);
            this.passwordSafeReader = new PasswordSafeReader(passwordSafeDatabase);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        protected override void LoadItemsInTreeView()
        {
            using (new WaitCursor())
            {
                // The parameterless constructor leaves the reader null, and then the tree stays
                // unfilled.
                if (this.passwordSafeReader == null)
                {
                    return;
                }

                // The entries are stored before the search text is reset, because clearing a
                // non-empty box raises TextChanged, which filters this array; the explicit call
                // covers an already empty box.
                this.itemKeyValuePairs = this.passwordSafeReader.GetEntries();
                this.txtSearch.Text = string.Empty;
                this.FilterItemsInTreeView();
            }
        }

        protected override void SetControlStates()
        {
            this.butOk.Enabled = !string.IsNullOrEmpty(this.PasswordSafeUuid);
        }

        private void FilterItemsInTreeView()
        {
            this.tvList.BeginUpdate();

            try
            {
                // Rebuilt on each pass so index 0 is the group icon and index 1 the credential
                // icon that nodes refer to.
                this.imageListTreeView.Images.Clear();
                this.imageListTreeView.Images.Add(ImageManager.GroupSmall);
                this.imageListTreeView.Images.Add(Resources.RibbonCredentialsSmall);

                this.tvList.Nodes.Clear();
                foreach (KeyValuePair<string, string> x in this.itemKeyValuePairs)
                {
                    if (string.IsNullOrEmpty(this.txtSearch.Text) || x.Value.ToUpper().Contains(this.txtSearch.Text.ToUpper()))
                    {
                        TreeNode node;

                        // The root is added on the first match only, so a search with no matches
                        // leaves the tree empty, and LoadItemInTreeView can rely on Nodes[0]
                        // existing.
                        if (this.tvList.Nodes.Count == 0)
                        {
                            node = this.tvList.Nodes.Add(this.databaseName);
                            node.ImageIndex = 0;
                            node.SelectedImageIndex = 0;
                            node.NodeFont = new Font(this.tvList.Font, FontStyle.Bold);
                        }
                        var group = x.Value;
                        var subItem = string.Empty;
                        // Only the text before the first '[' goes through the path helpers; the
                        // segment after it is reattached to the name. For example "Web/Srv[a/b]"
                        // gives group "Web/Srv" and subItem "a/b]", so the leaf ends in "[a/b]".
                        // Text after a second '[' is dropped.
                        if (group.Contains("["))
                        {
                            subItem = group.Split(new[] { '[' })[1];
                            group = group.Split(new[] { '[' })[0];
                        }

                        var resultGroup = FileManager.GetDirectoryName(@group);
                        var resultName = FileManager.GetFileName(@group);
                        if (!string.IsNullOrEmpty(subItem))
                        {
                            resultName = resultName + "[" + subItem;
                        }
                        this.LoadItemInTreeView(@resultGroup, resultName, x.Key);
                    }
                }
                this.tvList.Sort();

                if (!string.IsNullOrEmpty(this.txtSearch.Text))
                {
                    this.tvList.ExpandAll();
                }
            }
            finally
            {
                this.tvList.EndUpdate();
            }

            this.AfterLoadItemsInTreeView();
        }

        #region Other Method

        /// <summary>
        /// Uses the root when the group is empty, otherwise the branch GuiHelper.FindTreeNodeGroup
        /// returns under the root, and adds a leaf tagged with the entry key.
        /// </summary>
        private void LoadItemInTreeView(string groupParameter, string name, string tag)
        {
            TreeNode parent = this.tvList.Nodes[0];

            if (!string.IsNullOrEmpty(groupParameter))
            {
                parent = GuiHelper.FindTreeNodeGroup(this.tvList.Nodes[0], groupParameter);
            }

            var node = parent.Nodes.Add(name);
            node.Tag = tag;
            node.ImageIndex = 1;
        }

        #endregion

        #region Controls Event

        /// <summary>
        /// Collapses everything, then reopens the root so the first level stays visible.
        /// </summary>
        private void butCollapseAll_Click(object sender, System.EventArgs e)
        {
            this.tvList.CollapseAll();

            if (this.tvList.Nodes.Count > 0)
            {
                this.tvList.Nodes[0].Expand();
            }
        }

        private void butExpandAll_Click(object sender, System.EventArgs e)
        {
            this.tvList.ExpandAll();
        }

        private void imRefresh_Click(object sender, EventArgs e)
        {
            this.LoadItemsInTreeView();
        }

        private void tvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.SetControlStates();
        }

        /// <summary>
        /// Acts as Ok only when SetControlStates has enabled the button, so double-clicking a group
        /// does not close the dialog.
        /// </summary>
        private void tvList_DoubleClick(object sender, System.EventArgs e)
        {
            if (!this.butOk.Enabled)
            {
                return;
            }

            this.butOk.PerformClick();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            this.FilterItemsInTreeView();
        }

        /// <summary>
        /// Disposes the container that owns the image list before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer

        private void InitializeComponent()
        {
            this.components = new Container();
            this.imageListTreeView = new ImageList(this.components);
            this.butOk = new Button();
            this.butCancel = new Button();
            this.imRefresh = new PictureBox();
            this.freWizardHeader = new Frames.FreWizardHeader();
            this.tvList = new Controls.TreeViewMultiSelect();
            this.horizontalPanel1 = new Controls.HorizontalPanel();
            this.lblSearch = new Label();
            this.txtSearch = new TextBox();
            this.butCollapseAll = new Button();
            this.butExpandAll = new Button();
            ((ISupportInitialize)(this.imRefresh)).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();

            this.imageListTreeView.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListTreeView.ImageSize = new Size(16, 16);
            this.imageListTreeView.TransparentColor = Color.Transparent;

            this.butOk.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Enabled = false;
            this.butOk.Location = new Point(437, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 5;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;

            this.butCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(517, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;

            this.imRefresh.Anchor = AnchorStyles.Right | AnchorStyles.Top;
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
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Resources.CredentialPasswordSafeLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(602, 61);
            this.freWizardHeader.SubTitle = "Select credentials from the list";
            this.freWizardHeader.TabIndex = 47;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Password Safe Credentials list";
            // 
            // tvList
            // 
            this.tvList.AllowDrop = true;
            this.tvList.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            this.tvList.FullRowSelect = true;
            this.tvList.HideSelection = false;
            this.tvList.ImageIndex = 0;
            this.tvList.ImageList = this.imageListTreeView;
            this.tvList.Location = new Point(7, 96);
            this.tvList.Name = "tvList";
            this.tvList.SelectedImageIndex = 0;
            this.tvList.SelectionBackColor = SystemColors.Highlight;
            this.tvList.SelectionForeColor = SystemColors.HighlightText;
            this.tvList.SelectionMode = Daldevel.RemoteDesktopManager.Controls.TreeViewSelectionMode.SingleSelect;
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
            this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new Point(0, 430);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(602, 38);
            this.horizontalPanel1.TabIndex = 49;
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
            this.txtSearch.Size = new Size(152, 21);
            this.txtSearch.TabIndex = 52;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            // 
            // butCollapseAll
            // 
            this.butCollapseAll.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.butCollapseAll.Image = Resources.RibbonCollapseAllSmall;
            this.butCollapseAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.butCollapseAll.Location = new Point(131, 6);
            this.butCollapseAll.Name = "butCollapseAll";
            this.butCollapseAll.Size = new Size(120, 26);
            this.butCollapseAll.TabIndex = 17;
            this.butCollapseAll.Text = "Collapse All";
            this.butCollapseAll.UseVisualStyleBackColor = true;
            this.butCollapseAll.Click += new EventHandler(this.butCollapseAll_Click);
            // 
            // butExpandAll
            // 
            this.butExpandAll.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.butExpandAll.Image = Resources.RibbonExpandAllSmall;
            this.butExpandAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.butExpandAll.Location = new Point(8, 6);
            this.butExpandAll.Name = "butExpandAll";
            this.butExpandAll.Size = new Size(120, 26);
            this.butExpandAll.TabIndex = 16;
            this.butExpandAll.Text = "Expand All";
            this.butExpandAll.UseVisualStyleBackColor = true;
            this.butExpandAll.Click += new EventHandler(this.butExpandAll_Click);
            // 
            // FrmSelectPasswordSafeEntry
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(602, 468);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.tvList);
            this.Controls.Add(this.imRefresh);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new Size(400, 300);
            this.Name = "FrmSelectPasswordSafeEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            ((ISupportInitialize)(this.imRefresh)).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components;
        private ImageList imageListTreeView;
        private Button butOk;
        private Button butCancel;
        private PictureBox imRefresh;
        private Controls.TreeViewMultiSelect tvList;
        private Controls.HorizontalPanel horizontalPanel1;
        private Label lblSearch;
        private TextBox txtSearch;
        private Button butCollapseAll;
        private Button butExpandAll;
        private Frames.FreWizardHeader freWizardHeader;

        #endregion
    }
}
