// Stand-in for the DevExpress library: dock panels shown as docked Windows Forms panels, tab groups and floating tool windows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// Shows dock panels with plain Windows Forms controls: a docked panel with a caption bar, a
    /// TabControl holding child panels as tabs, and a tool window for a floating panel. Managers
    /// are found through a shared static list matched by form. The manager raises the panels'
    /// events and saves a small XML layout of its own.
    /// </summary>
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public enum DockVisibility { Visible, Hidden, AutoHide }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel)
        {
            this.Panel = panel;
        }

        public DockPanel Panel { get; }
    }

    public class DockPanelCancelEventArgs : DockPanelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel)
            : base(panel)
        {
        }

        public bool Cancel { get; set; }
    }

    public class VisibilityChangedEventArgs : DockPanelEventArgs
    {
        public VisibilityChangedEventArgs(DockPanel panel, DockVisibility visibility, DockVisibility oldVisibility)
            : base(panel)
        {
            this.Visibility = visibility;
            this.OldVisibility = oldVisibility;
        }

        public DockVisibility Visibility { get; }
        public DockVisibility OldVisibility { get; }
    }

    public class DockingOptions
    {
        public bool HideImmediatelyOnAutoHide { get; set; }
        public bool ShowCaptionImage { get; set; }
        /// <summary>
        /// Not read: every panel's caption shows its close label, unlike DevExpress, where false
        /// hides the close button.
        /// </summary>
        public bool ShowCloseButton { get; set; } = true;
    }

    public class DockManagerSerializationOptions
    {
        public bool RestoreDockPanelsText { get; set; } = true;
    }

    /// <summary>Knows the dock panels of a form, raises their events and saves their layout.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        private static readonly List<DockManager> managers = new List<DockManager>();
        private readonly List<DockPanel> panels = new List<DockPanel>();

        public DockManager()
        {
            this.RootPanels = new RootPanelCollection(this);
            managers.Add(this);
        }

        public DockManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public event DockPanelEventHandler ActiveChildChanged;
        public event VisibilityChangedEventHandler VisibilityChanged;
        public event DockPanelCancelEventHandler ClosingPanel;

        public ContainerControl Form { get; set; }
        /// <summary>
        /// Images, AutoHideSpeed and TopZIndexControls are stored only and change nothing here.
        /// </summary>
        public object Images { get; set; }
        public int AutoHideSpeed { get; set; } = 1;
        public DockingOptions DockingOptions { get; } = new DockingOptions();
        public DockManagerSerializationOptions SerializationOptions { get; } = new DockManagerSerializationOptions();
        public List<string> TopZIndexControls { get; } = new List<string>();
        public RootPanelCollection RootPanels { get; }
        public DockPanel[] Panels => this.panels.ToArray();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void SaveLayoutToXml(string fileName)
        {
            using (var stream = File.Create(fileName))
                this.SaveLayoutToStream(stream);
        }

        /// <summary>
        /// Writes its own small XML format with only these panel values; DevExpress layout files
        /// use a different format and are not understood by RestoreLayoutFromStream.
        /// </summary>
        public void SaveLayoutToStream(Stream stream)
        {
            var root = new XElement("DockLayout", this.panels.Select(p => new XElement(
                "Panel",
                new XAttribute("ID", p.ID),
                new XAttribute("Text", p.Text ?? string.Empty),
                new XAttribute("Dock", p.Dock),
                new XAttribute("Visibility", p.Visibility),
                new XAttribute("Width", p.Width),
                new XAttribute("Height", p.Height),
                new XAttribute("FloatX", p.FloatLocation.X),
                new XAttribute("FloatY", p.FloatLocation.Y),
                new XAttribute("FloatWidth", p.FloatSize.Width),
                new XAttribute("FloatHeight", p.FloatSize.Height))));
            root.Save(stream);
        }

        public void RestoreFromXml(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                this.RestoreLayoutFromStream(stream);
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            var root = XElement.Load(stream);
            foreach (var element in root.Elements("Panel"))
            {
                var id = new Guid((string)element.Attribute("ID"));
                var panel = this.panels.FirstOrDefault(p => p.ID == id);
                if (panel == null)
                    continue;
                if (this.SerializationOptions.RestoreDockPanelsText)
                    panel.Text = (string)element.Attribute("Text");
                panel.FloatLocation = new Point((int)element.Attribute("FloatX"), (int)element.Attribute("FloatY"));
                panel.FloatSize = new Size((int)element.Attribute("FloatWidth"), (int)element.Attribute("FloatHeight"));
                if (!panel.IsTab)
                {
                    panel.Size = new Size((int)element.Attribute("Width"), (int)element.Attribute("Height"));
                    panel.Dock = (DockingStyle)Enum.Parse(typeof(DockingStyle), (string)element.Attribute("Dock"));
                }

                panel.Visibility = (DockVisibility)Enum.Parse(typeof(DockVisibility), (string)element.Attribute("Visibility"));
            }
        }

        internal static DockManager FromForm(Control form)
        {
            return form == null ? null : managers.FirstOrDefault(m => m.Form == form);
        }

        internal void Register(DockPanel panel)
        {
            if (!this.panels.Contains(panel))
                this.panels.Add(panel);
        }

        internal void OnActiveChildChanged(DockPanel panel)
        {
            this.ActiveChildChanged?.Invoke(this, new DockPanelEventArgs(panel));
        }

        internal void OnVisibilityChanged(DockPanel panel, DockVisibility visibility, DockVisibility old)
        {
            this.VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(panel, visibility, old));
        }

        internal void OnClosingPanel(DockPanelCancelEventArgs e)
        {
            this.ClosingPanel?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            managers.Remove(this);
            base.Dispose(disposing);
        }
    }

    public class RootPanelCollection : List<DockPanel>
    {
        private readonly DockManager manager;

        internal RootPanelCollection(DockManager manager)
        {
            this.manager = manager;
        }

        /// <summary>Registers root panels and puts those without a parent on the manager's form.</summary>
        public void AddRange(DockPanel[] panels)
        {
            foreach (var panel in panels)
            {
                this.Add(panel);
                this.manager.Register(panel);
                if (panel.Parent == null)
                    this.manager.Form?.Controls.Add(panel);
            }
        }
    }

    /// <summary>The client area of a dock panel.</summary>
    public class ControlContainer : Panel
    {
        public DockPanel Panel => this.Parent as DockPanel;
    }

    /// <summary>
    /// A captioned panel docked on a side of the form, shown as a tool window when floating.
    /// Dock panels added to a tabbed panel become its tabs.
    /// </summary>
    public class DockPanel : Panel
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill, Alignment = TabAlignment.Bottom, Visible = false };
        private readonly List<DockPanel> children = new List<DockPanel>();
        private DockingStyle dock = DockingStyle.Left;
        private DockVisibility visibility = DockVisibility.Visible;
        private bool visible = true;
        private Form floatForm;
        private DockManager manager;

        public DockPanel()
        {
            var close = new Label { Text = "×", Dock = DockStyle.Right, Width = 18, TextAlign = ContentAlignment.MiddleCenter };
            close.Click += (s, e) => this.Close();
            this.caption.Controls.Add(close);
            base.Controls.Add(this.tabs);
            base.Controls.Add(this.caption);
            this.tabs.SelectedIndexChanged += (s, e) => this.Manager?.OnActiveChildChanged(this.ActiveChild);
        }

        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelEventHandler Expanded;

        public Guid ID { get; set; } = Guid.NewGuid();
        public int ImageIndex { get; set; } = -1;
        public Size OriginalSize { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }
        public bool FloatVertical { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; } = new Size(300, 300);
        /// <summary>
        /// Tabbed is not read: any dock panel added to another becomes a tab, while DevExpress
        /// arranges child panels side by side unless Tabbed is true.
        /// </summary>
        public bool Tabbed { get; set; }

        public DockPanel ParentPanel { get; private set; }
        public bool IsTab => this.ParentPanel != null;
        public ControlContainer ControlContainer => base.Controls.OfType<ControlContainer>().FirstOrDefault();

        public DockManager Manager => this.manager ?? this.ParentPanel?.Manager;

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.caption.Text = value;
                if (this.floatForm != null)
                    this.floatForm.Text = value;
                if (this.Parent is TabPage page)
                    page.Text = value;
            }
        }

        public new DockingStyle Dock
        {
            get { return this.dock; }
            set
            {
                this.dock = value;
                this.ApplyDock();
            }
        }

        /// <summary>The panel's own visibility, whether or not its tab or form is shown now.</summary>
        public new bool Visible
        {
            get { return this.visible; }
            set { this.Visibility = value ? (this.visibility == DockVisibility.AutoHide ? DockVisibility.AutoHide : DockVisibility.Visible) : DockVisibility.Hidden; }
        }

        public DockVisibility Visibility
        {
            get { return this.visible ? this.visibility : DockVisibility.Hidden; }
            set
            {
                var old = this.Visibility;
                this.visible = value != DockVisibility.Hidden;
                if (value != DockVisibility.Hidden)
                    this.visibility = value;
                this.ApplyVisible();
                if (old != this.Visibility)
                    this.Manager?.OnVisibilityChanged(this, this.Visibility, old);
            }
        }

        public DockPanel ActiveChild
        {
            get { return this.tabs.SelectedTab?.Controls.OfType<DockPanel>().FirstOrDefault(); }
            set
            {
                if (value?.Parent is TabPage page && this.tabs.TabPages.Contains(page))
                    this.tabs.SelectedTab = page;
            }
        }

        public void ShowSliding()
        {
            this.Visible = true;
            this.Expanded?.Invoke(this, new DockPanelEventArgs(this));
        }

        /// <summary>
        /// Auto-hide is not imitated: these methods do nothing, and a panel with AutoHide
        /// visibility is shown as an ordinary docked panel, unlike DevExpress, which collapses it
        /// to a tab at the form's edge.
        /// </summary>
        public void HideImmediately()
        {
        }

        public void HideSliding()
        {
        }

        public void Close()
        {
            var args = new DockPanelCancelEventArgs(this);
            this.ClosingPanel?.Invoke(this, args);
            this.Manager?.OnClosingPanel(args);
            if (!args.Cancel)
                this.Visible = false;
        }

        protected override ControlCollection CreateControlsInstance()
        {
            return new DockPanelControls(this);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (this.Parent is Form form && this.Parent != this.floatForm)
            {
                this.manager = DockManager.FromForm(form) ?? this.manager;
                this.manager?.Register(this);
                form.Controls.SetChildIndex(this, 0);
                var client = form.Controls.OfType<MdiClient>().FirstOrDefault();
                if (client != null)
                    form.Controls.SetChildIndex(client, 0);
                this.ApplyDock();
            }
        }

        private void AddChild(DockPanel child)
        {
            child.ParentPanel = this;
            this.children.Add(child);
            this.Manager?.Register(child);
            child.caption.Visible = false;
            child.dock = DockingStyle.Fill;
            base.Dock = DockStyle.Fill;
            this.tabs.Visible = true;
            this.SyncTabs();
        }

        /// <summary>A tab for each visible child, in the order they were added.</summary>
        private void SyncTabs()
        {
            var active = this.ActiveChild;
            var wanted = this.children.Where(c => c.visible).ToList();
            foreach (var child in this.children)
            {
                var page = child.Parent as TabPage;
                if (page == null)
                {
                    page = new TabPage(child.Text);
                    child.SetParentSilently(page);
                }

                bool shown = this.tabs.TabPages.Contains(page);
                if (child.visible && !shown)
                    this.tabs.TabPages.Insert(Math.Min(wanted.IndexOf(child), this.tabs.TabPages.Count), page);
                else if (!child.visible && shown)
                    this.tabs.TabPages.Remove(page);
            }

            if (active != null && active.visible)
                this.ActiveChild = active;
        }

        private void SetParentSilently(TabPage page)
        {
            base.Dock = DockStyle.Fill;
            page.Controls.Add(this);
        }

        private void ApplyDock()
        {
            if (this.ParentPanel != null)
                return;
            if (this.dock == DockingStyle.Float)
            {
                this.ApplyVisible();
                return;
            }

            if (this.floatForm != null && this.Parent == this.floatForm && this.manager?.Form != null)
            {
                this.floatForm.Hide();
                this.manager.Form.Controls.Add(this);
            }

            switch (this.dock)
            {
                case DockingStyle.Top: base.Dock = DockStyle.Top; break;
                case DockingStyle.Bottom: base.Dock = DockStyle.Bottom; break;
                case DockingStyle.Right: base.Dock = DockStyle.Right; break;
                case DockingStyle.Fill: base.Dock = DockStyle.Fill; break;
                default: base.Dock = DockStyle.Left; break;
            }
        }

        private void ApplyVisible()
        {
            if (this.ParentPanel != null)
            {
                base.Visible = this.visible;
                this.ParentPanel.SyncTabs();
                return;
            }

            if (this.dock == DockingStyle.Float && this.visible && this.manager?.Form is Form owner && owner.IsHandleCreated)
            {
                if (this.floatForm == null || this.floatForm.IsDisposed)
                {
                    this.floatForm = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Text = this.Text };
                    this.floatForm.FormClosing += (s, e) =>
                    {
                        if (e.CloseReason != CloseReason.UserClosing)
                            return;
                        e.Cancel = true;
                        this.Close();
                    };
                }

                this.floatForm.Location = this.FloatLocation;
                this.floatForm.Size = this.FloatSize;
                base.Dock = DockStyle.Fill;
                this.caption.Visible = false;
                this.floatForm.Controls.Add(this);
                base.Visible = true;
                this.floatForm.Show(owner);
                return;
            }

            if (this.floatForm != null && this.Parent == this.floatForm)
            {
                this.FloatLocation = this.floatForm.Location;
                this.FloatSize = this.floatForm.Size;
                this.floatForm.Hide();
            }

            this.caption.Visible = true;
            base.Visible = this.visible;
        }

        private sealed class DockPanelControls : ControlCollection
        {
            private readonly DockPanel owner;

            public DockPanelControls(DockPanel owner)
                : base(owner)
            {
                this.owner = owner;
            }

            public override void Add(Control value)
            {
                if (value is DockPanel child)
                {
                    this.owner.AddChild(child);
                    return;
                }

                base.Add(value);
                if (value is ControlContainer)
                {
                    value.Dock = DockStyle.Fill;
                    value.BringToFront();
                }
            }
        }
    }
}
