/*
 * Base for the side panel lists. A subclass passes its items to LoadItems, which rebuilds the
 * rows, images and groups. It also implements RunItem, which is called with the first selected
 * row's item on a double click or Enter. Each row's Tag holds its item, and the selection
 * properties read it back; the connection properties keep only tags that are Connection, so lists
 * of other items yield none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the lists of the main window's side panel (opened, favorite, recent, personal
    /// entries, tools): one row per item with its image; a double click or Enter runs the item.
    /// </summary>
    public abstract class FreBaseConnectionList : FreBase
    {
        #region Fields

        private ImageList imageList;
        private ListView lvItems;

        #endregion Fields

        #region Properties

        /// <summary>
        /// How the list is shown: as a list (details) or as a tree of groups (shown as groups).
        /// </summary>
        [DefaultValue(AllConnectionView.List)]
        public AllConnectionView ConnectionView { get; set; }

        public Connection CurrentConnection
        {
            // With no focused row this falls back to the first selected entry, or null; a focused
            // row whose tag is not a Connection gives null.
            get { return this.lvItems.FocusedItem == null ? CurrentConnections.FirstOrDefault() : this.lvItems.FocusedItem.Tag as Connection; }
        }

        public Connection[] CurrentConnections
        {
            get { return this.lvItems.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag as Connection).Where(c => c != null).ToArray(); }
        }

        protected object CurrentItem
        {
            // When several rows are selected, only the first one counts.
            get { return this.lvItems.SelectedItems.Count == 0 ? null : this.lvItems.SelectedItems[0].Tag; }
        }

        #endregion Properties

        #region Methods

        public virtual void LoadOptions()
        {
        }

        public virtual void SaveOptions()
        {
        }

        /// <summary>
        /// The FreBase constructor calls this, so the list exists before any derived constructor
        /// body runs. On resize the column takes the client width less 4, but never under 50; for
        /// example, 300 gives 296.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            this.imageList = new ImageList();
            this.lvItems = new ListView();
            SuspendLayout();

            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new Size(16, 16);

            this.lvItems.Columns.Add("Name", 250);
            this.lvItems.Dock = DockStyle.Fill;
            this.lvItems.FullRowSelect = true;
            this.lvItems.HeaderStyle = ColumnHeaderStyle.None;
            this.lvItems.HideSelection = false;
            this.lvItems.Name = "lvItems";
            this.lvItems.SmallImageList = this.imageList;
            this.lvItems.View = View.Details;
            this.lvItems.DoubleClick += (sender, e) => RunCurrentItem();
            this.lvItems.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    RunCurrentItem();
                    e.Handled = true;
                }
            };
            this.lvItems.Resize += (sender, e) => this.lvItems.Columns[0].Width = Math.Max(50, this.lvItems.ClientSize.Width - 4);

            Controls.Add(this.lvItems);
            ResumeLayout(false);
        }

        /// <summary>
        /// Replaces the rows: one per item, with its text, image and group.
        /// </summary>
        protected void LoadItems<T>(IEnumerable<T> items, Func<T, string> getText, Func<T, Image> getImage, Func<T, string> getGroup)
        {
            this.lvItems.BeginUpdate();
            try
            {
                this.lvItems.Items.Clear();
                this.lvItems.Groups.Clear();
                // Images are cleared along with the rows, so each image index is the count after
                // that item's add, less one. For example, the third image added gets index 2.
                this.imageList.Images.Clear();
                // Groups are shown for any view other than List.
                this.lvItems.ShowGroups = ConnectionView != AllConnectionView.List;

                foreach (T item in items)
                {
                    ListViewItem row = new ListViewItem(getText(item) ?? string.Empty);
                    row.Tag = item;

                    Image image = getImage == null ? null : getImage(item);
                    if (image != null)
                    {
                        this.imageList.Images.Add(image);
                        row.ImageIndex = this.imageList.Images.Count - 1;
                    }

                    string group = getGroup == null ? null : getGroup(item);
                    if (!string.IsNullOrEmpty(group))
                    {
                        // Items with the same group text share one group, created on first use and
                        // keyed by that text.
                        row.Group = this.lvItems.Groups[group] ?? this.lvItems.Groups.Add(group, group);
                    }

                    this.lvItems.Items.Add(row);
                }
            }
            finally
            {
                this.lvItems.EndUpdate();
            }
        }

        /// <summary>
        /// Runs the item of the row (opens the entry, focuses the session, starts the tool).
        /// </summary>
        protected abstract void RunItem(object item);

        private void RunCurrentItem()
        {
            object item = CurrentItem;
            if (item != null)
            {
                RunItem(item);
            }
        }

        #endregion Methods
    }
}
