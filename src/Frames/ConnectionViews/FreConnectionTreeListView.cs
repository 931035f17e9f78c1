/*
 * Builds a DevExpress TreeList from an array of Connection entries, with one folder node per
 * backslash-separated group path and each entry placed under its group, or at the root when
 * FlatList is set. A node's Tag tells its kind: a string group path for folder nodes and the
 * Connection for entry nodes. LoadConnectionList is the only method that clears the tree and the
 * groupNodes cache and rebuilds both. Group lookups such as ExpandGroup and SelectGroup go through
 * LoadGroup with onlyExisting, so they read the cache and never add nodes. The selection
 * properties read the tree's focused node and selection, and the public events relay TreeList
 * events with EventArgs.Empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace Daldevel.RemoteDesktopManager.Frames.ConnectionViews
{
    /// <summary>
    /// Tree of the entries: one node per group (folder) of the group path, the entries under their
    /// group. It is the main window's tree and the list of the selection dialogs.
    /// </summary>
    public class FreConnectionTreeListView : FreBaseConnectionView, ITreeConnectionSource
    {
        #region Constants

        /// <summary>
        /// Leading and trailing separators are trimmed before use, so "\A\B\" and "A\B" name the
        /// same group.
        /// </summary>
        private const char GroupSeparator = '\\';

        #endregion Constants

        #region Fields

        /// <summary>
        /// Maps each trimmed group path to its folder node, case-insensitively, so "Servers\Web"
        /// and "servers\web" share one node. LoadGroup fills it, and each reload clears it together
        /// with the nodes it points to.
        /// </summary>
        private readonly Dictionary<string, TreeListNode> groupNodes = new Dictionary<string, TreeListNode>(StringComparer.OrdinalIgnoreCase);
        private TreeListColumn colName;
        /// <summary>
        /// The array last given to LoadConnectionList, never null. CustomFilterString reloads from
        /// it, and FindGroupConnection searches it.
        /// </summary>
        private Connection[] connections = new Connection[0];
        private string customFilterString;
        private TreeList treeList;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised after a node's check state changes, without telling which node.
        /// </summary>
        public event EventHandler AfterCheckNode;

        /// <summary>
        /// Raised on every focus change, including those caused by a reload or by FocusNode.
        /// </summary>
        public event EventHandler CurrentConnectionChanged;

        /// <summary>
        /// Raised at the end of each LoadConnectionList, after the previous focus has been
        /// restored.
        /// </summary>
        public event EventHandler CurrentConnectionListChanged;

        /// <summary>
        /// Raised only when a node has focus at the time of the double-click.
        /// </summary>
        public event EventHandler DoubleTreeNodeClick;

        #endregion Events

        #region Properties

        [DefaultValue(false)]
        public bool AllowOpenConnectionInReadOnly { get; set; }

        public override Connection CurrentConnection
        {
            get
            {
                // A focused folder node carries a string Tag, so this yields null.
                TreeListNode node = this.treeList.FocusedNode;
                return node == null ? null : node.Tag as Connection;
            }
        }

        public override Connection[] CurrentConnections
        {
            // Drops entries of type Group from the selection.
            get { return CurrentSelection.Where(c => c.ConnectionType != ConnectionType.Group).ToArray(); }
        }

        public override Connection[] CurrentConnectionsWithGroups
        {
            get { return CurrentSelection; }
        }

        public override Connection CurrentConnectionWithGroup
        {
            // When the focused node is a folder, this falls back to the group entry that matches
            // its path.
            get { return CurrentConnection ?? CurrentGroupConnection; }
        }

        public override string CurrentGroup
        {
            get
            {
                // Walks up from the focused node, and the first node carrying either kind of tag
                // decides the result. With no focused node the result is an empty string, not
                // null.
                TreeListNode node = this.treeList.FocusedNode;
                while (node != null)
                {
                    string path = GetGroupPath(node);
                    if (path != null)
                    {
                        return path;
                    }

                    Connection connection = node.Tag as Connection;
                    if (connection != null)
                    {
                        // Returns Group as the entry stores it, so it may keep separators or be
                        // empty for a root entry. CurrentGroupConnection trims it before matching.
                        return connection.Group;
                    }

                    node = node.ParentNode;
                }

                return string.Empty;
            }
        }

        public override Connection CurrentGroupConnection
        {
            get
            {
                string group = CurrentGroup;
                if (string.IsNullOrEmpty(group))
                {
                    return null;
                }

                // Trimming lets a focused group "\Servers\" match a group entry stored as
                // "Servers".
                return FindGroupConnection(group.Trim(GroupSeparator));
            }
        }

        public override Connection[] CurrentSelection
        {
            get
            {
                // Collects distinct entries from the selected nodes, skipping folder nodes. If
                // none are found, the focused entry is used instead. For example, when only a
                // folder node is selected and focused, the result is an empty array.
                List<Connection> list = new List<Connection>();
                foreach (TreeListNode node in this.treeList.Selection)
                {
                    Connection connection = node.Tag as Connection;
                    if (connection != null && !list.Contains(connection))
                    {
                        list.Add(connection);
                    }
                }

                Connection current = CurrentConnection;
                if (list.Count == 0 && current != null)
                {
                    list.Add(current);
                }

                return list.ToArray();
            }
        }

        /// <summary>
        /// Only the entries whose name contains this text are shown (null or empty shows all).
        /// </summary>
        [DefaultValue(null)]
        public string CustomFilterString
        {
            get { return this.customFilterString; }
            set
            {
                this.customFilterString = value;
                // Before the handle exists, the filter is only stored and takes effect at the next
                // LoadConnectionList.
                if (IsHandleCreated)
                {
                    LoadConnectionList(this.connections);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseConnectionDataSource DataSource { get; set; }

        [DefaultValue(false)]
        public bool DisableAutoFocus { get; set; }

        [DefaultValue(false)]
        public bool IgnoreSubConnection { get; set; }

        public override bool IsConnectionRootSelected
        {
            // True when no node has focus, for example when the tree is empty.
            get { return this.treeList.FocusedNode == null; }
        }

        public override bool IsGroupSelected
        {
            // Folder nodes are recognised by their string Tag.
            get { return this.treeList.FocusedNode != null && GetGroupPath(this.treeList.FocusedNode) != null; }
        }

        [DefaultValue(false)]
        public bool MultiSelect
        {
            get { return this.treeList.OptionsSelection.MultiSelect; }
            set { this.treeList.OptionsSelection.MultiSelect = value; }
        }

        [DefaultValue(false)]
        public bool ReadOnly { get; set; }

        public string SelectedGroup
        {
            get { return CurrentGroup; }
        }

        [DefaultValue(false)]
        public bool ShowCredentialGroupOnly { get; set; }

        [DefaultValue(false)]
        public bool ShowSessionGroupOnly { get; set; }

        [DefaultValue(false)]
        public bool ShowSessionToolGroupOnly { get; set; }

        /// <summary>
        /// The selected nodes (groups and entries).
        /// </summary>
        [Browsable(false)]
        public TreeListNode[] CurrentSelectedNodes
        {
            get
            {
                // Unlike CurrentSelection, this includes folder nodes. When nothing is selected,
                // it falls back to the focused node.
                TreeListNode[] nodes = this.treeList.Selection.ToArray();
                if (nodes.Length == 0 && this.treeList.FocusedNode != null)
                {
                    nodes = new[] { this.treeList.FocusedNode };
                }

                return nodes;
            }
        }

        [Browsable(false)]
        public TreeList TreeView
        {
            get { return this.treeList; }
        }

        [DefaultValue(false)]
        public bool UseOptionFilter { get; set; }

        /// <summary>
        /// When set, the entries are listed without their group nodes.
        /// </summary>
        protected bool FlatList { get; set; }

        #endregion Properties

        #region Methods

        public override void BeginRename()
        {
        }

        public void CollapseAll()
        {
            this.treeList.CollapseAll();
        }

        public void ExpandAll()
        {
            this.treeList.ExpandAll();
        }

        public override void ExpandGroup(string groupName, ConnectionRootType connectionRootType)
        {
            // Expands the group's node and every ancestor. A path with no node does nothing.
            TreeListNode node = FindGroupNode(groupName);
            while (node != null)
            {
                node.Expanded = true;
                node = node.ParentNode;
            }
        }

        public override object FindItem(Guid id, string groupName)
        {
            // Pre-order search over all nodes for the first entry with this ID. The result is null
            // when the entry is absent or hidden by the filter.
            return FindNode(this.treeList.Nodes, n =>
            {
                Connection connection = n.Tag as Connection;
                return connection != null && connection.ID == id;
            });
        }

        /// <summary>
        /// The entries under a group node (with those of its sub groups when recursive).
        /// </summary>
        public Connection[] GetGroupConnections(TreeListNode groupNode, bool recursive)
        {
            List<Connection> connections = new List<Connection>();
            // A null node gives an empty array. Without recursive, only the node's direct child
            // entries are returned.
            if (groupNode != null)
            {
                AddGroupConnections(groupNode, recursive, connections);
            }

            return connections.ToArray();
        }

        /// <summary>
        /// The node of a group path, or null.
        /// </summary>
        public object FindItem(string groupName)
        {
            // Only returns an existing node and never creates one.
            return FindGroupNode(groupName);
        }

        public override void FocusList()
        {
            // With DisableAutoFocus set, SelectView leaves the focus where it is.
            if (!DisableAutoFocus)
            {
                this.treeList.Focus();
            }
        }

        public override void LoadConnectionList(Connection[] connections)
        {
            // A null argument is treated as an empty list.
            this.connections = connections ?? new Connection[0];
            // The focused group and entry are read before ClearNodes, since clearing removes the
            // focused node. They are re-focused after the rebuild.
            string selectedGroup = this.treeList.FocusedNode == null ? null : CurrentGroup;
            Connection selected = CurrentConnection;

            // Batches the rebuild into one repaint. The finally block ends the update even if
            // adding a node throws.
            this.treeList.BeginUpdate();
            try
            {
                // The cache is cleared with the nodes so that it never holds removed nodes.
                this.treeList.ClearNodes();
                this.groupNodes.Clear();

                // Appending in this order sorts siblings by group, then by name. Parent paths sort
                // before their children, for example "A" before "A\B" before "B".
                foreach (Connection connection in this.connections.OrderBy(c => c.Group, StringComparer.CurrentCultureIgnoreCase).ThenBy(c => c.Name, StringComparer.CurrentCultureIgnoreCase))
                {
                    // Group entries only create their folder node, so empty groups still appear in
                    // tree mode. In flat mode they are skipped entirely.
                    if (connection.ConnectionType == ConnectionType.Group)
                    {
                        if (!FlatList)
                        {
                            LoadGroup(connection.Group, false);
                        }

                        continue;
                    }

                    // The filter applies to entries only. Folders created from group entries stay
                    // even when all their entries are hidden.
                    if (!IsShown(connection))
                    {
                        continue;
                    }

                    // The group's node is created along with any missing parents.
                    TreeListNode parent = FlatList || string.IsNullOrEmpty(connection.Group) ? null : LoadGroup(connection.Group, false);
                    TreeListNode node = this.treeList.AppendNode(null, parent);
                    node.SetValue(this.colName, connection.Name);
                    node.Tag = connection;
                }
            }
            finally
            {
                this.treeList.EndUpdate();
            }

            // The entry is restored by ID. If it is no longer shown, nothing is focused and the
            // group is not tried as a fallback.
            if (selected != null)
            {
                SelectConnection(selected);
            }
            else if (!string.IsNullOrEmpty(selectedGroup))
            {
                // The group is re-focused only when no entry was focused before.
                SelectGroup(selectedGroup, ConnectionRootType.Sessions);
            }

            CurrentConnectionListChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The node of a group path; unless onlyExisting, it is created with its parents when missing.
        /// </summary>
        public TreeListNode LoadGroup(string group, bool onlyExisting)
        {
            // An empty path means the root, so the result is null.
            if (string.IsNullOrEmpty(group))
            {
                return null;
            }

            string path = group.Trim(GroupSeparator);
            TreeListNode node;
            // With onlyExisting and no cached node, this returns null, because TryGetValue leaves
            // node null.
            if (this.groupNodes.TryGetValue(path, out node) || onlyExisting)
            {
                return node;
            }

            // Parents are created first through recursion. For example, "\A\B\C\" trims to
            // "A\B\C", the last separator is at index 3, the parent comes from LoadGroup("A\B")
            // and then LoadGroup("A"), and the new node's caption is "C".
            int index = path.LastIndexOf(GroupSeparator);
            TreeListNode parent = index < 0 ? null : LoadGroup(path.Substring(0, index), false);
            node = this.treeList.AppendNode(null, parent);
            node.SetValue(this.colName, index < 0 ? path : path.Substring(index + 1));
            // The Tag is the full trimmed path, which GetGroupPath and CurrentGroup rely on.
            node.Tag = path;
            this.groupNodes[path] = node;
            return node;
        }

        /// <summary>
        /// Adds the nodes of the given groups (group entries) to the tree.
        /// </summary>
        public void LoadGroups(Connection[] groups)
        {
            // Adds to the current tree without clearing it. The next LoadConnectionList drops
            // these nodes.
            this.treeList.BeginUpdate();
            try
            {
                foreach (Connection group in groups)
                {
                    LoadGroup(group.Group, false);
                }
            }
            finally
            {
                this.treeList.EndUpdate();
            }
        }

        public void LoadOptions()
        {
        }

        /// <summary>
        /// Reloads the entries; with keepState the expanded groups stay expanded.
        /// </summary>
        public override void RefreshConnectionList(Connection[] connections, bool keepState)
        {
            // A reload replaces every node, so expanded groups are recorded by path and reapplied
            // to the new nodes with the same path. Paths that no longer exist are skipped.
            List<string> expanded = keepState ? this.groupNodes.Where(p => p.Value.Expanded).Select(p => p.Key).ToList() : new List<string>();
            LoadConnectionList(connections);
            foreach (string group in expanded)
            {
                TreeListNode node;
                if (this.groupNodes.TryGetValue(group, out node))
                {
                    node.Expanded = true;
                }
            }
        }

        public override void RefreshPingStatus(Connection connection, object item)
        {
            // Only the name cell of the given node is rewritten. item is expected to be a node
            // returned by FindItem.
            TreeListNode node = item as TreeListNode;
            if (node != null && connection != null)
            {
                node.SetValue(this.colName, connection.Name);
            }
        }

        public void ResetColumns()
        {
            // Puts the name column back as the first visible column.
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
        }

        public void SaveOptions()
        {
        }

        public override void SelectConnection(Connection connection)
        {
            // Expands the entry's ancestors by default.
            SelectConnection(connection, true);
        }

        public override void SelectConnection(Connection connection, bool expand)
        {
            if (connection == null)
            {
                return;
            }

            // An entry that is not shown, because it is missing or filtered, leaves the focus
            // unchanged.
            TreeListNode node = FindItem(connection.ID, connection.Group) as TreeListNode;
            FocusNode(node, expand);
        }

        public override void SelectConnections(Connection[] connections)
        {
            // The selection is cleared first, so a null array simply clears it.
            this.treeList.Selection.Clear();
            if (connections == null)
            {
                return;
            }

            foreach (Connection connection in connections)
            {
                TreeListNode node = FindItem(connection.ID, connection.Group) as TreeListNode;
                if (node != null)
                {
                    node.Selected = true;
                    // Each matched node takes the focus in turn, so the last match found ends up
                    // focused.
                    this.treeList.FocusedNode = node;
                }
            }
        }

        public override void SelectGroup(string groupName, ConnectionRootType connectionRootType)
        {
            // An unknown path does nothing, since the lookup never creates nodes.
            FocusNode(FindGroupNode(groupName), true);
        }

        public void SetContextMenuStrip(ContextMenuStrip contextMenuStrip)
        {
            this.treeList.ContextMenuStrip = contextMenuStrip;
        }

        /// <summary>
        /// Builds the tree with its single name column, which shows both folder captions and entry
        /// names, and wires the event relays. This must run before any member touches treeList or
        /// colName.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            this.treeList = new TreeList();
            SuspendLayout();
            this.colName = this.treeList.Columns.Add();
            this.colName.Name = "colName";
            this.colName.Caption = "Name";
            this.colName.Visible = true;
            this.treeList.Dock = DockStyle.Fill;
            this.treeList.Name = "treeList";
            this.treeList.FocusedNodeChanged += TreeListFocusedNodeChanged;
            this.treeList.AfterCheckNode += TreeListAfterCheckNode;
            this.treeList.DoubleClick += TreeListDoubleClick;
            Controls.Add(this.treeList);
            ResumeLayout(false);
        }

        private static void AddGroupConnections(TreeListNode groupNode, bool recursive, List<Connection> connections)
        {
            // Descends only into nodes without a Connection tag, that is folders. Entries are
            // added in tree order.
            foreach (TreeListNode node in groupNode.Nodes)
            {
                Connection connection = node.Tag as Connection;
                if (connection != null)
                {
                    connections.Add(connection);
                }
                else if (recursive)
                {
                    AddGroupConnections(node, true, connections);
                }
            }
        }

        /// <summary>
        /// Pre-order depth-first search that returns the first match.
        /// </summary>
        private static TreeListNode FindNode(TreeListNodes nodes, Func<TreeListNode, bool> predicate)
        {
            foreach (TreeListNode node in nodes)
            {
                if (predicate(node))
                {
                    return node;
                }

                TreeListNode found = FindNode(node.Nodes, predicate);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        private static string GetGroupPath(TreeListNode node)
        {
            // Null for entry nodes, whose Tag is a Connection.
            return node.Tag as string;
        }

        private Connection FindGroupConnection(string path)
        {
            // Compares paths trimmed and case-insensitively, the same rule as the groupNodes keys.
            // The first match wins.
            return this.connections.FirstOrDefault(c => c.ConnectionType == ConnectionType.Group && string.Equals(c.Group.Trim(GroupSeparator), path, StringComparison.OrdinalIgnoreCase));
        }

        private TreeListNode FindGroupNode(string groupName)
        {
            // A lookup only: it never adds folder nodes.
            return string.IsNullOrEmpty(groupName) ? null : LoadGroup(groupName, true);
        }

        private void FocusNode(TreeListNode node, bool expand)
        {
            if (node == null)
            {
                return;
            }

            // Only the ancestors are expanded, not the node itself.
            if (expand)
            {
                for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    parent.Expanded = true;
                }
            }

            // Clearing the selection first leaves this node as the only selected one.
            // MakeNodeVisible then scrolls it into view.
            this.treeList.Selection.Clear();
            node.Selected = true;
            this.treeList.FocusedNode = node;
            this.treeList.MakeNodeVisible(node);
        }

        private bool IsShown(Connection connection)
        {
            // Case-insensitive substring match, so the filter "web" shows "Web01" and "MyWEB". A
            // null name counts as empty, so such entries are hidden whenever a filter is set.
            return string.IsNullOrEmpty(this.customFilterString)
                || (connection.Name ?? string.Empty).IndexOf(this.customFilterString, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        private void TreeListAfterCheckNode(object sender, NodeEventArgs e)
        {
            // The node is not passed on, so handlers read the tree state themselves.
            AfterCheckNode?.Invoke(this, EventArgs.Empty);
        }

        private void TreeListDoubleClick(object sender, EventArgs e)
        {
            if (this.treeList.FocusedNode != null)
            {
                DoubleTreeNodeClick?.Invoke(this, EventArgs.Empty);
            }
        }

        private void TreeListFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            CurrentConnectionChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion Methods
    }
}
