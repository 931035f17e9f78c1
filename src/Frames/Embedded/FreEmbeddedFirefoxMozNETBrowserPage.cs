/*
 * Hosts a MozNet browser view in a tab, with a toolbar above it, for one web connection. The
 * constructor records the tab, the favicon slot and the connection, writes the connection's proxy
 * choice into MozUserPreferences.User, and sets this page as the toolbar's Controller. Connect
 * only starts a timer; the first navigation happens in timer_Tick once the view has a handle.
 * Browser events then update shared state. DocumentCompleted refreshes the toolbar address, the
 * tab title and the favicon slot, and may fill and submit a login form through the id-or-name
 * element lookup. CreateWindow and Navigating send new windows to this view, to a new tab or to an
 * external browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Se7enSoft.MozNet;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    public class FreEmbeddedFirefoxMozNETBrowserPage : FreEmbeddedWebBrowserPage, IWebBrowserToolbarController
    {

        private IContainer components;
        /// <summary>
        /// Polled every 200 ms after Connect until the view is ready for its first navigation;
        /// timer_Tick disables it after that one navigation.
        /// </summary>
        private Timer timer;
        private FreWebBrowserToolBar freWebBrowserToolBar;
        private MozWebView webBrowser;
        private Panel panel1;

        /// <summary>
        /// Runs once per process, before the first page is built. MozNet is initialized with the
        /// XulRunner folder only when the process is x86; on other architectures nothing is
        /// initialized here.
        /// </summary>
        static FreEmbeddedFirefoxMozNETBrowserPage()
        {
            if (SystemUtils.RunningInX86)
            {
                MozNetHelper.Initialize("Applications\\XulRunner");
            }
        }
        
        public FreEmbeddedFirefoxMozNETBrowserPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. InitializeComponent, reached through this(), must create the toolbar
        /// before its Controller and Url are set. WebConnection must be assigned before the proxy
        /// switch reads it.
        /// </summary>
        public FreEmbeddedFirefoxMozNETBrowserPage(string url, FreEmbeddedWebBrowserPager freEmbeddedWebBrowserPager, TabPage tabPage, ImageList imlFavicon, Connection connection, IWebConnection webConnection, ContextMenuStrip contextMenuStrip)
            : this()
        {
            this.freWebBrowserToolBar.Controller = this;
            this.SetupUrl(url);

            this.FreEmbeddedWebBrowserPager = freEmbeddedWebBrowserPager;
            this.TabPage = tabPage;
            this.ImageList = imlFavicon;
            // The page takes the last slot of the shared favicon list, and DocumentCompleted later
            // overwrites that slot so the tab icon follows the site; an empty list gives -1.
            this.ImageIndex = imlFavicon.Images.Count - 1;

            this.Connection = connection;
            this.WebConnection = webConnection;

            // Proxy settings go into MozUserPreferences.User, not into this view. A
            // MozillaProxyType with no case below leaves the proxy preferences as they were.
            switch (this.WebConnection.MozillaProxyType)
            {
                case MozillaNetworkProxyType.ManualProxyConfiguration:
                    // Manual mode first clears the backup host and port preferences. It then
                    // points FTP, HTTP, SOCKS and SSL at the same ProxyUrl and ProxyPort with
                    // share_proxy_settings on, and network.proxy.type takes the enum's integer
                    // value.
                    MozUserPreferences.User["network.proxy.backup.ftp"] = string.Empty;
                    MozUserPreferences.User["network.proxy.backup.ftp_port"] = 0;
                    MozUserPreferences.User["network.proxy.backup.socks"] = string.Empty;
                    MozUserPreferences.User["network.proxy.backup.socks_port"] = 0;
                    MozUserPreferences.User["network.proxy.backup.ssl"] = string.Empty;
                    MozUserPreferences.User["network.proxy.backup.ssl_port"] = 0;

                    MozUserPreferences.User["network.proxy.ftp"] = this.WebConnection.ProxyUrl;
                    MozUserPreferences.User["network.proxy.ftp_port"] = this.WebConnection.ProxyPort;
                    MozUserPreferences.User["network.proxy.http"] = this.WebConnection.ProxyUrl;
                    MozUserPreferences.User["network.proxy.http_port"] = this.WebConnection.ProxyPort;
                    MozUserPreferences.User["network.proxy.share_proxy_settings"] = true;
                    MozUserPreferences.User["network.proxy.socks"] = this.WebConnection.ProxyUrl;
                    MozUserPreferences.User["network.proxy.socks_port"] = this.WebConnection.ProxyPort;
                    MozUserPreferences.User["network.proxy.ssl"] = this.WebConnection.ProxyUrl;
                    MozUserPreferences.User["network.proxy.ssl_port"] = this.WebConnection.ProxyPort;
                    MozUserPreferences.User["network.proxy.type"] = (int)this.WebConnection.MozillaProxyType;

                    break;

                case MozillaNetworkProxyType.NoProxy:
                case MozillaNetworkProxyType.UseSystemProxySettings:
                    MozUserPreferences.User["network.proxy.type"] = (int)this.WebConnection.MozillaProxyType;
                    break;
            }

            this.InitToolbar(contextMenuStrip);
        }

        public bool CanGoBack
        {
            get { return this.webBrowser.CanGoBack; }
        }

        public bool CanGoForward
        {
            get { return this.webBrowser.CanGoForward; }
        }

        /// <summary>
        /// Does not navigate directly: it enables the timer, and timer_Tick navigates once the view
        /// has a handle. The result is therefore always true, even though nothing has loaded yet.
        /// </summary>
        public override bool Connect()
        {
            this.timer.Enabled = true;
            return true;
        }

        /// <summary>
        /// Fills the configured user, password and domain fields. It clicks the submit control only
        /// when both user and password were set and alreadySubmitedValue is false; the domain
        /// result does not affect submission. For example, with ids for user, password and submit
        /// but an empty WebBrowserPassword, SetElementValue returns false for the password, no
        /// click happens and submited stays false.
        /// </summary>
        public void FillAutoLogin(bool alreadySubmitedValue, out bool submited)
        {
            MozWebDocument document = this.webBrowser.Document;
            submited = false;
            if (document == null)
            {
                return;
            }

            bool passwordSettted = false;

            bool userSettted = false;

            if (!string.IsNullOrEmpty(this.WebConnection.UserNameControlId))
            {
                userSettted = SetElementValue(document, this.WebConnection.UserNameControlId, this.WebConnection.WebBrowserUserName);
            }

            if (!string.IsNullOrEmpty(this.WebConnection.PasswordControlId))
            {
                passwordSettted = SetElementValue(document, this.WebConnection.PasswordControlId, this.WebConnection.WebBrowserPassword);
            }

            if (!string.IsNullOrEmpty(this.WebConnection.DomainControlId))
            {
                SetElementValue(document, this.WebConnection.DomainControlId, this.WebConnection.WebBrowserDomain);
            }

            if (!string.IsNullOrEmpty(this.WebConnection.SubmitControlId))
            {
                if (userSettted)
                {
                    if (passwordSettted && !alreadySubmitedValue)
                    {
                        this.ClickElement(document, this.WebConnection.SubmitControlId);
                        submited = true;
                    }
                }
            }
        }
        
        public override void FocusContent()
        {
            base.FocusContent();
            this.webBrowser.Focus();
        }

        public void GoBack()
        {
            this.webBrowser.GoBack();
        }

        public void GoForward()
        {
            this.webBrowser.GoForward();
        }

        public void Navigate()
        {
            this.webBrowser.Navigate(this.freWebBrowserToolBar.Url, (object)null);
        }

        /// <summary>
        /// Picks the address in this order: the view's current Url when it is non-empty, else the
        /// toolbar's address, else the Url given at construction. With a loaded page the toolbar
        /// text is ignored, and if all three are empty nothing is navigated.
        /// </summary>
        public void RefreshPage()
        {
            if (this.webBrowser == null)
            {
                return;
            }            

            string url = this.freWebBrowserToolBar.Url;

            if (string.IsNullOrEmpty(url))
            {
                url = this.Url;
            }

            if ((this.webBrowser.Url != null) && !string.IsNullOrEmpty(this.webBrowser.Url.ToString()))
            {
                url = this.webBrowser.Url.ToString();
            }

            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            this.webBrowser.Navigate(url, (object)null);
        }

        public void SetControlStates()
        {
            this.freWebBrowserToolBar.SetControlStates();
        }

        public void Stop()
        {
            this.webBrowser.Stop();
        }

        protected override void ResetStatus()
        {
            this.freWebBrowserToolBar.StatusImage = Resources.FirefoxLarge;
        }

        /// <summary>
        /// Looks up by id first and returns that single element when it is found. Otherwise it
        /// walks the document's nodes and compares the name attribute, ignoring case. Matches below
        /// the top level are collected by FindControlByName and returned together. If there are
        /// none, the result is a one-element array holding the first top-level match, or null,
        /// which callers skip.
        /// </summary>
        private static MozDomElement[] FindControlByIdAndName(MozWebDocument mozWebDocument, string controlId)
        {
            MozDomElement domElement = mozWebDocument.GetElementById(controlId);
            if (domElement == null)
            {
                List<MozDomElement> result = new List<MozDomElement>();

                foreach (MozDomNode node in mozWebDocument.ChildNodes)
                {
                    MozDomElement element = node as MozDomElement;
                    if (element != null)
                    {
                        if (element.GetAttribute("name").ToUpper() == controlId.ToUpper())
                        {
                            domElement = element;
                            break;
                        }

                        FindControlByName(node.ChildNodes, controlId, result);
                    }
                    else
                    {
                        FindControlByName(node.ChildNodes, controlId, result);
                    }
                }

                if (result.Count > 0)
                {
                    return result.ToArray();
                }
            }

            return new[] { domElement };
        }

        /// <summary>
        /// Recursive depth-first search that appends every element whose name attribute equals
        /// controlId, ignoring case, in document order. A null child collection ends that branch.
        /// </summary>
        private static void FindControlByName(IEnumerable<MozDomNode> childNodes, string controlId, List<MozDomElement> result)
        {
            if (childNodes == null)
            {
                return;
            }

            foreach (MozDomNode childNode in childNodes)
            {
                MozDomElement childElement = childNode as MozDomElement;

                if (childElement != null)
                {
                    if (childElement.GetAttribute("name").ToUpper() == controlId.ToUpper())
                    {
                        result.Add(childElement);
                    }
                }

                FindControlByName(childNode.ChildNodes, controlId, result);
            }
        }

        /// <summary>
        /// Returns false and leaves the page untouched when the document is missing or the value is
        /// empty. Otherwise the value first has its variables expanded through VariableManager.
        /// Every matched element then gets it as its value attribute, plus a background-color
        /// style.
        /// </summary>
        private static bool SetElementValue(MozWebDocument mozWebDocument, string controlId, string value)
        {
            if ((mozWebDocument == null) || string.IsNullOrEmpty(value))
            {
                return false;
            }

            value = VariableManager.ExpandVariables(value);

            MozDomElement[] mozDomElements = FindControlByIdAndName(mozWebDocument, controlId);

            if ((mozDomElements == null) || (mozDomElements.Length == 0))
            {
                return false;
            }

            foreach (MozDomElement element in mozDomElements)
            {
                if (element != null)
                {
                    element.SetAttribute("value", value);
                    element.SetStyle("background-color", "#ADD8E6");
                }
            }

            return true;
        }

        /// <summary>
        /// Clicks only the first non-null element from the id-or-name lookup, so with several
        /// same-named controls the first in the returned order is used.
        /// </summary>
        private void ClickElement(MozWebDocument mozWebDocument, string controlId)
        {
            if (mozWebDocument == null)
            {
                return;
            }

            MozDomElement[] mozDomElements = FindControlByIdAndName(mozWebDocument, controlId);

            if ((mozDomElements == null) || (mozDomElements.Length == 0))
            {
                return;
            }

            foreach (MozDomElement element in mozDomElements)
            {
                if (element != null)
                {
                    element.Click();
                    return;
                }
            }

            return;
        }

        /// <summary>
        /// Attaches the context menu, refreshes the toolbar button states and sets the Firefox
        /// status image.
        /// </summary>
        private void InitToolbar(ContextMenuStrip contextMenuStrip)
        {
            this.freWebBrowserToolBar.ToolbarContextMenuStrip = contextMenuStrip;
            this.freWebBrowserToolBar.SetControlStates();
            this.ResetStatus();
        }

        private void SetupUrl(string url)
        {
            this.Url = url;
            this.freWebBrowserToolBar.Url = url;
        }

        /// <summary>
        /// Skips ticks until the view has a window handle and a Url is known. It then stops the
        /// timer before navigating, so the first load starts only once. NoDefaultContextMenu is set
        /// to false at this point.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {          
            if ((this.webBrowser.Handle == IntPtr.Zero) || (this.Url == null))
            {
                return;
            }

            this.timer.Enabled = false;

            this.webBrowser.NoDefaultContextMenu = false;

            this.webBrowser.Navigate(this.Url, (object)null);
            this.webBrowser.Focus();
            this.SetControlStates();
        }

        /// <summary>
        /// Uses the view's StatusText as the target address of the requested window, and empty
        /// status text does nothing. With WebTabPageMode.Never the address loads in this view. In
        /// any other mode the pager opens a new tab, and Connect starts that tab's own delayed
        /// navigation.
        /// </summary>
        private void webBrowser_CreateWindow(object sender, MozCreateWindowEventArgs e)
        {          
            MozWebView mozWebView = sender as MozWebView;
            if (mozWebView != null)
            {
                if (!string.IsNullOrEmpty(mozWebView.StatusText))
                {
                    if (this.WebConnection.TabPageMode == WebTabPageMode.Never)
                    {
                        this.webBrowser.Navigate(mozWebView.StatusText, (object)null);
                    }
                    else
                    {
                        FreEmbeddedWebBrowserPage page = this.FreEmbeddedWebBrowserPager.OpenNewTab(mozWebView.StatusText);
                        page.Connect();
                    }
                }
            }            
        }

        /// <summary>
        /// about:blank is the view's home page and is ignored, so loading it does not overwrite the
        /// toolbar address, the title or the favicon.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, WebNavigationEventArgs e)
        {
            if (this.webBrowser.Url.ToString() == "about:blank")
            {
                return;
            }

            this.freWebBrowserToolBar.Url = this.webBrowser.Url.ToString();
            this.TabPage.Text = this.webBrowser.DocumentTitle;

            this.ResetStatus();

            if (this.webBrowser != null)
            {
                if (this.WebConnection.ShowFavicon)
                {
                    // Fetches the favicon for the page's absolute URI, with the small Firefox
                    // image as fallback, then copies it into this page's slot of the shared image
                    // list.
                    this.freWebBrowserToolBar.Favicon = ImageManager.GetFavicon(this.webBrowser.Url.AbsoluteUri, Resources.FirefoxSmall, 2000);
                }
                else
                {
                    this.freWebBrowserToolBar.Favicon = Resources.FirefoxSmall;
                }

                this.ImageList.Images[this.ImageIndex] = this.freWebBrowserToolBar.Favicon;
            }

            // Auto login runs only when it is enabled and the base page's SubmitedTimeoutExpired
            // is true. After an earlier submit, a positive ResubmitTimeout still lets the fields
            // be filled. AlreadySubmited is passed on, though, so FillAutoLogin skips the click,
            // and the submit time is recorded only when a click happened.
            if (this.WebConnection.AutoFillLogin && this.SubmitedTimeoutExpired)
            {
                if (!this.AlreadySubmited || this.WebConnection.ResubmitTimeout > 0)
                {
                    bool submited;
                    this.FillAutoLogin(this.AlreadySubmited, out submited);

                    if (submited)
                    {
                        this.AlreadySubmited = true;
                        this.SubmitedDate = DateTime.Now;
                    }
                }
            }

            this.SetControlStates();
        }

        private void webBrowser_DocumentTitleChanged(object sender, EventArgs e)
        {
            this.TabPage.Text = this.webBrowser.DocumentTitle;
        }

        /// <summary>
        /// Starts the progress roller for every navigation. If the view's StatusText has an
        /// extension that WebBrowserManager forces to external browsing, the address opens in
        /// Firefox through WebBrowserConnector and this navigation is cancelled.
        /// </summary>
        private void webBrowser_Navigating(object sender, MozNavigatingEventArgs e)
        {
            this.freWebBrowserToolBar.StartProgressRoller();

            MozWebView mozWebView = sender as MozWebView;
            if (mozWebView == null)
            {
                return;
            }

            if (WebBrowserManager.IsForceExternalBrowsingFileExtension(mozWebView.StatusText))
            {
                WebBrowserConnector.OpenBrowser(mozWebView.StatusText, WebBrowserApplication.FireFox);
                this.ResetStatus();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clears the toolbar's Controller, so the toolbar stops referring to this page, whether or
        /// not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            if (this.freWebBrowserToolBar != null)
            {
                this.freWebBrowserToolBar.Controller = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the toolbar docked at the top, 36 pixels high, and panel1 filling the
        /// rest with the browser view inside it. panel1 is added before the toolbar because
        /// WinForms docks the last-added control first; the toolbar is placed first and the Fill
        /// panel takes the remaining space. Also wires the four browser event handlers and sets the
        /// timer interval to 200 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FreEmbeddedFirefoxMozNETBrowserPage));
            this.webBrowser = new MozWebView();
            this.timer = new Timer(this.components);
            this.freWebBrowserToolBar = new FreWebBrowserToolBar();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.AllowDnsPrefetch = false;
            this.webBrowser.AllowMetaRedirects = true;
            this.webBrowser.AllowNavigation = true;
            this.webBrowser.AllowSubFrames = true;
            this.webBrowser.Cursor = Cursors.Default;
            this.webBrowser.DefaultFavicon = (Image)resources.GetObject("webBrowser.DefaultFavicon");
            this.webBrowser.DisplaySSLErrors = true;
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.HomePage = "about:blank";
            this.webBrowser.ImagesEnabled = true;
            this.webBrowser.IsChromeWrapper = true;
            this.webBrowser.IsPreferredURIContentHandler = false;
            this.webBrowser.IsScriptableObject = false;
            this.webBrowser.JavascriptEnabled = true;
            this.webBrowser.Location = new Point(0, 0);
            this.webBrowser.Margin = new Padding(0);
            this.webBrowser.MinimumSize = new Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.PluginsEnabled = true;
            this.webBrowser.ScrollPageOnMiddleClick = true;
            this.webBrowser.Size = new Size(751, 401);
            this.webBrowser.SpellCheckEnabled = false;
            this.webBrowser.StatusText = null;
            this.webBrowser.TabIndex = 6;
            this.webBrowser.URIContentHandlerEnabled = false;
            this.webBrowser.UseGlobalHistory = false;
            this.webBrowser.Navigating += new MozNavigatingEventHandler(this.webBrowser_Navigating);
            this.webBrowser.DocumentCompleted += new MozWebView.NavigationEventHandler(this.webBrowser_DocumentCompleted);
            this.webBrowser.CreateWindow += new MozCreateWindowEventHandler(this.webBrowser_CreateWindow);
            this.webBrowser.DocumentTitleChanged += new EventHandler(this.webBrowser_DocumentTitleChanged);
            // 
            // timer
            // 
            this.timer.Interval = 200;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // freWebBrowserToolBar
            // 
            this.freWebBrowserToolBar.Controller = null;
            this.freWebBrowserToolBar.Dock = DockStyle.Top;
            this.freWebBrowserToolBar.Favicon = (Image)resources.GetObject("freWebBrowserToolBar.Favicon");
            this.freWebBrowserToolBar.Location = new Point(0, 0);
            this.freWebBrowserToolBar.Margin = new Padding(0);
            this.freWebBrowserToolBar.Name = "freWebBrowserToolBar";
            this.freWebBrowserToolBar.Size = new Size(751, 36);
            this.freWebBrowserToolBar.TabIndex = 7;
            this.freWebBrowserToolBar.Url = "C:\\Dev\\daldevel\\RemoteDesktopManager\\Core\\Resources\\BackSmall.png";
            //
            // panel1
            //
            this.panel1.Controls.Add(this.webBrowser);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(751, 401);
            this.panel1.TabIndex = 8;
            // 
            // FreEmbeddedFirefoxMozNETBrowserPage
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.freWebBrowserToolBar);
            this.Margin = new Padding(0);
            this.Name = "FreEmbeddedFirefoxMozNETBrowserPage";
            this.Size = new Size(751, 437);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
