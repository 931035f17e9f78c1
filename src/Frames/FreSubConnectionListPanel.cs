/*
 * Editor panel listing an entry's sub entries from a private working copy. Loading copies the
 * entry's children into that copy and fills the list view. Remove edits only the copy. Saving
 * writes the copy back to the entry only when its contents differ, and LoadChildren and
 * SelectConnection let callers refresh the list and move the selection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// The sub entries of an entry in its editor; entries removed in the list are removed from
    /// the entry on save.
    /// </summary>
    public class FreSubConnectionListPanel : FreBase, ISubConnectionProvider
    {
        #region Fields

        /// <summary>
        /// Working copy of the children; the list view is rebuilt from it and each item's Tag
        /// refers to one of its elements.
        /// </summary>
        private readonly List<Connection> children = new List<Connection>();
        private ContextMenuStrip cmChildren;
        private ListView lvChildren;
        private ToolStripMenuItem mnuRemove;

        #endregion Fields

        #region Properties

        public List<Connection> Children
        {
            get { return this.children; }
        }

        public Connection CurrentChild
        {
            // With several rows selected, only the first counts.
            get { return this.lvChildren.SelectedItems.Count == 0 ? null : (Connection)this.lvChildren.SelectedItems[0].Tag; }
        }

        public Connection ParentConnection { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows the sub entries again (after one was added or changed) and selects the given one.
        /// </summary>
        public void LoadChildren(Connection connection)
        {
            LoadList();
            SelectConnection(connection);
        }

        public void LoadConnectionInControls(Connection connection)
        {
            // Only the reference is kept; the children are copied into the working list, so
            // removals do not touch the entry until saved.
            ParentConnection = connection;
            this.children.Clear();
            // A null entry leaves the list empty.
            if (connection != null)
            {
                this.children.AddRange(connection.Children);
            }

            LoadList();
        }

        public void SaveConnectionFromControls(Connection connection)
        {
            // Writes back when counts differ or an original child is gone: three children with one
            // removed gives 2 ≠ 3, so the array is replaced. A different order of the same
            // children is not a change. connection must not be null.
            if (connection.Children.Length != this.children.Count || connection.Children.Except(this.children).Any())
            {
                connection.Children = this.children.ToArray();
            }
        }

        /// <summary>
        /// Compares Tag by reference, deselecting every other row; passing null clears the
        /// selection.
        /// </summary>
        public void SelectConnection(Connection connection)
        {
            foreach (ListViewItem item in this.lvChildren.Items)
            {
                item.Selected = item.Tag == connection;
                if (item.Selected)
                {
                    item.EnsureVisible();
                }
            }
        }

        public void SetControlStates()
        {
            this.mnuRemove.Enabled = this.lvChildren.SelectedItems.Count > 0;
        }

        /// <summary>
        /// The list keeps only the plain commands (no tools menus).
        /// </summary>
        public void UseSimplifiedContextMenu()
        {
            // Attaches cmChildren, holding only Remove, to the list.
            this.lvChildren.ContextMenuStrip = this.cmChildren;
        }

        protected override void DoInitializeComponent()
        {
            this.lvChildren = new ListView();
            this.cmChildren = new ContextMenuStrip();
            this.mnuRemove = new ToolStripMenuItem();
            SuspendLayout();

            this.mnuRemove.Name = "mnuRemove";
            this.mnuRemove.Text = "Remove";
            this.mnuRemove.Click += (sender, e) =>
            {
                foreach (ListViewItem item in this.lvChildren.SelectedItems)
                {
                    this.children.Remove((Connection)item.Tag);
                }

                LoadList();
            };
            this.cmChildren.Items.Add(this.mnuRemove);
            this.cmChildren.Opening += (sender, e) => SetControlStates();

            this.lvChildren.Columns.Add("Name", 200);
            this.lvChildren.Columns.Add("Type", 150);
            this.lvChildren.ContextMenuStrip = this.cmChildren;
            this.lvChildren.Dock = DockStyle.Fill;
            this.lvChildren.FullRowSelect = true;
            this.lvChildren.HideSelection = false;
            this.lvChildren.Name = "lvChildren";
            this.lvChildren.View = View.Details;
            this.lvChildren.SelectedIndexChanged += (sender, e) => SetControlStates();

            Controls.Add(this.lvChildren);
            ResumeLayout(false);
        }

        /// <summary>
        /// Clearing the items also drops the selection, which is why LoadChildren reselects
        /// afterwards. EndUpdate sits in finally so redrawing resumes even if building an item
        /// throws.
        /// </summary>
        private void LoadList()
        {
            this.lvChildren.BeginUpdate();
            try
            {
                this.lvChildren.Items.Clear();
                foreach (Connection child in this.children)
                {
                    ListViewItem item = new ListViewItem(new[] { child.Name, child.ConnectionType.ToString() });
                    item.Tag = child;
                    this.lvChildren.Items.Add(item);
                }
            }
            finally
            {
                this.lvChildren.EndUpdate();
            }
        }

        #endregion Methods
    }
}
