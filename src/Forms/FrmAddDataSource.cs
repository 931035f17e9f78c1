/*
 * Dialog that lets the user pick a data source type to add. DoInitializeComponent builds the
 * controls, then loads one large icon for each non-internal type from DataSourceTypeManager, keyed
 * by type name. Selecting a category node in the tree rebuilds the tile list through IsIncluded
 * and LoadItemInListView. The OK button is enabled only while a tile is selected, and the caller
 * reads the choice from CurrentDataSourceType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmAddDataSource : FrmBorder
    {
        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private OfficePanel pnlContainer;
        private ListViewXP lvItems;
        private TreeViewXP tvCategories;
        private ImageList imageListTreeView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ImageList imageListListView;
        private HorizontalPanel horizontalPanel1;
        private FreWizardHeader freWizardHeader;

        protected override string PlacementID
        {
            get
            {
                return DefaultPlacementID;
            }
        }

        /// <summary>
        /// Tree images must be added in this order: index 0 serves the All node through the tree's
        /// default ImageIndex, while the Standard and Enterprise nodes use indices 1 and 2.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            imageListTreeView.Images.Clear();
            imageListTreeView.Images.Add(Properties.Resources.NavAllSmall);
            imageListTreeView.Images.Add(Properties.Resources.NavDataSourcesSmall);
            imageListTreeView.Images.Add(Properties.Resources.NavDataSourcesSmall);
            foreach (var type in DataSourceTypeManager.DataSourceTypes)
            {
                if (!type.IsInternal)
                {
                    imageListListView.Images.Add(type.TypeName, type.ImageLarge);
                }
            }
            tvCategories.ExpandAll();
            GuiHelper.SetExplorerTheme(this.tvCategories);
        }

        /// <summary>
        /// Gets the type of the current data source.
        /// </summary>
        /// <value>The type of the current data source.</value>
        public BaseConnectionDataSource CurrentDataSourceType
        {
            // Returns the Tag of the first selected tile, which LoadItemInListView sets to the
            // data source instance; null when nothing is selected, which keeps OK disabled.
            get
            {
                if (this.lvItems.SelectedItems.Count == 0)
                {
                    return null;
                }

                return this.lvItems.SelectedItems[0].Tag as BaseConnectionDataSource;
            }
        }

        private void FrmAddDataSource_Shown(object sender, EventArgs e)
        {
            // Selecting the Standard node raises AfterSelect, which fills the list; in the
            // enterprise edition no node is selected here, so the list is filled when the user
            // picks a category.
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                this.tvCategories.SelectedNode = this.tvCategories.Nodes[0].Nodes[0];
            }
        }

        /// <summary>
        /// Internal types, online account types while that override is disabled, and add-on types
        /// with an empty AddOnID are hidden under every node; the rest are filtered by the node
        /// Tag: "0" or no selection shows all, "1" shows Standard, and any other tag shows
        /// Enterprise.
        /// </summary>
        private bool IsIncluded(BaseConnectionDataSource dataSource)
        {
            if (dataSource.IsInternal)
            {
                return false;
            }

            if (OptionManager.DisableOnlineAccountOverride)
            {
                if (dataSource.GetType() == typeof(RDMOConnectionDataSource) || dataSource.GetType() == typeof(DropBoxConnectionDataSource) || dataSource.GetType() == typeof(S3ConnectionDataSource) || dataSource.GetType() == typeof(DaldevelOnlineDriveConnectionDataSource))
                {
                    return false;
                }
            }

            AddOnConnectionDataSource adddataSource = dataSource as AddOnConnectionDataSource;

            if (adddataSource != null && adddataSource.AddOnID == Guid.Empty)
            {
                return false;
            }

            if (this.tvCategories.SelectedNode == null || this.tvCategories.SelectedNode.Tag.ToString() == "0")
            {
                return true;
            }

            if (this.tvCategories.SelectedNode.Tag.ToString() == "1")
            {
                return dataSource.Category == DataSourceCategory.Standard;
            }

            return dataSource.Category == DataSourceCategory.Enterprise;
        }

        private void LoadItemInListView(BaseConnectionDataSource dataSource)
        {
            ListViewItem item;

            item = new ListViewItem(dataSource.TypeName);
            item.ImageKey = dataSource.TypeName;
            item.Tag = dataSource;

            // Group 0 is Standard and group 1 Enterprise, matching the order the groups are added
            // in InitializeComponent.
            if (dataSource.Category == DataSourceCategory.Standard)
            {
                lvItems.Groups[0].Items.Add(item);
            }
            else
            {
                lvItems.Groups[1].Items.Add(item);
            }

            lvItems.Items.Add(item);
        }

        private void LoadItemsInListView()
        {
            this.lvItems.BeginUpdate();

            try
            {
                // Clearing drops the previous selection, so SetControlStates below disables OK
                // until a new tile is picked.
                this.lvItems.Items.Clear();

                foreach (var type in DataSourceTypeManager.DataSourceTypes)
                {
                    if (this.IsIncluded(type))
                    {
                        this.LoadItemInListView(type);
                    }
                }

                this.SetControlStates();
            }
            finally
            {
                this.lvItems.EndUpdate();
            }

            GuiHelper.SetExplorerTheme(this.lvItems);
        }

        private void SetControlStates()
        {
            this.butOk.Enabled = this.CurrentDataSourceType != null;
        }

        private void lvItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click acts as OK only when a tile is selected; PerformClick closes the dialog
            // with DialogResult.OK through the button's DialogResult.
            if (!this.butOk.Enabled)
            {
                return;
            }

            this.butOk.PerformClick();
        }

        private void lvItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void tvCategories_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.LoadItemsInListView();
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
            this.components = new System.ComponentModel.Container();
            TreeNode standardNode = new TreeNode("Standard", 1, 1);
            TreeNode enterpriseNode = new TreeNode("Enterprise", 2, 2);
            TreeNode allNode = new TreeNode("All", new TreeNode[] { standardNode, enterpriseNode });
            ListViewGroup standardGroup = new ListViewGroup("Standard", HorizontalAlignment.Left);
            ListViewGroup enterpriseGroup = new ListViewGroup("Enterprise", HorizontalAlignment.Left);
            ListViewItem sampleItem1 = new ListViewItem(new string[] { "Access", "Description ddesd asdasd asd asdasd sdf sdasdasd" }, -1);
            ListViewItem sampleItem2 = new ListViewItem("sdsad");
            this.butCancel = new Button();
            this.butOk = new Button();
            this.pnlContainer = new OfficePanel();
            this.tvCategories = new TreeViewXP();
            this.imageListTreeView = new ImageList(this.components);
            this.lvItems = new ListViewXP();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.imageListListView = new ImageList(this.components);
            this.freWizardHeader = new FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();

            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(713, 9);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;

            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(632, 9);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;

            this.pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlContainer.BackColor = SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.tvCategories);
            this.pnlContainer.Controls.Add(this.lvItems);
            this.pnlContainer.Location = new Point(6, 67);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new Size(782, 464);
            this.pnlContainer.TabIndex = 0;

            this.tvCategories.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.tvCategories.HideSelection = false;
            this.tvCategories.ImageIndex = 0;
            this.tvCategories.ImageList = this.imageListTreeView;
            this.tvCategories.Indent = 8;
            this.tvCategories.Location = new Point(7, 8);
            this.tvCategories.Name = "tvCategories";
            standardNode.ImageIndex = 1;
            standardNode.Name = "Node1";
            standardNode.SelectedImageIndex = 1;
            standardNode.Tag = "1";
            standardNode.Text = "Standard";
            enterpriseNode.ImageIndex = 2;
            enterpriseNode.Name = "Node2";
            enterpriseNode.SelectedImageIndex = 2;
            enterpriseNode.Tag = "2";
            enterpriseNode.Text = "Enterprise";
            allNode.Name = "Node0";
            allNode.Tag = "0";
            allNode.Text = "All";
            this.tvCategories.Nodes.AddRange(new TreeNode[] { allNode });
            this.tvCategories.SelectedImageIndex = 0;
            this.tvCategories.Size = new Size(213, 449);
            this.tvCategories.TabIndex = 0;
            this.tvCategories.AfterSelect += new TreeViewEventHandler(this.tvCategories_AfterSelect);

            this.imageListTreeView.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListTreeView.ImageSize = new Size(16, 16);
            this.imageListTreeView.TransparentColor = Color.Transparent;

            this.lvItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvItems.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            standardGroup.Header = "Standard";
            standardGroup.Name = "listViewGroup1";
            enterpriseGroup.Header = "Enterprise";
            enterpriseGroup.Name = "listViewGroup2";
            this.lvItems.Groups.AddRange(new ListViewGroup[] { standardGroup, enterpriseGroup });
            this.lvItems.HideSelection = false;
            this.lvItems.Items.AddRange(new ListViewItem[] { sampleItem1, sampleItem2 });
            this.lvItems.LargeImageList = this.imageListListView;
            this.lvItems.Location = new Point(228, 8);
            this.lvItems.Name = "lvItems";
            this.lvItems.Size = new Size(547, 449);
            this.lvItems.Sorting = SortOrder.Ascending;
            this.lvItems.TabIndex = 1;
            this.lvItems.TileSize = new Size(260, 44);
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = View.Tile;
            this.lvItems.SelectedIndexChanged += new EventHandler(this.lvItems_SelectedIndexChanged);
            this.lvItems.MouseDoubleClick += new MouseEventHandler(this.lvItems_MouseDoubleClick);

            this.imageListListView.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListListView.ImageSize = new Size(32, 32);
            this.imageListListView.TransparentColor = Color.Transparent;

            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Properties.Resources.DashboardDataSourcesLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(794, 61);
            this.freWizardHeader.SubTitle = "Select your data source type";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Add a new data source";

            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new Point(0, 534);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(794, 38);
            this.horizontalPanel1.TabIndex = 7;

            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(794, 572);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.pnlContainer);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddDataSource";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Shown += new EventHandler(this.FrmAddDataSource_Shown);
            this.pnlContainer.ResumeLayout(false);
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
