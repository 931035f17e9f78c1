// Stand-in for the EO.WebBrowser engine: the WinForms control that hosts a web view. It shows the
// web view's current address as plain text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EO.WebBrowser.WinForm
{
    public class WebControl : Control
    {
        private WebView webView;

        public WebView WebView
        {
            get { return this.webView; }
            set
            {
                if (this.webView != null)
                {
                    this.webView.UrlChanged -= this.WebView_UrlChanged;
                }

                this.webView = value;
                if (this.webView != null)
                {
                    this.webView.UrlChanged += this.WebView_UrlChanged;
                }

                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = this.webView == null ? string.Empty : this.webView.Url;
            TextRenderer.DrawText(e.Graphics, text, this.Font, this.ClientRectangle, this.ForeColor, TextFormatFlags.WordBreak);
        }

        private void WebView_UrlChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }
    }
}
