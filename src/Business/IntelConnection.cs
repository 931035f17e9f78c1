/*
 * Keeps an AMT password encrypted. The Password setter encrypts through SecurityManager with the
 * key from Key() into SafePassword, and the getter decrypts it again; only SafePassword is
 * serialized.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// An Intel AMT session: the password of the AMT account, stored encrypted.
    /// </summary>
    public class IntelConnection : BaseConnection
    {
        public IntelConnection()
        {
            // Starting empty matches DefaultValue(""), so XmlSerializer leaves an unset password
            // out of the output.
            this.SafePassword = string.Empty;
        }

        /// <summary>
        /// Not serialized; the value is stored encrypted in SafePassword.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                // An empty SafePassword gives an empty password without calling DecryptBasic.
                if (string.IsNullOrEmpty(this.SafePassword))
                {
                    return string.Empty;
                }

                return SecurityManager.DecryptBasic(this.SafePassword, Key());
            }
            set
            {
                // A null or empty value is stored as empty rather than being encrypted.
                if (String.IsNullOrEmpty(value))
                {
                    this.SafePassword = string.Empty;
                    return;
                }

                this.SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue("")]
        public string SafePassword { get; set; }

        public override void ClearPassword()
        {
            base.ClearPassword();

            // Goes through the setter, so SafePassword is emptied as well.
            this.Password = string.Empty;
        }

        public IntelConnection Clone()
        {
            // MemberwiseClone copies fields shallowly into a new instance.
            return this.MemberwiseClone() as IntelConnection;
        }

        /// <summary>
        /// The same key is used to encrypt and to decrypt; changing it makes stored SafePassword
        /// values unreadable.
        /// </summary>
        private static string Key()
        {
            return "{INTEL-KEY-PLACEHOLDER}";
        }
    }
}
