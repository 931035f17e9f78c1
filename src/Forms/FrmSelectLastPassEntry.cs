/*
 * Lets the user pick one LastPass account from a grouped tree and exposes its name and id. The
 * account list is either passed in or fetched through LastPassManager with a connection's
 * credentials when the base dialog asks for items. FilterItemsInTreeView rebuilds the whole tree
 * on every load, refresh or search keystroke. Selection changes drive SetControlStates, so Ok is
 * enabled only while a leaf account is selected, and double-clicking a leaf acts like Ok.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using LastPassManagement;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSelectLastPassEntry : FrmSelectTreeViewEntry
    {
        /// <summary>
        /// Set only by the connection constructor; when present, it supplies both the credentials
        /// for fetching and the root node's caption.
        /// </summary>
        private readonly Connection _connection;
        private readonly string _accountName;
        private System.Collections.Generic.IEnumerable<Account> _accountList;

        public FrmSelectLastPassEntry()
        {
        }


        /// <summary>
        /// A null list returns early, so the account name is not stored either and both fields stay
        /// null.
        /// </summary>
        public FrmSelectLastPassEntry(System.Collections.Generic.IEnumerable<Account> accountList, string accountName)
        {
            if (accountList == null)
            {
                return;
            }

            _accountName = accountName;
            _accountList = accountList;
        }

        public FrmSelectLastPassEntry(Connection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Null unless a leaf account node is selected; see CurrentItem.
        /// </summary>
        public string LastPassEntryTitle
        {
            get { return CurrentItem == null ? (null) : (CurrentItem.Name); }
        }
        public string LastPassEntryUuid
        {
            get { return CurrentItem == null ? (null) : (CurrentItem.Id); }
        }

        protected override TreeView TreeView
        {
            get { return tvList; }
        }

        /// <summary>
        /// A selected node with children (the root or a group) yields null, so only childless nodes
        /// whose Tag is an Account count as a choice.
        /// </summary>
        private Account CurrentItem
        {
            get
            {
                if (tvList.SelectedNodes.Count == 0)
                {
                    return null;
                }

                return tvList.SelectedNodes[0].Nodes.Count > 0 ? null : (tvList.SelectedNodes[0].Tag as Account);
            }
        }
        
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        /// <summary>
        /// LastPassManager.Init must run before AccountList so the fetch uses this connection's
        /// credentials; without a list or credentials the tree is left untouched.
        /// </summary>
        protected override void LoadItemsInTreeView()
        {
            using(new WaitCursor())
            {
                if (_accountList == null)
                {
                    if (_connection == null || _connection.Credentials == null)
                    {
                        return;
                    }
                    LastPassManager.Init(_connection.Credentials);
                    _accountList = LastPassManager.AccountList();
                }

                if (_accountList == null)
                {
                    return;
                }

                // Changing Text raises TextChanged, which also runs FilterItemsInTreeView, so a
                // non-empty search leads to two rebuilds here.
                txtSearch.Text = string.Empty;
                FilterItemsInTreeView();

                tvList.ExpandAll();
            }
        }

        protected override void SetControlStates()
        {
            butOk.Enabled = CurrentItem != null;
        }

        /// <summary>
        /// Images are re-added in a fixed order because nodes refer to them by index: 0 for the
        /// root and groups, 1 for credentials.
        /// </summary>
        private void FilterItemsInTreeView()
        {
            tvList.BeginUpdate();
            try
            {
                imageListTreeView.Images.Clear();
                imageListTreeView.Images.Add(Resources.GroupSmall);
                imageListTreeView.Images.Add(Resources.CredentialDefaultSmall);

                tvList.Nodes.Clear();
               
                foreach (Account account in LastPassManager.AccountList())
                {
                    // Case-insensitive substring match on the account name; an empty search keeps
                    // every account.
                    if(string.IsNullOrEmpty(txtSearch.Text) || account.Name.ToUpper().Contains(txtSearch.Text.ToUpper()))
                    {
                        // The bold root is created lazily on the first match, so a search with no
                        // matches leaves the tree empty.
                        if (tvList.Nodes.Count == 0)
                        {
                            var rootName = _accountName;
                            if (_connection != null)
                            {
                                rootName = _connection.Credentials.LastPassAccountName;
                            }

                            TreeNode rootNode = tvList.Nodes.Add(rootName);
                            rootNode.ImageIndex = 0;
                            rootNode.SelectedImageIndex = 0;

                            rootNode.NodeFont = new Font(tvList.Font, FontStyle.Bold);
                        }

                        string path = account.Group;
                        // Accounts with this URL are group markers: they add a group node instead
                        // of a credential. For example, Group "Servers" and Name "Prod" become the
                        // path "Servers\Prod" on Windows.
                        if(account.Url == "http://group")
                        {
                            path = path + Path.DirectorySeparatorChar + account.Name;
                            GuiHelper.FindTreeNodeGroup(tvList.Nodes[0], path, 0);
                        }
                        else
                        {
                            LoadItemInTreeView(path, account.Name, account);
                        }
                    }
                }

                tvList.Sort();

                // A filtered result is fully expanded so that matches nested deep in groups are
                // visible.
                if(!string.IsNullOrEmpty(txtSearch.Text))
                {
                    tvList.ExpandAll();
                }
            }
            finally
            {
                tvList.EndUpdate();
            }

            // Runs after EndUpdate so that any follow-up work sees the finished tree.
            AfterLoadItemsInTreeView();
        }

        private void LoadItemInTreeView(string groupParameter, string name, Account tag)
        {
            TreeNode parentNode = tvList.Nodes[0];
            // An empty group places the item directly under the root node.
            if (!string.IsNullOrEmpty(groupParameter))
            {
                parentNode = GuiHelper.FindTreeNodeGroup(tvList.Nodes[0], groupParameter, 0);
            }

            TreeNode itemNode = parentNode.Nodes.Add(name);
            itemNode.Tag = tag;
            itemNode.ImageIndex = 1;
        }
        
        private void butCollapseAll_Click(object sender, EventArgs e)
        {
            tvList.CollapseAll();

            // Keeps the root expanded so that the top-level groups stay visible.
            if (tvList.Nodes.Count > 0)
            {
                tvList.Nodes[0].Expand();
            }
        }

        private void butExpandAll_Click(object sender, EventArgs e)
        {
            tvList.ExpandAll();
        }

        private void imRefresh_Click(object sender, EventArgs e)
        {
            LoadItemsInTreeView();
        }

        private void tvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SetControlStates();
        }

        private void tvList_DoubleClick(object sender, EventArgs e)
        {
            // Ignores double-clicks on the root or group nodes, where Ok is disabled.
            if (!butOk.Enabled) return;
            butOk.PerformClick();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            FilterItemsInTreeView();
        }
    }
}
