using System;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Base of the dialogs that pick entries from a tree with a search box: the search text
    /// filters the tree by name, and Down moves from the search box to the tree.
    /// </summary>
    public class FrmSelectSessionBase : FrmBorder
    {
        #region Properties

        /// <summary>
        /// The sub entries are not shown in the tree.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool DisableLoadSubConnectionInTreeView { get; set; }

        public Connection CurrentItem
        {
            get { return FreConnectionTreeView == null ? null : FreConnectionTreeView.CurrentConnection; }
        }

        protected virtual FreConnectionTreeListView FreConnectionTreeView
        {
            get { return null; }
        }

        protected virtual TextBox TxtSearch
        {
            get { return null; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows the entries and selects the one whose id is given, else the given group.
        /// </summary>
        public virtual void LoadConnectionList(Connection[] connections, string selection, string groupName, ConnectionContent connectionContent)
        {
            FreConnectionTreeListView tree = FreConnectionTreeView;
            if (tree == null)
            {
                return;
            }

            tree.IgnoreSubConnection = DisableLoadSubConnectionInTreeView;
            tree.LoadConnectionList(connections);

            Guid id;
            Connection selected = !string.IsNullOrEmpty(selection) && Guid.TryParse(selection, out id) && connections != null
                ? connections.FirstOrDefault(c => c.ID == id)
                : null;

            if (selected != null)
            {
                tree.SelectConnection(selected);
            }
            else if (!string.IsNullOrEmpty(groupName))
            {
                tree.SelectGroup(groupName, ConnectionRootType.Sessions);
            }
        }

        protected void DoTxtSearchKeyDown(KeyEventArgs e)
        {
            if (FreConnectionTreeView != null && e.KeyCode == Keys.Down)
            {
                FreConnectionTreeView.FocusList();
                e.Handled = true;
            }
        }

        protected void DoTxtSearchTextChanged()
        {
            if (FreConnectionTreeView == null || TxtSearch == null)
            {
                return;
            }

            FreConnectionTreeView.CustomFilterString = TxtSearch.Text;
            if (!string.IsNullOrEmpty(TxtSearch.Text))
            {
                FreConnectionTreeView.ExpandAll();
            }
        }

        #endregion Methods
    }
}
