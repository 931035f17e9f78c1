/*
 * Holds a TeamViewer connection: the partner ID, an encrypted password, a connection type and a
 * wait time. Password is an XmlIgnore wrapper that encrypts into SafePassword with this class's
 * Key(), so only the encrypted form is serialized. DoSetPassword lets BaseConnection code set the
 * password, but only when the requested connection type is TeamViewer.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class TeamViewerConnection : BaseConnection
    {
        /// <summary>
        /// ID, SafePassword and WaitTime match their DefaultValue attributes, so a value that
        /// XmlSerializer leaves out comes back as set here.
        /// </summary>
        public TeamViewerConnection()
        {
            ID = string.Empty;
            SafePassword = string.Empty;
            WaitTime = 5000;
        }

        [DefaultValue(TeamViewerConnectionType.RemoteControl)]
        public TeamViewerConnectionType ConnectionType { get; set; }

        [DefaultValue("")]
        public string ID
        {
            get; set;
        }

        /// <summary>
        /// Null or empty SafePassword reads as String.Empty without decrypting. Null or empty input
        /// stores String.Empty instead of encrypting.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                if (String.IsNullOrEmpty(SafePassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(SafePassword, Key());
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    SafePassword = string.Empty;
                    return;
                }

                SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue(false)]
        public bool PromptForPassword
        {
            get; set;
        }

        [DefaultValue("")]
        public string SafePassword
        {
            get; set;
        }

        [DefaultValue(5000)]
        public int WaitTime
        {
            get; set;
        }

        public override void ClearPassword()
        {
            base.ClearPassword();
            Password = string.Empty;
        }

        /// <summary>
        /// The TeamViewer ID counts as a credential here and is emptied after the base credentials.
        /// The password is cleared separately by ClearPassword.
        /// </summary>
        public override void ClearCredential()
        {
            base.ClearCredential();
            ID = string.Empty;
        }

        public TeamViewerConnection Clone()
        {
            var clone = MemberwiseClone() as TeamViewerConnection;
            return clone;
        }

        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            // Fully qualified because this class's own ConnectionType property, a
            // TeamViewerConnectionType, would otherwise be found first. Returns false for any
            // other type or a null password. An empty string is accepted and clears the stored
            // password.
            if (connectionTypeValue != Daldevel.RemoteDesktopManager.ConnectionType.TeamViewer || password == null)
            {
                return false;
            }

            Password = password;
            return true;
        }

        private static string Key()
        {
            return "TEAMVIEWER_CONNECTION_KEY_PLACEHOLDER";
        }
    }
}
