// Stand-in for the DevExpress library: bar items, links and popup menus, shown as Windows Forms tool strip items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Shows bar items as Windows Forms tool strip items instead of drawing bars. Each link an item
    /// is added to gets its own tool strip items, and a change to any property of the item updates
    /// all of them. Popup menus and sub-items rebuild their items from their link collection each
    /// time they open.
    /// </summary>
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarButtonStyle { Default, DropDown, Check, CheckDropDown }

    public enum BarItemLinkAlignment { Default, Left, Right }

    public enum BarStaticItemSize { None, Content, Spring }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public delegate void ItemCancelEventHandler(object sender, ItemCancelEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            this.Item = item;
            this.Link = link;
        }

        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public class ItemCancelEventArgs : CancelEventArgs
    {
        public ItemCancelEventArgs(BarItem item, BarItemLink link)
        {
            this.Item = item;
            this.Link = link;
        }

        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key)
            : this(key, Keys.None)
        {
        }

        public BarShortcut(Keys key, Keys secondKey)
        {
            this.Key = key;
            this.SecondKey = secondKey;
        }

        public Keys Key { get; }
        public Keys SecondKey { get; }
        public bool IsExist => this.Key != Keys.None;
    }

    /// <summary>Holds the editor that has the focus and the keyboard options of a ribbon or bar set.</summary>
    public class BarManager : Component
    {
        public Control ActiveEditor { get; internal set; }
        /// <summary>
        /// These options are stored only and no key handling reads them, so Alt and F10 open no
        /// menu here, unlike DevExpress.
        /// </summary>
        public bool UseAltKeyForMenu { get; set; } = true;
        public bool UseF10KeyForMenu { get; set; } = true;
        public bool AllowQuickCustomization { get; set; }
        public Form Form { get; set; }
    }

    /// <summary>What a tool strip item shows: the link it stands for and how it is laid out.</summary>
    internal sealed class ViewTag
    {
        public BarItemLink Link;
        public bool InMenu;
        public bool Large;
    }

    /// <summary>A command with a caption and images. Each link to it is shown as its own tool strip item.</summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();
        private string caption;
        private Image glyph;
        private Image largeGlyph;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private string hint;
        private SuperToolTip superTip;
        private BarManager manager;
        private int width;

        public BarItem()
        {
            this.Links = new BarItemLinkCollection(null);
            this.Appearance = new AppearanceObject();
        }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemDoubleClick;

        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// The shortcut is stored only; no key handler raises ItemClick for it, unlike DevExpress.
        /// </summary>
        public BarShortcut ItemShortcut { get; set; }
        public string ShortcutKeyDisplayString { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        /// <summary>
        /// Appearance settings are kept but never applied to the tool strip items, unlike
        /// DevExpress.
        /// </summary>
        public AppearanceObject Appearance { get; }
        /// <summary>
        /// Image indexes are not read; only Glyph and LargeGlyph are shown, while DevExpress can
        /// also take images from an image list by these indexes.
        /// </summary>
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;

        /// <summary>The links that show this item, in every container.</summary>
        public BarItemLinkCollection Links { get; }

        public BarManager Manager
        {
            get { return this.manager ?? (this.manager = new BarManager()); }
            set { this.manager = value; }
        }

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; this.Changed(); }
        }

        public Image Glyph
        {
            get { return this.glyph; }
            set { this.glyph = value; this.Changed(); }
        }

        public Image LargeGlyph
        {
            get { return this.largeGlyph; }
            set { this.largeGlyph = value; this.Changed(); }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; this.Changed(); }
        }

        public BarItemVisibility Visibility
        {
            get { return this.visibility; }
            set { this.visibility = value; this.Changed(); }
        }

        public int Width
        {
            get { return this.width; }
            set { this.width = value; this.Changed(); }
        }

        public string Hint
        {
            get { return this.hint; }
            set { this.hint = value; this.Changed(); }
        }

        public SuperToolTip SuperTip
        {
            get { return this.superTip; }
            set { this.superTip = value; this.Changed(); }
        }

        internal bool IsShown => this.visibility == BarItemVisibility.Always || this.visibility == BarItemVisibility.OnlyInRuntime;

        public void PerformClick()
        {
            this.OnClick(this.Links.Count > 0 ? this.Links[0] : null);
        }

        internal virtual void OnClick(BarItemLink link)
        {
            this.ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        internal void OnDoubleClick(BarItemLink link)
        {
            this.ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        internal virtual BarItemLink CreateLink()
        {
            return new BarItemLink(this);
        }

        /// <summary>Makes the tool strip items for one link; items update when the bar item changes.</summary>
        internal IEnumerable<ToolStripItem> CreateViews(BarItemLink link, bool inMenu, bool large)
        {
            var made = this.CreateViewItems(inMenu, large).ToList();
            foreach (var view in made)
            {
                view.Tag = new ViewTag { Link = link, InMenu = inMenu, Large = large };
                this.views.Add(view);
                view.Disposed += (s, e) => this.views.Remove((ToolStripItem)s);
                this.UpdateView(view);
            }

            return made;
        }

        protected internal virtual IEnumerable<ToolStripItem> CreateViewItems(bool inMenu, bool large)
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += (s, e) => this.OnClick(LinkOf(s));
            yield return view;
        }

        protected static BarItemLink LinkOf(object view)
        {
            return ((view as ToolStripItem)?.Tag as ViewTag)?.Link;
        }

        protected IEnumerable<ToolStripItem> Views => this.views.ToArray();

        protected internal virtual void UpdateView(ToolStripItem view)
        {
            var tag = view.Tag as ViewTag;
            bool large = tag != null && tag.Large && (this.RibbonStyle & RibbonItemStyles.Large) != 0 && this.largeGlyph != null;
            bool showText = tag == null || tag.InMenu || large || this.RibbonStyle != RibbonItemStyles.SmallWithoutText || this.Glyph == null;
            view.Text = showText ? this.caption : string.Empty;
            view.Image = large ? this.largeGlyph : this.glyph;
            view.Enabled = this.enabled;
            view.Visible = this.IsShown;
            view.ToolTipText = this.superTip != null ? this.superTip.ToString() : (string.IsNullOrEmpty(this.hint) ? this.caption : this.hint);
            view.ImageScaling = ToolStripItemImageScaling.None;
            view.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            view.DisplayStyle = view.Image == null ? ToolStripItemDisplayStyle.Text : (string.IsNullOrEmpty(view.Text) ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText);
            if (this.Alignment == BarItemLinkAlignment.Right && !(tag?.InMenu ?? false))
                view.Alignment = ToolStripItemAlignment.Right;
            if (view is ToolStripMenuItem menuItem && !string.IsNullOrEmpty(this.ShortcutKeyDisplayString))
                menuItem.ShortcutKeyDisplayString = this.ShortcutKeyDisplayString;
        }

        protected void Changed()
        {
            foreach (var view in this.views.ToArray())
                this.UpdateView(view);
        }
    }

    public class BarButtonItem : BarItem
    {
        private BarButtonStyle buttonStyle;
        private PopupMenu dropDownControl;

        public BarButtonItem()
        {
        }

        public BarButtonItem(BarManager manager, string caption)
        {
            this.Manager = manager;
            this.Caption = caption;
        }

        public BarButtonStyle ButtonStyle
        {
            get { return this.buttonStyle; }
            set { this.buttonStyle = value; this.Changed(); }
        }

        public PopupMenu DropDownControl
        {
            get { return this.dropDownControl; }
            set { this.dropDownControl = value; this.Changed(); }
        }

        internal override BarItemLink CreateLink()
        {
            return new BarButtonItemLink(this);
        }

        protected internal override IEnumerable<ToolStripItem> CreateViewItems(bool inMenu, bool large)
        {
            if (this.buttonStyle == BarButtonStyle.DropDown && this.dropDownControl != null)
            {
                if (inMenu)
                {
                    var menuItem = new ToolStripMenuItem();
                    menuItem.DropDown = this.dropDownControl.CreateDropDown();
                    menuItem.Click += (s, e) => this.OnClick(LinkOf(s));
                    yield return menuItem;
                }
                else
                {
                    var split = new ToolStripSplitButton();
                    split.DropDown = this.dropDownControl.CreateDropDown();
                    split.ButtonClick += (s, e) => this.OnClick(LinkOf(s));
                    yield return split;
                }
            }
            else
            {
                foreach (var view in base.CreateViewItems(inMenu, large))
                    yield return view;
            }
        }
    }

    public class BarCheckItem : BarButtonItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return this.isChecked; }
            set
            {
                if (this.isChecked == value)
                    return;
                this.isChecked = value;
                this.Changed();
                this.CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, this.Links.Count > 0 ? this.Links[0] : null));
            }
        }

        internal override void OnClick(BarItemLink link)
        {
            this.Checked = !this.Checked;
            base.OnClick(link);
        }

        protected internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            if (view is ToolStripButton button)
                button.Checked = this.isChecked;
            else if (view is ToolStripMenuItem menuItem)
                menuItem.Checked = this.isChecked;
        }
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public StringAlignment TextAlignment { get; set; }

        protected internal override IEnumerable<ToolStripItem> CreateViewItems(bool inMenu, bool large)
        {
            var label = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripStatusLabel();
            label.DoubleClickEnabled = true;
            label.DoubleClick += (s, e) => this.OnDoubleClick(LinkOf(s));
            label.Click += (s, e) => this.OnClick(LinkOf(s));
            yield return label;
        }

        protected internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            if (view is ToolStripStatusLabel label)
            {
                label.Spring = this.AutoSize == BarStaticItemSize.Spring;
                label.TextAlign = this.TextAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft : this.TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
                if (this.AutoSize == BarStaticItemSize.None && this.Width > 0)
                {
                    label.AutoSize = false;
                    label.Width = this.Width;
                }
            }
        }
    }

    /// <summary>An item whose links open a drop-down listing other links.</summary>
    public abstract class BarCustomContainerItem : BarItem
    {
        protected BarCustomContainerItem()
        {
            this.ItemLinks = new BarItemLinkCollection(null);
        }

        public BarItemLinkCollection ItemLinks { get; }

        protected internal override IEnumerable<ToolStripItem> CreateViewItems(bool inMenu, bool large)
        {
            ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            view.DropDownItems.Add(new ToolStripSeparator());
            view.DropDownOpening += (s, e) =>
            {
                this.OnClick(LinkOf(s));
                view.DropDownItems.Clear();
                this.FillDropDown(view.DropDownItems);
            };
            yield return view;
        }

        protected abstract void FillDropDown(ToolStripItemCollection items);
    }

    public class BarSubItem : BarCustomContainerItem
    {
        internal override BarItemLink CreateLink()
        {
            return new BarSubItemLink(this);
        }

        protected override void FillDropDown(ToolStripItemCollection items)
        {
            this.ItemLinks.Fill(items, true, false);
        }
    }

    /// <summary>Lists the MDI children of the form that shows the link; a click activates one.</summary>
    public class BarMdiChildrenListItem : BarCustomContainerItem
    {
        protected override void FillDropDown(ToolStripItemCollection items)
        {
            var form = this.Manager.Form ?? Form.ActiveForm;
            if (form == null)
                return;
            if (!form.IsMdiContainer && form.MdiParent != null)
                form = form.MdiParent;
            foreach (var child in form.MdiChildren)
            {
                var target = child;
                var menuItem = new ToolStripMenuItem(child.Text) { Checked = form.ActiveMdiChild == child };
                menuItem.Click += (s, e) => target.Activate();
                items.Add(menuItem);
            }
        }
    }

    /// <summary>An item that shows an editor made by its repository item, and keeps the edited value.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private RepositoryItem edit;

        public event EventHandler EditValueChanged;
        public event ItemCancelEventHandler ShowingEditor;
        public event ItemClickEventHandler ShownEditor;
        public event ItemClickEventHandler HiddenEditor;

        public BarEditItem()
        {
        }

        public BarEditItem(BarManager manager, RepositoryItem edit)
        {
            this.Manager = manager;
            this.Edit = edit;
        }

        public RepositoryItem Edit
        {
            get { return this.edit; }
            set
            {
                if (this.edit != null)
                    this.edit.Changed -= this.RebuildLinks;
                this.edit = value;
                if (value != null)
                    value.Changed += this.RebuildLinks;
                this.RebuildLinks();
            }
        }

        /// <summary>Editors are made when a bar is built, so the bars showing this item are rebuilt.</summary>
        private void RebuildLinks()
        {
            foreach (BarItemLink link in this.Links)
                link.Links?.NotifyChanged();
        }

        /// <summary>
        /// EditHeight is not read; the hosted editor keeps the height it is created with, unlike
        /// DevExpress.
        /// </summary>
        public int EditHeight { get; set; } = -1;

        public object EditValue
        {
            get { return this.editValue; }
            set
            {
                if (Equals(this.editValue, value))
                    return;
                this.editValue = value;
                foreach (var view in this.Views)
                {
                    if (view is ToolStripControlHost host && host.Control is IEditValue editor && !Equals(editor.EditValue, value))
                        editor.EditValue = value;
                }

                this.EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override BarItemLink CreateLink()
        {
            return new BarEditItemLink(this);
        }

        protected internal override IEnumerable<ToolStripItem> CreateViewItems(bool inMenu, bool large)
        {
            if (this.edit == null)
                yield break;
            var control = this.edit.CreateEditor();
            var host = new ToolStripControlHost(control);
            if (this.Width > 0)
                host.Width = this.Width;
            if (control is IEditValue editor)
            {
                editor.EditValue = this.editValue;
                editor.EditValueChanged += (s, e) => this.EditValue = editor.EditValue;
            }

            // Cancelling ShowingEditor here only skips setting ActiveEditor and raising
            // ShownEditor, since the editor already has focus, whereas in DevExpress cancelling
            // keeps the editor from being activated.
            control.Enter += (s, e) =>
            {
                var args = new ItemCancelEventArgs(this, LinkOf(host));
                this.ShowingEditor?.Invoke(this, args);
                if (args.Cancel)
                    return;
                this.Manager.ActiveEditor = control;
                this.ShownEditor?.Invoke(this, new ItemClickEventArgs(this, LinkOf(host)));
            };
            control.Leave += (s, e) =>
            {
                if (this.Manager.ActiveEditor != control)
                    return;
                this.HiddenEditor?.Invoke(this, new ItemClickEventArgs(this, LinkOf(host)));
                this.Manager.ActiveEditor = null;
            };
            yield return host;
            foreach (var button in this.edit.CreateButtonViews(control))
                yield return button;
        }

        protected internal override void UpdateView(ToolStripItem view)
        {
            view.Visible = this.IsShown;
            if (!(view is ToolStripControlHost host))
                return;
            if (this.Width > 0)
                host.Width = this.Width;
            view.Enabled = this.Enabled;
            view.ToolTipText = string.IsNullOrEmpty(this.Hint) ? this.Caption : this.Hint;
        }

        internal void Focus(BarItemLink link)
        {
            var host = this.Views.OfType<ToolStripControlHost>().FirstOrDefault(v => LinkOf(v) == link) ?? this.Views.OfType<ToolStripControlHost>().FirstOrDefault();
            host?.Control.Focus();
        }
    }

    /// <summary>Implemented by the editors that bar edit items host.</summary>
    public interface IEditValue
    {
        object EditValue { get; set; }

        event EventHandler EditValueChanged;
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item)
        {
            this.Item = item;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public string Caption => this.Item.Caption;
        public bool Visible => this.Item.IsShown;
        public BarItemLinkCollection Links { get; internal set; }

        public void Focus()
        {
            (this.Item as BarEditItem)?.Focus(this);
        }
    }

    public class BarButtonItemLink : BarItemLink
    {
        internal BarButtonItemLink(BarItem item)
            : base(item)
        {
        }

        public new BarButtonItem Item => (BarButtonItem)base.Item;
    }

    public class BarSubItemLink : BarItemLink
    {
        internal BarSubItemLink(BarItem item)
            : base(item)
        {
        }

        public new BarCustomContainerItem Item => (BarCustomContainerItem)base.Item;
    }

    public class BarEditItemLink : BarItemLink
    {
        internal BarEditItemLink(BarItem item)
            : base(item)
        {
        }
    }

    /// <summary>Links in a container (page group, popup, status bar). Any change is reported to the container.</summary>
    public class BarItemLinkCollection : IEnumerable
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        private readonly Action changed;

        internal BarItemLinkCollection(Action changed)
        {
            this.changed = changed;
        }

        public int Count => this.links.Count;

        public BarItemLink this[int index] => this.links[index];

        public BarItemLink Add(BarItem item)
        {
            return this.Insert(this.links.Count, item);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = this.Add(item);
            link.BeginGroup = beginGroup;
            return link;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (var item in items)
                this.Add(item);
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            var link = item.CreateLink();
            link.Links = this;
            this.links.Insert(index, link);
            item.Links.AddLink(link);
            this.changed?.Invoke();
            return link;
        }

        public void Remove(BarItemLink link)
        {
            if (this.links.Remove(link))
            {
                link.Item.Links.links.Remove(link);
                this.changed?.Invoke();
            }
        }

        public void Remove(BarItem item)
        {
            foreach (var link in this.links.Where(l => l.Item == item).ToArray())
                this.Remove(link);
        }

        public void Clear()
        {
            foreach (var link in this.links)
                link.Item.Links.links.Remove(link);
            this.links.Clear();
            this.changed?.Invoke();
        }

        public int IndexOf(BarItemLink link)
        {
            return this.links.IndexOf(link);
        }

        public IEnumerator GetEnumerator()
        {
            return this.links.GetEnumerator();
        }

        internal IEnumerable<BarItemLink> Links => this.links;

        internal void NotifyChanged()
        {
            this.changed?.Invoke();
        }

        internal void AddLink(BarItemLink link)
        {
            this.links.Add(link);
        }

        /// <summary>Adds the tool strip items of every link, with a separator where a group begins.</summary>
        internal void Fill(ToolStripItemCollection target, bool inMenu, bool large)
        {
            foreach (var link in this.links)
            {
                if (link.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                foreach (var view in link.Item.CreateViews(link, inMenu, large))
                    target.Add(view);
            }
        }
    }

    /// <summary>A context menu built from links each time it opens.</summary>
    public class PopupMenu : Component
    {
        public PopupMenu()
        {
            this.ItemLinks = new BarItemLinkCollection(null);
        }

        public PopupMenu(BarManager manager)
            : this()
        {
            this.Manager = manager;
        }

        public event CancelEventHandler BeforePopup;
        public event EventHandler CloseUp;

        public BarItemLinkCollection ItemLinks { get; }
        public RibbonControl Ribbon { get; set; }
        public BarManager Manager { get; set; }

        public void ShowPopup(Point screenPoint)
        {
            var dropDown = this.CreateDropDown();
            dropDown.Show(screenPoint);
        }

        internal ToolStripDropDown CreateDropDown()
        {
            var dropDown = new ContextMenuStrip();
            dropDown.Items.Add(new ToolStripSeparator());
            dropDown.Opening += (s, e) =>
            {
                this.BeforePopup?.Invoke(this, e);
                if (e.Cancel)
                    return;
                foreach (var item in dropDown.Items.Cast<ToolStripItem>().ToArray())
                    item.Dispose();
                dropDown.Items.Clear();
                this.FillItems(dropDown.Items);
                e.Cancel = dropDown.Items.Count == 0;
            };
            dropDown.Closed += (s, e) => this.CloseUp?.Invoke(this, EventArgs.Empty);
            return dropDown;
        }

        protected virtual void FillItems(ToolStripItemCollection items)
        {
            this.ItemLinks.Fill(items, true, false);
        }
    }

    /// <summary>
    /// Empty control: nothing docks into it, while in DevExpress this control holds the docked
    /// bars.
    /// </summary>
    public class BarDockControl : Control
    {
    }

    /// <summary>
    /// Empty control, unlike DevExpress, where bars can be docked into it.
    /// </summary>
    public class StandaloneBarDockControl : Control
    {
    }
}

namespace DevExpress.XtraBars.ViewInfo
{
    public class BarSelectionInfo
    {
        /// <summary>
        /// Does nothing, while DevExpress closes the active in-place editor here.
        /// </summary>
        public void CloseEditor()
        {
        }
    }
}
