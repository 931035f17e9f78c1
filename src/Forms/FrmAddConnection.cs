/*
 * Lets the user pick one or more kinds of new entry from a category tree and a tiled list, then
 * hands the choice back to the caller as connections, web templates or import menu items. When the
 * form is shown, it builds the tree from the CanLoad flags, IsChild, the vault check and the
 * free-edition check. It then fills the private items list from the descriptor managers, adding
 * one image to the large image list for each row. Selecting a tree node or typing in the search
 * box rebuilds the list view by passing each item through CanAdd. CanAdd combines the edition
 * rules, the selected node and the text filter. After the dialog closes, the caller reads the
 * selection through the Current properties or GetList; pressing OK also saves the selected node
 * and row in the options so the next showing restores them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System.Linq;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmAddConnection : FrmBorder
    {
        #region Class(es)

        /// <summary>
        /// One entry of either the category tree or the item list, stored in the Tag of a tree node
        /// or a list view item. The typed constructors set ItemType from the kind of category they
        /// receive: a template group gives DataEntryTemplate, a connection category gives Session,
        /// and an import category gives Import.
        /// </summary>
        public class Item
        {
            public Item()
            {
            }

            public Item(DataEntryTemplateGroup dataEntryTemplateGroup)
            {
                DataEntryTemplateGroup = dataEntryTemplateGroup;
                ItemType = ItemTypeEnum.DataEntryTemplate;
            }

            /// <summary>
            /// AddSessionTypes builds its list rows with this constructor, and AddSessionTreeNode
            /// builds its tree nodes with it. Because both sides carry the same ConnectionCategory,
            /// CanAdd can match a row to the selected category node by simple equality.
            /// </summary>
            public Item(ConnectionCategory connectionCategory)
            {
                ConnectionCategory = connectionCategory;
                ItemType = ItemTypeEnum.Session;
            }

            public Item(ImportCategory importCategory)
            {
                ImportCategory = importCategory;
                ItemType = ItemTypeEnum.Import;
            }

            public Item(ItemTypeEnum itemType)
            {
                ItemType = itemType;
            }

            public Connection Connection { get; set; }

            public ConnectionCategory? ConnectionCategory { get; set; }

            public DataEntryTemplate DataEntryTemplate { get; set; }

            public DataEntryTemplateGroup? DataEntryTemplateGroup { get; set; }

            /// <summary>
            /// When this is set, CurrentConnections asks TemplateManager for a default template for
            /// this type id and uses it instead of the blank Connection, falling back to Connection
            /// when no template comes back.
            /// </summary>
            public string DefaultTemplateId { get; set; }

            /// <summary>
            /// This is the key that SaveOptions persists and that SelectListItem(string) matches.
            /// Import rows use their menu item's Name; all other rows use the display Name. When
            /// two rows share the same key, the first row in list order wins on restore.
            /// </summary>
            public string Id {   get
                {
                   
                    if(MenuItem != null)
                    {
                        return MenuItem.Name;
                    }
                    return Name;
                    
                }
            }

            /// <summary>
            /// Index into imageListListView. Every loader sets it to Images.Count - 1 right after
            /// adding the row's image, so each row needs exactly one image added just before it is
            /// created, or later rows would point at the wrong picture.
            /// </summary>
            public int ImageIndex { get; set; }

            public ImportCategory? ImportCategory { get; set; }

            public ItemTypeEnum ItemType { get; set; }

            /// <summary>
            /// Searched by IsFiltered alongside Name. It may be null, for example on web template
            /// and import rows.
            /// </summary>
            public string[] Keywords { get; set; }

            public ToolStripMenuItem MenuItem { get; set; }

            public string Name { get; set; }

            /// <summary>
            /// Shown only while the root node is selected, so that entries of different kinds with
            /// the same name can be told apart. With Name "X" and Suffix "Y" this gives "X (Y)";
            /// with a null or empty Suffix it gives just "X".
            /// </summary>
            public string NameWithSuffix
            {
                get
                {
                    return string.IsNullOrEmpty(Suffix) ? Name : $"{Name} ({Suffix})";
                }
            }

            public string Suffix { get; set; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Backing field for AddConnectionType. Its setter rewrites the CanLoad flags rather than
        /// only storing the value.
        /// </summary>
        private AddConnectionType addConnectionType;
        /// <summary>
        /// The root and group nodes are assigned in FrmAddConnection_Shown. Any node whose kind is
        /// not built there stays null, so code that adds children under it must only run in the
        /// same conditions that created it.
        /// </summary>
        private TreeNode rootAll;
        private TreeNode rootDataEntry;
        private TreeNode rootDataEntryWeb;
        private TreeNode rootImport;
        private TreeNode rootSession;
        /// <summary>
        /// Every candidate row, loaded by the Add loaders when the form is shown. The list view
        /// always displays the subset of these rows that passes CanAdd.
        /// </summary>
        private readonly List<Item> items = new List<Item>();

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
        private EnhancedTextBox txtSearch;
        private NumericUpDown numAddBatch;
        private Label lblAddBatch;
        private HorizontalPanel horizontalPanel1;
        private FreWizardHeader freWizardHeader;

        #endregion

        #region Constructors

        public FrmAddConnection()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// The NumericUpDown limits this to 1 through 20. SetControlStates shows the control only
        /// when AddConnectionType is Default.
        /// </summary>
        public int AddBatch
        {
            get
            {
                return (int)numAddBatch.Value;
            }
        }

        /// <summary>
        /// Narrows the dialog to a single kind of entry. Default leaves the flags as they are; any
        /// other value first clears every flag with CanLoadNothing and then turns on only the flag
        /// for its own branch. For example, Credentials leaves only CanLoadCredentialTypes on, so
        /// the tree shows the root node plus Credentials (when not a child and not the free
        /// edition). Set this before the form is shown, because Shown reads the flags only once.
        /// </summary>
        public AddConnectionType AddConnectionType
        {
            get { return addConnectionType; }
            set
            {
                addConnectionType = value;

                // Returning here keeps the defaults from DoInitializeComponent, or any flags the
                // caller set directly.
                if (value == AddConnectionType.Default)
                {
                    return;
                }

                // Sync and VPN have no branch below, so any non-Default value leaves them off. A
                // value not matched by any branch leaves every flag off.
                CanLoadNothing();

                if (value == AddConnectionType.Group)
                {
                    CanLoadGroupTypes = true;
                }
                else if (value == AddConnectionType.DataEntry)
                {
                    CanLoadDataEntryTypes = true;
                }
                else if (value == AddConnectionType.SessionTool)
                {
                    CanLoadSessionToolTypes = true;
                }
                else if (value == AddConnectionType.Contact)
                {
                    CanLoadContactTypes = true;
                }
                else if (value == AddConnectionType.Document)
                {
                    CanLoadDocumentTypes = true;
                }
                else if (value == AddConnectionType.Credentials)
                {
                    CanLoadCredentialTypes = true;
                }
                else if (value == AddConnectionType.Session)
                {
                    CanLoadSessionTypes = true;
                }
                else if (value == AddConnectionType.Import)
                {
                    CanLoadImportTypes = true;
                }
            }
        }

        /// <summary>
        /// The CanLoad flags start with the values set in DoInitializeComponent.
        /// FrmAddConnection_Shown uses them to decide which tree nodes to build, and each Add
        /// loader checks its own flag and returns early when it is off.
        /// </summary>
        public bool CanLoadContactTypes { get; set; }

        public bool CanLoadCredentialTypes { get; set; }

        public bool CanLoadDataEntryTemplates { get; set; }

        public bool CanLoadDataEntryTypes { get; set; }

        public bool CanLoadDocumentTypes { get; set; }

        public bool CanLoadGroupTypes { get; set; }

        public bool CanLoadImportTypes { get; set; }

        public bool CanLoadSessionToolTypes { get; set; }

        public bool CanLoadSessionTypes { get; set; }

        public bool CanLoadSyncTypes { get; set; }

        public bool CanLoadTemplates { get; set; }

        public bool CanLoadVPNTypes { get; set; }

        /// <summary>
        /// Returns the first selected row's prototype connection. It is null when nothing is
        /// selected, when the tag is not an Item, or when the row has no connection, as with import
        /// and web template rows. SetControlStates and GetList use it to test whether the first
        /// selected row is of the connection kind.
        /// </summary>
        public Connection CurrentConnection
        {
            get
            {
                if (lvItems.SelectedItems.Count == 0)
                {
                    return null;
                }

                Item item = lvItems.SelectedItems[0].Tag as Item;

                if (item == null)
                {
                    return null;
                }

                return item.Connection;
            }
        }

        /// <summary>
        /// Reads the Item in the selected tree node's Tag. This needs a selected node whose Tag is
        /// an Item, which holds only after Shown has replaced the designer nodes, because those
        /// carry string tags. The value is null for nodes built without a category, such as the
        /// Session parent node and the root node.
        /// </summary>
        public ConnectionCategory? CurrentConnectionCategory
        {
            get
            {
                Item category = (Item)tvCategories.SelectedNode.Tag;
                return category.ConnectionCategory;
            }
        }

        /// <summary>
        /// Builds one connection for each selected row that has a Connection. Rows without a
        /// DefaultTemplateId contribute their prototype. Rows with one contribute the template
        /// TemplateManager creates, or the prototype when it returns null. Import and web template
        /// rows are skipped, and an empty selection gives an empty array.
        /// </summary>
        public Connection[] CurrentConnections
        {
            get
            {
                if (lvItems.SelectedItems.Count == 0)
                {
                    return new Connection[0];
                }

                List<Connection> connections = new List<Connection>();

                foreach (ListViewItem selectedItem in lvItems.SelectedItems)
                {
                    Item item = selectedItem.Tag as Item;

                    if(item?.Connection != null)
                    {
                        if (string.IsNullOrEmpty(item.DefaultTemplateId))
                        {
                            connections.Add(item.Connection);
                        }
                        else
                        {
                            Connection connectionTemplate = TemplateManager.CreateDefaultTypeTemplate(item.DefaultTemplateId, true, string.Empty, true);

                            if (connectionTemplate == null)
                            {
                                connections.Add(item.Connection);
                            }
                            else
                            {
                                connections.Add(connectionTemplate);
                            }
                        }
                        
                    }
                }

                return connections.ToArray();
            }
        }

        /// <summary>
        /// Returns the first selected row's web template. It is null for connection rows, for
        /// import rows and when nothing is selected.
        /// </summary>
        public DataEntryTemplate CurrentDataEntryTemplate
        {
            get
            {
                if (lvItems.SelectedItems.Count == 0)
                {
                    return null;
                }

                Item item = lvItems.SelectedItems[0].Tag as Item;

                if (item == null)
                {
                    return null;
                }

                return item.DataEntryTemplate;
            }
        }

        /// <summary>
        /// Null when the selected node has no template group, for example the web templates parent
        /// node built by AddTreeNode. CanAdd then shows every web template.
        /// </summary>
        public DataEntryTemplateGroup? CurrentDataEntryTemplateGroup
        {
            get
            {
                Item category = (Item)tvCategories.SelectedNode.Tag;
                return category.DataEntryTemplateGroup;
            }
        }

        /// <summary>
        /// Collects the web template of each selected row. Rows of other kinds are skipped, so a
        /// mixed selection returns only the template rows.
        /// </summary>
        public DataEntryTemplate[] CurrentDataEntryTemplates
        {
            get
            {
                if (lvItems.SelectedItems.Count == 0)
                {
                    return new DataEntryTemplate[0];
                }

                List<DataEntryTemplate> entries = new List<DataEntryTemplate>();

                foreach (ListViewItem selectedItem in lvItems.SelectedItems)
                {
                    Item item = selectedItem.Tag as Item;

                    if (item?.DataEntryTemplate != null)
                    {
                        entries.Add(item.DataEntryTemplate);
                    }
                }

                return entries.ToArray();
            }
        }

        /// <summary>
        /// Null on the Import root node, which makes CanAdd show every import row rather than only
        /// one category.
        /// </summary>
        public ImportCategory? CurrentImportCategory
        {
            get
            {
                Item category = (Item)tvCategories.SelectedNode.Tag;
                return category.ImportCategory;
            }
        }

        /// <summary>
        /// The kind of the selected tree node. CanAdd uses it to decide which branch of its filter
        /// applies. Like the other node-based properties, it needs a selected node tagged with an
        /// Item.
        /// </summary>
        public ItemTypeEnum CurrentItemType
        {
            get
            {
                Item node = (Item)tvCategories.SelectedNode.Tag;
                return node.ItemType;
            }
        }

        /// <summary>
        /// Set only on import rows, so this is non-null only when the first selected row is an
        /// import.
        /// </summary>
        public ToolStripMenuItem CurrentMenuItem
        {
            get
            {
                if (lvItems.SelectedItems.Count == 0)
                {
                    return null;
                }

                Item item = lvItems.SelectedItems[0].Tag as Item;

                if (item == null)
                {
                    return null;
                }

                return item.MenuItem;
            }
        }

        public ToolStripMenuItem[] CurrentMenuItems
        {
            get
            {
                if (lvItems.SelectedItems.Count == 0)
                {
                    return new ToolStripMenuItem[0];
                }

                List<ToolStripMenuItem> entries = new List<ToolStripMenuItem>();

                foreach (ListViewItem selectedItem in lvItems.SelectedItems)
                {
                    Item item = selectedItem.Tag as Item;

                    if (item?.MenuItem != null)
                    {
                        entries.Add(item.MenuItem);
                    }
                }

                return entries.ToArray();
            }
        }

        /// <summary>
        /// The Id of the first selected row, or null when nothing is selected. SaveOptions stores
        /// it, and the next Shown passes it back to SelectListItem to restore the selection.
        /// </summary>
        public string CurrentNewEntryItem
        {
            get
            {
                if (lvItems.SelectedItems.Count == 0)
                {
                    return null;
                }

                Item item = lvItems.SelectedItems[0].Tag as Item;

                if (item != null)
                {
                    return item.Id;
                }

                return null;
            }
        }

        /// <summary>
        /// When true, Shown omits the group, credential, sync, VPN, session tool and import nodes,
        /// and IsFiltered hides rows outside its allowed kinds. Set it before the form is shown.
        /// </summary>
        public bool IsChild { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Turns the selection into connections for the caller. Each block runs only when the first
        /// selected row is of its kind. If the first row is a connection row, the connection rows
        /// are passed through Clone; if it is a web template row, the template rows are turned into
        /// connections by DataEntryConnectionTypeManager. Import rows produce nothing here; the
        /// caller gets them through CurrentMenuItems.
        /// </summary>
        public Connection[] GetList()
        {
            List<Connection> result = new List<Connection>();

            if (CurrentConnection != null)
            {
                foreach (Connection skCurrentEntry in CurrentConnections)
                {
                    Connection addedConnection = skCurrentEntry.Clone(false, true);
                    result.Add(addedConnection);
                }
            }

            if (CurrentDataEntryTemplate != null)
            {
                foreach (DataEntryTemplate skCurrentEntry in CurrentDataEntryTemplates)
                {
                    Connection addedConnection = DataEntryConnectionTypeManager.CreateConnection(skCurrentEntry);
                    result.Add(addedConnection);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Sets the banner again after the base translation so it uses the current value of the
        /// UIResources string.
        /// </summary>
        protected override void CustomTranslate()
        {
            base.CustomTranslate();

            txtSearch.CueBannerText = UIResources.txtFilterCueBanner;
            
        }

        /// <summary>
        /// The components container owns both image lists, because they were created with it in
        /// InitializeComponent. Disposing it releases the images the loaders added.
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
        /// Sets the default flags before the controls exist. Document types are off when
        /// PersonalConnectionManager.IsCurrent is true, and web templates are on only in the vault
        /// application. The caller can still change the flags, directly or through
        /// AddConnectionType, any time before Shown runs.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            CanLoadCredentialTypes = true;
            CanLoadDocumentTypes = !PersonalConnectionManager.IsCurrent;
            CanLoadContactTypes = true;
            CanLoadVPNTypes = true;
            CanLoadSyncTypes = true;
            CanLoadImportTypes = true;
            CanLoadGroupTypes = true;
            CanLoadSessionToolTypes = true;
            CanLoadSessionTypes = true;
            CanLoadDataEntryTemplates = ApplicationManager.IsVault;
            CanLoadTemplates = true;
            CanLoadDataEntryTypes = true;
            
            InitializeComponent();

            txtSearch.CueBannerText = UIResources.txtFilterCueBanner;
            
        }

        /// <summary>
        /// Builds the fixed layout. The tree nodes and the list item created here are cleared, by
        /// Shown for the tree and by LoadItemsInListView for the list, so the content the user sees
        /// comes from those methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            TreeNode treeNodeStandard = new TreeNode("Standard Edition", 1, 1);
            TreeNode treeNodeEnterprise = new TreeNode("Enterprise Edition", 2, 2);
            TreeNode treeNodeAll = new TreeNode("All", new TreeNode[] { treeNodeStandard, treeNodeEnterprise });
            ListViewItem listViewItemSample = new ListViewItem(new string[] { "Access", "Description ddesd asdasd asd asdasd sdf sdasdasd" }, -1);
            this.butCancel = new Button();
            this.butOk = new Button();
            this.pnlContainer = new OfficePanel();
            this.txtSearch = new EnhancedTextBox();
            this.tvCategories = new TreeViewXP();
            this.imageListTreeView = new ImageList(this.components);
            this.lvItems = new ListViewXP();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.imageListListView = new ImageList(this.components);
            this.freWizardHeader = new FreWizardHeader();
            this.numAddBatch = new NumericUpDown();
            this.lblAddBatch = new Label();
            this.horizontalPanel1 = new HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            ((ISupportInitialize)this.numAddBatch).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(710, 9);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(629, 9);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new EventHandler(this.butOk_Click);
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlContainer.BackColor = SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.txtSearch);
            this.pnlContainer.Controls.Add(this.tvCategories);
            this.pnlContainer.Controls.Add(this.lvItems);
            this.pnlContainer.Location = new Point(6, 66);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new Size(776, 462);
            this.pnlContainer.TabIndex = 1;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new Point(262, 7);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(508, 21);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // tvCategories
            // 
            this.tvCategories.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.tvCategories.HideSelection = false;
            this.tvCategories.ImageIndex = 0;
            this.tvCategories.ImageList = this.imageListTreeView;
            this.tvCategories.Indent = 21;
            this.tvCategories.ItemHeight = 20;
            this.tvCategories.Location = new Point(6, 6);
            this.tvCategories.Name = "tvCategories";
            treeNodeStandard.ImageIndex = 1;
            treeNodeStandard.Name = "Node1";
            treeNodeStandard.SelectedImageIndex = 1;
            treeNodeStandard.Tag = "1";
            treeNodeStandard.Text = "Standard Edition";
            treeNodeEnterprise.ImageIndex = 2;
            treeNodeEnterprise.Name = "Node2";
            treeNodeEnterprise.SelectedImageIndex = 2;
            treeNodeEnterprise.Tag = "2";
            treeNodeEnterprise.Text = "Enterprise Edition";
            treeNodeAll.Name = "Node0";
            treeNodeAll.Tag = "0";
            treeNodeAll.Text = "All";
            this.tvCategories.Nodes.AddRange(new TreeNode[] { treeNodeAll });
            this.tvCategories.SelectedImageIndex = 0;
            this.tvCategories.Size = new Size(250, 450);
            this.tvCategories.TabIndex = 0;
            this.tvCategories.AfterSelect += new TreeViewEventHandler(this.tvCategories_AfterSelect);
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListTreeView.ImageSize = new Size(16, 16);
            this.imageListTreeView.TransparentColor = Color.Transparent;
            // 
            // lvItems
            // 
            this.lvItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvItems.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.lvItems.HideSelection = false;
            this.lvItems.Items.AddRange(new ListViewItem[] { listViewItemSample });
            this.lvItems.LargeImageList = this.imageListListView;
            this.lvItems.Location = new Point(262, 32);
            this.lvItems.Name = "lvItems";
            this.lvItems.ShowGroups = false;
            this.lvItems.Size = new Size(507, 424);
            this.lvItems.Sorting = SortOrder.Ascending;
            this.lvItems.TabIndex = 2;
            this.lvItems.TileSize = new Size(200, 36);
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = View.Tile;
            this.lvItems.SelectedIndexChanged += new EventHandler(this.lvItems_SelectedIndexChanged);
            this.lvItems.MouseDoubleClick += new MouseEventHandler(this.lvItems_MouseDoubleClick);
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
            this.freWizardHeader.Font = new Font("Tahoma", 8.25f);
            this.freWizardHeader.Image = Resources.DashboardNewLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(794, 61);
            this.freWizardHeader.SubTitle = "Select your new entry type";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Add a new entry";
            // 
            // numAddBatch
            // 
            this.numAddBatch.Location = new Point(98, 9);
            this.numAddBatch.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numAddBatch.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numAddBatch.Name = "numAddBatch";
            this.numAddBatch.Size = new Size(52, 23);
            this.numAddBatch.TabIndex = 1;
            this.numAddBatch.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblAddBatch
            // 
            this.lblAddBatch.AutoSize = true;
            this.lblAddBatch.Location = new Point(23, 13);
            this.lblAddBatch.Name = "lblAddBatch";
            this.lblAddBatch.Size = new Size(62, 15);
            this.lblAddBatch.TabIndex = 0;
            this.lblAddBatch.Text = "Add batch";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Controls.Add(this.lblAddBatch);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.numAddBatch);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.horizontalPanel1.Location = new Point(0, 534);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(794, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // FrmAddConnection
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(794, 572);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.pnlContainer);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddConnection";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Shown += new EventHandler(this.FrmAddConnection_Shown);
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            ((ISupportInitialize)this.numAddBatch).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The loaders below share one pattern. Each returns early when its flag is off, skips
        /// descriptors rejected by an exclusion check, and adds the descriptor's large image
        /// followed by an Item. That Item holds a blank connection of its kind, set to the
        /// descriptor's type and subtype.
        /// </summary>
        private void AddContactTypes()
        {
            if (!CanLoadContactTypes)
            {
                return;
            }

            foreach (ContactTypeDescriptor cnDescriptor in ContactTypeManager.Descriptors)
            {
                if (!ConnectionManager.IsExcludedType(cnDescriptor))
                {
                    // The image must be added before ImageIndex is read. For example, if the list
                    // already holds 5 images, this one lands at index 5, Count becomes 6, and 6 -
                    // 1 gives 5.
                    imageListListView.Images.Add(cnDescriptor.GetLargeImage(null));

                    Item item = new Item(ItemTypeEnum.Contact);
                    item.ImageIndex = imageListListView.Images.Count - 1;
                    item.Name = cnDescriptor.Name;
                    item.Connection = ConnectionManager.CreateConnectionInstance(ConnectionType.Contact, false);
                    item.Connection.MetaInformation.ContactType = cnDescriptor.ConnectionType;
                    item.Connection.MetaInformation.ConnectionSubType = cnDescriptor.SubType;
                    item.Keywords = cnDescriptor.Keywords;
                    // Lets CurrentConnections replace this blank contact with the default template
                    // for the same type id.
                    item.DefaultTemplateId = cnDescriptor.TypeID;
                    items.Add(item);
                }
            }
        }

        /// <summary>
        /// Credential rows carry a suffix, so in the root view they read as "Name (credentials
        /// label)" next to other entries with the same name.
        /// </summary>
        private void AddCredentialTypes()
        {
            if (!CanLoadCredentialTypes)
            {
                return;
            }

            foreach (CredentialResolverConnectionTypeDescriptor descriptor in CredentialTypeManager.Descriptors)
            {
                if (!ConnectionManager.IsExcludedType(descriptor))
                {
                    imageListListView.Images.Add(descriptor.GetLargeImage(null));

                    Item item = new Item(ItemTypeEnum.Credential);
                    item.ImageIndex = imageListListView.Images.Count - 1;
                    item.Name = descriptor.Name;
                    item.Connection = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential, false);
                    item.Connection.Credentials.CredentialType = descriptor.ConnectionType;
                    item.Connection.Credentials.ConnectionSubType = descriptor.SubType;
                    item.Keywords = descriptor.Keywords;
                    item.DefaultTemplateId = descriptor.TypeID;
                    item.Suffix = UIResources.lblCredentials;
                    items.Add(item);
                }
            }
        }

        /// <summary>
        /// Web template rows have no Connection; they carry the template and its group instead, and
        /// CanAdd compares that group with the selected template node. Templates with a null or
        /// empty name are skipped before their image is added, so image indexes stay aligned. No
        /// exclusion check is made for templates.
        /// </summary>
        private void AddDataEntryTemplates()
        {
            if (!CanLoadDataEntryTemplates)
            {
                return;
            }

            foreach (DataEntryTemplate entry in DataEntryConnectionTypeManager.Templates)
            {
                string name = entry.Name;
                if (!string.IsNullOrEmpty(name))
                {
                    imageListListView.Images.Add(entry.Image);

                    Item item = new Item(ItemTypeEnum.DataEntryTemplate);
                    item.ImageIndex = imageListListView.Images.Count - 1;
                    item.Name = name;
                    item.DataEntryTemplate = entry;
                    item.DataEntryTemplateGroup = entry.Group;
                    item.Suffix = UIResources.lblWeb;
                    items.Add(item);
                }
            }
        }

        /// <summary>
        /// Adds a template group node under rootDataEntryWeb, so that node must already be built.
        /// Image index 0 is the category icon that Shown adds first to imageListTreeView.
        /// </summary>
        private void AddDataEntryTreeNode(string text, DataEntryTemplateGroup dataEntryTemplateGroup)
        {
            TreeNode node = rootDataEntryWeb.Nodes.Add(text);
            node.ImageIndex = 0;
            node.SelectedImageIndex = 0;
            node.Tag = new Item(dataEntryTemplateGroup);
        }

        /// <summary>
        /// Ignores a null descriptor. Otherwise it builds a DataEntry connection holding a single
        /// type entry made from the descriptor's type and subtype. No DefaultTemplateId is set, so
        /// CurrentConnections always returns the prototype for these rows.
        /// </summary>
        private void AddDataEntryTypeItem(DataEntryConnectionTypeDescriptor connectionTypeDescriptor, ItemTypeEnum itemTypeEnum, string name)
        {
            if (connectionTypeDescriptor == null)
            {
                return;
            }

            imageListListView.Images.Add(connectionTypeDescriptor.GetLargeImage(null));

            Item item = new Item(itemTypeEnum);
            item.ImageIndex = imageListListView.Images.Count - 1;
            item.Name = name;

            item.Connection = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, false);
            item.Connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(connectionTypeDescriptor.ConnectionType, connectionTypeDescriptor.SubType));
            item.Keywords = connectionTypeDescriptor.Keywords;

            items.Add(item);
        }

        private void AddDataEntryTypes()
        {
            if (!CanLoadDataEntryTypes)
            {
                return;
            }

            // Descriptors are read by index and cast, so every entry must be a
            // DataEntryConnectionTypeDescriptor or the cast throws.
            for (int i = 0; i < DataEntryConnectionTypeManager.Descriptors.Length; i++)
            {
                DataEntryConnectionTypeDescriptor connectionTypeDescriptor = (DataEntryConnectionTypeDescriptor)DataEntryConnectionTypeManager.Descriptors[i];

                if (!ConnectionManager.IsExcludedType(connectionTypeDescriptor) )
                {
                    AddDataEntryTypeItem(connectionTypeDescriptor, ItemTypeEnum.DataEntry, connectionTypeDescriptor.Name);
                }
            }
        }

        /// <summary>
        /// Document rows carry a DefaultTemplateId but no suffix.
        /// </summary>
        private void AddDocumentTypes()
        {
            if (!CanLoadDocumentTypes)
            {
                return;
            }

            foreach (DocumentTypeDescriptor descriptor in DocumentTypeManager.Descriptors)
            {
                if (!ConnectionManager.IsExcludedType(descriptor))
                {
                    imageListListView.Images.Add(descriptor.GetLargeImage(null));

                    Item item = new Item(ItemTypeEnum.Document);
                    item.ImageIndex = imageListListView.Images.Count - 1;
                    item.Name = descriptor.Name;
                    item.Connection = ConnectionManager.CreateConnectionInstance(ConnectionType.Document, false);
                    item.Connection.Document.DocumentType = descriptor.ConnectionType;
                    item.Connection.Document.ConnectionSubType = descriptor.SubType;
                    item.Keywords = descriptor.Keywords;
                    item.DefaultTemplateId = descriptor.TypeID;
                    items.Add(item);
                }
            }
        }

        /// <summary>
        /// Group rows carry both a suffix and a DefaultTemplateId, so in the root view they are
        /// labelled as groups.
        /// </summary>
        private void AddGroupTypes()
        {
            if (!CanLoadGroupTypes)
            {
                return;
            }

            foreach (GroupConnectionTypeDescriptor descriptor in GroupConnectionTypeManager.Descriptors)
            {
                if (!ConnectionManager.IsExcludedType(descriptor))
                {
                    imageListListView.Images.Add(descriptor.GetLargeImage(null));

                    Item item = new Item(ItemTypeEnum.Group);
                    item.ImageIndex = imageListListView.Images.Count - 1;
                    item.Name = descriptor.Name;
                    item.Connection = ConnectionManager.CreateConnectionInstance(ConnectionType.Group, false);
                    item.Connection.GroupDetails.GroupType = descriptor.ConnectionType;
                    item.Connection.GroupDetails.ConnectionSubType = descriptor.SubType;
                    item.Keywords = descriptor.Keywords;
                    item.Suffix = UIResources.lblGroup;
                    item.DefaultTemplateId = descriptor.TypeID;
                    items.Add(item);
                }
            }
        }

        /// <summary>
        /// Walks the import menu tree recursively. A ToolStripMenuItem has its drop-down children
        /// visited first, and the item itself becomes a row only if it is a
        /// ToolStripMenuImportItem. Other strip items, such as separators, add nothing.
        /// </summary>
        private void AddImportMenu(ToolStripItem menuItem)
        {
            var toolStripMenuImportItem = menuItem as ToolStripMenuImportItem;
            var menuProtocol = menuItem as ToolStripMenuItem;

            if (menuProtocol != null)
            {
                foreach (ToolStripItem item in menuProtocol.DropDownItems)
                {
                    AddImportMenu(item);
                }
            }

            if (toolStripMenuImportItem != null)
            {

                // Falls back to a generic large image so that every import row still adds exactly
                // one image before its ImageIndex is read.
                if (toolStripMenuImportItem.LargeImage == null)
                {
                    imageListListView.Images.Add(Resources.NewLarge);
                }
                else
                {
                    imageListListView.Images.Add(toolStripMenuImportItem.LargeImage);
                }

                Item item = new Item(ItemTypeEnum.Import);
                item.ImageIndex = imageListListView.Images.Count - 1;
                // The row shows the ribbon text, while its Id comes from the menu item's Name, so
                // renaming the ribbon text does not break the selection restored from the options.
                item.Name = toolStripMenuImportItem.TextRibbon;
                item.MenuItem = toolStripMenuImportItem;
                item.Suffix = UIResources.lblImport;
                item.ImportCategory = toolStripMenuImportItem.ImportCategory;
                items.Add(item);
            }
        }

        /// <summary>
        /// Adds an import category node under rootImport, so Shown must build that root first.
        /// </summary>
        private void AddImportTreeNode(string text, ImportCategory importCategory)
        {
            TreeNode node = rootImport.Nodes.Add(text);
            node.ImageIndex = 0;
            node.SelectedImageIndex = 0;
            node.Tag = new Item(importCategory);
        }

        private void AddImportTypes()
        {
            if (!CanLoadImportTypes)
            {
                return;
            }
            foreach (ToolStripItem menuItem in UIManager.ContextMenuManager.ImportMenus)
            {
                AddImportMenu(menuItem);
            }
        }

        /// <summary>
        /// Uses the image most recently added to imageListTreeView, which is why Shown adds each
        /// node's icon immediately before calling this. For example, after the category icon at
        /// index 0 and the All icon at index 1, rootAll gets index 1.
        /// </summary>
        private TreeNode AddRootTreeNode(string text, ItemTypeEnum itemType)
        {
            TreeNode node = tvCategories.Nodes.Add(text);
            node.ImageIndex = imageListTreeView.Images.Count - 1;
            node.SelectedImageIndex = imageListTreeView.Images.Count - 1;
            node.Tag = new Item(itemType);
            return node;
        }

        /// <summary>
        /// Session tools are skipped in the vault application; CanAdd also rejects that kind there.
        /// </summary>
        private void AddSessionToolTypes()
        {
            if (!CanLoadSessionToolTypes)
            {
                return;
            }

            if (ApplicationManager.IsVault)
            {
                return;
            }

            foreach (SessionToolConnectionTypeDescriptor descriptor in SessionToolConnectionTypeManager.Descriptors)
            {
                if (!ConnectionManager.IsExcludedType(descriptor))
                {
                    imageListListView.Images.Add(descriptor.GetLargeImage(null));

                    Item item = new Item(ItemTypeEnum.SessionTool);
                    item.ImageIndex = imageListListView.Images.Count - 1;
                    item.Name = descriptor.Name;
                    item.Connection = ConnectionManager.CreateConnectionInstance(ConnectionType.SessionTool, false);
                    item.Connection.Tools.ConnectionType = descriptor.ConnectionType;
                    item.Connection.Tools.ConnectionSubType = descriptor.SubType;
                    item.Keywords = descriptor.Keywords;
                    item.DefaultTemplateId = descriptor.TypeID;
                    item.Suffix = UIResources.lblMacroScriptTool;
                    items.Add(item);
                }
            }
        }

        private void AddSessionTreeNode(string text, ConnectionCategory connectionCategory)
        {
            TreeNode node = rootSession.Nodes.Add(text);
            node.ImageIndex = 0;
            node.SelectedImageIndex = 0;
            node.Tag = new Item(connectionCategory);
        }

        /// <summary>
        /// Skips System and Document categories, so no Session row ever has the Document category.
        /// Each row is built from the descriptor's category, which sets ItemType to Session and
        /// lets it match the category nodes under the Session node. The connection instance uses
        /// the descriptor's own ConnectionType rather than one fixed type.
        /// </summary>
        private void AddSessionTypes()
        {
            if (!CanLoadSessionTypes)
            {
                return;
            }

            if (ApplicationManager.IsVault)
            {
                return;
            }

            foreach (ConnectionTypeDescriptor descriptor in ConnectionTypeManager.Descriptors)
            {
                if ((descriptor.ConnectionCategory != ConnectionCategory.System) 
                    && (descriptor.ConnectionCategory != ConnectionCategory.Document ) 
                    && (!ConnectionManager.IsExcludedType(descriptor)))
                {
                    imageListListView.Images.Add(descriptor.GetLargeImage(null));

                    Item item = new Item(descriptor.ConnectionCategory);
                    item.ImageIndex = imageListListView.Images.Count - 1;
                    item.Name = descriptor.Name;
                    item.Connection = ConnectionManager.CreateConnectionInstance(descriptor.ConnectionType, false);
                    item.Connection.ConnectionSubType = descriptor.SubType;
                    item.Keywords = descriptor.Keywords;
                    item.DefaultTemplateId = descriptor.TypeID;
                    items.Add(item);
                }
            }
        }

        /// <summary>
        /// Unlike the other descriptor loaders, sync rows are not run through an exclusion check
        /// and get no DefaultTemplateId.
        /// </summary>
        private void AddSyncTypes()
        {
            if (!CanLoadSyncTypes)
            {
                return;
            }

            if (ApplicationManager.IsVault)
            {
                return;
            }

            foreach (var descriptor in SyncManager.Descriptors)
            {
                imageListListView.Images.Add(descriptor.GetLargeImage(null));

                Item item = new Item(ItemTypeEnum.Sync);
                item.ImageIndex = imageListListView.Images.Count - 1;
                item.Name = descriptor.Name;
                item.Connection = ConnectionManager.CreateConnectionInstance(ConnectionType.Sync, false);
                item.Connection.Sync.SyncType = descriptor.ConnectionType;
                item.Connection.Sync.ConnectionSubType = descriptor.SubType;
                item.Keywords = descriptor.Keywords;
                items.Add(item);
            }
        }

        /// <summary>
        /// Each template row holds the stored template connection itself rather than a new
        /// instance. With no DefaultTemplateId, CurrentConnections returns it as it is, and GetList
        /// passes it through Clone.
        /// </summary>
        private void AddTemplates()
        {
            if (!CanLoadTemplates)
            {
                return;
            }

            foreach (Connection connection in TemplateManager.Templates)
            {
                string name = TemplateManager.GetTemplateName(connection);

                imageListListView.Images.Add(ImageManager.GetLargeImage(connection));

                Item item = new Item(ItemTypeEnum.Template);
                item.ImageIndex = imageListListView.Images.Count - 1;
                item.Name = name;
                item.Connection = connection;
                item.Suffix = UIResources.lblTemplate;
                items.Add(item);
            }
        }

        /// <summary>
        /// Adds a child node under the given parent, using the most recently added tree image. The
        /// parent must not be null.
        /// </summary>
        private TreeNode AddTreeNode(string text, ItemTypeEnum itemType, TreeNode root)
        {
            TreeNode node = root.Nodes.Add(text);
            node.ImageIndex = imageListTreeView.Images.Count - 1;
            node.SelectedImageIndex = imageListTreeView.Images.Count - 1;
            node.Tag = new Item(itemType);
            return node;
        }

        /// <summary>
        /// VPN descriptors are filtered twice: embedded-only ones are dropped, and the rest go
        /// through VPNManager's exclusion check rather than ConnectionManager's. The image comes
        /// from the descriptor's LargeImage property.
        /// </summary>
        private void AddVPNTypes()
        {
            if (!CanLoadVPNTypes)
            {
                return;
            }

            if (ApplicationManager.IsVault)
            {
                return;
            }

            foreach (Business.VPNTypeDescriptors.VPNTypeDescriptor descriptor in VPNManager.Descriptors)
            {
                if (!descriptor.IsEmbeddedOnly)
                {
                    if (!VPNManager.IsExcludedType(descriptor))
                    {
                        imageListListView.Images.Add(descriptor.LargeImage);

                        Item item = new Item(ItemTypeEnum.VPN);
                        item.ImageIndex = imageListListView.Images.Count - 1;
                        item.Name = descriptor.Name;
                        item.Connection = ConnectionManager.CreateConnectionInstance(ConnectionType.VPN, false);
                        item.Connection.VPN.Application = descriptor.Application;
                        item.Connection.VPN.ApplicationSubType = descriptor.ApplicationSubType;
                        item.Keywords = descriptor.Keywords;
                        items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a row is listed, in three stages. In the vault application only the
        /// kinds listed here pass. In the free edition the kinds listed next are rejected. Last,
        /// the selected tree node picks the rows: the root shows everything except templates and
        /// imports; a category node shows only its own category; any other node shows only rows of
        /// its own kind. Each branch also applies IsFiltered.
        /// </summary>
        private bool CanAdd(Item item)
        {
            if (ApplicationManager.IsVault 
                && item.ItemType != ItemTypeEnum.DataEntry 
                && item.ItemType != ItemTypeEnum.Group
                && item.ItemType != ItemTypeEnum.Import
                && item.ItemType != ItemTypeEnum.Credential
                && item.ItemType != ItemTypeEnum.DataEntryTemplate
                && item.ItemType != ItemTypeEnum.Document
                && item.ItemType != ItemTypeEnum.Contact
                && item.ItemType != ItemTypeEnum.Template
                && item.ItemType != ItemTypeEnum.Sync)
            {
                    return false;
            }

            if (RegistrationManager.IsFreeEdition)
            {
                if (item.ItemType == ItemTypeEnum.Credential)
                {
                    return false;
                }

                if (item.ItemType == ItemTypeEnum.Document)
                {
                    return false;
                }
                
                if (item.ItemType == ItemTypeEnum.Import)
                {
                    return false;
                }

                if (item.ItemType == ItemTypeEnum.SessionTool)
                {
                    return false;
                }

                if (item.ItemType == ItemTypeEnum.DataEntry)
                {
                    return false;
                }

                if (item.ItemType == ItemTypeEnum.Sync)
                {
                    return false;
                }

                if (item.ItemType == ItemTypeEnum.Contact)
                {
                    return false;
                }
            }

            // CurrentItemType reads the selected node, so this method must only run while a node
            // is selected, as it is during AfterSelect.
            if (CurrentItemType == ItemTypeEnum.All)
            {
                if (item.ItemType == ItemTypeEnum.Template || item.ItemType == ItemTypeEnum.Import)
                {
                    return false;
                }

                return !IsFiltered(item);
            }
            else if (CurrentItemType == ItemTypeEnum.Session)
            {
                if (item.ItemType != ItemTypeEnum.Session)
                {
                    return false;
                }

                // A missing category is treated as RemoteConnection, so only an explicit Document
                // category is rejected here.
                if ((item.ConnectionCategory ?? ConnectionCategory.RemoteConnection) == ConnectionCategory.Document)
                {
                    return false;
                }

                // Example: with the Virtualization node selected, CurrentConnectionCategory is
                // Virtualization, so a RemoteConnection row fails the equality and is hidden. With
                // the Session parent node selected, the category is null and every session row
                // that passes the text filter is shown.
                return (CurrentConnectionCategory == null) ? !IsFiltered(item) : item.ConnectionCategory == CurrentConnectionCategory && item.ConnectionCategory != null && !IsFiltered(item);
            }
            else if (CurrentItemType == ItemTypeEnum.Import)
            {
                if (item.ItemType != ItemTypeEnum.Import)
                {
                    return false;
                }

                // The Import root gives a null category and shows every import row; a category
                // child such as Csv shows only rows whose menu item reports that category.
                return (CurrentImportCategory == null) ? !IsFiltered(item) : item.ImportCategory == CurrentImportCategory && item.ImportCategory != null && !IsFiltered(item);
            }
            else if (CurrentItemType == ItemTypeEnum.DataEntryTemplate)
            {
                if (item.ItemType != ItemTypeEnum.DataEntryTemplate)
                {
                    return false;
                }

                // Same pattern for web templates: the parent node shows all of them, and a group
                // node shows only its group.
                return (CurrentDataEntryTemplateGroup == null) ? !IsFiltered(item) : item.DataEntryTemplateGroup == CurrentDataEntryTemplateGroup && item.DataEntryTemplateGroup != null && !IsFiltered(item);
            }
            else
            {
                return item.ItemType == CurrentItemType && !IsFiltered(item);
            }
        }

        /// <summary>
        /// Turns off every CanLoad flag so that the AddConnectionType setter can switch one back
        /// on.
        /// </summary>
        private void CanLoadNothing()
        {
            CanLoadCredentialTypes = false;
            CanLoadDocumentTypes = false;
            CanLoadContactTypes = false;
            CanLoadSyncTypes = false;
            CanLoadVPNTypes = false;
            CanLoadDataEntryTemplates = false;
            CanLoadDataEntryTypes = false;
            CanLoadGroupTypes = false;
            CanLoadSessionToolTypes = false;
            CanLoadSessionTypes = false;
            CanLoadTemplates = false;
            CanLoadImportTypes = false;
        }

        /// <summary>
        /// Builds the tree, loads every row, then restores the saved node and row. The order
        /// matters: each node's icon is added just before the node, and the rows must exist before
        /// the node selection fills the list view and SelectListItem looks through it.
        /// </summary>
        private void FrmAddConnection_Shown(object sender, EventArgs e)
        {

            imageListTreeView.Images.Clear();
            // Index 0 is the icon that every category child node uses.
            imageListTreeView.Images.Add(Resources.NavCategorySmall);

            // Removes the nodes created in InitializeComponent; rootAll becomes Nodes[0], which
            // LoadItemsInListView treats as the root.
            tvCategories.Nodes.Clear();
            imageListTreeView.Images.Add(Resources.NavAllSmall);
            rootAll = AddRootTreeNode(UIResources.lblEntry, ItemTypeEnum.All);

            if (!ApplicationManager.IsVault && CanLoadSessionTypes)
            {
                imageListTreeView.Images.Add(Resources.NavSessionSmall);
                rootSession = AddTreeNode(BusinessResources.Session, ItemTypeEnum.Session, rootAll);
                AddSessionTreeNode(UIResources.butRemoteConnections, ConnectionCategory.RemoteConnection);
                AddSessionTreeNode(UIResources.butVirtualizationConnections, ConnectionCategory.Virtualization);
                AddSessionTreeNode(UIResources.butCloudExplorerConnections, ConnectionCategory.CloudExplorer);
                AddSessionTreeNode(UIResources.butOtherConnections, ConnectionCategory.Other);
            }

            if (CanLoadDataEntryTypes && !RegistrationManager.IsFreeEdition)
            {
                imageListTreeView.Images.Add(Resources.NavDataEntrySmall);
                rootDataEntry = AddTreeNode(UIResources.lblData, ItemTypeEnum.DataEntry, rootAll);
            }

            #region DataEntryTemplates

            if (CanLoadDataEntryTemplates && !RegistrationManager.IsFreeEdition)
            {
                imageListTreeView.Images.Add(Resources.NavWebSmall);
                // The web templates node is nested under the data entry node rather than under
                // rootAll, and its group children are added by the next block.
                rootDataEntryWeb = AddTreeNode(BusinessResources.DataEntryTemplateWeb, ItemTypeEnum.DataEntryTemplate, rootDataEntry);
            }

            if (CanLoadDataEntryTemplates && !RegistrationManager.IsFreeEdition)
            {
                AddDataEntryTreeNode(BusinessResources.DataEntryTemplateBanking, DataEntryTemplateGroup.Banking);
                AddDataEntryTreeNode(BusinessResources.DataEntryTemplateBusiness, DataEntryTemplateGroup.Business);
                AddDataEntryTreeNode(BusinessResources.DataEntryTemplateEmail, DataEntryTemplateGroup.Email);
                AddDataEntryTreeNode(BusinessResources.DataEntryTemplateMedia, DataEntryTemplateGroup.Media);
                AddDataEntryTreeNode(BusinessResources.DataEntryTemplateSocial, DataEntryTemplateGroup.Social);
                AddDataEntryTreeNode(BusinessResources.DataEntryTemplateStore, DataEntryTemplateGroup.Store);
            }

            #endregion

            if (CanLoadContactTypes && !RegistrationManager.IsFreeEdition)
            {
                imageListTreeView.Images.Add(Resources.NavContactSmall);
                AddTreeNode(BusinessResources.Contact, ItemTypeEnum.Contact, rootAll);
            }

            if (CanLoadDocumentTypes && !RegistrationManager.IsFreeEdition)
            {
                imageListTreeView.Images.Add(Resources.NavDocumentSmall);
                AddTreeNode(BusinessResources.Document, ItemTypeEnum.Document, rootAll);
            }

            // A child dialog leaves out groups, credentials, sync, VPN and session tools here, and
            // imports below.
            if (!IsChild)
            {
                if (CanLoadGroupTypes)
                {
                    imageListTreeView.Images.Add(Resources.NavGroupSmall);
                    AddTreeNode(BusinessResources.GroupFolder, ItemTypeEnum.Group, rootAll);
                }

                if (CanLoadCredentialTypes && !RegistrationManager.IsFreeEdition)
                {
                    imageListTreeView.Images.Add(Resources.NavCredentialsSmall);
                    AddTreeNode(BusinessResources.Credentials, ItemTypeEnum.Credential, rootAll);
                }

                if (!ApplicationManager.IsVault && CanLoadSyncTypes && !RegistrationManager.IsFreeEdition)
                {
                    imageListTreeView.Images.Add(Resources.NavSyncSmall);
                    AddTreeNode(BusinessResources.Sync, ItemTypeEnum.Sync, rootAll);
                }

                if (!ApplicationManager.IsVault && CanLoadVPNTypes)
                {
                    imageListTreeView.Images.Add(Resources.NavVPNSmall);
                    AddTreeNode(BusinessResources.VPN, ItemTypeEnum.VPN, rootAll);
                }

                if (!ApplicationManager.IsVault && CanLoadSessionToolTypes && !RegistrationManager.IsFreeEdition)
                {
                    imageListTreeView.Images.Add(Resources.NavSessionToolSmall);
                    AddTreeNode(BusinessResources.SessionScriptTool, ItemTypeEnum.SessionTool, rootAll);
                }
            }

            // Import is a second top-level node beside rootAll, so its rows never appear in the
            // root view; CanAdd also rejects them there.
            if (!IsChild && CanLoadImportTypes && !RegistrationManager.IsFreeEdition)
            {
                imageListTreeView.Images.Add(Resources.NavImportSmall);
                rootImport = AddRootTreeNode(BusinessResources.Import, ItemTypeEnum.Import);
                AddImportTreeNode(UIResources.tpGeneral, ImportCategory.General);
                AddImportTreeNode(UIResources.tpCsv, ImportCategory.Csv);

                // The session import category exists only in the Remote Desktop Manager
                // application.
                if (ApplicationManager.IsRemoteDesktopManager)
                {
                    AddImportTreeNode(UIResources.tpSession, ImportCategory.Session);
                }

                AddImportTreeNode(UIResources.tpLogin, ImportCategory.Login);
                AddImportTreeNode(UIResources.tpContact, ImportCategory.Contact);
            }

            // Templates are also a separate top-level node, so the root view leaves them out.
            if (CanLoadTemplates && !RegistrationManager.IsFreeEdition)
            {
                imageListTreeView.Images.Add(Resources.NavTemplateSmall);
                AddRootTreeNode(BusinessResources.Template, ItemTypeEnum.Template);
            }

            tvCategories.ExpandAll();

            GuiHelper.SetExplorerTheme(tvCategories);

            // The order of these calls sets the order of the items list, but lvItems sorts
            // ascending by text, so the visible order follows the displayed names.
            AddSessionTypes();

            AddGroupTypes();

            AddDataEntryTypes();

            AddDataEntryTemplates();

            AddCredentialTypes();

            AddContactTypes();

            AddDocumentTypes();

            AddVPNTypes();

            AddSyncTypes();

            AddSessionToolTypes();

            AddTemplates();

            AddImportTypes();

            // Selecting a node raises AfterSelect, which fills the list view; SelectListItem then
            // looks through those rows. The stored values are those written by SaveOptions.
            SelectTreeNode(OptionManager.Options.SelectedNewEntryNode, OptionManager.Options.SelectedNewEntryConnectionCategory);

            SelectListItem(OptionManager.Options.SelectedNewEntryItem);
            // Focus starts in the search box, so typing filters the list at once and Up and Down
            // move through it via txtSearch_KeyDown.
            txtSearch.Select();

            // The import branch stays collapsed after ExpandAll, while the other nodes stay open.
            if(rootImport != null)
            {
                rootImport.Collapse();
            }
        }

        /// <summary>
        /// Returns true to hide a row. Import rows whose menu item reports itself as not visible
        /// are hidden, and a child dialog hides kinds outside its allowed set. After that, the
        /// search text matches case-insensitively as a substring of the name or any keyword. For
        /// example, "term" becomes "TERM", which is found in "TERMINAL". An empty search hides
        /// nothing more.
        /// </summary>
        private bool IsFiltered(Item item)
        {

            if (item.MenuItem != null)
            {
                if (!item.MenuItem.GetIsVisibleInternal())
                {
                    return true;
                }
            }

            if (IsChild && item.ItemType != ItemTypeEnum.Session && item.ItemType != ItemTypeEnum.DataEntry && item.ItemType != ItemTypeEnum.Document
                && item.ItemType != ItemTypeEnum.Contact 
                && item.ItemType != ItemTypeEnum.DataEntryTemplate
                && item.ItemType != ItemTypeEnum.Template
                && item.ItemType != ItemTypeEnum.Sync)
            {
                return true;
            }

            if (string.IsNullOrEmpty(txtSearch.Text))
            {
                return false;
            }
            else
            {
                string filter = txtSearch.Text.ToUpper();

                if (item.Name.ToUpper().Contains(filter))
                {
                    return false;
                }

                if (item.Keywords != null && item.Keywords.Any(k => k.ToUpper().Contains(filter)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The suffix is added only in the root view, where entries of every kind appear together.
        /// </summary>
        private void LoadItemInListView(Item item, bool isRootSelected)
        {
            string name = item.Name;

            if (isRootSelected)
            {
                name = item.NameWithSuffix;
            }

            ListViewItem newItem = lvItems.Items.Add(name);
            newItem.ImageIndex = item.ImageIndex;
            newItem.Tag = item;
        }

        /// <summary>
        /// Rebuilds the list view from scratch inside BeginUpdate and EndUpdate. The finally block
        /// makes sure the control redraws even if a filter check throws.
        /// </summary>
        private void LoadItemsInListView()
        {

            lvItems.BeginUpdate();
            try
            {
                lvItems.Clear();

                foreach (Item item in items)
                {
                    if (CanAdd(item))
                    {
                        // Nodes[0] is rootAll, so suffixes show only while the root node itself is
                        // selected.
                        LoadItemInListView(item, tvCategories.Nodes[0].IsSelected);
                    }
                }

                if (lvItems.Items.Count > 0)
                {
                    // Selecting the first row keeps OK enabled whenever anything is listed, since
                    // SetControlStates runs right after.
                    lvItems.Items[0].Selected = true;
                }

                SetControlStates();
            }
            finally
            {
                lvItems.EndUpdate();
            }
            // Applied after EndUpdate, once the rebuilt list is in place.
            GuiHelper.SetExplorerTheme(lvItems);
        }

        /// <summary>
        /// Saves the node kind and its category, and the selected row's Id. A null category is
        /// stored as System, matching how SelectTreeNode reads nodes back. For example, the Session
        /// parent node has no category, so it is saved as Session with System, and on the next
        /// showing the search finds that parent rather than one of its category children.
        /// </summary>
        private void SaveOptions()
        {
            if (tvCategories.SelectedNode == null)
            {
                return;
            }

            Item item = tvCategories.SelectedNode.Tag as Item;

            if (item != null)
            {
                OptionManager.Options.SelectedNewEntryNode = item.ItemType;
                OptionManager.Options.SelectedNewEntryConnectionCategory = item.ConnectionCategory ?? ConnectionCategory.System;
            }

            OptionManager.Options.SelectedNewEntryItem = CurrentNewEntryItem;
        }

        /// <summary>
        /// Selects the first row, in list order, whose prototype connection has the given type.
        /// Rows without a connection are skipped, and if no row matches, nothing is selected.
        /// </summary>
        private void SelectListItem(ConnectionType connectionType)
        {
            lvItems.SelectedItems.Clear();
            foreach (ListViewItem listItem in lvItems.Items)
            {
                Item item = listItem.Tag as Item;

                if (item != null)
                {
                    if (item.Connection != null)
                    {
                        if (item.Connection.ConnectionType == connectionType)
                        {
                            listItem.Selected = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores the saved row by Id. When no row matches, it falls back to a default connection
        /// type: configured RDP in the Remote Desktop Manager application, otherwise DataEntry.
        /// </summary>
        private void SelectListItem(string id)
        {
            lvItems.SelectedItems.Clear();
            foreach (ListViewItem listItem in lvItems.Items)
            {
                Item item = listItem.Tag as Item;

                if (item != null)
                {
                    if (item.Id == id)
                    {
                        listItem.Selected = true;
                        return;
                    }
                }
            }

            if (ApplicationManager.IsRemoteDesktopManager)
            {
                SelectListItem(ConnectionType.RDPConfigured);
                return;
            }

            SelectListItem(ConnectionType.DataEntry);
        }

        /// <summary>
        /// Looks for the saved node first. If none matches and the dialog is narrowed to one kind,
        /// it picks the first child of the root. Otherwise, in the Remote Desktop Manager
        /// application, it goes one level deeper when the first child has children, which lands on
        /// the RemoteConnection category when Session is the first child.
        /// </summary>
        private void SelectTreeNode(ItemTypeEnum selectedNewEntryNode, ConnectionCategory category)
        {
            if (tvCategories.Nodes.Count == 0)
            {
                return;
            }

            if (SelectTreeNode(tvCategories.Nodes, selectedNewEntryNode, category))
            {
                return;
            }

            if (AddConnectionType != AddConnectionType.Default && tvCategories.Nodes[0].Nodes.Count > 0)
            {
                tvCategories.SelectedNode = tvCategories.Nodes[0].Nodes[0];
            }
            else if (tvCategories.Nodes[0].Nodes.Count > 0)
            {
                if(ApplicationManager.IsRemoteDesktopManager && tvCategories.Nodes[0].Nodes[0].Nodes.Count > 0)                
                {
                    tvCategories.SelectedNode = tvCategories.Nodes[0].Nodes[0].Nodes[0];
                }
                else
                {
                    tvCategories.SelectedNode = tvCategories.Nodes[0].Nodes[0];
                }        
            }
        }

        /// <summary>
        /// Searches the tree depth first, checking each node before its children, and the first
        /// match wins. The Session parent and its category children share ItemType Session, but
        /// they differ in category (null, read as System, against the real category), so they never
        /// collide.
        /// </summary>
        private bool SelectTreeNode(TreeNodeCollection treeNodeCollection, ItemTypeEnum selectedNewEntryNode, ConnectionCategory category)
        {
            if (treeNodeCollection == null || treeNodeCollection.Count == 0)
            {
                return false;
            }

            foreach (TreeNode treeNode in treeNodeCollection)
            {
                Item item = treeNode.Tag as Item;

                if (item != null && item.ItemType == selectedNewEntryNode)
                {
                    if ((item.ConnectionCategory ?? ConnectionCategory.System) == category)
                    {
                        tvCategories.SelectedNode = treeNode;
                        return true;
                    }
                }


                if (SelectTreeNode(treeNode.Nodes, selectedNewEntryNode, category))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The batch count shows only in the unrestricted dialog. OK is enabled when the first
        /// selected row holds a connection, an import menu item or a web template.
        /// </summary>
        private void SetControlStates()
        {
            lblAddBatch.Visible = AddConnectionType == AddConnectionType.Default;
            numAddBatch.Visible = AddConnectionType == AddConnectionType.Default;

            butOk.Enabled = CurrentConnection != null || CurrentMenuItem != null || CurrentDataEntryTemplate != null;
        }

        /// <summary>
        /// The button's DialogResult closes the form after this handler returns, so the selection
        /// is still in place when SaveOptions reads it.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            SaveOptions();
        }

        /// <summary>
        /// Goes through PerformClick so a double-click follows the same path as OK, including
        /// SaveOptions and the OK dialog result. It does nothing while OK is disabled.
        /// </summary>
        private void lvItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!butOk.Enabled)
            {
                return;
            }

            butOk.PerformClick();
        }

        private void lvItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// Each new node selection reruns CanAdd over every row.
        /// </summary>
        void tvCategories_AfterSelect(object sender, TreeViewEventArgs e)
        {
            LoadItemsInListView();
        }

        /// <summary>
        /// Up and Down are passed from the search box to the list. Pending messages are processed
        /// first, and the key is marked handled so the text box itself does not act on it.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                Application.DoEvents();

                if (e.KeyCode == Keys.Down)
                {
                    lvItems.SelectNextItem();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    lvItems.SelectPreviousItem();
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Every change to the search text refilters the whole list, and the first remaining row
        /// gets selected again.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadItemsInListView();
        }

        #endregion
    }
}
