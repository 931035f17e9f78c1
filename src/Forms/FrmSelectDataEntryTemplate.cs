/*
 * Shows a dialog for picking a data entry template. When shown, it builds a category tree of an
 * "All" root with six group children, then loads every named template into an in-memory item list
 * with its image. Selecting a tree node or typing in the search box rebuilds the list view from
 * that list. Only items in the selected group (or every group under the root) whose name or
 * keywords contain the search text are kept. The OK button is enabled only while a template is
 * selected, and callers read the choice through the Current properties.
 */
namespace Daldevel.RemoteDesktopManager.Forms
{
    using RemoteDesktopManager.Business;
    using RemoteDesktopManager.Controls;
    using RemoteDesktopManager.Frames;
    using RemoteDesktopManager.Properties;
    using RemoteDesktopManager.AddOn.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Utils;

    using Managers;
    /// <summary>
    /// Data entry template selection form
    /// </summary>
    public class FrmSelectDataEntryTemplate : FrmBorder
    {
        /// <summary>
        /// Root "All" node created in the Shown handler; group nodes are added under it. Its Tag is
        /// never set, which CurrentDataEntryTemplateGroup reads as "no group filter".
        /// </summary>
        private TreeNode rootAll;
        /// <summary>
        /// Built once by AddDataEntryTemplates; every filter change rebuilds the list view from
        /// this list rather than reloading templates.
        /// </summary>
        private readonly List<Item> items = new List<Item>();

        /// <summary>
        /// Constructor of the data entry template selection form
        /// </summary>
        public FrmSelectDataEntryTemplate()
        {
        }

        /// <summary>
        /// Gets the template being selected
        /// </summary>
        /// <returns>The selected template</returns>
        public DataEntryTemplate CurrentDataEntryTemplate
        {
            get
            {
                if (lvItems.SelectedItems.Count == 0) return null;

                // Each row added by LoadItemInListView carries its Item in Tag, which maps the
                // selection back to a template.
                var item = lvItems.SelectedItems[0].Tag as Item;

                if (item == null) return null;

                return item.DataEntryTemplate;
            }
        }

        public DataEntryTemplateGroup? CurrentDataEntryTemplateGroup
        {
            get
            {
                // After the Shown handler clears the designer nodes, only the root (Tag null, so
                // null is returned) and group nodes (Tag holds an Item with just a group) can be
                // selected.
                var item = (Item)tvCategories.SelectedNode.Tag;

                if (item == null) return null;

                return item.DataEntryTemplateGroup;
            }
        }

