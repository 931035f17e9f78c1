/*
 * Hosts a WinForms WebBrowser in a browser tab page, with a toolbar that calls back into the page
 * as its controller. Connect doesn't navigate itself: it enables a 200 ms timer whose tick
 * navigates to Url once the browser handle is non-zero. Each DocumentCompleted restarts a 500 ms
 * timer, so toolbar URL, tab title, favicon and auto-login updates run once after loads settle.
 * Auto-login reads and updates the inherited AlreadySubmited and SubmitedDate state to limit
 * resubmissions.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Timers;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

// ReSharper disable once CheckNamespace

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    public class FreEmbeddedInternetExplorerBrowserPage : FreEmbeddedWebBrowserPage, IWebBrowserToolbarController
    {
        #region Fields
        private IContainer components;
        private WebBrowser webBrowser;
        /// <summary>
        /// One-shot: enabled by Connect and turned off by its own tick once navigation is
        /// attempted.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private FreWebBrowserToolBar freWebBrowserToolBar;
        /// <summary>
        /// Restarted by every DocumentCompleted; it ticks only after 500 ms pass with no further
        /// completion.
        /// </summary>
        private System.Windows.Forms.Timer webBrowserTimer;
        #endregion

        #region Constructor
        public FreEmbeddedInternetExplorerBrowserPage()
        {
            InitializeComponent();
        }

        public FreEmbeddedInternetExplorerBrowserPage(string url, FreEmbeddedWebBrowserPager freEmbeddedWebBrowserPager, TabPage tabPage, ImageList imlFavicon, Connection connection, IWebConnection webConnection, ContextMenuStrip contextMenuStrip)
            : this()
        {
            this.freWebBrowserToolBar.Controller = this;
            this.SetupUrl(url);

            this.FreEmbeddedWebBrowserPager = freEmbeddedWebBrowserPager;
            this.TabPage = tabPage;
            this.ImageList = imlFavicon;
            // Points at the last image currently in imlFavicon (with 3 images it is 2);
            // webBrowserTimer_Tick later overwrites that slot with the page's icon.
            this.ImageIndex = imlFavicon.Images.Count - 1;

            this.Connection = connection;
            this.WebConnection = webConnection;

            this.InitToolbar(contextMenuStrip);
        }
        #endregion

        #region Properties
        public bool CanGoBack
        {
            get
            {
                return webBrowser.CanGoBack;
            }
        }

        public bool CanGoForward
        {
            get
            {
                return webBrowser.CanGoForward;
            }
        }
        #endregion

        #region Method

        public override bool Connect()
        {
            // Returns true at once; navigation happens later on the timer tick, so true doesn't
            // mean the page loaded.
            timer.Enabled = true;
            return true;
        }

        public void FillAutoLogin(bool alreadySubmitedValue, out bool submited)
        {
            WebBrowserManager.FillAutoLogin(webBrowser, WebConnection, alreadySubmitedValue, out submited);
        }

        public override void FocusContent()
        {
            base.FocusContent();

            try
            {

                // If the browser lacks focus, focus moves to the control and then to the
                // document's active element, so sent keys such as auto-login's {ENTER} reach that
                // element.
                if (webBrowser.Focused) return;

                webBrowser.Focus();
                if (webBrowser.Document != null && webBrowser.Document.ActiveElement != null)
                {
                    webBrowser.Document.ActiveElement.Focus();
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        public void GoBack()
        {
            webBrowser.GoBack();
        }

        public void GoForward()
        {
            webBrowser.GoForward();
        }

        public void Navigate()
        {
            try
            {
                // Navigates to whatever URL the toolbar holds; COM errors are logged silently and
                // not shown.
                webBrowser.Navigate(freWebBrowserToolBar.Url);
            }
            catch (COMException ex)
            {
                LogManager.LogSilentError(ex);
            }
        }

        public void RefreshPage()
        {
            if (webBrowser == null)
            {
                return;
            }
            if (webBrowser.Url == null)
            {
                return;
            }
            // Re-navigates to the current URL; returns quietly when there is no browser or no URL
            // yet.
            webBrowser.Navigate(webBrowser.Url.ToString());
        }

        public void SetControlStates()
        {
            freWebBrowserToolBar.SetControlStates();
        }

        public void Stop()
        {
            webBrowser.Stop();
        }

        protected override void ResetStatus()
        {
            freWebBrowserToolBar.StatusImage = Resources.IELarge;
        }
        #endregion

        #region Private Methods

        private void InitToolbar(ContextMenuStrip contextMenuStrip)
        {
            ResetStatus();
            freWebBrowserToolBar.ToolbarContextMenuStrip = contextMenuStrip;
        }

        private void SetupUrl(string urlParameter)
        {
            this.Url = urlParameter;
            this.freWebBrowserToolBar.Url = urlParameter;
        }


        /// <summary>
        /// Opens the requested URL in a new pager tab and cancels the popup; with tab mode Never,
        /// this browser navigates there instead and cancel is left as given. An empty URL changes
        /// nothing.
        /// </summary>
        private void browser_NewWindow3(ref object disp, ref bool cancel, uint flags, string bstrUrlContext, string bstrUrl)
        {
            if (string.IsNullOrEmpty(bstrUrl)) return;

            if (this.WebConnection.TabPageMode == WebTabPageMode.Never)
            {
                webBrowser.Navigate(bstrUrl);
                return;
            }

            var tab = FreEmbeddedWebBrowserPager.OpenNewTab(bstrUrl);
            tab.Connect();
            cancel = true;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {

            // With a zero handle the timer stays enabled and the tick retries 200 ms later.
            if (webBrowser.Handle == IntPtr.Zero) return;

            // Disabled before navigating so the initial navigation runs only once.
            timer.Enabled = false;
            try
            {
                webBrowser.Navigate(Url);
            }
            catch (ArgumentException ex)
            {
                // An ArgumentException from Navigate is reported as a credential-encoding message;
                // focusing and SetControlStates still run afterwards.
                UIManager.ShowErrorMessage(MsgResources.UnableToNavigateUseUrlEncodeCredentials);
                LogManager.LogSilentError(ex);
            }
            webBrowser.Focus();
            SetControlStates();
        }

        private void webBrowserTimer_Tick(object sender, System.EventArgs e)
        {
            // Stopped first so this tick runs once per settled load; the next DocumentCompleted
            // starts it again.
            webBrowserTimer.Stop();

            if (webBrowser.Url == null) return;

            this.freWebBrowserToolBar.Url = webBrowser.Url.ToString();

            try
            {
                this.TabPage.Text = webBrowser.DocumentTitle;
                ResetStatus();
                this.freWebBrowserToolBar.Favicon = this.WebConnection.ShowFavicon ? ImageManager.GetFavicon(webBrowser.Url.AbsoluteUri, Resources.IESmall, 2000) : Resources.IESmall;

            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return;
            }

            try
            {
                // Copies the toolbar icon into the tab's image-list slot; if that fails, the slot
                // gets a generic web icon.
                ImageList.Images[ImageIndex] = freWebBrowserToolBar.Favicon;
            }
            catch (Exception ex)
            {
                ImageList.Images[ImageIndex] = Resources.DataEntryWebSmall;
                LogManager.LogDebugError(ex);
            }


            // Filling waits until the submit timeout has expired. The first fill happens when
            // nothing was submitted; later fills need a positive ResubmitTimeout. Example:
            // AlreadySubmited true with ResubmitTimeout 0 skips filling on every later load.
            if (WebConnection.AutoFillLogin && SubmitedTimeoutExpired)
            {
                if (!AlreadySubmited || WebConnection.ResubmitTimeout > 0)
                {
                    bool submited;
                    FillAutoLogin(AlreadySubmited, out submited);

                    // A submit control id of [ENTER], in any case, means pressing Enter in the
                    // focused page; that counts as submitted whatever the fill reported.
                    if (WebConnection.SubmitControlId.ToUpper() == "[ENTER]")
                    {
                        FocusContent();
                        SendKeyManager.Send("{ENTER}");
                        submited = true;
                    }

                    if (submited)
                    {
                        // Recording the time lets SubmitedTimeoutExpired hold back the next
                        // attempt.
                        AlreadySubmited = true;
                        this.SubmitedDate = DateTime.Now;
                    }
                }
            }

            SetControlStates();
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Stop then Start resets the 500 ms countdown, so completions in quick succession
            // yield one tick.
            this.webBrowserTimer.Stop();
            this.webBrowserTimer.Start();
        }

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            this.freWebBrowserToolBar.StartProgressRoller();

            var webBrowser = sender as WebBrowser;
            if (webBrowser == null) return;
            // The sender's StatusText is checked for a file extension that must open outside. On a
            // match it opens in external IE, this navigation is cancelled and the toolbar status
            // is reset.
            if (WebBrowserManager.IsForceExternalBrowsingFileExtension(webBrowser.StatusText))
            {
                WebBrowserConnector.OpenBrowser(webBrowser.StatusText, WebBrowserApplication.IE);
                e.Cancel = true;
                ResetStatus();
            }
        }

        private void webBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            // Every new-window request is cancelled, so no separate browser window opens from this
            // page.
            e.Cancel = true;
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            this.webBrowser = new WebBrowser();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.freWebBrowserToolBar = new FreWebBrowserToolBar();
            this.webBrowserTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Location = new Point(0, 36);
            this.webBrowser.Margin = new Padding(0);
            this.webBrowser.MinimumSize = new Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new Size(541, 359);
            this.webBrowser.TabIndex = 6;
            this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            this.webBrowser.Navigating += new WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            this.webBrowser.NewWindow += new CancelEventHandler(this.webBrowser_NewWindow);
            // 
            // timer
            // 
            this.timer.Interval = 200;
            this.timer.Tick += new EventHandler(this.timer1_Tick);
            // 
            // freWebBrowserToolBar
            // 
            this.freWebBrowserToolBar.Controller = null;
            this.freWebBrowserToolBar.Dock = DockStyle.Top;
            this.freWebBrowserToolBar.Favicon = null;
            this.freWebBrowserToolBar.Location = new Point(0, 0);
            this.freWebBrowserToolBar.Margin = new Padding(0);
            this.freWebBrowserToolBar.Name = "freWebBrowserToolBar";
            this.freWebBrowserToolBar.Size = new Size(541, 36);
            this.freWebBrowserToolBar.TabIndex = 7;
            this.freWebBrowserToolBar.Url = "C:\\Dev\\daldevel\\RemoteDesktopManager\\Core\\Resources\\BackSmall.png";
            // 
            // webBrowserTimer
            // 
            this.webBrowserTimer.Interval = 500;
            this.webBrowserTimer.Tick += new EventHandler(this.webBrowserTimer_Tick);
            // 
            // FreEmbeddedInternetExplorerBrowserPage
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.freWebBrowserToolBar);
            this.Margin = new Padding(0);
            this.Name = "FreEmbeddedInternetExplorerBrowserPage";
            this.Size = new Size(541, 395);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
