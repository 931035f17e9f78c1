/*
 * Holds a VMware connection: server, file name, application choice, extra parameters, full-screen
 * and credential options. The password is stored only in encrypted form in SafePassword, with
 * Password as the XmlIgnore wrapper using this class's Key(). DoSetPassword and DoSetUserName
 * accept a value only for ConnectionType.VMWare and a non-null argument. No domain setter is
 * overridden here.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VMWareConnection : BaseConnection
    {
        /// <summary>
        /// Strings start empty to match their DefaultValue(""), and AlwaysAskForPassword = false
        /// repeats its default. Application is not set, so it keeps its type's default value.
        /// </summary>
        public VMWareConnection()
        {
            FileName = String.Empty;
            SafePassword = String.Empty;
            Server = String.Empty;
            OtherParams = String.Empty;
            UserName = String.Empty;
            Domain = String.Empty;
            AlwaysAskForPassword = false;
        }

        [DefaultValue(false)]
        public bool AlwaysAskForPassword { get; set; }

        public VMWareApplication Application { get; set; }

        [DefaultValue("")]
        public string Domain { get; set; }

        [DefaultValue("")]
        public string FileName { get; set; }

        [DefaultValue(false)]
        public bool Fullscreen { get; set; }

        [DefaultValue("")]
        public string OtherParams { get; set; }

        /// <summary>
        /// Null or empty SafePassword reads as String.Empty without decrypting. Null or empty input
        /// stores String.Empty, so ClearPassword's assignment wipes the stored value.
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

        [DefaultValue("")]
        public string SafePassword { get; set; }

        [DefaultValue("")]
        public string Server { get; set; }

        [DefaultValue(false)]
        public bool UseWindowsCredential { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        /// <summary>
        /// Clears UserName and Domain after the base credentials; Server, FileName and the password
        /// remain.
        /// </summary>
        public override void ClearCredential()
        {
            base.ClearCredential();
            UserName = String.Empty;
            Domain = String.Empty;
        }

        public override void ClearPassword()
        {
            base.ClearPassword();
            Password = String.Empty;
        }

        public VMWareConnection Clone()
        {
            VMWareConnection clone = MemberwiseClone() as VMWareConnection;
            return clone;
        }

        /// <summary>
        /// Returns false for other connection types or a null password. An empty password clears
        /// SafePassword and still returns true.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.VMWare || password == null)
            {
                return false;
            }

            Password = password;           
            return true;
        }

        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.VMWare || userName == null)
            {
                return false;
            }

            UserName = userName;
            return true;
        }

        private static string Key()
        {
            return "VMWARE_CONNECTION_KEY_PLACEHOLDER";
        }
    }
}
