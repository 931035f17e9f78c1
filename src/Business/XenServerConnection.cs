/*
 * Connection settings for a XenServer host: host name, port (80 unless changed), user name and a
 * password kept encrypted in SafePassword. Password is XmlIgnore and converts to and from
 * SafePassword with a fixed key for this class, so only the encrypted form is serialized. The
 * DoSet* overrides accept credentials only for the XenServer connection type.
 */
using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class XenServerConnection : BaseConnection
    {
        public XenServerConnection()
        {
            this.Host = string.Empty;
            this.Port = 80;
            this.UserName = string.Empty;
            this.SafePassword = string.Empty;
        }

        [System.ComponentModel.DefaultValue("")]
        public string Host { get; set; }

        [XmlIgnore]
        public string Password
        {
            get
            {
                if (string.IsNullOrEmpty(SafePassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(SafePassword, Key());
            }
            set
            {
                // Empty input stores an empty string rather than ciphertext, so the getter's empty
                // check short-circuits.
                if (string.IsNullOrEmpty(value))
                {
                    SafePassword = string.Empty;
                }
                else
                {
                    SafePassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [System.ComponentModel.DefaultValue(80)]
        public int Port { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafePassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string UserName { get; set; }

        /// <summary>
        /// Shallow field copy. The members declared here are strings and an int, so the clone's
        /// values can be changed on their own.
        /// </summary>
        public XenServerConnection Clone()
        {
            XenServerConnection connection = this.MemberwiseClone() as XenServerConnection;
            return connection;
        }

        /// <summary>
        /// Returns false and changes nothing unless the type is XenServer and the value is
        /// non-null. An accepted password is encrypted through the Password setter.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.XenServer || null == password)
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
            if (connectionTypeValue != ConnectionType.XenServer || null == userName)
            {
                return false;
            }

            this.UserName = userName;
            return true;
        }

        /// <summary>
        /// Fixed key passed to both EncryptBasic and DecryptBasic for SafePassword.
        /// </summary>
        private static string Key()
        {
            return "{C9556DA2-45FC-4B3F-A00E-09886B4AF62B}";
        }
    }
}
