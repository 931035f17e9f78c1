// Stand-in for the LogicNP shell controls (FolderView). A tree of the file system's folders; the
// selected folder is shown in the linked file view.
using System;
using System.IO;
using System.Windows.Forms;
using LogicNP.FileViewControl;

namespace LogicNP.FolderViewControl
{
    public delegate void AfterSelectHandler(object sender, FolderViewEventArgs e);

    public delegate void ContextMenuHintHandler(object sender, FolderViewContextMenuHintEventArgs e);

    public class FolderViewNode
    {
        public FolderViewNode(string path)
        {
            this.Path = path;
            string name = System.IO.Path.GetFileName(path.TrimEnd(System.IO.Path.DirectorySeparatorChar));
            this.DisplayName = string.IsNullOrEmpty(name) ? path : name;
        }

        public string DisplayName { get; private set; }
        public string Path { get; private set; }
    }

    public class FolderViewEventArgs : EventArgs
    {
        public FolderViewEventArgs(FolderViewNode node)
        {
            this.Node = node;
        }

        public FolderViewNode Node { get; private set; }
    }

    public class FolderViewContextMenuHintEventArgs : EventArgs
    {
        public FolderViewContextMenuHintEventArgs(string hint)
        {
            this.Hint = hint;
        }

        public string Hint { get; private set; }
    }

    public class FolderView : Control
    {
        private const string Placeholder = "...";
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

        public FolderView()
        {
            this.Controls.Add(this.tree);
            this.tree.BeforeExpand += this.Tree_BeforeExpand;
            this.tree.AfterSelect += this.Tree_AfterSelect;
            this.tree.Click += (sender, e) => this.OnClick(e);
            // The roots are the drives only, while the LogicNP tree shows the shell namespace from
            // the Desktop down, including its virtual folders.
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                this.tree.Nodes.Add(CreateNode(drive.RootDirectory.FullName));
            }
        }

        public new event AfterSelectHandler AfterSelect;

        public event ContextMenuHintHandler ContextMenuHint;

        public FileView FileView { get; set; }

        public bool FullRowSelect
        {
            get { return this.tree.FullRowSelect; }
            set { this.tree.FullRowSelect = value; }
        }

        public bool HasLines
        {
            get { return this.tree.ShowLines; }
            set { this.tree.ShowLines = value; }
        }

        public int NodeHeight
        {
            get { return this.tree.ItemHeight; }
            set { this.tree.ItemHeight = value; }
        }

        private static TreeNode CreateNode(string path)
        {
            var folderNode = new FolderViewNode(path);
            var node = new TreeNode(folderNode.DisplayName) { Tag = folderNode };
            node.Nodes.Add(Placeholder);
            return node;
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var node = (FolderViewNode)e.Node.Tag;
            if (this.FileView != null)
            {
                this.FileView.CurrentFolder = node.Path;
            }

            if (this.AfterSelect != null)
            {
                this.AfterSelect(this, new FolderViewEventArgs(node));
            }

            if (this.ContextMenuHint != null)
            {
                this.ContextMenuHint(this, new FolderViewContextMenuHintEventArgs(node.Path));
            }
        }

        private void Tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Text != Placeholder)
            {
                return;
            }

            e.Node.Nodes.Clear();
            try
            {
                foreach (string directory in Directory.GetDirectories(((FolderViewNode)e.Node.Tag).Path))
                {
                    e.Node.Nodes.Add(CreateNode(directory));
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
