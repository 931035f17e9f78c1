// Stand-in for the DevExpress library: the ribbon (pages, groups, quick access toolbar, status bar, galleries and backstage view) as Windows Forms tool strips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    using DevExpress.XtraBars.Ribbon.Gallery;

    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public enum RibbonControlColorScheme { Default, Blue, Yellow, Green, Orange, Red, Purple, DarkBlue }

    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, TabletOffice }

    public enum RibbonVisibility { Auto, Visible, Hidden }

    public enum GallerySizeMode { None, Vertical, Both }

    public class RibbonOptionsTouch
    {
        public DefaultBoolean TouchUI { get; set; } = DefaultBoolean.Default;
    }

    /// <summary>A ribbon shown as a strip of page headers above a tool strip holding the selected page's groups.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly ToolStrip quickStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly ToolStrip headerStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly ToolStrip pageStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, ImageScalingSize = new Size(32, 32) };
        private RibbonPage selectedPage;
        private bool minimized;
        private bool rebuildPending;
        private int updating;
        private RibbonQuickAccessToolbarLocation toolbarLocation;
        private RibbonViewInfo viewInfo;

        public RibbonControl()
        {
            this.Items = new RibbonBarItems(this);
            this.Pages = new RibbonPageCollection(this.Rebuild);
            this.PageCategories = new RibbonPageCategoryCollection(this);
            this.Toolbar = new RibbonQuickAccessToolbar(this);
            this.PageHeaderItemLinks = new BarItemLinkCollection(this.Rebuild);
            this.RepositoryItems = new List<RepositoryItem>();
            this.ExpandCollapseItem = new BarButtonItem { Caption = "^", Name = "ExpandCollapseItem" };
            this.ExpandCollapseItem.ItemClick += (s, e) => this.Minimized = !this.Minimized;
            this.Manager = new BarManager();
            this.OptionsTouch = new RibbonOptionsTouch();
            this.Dock = DockStyle.Top;
            this.Controls.Add(this.pageStrip);
            this.Controls.Add(this.headerStrip);
            this.Controls.Add(this.quickStrip);
        }

        public event EventHandler SelectedPageChanged;
        public event EventHandler MinimizedChanged;

        public RibbonBarItems Items { get; }
        public RibbonPageCollection Pages { get; }
        public RibbonPageCategoryCollection PageCategories { get; }
        public RibbonQuickAccessToolbar Toolbar { get; }
        public BarItemLinkCollection PageHeaderItemLinks { get; }
        public List<RepositoryItem> RepositoryItems { get; }
        public BarButtonItem ExpandCollapseItem { get; }
        public BarManager Manager { get; }
        public RibbonOptionsTouch OptionsTouch { get; }
        public object ApplicationButtonDropDownControl { get; set; }
        public string ApplicationCaption { get; set; }
        public string ApplicationDocumentCaption { get; set; }
        /// <summary>
        /// This property and the plain properties after it (colour scheme, style, image lists, key
        /// tips and the like) are only stored and change nothing this stub draws. In DevExpress
        /// they change the ribbon's look and behaviour, for instance key tips appearing when Alt is
        /// pressed.
        /// </summary>
        public bool AllowKeyTips { get; set; } = true;
        public bool AutoSizeItems { get; set; }
        public RibbonControlColorScheme ColorScheme { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public bool ShowCategoryInCaption { get; set; } = true;
        public bool ShowToolbarCustomizeItem { get; set; } = true;
        public RibbonStatusBar StatusBar { get; set; }
        public bool TransparentEditors { get; set; }

        public string ApplicationButtonText
        {
            get { return this.applicationButtonText; }
            set { this.applicationButtonText = value; this.Rebuild(); }
        }

        private string applicationButtonText = "File";

        public RibbonQuickAccessToolbarLocation ToolbarLocation
        {
            get { return this.toolbarLocation; }
            set { this.toolbarLocation = value; this.Rebuild(); }
        }

        public RibbonPage SelectedPage
        {
            get { return this.selectedPage; }
            set
            {
                if (this.selectedPage == value)
                    return;
                this.selectedPage = value;
                this.Rebuild();
                this.SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Minimized
        {
            get { return this.minimized; }
            set
            {
                if (this.minimized == value)
                    return;
                this.minimized = value;
                this.Rebuild();
                this.MinimizedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public RibbonViewInfo ViewInfo => this.viewInfo ?? (this.viewInfo = this.CreateViewInfo());

        public void BeginInit()
        {
            this.updating++;
        }

        public void EndInit()
        {
            this.updating--;
            this.Rebuild();
        }

        public void ShowApplicationButtonContentControl()
        {
            (this.ApplicationButtonDropDownControl as BackstageViewControl)?.ShowBackstage();
        }

        public void HideApplicationButtonContentControl()
        {
            (this.ApplicationButtonDropDownControl as BackstageViewControl)?.HideBackstage();
        }

        protected virtual RibbonViewInfo CreateViewInfo()
        {
            return new RibbonViewInfo(this);
        }

        /// <summary>Switches the form between full screen and its normal state.</summary>
        protected void OnFullScreenModeChangeCore()
        {
            var form = this.FindForm();
            if (form == null)
                return;
            bool full = form.FormBorderStyle != FormBorderStyle.None;
            form.FormBorderStyle = full ? FormBorderStyle.None : FormBorderStyle.Sizable;
            form.WindowState = full ? FormWindowState.Maximized : FormWindowState.Normal;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.Manager.Form = this.FindForm();
            if (this.shortcutFilter == null)
            {
                this.shortcutFilter = new ShortcutFilter(this);
                Application.AddMessageFilter(this.shortcutFilter);
            }

            this.DoRebuild();
        }

        protected override void Dispose(bool disposing)
        {
            if (this.shortcutFilter != null)
                Application.RemoveMessageFilter(this.shortcutFilter);
            base.Dispose(disposing);
        }

        /// <summary>Clicks the shown, enabled item whose shortcut is pressed while the ribbon's form is active.</summary>
        private bool ProcessShortcut(Keys keyData)
        {
            var form = this.FindForm();
            var active = Form.ActiveForm;
            if (form == null || (active != form && active?.MdiParent != form))
                return false;
            // Only single-key shortcuts match, so an item whose shortcut has a second key never
            // fires here. DevExpress supports two-key shortcuts.
            var item = this.Items.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.SecondKey == Keys.None && i.ItemShortcut.Key == keyData && i.Enabled && i.IsShown);
            if (item == null)
                return false;
            item.PerformClick();
            return true;
        }

        private ShortcutFilter shortcutFilter;

        private sealed class ShortcutFilter : IMessageFilter
        {
            private readonly RibbonControl ribbon;

            public ShortcutFilter(RibbonControl ribbon)
            {
                this.ribbon = ribbon;
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x100 && m.Msg != 0x104)
                    return false;
                var key = (Keys)(m.WParam.ToInt64() & 0xFFFF);
                if (key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu)
                    return false;
                return this.ribbon.ProcessShortcut(key | Control.ModifierKeys);
            }
        }

        /// <summary>Rebuilds the strips once the current batch of changes is over.</summary>
        internal void Rebuild()
        {
            if (this.rebuildPending || this.updating > 0 || !this.IsHandleCreated)
                return;
            this.rebuildPending = true;
            this.BeginInvoke(new Action(this.DoRebuild));
        }

        private void DoRebuild()
        {
            this.rebuildPending = false;
            if (this.selectedPage == null || !this.IsPageShown(this.selectedPage))
                this.selectedPage = this.Pages.FirstOrDefault(this.IsPageShown);

            Clear(this.quickStrip);
            Clear(this.headerStrip);
            Clear(this.pageStrip);

            this.quickStrip.Visible = this.toolbarLocation != RibbonQuickAccessToolbarLocation.Hidden && this.Toolbar.ItemLinks.Count > 0;
            this.Toolbar.ItemLinks.Fill(this.quickStrip.Items, false, false);

            if (this.ApplicationButtonDropDownControl != null)
            {
                var appButton = new ToolStripButton(this.applicationButtonText) { Font = new Font(this.Font, FontStyle.Bold) };
                appButton.Click += (s, e) => this.ShowApplicationButtonContentControl();
                this.headerStrip.Items.Add(appButton);
            }

            // Only pages in Pages get headers, so a page added just to a category's Pages never
            // appears here. DevExpress shows such pages as contextual tabs under a coloured
            // category header.
            foreach (var page in this.Pages.Where(this.IsPageShown))
            {
                var target = page;
                var header = new ToolStripButton(page.Text) { Checked = page == this.selectedPage && !this.minimized };
                header.Click += (s, e) =>
                {
                    if (this.minimized)
                        this.Minimized = false;
                    this.SelectedPage = target;
                };
                this.headerStrip.Items.Add(header);
            }

            this.PageHeaderItemLinks.Fill(this.headerStrip.Items, false, false);
            foreach (ToolStripItem item in this.headerStrip.Items.Cast<ToolStripItem>().Where(i => (i.Tag as XtraBars.ViewTag) != null))
                item.Alignment = ToolStripItemAlignment.Right;

            this.pageStrip.Visible = !this.minimized && this.selectedPage != null;
            if (this.selectedPage != null)
            {
                foreach (var group in this.selectedPage.Groups.Where(g => g.Visible))
                {
                    // Groups are set apart only by separators, and their Text, Glyph and caption
                    // button are not drawn. DevExpress draws each group's caption beneath its
                    // items.
                    if (this.pageStrip.Items.Count > 0)
                        this.pageStrip.Items.Add(new ToolStripSeparator());
                    group.ItemLinks.Fill(this.pageStrip.Items, false, true);
                }
            }

            this.Height = (this.quickStrip.Visible ? this.quickStrip.PreferredSize.Height : 0) + this.headerStrip.PreferredSize.Height + (this.pageStrip.Visible ? this.pageStrip.PreferredSize.Height : 0);
        }

        private bool IsPageShown(RibbonPage page)
        {
            if (!page.Visible)
                return false;
            var category = this.PageCategories.FirstOrDefault(c => c.Pages.Contains(page));
            return category == null || category.Visible;
        }

        private static void Clear(ToolStrip strip)
        {
            foreach (var item in strip.Items.Cast<ToolStripItem>().ToArray())
                item.Dispose();
            strip.Items.Clear();
        }
    }

    public class RibbonBarItems : List<BarItem>
    {
        private readonly RibbonControl ribbon;

        internal RibbonBarItems(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
        }

        public new void Add(BarItem item)
        {
            item.Manager = this.ribbon.Manager;
            base.Add(item);
        }

        public void AddRange(BarItem[] items)
        {
            foreach (var item in items)
                this.Add(item);
        }
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        private readonly Action changed;

        internal RibbonPageCollection(Action changed)
        {
            this.changed = changed;
        }

        public new void Add(RibbonPage page)
        {
            base.Add(page);
            page.Changed = this.changed;
            this.changed();
        }

        public void AddRange(RibbonPage[] pages)
        {
            foreach (var page in pages)
                this.Add(page);
        }

        public new void Insert(int index, RibbonPage page)
        {
            base.Insert(index, page);
            page.Changed = this.changed;
            this.changed();
        }

        public new bool Remove(RibbonPage page)
        {
            bool removed = base.Remove(page);
            this.changed();
            return removed;
        }
    }

    public class RibbonPage : Component
    {
        private bool visible = true;
        private string text;

        public RibbonPage()
        {
            this.Groups = new RibbonPageGroupCollection(this);
        }

        public RibbonPage(string text)
            : this()
        {
            this.text = text;
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public RibbonPageGroupCollection Groups { get; }

        public string Text
        {
            get { return this.text; }
            set { this.text = value; this.Changed?.Invoke(); }
        }

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; this.Changed?.Invoke(); }
        }

        internal Action Changed { get; set; }
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        private readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page)
        {
            this.page = page;
        }

        public new void Add(RibbonPageGroup group)
        {
            base.Add(group);
            group.Page = this.page;
            this.page.Changed?.Invoke();
        }

        public void AddRange(RibbonPageGroup[] groups)
        {
            foreach (var group in groups)
                this.Add(group);
        }
    }

    public class RibbonPageGroup : Component
    {
        private bool visible = true;

        public RibbonPageGroup()
        {
            this.ItemLinks = new BarItemLinkCollection(() => this.Page?.Changed?.Invoke());
        }

        public RibbonPageGroup(string text)
            : this()
        {
            this.Text = text;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public Image Glyph { get; set; }
        public bool ShowCaptionButton { get; set; } = true;
        public object Tag { get; set; }
        public BarItemLinkCollection ItemLinks { get; }

        public bool Visible
        {
            get { return this.visible; }
            set
            {
                if (this.visible == value)
                    return;
                this.visible = value;
                this.Page?.Changed?.Invoke();
            }
        }

        internal RibbonPage Page { get; set; }
    }

    public class RibbonPageCategory : Component
    {
        private bool visible = true;

        public RibbonPageCategory()
        {
            this.Pages = new RibbonPageCollection(() => this.Ribbon?.Rebuild());
        }

        public RibbonPageCategory(string text, Color color, bool visible)
            : this()
        {
            this.Text = text;
            this.Color = color;
            this.visible = visible;
        }

        public string Text { get; set; }
        public Color Color { get; set; }
        public RibbonPageCollection Pages { get; }

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; this.Ribbon?.Rebuild(); }
        }

        internal RibbonControl Ribbon { get; set; }
    }

    public class RibbonPageCategoryCollection : List<RibbonPageCategory>
    {
        private readonly RibbonControl ribbon;

        internal RibbonPageCategoryCollection(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
        }

        public new void Add(RibbonPageCategory category)
        {
            category.Ribbon = this.ribbon;
            base.Add(category);
            this.ribbon.Rebuild();
        }
    }

    /// <summary>The quick access toolbar; its layout is saved as the ids of its items.</summary>
    public class RibbonQuickAccessToolbar
    {
        private readonly RibbonControl ribbon;

        internal RibbonQuickAccessToolbar(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
            this.ItemLinks = new BarItemLinkCollection(ribbon.Rebuild);
        }

        public BarItemLinkCollection ItemLinks { get; }
        public bool ShowCustomizeItem { get; set; } = true;

        public void SaveLayoutToXml(string fileName)
        {
            var root = new XElement("QuickAccessToolbar", this.ItemLinks.Links.Select(l => new XElement("Item", new XAttribute("Id", l.Item.Id), new XAttribute("Name", l.Item.Name ?? string.Empty), new XAttribute("BeginGroup", l.BeginGroup))));
            root.Save(fileName);
        }

        public void RestoreLayoutFromXml(string fileName)
        {
            var root = XElement.Load(fileName);
            this.ItemLinks.Clear();
            foreach (var element in root.Elements("Item"))
            {
                int id = (int)element.Attribute("Id");
                var item = this.ribbon.Items.FirstOrDefault(i => i.Id == id);
                if (item != null)
                    this.ItemLinks.Add(item, (bool?)element.Attribute("BeginGroup") ?? false);
            }
        }
    }

    /// <summary>A status strip at the bottom of the form, showing links.</summary>
    public class RibbonStatusBar : Control
    {
        private readonly StatusStrip strip = new StatusStrip { Dock = DockStyle.Fill };
        private bool rebuildPending;

        public RibbonStatusBar()
        {
            this.ItemLinks = new BarItemLinkCollection(this.Rebuild);
            this.Dock = DockStyle.Bottom;
            this.Height = 24;
            this.Controls.Add(this.strip);
            this.strip.MouseUp += (s, e) => this.OnMouseUp(e);
        }

        public BarItemLinkCollection ItemLinks { get; }
        public RibbonControl Ribbon { get; set; }

        public bool ShowSizeGrip
        {
            get { return this.strip.SizingGrip; }
            set { this.strip.SizingGrip = value; }
        }

        public RibbonHitInfo CalcHitInfo(Point point)
        {
            var view = this.strip.GetItemAt(point);
            return new RibbonHitInfo { Item = (view?.Tag as ViewTag)?.Link };
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.DoRebuild();
        }

        private void Rebuild()
        {
            if (this.rebuildPending || !this.IsHandleCreated)
                return;
            this.rebuildPending = true;
            this.BeginInvoke(new Action(this.DoRebuild));
        }

        private void DoRebuild()
        {
            this.rebuildPending = false;
            foreach (var item in this.strip.Items.Cast<ToolStripItem>().ToArray())
                item.Dispose();
            this.strip.Items.Clear();
            this.ItemLinks.Fill(this.strip.Items, false, false);
        }
    }

    /// <summary>
    /// This is a plain form in this stub. The ribbon is not merged into the title bar as a
    /// DevExpress RibbonForm does it, and AllowFormGlass and AllowMdiBar are only stored.
    /// </summary>
    public class RibbonForm : Form
    {
        private RibbonVisibility ribbonVisibility;

        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
        public bool AllowMdiBar { get; set; }

        public RibbonVisibility RibbonVisibility
        {
            get { return this.ribbonVisibility; }
            set
            {
                this.ribbonVisibility = value;
                if (this.Ribbon != null)
                    this.Ribbon.Visible = value != RibbonVisibility.Hidden;
            }
        }
    }

    #region Galleries

    public class GalleryItem
    {
        public GalleryItem()
        {
        }

        public GalleryItem(Image image, string caption, string description)
        {
            this.Image = image;
            this.Caption = caption;
            this.Description = description;
        }

        private string caption;
        private Image image;
        private bool visible = true;

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; this.Changed(); }
        }

        public string Description { get; set; }
        public string Hint { get; set; }
        public Image Image
        {
            get { return this.image; }
            set { this.image = value; this.Changed(); }
        }

        public object Tag { get; set; }
        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; this.Changed(); }
        }

        public bool Checked { get; set; }
        public SuperToolTip SuperTip { get; set; }
    
        internal BaseGallery Gallery { get; set; }

        private void Changed()
        {
            this.Gallery?.OnChanged();
        }
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; }
        public GalleryItemCollection Items { get; } = new GalleryItemCollection();

        internal BaseGallery Gallery
        {
            get { return this.Items.Gallery; }
            set { this.Items.Gallery = value; }
        }
    }


    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(BaseGallery gallery, GalleryItem item)
        {
            this.Gallery = gallery;
            this.Item = item;
        }

        public BaseGallery Gallery { get; }
        public GalleryItem Item { get; }
    }

    /// <summary>Groups of items with images; each shown as a menu item that raises ItemClick.</summary>
    public class BaseGallery
    {
        public event GalleryItemClickEventHandler ItemClick;

        public BaseGallery()
        {
            this.Groups = new GalleryItemGroupCollection(this);
        }

        internal event Action Changed;

        public GalleryItemGroupCollection Groups { get; }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public GallerySizeMode SizeMode { get; set; }
        public bool ShowItemText { get; set; } = true;

        internal void OnChanged()
        {
            this.Changed?.Invoke();
        }

        internal void OnItemClick(GalleryItem item)
        {
            this.ItemClick?.Invoke(this, new GalleryItemClickEventArgs(this, item));
        }

        internal void Fill(ToolStripItemCollection items)
        {
            foreach (var group in this.Groups)
            {
                if (items.Count > 0)
                    items.Add(new ToolStripSeparator());
                foreach (var item in group.Items.Where(i => i.Visible))
                {
                    var target = item;
                    var view = new ToolStripMenuItem(item.Caption, item.Image) { ToolTipText = item.SuperTip?.ToString() ?? item.Hint, Checked = item.Checked };
                    view.Click += (s, e) => this.OnItemClick(target);
                    items.Add(view);
                }
            }
        }
    }

    public class InRibbonGallery : BaseGallery
    {
    }

    public class InDropDownGallery : BaseGallery
    {
    }

    public class GalleryControlGallery : BaseGallery
    {
        public bool AutoFitColumns { get; set; } = true;
        public Locations ItemImageLocation { get; set; }
        public int DistanceItemImageToText { get; set; }
        public bool ShowGroupCaption { get; set; } = true;
        public ShowScrollBar ShowScrollBar { get; set; }
        public GalleryAppearances Appearance { get; } = new GalleryAppearances();
    }

    public class RibbonGalleryBarItem : BarItem
    {
        public InRibbonGallery Gallery { get; } = new InRibbonGallery();
        public GalleryDropDown GalleryDropDown { get; set; }

        protected internal override IEnumerable<ToolStripItem> CreateViewItems(bool inMenu, bool large)
        {
            // An in-ribbon gallery becomes a drop-down whose menu lists the items, rather than the
            // item grid DevExpress draws inside the ribbon page. ColumnCount, RowCount and
            // ImageSize are not applied in that menu.
            ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            view.DropDownItems.Add(new ToolStripSeparator());
            view.DropDownOpening += (s, e) =>
            {
                this.OnClick(LinkOf(s));
                view.DropDownItems.Clear();
                (this.GalleryDropDown?.Gallery ?? (BaseGallery)this.Gallery).Fill(view.DropDownItems);
            };
            yield return view;
        }
    }

    public class GalleryDropDown : PopupMenu
    {
        public InDropDownGallery Gallery { get; } = new InDropDownGallery();

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        protected override void FillItems(ToolStripItemCollection items)
        {
            this.Gallery.Fill(items);
        }
    }

    public class GalleryItemGroupCollection : List<GalleryItemGroup>
    {
        private readonly BaseGallery gallery;

        internal GalleryItemGroupCollection(BaseGallery gallery)
        {
            this.gallery = gallery;
        }

        public new void Add(GalleryItemGroup group)
        {
            group.Gallery = this.gallery;
            base.Add(group);
            this.gallery.OnChanged();
        }

        public void AddRange(GalleryItemGroup[] groups)
        {
            foreach (var group in groups)
                this.Add(group);
        }
    }

    /// <summary>Shows the gallery's visible items as image buttons that flow across the control.</summary>
    public class GalleryControl : FlowLayoutPanel
    {
        private bool rebuildPending;

        public GalleryControl()
        {
            this.AutoScroll = true;
            this.Gallery.Changed += this.Rebuild;
        }

        public GalleryControlGallery Gallery { get; } = new GalleryControlGallery();

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.DoRebuild();
        }

        private void Rebuild()
        {
            if (this.rebuildPending || !this.IsHandleCreated)
                return;
            this.rebuildPending = true;
            this.BeginInvoke(new Action(this.DoRebuild));
        }

        private void DoRebuild()
        {
            this.rebuildPending = false;
            this.SuspendLayout();
            foreach (Control control in this.Controls.Cast<Control>().ToArray())
                control.Dispose();
            foreach (var item in this.Gallery.Groups.SelectMany(g => g.Items).Where(i => i.Visible))
            {
                var target = item;
                // The items of all groups flow together here, with no group captions, and
                // ColumnCount, AutoFitColumns and ShowGroupCaption are not applied. A DevExpress
                // GalleryControl shows group captions by default.
                var button = new Button
                {
                    Text = this.Gallery.ShowItemText ? item.Caption : string.Empty,
                    Image = item.Image,
                    TextImageRelation = this.Gallery.ItemImageLocation == Locations.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText,
                    FlatStyle = FlatStyle.Flat,
                    AutoSize = true,
                    MinimumSize = new Size(this.Gallery.ImageSize.Width + 16, this.Gallery.ImageSize.Height + 16),
                };
                button.FlatAppearance.BorderSize = 0;
                button.Click += (s, e) => this.Gallery.OnItemClick(target);
                this.Controls.Add(button);
            }

            this.ResumeLayout();
        }
    }

    #endregion

    #region Backstage view

    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItemBase item)
        {
            this.Item = item;
        }

        public BackstageViewItemBase Item { get; }
    }

    public abstract class BackstageViewItemBase : Component
    {
        private bool visible = true;

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; this.Owner?.Rebuild(); }
        }

        public object Tag { get; set; }

        internal BackstageViewControl Owner { get; set; }
    }

    public abstract class BackstageViewItem : BackstageViewItemBase
    {
        private bool enabled = true;

        public string Caption { get; set; }
        public Image Glyph { get; set; }
        public Image GlyphPressed { get; set; }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; this.Owner?.Rebuild(); }
        }
    }

    public class BackstageViewButtonItem : BackstageViewItem
    {
        public event BackstageViewItemEventHandler ItemClick;

        public bool CloseBackstageViewOnClick { get; set; } = true;

        internal void OnClick()
        {
            if (this.CloseBackstageViewOnClick)
                this.Owner?.HideBackstage();
            this.ItemClick?.Invoke(this, new BackstageViewItemEventArgs(this));
        }
    }

    public class BackstageViewTabItem : BackstageViewItem
    {
        private bool selected;

        public event BackstageViewItemEventHandler SelectedChanged;

        public BackstageViewClientControl ContentControl { get; set; }

        public bool Selected
        {
            get { return this.selected; }
            set
            {
                if (this.selected == value)
                    return;
                this.selected = value;
                this.SelectedChanged?.Invoke(this, new BackstageViewItemEventArgs(this));
            }
        }
    }

    public class BackstageViewItemSeparator : BackstageViewItemBase
    {
    }

    public class BackstageViewClientControl : Panel
    {
    }

    public class BackstageViewItemCollection : List<BackstageViewItemBase>
    {
        private readonly BackstageViewControl owner;

        internal BackstageViewItemCollection(BackstageViewControl owner)
        {
            this.owner = owner;
        }

        public new void Add(BackstageViewItemBase item)
        {
            item.Owner = this.owner;
            base.Add(item);
            this.owner.Rebuild();
        }
    }

    /// <summary>The application menu: a column of commands and tabs beside the selected tab's content, covering the form while shown.</summary>
    public class BackstageViewControl : Control
    {
        private readonly ToolStrip menu = new ToolStrip { Dock = DockStyle.Left, LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow, GripStyle = ToolStripGripStyle.Hidden, AutoSize = false, Width = 180 };
        private readonly Panel content = new Panel { Dock = DockStyle.Fill };
        private BackstageViewTabItem selectedTab;

        public BackstageViewControl()
        {
            this.Items = new BackstageViewItemCollection(this);
            this.Controls.Add(this.content);
            this.Controls.Add(this.menu);
            this.Visible = false;
        }

        public BackstageViewItemCollection Items { get; }
        public RibbonControl Ribbon { get; set; }
        public RibbonControlColorScheme ColorScheme { get; set; }

        public BackstageViewTabItem SelectedTab
        {
            get { return this.selectedTab; }
            set
            {
                if (this.selectedTab == value)
                    return;
                var previous = this.selectedTab;
                this.selectedTab = value;
                if (previous != null)
                    previous.Selected = false;
                this.content.Controls.Clear();
                if (value != null)
                {
                    if (value.ContentControl != null)
                    {
                        value.ContentControl.Dock = DockStyle.Fill;
                        this.content.Controls.Add(value.ContentControl);
                    }

                    value.Selected = true;
                }

                this.Rebuild();
            }
        }

        /// <summary>Covers the form below the ribbon, over docked panels and MDI windows.</summary>
        internal void ShowBackstage()
        {
            var parent = this.Parent;
            if (parent != null)
            {
                int top = this.Ribbon != null && this.Ribbon.Parent == parent && this.Ribbon.Visible ? this.Ribbon.Bottom : 0;
                this.Dock = DockStyle.None;
                this.Bounds = new Rectangle(0, top, parent.ClientSize.Width, parent.ClientSize.Height - top);
                this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }

            this.Rebuild();
            this.Visible = true;
            this.BringToFront();
            if (this.selectedTab == null)
                this.SelectedTab = this.Items.OfType<BackstageViewTabItem>().FirstOrDefault(t => t.Visible && t.Enabled);
        }

        internal void HideBackstage()
        {
            this.Visible = false;
        }

        internal void Rebuild()
        {
            foreach (var item in this.menu.Items.Cast<ToolStripItem>().ToArray())
                item.Dispose();
            this.menu.Items.Clear();
            var back = new ToolStripButton("<") { ToolTipText = "Back" };
            back.Click += (s, e) => this.HideBackstage();
            this.menu.Items.Add(back);
            foreach (var item in this.Items.Where(i => i.Visible))
            {
                if (item is BackstageViewItemSeparator)
                {
                    this.menu.Items.Add(new ToolStripSeparator());
                    continue;
                }

                var entry = (BackstageViewItem)item;
                var view = new ToolStripButton(entry.Caption, entry.Glyph) { Enabled = entry.Enabled, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft };
                if (entry is BackstageViewButtonItem button)
                {
                    view.Click += (s, e) => button.OnClick();
                }
                else if (entry is BackstageViewTabItem tab)
                {
                    view.Checked = tab == this.selectedTab;
                    view.Click += (s, e) => this.SelectedTab = tab;
                }

                this.menu.Items.Add(view);
            }
        }
    }

    #endregion
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public class RibbonViewInfo
    {
        public RibbonViewInfo(RibbonControl ribbon)
        {
            this.Ribbon = ribbon;
        }

        public RibbonControl Ribbon { get; }

        /// <summary>Full screen needs a form that is not a child of another.</summary>
        protected virtual bool CanUseFullScreenMode
        {
            get
            {
                var form = this.Ribbon.FindForm();
                return form != null && form.MdiParent == null && form.TopLevel;
            }
        }
    }

    public class RibbonHitInfo
    {
        public BarItemLink Item { get; internal set; }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    using DevExpress.Utils;

    public enum ShowScrollBar { Auto, Show, Hide }

    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    public class GalleryAppearances
    {
        public StateAppearances ItemCaptionAppearance { get; } = new StateAppearances();
        public StateAppearances ItemDescriptionAppearance { get; } = new StateAppearances();
    }

    public class GalleryItemCollection : System.Collections.Generic.List<DevExpress.XtraBars.Ribbon.GalleryItem>
    {
        public new void Add(DevExpress.XtraBars.Ribbon.GalleryItem item)
        {
            item.Gallery = this.Gallery;
            base.Add(item);
            this.Gallery?.OnChanged();
        }

        public void AddRange(DevExpress.XtraBars.Ribbon.GalleryItem[] items)
        {
            foreach (var item in items)
                this.Add(item);
        }

        public new void Clear()
        {
            base.Clear();
            this.Gallery?.OnChanged();
        }

        internal DevExpress.XtraBars.Ribbon.BaseGallery Gallery
        {
            get { return this.gallery; }
            set
            {
                this.gallery = value;
                foreach (var item in this)
                    item.Gallery = value;
            }
        }

        private DevExpress.XtraBars.Ribbon.BaseGallery gallery;
    }
}
