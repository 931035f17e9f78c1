/*
 * Keeps a SelectedNodes list in step with each selection made in the tree and, in MultiSelect
 * mode, paints the listed nodes with the selection colors. OnAfterSelect decides whether the list
 * is replaced or toggled, and MarkNode and UnmarkNode set or reset node colors, so each node in
 * the list has been marked and each removed node unmarked.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Tree view that keeps a list of selected nodes. In MultiSelect mode a Ctrl+click adds or
    /// removes a node; any other selection replaces the list with the selected node.
    /// </summary>
    public class TreeViewMultiSelect : TreeView
    {
        #region Fields

        private readonly List<TreeNode> selectedNodes = new List<TreeNode>();
        private Color selectionBackColor = SystemColors.Highlight;
        private Color selectionForeColor = SystemColors.HighlightText;

        #endregion Fields

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TreeNode> SelectedNodes
        {
            get { return this.selectedNodes; }
        }

        public Color SelectionBackColor
        {
            get { return this.selectionBackColor; }
            set { this.selectionBackColor = value; }
        }

        public Color SelectionForeColor
        {
            get { return this.selectionForeColor; }
            set { this.selectionForeColor = value; }
        }

        [DefaultValue(TreeViewSelectionMode.SingleSelect)]
        public TreeViewSelectionMode SelectionMode { get; set; }

        #endregion Properties

        #region Methods

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // A selection adds to the list only in MultiSelect mode with Ctrl held at the moment
            // of the event.
            bool addToSelection = SelectionMode == TreeViewSelectionMode.MultiSelect && (ModifierKeys & Keys.Control) == Keys.Control;

            if (!addToSelection)
            {
                // Clearing first leaves the list with exactly the newly selected node after a
                // plain click.
                ClearSelectedNodes();
            }

            if (e.Node != null)
            {
                // A listed node can only be met here on a Ctrl+click, since otherwise the list was
                // just cleared; that click toggles it off.
                if (this.selectedNodes.Contains(e.Node))
                {
                    if (addToSelection)
                    {
                        UnmarkNode(e.Node);
                        this.selectedNodes.Remove(e.Node);
                    }
                }
                else
                {
                    this.selectedNodes.Add(e.Node);
                    MarkNode(e.Node);
                }
            }

            base.OnAfterSelect(e);
        }

        private void ClearSelectedNodes()
        {
            foreach (TreeNode node in this.selectedNodes)
            {
                UnmarkNode(node);
            }

            this.selectedNodes.Clear();
        }

        private void MarkNode(TreeNode node)
        {
            // In SingleSelect mode nodes are listed but keep their colors.
            if (SelectionMode != TreeViewSelectionMode.MultiSelect)
            {
                return;
            }

            node.BackColor = this.selectionBackColor;
            node.ForeColor = this.selectionForeColor;
        }

        private void UnmarkNode(TreeNode node)
        {
            // Color.Empty makes the node use the tree's own colors again.
            node.BackColor = Color.Empty;
            node.ForeColor = Color.Empty;
        }

        #endregion Methods
    }
}
