/*
 * Saves and restores the expansion, selection and top visible row of a DevExpress TreeList,
 * identifying nodes by string keys built from their tags. SaveState walks the tree and records the
 * keys of expanded nodes, the key of the top visible node, the keys of selected nodes and the
 * positions of collapsed root nodes. OpenedNodes and ClosedRoots expose the saved lists so they
 * can be stored and later passed back to LoadState(object[], int[]). LoadState then reapplies
 * everything between BeginUpdate and EndUpdate. A node whose tag yields no key can never be
 * matched by a saved entry.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    public class TreeListMultiSaver
    {
        /// <summary>
        /// The tree that every instance method reads from or writes to.
        /// </summary>
        private readonly TreeList treeView;

        /// <summary>
        /// Positions in treeView.Nodes of the root nodes that were collapsed at save time. They are
        /// matched by index, not by key, so reordering the roots before a load collapses different
        /// roots.
        /// </summary>
        private readonly List<int> closedRootList = new List<int>();
        /// <summary>
        /// The set of keys of expanded nodes, stored as key to key so that ContainsKey serves as a
        /// membership test.
        /// </summary>
        private readonly Hashtable openedNodeList = new Hashtable();
        /// <summary>
        /// The key of the top visible node at the last SaveState. Before any save it is null, so
        /// LoadState scrolls to the first root.
        /// </summary>
        private string topNodeTag;
        /// <summary>
        /// Starts empty, so LoadSelectionState changes nothing until a selection has been saved.
        /// </summary>
        private string[] selectedTags = new string[0];

        public TreeListMultiSaver(TreeList treeView)
        {
            this.treeView = treeView;
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the stored list.
        /// </summary>
        public int[] ClosedRoots
        {
            get
            {
                return closedRootList.ToArray();
            }
        }

        /// <summary>
        /// Copies the stored values (key strings after SaveState, or caller objects after
        /// LoadState). The order follows Hashtable enumeration, not tree order.
        /// </summary>
        public object[] OpenedNodes
        {
            get
            {
                List<object> openedNodeList = new List<object>();

                foreach (object openedNode in this.openedNodeList.Values)
                    openedNodeList.Add(openedNode);

                return openedNodeList.ToArray();
            }
        }

        /// <summary>
        /// Pre-order depth-first search: each root is tested before its descendants, and the first
        /// match wins. A null tag or tree gives null.
        /// </summary>
        public static TreeListNode FindTreeNodeFromTag(TreeList treeView, string tag)
        {
            if (tag == null)
                return null;

            if (treeView == null)
                return null;

            foreach (TreeListNode tn in treeView.Nodes)
            {
                if (CompareNodes(ToKey(tn), tag))
                    return tn;

                var node = FindTreeNodeFromTag(tn, tag);

                if (node != null)
                    return node;
            }

            return null;
        }

        /// <summary>
        /// Saved keys that no longer match a node are skipped. Only when at least one matches is
        /// the current selection replaced, with the first match focused; otherwise the selection is
        /// left as it is.
        /// </summary>
        public void LoadSelectionState()
        {
            List<TreeListNode> arr = new List<TreeListNode>();

            foreach (string tag in selectedTags)
            {
                TreeListNode t = FindTreeNodeFromTag(treeView, tag);
                if (t != null)
                {
                    arr.Add(t);
                }
            }

            if (arr.Count > 0)
            {
                treeView.Selection.Clear();

                foreach (TreeListNode t in arr)
                {
                    treeView.Selection.Add(t);
                }

                treeView.FocusedNode = arr[0];
            }
        }

        public void LoadState(object[] openedNodes, int[] closedRoots)
        {
            treeView.BeginUpdate();
            try
            {
                openedNodeList.Clear();

                // Hashtable.Add throws if openedNodes contains the same entry twice.
                foreach (object openedNode in openedNodes)
                    openedNodeList.Add(openedNode, openedNode);

                // On an empty tree the method returns after replacing the opened set but before
                // replacing the closed roots. The finally block still calls EndUpdate.
                if (treeView.Nodes.Count == 0)
                    return;

                closedRootList.Clear();

                // A null or empty closedRoots leaves the list empty, so no root is forced closed.
                if (!ArrayUtils.IsNullOrEmpty(closedRoots))
                {
                    foreach (var closedRoot in closedRoots)
                        closedRootList.Add(closedRoot);
                }

                LoadState();
            }
            finally
            {
                treeView.EndUpdate();
            }
        }

        public void SaveSelectionState()
        {
            List<string> arr = new List<string>();
            // Selected nodes whose key is null are dropped and cannot be reselected later.
            foreach (TreeListNode n in treeView.Selection)
            {
                var str = ToKey(n);
                if (str != null)
                {
                    arr.Add(str);
                }
            }

            selectedTags = arr.ToArray();
        }

        public void SaveState()
        {
            // Records the opened keys first, then the top node, the selection and finally the
            // collapsed roots.
            try
            {
                openedNodeList.Clear();

                foreach (TreeListNode node in treeView.Nodes)
                    SaveOpenedState(node);

                // When there is no top visible node, topNodeTag keeps the value from the previous
                // save.
                if (treeView.TopVisibleNodeIndex > -1)
                {
                    topNodeTag = ToKey(treeView.FindNodeByID(treeView.TopVisibleNodeIndex));
                }

                SaveSelectionState();

                closedRootList.Clear();

                for (int i = 0; i < treeView.Nodes.Count; i++)
                {
                    var n = treeView.Nodes[i];
                    if (!n.Expanded)
                    {
                        closedRootList.Add(i);
                    }
                }
            }
            catch (SEHException)
            {
                // invalid row handle - what else can we do here?
            }
        }

        /// <summary>
        /// A null on either side counts as no match, so two keyless nodes are never treated as the
        /// same node.
        /// </summary>
        private static bool CompareNodes(string tag1, string tag2)
        {
            if (tag1 == null || tag2 == null)
                return false;

            return tag1 == tag2;
        }

        /// <summary>
        /// Searches only below the given node, which itself is not tested.
        /// </summary>
        private static TreeListNode FindTreeNodeFromTag(TreeListNode node, string tag)
        {
            if (tag == null)
                return null;

            if (node == null)
                return null;

            foreach (TreeListNode tn in node.Nodes)
            {
                if (CompareNodes(ToKey(tn), tag))
                    return tn;

                var treelist = FindTreeNodeFromTag(tn, tag);

                if (treelist != null)
                    return treelist;
            }

            return null;
        }

        /// <summary>
        /// Builds a key from the tag type. A string tag gives its text, prefixed with the root's Id
        /// and "_" unless that Id is 0: tag "Servers" under root Id 3 gives "3_Servers", and under
        /// root Id 0 gives "Servers". An int tag gives its text, a Connection gives its ID text,
        /// and any other tag gives null.
        /// </summary>
        private static string ToKey(TreeListNode node)
        {
            if (node == null || node.Tag == null)
                return null;

            int offset;

            if (node.Tag is string)
            {
                offset = node.RootNode.Id;

                if (offset == 0)
                    return node.Tag.ToString();
                else
                    return offset + "_" + node.Tag;
            }
            else if (node.Tag is int)

                return node.Tag.ToString();

            var conn = node.Tag as Connection;

            if (conn != null)
                return conn.ID.ToString();

            return null;
        }

        private void LoadOpenedState(TreeListNode node)
        {
            string key = ToKey(node);
            // A node with no key is always expanded. Any other node is expanded only if its key
            // was saved.
            if (key == null || openedNodeList.ContainsKey(key))
            {
                node.Expanded = true;
            }
            else
            {
                node.Expanded = false;
            }

            foreach (TreeListNode child in node.Nodes)
            {
                LoadOpenedState(child);
            }
        }

        private void LoadState()
        {
            // Selection is applied first, then the expansion of every node. Root collapsing comes
            // after that, so it wins over an opened key or a keyless root, and scrolling comes
            // last.
            LoadSelectionState();

            foreach (TreeListNode node in treeView.Nodes)
            {
                LoadOpenedState(node);
            }

            var focusedNode = FindTreeNodeFromTag(treeView, topNodeTag);

            foreach (int index in closedRootList)
            {
                // Saved indices beyond the current number of roots are ignored.
                if (treeView.Nodes.Count > index)
                {
                    treeView.Nodes[index].Expanded = false;
                }
            }

            // Nodes[0] exists because the public LoadState returns early when the tree has no
            // nodes.
            if (focusedNode == null)
                treeView.TopVisibleNodeIndex = treeView.Nodes[0].Id;
            else
                treeView.TopVisibleNodeIndex = focusedNode.Id;
        }

        private void SaveOpenedState(TreeListNode node)
        {
            string key = ToKey(node);
            // The ContainsKey check stops Hashtable.Add from throwing when two expanded nodes
            // produce the same key. Children are still visited when their parent is collapsed.
            if (node.Expanded && key != null && !openedNodeList.ContainsKey(key))
            {
                openedNodeList.Add(key, key);
            }

            foreach (TreeListNode child in node.Nodes)
            {
                SaveOpenedState(child);
            }
        }
    }
}
