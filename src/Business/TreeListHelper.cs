/*
 * Static helpers that set up a DevExpress TreeList and control its selection, focus and scrolling.
 * AddColumn and Initialize read their settings from OptionManager.Options: column sorting, row
 * height, indent, plus drag images and the theme. The selection helpers clear or extend the
 * selection, move focus, and then call one of the two EnsureVisible overloads. Only the overload
 * that takes the node first also calls MakeNodeVisible. SelectFirstConnection follows first
 * children down to a node tagged with a Connection, or to a childless node whose string tag names
 * a group.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    using System.Windows.Forms;
    using Drawing = System.Drawing;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Data;
    using DevExpress.XtraTreeList.Nodes;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.Utils;

    public static class TreeListHelper
    {
        public static void AddColumn(TreeList treeList, string fieldName, bool visible, int width, UnboundColumnType unboundColumnType, int minWidth)
        {
            TreeListColumn column = treeList.Columns.Add();
            column.FieldName = fieldName;
            // The name "col" + field name is the key for both the localized caption lookup and
            // FindColumn.
            column.Name = "col" + column.FieldName;
            column.Caption = LocalizationManager.GetUIText(column.Name, false);
            column.UnboundType = unboundColumnType;
            column.Visible = visible;
            column.OptionsColumn.AllowSort = OptionManager.Options.AllowTreeViewcolumnSorting;

            if (visible)
            {
                // Count already includes the column just added, so the first visible column added
                // to an empty list gets index 1, and each later visible column goes after the
                // earlier ones.
                column.VisibleIndex = treeList.Columns.Count;
            }

            column.Width = width;

            // A minWidth of zero or less keeps the control's default minimum width.
            if (minWidth > 0)
            {
                column.MinWidth = minWidth;
            }
        }

        /// <summary>
        /// Clears every Tag in the subtree, depth first; a null collection ends the recursion.
        /// </summary>
        public static void ClearTags(TreeListNodes nodes)
        {
            if (nodes == null)
            {
                return;
            }

            foreach (TreeListNode node in nodes)
            {
                node.Tag = null;
                ClearTags(node.Nodes);
            }
        }

        /// <summary>
        /// Only moves focus and relies on the control to bring the focused row into view; the
        /// overload with swapped parameters also calls MakeNodeVisible.
        /// </summary>
        public static void EnsureVisible(TreeList treeList, TreeListNode node)
        {
            if (node == null)
            {
                return;
            }

            // brut force visibility
            treeList.FocusedNode = node;
        }

        public static void EnsureVisible(TreeListNode node, TreeList treeList)
        {
            if (node == null)
            {
                return;
            }

            // brut force visibility
            treeList.FocusedNode = node;
            treeList.MakeNodeVisible(node);
        }

        /// <summary>
        /// Matches on Name, not FieldName, so columns made by AddColumn must be looked up as "col"
        /// + field name; returns null when nothing matches.
        /// </summary>
        public static TreeListColumn FindColumn(TreeList treeList, string name)
        {
            foreach (TreeListColumn column in treeList.Columns)
            {
                if (column.Name == name)
                {
                    return column;
                }
            }

            return null;
        }

        public static TreeListNode GetDestinationNode(TreeList treeList, DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, so they are converted to client coordinates
            // before the hit test; Node is null when the point is not over a row.
            TreeListHitInfo ht = treeList.CalcHitInfo(treeList.PointToClient(new Drawing.Point(e.X, e.Y)));
            return ht.Node;
        }

        /// <summary>
        /// Follows the first child at each level, e.g. root A &gt; B &gt; C returns C, while a
        /// first root with no children returns that root; an empty or null collection gives null.
        /// </summary>
        public static TreeListNode GetTreeNodeFirstLeaf(TreeListNodes nodes)
        {
            if (nodes == null || nodes.Count == 0)
            {
                return null;
            }

            TreeListNode leaf = GetTreeNodeFirstLeaf(nodes[0].Nodes);
            return leaf ?? nodes[0];
        }

        public static void Initialize(TreeList treeList)
        {
            treeList.Painter.NodeDragImages.Images.Clear();
            treeList.Painter.NodeDragImages.Images.Add(Resources.DragSmall);
            treeList.Painter.NodeDragImages.Images.Add(Resources.DragSmall);

            // Heights of 10 or less are ignored, so the control keeps its default row height.
            if (OptionManager.Options.TreeViewItemHeight > 10)
            {
                treeList.RowHeight = OptionManager.Options.TreeViewItemHeight;
            }

            if (OptionManager.Options.TreeViewItemIndent > 0)
            {
                treeList.TreeLevelWidth = OptionManager.Options.TreeViewItemIndent;
            }

            GuiHelper.SetTheme(treeList);
        }

        public static void SelectFirst(TreeList treeList)
        {
            TreeListNode node = GetTreeNodeFirstLeaf(treeList.Nodes);

            if (node != null)
            {
                treeList.Selection.Clear();
                treeList.Selection.Add(node);
                treeList.FocusedNode = node;
                // Scrolls so the selected node's Id becomes the top visible index.
                treeList.TopVisibleNodeIndex = treeList.Selection[0].Id;
            }
        }

        /// <summary>
        /// nodeParam must not be null. The recursion only follows the first child. If that path
        /// ends in a childless node whose group lookup finds nothing, the result is null and
        /// nothing is selected, even when sibling nodes hold connections.
        /// </summary>
        public static Connection SelectFirstConnection(TreeList treeList, TreeListNode nodeParam)
        {
            if (nodeParam.Tag is Connection)
            {
                SelectNode(treeList, nodeParam);
                return nodeParam.Tag as Connection;
            }
            else
            {
                if (nodeParam.Nodes.Count == 0)
                {
                    // A childless node without a Connection tag is treated as a group, and its
                    // string tag is the group name passed to the lookup.
                    string groupName = nodeParam.Tag as string;
                    Connection connection = ConnectionManager.FindConnectionGroup(groupName, true);

                    if (connection != null)
                    {
                        SelectNode(treeList, nodeParam);
                    }

                    return connection;
                }
                else
                {
                    return SelectFirstConnection(treeList, nodeParam.Nodes[0]);
                }
            }
        }

        public static void SelectNextItem(TreeList treeList)
        {
            if (treeList.Nodes.Count == 0)
            {
                return;
            }

            TreeListNode nextNode;

            if (treeList.Selection.Count != 0)
            {
                // NextVisibleNode is null on the last visible row, and then the selection stays
                // unchanged.
                nextNode = treeList.Selection[0].NextVisibleNode;
            }
            else
            {
                // With nothing selected, the first root node is chosen instead of the node after
                // it.
                nextNode = treeList.Nodes[0];
            }

            if (nextNode != null)
            {
                treeList.Selection.Clear();
                nextNode.Selected = true;
                treeList.FocusedNode = nextNode;
                EnsureVisible(treeList, nextNode);
            }
        }

        public static void SelectNode(TreeListNode node, TreeList treeList)
        {
            if (node == null || treeList == null)
            {
                return;
            }

            // Only the direct parent is expanded, so a node under a collapsed grandparent can stay
            // hidden.
            if (node.ParentNode != null)
            {
                node.ParentNode.Expanded = true;
            }

            EnsureVisible(node, treeList);

            // no change
            if (treeList.Selection.Count == 1 && treeList.Selection[0] == node)
            {
                if (treeList.FocusedNode != node)
                {
                    treeList.FocusedNode = node;
                }

                return;
            }

            treeList.Selection.Clear();
            treeList.Selection.Add(node);
            treeList.FocusedNode = node;
        }

        public static void SelectNodes(TreeListNode[] nodes, TreeList treeList)
        {
            if (ArrayUtils.IsNullOrEmpty(nodes) || treeList == null)
            {
                return;
            }

            // Ensure all parents are expanded, otherwise no visibility
            foreach (TreeListNode node in nodes)
            {
                // Every parent is expanded before any selection change, so all the given nodes can
                // be shown.
                if (node.ParentNode != null)
                {
                    node.ParentNode.Expanded = true;
                }
            }

            treeList.Selection.Clear();

            foreach (TreeListNode node in nodes)
            {
                treeList.Selection.Add(node);
            }

            // Focus and scrolling go to the first node added, which is the first element of the
            // array.
            if (treeList.Selection.Count > 0)
            {
                treeList.FocusedNode = treeList.Selection[0];
                EnsureVisible(treeList.Selection[0], treeList);
            }
        }

        public static void SelectPreviousItem(TreeList treeList)
        {
            if (treeList.Nodes.Count == 0)
            {
                return;
            }

            TreeListNode nextNode;

            if (treeList.Selection.Count != 0)
            {
                // PrevVisibleNode is null on the top row, and then nothing changes.
                nextNode = treeList.Selection[0].PrevVisibleNode;
            }
            else
            {
                nextNode = treeList.Nodes[0];
            }

            if (nextNode != null)
            {
                treeList.Selection.Clear();
                nextNode.Selected = true;
                treeList.FocusedNode = nextNode;
                EnsureVisible(treeList, nextNode);
            }
        }

        /// <summary>
        /// Unlike the public SelectNode, this adds to the existing selection without clearing it.
        /// It then unselects the first root node and moves focus without calling MakeNodeVisible.
        /// </summary>
        private static void SelectNode(TreeList treeList, TreeListNode nodeParam)
        {
            treeList.Selection.Add(nodeParam);
            treeList.Nodes[0].Selected = false;
            treeList.FocusedNode = nodeParam;
            EnsureVisible(treeList, nodeParam);
        }
    }
}
