/*
 * Factory helpers that turn menu items, dock panels and menu trees into ribbon items. Each helper
 * creates the item through a static Create* method, so its Id is derived from the name, copies
 * caption and images from the source, stores the source in Tag, wires the shared click handler and
 * registers the item with RibbonControl.Items so SetControlStates and SetShortcuts can find it.
 * Drop-down helpers translate a ToolStripItem list with AddBarSubItems, and gallery helpers fill a
 * GalleryDropDown and an optional in-ribbon gallery with items tracked for per-refresh state sync.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors.Repository;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using DevExpress.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    public partial class RibbonControlDecorator
    {
        /// <summary>
        /// Basic menu-bound button. page may be null, as AddBarSubItems passes for popup children;
        /// the item is then only registered with the ribbon and the caller adds its link.
        /// </summary>
        protected BarButtonItem AddBarButtonItem(RibbonPageGroup page, ToolStripAdvancedMenuItem item, RibbonItemStyles ribbonItemStyles = RibbonItemStyles.SmallWithText)
        {
            var barButton = CreateBarButtonItem(item.Name, false);
            barButton.Caption = item.TextRibbon;
            barButton.Glyph = item.RibbonSmallImage;
            barButton.LargeGlyph = item.RibbonLargeImage;
            barButton.Tag = item;
            barButton.RibbonStyle = ribbonItemStyles;
            barButton.ItemClick += ButtonOnItemClick;

            if (page != null)
            {
                page.ItemLinks.Add(barButton);
            }
            RibbonControl.Items.Add(barButton);

            return barButton;
        }

        /// <summary>
        /// Button with a drop-down arrow whose PopupMenu is built from dropDownItems; clicking the
        /// button's main part still runs item. page must not be null here.
        /// </summary>
        protected BarButtonItem AddBarButtonItemDropDown(RibbonPageGroup page, ToolStripAdvancedMenuItem item, IEnumerable<ToolStripItem> dropDownItems, RibbonItemStyles ribbonItemStyles = RibbonItemStyles.SmallWithText)
        {
            var barButton = CreateBarButtonItem(item.Name, false);
            barButton.Caption = item.TextRibbon;
            barButton.Glyph = item.RibbonSmallImage;
            barButton.LargeGlyph = item.RibbonLargeImage;
            barButton.Tag = item;
            barButton.RibbonStyle = ribbonItemStyles;
            barButton.ButtonStyle = BarButtonStyle.DropDown;
            barButton.ItemClick += ButtonOnItemClick;
            PopupMenu popup = new PopupMenu();
            barButton.DropDownControl = popup;
            this.AddBarSubItems(dropDownItems, popup.ItemLinks);
            page.ItemLinks.Add(barButton);
            RibbonControl.Items.Add(barButton);

            return barButton;
        }

        /// <summary>
        /// Menu-bound check item, always visible at creation and kept in barCheckItems. With
        /// defaultClick false no click handler is attached and the caller wires its own, as the
        /// View and Window tabs do with PaneItemCheckChanged and chkHeaderItemClick.
        /// </summary>
        protected BarCheckItem AddBarCheckItem(RibbonPageGroup page, ToolStripAdvancedMenuItem item, bool defaultClick, RibbonItemStyles ribbonItemStyles = RibbonItemStyles.SmallWithText)
        {
            var barCheckBox = CreateBarCheckItem(item.Name, false);
            barCheckBox.Caption = item.TextRibbon;
            barCheckBox.Glyph = item.RibbonSmallImage;
            barCheckBox.LargeGlyph = item.RibbonLargeImage;
            barCheckBox.Tag = item;
            barCheckBox.RibbonStyle = ribbonItemStyles;
            barCheckBox.Visibility = BarItemVisibility.Always;

            if (defaultClick)
            {
                barCheckBox.ItemClick += ButtonOnItemClick;
            }

            page.ItemLinks.Add(barCheckBox);
            RibbonControl.Items.Add(barCheckBox);
            barCheckItems.Add(barCheckBox);

            return barCheckBox;
        }

        /// <summary>
        /// Check item that shows or hides a dock panel. Caption is the panel's Text, and images not
        /// passed in fall back to the docking decorator's images for that panel. State flows both
        /// ways: CheckedChanged runs PaneItemCheckChanged to update the panel, and
        /// SetControlStatesViewTabPage sets Checked from the panel through barCheckItems.
        /// </summary>
        protected BarCheckItem AddBarCheckItem(RibbonPageGroup page, DockPanel item, RibbonItemStyles ribbonItemStyles = RibbonItemStyles.SmallWithText, Image imageSmall = null, Image imageLarge = null)
        {
            var barCheckBox = CreateBarCheckItem(item.Name, false);
            barCheckBox.Caption = item.Text;
            if (imageSmall == null)
            {
                barCheckBox.Glyph = DecoratorManager.DockingControlDecorator.GetSmallImage(item);
            }
            else
            {
                barCheckBox.Glyph = imageSmall;
            }

            if (imageLarge == null)
            {
                barCheckBox.LargeGlyph = DecoratorManager.DockingControlDecorator.GetLargeImage(item);
            }
            else
            {
                barCheckBox.LargeGlyph = imageLarge;
            }
            barCheckBox.Tag = item;
            barCheckBox.RibbonStyle = ribbonItemStyles;

            barCheckBox.CheckedChanged += new ItemClickEventHandler(PaneItemCheckChanged);

            page.ItemLinks.Add(barCheckBox);
            RibbonControl.Items.Add(barCheckBox);
            barCheckItems.Add(barCheckBox);

            return barCheckBox;
        }

        /// <summary>
        /// MDI window list bound to a menu; unlike the other helpers it sets Id itself and takes
        /// its caption from Text rather than TextRibbon.
        /// </summary>
        protected BarMdiChildrenListItem AddBarMdiChildrenListItem(RibbonPageGroup page, ToolStripAdvancedMenuItem item, RibbonItemStyles ribbonItemStyles = RibbonItemStyles.SmallWithText)
        {
            var barMdiChildrenListItem = new BarMdiChildrenListItem();
            barMdiChildrenListItem.Id = GetID(item.Name);
            barMdiChildrenListItem.Caption = item.Text;
            barMdiChildrenListItem.Glyph = item.RibbonSmallImage;
            barMdiChildrenListItem.LargeGlyph = item.RibbonLargeImage;
            barMdiChildrenListItem.Tag = item;
            barMdiChildrenListItem.RibbonStyle = ribbonItemStyles;
            barMdiChildrenListItem.ItemClick += ButtonOnItemClick;

            page.ItemLinks.Add(barMdiChildrenListItem);
            RibbonControl.Items.Add(barMdiChildrenListItem);

            return barMdiChildrenListItem;
        }

        /// <summary>
        /// Sub item whose click runs the menu; its children are added by the caller. page may be
        /// null.
        /// </summary>
        protected BarSubItem AddBarSubItem(RibbonPageGroup page, ToolStripAdvancedMenuItem item, RibbonItemStyles ribbonItemStyles = RibbonItemStyles.SmallWithText)
        {
            var barSubItem = CreateBarSubItem(item.Name, false);
            barSubItem.Caption = item.TextRibbon;
            barSubItem.Glyph = item.RibbonSmallImage;
            barSubItem.LargeGlyph = item.RibbonLargeImage;
            barSubItem.Tag = item;
            barSubItem.RibbonStyle = ribbonItemStyles;
            barSubItem.ItemClick += ButtonOnItemClick;

            if (page != null)
            {
                page.ItemLinks.Add(barSubItem);
            }
            RibbonControl.Items.Add(barSubItem);

            return barSubItem;
        }

        /// <summary>
        /// Sub item whose children are built from dropDownItems; no ItemClick handler is attached
        /// to it, so only its children run commands.
        /// </summary>
        protected BarSubItem AddBarSubItemDropDown(RibbonPageGroup page, ToolStripAdvancedMenuItem item, IEnumerable<ToolStripItem> dropDownItems, RibbonItemStyles ribbonItemStyles = RibbonItemStyles.SmallWithText)
        {
            var barSubItem = CreateBarSubItem(item.Name, false);
            barSubItem.Caption = item.TextRibbon;
            barSubItem.Glyph = item.RibbonSmallImage;
            barSubItem.LargeGlyph = item.RibbonLargeImage;
            barSubItem.Tag = item;
            barSubItem.RibbonStyle = ribbonItemStyles;

            AddBarSubItems(dropDownItems, barSubItem.ItemLinks);
            page.ItemLinks.Add(barSubItem);
            RibbonControl.Items.Add(barSubItem);
            return barSubItem;
        }
                
        /// <summary>
        /// Attaches a gallery drop-down to a button and switches it to drop-down style; the null
        /// gallery bar item selects the overload below and makes AddGalleryItem fill the drop-down
        /// only.
        /// </summary>
        protected void AddGalleryDropDown(BarButtonItem barButtonItem, IEnumerable<ToolStripItem> dropDownItems, int colCount, int rowCount, int imageSize)
        {
            var galleryDropDown = AddGalleryDropDown((RibbonGalleryBarItem)null, dropDownItems, colCount, rowCount, imageSize);
            barButtonItem.DropDownControl = galleryDropDown;
            barButtonItem.ButtonStyle = BarButtonStyle.DropDown;
        }

        /// <summary>
        /// Builds a drop-down gallery with a single group, square images of imageSize pixels and
        /// colCount by rowCount cells, filled from the ToolStripAdvancedMenuItem entries of
        /// dropDownItems; other entries are skipped. The drop-down is recorded in galleryDropDowns
        /// for SetControlStates.
        /// </summary>
        protected GalleryDropDown AddGalleryDropDown(RibbonGalleryBarItem galleryBarItem, IEnumerable<ToolStripItem> dropDownItems, int colCount, int rowCount, int imageSize)
        {
            var galleryDropDown = new GalleryDropDown();
            var galleryItemGroup = new GalleryItemGroup();
            galleryDropDown.Gallery.Groups.AddRange(new GalleryItemGroup[] { galleryItemGroup });
            // Removing the handler before adding it keeps exactly one subscription.
            galleryDropDown.Gallery.ItemClick -= GalleryOnItemClick;
            galleryDropDown.Gallery.ItemClick += GalleryOnItemClick;
            galleryDropDown.Gallery.ImageSize = new Size(imageSize, imageSize);
            galleryDropDown.Gallery.ColumnCount = colCount;
            galleryDropDown.Gallery.RowCount = rowCount;
            galleryDropDown.Gallery.SizeMode = GallerySizeMode.Both;
            galleryDropDown.Gallery.ShowItemText = true;
            galleryDropDown.Ribbon = RibbonControl;

            // BeginUpdate and EndUpdate batch the additions into one layout update.
            galleryDropDown.BeginUpdate();
            foreach (var drop in dropDownItems)
            {
                var menu = drop as ToolStripAdvancedMenuItem;
                if (menu != null)
                {
                    AddGalleryItem(galleryBarItem, galleryDropDown, menu);
                }
            }
            galleryDropDown.EndUpdate();
            this.galleryDropDowns.Add(galleryDropDown);
            return galleryDropDown;
        }

        /// <summary>
        /// Standalone popup built from a ToolStripItem list and tied to this ribbon.
        /// </summary>
        protected PopupMenu AddPopupMenu(IEnumerable<ToolStripItem> dropDownItems)
        {
            PopupMenu popup = new PopupMenu();
            popup.Ribbon = RibbonControl;
            this.AddBarSubItems(dropDownItems, popup.ItemLinks);
            return popup;
        }

        /// <summary>
        /// In-ribbon gallery with 16-pixel images and no text in barColCount columns, plus a
        /// 32-pixel drop-down of colCount by rowCount cells. Example: ButView passes 4, 1, 5,
        /// giving four columns in the ribbon and a one-column, five-row drop-down. Its single
        /// empty-caption group must exist before AddGalleryDropDown runs, because AddGalleryItem
        /// writes to Groups[0] of both galleries.
        /// </summary>
        protected RibbonGalleryBarItem AddRibbonGalleryBarItem(RibbonPageGroup page, ToolStripAdvancedMenuItem item, IEnumerable<ToolStripItem> dropDownItems, int barColCount, int colCount, int rowCount)
        {
            var galleryBarItem = CreateGalleryBarItem(item.Name, false);
            galleryBarItem.Caption = item.TextRibbon;
            galleryBarItem.Tag = item;
            galleryBarItem.Gallery.ImageSize = new Size(16, 16);
            galleryBarItem.Gallery.ShowItemText = false;
            galleryBarItem.Gallery.ColumnCount = barColCount;
            galleryBarItem.Gallery.ItemClick -= GalleryOnItemClick;
            galleryBarItem.Gallery.ItemClick += GalleryOnItemClick;
            galleryBarItem.ItemClick -= GalleryBarItemOnItemClick;
            galleryBarItem.ItemClick += GalleryBarItemOnItemClick;

            GalleryItemGroup galleryItemGroup = new GalleryItemGroup();
            galleryItemGroup.Caption = string.Empty;
            galleryBarItem.Gallery.Groups.Add(galleryItemGroup);
            galleryBarItems.Add(galleryBarItem);

            GalleryDropDown galleryDropDown = AddGalleryDropDown(galleryBarItem, dropDownItems, colCount, rowCount, 32);
            galleryBarItem.GalleryDropDown = galleryDropDown;

            page.ItemLinks.Add(galleryBarItem);
            RibbonControl.Items.Add(galleryBarItem);
            
            return galleryBarItem;
        }

        /// <summary>
        /// Creates a page whose Text is GetTranslation of its name, adds the groups in argument
        /// order and attaches the page to the ribbon.
        /// </summary>
        private RibbonPage AddRibbonPage(string name, params RibbonPageGroup[] ribbonPageGroups)
        {
            var page = new RibbonPage();
            page.Name = name;
            page.Text = GetTranslation(page.Name);
            page.Groups.AddRange(ribbonPageGroups);
            RibbonControl.Pages.Add(page);

            return page;
        }

        /// <summary>
        /// Empty page; groups are attached later, as GetRefactoringPageGroup does.
        /// </summary>
        private RibbonPage AddRibbonPage(string name)
        {
            var page = new RibbonPage();
            page.Name = name;
            page.Text = GetTranslation(page.Name);
            RibbonControl.Pages.Add(page);

            return page;
        }

        /// <summary>
        /// Creates a group without attaching it: the caller must pass it to AddRibbonPage or add it
        /// to a page's Groups, or it never appears. Caption buttons are off and image may be null.
        /// </summary>
        protected RibbonPageGroup AddRibbonPageGroup(string name, Image image = null)
        {
            var pageGroup = new RibbonPageGroup();
            pageGroup.Name = name;
            pageGroup.Text = GetTranslation(pageGroup.Name);
            pageGroup.ShowCaptionButton = false;
            pageGroup.Glyph = image;

            return pageGroup;
        }        

        protected void SetRibbonImages(BarCheckItem item, Image smallImage, Image largeImage)
        {
            item.Glyph = smallImage;
            item.LargeGlyph = largeImage;
        }

        #region le fun
        /// <summary>
        /// Adds one menu item to the drop-down's first group with TextRibbon as caption, using the
        /// large image when there is one and the small image otherwise. When a bar gallery is
        /// given, a second item goes into its first group with the small image, the menu's Text as
        /// caption and a super tooltip. Both items keep the menu in Tag for clicks and state sync;
        /// a null menu item adds nothing.
        /// </summary>
        private static void AddGalleryItem(RibbonGalleryBarItem galleryBarItem, GalleryDropDown galleryDropDown, ToolStripAdvancedMenuItem menuItem)
        {
            if (menuItem == null)
            {
                return;

            }

            var galleryItem = new GalleryItem();
            galleryItem.Caption = menuItem.TextRibbon;
            galleryItem.Tag = menuItem;
            if (menuItem.RibbonLargeImage == null)
            {
                galleryItem.Image = menuItem.RibbonSmallImage;
            }
            else
            {
                galleryItem.Image = menuItem.RibbonLargeImage;
            }
            galleryDropDown.Gallery.Groups[0].Items.Add(galleryItem);

            if (galleryBarItem != null)
            {
                var galleryBarItemButton = new GalleryItem();
                galleryBarItemButton.Caption = menuItem.Text;

                var superToolTip = GuiHelper.CreateSuperToolTip(string.Empty, menuItem.Text, menuItem.RibbonLargeImage);
                galleryBarItemButton.SuperTip = superToolTip;
                galleryBarItemButton.Tag = menuItem;
                galleryBarItemButton.Image = menuItem.RibbonSmallImage;
                galleryBarItem.Gallery.Groups[0].Items.Add(galleryBarItemButton);
            }
        }

        /// <summary>
        /// Shows a gallery item only when its menu is both enabled and visible, so disabled
        /// commands disappear from galleries rather than being greyed out. Visible is written only
        /// on a change; items without a menu Tag are untouched.
        /// </summary>
        private static void SetControlStateTag(GalleryItem item)
        {
            var menu = item.Tag as ToolStripMenuItem;

            if (menu != null)
            {
                var isVisible = menu.Enabled && menu.GetIsVisibleInternal();

                if (item.Visible != isVisible)
                {
                    item.Visible = isVisible;
                }
            }
        }

        /// <summary>
        /// Translates a ToolStripItem list into bar item links, recursing into submenus. Dynamic
        /// menu items are skipped; leaf items become buttons and items with children become sub
        /// items whose children are translated in turn. Any entry that is not a
        /// ToolStripAdvancedMenuItem, such as a separator, only marks that the next link begins a
        /// group. Example: A, separator, separator, B gives links A and B with BeginGroup on B; a
        /// trailing separator has no effect.
        /// </summary>
        private void AddBarSubItems(IEnumerable<ToolStripItem> dropDownItems, BarItemLinkCollection barItemLinkCollection)
        {
            var newGroup = false;

            foreach (var drop in dropDownItems)
            {
                var toolStripAdvancedMenuItem = drop as ToolStripAdvancedMenuItem;
                if (toolStripAdvancedMenuItem != null)
                {
                    if (toolStripAdvancedMenuItem.IsDynamic)
                    {
                        // A skipped dynamic item does not clear newGroup, so a pending group break
                        // passes to the next link that is added.
                        continue;
                    }

                    if (toolStripAdvancedMenuItem.DropDownItems.Count == 0)
                    {
                        var barButtonItem = AddBarButtonItem(null, toolStripAdvancedMenuItem);
                        var link = barItemLinkCollection.Add(barButtonItem);
                        if (newGroup)
                        {
                            link.BeginGroup = true;
                            newGroup = false;
                        }
                    }
                    else
                    {
                        var barSubItem = AddBarSubItem(null, toolStripAdvancedMenuItem);
                        var link = barItemLinkCollection.Add(barSubItem);
                        if (newGroup)
                        {
                            link.BeginGroup = true;
                            newGroup = false;
                        }
                        AddBarSubItems(ToArray(toolStripAdvancedMenuItem.DropDownItems), barSubItem.ItemLinks);
                    }
                }
                else
                {
                    newGroup = true;
                }
            }
        }

        /// <summary>
        /// Copies the ToolStripItem entries of a collection into a new array, so the caller
        /// iterates a snapshot rather than the live collection.
        /// </summary>
        private IEnumerable<ToolStripItem> ToArray(ToolStripItemCollection dropDownItems)
        {
            var items = new List<ToolStripItem>();

            foreach (var obj in dropDownItems)
            {
                var item = obj as ToolStripItem;
                if (item != null)
                {
                    items.Add(item);
                }
            }

            return items.ToArray();
        }
        #endregion
    }
}
