using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A former password of an entry, who replaced it and when. The password is stored encrypted.
    /// </summary>
    public class PasswordHistory
    {
        public PasswordHistory()
        {
            this.ModifiedBy = string.Empty;
            this.SafePassword = string.Empty;
        }

        /// <summary>
        /// Whether the password is shown in clear in the history grid; never stored.
        /// </summary>
        [XmlIgnore]
        public bool IsRevealed { get; set; }

        [DefaultValue("")]
        public string ModifiedBy { get; set; }

        public DateTime ModifiedDateTime { get; set; }

        /// <summary>
        /// Not serialized; the value is stored encrypted in SafePassword.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePassword))
                {
                    return string.Empty;
                }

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

        [DefaultValue("")]
        public string SafePassword { get; set; }

        private static string Key()
        {
            return "{HISTORY-KEY-PLACEHOLDER}";
        }
    }
}
