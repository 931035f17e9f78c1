// Stand-in for the MozNet (XULRunner) browser control. No browser engine ships with this build: the
// control keeps the address and the back/forward history, raises the navigation events in their
// usual order, and shows the current address as a plain view. It has no page document.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Se7enSoft.MozNet
{
    public delegate void MozNavigatingEventHandler(object sender, MozNavigatingEventArgs e);

    public delegate void MozCreateWindowEventHandler(object sender, MozCreateWindowEventArgs e);

    public class MozNavigatingEventArgs : CancelEventArgs
    {
        public MozNavigatingEventArgs(Uri uri)
        {
            this.Uri = uri;
        }

        public Uri Uri { get; private set; }
    }

    public class MozCreateWindowEventArgs : EventArgs
    {
    }

    public class WebNavigationEventArgs : EventArgs
    {
        public WebNavigationEventArgs(Uri uri)
        {
            this.Uri = uri;
        }

        public Uri Uri { get; private set; }
    }

    public class MozWebView : Control
    {
        private readonly List<Uri> history = new List<Uri>();
        private int position = -1;

        public delegate void NavigationEventHandler(object sender, WebNavigationEventArgs e);

        public event MozCreateWindowEventHandler CreateWindow;

        public event NavigationEventHandler DocumentCompleted;

        public event EventHandler DocumentTitleChanged;

        public event MozNavigatingEventHandler Navigating;

        public bool AllowDnsPrefetch { get; set; }
        public bool AllowMetaRedirects { get; set; }
        public bool AllowNavigation { get; set; }
        public bool AllowSubFrames { get; set; }

        public bool CanGoBack
        {
            get { return this.position > 0; }
        }

        public bool CanGoForward
        {
            get { return this.position < this.history.Count - 1; }
        }

        public Image DefaultFavicon { get; set; }
        public bool DisplaySSLErrors { get; set; }

        public MozWebDocument Document
        {
            // This is always null in this stub, because no page is ever loaded. The real control
            // gives the DOM document of the loaded page.
            get { return null; }
        }

        public string DocumentTitle
        {
            // This gives the address, not the page's title, because there is no page here. The
            // real control reports the title of the loaded document.
            get { return this.Url == null ? string.Empty : this.Url.ToString(); }
        }

        public string HomePage { get; set; }
        public bool ImagesEnabled { get; set; }
        public bool IsChromeWrapper { get; set; }
        public bool IsPreferredURIContentHandler { get; set; }
        public bool IsScriptableObject { get; set; }
        public bool JavascriptEnabled { get; set; }
        public bool NoDefaultContextMenu { get; set; }
        public bool PluginsEnabled { get; set; }
        public bool ScrollPageOnMiddleClick { get; set; }
        public bool SpellCheckEnabled { get; set; }
        public string StatusText { get; set; }
        public bool URIContentHandlerEnabled { get; set; }

        public Uri Url
        {
            get { return this.position < 0 ? new Uri("about:blank") : this.history[this.position]; }
        }

        public bool UseGlobalHistory { get; set; }

        public void GoBack()
        {
            if (this.CanGoBack)
            {
                this.position--;
                this.Completed();
            }
        }

        public void GoForward()
        {
            if (this.CanGoForward)
            {
                this.position++;
                this.Completed();
            }
        }

        /// <summary>
        /// postData is ignored in this stub. Navigating, DocumentCompleted and DocumentTitleChanged
        /// are all raised before Navigate returns, whereas a real browser loads the page later and
        /// raises completion afterwards.
        /// </summary>
        public void Navigate(string url, object postData)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) && !Uri.TryCreate("http://" + url, UriKind.Absolute, out uri))
            {
                throw new UriFormatException("Not a valid address: " + url);
            }

            var navigating = new MozNavigatingEventArgs(uri);
            if (this.Navigating != null)
            {
                this.Navigating(this, navigating);
            }

            if (navigating.Cancel)
            {
                return;
            }

            this.history.RemoveRange(this.position + 1, this.history.Count - this.position - 1);
            this.history.Add(uri);
            this.position = this.history.Count - 1;
            this.Completed();
        }

        /// <summary>
        /// Stop does nothing in this stub, because nothing is ever loading.
        /// </summary>
        public void Stop()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, this.Url.ToString(), this.Font, this.ClientRectangle, this.ForeColor, TextFormatFlags.WordBreak);
        }

        private void Completed()
        {
            this.Invalidate();
            if (this.DocumentCompleted != null)
            {
                this.DocumentCompleted(this, new WebNavigationEventArgs(this.Url));
            }

            if (this.DocumentTitleChanged != null)
            {
                this.DocumentTitleChanged(this, EventArgs.Empty);
            }
        }
    }
}
