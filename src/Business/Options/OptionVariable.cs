/*
 * Named variable whose value is kept encrypted in SafeValue, using the same scheme as
 * OptionMruKeyValue but with the key from Key(). Name is written as an XML attribute, and Value
 * itself is never serialized.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    public class OptionVariable
    {
        public OptionVariable()
        {
            this.Name = string.Empty;
            this.SafeValue = string.Empty;
        }

        [XmlAttribute]
        [DefaultValue("")]
        public string Name { get; set; }

        [DefaultValue("")]
        public string SafeValue { get; set; }

        [XmlIgnore]
        public string Value
        {
            get
            {
                // An empty value skips decryption and reads as empty.
                if (string.IsNullOrEmpty(this.SafeValue))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeValue, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeValue = string.Empty;
                    return;
                }
                this.SafeValue = SecurityManager.EncryptBasic(value, Key());
            }
        }
        /// <summary>
        /// The getter and the setter of Value both use this one key.
        /// </summary>
        static string Key()
        {
            return "{OPTION-VARIABLE-KEY-PLACEHOLDER}";
        }
    }
}
