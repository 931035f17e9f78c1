/*
 * Holds a PMPro auth token tied to a user name and workstation, and serializes it to XML with the
 * token kept only in encrypted form. Token encrypts into SafeToken on set and decrypts on get,
 * both with a fixed key. The serializer skips Token, so only SafeToken is written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class PMProToken
    {
        public PMProToken()
        {
            this.Workstation = string.Empty;
            this.UserName = string.Empty;
            // This goes through the Token setter, so SafeToken starts as empty, not null.
            this.Token = string.Empty;
        }

        [DefaultValue("")]
        public string SafeToken { get; set; }

        [XmlIgnore]
        public string Token
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafeToken))
                {
                    return string.Empty;
                }

                return SecurityManager.DecryptBasic(this.SafeToken, Key());
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeToken = string.Empty;
                }
                else
                {
                    this.SafeToken = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [DefaultValue("")]
        public string UserName { get; set; }

        [DefaultValue("")]
        public string Workstation { get; set; }

        public override string ToString()
        {
            // Formatting a token yields its user name, never the secret.
            return this.UserName;
        }

        private static string Key()
        {
            return "{TOKEN-KEY-PLACEHOLDER}";
        }
    }
}
