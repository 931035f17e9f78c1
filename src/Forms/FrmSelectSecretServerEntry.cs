/*
 * Lists the secrets reachable through a Secret Server connection as a searchable tree grouped by
 * folder and lets the user pick one. The credential-taking constructor builds a
 * SecretServerReader. The Shown event and the refresh image call LoadItemsInTreeView, which
 * fetches every entry through the reader's proxy. FilterItemsInTreeView then rebuilds the tree
 * from those entries on each load and each search change. Each leaf holds its SecretServerEntry as
 * Tag; the two selection properties read it back, and Ok is enabled only while such a leaf is
 * selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.SecretServer;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmSelectSecretServerEntry : FrmSelectTreeViewEntry
    {
        /// <summary>
        /// Kept because its SecretServerUsername labels the root node.
        /// </summary>
        private readonly CredentialsConnection credentialConnection;
        private readonly SecretServerReader secretServerReader;
        /// <summary>
        /// SecretServerEntry objects from the last load, filtered by SecretName on each search
        /// change.
        /// </summary>
        private SecretServerEntry[] itemKeyValuePairs;

        #region Properties

        /// <summary>
        /// False when no reader exists, as after the parameterless constructor; otherwise the
        /// proxy's connection state.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (this.secretServerReader == null)
                {
                    return false;
                }

                return this.secretServerReader.Proxy.IsConnected;
            }
        }

        /// <summary>
        /// Null for no selection, a node with children, or a node whose Tag is not a
        /// SecretServerEntry; otherwise the secret id as text, which SetControlStates tests.
        /// </summary>
        public string SecretServerSecretId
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

                var se = this.tvList.SelectedNodes[0].Tag as SecretServerEntry;

                if (se == null)
                {
                    return null;
                }

                return se.SecretId.ToString();
            }
        }

        /// <summary>
        /// Same checks as SecretServerSecretId, returning the entry's SecretName.
        /// </summary>
        public string SecretServerSecretName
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

                var se = this.tvList.SelectedNodes[0].Tag as SecretServerEntry;

                if (se == null)
                {
                    return null;
                }

                return se.SecretName;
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

        public FrmSelectSecretServerEntry()
        {
        }

        public FrmSelectSecretServerEntry(CredentialsConnection credential)
        {
            this.credentialConnection = credential;
            this.secretServerReader = new SecretServerReader(this.credentialConnection);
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
                // Stored before the search box is cleared, since clearing non-empty text raises
                // TextChanged, which filters this array; the explicit call covers an already empty
                // box.
                this.itemKeyValuePairs = this.secretServerReader.Proxy.GetEntries();
                this.txtSearch.Text = string.Empty;
                this.FilterItemsInTreeView();
            }
        }

        protected override void SetControlStates()
        {
            this.butOk.Enabled = !string.IsNullOrEmpty(this.SecretServerSecretId);
        }

        private void FilterItemsInTreeView()
        {
            this.tvList.BeginUpdate();

            try
            {
                // Rebuilt each pass so index 0 is the group icon and index 1 the credential icon
                // used by leaves.
                this.imageListTreeView.Images.Clear();
                this.imageListTreeView.Images.Add(ImageManager.GroupSmall);
                this.imageListTreeView.Images.Add(Resources.RibbonCredentialsSmall);

                this.tvList.Nodes.Clear();
                foreach (SecretServerEntry x in this.itemKeyValuePairs)
                {
                    if (string.IsNullOrEmpty(this.txtSearch.Text) || x.SecretName.ToUpper().Contains(this.txtSearch.Text.ToUpper()))
                    {
                        TreeNode node;

                        // The root is created on the first match only, so LoadItemInTreeView can
                        // rely on Nodes[0] and an empty result leaves an empty tree.
                        if (this.tvList.Nodes.Count == 0)
                        {
                            node = this.tvList.Nodes.Add(this.credentialConnection.SecretServerUsername);
                            node.ImageIndex = 0;
                            node.SelectedImageIndex = 0;
                            node.NodeFont = new Font(this.tvList.Font, FontStyle.Bold);
                        }

                        // The folder name is passed whole as the group path, and the secret name
                        // becomes the leaf text.
                        var group = x.FolderName;
                        var name = x.SecretName;

                        this.LoadItemInTreeView(@group, name, x);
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

        #region Form Event

        /// <summary>
        /// Wired to Shown, so the server is queried once the dialog is on screen.
        /// </summary>
        private void FrmSelectPasswordSafeEntry_Shown(object sender, EventArgs e)
        {
            this.LoadItemsInTreeView();
        }

        #endregion

        #region Other Method

        /// <summary>
        /// Places the leaf under the root when the folder is empty, otherwise under the branch
        /// GuiHelper.FindTreeNodeGroup returns, keeping the whole entry as Tag.
        /// </summary>
        private void LoadItemInTreeView(string groupParameter, string name, SecretServerEntry tag)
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
        private void butCollapseAll_Click(object sender, EventArgs e)
        {
            this.tvList.CollapseAll();

            if (this.tvList.Nodes.Count > 0)
            {
                this.tvList.Nodes[0].Expand();
            }
        }

        private void butExpandAll_Click(object sender, EventArgs e)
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
        /// Acts as Ok only when a leaf has enabled the button; double-clicking a folder does not
        /// close the dialog.
        /// </summary>
        private void tvList_DoubleClick(object sender, EventArgs e)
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

        #endregion

        #region Component Designer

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

        /// <summary>
        /// Ok starts disabled; Ok and Cancel carry DialogResult values and are the Accept and
        /// Cancel buttons, so Enter and Escape close the dialog.
        /// </summary>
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

            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Resources.CredentialSecretServerLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(602, 61);
            this.freWizardHeader.SubTitle = "Select credentials from the list";
            this.freWizardHeader.TabIndex = 47;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Secret Server Credentials list";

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

            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new Point(10, 72);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(40, 13);
            this.lblSearch.TabIndex = 53;
            this.lblSearch.Text = "Search";

            this.txtSearch.Location = new Point(70, 69);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(152, 21);
            this.txtSearch.TabIndex = 52;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);

            this.butCollapseAll.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.butCollapseAll.Image = Resources.RibbonCollapseAllSmall;
            this.butCollapseAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.butCollapseAll.Location = new Point(130, 6);
            this.butCollapseAll.Name = "butCollapseAll";
            this.butCollapseAll.Size = new Size(120, 26);
            this.butCollapseAll.TabIndex = 19;
            this.butCollapseAll.Text = "Collapse All";
            this.butCollapseAll.UseVisualStyleBackColor = true;
            this.butCollapseAll.Click += new EventHandler(this.butCollapseAll_Click);

            this.butExpandAll.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.butExpandAll.Image = Resources.RibbonExpandAllSmall;
            this.butExpandAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.butExpandAll.Location = new Point(7, 6);
            this.butExpandAll.Name = "butExpandAll";
            this.butExpandAll.Size = new Size(120, 26);
            this.butExpandAll.TabIndex = 18;
            this.butExpandAll.Text = "Expand All";
            this.butExpandAll.UseVisualStyleBackColor = true;
            this.butExpandAll.Click += new EventHandler(this.butExpandAll_Click);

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
            this.Name = "FrmSelectSecretServerEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Shown += new EventHandler(this.FrmSelectPasswordSafeEntry_Shown);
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
