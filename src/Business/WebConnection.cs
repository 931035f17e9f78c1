/*
 * Stores the settings of one web browser connection: the login to auto-fill, the page control IDs
 * used to find form fields, and proxy and browser options. The password is serialized only in
 * encrypted form in SafePassword, and Password converts through SecurityManager with the class
 * key. The explicit IWebConnection members give the browser side the domain, decrypted password
 * and user name. They also give a URL that SetUrl must supply beforehand, since that URL lives
 * only in a private field. The DoSet overrides accept credentials only when addressed to the
 * WebBrowser type.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class WebConnection : BaseConnection, IWebConnection
    {
        /// <summary>
        /// Private, so XmlSerializer does not save it; it is set only through SetUrl and read only
        /// through IWebConnection.WebBrowserUrl.
        /// </summary>
        private string webBrowserUrl;

        public WebConnection()
        {
            // Leaves SafePassword empty through the Password setter before the other defaults are
            // assigned.
            this.InitPassword();
            this.UserName = string.Empty;
            this.Domain = string.Empty;
            this.SetControlID();
            this.AutoFillLogin = true;
            this.ShowFavicon = true;
            this.MozillaProxyType = MozillaNetworkProxyType.Default;
            this.ProxyUrl = string.Empty;
        }

        [DefaultValue(true)]
        public bool AutoFillLogin { get; set; }

        public bool CanAutoFill
        {
            // True when at least one of the submit, user name or password control IDs is known;
            // DomainControlId and FormId on their own do not enable auto-fill.
            get { return !string.IsNullOrEmpty(this.SubmitControlId) || !string.IsNullOrEmpty(this.UserNameControlId) || !string.IsNullOrEmpty(this.PasswordControlId); }
        }

        [DefaultValue(false)]
        public bool DisableAutoSubmit { get; set; }

        [DefaultValue(false)]
        public bool DisableAutomation { get; set; }

        [DefaultValue("")]
        public string Domain { get; set; }

        [DefaultValue("")]
        public string DomainControlId { get; set; }

        [DefaultValue(false)]
        public bool EnableWebBrowserExtension { get; set; }

        [DefaultValue(false)]
        public bool Force32Bit { get; set; }

        [DefaultValue("")]
        public string FormId { get; set; }

        [DefaultValue(false)]
        public bool IgnoreCertificateErrors { get; set; }

        [DefaultValue(MozillaNetworkProxyType.Default)]
        public MozillaNetworkProxyType MozillaProxyType { get; set; }

        [DefaultValue(false)]
        public bool NoMerge { get; set; }

        /// <summary>
        /// Virtual, so a subclass can replace it; this implementation keeps only the encrypted
        /// SafePassword, decrypting on every read and storing null or empty input as an empty
        /// string.
        /// </summary>
        [XmlIgnore]
        public virtual string Password
        {
            get { return string.IsNullOrEmpty(this.SafePassword) ? string.Empty : SecurityManager.DecryptBasic(this.SafePassword, WebConnection.Key()); }
            set
            {
                if (string.IsNullOrEmpty(value))
                    this.SafePassword = string.Empty;
                else
                {
                    this.SafePassword = SecurityManager.EncryptBasic(value, WebConnection.Key());
                }
            }
        }

        [DefaultValue("")]
        public virtual string PasswordControlId { get; set; }

        [DefaultValue(false)]
        public bool PrivateSession { get; set; }

        [DefaultValue(0)]
        public int ProxyPort { get; set; }

        [DefaultValue("")]
        public string ProxyUrl { get; set; }

        [DefaultValue(0)]
        public virtual int ResubmitTimeout { get; set; }

        [DefaultValue("")]
        public string SafePassword { get; set; }

        [DefaultValue(false)]
        public bool ScriptErrorsSuppressed { get; set; }

        [DefaultValue(true)]
        public bool ShowFavicon { get; set; }

        [DefaultValue("")]
        public virtual string SubmitControlId { get; set; }

        [DefaultValue(false)]
        public virtual bool SubmitWithoutUserName { get; set; }

        [DefaultValue(WebTabPageMode.Automatic)]
        public WebTabPageMode TabPageMode { get; set; }

        [DefaultValue(false)]
        public bool UrlEncodeBasicAuthentication { get; set; }

        [DefaultValue(false)]
        public bool UseBasicAuthentication { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        [DefaultValue("")]
        public virtual string UserNameControlId { get; set; }

        [DefaultValue(WebBrowserSubApplication.Default)]
        public WebBrowserSubApplication WebBrowserSubApplication { get; set; }

        string IWebConnection.WebBrowserDomain
        {
            get { return this.Domain; }
        }

        string IWebConnection.WebBrowserPassword
        {
            get { return this.Password; }
        }

        /// <summary>
        /// Explicit implementation reachable only through an IWebConnection reference; it stays
        /// null until SetUrl is called.
        /// </summary>
        string IWebConnection.WebBrowserUrl
        {
            get { return this.webBrowserUrl; }
        }

        string IWebConnection.WebBrowserUserName
        {
            get { return this.UserName; }
        }

        /// <summary>
        /// Clears user name and domain after the base class; the password is reset separately by
        /// ClearPassword.
        /// </summary>
        public override void ClearCredential()
        {
            base.ClearCredential();
            UserName = string.Empty;
            Domain = string.Empty;
        }

        public override void ClearPassword()
        {
            base.ClearPassword();
            this.Password = string.Empty;
        }

        /// <summary>
        /// Shallow copy, so the clone also carries the URL set on the original through SetUrl.
        /// </summary>
        public WebConnection Clone()
        {
            return MemberwiseClone() as WebConnection;
        }

        internal void SetUrl(string url)
        {
            this.webBrowserUrl = url;
        }

        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            // Returns false without changing anything for other connection types or a null value,
            // so callers can tell whether the domain was taken.
            if (connectionTypeValue != ConnectionType.WebBrowser || domain == null)
                return false;

            Domain = domain;
            return true;
        }

        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.WebBrowser || password == null)
                return false;

            Password = password;
            return true;
        }

        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.WebBrowser || userName == null)
                return false;

            UserName = userName;
            return true;
        }

        /// <summary>
        /// Key used by Password in both directions; changing it leaves stored SafePassword values
        /// unable to decrypt to their original text.
        /// </summary>
        private static string Key()
        {
            return "{WEB-PASSWORD-KEY-PLACEHOLDER}";
        }

        private void InitPassword()
        {
            this.Password = string.Empty;
        }

        /// <summary>
        /// Resets the four control IDs and the form ID to empty, so in this class CanAutoFill
        /// starts out false.
        /// </summary>
        private void SetControlID()
        {
            this.UserNameControlId = string.Empty;
            this.DomainControlId = string.Empty;
            this.PasswordControlId = string.Empty;
            this.SubmitControlId = string.Empty;
            this.FormId = string.Empty;
        }
    }
}
