// Stand-in for the EO.WebBrowser engine. No browser engine ships with this build: the web view keeps
// the address and the back/forward history and raises the address events, and its control shows
// the current address as a plain view. Scripts are not run.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EO.WebBrowser
{
    public delegate void NewWindowHandler(object sender, NewWindowEventArgs e);

    public delegate void CertificateErrorHandler(object sender, CertificateErrorEventArgs e);

    public static class Runtime
    {
        private static readonly List<string> licenses = new List<string>();

        public static void AddLicense(string license)
        {
            licenses.Add(license);
        }
    }

    public class NewWindowEventArgs : EventArgs
    {
        public NewWindowEventArgs(string targetUrl)
        {
            this.TargetUrl = targetUrl;
        }

        public string TargetUrl { get; private set; }
    }

    public class CertificateErrorEventArgs : EventArgs
    {
        public bool Continued { get; private set; }

        public void Continue()
        {
            this.Continued = true;
        }
    }

    public class WebView : Component
    {
        private const int CommandGoBack = 100;
        private const int CommandGoForward = 101;
        private const int CommandReload = 102;
        private const int CommandStop = 104;

        private readonly List<string> history = new List<string>();
        private int position = -1;

        /// <summary>
        /// No page is loaded, so this stub never raises CertificateError or NewWindow, unlike the
        /// EO.WebBrowser view, which raises them for pages it loads.
        /// </summary>
        public event CertificateErrorHandler CertificateError;

        public event NewWindowHandler NewWindow;

        public event EventHandler UrlChanged;

        public bool CanGoBack
        {
            get { return this.position > 0; }
        }

        public bool CanGoForward
        {
            get { return this.position < this.history.Count - 1; }
        }

        public string Title
        {
            // The title is always the current address here, because no page is loaded, whereas the
            // EO.WebBrowser view reports the title of the loaded page.
            get { return this.Url; }
        }

        public int UnloadDelay { get; set; }

        public string Url
        {
            get { return this.position < 0 ? string.Empty : this.history[this.position]; }
            set
            {
                string url = value ?? string.Empty;
                if (url == this.Url)
                {
                    return;
                }

                this.history.RemoveRange(this.position + 1, this.history.Count - this.position - 1);
                this.history.Add(url);
                this.position = this.history.Count - 1;
                this.OnUrlChanged();
            }
        }

        /// <summary>
        /// Scripts need a browser engine, which this stand-in does not have; nothing is run.
        /// </summary>
        public object EvalScript(string script)
        {
            return null;
        }

        public void ExecCommand(int command)
        {
            switch (command)
            {
                case CommandGoBack:
                    if (this.CanGoBack)
                    {
                        this.position--;
                        this.OnUrlChanged();
                    }

                    break;
                case CommandGoForward:
                    if (this.CanGoForward)
                    {
                        this.position++;
                        this.OnUrlChanged();
                    }

                    break;
                // Reload only raises UrlChanged again and loads nothing; Stop has nothing to stop.
                case CommandReload:
                    this.OnUrlChanged();
                    break;
                case CommandStop:
                    break;
            }
        }

        private void OnUrlChanged()
        {
            var handler = this.UrlChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
