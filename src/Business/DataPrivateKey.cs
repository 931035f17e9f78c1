/*
 * Stores a private key's type, file name, key data and passphrase. The key data and passphrase
 * exist only as encrypted strings in SafePrivateKeyData and SafePrivateKeyPassPhrase, which are
 * the properties XML serialization writes. The XmlIgnore'd PrivateKeyData and PrivateKeyPassPhrase
 * properties encrypt on set and decrypt on get through SecurityManager, and both use the single
 * key string from Key().
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Class associated to private key
    /// </summary>
    public class DataPrivateKey
    {
        [XmlIgnore]
        public string PrivateKeyData
        {
            get
            {
                // Returning early for empty stored text means the decryptor is never handed an
                // empty string.
                if (string.IsNullOrEmpty(this.SafePrivateKeyData)) return string.Empty;
                return SecurityManager.DecryptBasic(this.SafePrivateKeyData, Key());
            }
            set
            {
                // Null or empty input stores empty instead of encrypted text, which keeps the
                // stored property equal to its DefaultValue so it can be omitted from XML.
                if (String.IsNullOrEmpty(value))
                {
                    this.SafePrivateKeyData = String.Empty;
                    return;
                }

                this.SafePrivateKeyData = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue("")]
        public string PrivateKeyFileName { get; set; }

        [XmlIgnore]
        public string PrivateKeyPassPhrase
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePrivateKeyPassPhrase)) return string.Empty;
                return SecurityManager.DecryptBasic(this.SafePrivateKeyPassPhrase, Key());
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.SafePrivateKeyPassPhrase = String.Empty;
                    return;
                }

                this.SafePrivateKeyPassPhrase = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue(PrivateKeyType.NoKey)]
        public PrivateKeyType PrivateKeyType { get; set; }

        [DefaultValue("")]
        public string SafePrivateKeyData { get; set; }

        [DefaultValue("")]
        public string SafePrivateKeyPassPhrase { get; set; }

        private static string Key()
        {
            return "{PRIVATE-KEY-KEY-PLACEHOLDER}";
        }
    }
}
