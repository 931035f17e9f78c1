using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmUndockedContainer : Form, IFormConnectionContainer, IForm, Managers.IUndockedContainer
    {
        public const int DockMenuID = 1000;
        public const int FullScreenMenuID = 1001;
        public const int FullWorkAreaScreenMenuID = 1002;

        private string placementID = null;
        private bool changing = false;
        private string title;

        public FrmUndockedContainer()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Icon = UIManager.ApplicationIcon;
            InitializeComponent();
            Setup();           
        }

        public FrmUndockedContainer(Connection connection, bool isConnected)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Icon = UIManager.ApplicationIcon;
            InitializeComponent();
            this.Connection = connection;
            IsConnected = isConnected;
            Setup();
        }

        public bool CanClose
        {
            get { return true; }
        }

        public Connection Connection
        {
            get;
            private set;
        }

        public FreEmbeddedView EmbeddedView
        {
            get
            {
                if (this.Controls.Count == 0)
                    return null;

                foreach (Control control in this.Controls)
                {
                    FreEmbeddedView freEmbeddedView = control as FreEmbeddedView;
                    if (freEmbeddedView != null)
                        return freEmbeddedView;
                }

                return null;
            }
        }

        public FrmEmbeddedContainer FrmEmbeddedContainer
        { get; set; }

        public bool FullScreen
        {
            get { return this.FormBorderStyle == System.Windows.Forms.FormBorderStyle.None; }
        }

        public string GroupTab
        {
            get { return FrmEmbeddedContainer == null ? string.Empty : FrmEmbeddedContainer.GroupTab; }
            set
            {
                if (FrmEmbeddedContainer == null)
                    return;

                FrmEmbeddedContainer.GroupTab = value;
            }
        }

        public Image Image { get; set; }

        public bool IsConnected { get; set; }

        public bool IsFullWorkAreaScreen
        {
            get { return WinFormsUtils.GetIsVisibleInternal(freEmbeddedFullscreenToolbar); }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                if (TitleChanged != null)
                    TitleChanged(this, System.EventArgs.Empty);
                SetText();
            }
        }

        public event EventHandler TitleChanged;

        public void Collapse()
        {
            this.tmCollapse.Start();
        }

        public void Expand()
        {
            tmCollapse.Stop();
            ShowToolbar();
        }

        FrmUndockedContainer IFormConnectionContainer.FrmUndockedContainer
        {
            get { return null; }
        }

        public bool LoadPlacement(string id)
        {
            placementID = id;
            return FrmBase.SetPlacement(this, OptionManager.OptionExtension.GetPlacement(id));
        }

        public void Minimize()
        {
            changing = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            WindowState = FormWindowState.Minimized;
            changing = false;
        }

        public void RefreshToolTip(bool force = false)
        { }

        public void SavePlacement()
        {
            if (string.IsNullOrEmpty(placementID))
                return;

            var placement = FrmBase.GetPlacement(this);
            OptionManager.OptionExtension.SavePlacement(placementID, placement);
        }

        public Form ToForm()
        {
            return this;
        }

        public void Toggle()
        {
            if (FormBorderStyle == System.Windows.Forms.FormBorderStyle.Sizable)
            {
                ToggleFullWorkAreaScreen();
                return;
            }

            DoSizable();
        }

        public void ToggleEmbedded()
        {
            EmbeddedViewManager.DockView(this);
        }

        public void ToggleFullScreen()
        {
            EmbeddedView.ToggleFullscreen();
        }

        public void ToggleFullWorkAreaScreen()
        {
            EmbeddedView.CancelFullscreen();
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            WindowState = FormWindowState.Maximized;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            ShowTogglePanel();
            ShowToolbar();
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            if (WindowState == FormWindowState.Maximized)
            {
                if (!changing && Connection != null && Connection.ScreenSize == ScreenSize.CurrentWorkAreaSize &&
                    FormBorderStyle != System.Windows.Forms.FormBorderStyle.None)
                {
                    ToggleFullWorkAreaScreen();
                }

                this.Refresh();
                this.Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            if (m.Msg == WM_SYSCOMMAND)
            {

                switch (m.WParam.ToInt32())
                {
                    case DockMenuID:
                        EmbeddedViewManager.DockView(FrmEmbeddedContainer);
                        return;
                    case FullScreenMenuID:
                        ToggleFullScreen();
                        return;
                    case FullWorkAreaScreenMenuID:
                        ToggleFullWorkAreaScreen();
                        return;
                }
            }

            base.WndProc(ref m);
        }
        private void DoCollapse()
        {
            freEmbeddedFullscreenToolbar.Visible = false;
        }

        private void DoSizable()
        {
            changing = true;
            try
            {
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                WindowState = FormWindowState.Normal;
                freEmbeddedFullscreenToolbar.Visible = false;
                panel.Visible = false;
                EmbeddedView.FocusContent(false);
            }
            finally
            {
                changing = false;
            }
        }

        private void FrmEmbeddedContainer_Resize(object sender, EventArgs e)
        {
            if (this.EmbeddedView != null)
                this.EmbeddedView.ParentResize();
        }

        private void FrmUndockedContainer_FormClosed(object sender, FormClosedEventArgs e)
        {
            SavePlacement();
            freEmbeddedFullscreenToolbar.UndockedContainer = null;
            var embeddedForm = FrmEmbeddedContainer;
            if (embeddedForm == null)
                return;

            EmbeddedViewManager.Close((IFormConnectionContainer)embeddedForm);
        }

        private void FrmUndockedContainer_Load(object sender, System.EventArgs e)
        {
            IntPtr menu = WinAPI.GetSystemMenu(this.Handle, false);
            WinAPI.InsertMenu(menu, 5, 0xC00, 0, string.Empty);
            WinAPI.InsertMenu(menu, 6, 0x400, FrmUndockedContainer.DockMenuID, UIResources.mnuDock);

            if (this.EmbeddedView != null && this.EmbeddedView.SupportFullScreen)
            {
                WinAPI.InsertMenu(menu, 6, 0x400, FrmUndockedContainer.FullScreenMenuID, UIResources.mnuToggleFullscreen);
                WinAPI.InsertMenu(menu, 6, 0x400, FrmUndockedContainer.FullWorkAreaScreenMenuID, UIResources.mnuToggleFullWorkAreaScreen);
            }

            DoSizable();
        }

        private void SetText()
        {
            Text = Title;
        }

        private void Setup()
        {
            freEmbeddedFullscreenToolbar.UndockedContainer = this;
            if (Connection != null)
                freEmbeddedFullscreenToolbar.Caption = Connection.NameFormatted;
        }

        private void ShowTogglePanel()
        {
            panel.Visible = true;
            panel.Height = 4;
            panel.BringToFront();
        }

        private void ShowToolbar()
        {
            freEmbeddedFullscreenToolbar.Visible = true;
            freEmbeddedFullscreenToolbar.Height = 55;
            freEmbeddedFullscreenToolbar.BringToFront();
        }

        private void panel_MouseEnter(object sender, EventArgs e)
        {
            Expand();
        }

        private void tmCollapse_Tick(object sender, EventArgs e)
        {
            tmCollapse.Stop();
            DoCollapse();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            try
            {
                base.Dispose(disposing);
            }
            catch { 
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer tmCollapse;
        private System.Windows.Forms.Panel panel;
        private Daldevel.RemoteDesktopManager.Frames.FreEmbeddedFullscreenToolbar freEmbeddedFullscreenToolbar;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmCollapse = new System.Windows.Forms.Timer(this.components);
            this.panel = new System.Windows.Forms.Panel();
            this.freEmbeddedFullscreenToolbar = new Daldevel.RemoteDesktopManager.Frames.FreEmbeddedFullscreenToolbar();
            this.SuspendLayout();
            // 
            // tmCollapse
            // 
            this.tmCollapse.Interval = 2000;
            this.tmCollapse.Tick += new System.EventHandler(this.tmCollapse_Tick);
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(524, 4);
            this.panel.TabIndex = 2;
            this.panel.MouseEnter += new System.EventHandler(this.panel_MouseEnter);
            // 
            // freEmbeddedFullscreenToolbar
            // 
            this.freEmbeddedFullscreenToolbar.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.freEmbeddedFullscreenToolbar.BackColor = System.Drawing.Color.Transparent;
            this.freEmbeddedFullscreenToolbar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freEmbeddedFullscreenToolbar.Caption = "Connection";
            this.freEmbeddedFullscreenToolbar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freEmbeddedFullscreenToolbar.Location = new System.Drawing.Point(82, 2);
            this.freEmbeddedFullscreenToolbar.Name = "freEmbeddedFullscreenToolbar";
            this.freEmbeddedFullscreenToolbar.Pinned = true;
            this.freEmbeddedFullscreenToolbar.Size = new System.Drawing.Size(362, 60);
            this.freEmbeddedFullscreenToolbar.TabIndex = 1;
            this.freEmbeddedFullscreenToolbar.UndockedContainer = null;
            // 
            // FrmUndockedContainer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(524, 309);
            this.Controls.Add(this.freEmbeddedFullscreenToolbar);
            this.Controls.Add(this.panel);
            this.KeyPreview = true;
            this.Name = "FrmUndockedContainer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmUndockedContainer_FormClosed);
            this.Load += new System.EventHandler(this.FrmUndockedContainer_Load);
            this.Resize += new System.EventHandler(this.FrmEmbeddedContainer_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        #region IForm Members

        Form IForm.ActiveMdiChild
        {
            get { return this.ActiveMdiChild; }
        }

        bool IForm.IsDisposed
        {
            get { return this.IsDisposed; }
        }

        System.Drawing.Rectangle IForm.ClientRectangle
        {
            get { return this.ClientRectangle; }
        }

        Control.ControlCollection IForm.Controls
        {
            get { return this.Controls; }
        }

        Form[] IForm.MdiChildren
        {
            get { return this.MdiChildren; }
        }

        bool IForm.ShowInTaskbar
        {
            get
            {
                return this.ShowInTaskbar;
            }
            set
            {
                this.ShowInTaskbar = value;
            }
        }

        bool IForm.TopMost
        {
            get
            {
                return this.TopMost;
            }
            set
            {
                this.TopMost = value;
            }
        }        

        bool IForm.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        Icon IForm.Icon
        {
            get
            {
                return this.Icon;
            }
            set
            {
                this.Icon = value;
            }
        }

        FormWindowState IForm.WindowState
        {
            get
            {
                return this.WindowState;
            }
            set
            {
                this.WindowState = value;
            }
        }

        void IForm.Activate()
        {
            this.Activate();
        }

        void IForm.Close()
        {
            this.Close();
        }

        void IForm.LayoutMdi(MdiLayout a)
        {
            this.LayoutMdi(a);
        }

        void IForm.Show()
        {
            base.Show();
        }

        #endregion

        #region IUndockedContainer Members

        void Managers.IUndockedContainer.Close()
        {
            this.Close();
        }

        #endregion
    }
}
