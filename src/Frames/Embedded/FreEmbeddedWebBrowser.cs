/*
 * Hosts a WebBrowser control that, once Connect is called, navigates to the entry's address with
 * its variables expanded. DoInitializeComponent creates the control and wires its
 * DocumentCompleted event to the login fill-in. That handler reads the same WebConnection settings
 * that Connect uses for script errors. The autoFilled flag persists across calls of the handler,
 * so at most one document per view ever receives the credentials.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Shows a web page (or a document the browser control can open) in WinForms' WebBrowser.
    /// When the page is a login form whose control IDs the entry knows, the credentials are
    /// filled in once and the form is submitted unless that is turned off.
    /// </summary>
    public class FreEmbeddedWebBrowser : FreEmbeddedView, IEmbeddedSessionUserControl
    {
        #region Fields

        /// <summary>
        /// Set just before the fields are filled on the first document that qualifies and never
        /// reset, so later pages, frames and the page loaded after submitting are left alone.
        /// </summary>
        private bool autoFilled;
        private WebBrowser webBrowser;

        #endregion

        #region Constructors

        public FreEmbeddedWebBrowser()
        {
        }

        public FreEmbeddedWebBrowser(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Properties

        protected WebBrowser WebBrowser
        {
            get { return this.webBrowser; }
        }

        /// <summary>
        /// The web settings of the entry, which hold the login form's control IDs.
        /// </summary>
        protected virtual WebConnection WebConnection
        {
            // Null when the view has no entry, which skips both the script-error setting and the
            // fill-in.
            get { return this.Connection == null ? null : this.Connection.Web; }
        }

        #endregion

        #region Methods

        public void Close()
        {
            this.webBrowser.Stop();
        }

        public override bool Connect()
        {
            string url = this.GetUrl();
            // An empty or null address returns false without navigating, and the container then
            // closes the view.
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            WebConnection web = this.WebConnection;
            if (web != null)
            {
                this.webBrowser.ScriptErrorsSuppressed = web.ScriptErrorsSuppressed;
            }

            this.webBrowser.Navigate(url);
            return true;
        }

        public virtual bool Setup(string parameters)
        {
            return true;
        }

        /// <summary>
        /// The DocumentCompleted handler is attached here, before Connect can call Navigate, so the
        /// first loaded document already reaches it.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.webBrowser = new WebBrowser { Dock = DockStyle.Fill, Name = "webBrowser" };
            this.webBrowser.DocumentCompleted += this.WebBrowserDocumentCompleted;
            this.Controls.Add(this.webBrowser);
            this.Name = "FreEmbeddedWebBrowser";
        }

        /// <summary>
        /// The address or file to show.
        /// </summary>
        protected virtual string GetUrl()
        {
            return this.Connection == null ? null : VariableManager.ExpandVariables(this.Connection.Url);
        }

        private static void SetValue(HtmlDocument document, string id, string value)
        {
            // An empty control ID, or one not found on the page, leaves that field unset without
            // error, so an entry may give only some of the IDs.
            HtmlElement element = string.IsNullOrEmpty(id) ? null : document.GetElementById(id);
            if (element != null)
            {
                element.SetAttribute("value", value);
            }
        }

        private void WebBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebConnection web = this.WebConnection;
            HtmlDocument document = this.webBrowser.Document;
            // These checks all return before the flag is set, so a missing entry, a turned-off
            // setting or a document not yet available leaves the fill-in for a later document.
            if (this.autoFilled || web == null || !web.AutoFillLogin || !web.CanAutoFill || document == null)
            {
                return;
            }

            this.autoFilled = true;
            SetValue(document, web.UserNameControlId, web.UserName);
            SetValue(document, web.PasswordControlId, web.Password);
            SetValue(document, web.DomainControlId, web.Domain);
            // No click happens when auto-submit is turned off, no submit ID is given or the page
            // has no element with that ID; the fields stay filled for the user to submit.
            HtmlElement submit = web.DisableAutoSubmit || string.IsNullOrEmpty(web.SubmitControlId) ? null : document.GetElementById(web.SubmitControlId);
            if (submit != null)
            {
                submit.InvokeMember("click");
            }
        }

        #endregion
    }
}
