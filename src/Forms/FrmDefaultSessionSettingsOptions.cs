/*
 * Shows every non-System connection type as a tile with its large icon and a status column that
 * says whether a default type template exists, and lets the user edit or reset that template. The
 * Shown handler builds the items list once, pairing each descriptor with a template connection
 * from TemplateManager and an icon slot. LoadItemsInListView rebuilds the visible rows from that
 * list whenever the category, the search text or a template changes, and keeps the previous
 * selection when it is still shown. SetControlStates runs after each rebuild and each selection
 * change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{

    public partial class FrmDefaultSessionSettingsOptions : FrmBorder
    {
        /// <summary>
        /// Pairs one connection type descriptor with the connection created for it. Each list view
        /// row holds its Item in Tag, which is how CurrentItem and CurrentConnection find it again.
        /// </summary>
        public class Item
        {
            public Item(ConnectionTypeDescriptor descriptor, Connection connection)
            {
                this.ConnectionType = descriptor.ConnectionType;
                this.ConnectionSubType = descriptor.SubType;
                this.ConnectionCategory = descriptor.ConnectionCategory;
                this.Name = descriptor.Name;
                this.Connection = connection;
                this.DefaultTemplateTypeId = descriptor.TypeID;
            }
            public Connection Connection { get; set; }
            public ConnectionCategory ConnectionCategory { get; set; }
            public string ConnectionSubType { get; set; }
            public ConnectionType ConnectionType { get; set; }
            public string DefaultTemplateTypeId { get; private set; }
            /// <summary>
            /// Position in imageList of this descriptor's large image; the Shown handler assigns
            /// it.
            /// </summary>
            public int ImageIndex { get; set; }
            public string[] Keywords { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Starts as RemoteConnection, and DoInitializeComponent selects the matching button so the
        /// two agree.
        /// </summary>
        private ConnectionCategory currentConnectionCategory = ConnectionCategory.RemoteConnection;
        /// <summary>
        /// Filled by RegisterButton; SelectCategory resets the font of every button in it.
        /// </summary>
        private readonly List<Button> buttons = new List<Button>();
        /// <summary>
        /// Filled once when the form is shown; later rebuilds filter this list and do not query
        /// descriptors again.
        /// </summary>
        private readonly List<Item> items = new List<Item>();
        
        /// <summary>
        /// Null when no row is selected or the first selected row's Tag is not an Item, such as the
        /// designer's sample row.
        /// </summary>
        public Connection CurrentConnection
        {
            get 
            {
                if (lvItems.SelectedItems.Count == 0)
                    return null;
                var item = lvItems.SelectedItems[0].Tag as Item;
                if (item == null)
                    return null;
                return item.Connection;
            }
        }

        public Item CurrentItem
        {
            get
            {
                if (lvItems.SelectedItems.Count == 0)
                    return null;
                var item = lvItems.SelectedItems[0].Tag as Item;
                return item;
            }
        }

        protected override void CustomTranslate()
        {
            base.CustomTranslate();

            txtSearch.CueBannerText = UIResources.txtFilterCueBanner;
        }
        
        /// <summary>
        /// Every button must be tagged before SelectCategory runs, because it unboxes button.Tag as
        /// a ConnectionCategory. The items list is still empty at this point, so the first rebuild
        /// clears the designer sample row and disables both toolbar buttons.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            RegisterButton(butOtherConnections, ConnectionCategory.Other);
            RegisterButton(butCloudExplorerConnections, ConnectionCategory.CloudExplorer);
            RegisterButton(butVirtualizationConnections, ConnectionCategory.Virtualization);
            RegisterButton(butRemoteConnections, ConnectionCategory.RemoteConnection);

            SelectCategory(butRemoteConnections, EventArgs.Empty);
            UIManager.ApplyStyle(toolStrip);
        }
        
        /// <summary>
        /// Empty when a default template exists; otherwise lblNoDefault is wrapped in square
        /// brackets.
        /// </summary>
        private static string GetTemplateStatusText(Item item)
        {
            return TemplateManager.HasDefaultTypeTemplate(item.DefaultTemplateTypeId)
                       ? string.Empty
                       : "[" + UIResources.lblNoDefault + "]";
        }

        /// <summary>
        /// The Enabled check matters for the double-click path, which does not go through the
        /// toolbar button. The list reloads only when the editor reports a change.
        /// </summary>
        private void EditDefaultTypeTemplate()
        {
            if (CurrentItem == null)
                return;

            if (!butEditDefaultTemplate.Enabled)
                return;

            if (!TemplateManager.EditDefaultTypeTemplate(CurrentItem.DefaultTemplateTypeId))
                return;

            LoadItemsInListView();
        }

        /// <summary>
        /// Images are cleared first so that each ImageIndex matches the order of the Add calls.
        /// Sort uses the descriptors' own comparison and Reverse makes the order descending, but
        /// the list view itself sorts the shown rows ascending by text.
        /// </summary>
        private void FrmAddConnection_Shown(object sender, EventArgs e)
        {
            imageList.Images.Clear();

            var descriptors = ConnectionTypeManager.Descriptors;
            Array.Sort(descriptors);
            Array.Reverse(descriptors);

            foreach (ConnectionTypeDescriptor descriptor in descriptors)
            {
                if (descriptor.ConnectionCategory == ConnectionCategory.System)
                    continue;

                // Images.Count is read before the Add, so the first descriptor gets index 0, the
                // second gets 1, and so on.
                var item = new Item(descriptor, TemplateManager.CreateDefaultTypeTemplate(descriptor.TypeID, true, string.Empty, false)) { ImageIndex = imageList.Images.Count };
                imageList.Images.Add(descriptor.DefaultLargeImage);
                this.items.Add(item);
            }

            LoadItemsInListView();
        }

        /// <summary>
        /// Matches a case-insensitive substring of Name only. For example, the search "DESK"
        /// includes a name containing "desk", and an empty box includes every item.
        /// </summary>
        private bool IsIncluded(Item item)
        {
            if (string.IsNullOrEmpty(txtSearch.Text))
                return true;

            return item.Name.ToLowerInvariant().Contains(txtSearch.Text.ToLowerInvariant());
        }

        private void LoadItemInListView(Item item)
        {
            // The subitem fills colStatus.
            var listViewItem = new ListViewItem(item.Name) {ImageIndex = item.ImageIndex, Tag = item};

            var subItem = new ListViewItem.ListViewSubItem(listViewItem, GetTemplateStatusText(item));
            listViewItem.SubItems.Add(subItem);

            lvItems.Items.Add(listViewItem);
        }

        private void LoadItemsInListView()
        {
            lvItems.BeginUpdate();
            try
            {
                // Read before Clear, because clearing the rows drops the selection.
                var previousSelectedItem = CurrentItem;

                lvItems.Items.Clear();
                foreach (Item item in this.items)
                {
                    if (item.ConnectionCategory != currentConnectionCategory)
                        continue;
                    // Document items are never shown, even when Document is the current category.
                    if (item.ConnectionCategory == ConnectionCategory.Document)
                        continue;

                    if (!IsIncluded(item))
                        continue;

                    LoadItemInListView(item);
                }


                // Reselects the same Item object by reference when it survived the filter, and
                // otherwise the first row. When no row matches, nothing is selected and
                // SetControlStates disables both buttons.
                if (lvItems.Items.Count > 0)
                {
                    if (previousSelectedItem == null)
                    {
                        lvItems.Items[0].Selected = true;
                    }
                    else
                    {
                        foreach (ListViewItem listViewItem in lvItems.Items)
                        {
                            if (listViewItem.Tag != previousSelectedItem)
                                continue;

                            listViewItem.Selected = true;
                            break;
                        }

                        if (lvItems.SelectedItems.Count == 0)
                            lvItems.Items[0].Selected = true;
                    }
                }

                SetControlStates();
            }
            finally { lvItems.EndUpdate(); }

            GuiHelper.SetExplorerTheme(lvItems);
        }
        
        private void RegisterButton(Button button, ConnectionCategory category)
        {
            button.Tag = category;
            buttons.Add(button);
        }

        /// <summary>
        /// The category comes from the Tag set by RegisterButton. All fonts are reset before the
        /// clicked button is passed on, and then the list is rebuilt for the new category.
        /// </summary>
        private void SelectCategory(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button == null)
                return;

            currentConnectionCategory = (ConnectionCategory)button.Tag;

            foreach (var tempButton in buttons)
                tempButton.Font = FontManager.DefaultFont;

            SelectCategoryTypeButton(button);

            LoadItemsInListView();
        }

        private void SetControlStates()
        {
            butEditDefaultTemplate.Enabled = CurrentItem != null;
            // Reset is offered only when a default template exists for the selected item.
            butResetToDefault.Enabled = CurrentItem != null && TemplateManager.HasDefaultTypeTemplate(CurrentItem.DefaultTemplateTypeId);
        }

        private void butEditDefaultTemplate_Click(object sender, EventArgs e)
        {
            EditDefaultTypeTemplate();
        }

        private void butResetToDefault_Click(object sender, EventArgs e)
        {
            if (CurrentItem == null)
                return;

            // The reload refreshes the status text and the button states after the reset.
            TemplateManager.ResetDefaultTypeTemplate(CurrentItem.DefaultTemplateTypeId);

            LoadItemsInListView();
        }

        private void lvItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            EditDefaultTypeTemplate();
        }

        private void lvItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// Up and Down in the search box move the list view selection, so the user can filter and
        /// pick without leaving the box. Setting Handled keeps the text box from acting on the key.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Down && e.KeyCode != Keys.Up)
                return;

            Application.DoEvents();

            if (e.KeyCode == Keys.Down)
            {
                WinFormsUtils.SelectNextItem(lvItems);
            }
            else if (e.KeyCode == Keys.Up)
            {
                WinFormsUtils.SelectPreviousItem(lvItems);
            }

            e.Handled = true;
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadItemsInListView();
        }
    }
}
