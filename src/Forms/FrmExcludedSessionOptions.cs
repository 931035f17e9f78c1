/*
 * Lets the user tick or untick connection types, one category at a time, and keeps the unticked
 * type IDs in excludedList. On Load each category button is tagged with its category and the
 * remote-connection category is chosen. On Shown every non-system descriptor becomes an Item with
 * its own image, and the list is filled. Every refresh goes through LoadItemsInListView, which
 * shows the items of the current category that match the search text. Each row is ticked unless
 * its TypeId is excluded, and ticking a row calls Include or Exclude, which refresh the list
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmExcludedSessionOptions : FrmBorder
    {
        /// <summary>
        /// One row of the list: the descriptor's type data plus the default template connection
        /// made for it. ImageIndex is the position of its image in imageList.
        /// </summary>
        public class Item
        {
            public Item(ConnectionTypeDescriptor descriptor, Connection connection)
            {
                ConnectionType = descriptor.ConnectionType;
                ConnectionSubType = descriptor.SubType;
                ConnectionCategory = descriptor.ConnectionCategory;
                Name = descriptor.Name;
                Connection = connection;
                TypeId = descriptor.TypeID;
            }

            public Connection Connection { get; set; }

            public ConnectionCategory ConnectionCategory { get; set; }

            public string ConnectionSubType { get; set; }

            public ConnectionType ConnectionType { get; set; }

            public int ImageIndex { get; set; }

            public string[] Keywords { get; set; }

            public string Name { get; set; }

            public string TypeId { get; private set; }
        }

        /// <summary>
        /// Buttons registered in Load; SelectCategory resets the font of each one before marking
        /// the one clicked.
        /// </summary>
        private readonly List<Button> buttons = new List<Button>();

        /// <summary>
        /// Category whose items are shown; only SelectCategory changes it.
        /// </summary>
        private ConnectionCategory currentConnectionCategory;

        /// <summary>
        /// Type IDs of the unticked types; a row is ticked exactly when its TypeId is not in here.
        /// </summary>
        private readonly List<string> excludedList = new List<string>();

        private readonly List<Item> items = new List<Item>();

        /// <summary>
        /// True while the list is rebuilt, so that ItemChecked events raised by adding rows are not
        /// taken as user changes, which would call Include or Exclude and start another rebuild.
        /// </summary>
        private bool loading;

        /// <summary>
        /// Template connection of the first selected row, or null when no row is selected or its
        /// Tag is not an Item.
        /// </summary>
        public Connection CurrentConnection
        {
            get
            {
                if (this.lvItems.SelectedItems.Count == 0)
                {
                    return null;
                }

                var item = this.lvItems.SelectedItems[0].Tag as Item;
                if (item == null)
                {
                    return null;
                }

                return item.Connection;
            }
        }

        public Item CurrentItem
        {
            get
            {
                if (this.lvItems.SelectedItems.Count == 0)
                {
                    return null;
                }

                return this.lvItems.SelectedItems[0].Tag as Item;
            }
        }

        /// <summary>
        /// The getter returns a new array, so callers cannot change the list through it; the setter
        /// replaces the whole list.
        /// </summary>
        public string[] ExcludedTypes
        {
            get
            {
                return excludedList.ToArray();
            }
            set
            {
                excludedList.Clear();
                if (value.IsNullOrEmpty())
                {
                    return;
                }

                excludedList.AddRange(value);
            }
        }

        protected override void CustomTranslate()
        {
            base.CustomTranslate();
            txtSearch.CueBannerText = UIResources.txtFilterCueBanner;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        /// <summary>
        /// The rebuild makes the rows match the list; the selected row is kept because the rebuild
        /// finds it again by reference.
        /// </summary>
        private void Exclude(string typeId)
        {
            this.excludedList.Add(typeId);
            LoadItemsInListView();
        }

        /// <summary>
        /// Items is still empty here, so this first rebuild shows nothing; the category chosen here
        /// is the one used when Shown fills the list.
        /// </summary>
        private void FrmExcludedSessionOptions_Load(object sender, EventArgs e)
        {
            RegisterButton(this.butOtherConnections, ConnectionCategory.Other);
            RegisterButton(this.butCloudExplorerConnections, ConnectionCategory.CloudExplorer);
            RegisterButton(this.butVirtualizationConnections, ConnectionCategory.Virtualization);
            RegisterButton(this.butRemoteConnections, ConnectionCategory.RemoteConnection);
            SelectCategory(this.butRemoteConnections, EventArgs.Empty);
        }

        private void Include(string typeId)
        {
            this.excludedList.Remove(typeId);
            LoadItemsInListView();
        }

        private bool IsExcluded(Item item)
        {
            if (item == null)
            {
                return false;
            }

            return this.excludedList.Contains(item.TypeId);
        }

        /// <summary>
        /// Case-insensitive substring match on the name: the search text "desk" matches "Remote
        /// Desktop". An empty box matches every item.
        /// </summary>
        private bool IsIncludedInFilter(Item item)
        {
            if (string.IsNullOrEmpty(this.txtSearch.Text))
            {
                return true;
            }

            return item.Name.ToLowerInvariant().Contains(this.txtSearch.Text.ToLowerInvariant());
        }

        private void LoadItemInListView(Item item)
        {
            ListViewItem newItem = new ListViewItem(item.Name);
            newItem.ImageIndex = item.ImageIndex;
            newItem.Tag = item;
            newItem.Checked = !IsExcluded(item);
            this.lvItems.Items.Add(newItem);
        }

        /// <summary>
        /// Clears and refills the list, then restores the selection. It selects the row whose Tag
        /// is the same Item as before, or the first row when that Item is gone or nothing was
        /// selected.
        /// </summary>
        private void LoadItemsInListView()
        {
            this.loading = true;
            this.lvItems.BeginUpdate();
            try
            {
                var selected = this.CurrentItem;

                this.lvItems.Items.Clear();

                foreach (var i in items)
                {
                    // Document types are never listed, whatever category is chosen.
                    if (i.ConnectionCategory == this.currentConnectionCategory
                        && (i.ConnectionCategory != ConnectionCategory.Document)
                        && (IsIncludedInFilter(i)))
                    {
                        LoadItemInListView(i);
                    }
                }

                if (this.lvItems.Items.Count > 0)
                {
                    if (selected == null)
                    {
                        this.lvItems.Items[0].Selected = true;
                    }
                    else
                    {
                        foreach (ListViewItem item in this.lvItems.Items)
                        {
                            if (item.Tag == selected)
                            {
                                item.Selected = true;
                                break;
                            }
                        }

                        if (this.lvItems.SelectedItems.Count == 0)
                        {
                            this.lvItems.Items[0].Selected = true;
                        }
                    }
                }
            }
            finally
            {
                this.lvItems.EndUpdate();
                this.loading = false;
            }

            // Applied again after each rebuild, outside the update block.
            GuiHelper.SetExplorerTheme(this.lvItems);
        }

        /// <summary>
        /// Clearing imageList first drops the designer's images, so each item's ImageIndex counts
        /// only descriptor images.
        /// </summary>
        private void FrmAddConnection_Shown(object sender, EventArgs e)
        {
            this.imageList.Images.Clear();

            var descriptors = ConnectionTypeManager.Descriptors;
            // Sort then Reverse puts the descriptors in descending order; the list itself still
            // sorts its rows by text, in ascending order.
            Array.Sort(descriptors);
            Array.Reverse(descriptors);

            foreach (ConnectionTypeDescriptor descriptor in descriptors)
            {
                if (descriptor.IsSystem)
                {
                    continue;
                }

                Item newItem = new Item(descriptor, TemplateManager.CreateDefaultTypeTemplate(descriptor.TypeID, true));

                // Read before Add, so the count is the index the new image gets: the third image
                // added gets index 2.
                newItem.ImageIndex = this.imageList.Images.Count;
                this.imageList.Images.Add(descriptor.DefaultSmallImage);


                this.items.Add(newItem);
            }

            LoadItemsInListView();
        }

        /// <summary>
        /// Ignored while a rebuild is running; otherwise a tick includes the type and an untick
        /// excludes it.
        /// </summary>
        private void lvItems_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (this.loading)
            {
                return;
            }

            var item = e.Item.Tag as Item;
            if (item == null)
            {
                return;
            }

            if (e.Item.Checked)
            {
                Include(item.TypeId);
            }
            else
            {
                Exclude(item.TypeId);
            }
        }

        /// <summary>
        /// Up and Down in the search box move the list's selection instead of the caret; other keys
        /// pass through. DoEvents handles pending messages before moving, and Handled keeps the box
        /// from acting on the key.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Down && e.KeyCode != Keys.Up)
            {
                return;
            }

            Application.DoEvents();

            if (e.KeyCode == Keys.Down)
            {
                this.lvItems.SelectNextItem();
            }
            else if (e.KeyCode == Keys.Up)
            {
                this.lvItems.SelectPreviousItem();
            }

            e.Handled = true;
        }

        /// <summary>
        /// Each keystroke rebuilds the list with the new filter.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadItemsInListView();
        }

        /// <summary>
        /// The Tag holds the category that SelectCategory reads back.
        /// </summary>
        private void RegisterButton(Button button, ConnectionCategory category)
        {
            button.Tag = category;
            buttons.Add(button);
        }

        /// <summary>
        /// Ignores senders that are not buttons; a button whose Tag is not a ConnectionCategory
        /// makes the cast throw.
        /// </summary>
        private void SelectCategory(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button == null)
            {
                return;
            }

            this.currentConnectionCategory = (ConnectionCategory)button.Tag;

            foreach (var b in this.buttons)
            {
                b.Font = FontManager.DefaultFont;
            }

            SelectCategoryTypeButton(button);

            LoadItemsInListView();
        }
    }
}
