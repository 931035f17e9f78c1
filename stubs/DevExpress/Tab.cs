// Stand-in for the DevExpress library: tab controls and the tabbed MDI manager, built on the Windows Forms tab control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Imitates DevExpress tab controls and the tabbed MDI manager on top of the Windows Forms
    /// TabControl. XtraTabControl keeps all its pages, hidden ones included, in its own collection.
    /// Each add, remove or visibility change rebuilds the base control's tabs from the visible
    /// pages, in order, and then raises SelectedPageChanged only when the selection differs from
    /// the one last reported. XtraTabbedMdiManager docks a TabControl on its parent form and keeps
    /// one page for each MDI child. A flag keeps tab selection and child activation in step without
    /// each setting off the other.
    /// </summary>
    public enum TabHeaderLocation { Top, Bottom, Left, Right }

    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InActiveTabPageHeaderAndOnMouseHover, InAllTabPagesAndTabControlHeader }

    [Flags]
    public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }

    public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

    public enum TabOrientation { Default, Horizontal, Vertical }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            this.PrevPage = prevPage;
            this.Page = page;
        }

        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public interface IXtraTab
    {
        BaseTabControlViewInfo ViewInfo { get; }
    }

    /// <summary>
    /// Nothing in this stub paints with these appearance objects; they only hold settings. In
    /// DevExpress they set the colors and fonts of tab headers and page clients.
    /// </summary>
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;

        public XtraTabPage()
        {
        }

        public XtraTabPage(string text)
            : base(text)
        {
        }

        private Image image;
        private SuperToolTip superTip;

        public DefaultBoolean ShowCloseButton { get; set; }

        public Image Image
        {
            get { return this.image; }
            set { this.image = value; this.Owner?.SyncLook(this); }
        }

        public SuperToolTip SuperTip
        {
            get { return this.superTip; }
            set { this.superTip = value; this.Owner?.SyncLook(this); }
        }

        public string Tooltip
        {
            get { return this.ToolTipText; }
            set { this.ToolTipText = value; }
        }
        public new PageAppearance Appearance { get; } = new PageAppearance();

        /// <summary>A hidden page keeps its place in the collection but shows no tab.</summary>
        public bool PageVisible
        {
            get { return this.pageVisible; }
            set
            {
                this.pageVisible = value;
                (this.Owner)?.SyncPages();
            }
        }

        internal XtraTabControl Owner { get; set; }
    }

    /// <summary>The pages of an XtraTabControl, hidden ones included.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl owner;
        private readonly List<XtraTabPage> pages = new List<XtraTabPage>();

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public int Count => this.pages.Count;

        public XtraTabPage this[int index] => this.pages[index];

        public XtraTabPage Add(string text)
        {
            var page = new XtraTabPage(text);
            this.Add(page);
            return page;
        }

        public void Add(XtraTabPage page)
        {
            this.Insert(this.pages.Count, page);
        }

        public void Insert(int index, XtraTabPage page)
        {
            page.Owner = this.owner;
            this.owner.SyncLook(page);
            this.pages.Insert(index, page);
            this.owner.SyncPages();
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (var page in pages)
                this.Add(page);
        }

        public void Remove(XtraTabPage page)
        {
            this.pages.Remove(page);
            this.owner.SyncPages();
        }

        public void RemoveAt(int index)
        {
            this.Remove(this.pages[index]);
        }

        public void Clear()
        {
            this.pages.Clear();
            this.owner.SyncPages();
        }

        public bool Contains(XtraTabPage page)
        {
            return this.pages.Contains(page);
        }

        public int IndexOf(XtraTabPage page)
        {
            return this.pages.IndexOf(page);
        }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            return this.pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage previous;
        private bool syncing;
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;

        private readonly Dictionary<Image, int> imageIndexes = new Dictionary<Image, int>();

        /// <summary>Space around the control's content; TabControl's own Padding is the tab text padding.</summary>
        public new Padding Padding
        {
            get { return ((Control)this).Padding; }
            set { ((Control)this).Padding = value; }
        }

        public XtraTabControl()
        {
            this.TabPages = new XtraTabPageCollection(this);
            this.LookAndFeel = new UserLookAndFeel();
            this.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            this.ShowToolTips = true;
        }

        /// <summary>Shows the page image on its tab and the super tip as the tab's tooltip.</summary>
        internal void SyncLook(XtraTabPage page)
        {
            // This stub shows a super tip as a plain tooltip made from the object's ToString text.
            // DevExpress shows it as a formatted tooltip with its own title and items.
            if (page.SuperTip != null)
                page.ToolTipText = page.SuperTip.ToString();
            if (page.Image == null)
            {
                page.ImageIndex = -1;
                return;
            }

            int index;
            if (!this.imageIndexes.TryGetValue(page.Image, out index))
            {
                this.ImageList.Images.Add(page.Image);
                index = this.ImageList.Images.Count - 1;
                this.imageIndexes[page.Image] = index;
            }

            page.ImageIndex = index;
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public new XtraTabPageCollection TabPages { get; }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }

        public TabHeaderLocation HeaderLocation
        {
            get { return (TabHeaderLocation)this.Alignment; }
            set { this.Alignment = (TabAlignment)value; }
        }

        public DefaultBoolean ShowTabHeader
        {
            get { return this.showTabHeader; }
            set
            {
                this.showTabHeader = value;
                this.SizeMode = value == DefaultBoolean.False ? TabSizeMode.Fixed : TabSizeMode.Normal;
                if (value == DefaultBoolean.False)
                    this.ItemSize = new Size(0, 1);
            }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return this.SelectedTab as XtraTabPage; }
            set { this.SelectedTab = value; }
        }

        /// <summary>
        /// BeginInit and EndInit are empty in this stub, so changes made between them take effect
        /// at once. In DevExpress they hold back layout and updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Shows a tab for each visible page, in collection order.</summary>
        internal void SyncPages()
        {
            this.syncing = true;
            try
            {
                var selected = this.SelectedTab;
                var shown = this.TabPages.Where(p => p.PageVisible).ToList();
                foreach (var page in base.TabPages.Cast<TabPage>().Where(p => !shown.Contains(p)).ToArray())
                    base.TabPages.Remove(page);
                for (int i = 0; i < shown.Count; i++)
                {
                    if (i >= base.TabPages.Count || base.TabPages[i] != shown[i])
                    {
                        base.TabPages.Remove(shown[i]);
                        base.TabPages.Insert(i, shown[i]);
                    }
                }

                if (selected != null && base.TabPages.Contains(selected))
                    this.SelectedTab = selected;
            }
            finally
            {
                this.syncing = false;
            }

            this.RaiseChanged();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!this.syncing)
                this.RaiseChanged();
        }

        private void RaiseChanged()
        {
            var current = this.SelectedTabPage;
            if (current == this.previous)
                return;
            var prev = this.previous;
            this.previous = current;
            this.SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, current));
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public enum XtraTabHitTest { None, PageHeader, PageClient, PageHeaderButtons }

    public delegate void ViewInfoTabPageChangingEventHandler(object sender, ViewInfoTabPageChangingEventArgs e);

    public class ViewInfoTabPageChangingEventArgs : CancelEventArgs
    {
        public ViewInfoTabPageChangingEventArgs(object prevPage, object page)
        {
            this.PrevPage = prevPage;
            this.Page = page;
        }

        public object PrevPage { get; }
        public object Page { get; }
    }

    public class BaseTabControlViewInfo
    {
        public event ViewInfoTabPageChangingEventHandler SelectedPageChanging;

        internal bool OnSelectedPageChanging(object prevPage, object page)
        {
            var args = new ViewInfoTabPageChangingEventArgs(prevPage, page);
            this.SelectedPageChanging?.Invoke(this, args);
            return !args.Cancel;
        }
    }

    public class XtraTabHitInfo
    {
        public XtraTabHitTest HitTest { get; internal set; }
        public object Page { get; internal set; }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    using DevExpress.XtraTab;

    public enum CloseTabOnMiddleClick { Never, OnMouseDown, OnMouseUp }

    public enum FloatPageDragMode { Default, Preview, FullWindow }

    public delegate void MdiTabPageEventHandler(object sender, MdiTabPageEventArgs e);

    public class MdiTabPageEventArgs : EventArgs
    {
        public MdiTabPageEventArgs(XtraMdiTabPage page)
        {
            this.Page = page;
        }

        public XtraMdiTabPage Page { get; }
    }

    public class XtraMdiTabPage
    {
        private string text;
        private Image image;
        private string tooltip;

        private readonly ImageList images;

        internal XtraMdiTabPage(Form child, ImageList images)
        {
            this.images = images;
            this.MdiChild = child;
            this.text = child.Text;
            this.Tab = new TabPage(child.Text) { Tag = this };
        }

        public Form MdiChild { get; }
        public PageAppearance Appearance { get; } = new PageAppearance();
        public DefaultBoolean ShowCloseButton { get; set; }

        public string Text
        {
            get { return this.text; }
            set { this.text = value; this.Tab.Text = value; }
        }

        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                if (value == null)
                {
                    this.Tab.ImageIndex = -1;
                    return;
                }

                this.images.Images.Add(value);
                this.Tab.ImageIndex = this.images.Images.Count - 1;
            }
        }

        public string Tooltip
        {
            get { return this.tooltip; }
            set { this.tooltip = value; this.Tab.ToolTipText = value; }
        }

        internal TabPage Tab { get; }
    }

    /// <summary>Shows a tab for each MDI child of the parent form; selecting a tab activates its child.</summary>
    public class XtraTabbedMdiManager : Component, ISupportInitialize, IXtraTab
    {
        private readonly TabControl header = new TabControl { Dock = DockStyle.Top, Height = 24, ShowToolTips = true, ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit } };
        private readonly BaseTabControlViewInfo viewInfo = new BaseTabControlViewInfo();
        private readonly List<XtraMdiTabPage> pages = new List<XtraMdiTabPage>();
        private Form mdiParent;
        private XtraMdiTabPage selectedPage;
        private bool selecting;

        public XtraTabbedMdiManager()
        {
            this.header.SelectedIndexChanged += this.OnHeaderSelected;
            this.header.MouseUp += this.OnHeaderMouseUp;
            this.header.Visible = false;
        }

        public XtraTabbedMdiManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public event MdiTabPageEventHandler PageAdded;
        public event MdiTabPageEventHandler PageRemoved;
        public event EventHandler SelectedPageChanged;
        public event MouseEventHandler MouseUp;

        /// <summary>
        /// This stub only stores these properties, and only CloseTabOnMiddleClick is ever read. In
        /// DevExpress they control close and header buttons, page floating, the document selector
        /// and form icons on tabs.
        /// </summary>
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public CloseTabOnMiddleClick CloseTabOnMiddleClick { get; set; }
        public DefaultBoolean FloatOnDoubleClick { get; set; }
        public DefaultBoolean FloatOnDrag { get; set; }
        public FloatPageDragMode FloatPageDragMode { get; set; }
        public DefaultBoolean HeaderAutoFill { get; set; }
        public TabButtons HeaderButtons { get; set; }
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }
        public TabOrientation HeaderOrientation { get; set; }
        public DefaultBoolean ShowFloatingDropHint { get; set; }
        public DefaultBoolean ShowHeaderFocus { get; set; }
        public DefaultBoolean UseDocumentSelector { get; set; }
        public DefaultBoolean UseFormIconAsPageImage { get; set; }

        public DefaultBoolean MultiLine
        {
            get { return this.header.Multiline ? DefaultBoolean.True : DefaultBoolean.False; }
            set { this.header.Multiline = value == DefaultBoolean.True; }
        }

        public IList<XtraMdiTabPage> Pages => this.pages.AsReadOnly();

        BaseTabControlViewInfo IXtraTab.ViewInfo => this.viewInfo;

        /// <summary>Null detaches the tabs; the children then show as ordinary MDI windows.</summary>
        public Form MdiParent
        {
            get { return this.mdiParent; }
            set
            {
                if (this.mdiParent == value)
                    return;
                if (this.mdiParent != null)
                {
                    this.mdiParent.MdiChildActivate -= this.OnMdiChildActivate;
                    this.mdiParent.Controls.Remove(this.header);
                    foreach (var page in this.pages.ToArray())
                        this.RemovePage(page);
                }

                this.mdiParent = value;
                if (value != null)
                {
                    value.MdiChildActivate += this.OnMdiChildActivate;
                    foreach (var child in value.MdiChildren)
                        this.AddPage(child);
                    this.OnMdiChildActivate(value, EventArgs.Empty);
                }
            }
        }

        public XtraMdiTabPage SelectedPage
        {
            get { return this.selectedPage; }
            set
            {
                if (value == null || value == this.selectedPage)
                    return;
                value.MdiChild.Activate();
                this.Select(value);
            }
        }

        /// <summary>
        /// This stub reports only PageHeader hits, and None everywhere else. DevExpress also tells
        /// apart page clients and header buttons.
        /// </summary>
        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            var info = new XtraTabHitInfo();
            for (int i = 0; i < this.header.TabCount; i++)
            {
                if (this.header.GetTabRect(i).Contains(point))
                {
                    info.HitTest = XtraTabHitTest.PageHeader;
                    info.Page = this.header.TabPages[i].Tag;
                }
            }

            return info;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void OnMdiChildActivate(object sender, EventArgs e)
        {
            var child = this.mdiParent?.ActiveMdiChild;
            if (child == null)
                return;
            var page = this.pages.FirstOrDefault(p => p.MdiChild == child) ?? this.AddPage(child);
            this.Select(page);
        }

        private XtraMdiTabPage AddPage(Form child)
        {
            var page = new XtraMdiTabPage(child, this.header.ImageList);
            this.PlaceHeader();
            this.pages.Add(page);
            this.header.TabPages.Add(page.Tab);
            this.header.Visible = true;
            child.TextChanged += (s, e) => page.Text = child.Text;
            child.FormClosed += (s, e) => this.RemovePage(page);
            if (child.WindowState != FormWindowState.Maximized)
                child.WindowState = FormWindowState.Maximized;
            this.PageAdded?.Invoke(this, new MdiTabPageEventArgs(page));
            return page;
        }

        /// <summary>Puts the tabs right above the MDI client area, inside the docked bars and panels.</summary>
        private void PlaceHeader()
        {
            if (this.header.Parent != this.mdiParent)
                this.mdiParent.Controls.Add(this.header);
            this.mdiParent.Controls.SetChildIndex(this.header, 0);
            var client = this.mdiParent.Controls.OfType<MdiClient>().FirstOrDefault();
            if (client != null)
                this.mdiParent.Controls.SetChildIndex(client, 0);
        }

        private void RemovePage(XtraMdiTabPage page)
        {
            if (!this.pages.Remove(page))
                return;
            this.selecting = true;
            try
            {
                this.header.TabPages.Remove(page.Tab);
            }
            finally
            {
                this.selecting = false;
            }

            this.header.Visible = this.pages.Count > 0;
            this.PageRemoved?.Invoke(this, new MdiTabPageEventArgs(page));
            if (this.selectedPage == page)
            {
                this.selectedPage = null;
                this.SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Select(XtraMdiTabPage page)
        {
            if (this.selectedPage == page)
                return;
            if (!this.viewInfo.OnSelectedPageChanging(this.selectedPage, page))
                return;
            this.selectedPage = page;
            this.selecting = true;
            try
            {
                this.header.SelectedTab = page.Tab;
            }
            finally
            {
                this.selecting = false;
            }

            this.SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnHeaderSelected(object sender, EventArgs e)
        {
            if (this.selecting)
                return;
            if (this.header.SelectedTab?.Tag is XtraMdiTabPage page)
                this.SelectedPage = page;
        }

        private void OnHeaderMouseUp(object sender, MouseEventArgs e)
        {
            // Only the OnMouseUp setting closes a page here, so OnMouseDown does nothing in this
            // stub. In DevExpress a middle-button press closes the page when the setting is
            // OnMouseDown.
            if (e.Button == MouseButtons.Middle && this.CloseTabOnMiddleClick == CloseTabOnMiddleClick.OnMouseUp && this.CalcHitInfo(e.Location).Page is XtraMdiTabPage page)
                page.MdiChild.Close();
            this.MouseUp?.Invoke(this, e);
        }
    }
}
