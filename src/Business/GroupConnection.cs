/*
 * Holds the folder-level settings of a group entry: its folder type and default action, its host,
 * its credentials and a data-source connection string. Password has no storage of its own. It
 * encrypts into SafePassword on set and decrypts on get with the key from Key, so only
 * SafePassword is serialized. Clone gives a shallow copy.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The folder specific data of a group entry: its folder type, the credentials and host its
    /// children inherit, and whether it is only a folder implied by an entry's path (virtual).
    /// </summary>
    public class GroupConnection : BaseConnection
    {
        #region Constructor

        /// <summary>
        /// Strings start empty instead of null, matching their DefaultValue(""), so XmlSerializer
        /// can omit them while they are unchanged.
        /// </summary>
        public GroupConnection()
        {
            this.AllowAddEntryInGroup = true;
            this.ConnectionString = string.Empty;
            this.ConnectionSubType = string.Empty;
            this.Domain = string.Empty;
            this.Host = string.Empty;
            this.IP = string.Empty;
            this.SafePassword = string.Empty;
            this.UserName = string.Empty;
        }

        #endregion

        #region Properties

        [DefaultValue(true)]
        public bool AllowAddEntryInGroup { get; set; }

        [DefaultValue("")]
        public string ConnectionString { get; set; }

        [DefaultValue("")]
        public string ConnectionSubType { get; set; }

        [DefaultValue(ConnectionStringDataProviderType.SqlDataProvider)]
        public ConnectionStringDataProviderType DataProviderType { get; set; }

        [DefaultValue(GroupEntryAction.Default)]
        public GroupEntryAction DefaultAction { get; set; }

        [DefaultValue("")]
        public string Domain { get; set; }

        [DefaultValue(GroupConnectionType.Default)]
        public GroupConnectionType GroupType { get; set; }

        [DefaultValue("")]
        public string Host { get; set; }

        [DefaultValue("")]
        public string IP { get; set; }

        [DefaultValue(false)]
        public bool IsCredendialOnly { get; set; }

        /// <summary>
        /// A folder built from an entry's path, with no entry of its own in the data source.
        /// </summary>
        [XmlIgnore]
        public bool IsVirtual { get; set; }

        /// <summary>
        /// Not serialized; the value is stored encrypted in SafePassword.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                // An empty or missing stored value gives an empty password without decrypting.
                if (string.IsNullOrEmpty(this.SafePassword))
                {
                    return string.Empty;
                }

                return SecurityManager.DecryptBasic(this.SafePassword, Key());
            }
            set
            {
                // Null or empty clears SafePassword instead of encrypting it, which matches the
                // getter's empty check: setting "" and then getting gives "".
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePassword = string.Empty;
                    return;
                }

                this.SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue("")]
        public string SafePassword { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The base is cleared first, then user name and domain. The password is left to
        /// ClearPassword.
        /// </summary>
        public override void ClearCredential()
        {
            base.ClearCredential();

            this.UserName = string.Empty;
            this.Domain = string.Empty;
        }

        public override void ClearPassword()
        {
            base.ClearPassword();

            // This goes through the Password setter, which empties SafePassword.
            this.Password = string.Empty;
        }

        public GroupConnection Clone()
        {
            // MemberwiseClone makes a shallow copy that includes BaseConnection's fields. The
            // as-cast keeps the clone's runtime type, which is always a GroupConnection.
            return this.MemberwiseClone() as GroupConnection;
        }

        /// <summary>
        /// EncryptBasic and DecryptBasic both use this same key, so a SafePassword written by the
        /// setter decrypts in the getter.
        /// </summary>
        private static string Key()
        {
            return "{GROUP-KEY-PLACEHOLDER}";
        }

        #endregion
    }
}
