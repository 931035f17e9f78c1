#if CORE_RDM
using System;
using Daldevel.RemoteDesktopManager.Business;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;
using EO.WebBrowser;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    public partial class FreEmbeddedChromeBrowserPage : FreEmbeddedWebBrowserPage, IWebBrowserToolbarController
    {
        private System.ComponentModel.IContainer components;
        private FreWebBrowserToolBar freWebBrowserToolBar;
        private EO.WebBrowser.WinForm.WebControl webBrowser;
        private EO.WebBrowser.WebView webView;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Timer webBrowserTimer;

        public FreEmbeddedChromeBrowserPage()
        {
            EO.WebBrowser.Runtime.AddLicense("YOUR_EO_WEBBROWSER_LICENSE_KEY");
            InitializeComponent();
        }

        public FreEmbeddedChromeBrowserPage(string url, FreEmbeddedWebBrowserPager freEmbeddedWebBrowserPager,
            TabPage tabPage, ImageList imlFavicon, Connection connection, IWebConnection webConnection, ContextMenuStrip contextMenuStrip)
            : this()
        {
            this.freWebBrowserToolBar.Controller = this;
            SetupUrl(url);
            this.FreEmbeddedWebBrowserPager = freEmbeddedWebBrowserPager;
            this.TabPage = tabPage;
            this.ImageList = imlFavicon;
            this.ImageIndex = imlFavicon.Images.Count - 1;
            this.WebConnection = webConnection;
            this.Connection = connection;
            InitToolbar(contextMenuStrip);
            this.webView.Url = this.freWebBrowserToolBar.Url;

        }
        #region IWebBrowserToolbar members

        public bool CanGoBack
        {
            get { return this.webView.CanGoBack; }
        }

        public bool CanGoForward
        {
            get { return this.webView.CanGoForward; }
        }


        public override bool Connect()
        {
            return true;
        }

        public void FillAutoLogin(bool alreadySubmitedValue, out bool submited)
        {
            WebBrowserManager.FillAutoLogin(this.webView, this.webBrowser, this.WebConnection, alreadySubmitedValue, out submited);
        }



        public override void FocusContent()
        {
        }

        public void GoBack()
        {
            this.webView.ExecCommand(100);
        }

        public void GoForward()
        {
            this.webView.ExecCommand(101);
        }

        public void Navigate()
        {
            try
            {
                this.webView.Url = freWebBrowserToolBar.Url;
            }
            catch (COMException ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        public void RefreshPage()
        {
            if (this.webBrowser == null)
                return;

            if (webView.Url == string.Empty)
                return;

            this.webView.ExecCommand(102);
        }

        public void SetControlStates()
        {
            this.freWebBrowserToolBar.SetControlStates();
        }

        public void Stop()
        {
            this.webView.ExecCommand(104);
        }
        #endregion

        #region Methods
        protected override void ResetStatus()
        {
            freWebBrowserToolBar.StatusImage = Resources.GoogleChromeLarge;
        }
        #endregion


        private void InitToolbar(ContextMenuStrip contextMenuStrip)
        {
            ResetStatus();
            this.freWebBrowserToolBar.ToolbarContextMenuStrip = contextMenuStrip;
        }

        private void SetupUrl(string urlParameter)
        {
            string url = urlParameter;
            Url = url;
            this.freWebBrowserToolBar.Url = url;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void webBrowserTimer_Tick(object sender, EventArgs e)
        {
            this.webBrowserTimer.Stop();

            if (webView.Url == string.Empty)
                return;

            try
            {
                this.TabPage.Text = this.webView.Title;
                this.ResetStatus();

                if (this.WebConnection.ShowFavicon)
                {
                    this.freWebBrowserToolBar.Favicon = ImageManager.GetFavicon(this.webView.Url, Resources.GoogleChromeSmall, 2000);
                }
                else
                {
                    this.freWebBrowserToolBar.Favicon = Resources.GoogleChromeSmall;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return;
            }
            try
            {
                ImageList.Images[ImageIndex] = this.freWebBrowserToolBar.Favicon;
            }
            catch (Exception ex)
            {
                ImageList.Images[ImageIndex] = Resources.DataEntryWebSmall;
                LogManager.LogDebugError(ex);
            }

            if (this.WebConnection.AutoFillLogin)
            {
                if (SubmitedTimeoutExpired && (!AlreadySubmited || this.WebConnection.ResubmitTimeout > 0))
                {
                    bool submittedTemp;
                    FillAutoLogin(AlreadySubmited, out submittedTemp);

                    // Some site uses the enter key after the last control
                    if (this.WebConnection.SubmitControlId.ToUpper() == "[ENTER]")
                    {
                        this.FocusContent();
                        SendKeyManager.Send("{ENTER}");
                        submittedTemp = true;
                    }

                    if (submittedTemp)
                    {
                        AlreadySubmited = true;
                        this.SubmitedDate = DateTime.Now;
                    }
                }
            }

            this.SetControlStates();
        }

        private void webView_CertificateError(object sender, CertificateErrorEventArgs e)
        {
            if (!this.WebConnection.IgnoreCertificateErrors)
            {
                var result = UIManager.ShowYesNoCancelMessage(Resources.GoogleChromeLarge, MsgResources.The_site_s_security_certificate_is_not_trusted_, MsgResources.Proceed_anyway, MsgResources.Back_to_safety);
                if (result != DialogResult.Yes)
                    return;
            }
            e.Continue();
        }

        private void webView_NewWindow(object sender, NewWindowEventArgs e)
        {
            webView.Url = e.TargetUrl;
        }

        private void webView_UrlChanged(object sender, EventArgs e)
        { 
            this.freWebBrowserToolBar.Url = this.webView.Url;

            this.webBrowserTimer.Stop();
            this.webBrowserTimer.Start();
            this.webBrowser.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            if (this.freWebBrowserToolBar != null)
                this.freWebBrowserToolBar.Controller = null;

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FreEmbeddedChromeBrowserPage));
            this.freWebBrowserToolBar = new FreWebBrowserToolBar();
            this.webBrowser = new EO.WebBrowser.WinForm.WebControl();
            this.webView = new EO.WebBrowser.WebView();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.webBrowserTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // freWebBrowserToolBar
            // 
            this.freWebBrowserToolBar.Controller = null;
            this.freWebBrowserToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWebBrowserToolBar.Favicon = ((System.Drawing.Image)(resources.GetObject("freWebBrowserToolBar.Favicon")));
            this.freWebBrowserToolBar.Location = new System.Drawing.Point(0, 0);
            this.freWebBrowserToolBar.Margin = new System.Windows.Forms.Padding(0);
            this.freWebBrowserToolBar.Name = "freWebBrowserToolBar";
            this.freWebBrowserToolBar.Size = new System.Drawing.Size(541, 36);
            this.freWebBrowserToolBar.TabIndex = 7;
            this.freWebBrowserToolBar.Url = "C:\\Dev\\daldevel\\RemoteDesktopManager\\Core\\Resources\\BackSmall.png";
            // 
            // webBrowser
            // 
            this.webBrowser.BackColor = System.Drawing.Color.White;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 36);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(541, 359);
            this.webBrowser.TabIndex = 8;
            this.webBrowser.Text = "webBrowser";
            this.webBrowser.WebView = this.webView;
            // 
            // webView
            // 
            this.webView.UnloadDelay = 0;
            this.webView.Url = "";
            this.webView.UrlChanged += new System.EventHandler(this.webView_UrlChanged);
            this.webView.NewWindow += new EO.WebBrowser.NewWindowHandler(this.webView_NewWindow);
            this.webView.CertificateError += new EO.WebBrowser.CertificateErrorHandler(this.webView_CertificateError);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 200;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // webBrowserTimer
            // 
            this.webBrowserTimer.Enabled = true;
            this.webBrowserTimer.Interval = 500;
            this.webBrowserTimer.Tick += new System.EventHandler(this.webBrowserTimer_Tick);
            // 
            // FreEmbeddedChromeBrowserPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.freWebBrowserToolBar);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FreEmbeddedChromeBrowserPage";
            this.Size = new System.Drawing.Size(541, 395);
            this.ResumeLayout(false);

        }
    }

    
}
#endif
