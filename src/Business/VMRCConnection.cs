/*
 * Holds a VMRC connection: host, port, user name, domain, an encrypted password and three mode
 * flags. The password exists only in encrypted form in SafePassword, reached through the XmlIgnore
 * Password wrapper and this class's Key(). The three DoSet overrides let BaseConnection code set
 * the domain, password or user name. Each accepts a value only for ConnectionType.VMRC and a
 * non-null argument, and returns whether it was applied.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VMRCConnection : BaseConnection
    {
        /// <summary>
        /// Strings start empty rather than null, matching their DefaultValue("") so that
        /// XmlSerializer round-trips them.
        /// </summary>
        public VMRCConnection()
        {
            Host = String.Empty;
            UserName = String.Empty;
            Domain = String.Empty;
            SafePassword = String.Empty;
        }

        [DefaultValue(false)]
        public bool AdministratorMode
        {
            get; set;
        }

        [DefaultValue("")]
        public string Domain
        {
            get; set;
        }

        [DefaultValue("")]
        public string Host
        {
            get; set;
        }

        /// <summary>
        /// Null or empty SafePassword reads as String.Empty without decrypting. Setting null or
        /// empty stores String.Empty instead of encrypting.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                if (String.IsNullOrEmpty(SafePassword))
                    return String.Empty;

                return SecurityManager.DecryptBasic(SafePassword, Key());
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    SafePassword = String.Empty;
                    return;
                }

                SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue(0)]
        public int Port
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool ReducedColorsMode
        {
            get; set;
        }

        [DefaultValue("")]
        public string SafePassword
        {
            get; set;
        }

        [DefaultValue("")]
        public string UserName
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool ViewOnlyMode
        {
            get; set;
        }

        public override void ClearPassword()
        {
            base.ClearPassword();
            Password = String.Empty;
        }

        /// <summary>
        /// Clears the user name and domain after the base credentials. Host, Port and the password
        /// are left as they are; ClearPassword handles the password.
        /// </summary>
        public override void ClearCredential()
        {
            base.ClearCredential();
            UserName = String.Empty;
            Domain = String.Empty;
        }

        /// <summary>
        /// Shallow copy via MemberwiseClone. The members declared in this class are strings, ints
        /// and bools, so the copy's values for them act independently of the original.
        /// </summary>
        public VMRCConnection Clone()
        {
            VMRCConnection clone = MemberwiseClone() as VMRCConnection;
            return clone;
        }

        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            // Rejects other connection types and null by returning false without changing
            // anything. An empty string is accepted and stored.
            if (connectionTypeValue != ConnectionType.VMRC || domain == null)
            {
                return false;
            }

            Domain = domain;
            return true;
        }

        /// <summary>
        /// An empty password passes the check and clears SafePassword through the setter, still
        /// returning true.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.VMRC || password == null)
            {
                return false;
            }

            Password = password;
            return true;
        }

        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.VMRC || userName == null)
            {
                return false;
            }

            UserName = userName;           
            return true;
        }
    
        /// <summary>
        /// The one key used by both the Password getter and setter.
        /// </summary>
        private static string Key()
        {
            return "VMRC_CONNECTION_KEY_PLACEHOLDER";
        }
    }
    
}
