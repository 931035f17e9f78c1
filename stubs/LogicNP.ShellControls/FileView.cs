// Stand-in for the LogicNP shell controls (FileView). A list of the folders and files of the
// current folder, read from the file system; opening a folder goes into it.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace LogicNP.FileViewControl
{
    public enum ViewStyles
    {
        LargeIcon,
        SmallIcon,
        List,
        Detail,
        ThumbnailView
    }

    public delegate void ContextMenuHintEventHandler(object sender, ContextMenuHintEventArgs e);

    public delegate void CurrentFolderChangedEventHandler(object sender, EventArgs e);

    public class ContextMenuHintEventArgs : EventArgs
    {
        public ContextMenuHintEventArgs(string hint)
        {
            this.Hint = hint;
        }

        public string Hint { get; private set; }
    }

    public class FileView : ListView
    {
        private string currentFolder = string.Empty;
        private ViewStyles viewStyle = ViewStyles.LargeIcon;

        public FileView(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }

            this.Columns.Add("Name", 200);
            this.Columns.Add("Size", 80, HorizontalAlignment.Right);
            this.Columns.Add("Modified", 140);
        }

        public event ContextMenuHintEventHandler ContextMenuHint;

        public event CurrentFolderChangedEventHandler CurrentFolderChanged;

        public string CurrentFolder
        {
            get { return this.currentFolder; }
            set
            {
                string folder = string.IsNullOrEmpty(value) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : Path.GetFullPath(value);
                if (folder == this.currentFolder)
                {
                    return;
                }

                this.currentFolder = folder;
                this.LoadItems();
                if (this.CurrentFolderChanged != null)
                {
                    this.CurrentFolderChanged(this, EventArgs.Empty);
                }
            }
        }

        public ViewStyles ViewStyle
        {
            get { return this.viewStyle; }
            set
            {
                this.viewStyle = value;
                switch (value)
                {
                    case ViewStyles.SmallIcon:
                        this.View = View.SmallIcon;
                        break;
                    case ViewStyles.List:
                        this.View = View.List;
                        break;
                    case ViewStyles.Detail:
                        this.View = View.Details;
                        break;
                    // Thumbnail view falls back to plain large items, and this stub loads no icons
                    // or thumbnails for any style, unlike the LogicNP view, which draws shell
                    // icons and file thumbnails.
                    case ViewStyles.ThumbnailView:
                    case ViewStyles.LargeIcon:
                        this.View = View.LargeIcon;
                        break;
                }
            }
        }

        /// <summary>
        /// Creates "New Folder" (numbered when taken) in the current folder; with edit set, its name
        /// is opened for editing.
        /// </summary>
        public void CreateNewFolder(bool edit)
        {
            string name = "New Folder";
            for (int i = 2; Directory.Exists(Path.Combine(this.currentFolder, name)); i++)
            {
                name = "New Folder (" + i + ")";
            }

            Directory.CreateDirectory(Path.Combine(this.currentFolder, name));
            this.LoadItems();
            ListViewItem item = this.FindItemWithText(name);
            if (edit && item != null)
            {
                this.LabelEdit = true;
                item.BeginEdit();
            }
        }

        public void GoUp()
        {
            DirectoryInfo parent = Directory.GetParent(this.currentFolder);
            if (parent != null)
            {
                this.CurrentFolder = parent.FullName;
            }
        }

        protected override void OnAfterLabelEdit(LabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            this.LabelEdit = false;
            var path = this.Items[e.Item].Tag as string;
            if (e.Label != null && path != null && Directory.Exists(path))
            {
                Directory.Move(path, Path.Combine(this.currentFolder, e.Label));
                this.BeginInvoke(new MethodInvoker(this.LoadItems));
            }
        }

        protected override void OnItemActivate(EventArgs e)
        {
            base.OnItemActivate(e);
            if (this.SelectedItems.Count > 0 && Directory.Exists(this.SelectedItems[0].Tag as string))
            {
                this.CurrentFolder = (string)this.SelectedItems[0].Tag;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (this.ContextMenuHint != null)
            {
                string hint = this.SelectedItems.Count > 0 ? (string)this.SelectedItems[0].Tag : this.currentFolder;
                this.ContextMenuHint(this, new ContextMenuHintEventArgs(hint));
            }
        }

        private void LoadItems()
        {
            this.BeginUpdate();
            this.Items.Clear();
            try
            {
                var folder = new DirectoryInfo(this.currentFolder);
                foreach (DirectoryInfo directory in folder.GetDirectories())
                {
                    var item = new ListViewItem(new[] { directory.Name, string.Empty, directory.LastWriteTime.ToString() }) { Tag = directory.FullName };
                    this.Items.Add(item);
                }

                foreach (FileInfo file in folder.GetFiles())
                {
                    var item = new ListViewItem(new[] { file.Name, file.Length.ToString("N0"), file.LastWriteTime.ToString() }) { Tag = file.FullName };
                    this.Items.Add(item);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            finally
            {
                this.EndUpdate();
            }
        }
    }
}
