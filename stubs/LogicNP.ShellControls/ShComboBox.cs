// Stand-in for the LogicNP shell controls (ShComboBox). A box with the folder shown by the linked
// folder view; picking or typing a folder shows it in that view's file view.
using System;
using System.IO;
using System.Windows.Forms;
using LogicNP.FolderViewControl;

namespace LogicNP.ShComboBoxControl
{
    public class ShComboBox : ComboBox
    {
        private FolderView folderView;

        public FolderView FolderView
        {
            get { return this.folderView; }
            set
            {
                if (this.folderView != null)
                {
                    this.folderView.AfterSelect -= this.FolderView_AfterSelect;
                }

                this.folderView = value;
                if (this.folderView != null)
                {
                    this.folderView.AfterSelect += this.FolderView_AfterSelect;
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                this.ShowFolder(this.Text);
            }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            this.ShowFolder(Convert.ToString(this.SelectedItem));
        }

        private void FolderView_AfterSelect(object sender, FolderViewEventArgs e)
        {
            if (!this.Items.Contains(e.Node.Path))
            {
                this.Items.Insert(0, e.Node.Path);
            }

            this.Text = e.Node.Path;
        }

        private void ShowFolder(string path)
        {
            if (this.folderView != null && this.folderView.FileView != null && Directory.Exists(path))
            {
                this.folderView.FileView.CurrentFolder = path;
            }
        }
    }
}
