/*
 * Connect fills the tree with the session's root entries. Each node gets one untagged placeholder
 * child so its expand glyph shows, and the first expand swaps the placeholder for the real
 * subfolders. Selecting a node sets the session's current path and lists that folder's files and
 * subfolders. A double click on a listed folder loads the tree node's children and selects the
 * matching one, which lists it in turn. Node and item tags hold the session's file info objects,
 * and SelectedItem hands these back.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Helpers;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Files of an add-on's file explorer session: the folders in a tree, the content of the
    /// selected folder in a list (a double click opens a folder).
    /// </summary>
    public class FreEmbeddedFileExplorerAddOn : FreEmbeddedView
    {
        #region Fields

        /// <summary>
        /// Set by the caller and never replaced; every folder read goes through it.
        /// </summary>
        private readonly BaseFileExplorerSession session;
        private ListView lvFiles;
        private SplitContainer splitContainer;
        private TreeView tvFolders;

        #endregion Fields

        #region Constructors

        public FreEmbeddedFileExplorerAddOn(EmbededConnectionResult connectionResult, BaseFileExplorerSession session)
            : base(connectionResult)
        {
            this.session = session;
        }

        #endregion Constructors

        #region Properties

        public Connection Connection
        {
            get { return ConnectionResult == null ? null : ConnectionResult.Connection; }
        }

        /// <summary>
        /// The file or folder selected in the list, else the folder selected in the tree.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                // The list is checked first, so a file picked inside a folder is returned rather
                // than the folder itself.
                if (this.lvFiles.SelectedItems.Count > 0)
                {
                    return this.lvFiles.SelectedItems[0].Tag;
                }

                return this.tvFolders.SelectedNode == null ? null : this.tvFolders.SelectedNode.Tag;
            }
        }

        #endregion Properties

        #region Methods

        public override bool Connect()
        {
            if (this.session == null)
            {
                return false;
            }

            this.tvFolders.Nodes.Clear();
            foreach (FileExplorerFileInfo root in this.session.GetRootInfos())
            {
                this.tvFolders.Nodes.Add(CreateNode(root));
            }

            return true;
        }

        protected override void DoInitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.tvFolders = new TreeView();
            this.lvFiles = new ListView();
            SuspendLayout();

            this.tvFolders.Dock = DockStyle.Fill;
            this.tvFolders.HideSelection = false;
            this.tvFolders.Name = "tvFolders";
            this.tvFolders.AfterSelect += (sender, e) => LoadFolder(e.Node);
            this.tvFolders.BeforeExpand += (sender, e) => LoadChildren(e.Node);

            this.lvFiles.Columns.Add("Name", 250);
            this.lvFiles.Columns.Add("Size", 80);
            this.lvFiles.Columns.Add("Modified", 130);
            this.lvFiles.Dock = DockStyle.Fill;
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.View = View.Details;
            this.lvFiles.DoubleClick += LvFilesDoubleClick;

            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Panel1.Controls.Add(this.tvFolders);
            this.splitContainer.Panel2.Controls.Add(this.lvFiles);

            Controls.Add(this.splitContainer);
            ResumeLayout(false);
        }

        private static TreeNode CreateNode(FileExplorerFileInfo info)
        {
            TreeNode node = new TreeNode(info.Name);
            node.Tag = info;
            // Placeholder with a null tag; LoadChildren takes its presence to mean the folder has
            // not been read yet.
            node.Nodes.Add(string.Empty);
            return node;
        }

        private void LoadChildren(TreeNode node)
        {
            FileExplorerFileInfo info = node.Tag as FileExplorerFileInfo;
            // Only a node whose sole child is the untagged placeholder is loaded. A node with
            // several children, none, or one real folder counts as already read, so a folder found
            // empty is never read again.
            if (info == null || (node.Nodes.Count == 1 && node.Nodes[0].Tag != null) || (node.Nodes.Count != 1))
            {
                return;
            }

            node.Nodes.Clear();
            // Files are skipped: the tree holds folders only, while the list shows both.
            foreach (FileExplorerFileInfo child in this.session.GetFileInfos(info.FullPath))
            {
                if (child.IsDirectory)
                {
                    node.Nodes.Add(CreateNode(child));
                }
            }
        }

        private void LoadFolder(TreeNode node)
        {
            FileExplorerFileInfo info = node == null ? null : node.Tag as FileExplorerFileInfo;
            this.lvFiles.BeginUpdate();
            try
            {
                // Cleared before the null check, so a node without a file info leaves the list
                // empty.
                this.lvFiles.Items.Clear();
                if (info == null)
                {
                    return;
                }

                // The shown folder becomes the session's current path before it is read.
                this.session.CurrentPath = info.FullPath;
                foreach (FileExplorerFileInfo child in this.session.GetFileInfos(info.FullPath))
                {
                    // Folders show no size, dates use the culture's short general format, and a
                    // missing date gives an empty cell.
                    ListViewItem item = new ListViewItem(new[] { child.Name, child.IsDirectory ? string.Empty : child.Size.ToString(), child.LastModified.HasValue ? child.LastModified.Value.ToString("g") : string.Empty });
                    item.Tag = child;
                    this.lvFiles.Items.Add(item);
                }
            }
            finally
            {
                // In finally so that EndUpdate also runs on the early return for a null info, or
                // if reading throws.
                this.lvFiles.EndUpdate();
            }
        }

        private void LvFilesDoubleClick(object sender, System.EventArgs e)
        {
            FileExplorerFileInfo info = SelectedItem as FileExplorerFileInfo;
            // The listed folder is looked for among the children of the tree's selected node,
            // which is the folder the list is showing.
            TreeNode parent = this.tvFolders.SelectedNode;
            if (info == null || !info.IsDirectory || parent == null)
            {
                return;
            }

            // Replaces a placeholder with real subfolders, so the loop below has tagged nodes to
            // compare.
            LoadChildren(parent);
            parent.Expand();
            foreach (TreeNode child in parent.Nodes)
            {
                FileExplorerFileInfo childInfo = child.Tag as FileExplorerFileInfo;
                if (childInfo != null && childInfo.FullPath == info.FullPath)
                {
                    // Selecting the node raises AfterSelect, which refills the list with that
                    // folder; when no path matches, nothing changes.
                    this.tvFolders.SelectedNode = child;
                    return;
                }
            }
        }

        #endregion Methods
    }
}
