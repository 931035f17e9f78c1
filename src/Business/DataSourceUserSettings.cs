/*
 * Holds per-user data source settings that serialize to XML: password server connection details, a
 * second server user name and a list of PMPro tokens. The token list is exposed twice.
 * PMProTokenList is the live list for code, and PMProTokenArray is an array copy for serialization
 * whose setter replaces the list's contents. The server password is stored only in encrypted form
 * in SafePleasantPasswordServerPassword, and the serializer ignores the plain-text property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class DataSourceUserSettings
    {
        /// <summary>
        /// Readonly, so the list instance never changes; the array setter clears and refills this
        /// list instead of replacing it.
        /// </summary>
        private readonly List<PMProToken> pmproTokenList = new List<PMProToken>();

        public DataSourceUserSettings()
        {
            this.PleasantPasswordServerWebUrl = string.Empty;
            this.PleasantPasswordServerPort = 10001;
            this.PleasantPasswordServerUserName = string.Empty;
            this.PleasantPasswordServerPassword = string.Empty;
            this.SecretServerUsername = string.Empty;
        }

        /// <summary>
        /// True only when the password server user name and URL, the token list and
        /// SecretServerUsername are all empty. The port and stored password are not checked, so a
        /// freshly built object, with port 10001, counts as empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (!string.IsNullOrEmpty(this.PleasantPasswordServerUserName))
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(this.PleasantPasswordServerWebUrl))
                {
                    return false;
                }

                if (this.PMProTokenList.Count > 0)
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(this.SecretServerUsername))
                {
                    return false;
                }

                return true;
            }
        }

        public PMProToken[] PMProTokenArray
        {
            // Returns a fresh copy on each read, so changes to the returned array do not reach the
            // list.
            get { return this.PMProTokenList.ToArray(); }

            set
            {
                this.PMProTokenList.Clear();

                // A null array leaves the list cleared rather than failing.
                if (value == null)
                {
                    return;
                }

                this.PMProTokenList.AddRange(value);
            }
        }

        [XmlIgnore]
        public List<PMProToken> PMProTokenList
        {
            get { return this.pmproTokenList; }
        }

        [XmlIgnore]
        public string PleasantPasswordServerPassword
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePleasantPasswordServerPassword))
                {
                    return string.Empty;
                }

                // Decrypts with the same key the setter encrypts with; empty stored text returns
                // empty without decrypting.
                return SecurityManager.DecryptBasic(this.SafePleasantPasswordServerPassword, Key());
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePleasantPasswordServerPassword = string.Empty;
                }
                else
                {
                    this.SafePleasantPasswordServerPassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [DefaultValue(10001)]
        public decimal PleasantPasswordServerPort { get; set; }

        [DefaultValue("")]
        public string PleasantPasswordServerUserName { get; set; }


        [DefaultValue("")]
        public string PleasantPasswordServerWebUrl { get; set; }

        [DefaultValue("")]
        public string SafePleasantPasswordServerPassword { get; set; }

        [DefaultValue("")]
        public string SecretServerUsername { get; set; }

        public bool ShouldSerializeManageEngineTokenArray()
        {
            return !ArrayUtils.IsNullOrEmpty(this.PMProTokenArray);
        }

        public string ToXml()
        {
            return SerializationManager.SaveObjectToString(this);
        }

        private static string Key()
        {
            return "{USER-SETTINGS-KEY-PLACEHOLDER}";
        }
    }
}