        public DataEntryTemplate[] CurrentDataEntryTemplates
        {
            get
            {
                // Returns an empty array rather than null when nothing is selected.
                if (lvItems.SelectedItems.Count == 0) return new DataEntryTemplate[0];

                var result = new List<DataEntryTemplate>();
                foreach (ListViewItem listViewItem in lvItems.SelectedItems)
                {
                    var item = listViewItem.Tag as Item;

                    if (item != null && item.DataEntryTemplate != null)
                    {
                        result.Add(item.DataEntryTemplate);
                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// CustomTranslate of the dialog box Component
        /// </summary>
        protected override void CustomTranslate()
        {
            base.CustomTranslate();
            txtSearch.CueBannerText = UIResources.txtFilterCueBanner;
        }

        /// <summary>
        /// DoInitializeComponent of the dialog box Component
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }
        /// <summary>
        /// Adds one image per template and records its index as Count - 1 right after the add, so
        /// each item points at its own image. Templates with an empty name are skipped before their
        /// image is added, which keeps indices in step.
        /// </summary>
        private void AddDataEntryTemplates()
        {
            foreach (var template in DataEntryConnectionTypeManager.Templates)
            {
                var name = template.Name;
                if (!string.IsNullOrEmpty(name))
                {
                    imageListListView.Images.Add(template.Image);

                    var item = new Item();
                    item.ImageIndex = imageListListView.Images.Count - 1;
                    item.Name = name;
                    item.DataEntryTemplate = template;
                    item.DataEntryTemplateGroup = template.Group;
                    this.items.Add(item);
                }
            }
        }

        /// <summary>
        /// Group nodes use image 0, the category icon the Shown handler adds first. Their Tag holds
        /// an Item with only the group set.
        /// </summary>
        private void AddDataEntryTreeNode(string text, DataEntryTemplateGroup dataEntryTemplateGroup)
        {
            TreeNode categoryNode = this.rootAll.Nodes.Add(text);
            categoryNode.ImageIndex = 0;
            categoryNode.SelectedImageIndex = 0;
            categoryNode.Tag = new Item(dataEntryTemplateGroup);
        }

        /// <summary>
        /// Takes the last image present at call time; the Shown handler calls it right after adding
        /// the web icon, so the root gets index 1.
        /// </summary>
        private TreeNode AddRootTreeNode(string text)
        {
            TreeNode categoryNode = this.tvCategories.Nodes.Add(text);
            categoryNode.ImageIndex = this.imageListTreeView.Images.Count - 1;
            categoryNode.SelectedImageIndex = this.imageListTreeView.Images.Count - 1;
            return categoryNode;
        }

        /// <summary>
        /// With no group selected, only the search filter applies. For example, with Email
        /// selected, a Banking item is rejected whatever the search text.
        /// </summary>
        private bool CanAdd(Item item)
        {
            if (this.CurrentDataEntryTemplateGroup == null)
            {
                return !this.IsFiltered(item);
            }
            else
            {
                return item.DataEntryTemplateGroup == CurrentDataEntryTemplateGroup && !IsFiltered(item);
            }
        }

        private void FrmAddConnection_Shown(object sender, EventArgs e)
        {
            // Image order matters: the category icon becomes index 0 and the web icon index 1,
            // matching the indices used by AddDataEntryTreeNode and AddRootTreeNode.
            this.imageListTreeView.Images.Clear();
            this.imageListTreeView.Images.Add(RemoteDesktopManager.Properties.Resources.NavCategorySmall);

            this.tvCategories.Nodes.Clear();
            this.imageListTreeView.Images.Add(RemoteDesktopManager.Properties.Resources.NavWebSmall);
            rootAll = this.AddRootTreeNode(BusinessResources.All);

            this.AddDataEntryTreeNode(BusinessResources.DataEntryTemplateBanking, DataEntryTemplateGroup.Banking);
            this.AddDataEntryTreeNode(BusinessResources.DataEntryTemplateBusiness, DataEntryTemplateGroup.Business);
            this.AddDataEntryTreeNode(BusinessResources.DataEntryTemplateEmail, DataEntryTemplateGroup.Email);
            this.AddDataEntryTreeNode(BusinessResources.DataEntryTemplateMedia, DataEntryTemplateGroup.Media);
            this.AddDataEntryTreeNode(BusinessResources.DataEntryTemplateSocial, DataEntryTemplateGroup.Social);
            this.AddDataEntryTreeNode(BusinessResources.DataEntryTemplateStore, DataEntryTemplateGroup.Store);
            // This icon is added after the nodes, so it becomes index 2.
            this.imageListTreeView.Images.Add(RemoteDesktopManager.Properties.Resources.NavGroupSmall);
            this.tvCategories.ExpandAll();

            GuiHelper.SetExplorerTheme(this.tvCategories);

            // Must run before the selection below, because selecting a node fires AfterSelect,
            // which builds the list from the items list.
            this.AddDataEntryTemplates();

            this.tvCategories.SelectedNode = this.tvCategories.Nodes[0];
        }

        private bool IsFiltered(Item item)
        {
            // Returns true to exclude the item. A hidden menu item excludes it even when the
            // search box is empty.
            if (item.MenuItem != null && !item.MenuItem.GetIsVisibleInternal()) return true; // don't add if it was filtered upstream
            if (string.IsNullOrEmpty(this.txtSearch.Text)) return false;

            // Matching is a case-insensitive substring test. For example, "mail" becomes "MAIL"
            // and matches "Gmail" through "GMAIL"; an item also matches if any keyword contains
            // the text.
            var filter = this.txtSearch.Text.ToUpper();

            if (item.Name.ToUpper().Contains(filter)) return false;
            if (item.Keywords != null && item.Keywords.Any(k => k.ToUpper().Contains(filter))) return false;

            return true;
        }

        private void LoadItemInListView(Item item)
        {
            ListViewItem listViewItem = this.lvItems.Items.Add(item.Name);
            listViewItem.ImageIndex = item.ImageIndex;
            listViewItem.Tag = item;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate bracket the rebuild, and the finally block ensures EndUpdate
        /// runs even if loading throws.
        /// </summary>
        private void LoadItemsInListView()
        {
            this.lvItems.BeginUpdate();
            try
            {
                this.lvItems.Clear();

                foreach (var item in this.items)
                {
                    if (this.CanAdd(item))
                    {
                        this.LoadItemInListView(item);
                    }
                }
                // Selecting the first row lets OK be enabled right away; SetControlStates is then
                // called explicitly to update the button.
                if (this.lvItems.Items.Count > 0)
                {
                    this.lvItems.Items[0].Selected = true;
                }

                this.SetControlStates();
            }
            finally
            {
                this.lvItems.EndUpdate();
            }

            GuiHelper.SetExplorerTheme(this.lvItems);
        }

        private void lvItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click accepts only when a template is selected; PerformClick applies the
            // button's OK DialogResult.
            if (!this.butOk.Enabled) return;
            this.butOk.PerformClick();
        }

        private void lvItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void SetControlStates()
        {
            this.butOk.Enabled = this.CurrentDataEntryTemplate != null;
        }

        private void tvCategories_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Both a category change and a search edit rebuild the whole list with the current
            // filters.
            this.LoadItemsInListView();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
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

        #region Visual WinForms Designer Generated Code

        /// <summary>
        /// Designer layout: the sample tree nodes and list item are replaced at runtime. The list
        /// is single-select, tile view and sorted by name ascending, so display order follows names
        /// rather than the items list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            TreeNode treeNode1 = new TreeNode("Standard Edition", 1, 1);
            TreeNode treeNode2 = new TreeNode("Enterprise Edition", 2, 2);
            TreeNode treeNode3 = new TreeNode("All", new[] { treeNode1, treeNode2 });
            ListViewItem listViewItem1 = new ListViewItem(new[] {
            "Access",
            "Description ddesd asdasd asd asdasd sdf sdasdasd"}, -1);
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.pnlContainer = new RemoteDesktopManager.Controls.OfficePanel();
            this.txtSearch = new Daldevel.RemoteDesktopManager.Controls.EnhancedTextBox();
            this.tvCategories = new RemoteDesktopManager.Controls.TreeViewXP();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.lvItems = new RemoteDesktopManager.Controls.ListViewXP();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.imageListListView = new System.Windows.Forms.ImageList(this.components);
            this.freWizardHeader = new RemoteDesktopManager.Frames.FreWizardHeader();
            this.separator1 = new RemoteDesktopManager.AddOn.Controls.Separator();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(712, 543);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(632, 543);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.pnlContainer.BackColor = SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.txtSearch);
            this.pnlContainer.Controls.Add(this.tvCategories);
            this.pnlContainer.Controls.Add(this.lvItems);
            this.pnlContainer.Location = new Point(6, 67);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new Size(782, 464);
            this.pnlContainer.TabIndex = 0;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new Point(262, 5);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(514, 21);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += this.txtSearch_TextChanged;
            // 
            // tvCategories
            // 
            this.tvCategories.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.tvCategories.HideSelection = false;
            this.tvCategories.ImageIndex = 0;
            this.tvCategories.ImageList = this.imageListTreeView;
            this.tvCategories.Indent = 21;
            this.tvCategories.Location = new Point(6, 5);
            this.tvCategories.Name = "tvCategories";
            treeNode1.ImageIndex = 1;
            treeNode1.Name = "Node1";
            treeNode1.SelectedImageIndex = 1;
            treeNode1.Tag = "1";
            treeNode1.Text = "Standard Edition";
            treeNode2.ImageIndex = 2;
            treeNode2.Name = "Node2";
            treeNode2.SelectedImageIndex = 2;
            treeNode2.Tag = "2";
            treeNode2.Text = "Enterprise Edition";
            treeNode3.Name = "Node0";
            treeNode3.Tag = "0";
            treeNode3.Text = "All";
            this.tvCategories.Nodes.AddRange(new[] { treeNode3 });
            this.tvCategories.SelectedImageIndex = 0;
            this.tvCategories.Size = new Size(250, 453);
            this.tvCategories.TabIndex = 2;
            this.tvCategories.AfterSelect += this.tvCategories_AfterSelect;
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListTreeView.ImageSize = new Size(16, 16);
            this.imageListTreeView.TransparentColor = Color.Transparent;
            // 
            // lvItems
            // 
            this.lvItems.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lvItems.Columns.AddRange(new[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvItems.HideSelection = false;
            this.lvItems.Items.AddRange(new[] {
            listViewItem1});
            this.lvItems.LargeImageList = this.imageListListView;
            this.lvItems.Location = new Point(262, 30);
            this.lvItems.MultiSelect = false;
            this.lvItems.Name = "lvItems";
            this.lvItems.ShowGroups = false;
            this.lvItems.Size = new Size(514, 427);
            this.lvItems.Sorting = SortOrder.Ascending;
            this.lvItems.TabIndex = 1;
            this.lvItems.TileSize = new Size(200, 36);
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = View.Tile;
            this.lvItems.SelectedIndexChanged += this.lvItems_SelectedIndexChanged;
            this.lvItems.MouseDoubleClick += this.lvItems_MouseDoubleClick;
            // 
            // imageListListView
            // 
            this.imageListListView.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListListView.ImageSize = new Size(32, 32);
            this.imageListListView.TransparentColor = Color.Transparent;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = RemoteDesktopManager.Properties.Resources.DashboardWebLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(794, 61);
            this.freWizardHeader.SubTitle = "Select the web site template";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Web site template list";
            // 
            // separator1
            // 
            this.separator1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.separator1.Location = new Point(7, 538);
            this.separator1.Name = "separator1";
            this.separator1.Size = new Size(781, 5);
            this.separator1.TabIndex = 2;
            // 
            // FrmSelectDataEntryTemplate
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(794, 572);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.separator1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(FrmSelectDataEntryTemplate);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Shown += this.FrmAddConnection_Shown;
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Visual WinForms Designer Generated Code

        #region Fields

        /// <summary>
        /// Owns both image lists, which the Dispose override releases.
        /// </summary>
        private IContainer components;

        private Button butCancel;

        private Button butOk;
        private OfficePanel pnlContainer;
        private Separator separator1;
        private ListViewXP lvItems;
        private TreeViewXP tvCategories;
        private ImageList imageListTreeView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ImageList imageListListView;
        private EnhancedTextBox txtSearch;
        private RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        #endregion Fields

        /// <summary>
        /// Row model shared by tree nodes and list rows: group nodes set only the group, while
        /// template rows also set the template, name and image index.
        /// </summary>
        public class Item
        {
            public Item() { }

            public Item(DataEntryTemplateGroup dataEntryTemplateGroup) => this.DataEntryTemplateGroup = dataEntryTemplateGroup;

            public DataEntryTemplate DataEntryTemplate { get; set; }

            public DataEntryTemplateGroup? DataEntryTemplateGroup { get; set; }

            public int ImageIndex { get; set; }

            /// <summary>
            /// IsFiltered consults Keywords and MenuItem and skips each check when it is null.
            /// </summary>
            public string[] Keywords { get; set; }

            public ToolStripMenuItem MenuItem { get; set; }

            public string Name { get; set; }
        }
    }
}
