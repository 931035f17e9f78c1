/*
 * Holds a Dameware remote-control entry: host, port, authentication mode, viewer options, plus
 * embedded domain, user name, password and shared secret. The password and the shared secret each
 * pair an XmlIgnore plain-text property with a persisted Safe* string. The pair is encrypted and
 * decrypted through SecurityManager with this class's Key(), and empty values are stored as empty.
 * Credential clearing and the DoSet* hooks let shared BaseConnection code reset or fill the
 * domain, user name and password, accepting values only for the Dameware connection type.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DamewareConnection : BaseConnection
    {
        #region Constructor

        /// <summary>
        /// Sets the strings to empty and ByPassMRCHostEntry to true, matching their DefaultValue
        /// attributes, so a new entry serializes without those elements.
        /// </summary>
        public DamewareConnection()
        {
            this.AuthentificationMode = DamewareAuthentificationMode.Default;
            this.ByPassMRCHostEntry = true;
            this.Domain = string.Empty;
            this.SafePassword = string.Empty;
            this.SafeSharedSecret = string.Empty;
            this.Host = string.Empty;
            this.UserName = string.Empty;
        }

        #endregion
        #region Constants

        /// <summary>
        /// This class never assigns DEFAULT_PORT to Port.
        /// </summary>
        public const int DEFAULT_PORT = 6129;

        #endregion
        #region Properties

        [DefaultValue(DamewareAuthentificationMode.Default)]
        public DamewareAuthentificationMode AuthentificationMode { get; set; }

        [DefaultValue(false)]
        public bool AutoCloseOnDisconnect { get; set; }

        [DefaultValue(true)]
        public bool ByPassMRCHostEntry { get; set; }

        [DefaultValue("")]
        public string Domain { get; set; }

        [DefaultValue("")]
        public string Host { get; set; }

        /// <summary>
        /// Returns empty without decrypting when SafePassword is empty, and stores empty rather
        /// than ciphertext when given null or empty.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(this.SafePassword, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePassword = string.Empty;
                    return;
                }

                this.SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        /// <summary>
        /// Starts at 0, its DefaultValue, since the constructor does not set it.
        /// </summary>
        [DefaultValue(0)]
        public int Port { get; set; }

        [DefaultValue("")]
        public string SafePassword { get; set; }

        [DefaultValue("")]
        public string SafeSharedSecret { get; set; }

        /// <summary>
        /// Same wrapper as Password, backed by SafeSharedSecret.
        /// </summary>
        [XmlIgnore]
        public string SharedSecret
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafeSharedSecret))
                    return string.Empty;

                return SecurityManager.DecryptBasic(this.SafeSharedSecret, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeSharedSecret = string.Empty;
                    return;
                }

                this.SafeSharedSecret = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue(false)]
        public bool UseMirrorDriver { get; set; }

        [DefaultValue(false)]
        public bool UseRDPProtocol { get; set; }

        [DefaultValue(false)]
        public bool UseVNCViewer { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        #endregion
        #region Methods
        /// <summary>
        /// Runs the base clearing, then empties the domain, the user name and, through its setter,
        /// SafePassword.
        /// </summary>
        public override void ClearCredential()
        {
            base.ClearCredential();

            this.Domain = string.Empty;
            this.UserName = string.Empty;
            this.Password = string.Empty;
        }

        /// <summary>
        /// Empties SharedSecret; its setter stores an empty SafeSharedSecret without calling
        /// SecurityManager.
        /// </summary>
        public override void ClearPassword()
        {
            this.SharedSecret = string.Empty;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The properties declared here are strings, numbers,
        /// booleans and enums, so the copy's values stand alone.
        /// </summary>
        public DamewareConnection Clone()
        {
            DamewareConnection connection = this.MemberwiseClone() as DamewareConnection;
            return connection;
        }

        /// <summary>
        /// Assigns the domain and returns true only for ConnectionType.Dameware with a non-null
        /// value; subConnectionType is not consulted.
        /// </summary>
        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            if ((connectionTypeValue != ConnectionType.Dameware) || (domain == null)) return false;
            this.Domain = domain;
            return true;
        }
        /// <summary>
        /// Same rule as DoSetDomain; an accepted password is stored encrypted through the Password
        /// setter.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if ((connectionTypeValue != ConnectionType.Dameware) || (password == null)) return false;
            this.Password = password;
            return true;
        }

        /// <summary>
        /// Same rule as DoSetDomain, applied to the user name.
        /// </summary>
        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if ((connectionTypeValue != ConnectionType.Dameware) || (userName == null)) return false;
            this.UserName = userName;
            return true;
        }
        /// <summary>
        /// Supplies the key for both Safe* properties of this class. Stored values are decrypted
        /// with whatever this returns at read time.
        /// </summary>
        private static string Key()
        {
            return "{DAMEWARE-CONNECTION-KEY-PLACEHOLDER}";
        }
        #endregion
    }
}
