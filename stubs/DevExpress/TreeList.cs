// Stand-in for the DevExpress library: the tree list, shown as a Windows Forms tree view whose node text is the first visible column.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Painter;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Imitates the DevExpress tree list on a Windows Forms TreeView: each TreeListNode owns a
    /// TreeNode, and the list maps each TreeNode back to its TreeListNode so that TreeView hits,
    /// checks and selections can be reported as TreeListNode events. Cell values live in a per-node
    /// dictionary, and any change to a value or to a column's visibility rewrites the TreeNode
    /// text. Setting Checked in code marks the node as updating, so neither BeforeCheckNode nor
    /// AfterCheckNode fires for it.
    /// </summary>
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node)
        {
            this.Node = node;
        }

        public TreeListNode Node { get; }
    }

    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state)
            : base(node)
        {
            this.PrevState = prevState;
            this.State = state;
        }

        public bool CanCheck { get; set; } = true;
        public CheckState PrevState { get; }
        public CheckState State { get; set; }
    }

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
            : base(node)
        {
            this.OldNode = oldNode;
        }

        public TreeListNode OldNode { get; }
    }

    public class ObjectInfoArgs
    {
        public ObjectState State { get; set; }
    }

    public class CustomDrawNodeCheckBoxEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCheckBoxEventArgs(TreeListNode node)
            : base(node)
        {
        }

        public ObjectInfoArgs ObjectArgs { get; } = new ObjectInfoArgs();
        public bool Handled { get; set; }
    }

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
    }

    public class TreeListOptionsView
    {
        internal TreeList Owner;

        public bool ShowCheckBoxes
        {
            get { return this.Owner.CheckBoxes; }
            set { this.Owner.CheckBoxes = value; }
        }

        public bool ShowButtons
        {
            get { return this.Owner.ShowPlusMinus; }
            set { this.Owner.ShowPlusMinus = value; }
        }

        /// <summary>
        /// ShowColumns, ShowIndicator and the two line options are only stored and change nothing
        /// on screen in this stub, whereas in DevExpress they show or hide the column header, the
        /// row indicator and the grid lines.
        /// </summary>
        public bool ShowColumns { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowVertLines { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    /// <summary>The selected nodes; the focused node is always among them after a click.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        public int Count => this.nodes.Count;

        public TreeListNode this[int index] => this.nodes[index];

        public void Add(TreeListNode node)
        {
            if (node != null && !this.nodes.Contains(node))
                this.nodes.Add(node);
        }

        public void Remove(TreeListNode node)
        {
            this.nodes.Remove(node);
        }

        public void Clear()
        {
            this.nodes.Clear();
        }

        public bool Contains(TreeListNode node)
        {
            return this.nodes.Contains(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return this.nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>Runs an operation over nodes and their descendants.</summary>
    public class TreeListNodesIterator
    {
        public void DoOperation(TreeListOperation operation, TreeListNodes nodes)
        {
            this.DoLocalOperation(operation, nodes);
        }

        public void DoLocalOperation(TreeListOperation operation, TreeListNodes nodes)
        {
            foreach (var node in nodes.ToArray())
            {
                operation.Execute(node);
                if (operation.NeedsVisitChildren(node))
                    this.DoLocalOperation(operation, node.Nodes);
            }
        }
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        private readonly Dictionary<TreeNode, TreeListNode> map = new Dictionary<TreeNode, TreeListNode>();
        private int nextId;
        private int updating;
        private TreeListNode focusedNode;

        public TreeList()
        {
            this.Nodes = new TreeListNodes(this, null);
            this.Columns = new TreeListColumnCollection(this);
            this.OptionsView = new TreeListOptionsView { Owner = this };
            this.HideSelection = false;
        }

        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterCheckNode;
        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public new TreeListNodes Nodes { get; }
        public TreeListColumnCollection Columns { get; }
        public TreeListMultiSelection Selection { get; } = new TreeListMultiSelection();
        public TreeListNodesIterator NodesIterator { get; } = new TreeListNodesIterator();
        public TreeListPainter Painter { get; } = new TreeListPainter();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public TreeListOptionsView OptionsView { get; }
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public int RowHeight
        {
            get { return this.ItemHeight; }
            set { this.ItemHeight = value > 0 ? value : this.ItemHeight; }
        }

        public int TreeLevelWidth
        {
            get { return this.Indent; }
            set { this.Indent = value; }
        }

        public TreeListNode FocusedNode
        {
            get { return this.focusedNode; }
            set
            {
                if (this.focusedNode == value)
                    return;
                var old = this.focusedNode;
                this.focusedNode = value;
                this.SelectedNode = value?.View;
                this.FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        /// <summary>The index, among the expanded rows, of the first row shown.</summary>
        public int TopVisibleNodeIndex
        {
            get { return this.VisibleNodes().TakeWhile(n => n.View != this.TopNode).Count(); }
            set
            {
                var node = this.VisibleNodes().Skip(value).FirstOrDefault();
                if (node != null)
                    this.TopNode = node.View;
            }
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(this, this.nextId++);
            if (nodeData is object[] values)
            {
                for (int i = 0; i < values.Length && i < this.Columns.Count; i++)
                    node.SetValue(this.Columns[i], values[i]);
            }

            (parentNode == null ? this.Nodes : parentNode.Nodes).Add(node);
            return node;
        }

        public void DeleteNode(TreeListNode node)
        {
            if (node == null)
                return;
            (node.ParentNode == null ? this.Nodes : node.ParentNode.Nodes).Remove(node);
            this.Selection.Remove(node);
            if (this.focusedNode == node)
                this.FocusedNode = null;
        }

        public void ClearNodes()
        {
            this.Nodes.Clear();
            this.Selection.Clear();
            this.FocusedNode = null;
        }

        public TreeListNode FindNodeByID(int id)
        {
            return this.map.Values.FirstOrDefault(n => n.Id == id);
        }

        public void MakeNodeVisible(TreeListNode node)
        {
            node?.View.EnsureVisible();
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var view = this.GetNodeAt(point);
            return new TreeListHitInfo { Node = view == null ? null : this.Find(view) };
        }

        public new void BeginUpdate()
        {
            this.updating++;
            base.BeginUpdate();
        }

        public new void EndUpdate()
        {
            this.updating--;
            base.EndUpdate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void Register(TreeListNode node)
        {
            this.map[node.View] = node;
        }

        internal void Unregister(TreeListNode node)
        {
            this.map.Remove(node.View);
        }

        internal TreeListNode Find(TreeNode view)
        {
            TreeListNode node;
            return view != null && this.map.TryGetValue(view, out node) ? node : null;
        }

        internal void RefreshTexts()
        {
            foreach (var node in this.map.Values)
                node.RefreshText();
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            var node = this.Find(e.Node);
            if (node == null || node.Updating)
                return;
            var args = new CheckNodeEventArgs(node, e.Node.Checked ? CheckState.Checked : CheckState.Unchecked, e.Node.Checked ? CheckState.Unchecked : CheckState.Checked);
            this.BeforeCheckNode?.Invoke(this, args);
            var draw = new CustomDrawNodeCheckBoxEventArgs(node);
            // In this stub the event is raised only when a check is about to change, and its
            // Disabled state is read back to cancel the check; in DevExpress it is raised while
            // the check box is painted.
            this.CustomDrawNodeCheckBox?.Invoke(this, draw);
            // A handler's change to args.State is ignored here, because the TreeView simply
            // toggles the box; DevExpress applies the new State the handler sets.
            e.Cancel = !args.CanCheck || draw.ObjectArgs.State == ObjectState.Disabled;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            var node = this.Find(e.Node);
            if (node != null && !node.Updating)
                this.AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            var node = this.Find(e.Node);
            if (node == null || node == this.focusedNode)
                return;
            if (!this.Selection.Contains(node))
            {
                this.Selection.Clear();
                this.Selection.Add(node);
            }

            this.FocusedNode = node;
        }

        private IEnumerable<TreeListNode> VisibleNodes()
        {
            for (var view = this.Nodes.Count == 0 ? null : this.Nodes[0].View; view != null; view = view.NextVisibleNode)
                yield return this.Find(view);
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    using DevExpress.XtraTreeList.Columns;

    public class TreeListNode
    {
        private readonly Dictionary<object, object> values = new Dictionary<object, object>();

        internal TreeListNode(TreeList treeList, int id)
        {
            this.TreeList = treeList;
            this.Id = id;
            this.View = new TreeNode();
            this.Nodes = new TreeListNodes(treeList, this);
        }

        public TreeList TreeList { get; }
        public int Id { get; }
        public object Tag { get; set; }
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode { get; internal set; }
        public bool HasChildren => this.Nodes.Count > 0;
        public int Level => this.ParentNode == null ? 0 : this.ParentNode.Level + 1;

        public TreeListNode RootNode
        {
            get
            {
                var node = this;
                while (node.ParentNode != null)
                    node = node.ParentNode;
                return node;
            }
        }

        public TreeListNode NextVisibleNode => this.TreeList.Find(this.View.NextVisibleNode);

        public TreeListNode PrevVisibleNode => this.TreeList.Find(this.View.PrevVisibleNode);

        public bool Expanded
        {
            get { return this.View.IsExpanded; }
            set
            {
                if (value)
                    this.View.Expand();
                else
                    this.View.Collapse();
            }
        }

        public bool Checked
        {
            get { return this.View.Checked; }
            set
            {
                this.Updating = true;
                try
                {
                    this.View.Checked = value;
                }
                finally
                {
                    this.Updating = false;
                }
            }
        }

        public CheckState CheckState
        {
            get { return this.Checked ? CheckState.Checked : CheckState.Unchecked; }
            // Indeterminate is stored as unchecked and is never read back in this stub, unlike
            // DevExpress, where a node can hold the Indeterminate state.
            set { this.Checked = value == CheckState.Checked; }
        }

        public bool Selected
        {
            get { return this.TreeList.Selection.Contains(this); }
            set
            {
                if (value)
                    this.TreeList.Selection.Add(this);
                else
                    this.TreeList.Selection.Remove(this);
            }
        }

        public void ExpandAll()
        {
            this.View.ExpandAll();
        }

        public object GetValue(object column)
        {
            object value;
            // In this stub an int argument is looked up as its own key, not as the column at that
            // index as in DevExpress; a TreeListColumn is keyed by its FieldName, or by its Name
            // when FieldName is null.
            return this.values.TryGetValue(Key(column), out value) ? value : null;
        }

        public string GetDisplayText(object column)
        {
            return this.GetValue(column)?.ToString() ?? string.Empty;
        }

        public void SetValue(object column, object value)
        {
            this.values[Key(column)] = value;
            this.RefreshText();
        }

        public object this[object column]
        {
            get { return this.GetValue(column); }
            set { this.SetValue(column, value); }
        }

        internal TreeNode View { get; }
        internal bool Updating { get; private set; }

        internal void RefreshText()
        {
            var column = this.TreeList.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault() ?? this.TreeList.Columns.FirstOrDefault();
            this.View.Text = column == null ? string.Empty : this.GetDisplayText(column);
        }

        private static object Key(object column)
        {
            return column is TreeListColumn c ? (object)(c.FieldName ?? c.Name) : column;
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly TreeListNode owner;
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        internal TreeListNodes(TreeList treeList, TreeListNode owner)
        {
            this.treeList = treeList;
            this.owner = owner;
        }

        public int Count => this.nodes.Count;

        public TreeListNode this[int index] => this.nodes[index];

        public TreeListNode FirstNode => this.nodes.FirstOrDefault();

        public TreeListNode LastNode => this.nodes.LastOrDefault();

        public TreeListNode ParentNode => this.owner;

        public int IndexOf(TreeListNode node)
        {
            return this.nodes.IndexOf(node);
        }

        public void Clear()
        {
            foreach (var node in this.nodes.ToArray())
                this.Remove(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return this.nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        internal void Add(TreeListNode node)
        {
            node.ParentNode = this.owner;
            this.nodes.Add(node);
            this.treeList.Register(node);
            node.RefreshText();
            (this.owner == null ? ((TreeView)this.treeList).Nodes : this.owner.View.Nodes).Add(node.View);
        }

        internal void Remove(TreeListNode node)
        {
            node.Nodes.Clear();
            this.nodes.Remove(node);
            this.treeList.Unregister(node);
            node.View.Remove();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);

        public virtual bool NeedsVisitChildren(TreeListNode node)
        {
            return true;
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class TreeListColumn
    {
        private bool visible = true;

        internal TreeList TreeList { get; set; }

        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public int VisibleIndex { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public int AbsoluteIndex => this.TreeList?.Columns.IndexOf(this) ?? -1;

        public bool Visible
        {
            get { return this.visible; }
            set
            {
                this.visible = value;
                this.TreeList?.RefreshTexts();
            }
        }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        private readonly TreeList treeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public TreeListColumn Add()
        {
            var column = new TreeListColumn { TreeList = this.treeList, VisibleIndex = this.Count };
            base.Add(column);
            return column;
        }

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName);
        }

        public TreeListColumn ColumnByName(string name)
        {
            return this.FirstOrDefault(c => c.Name == name);
        }
    }
}

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Painter
{
    using DevExpress.Utils;

    public class TreeListPainter
    {
        public ImageCollection NodeDragImages { get; } = new ImageCollection();
    }
}
