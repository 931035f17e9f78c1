/*
 * Settings for an inventory report connection: the target host, credentials and flags that choose
 * which sections the report shows. The password is kept encrypted in SafePassword, and that is
 * what gets serialized, while Password is XmlIgnore and decrypts on read. The DoSet* overrides
 * accept values only for the InventoryReport connection type.
 */
using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class InventoryReportConnection : BaseConnection
    {
        #region Constructors

        public InventoryReportConnection()
        {
            this.Password = string.Empty;
            this.UserName = string.Empty;
            this.Host = string.Empty;

            // System information, logical drives, network adapters and local accounts start on,
            // while products and hotfixes start off, matching the DefaultValue attributes below.
            this.ShowSystemInformations = true;
            this.ShowLogicalDrives = true;
            this.ShowNetworkAdapters = true;
            this.ShowLocalAccounts = true;
            this.ShowProducts = false;
            this.ShowWindowsHotFixs = false;

            this.PromptForOptions = false;
        }

        #endregion

        #region Properties

        [System.ComponentModel.DefaultValue(false)]
        public bool PromptForOptions { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string Host { get; set; }

        [XmlIgnore]
        public string Password
        {
            get
            {
                // Empty ciphertext reads back as empty without decrypting.
                if (string.IsNullOrEmpty(this.SafePassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(SafePassword, Key());
            }
            set
            {
                // Every value, including an empty one, is passed to EncryptBasic; there is no
                // special case for empty strings here.
                this.SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string SafePassword { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowLocalAccounts { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowLogicalDrives { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowNetworkAdapters { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool ShowProducts { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowSystemInformations { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool ShowWindowsHotFixs { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string UserName { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Clears both values through their setters, so SafePassword is rewritten. Host is kept.
        /// </summary>
        public override void ClearCredential()
        {
            UserName = string.Empty;
            Password = string.Empty;
        }

        /// <summary>
        /// Base clearing runs first, then the local encrypted password is cleared.
        /// </summary>
        public override void ClearPassword()
        {
            base.ClearPassword();
            Password = string.Empty;
        }

        /// <summary>
        /// Shallow field copy. The members declared here are strings and bools, so reassigning them
        /// on the clone does not affect the original.
        /// </summary>
        public InventoryReportConnection Clone()
        {
            InventoryReportConnection connection = this.MemberwiseClone() as InventoryReportConnection;
            return connection;
        }

        /// <summary>
        /// Returns false and changes nothing unless the type is InventoryReport and the password is
        /// non-null.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.InventoryReport || null == password)
            {
                return false;
            }

            this.Password = password;
            return true;
        }

        /// <summary>
        /// Same guard for the user name, which is stored as given.
        /// </summary>
        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.InventoryReport || null == userName)
            {
                return false;
            }

            this.UserName = userName;
            return true;
        }

        /// <summary>
        /// Fixed key for this class, used both to encrypt and to decrypt SafePassword.
        /// </summary>
        private static string Key()
        {
            return "{C07A1A38-9705-4DD9-A2B1-EE3367B7A632}";
        }

        #endregion
    }
}
