/*
 * Stores a named option value in encrypted form: Value encrypts into SafeValue and decrypts on
 * read, and only Name and SafeValue are serialized. FromString and ToString convert the whole
 * object to and from a string through SerializationManager.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    public class OptionMruKeyValue
    {
        public OptionMruKeyValue()
        {
            this.SafeValue = string.Empty;
            this.Name = string.Empty;
        }

        [DefaultValue("")]
        public string Name
        {
            get;
            set;
        }

        [DefaultValue("")]
        public string SafeValue
        {
            get;
            set;
        }

        [XmlIgnore]
        public string Value
        {
            get
            {
                // An empty value stays empty in both directions without calling the cipher.
                if (string.IsNullOrEmpty(this.SafeValue))
                {
                    return String.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeValue, KeyManager.OptionMruKeyValue());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeValue = string.Empty;
                    return;
                }
                this.SafeValue = SecurityManager.EncryptBasic(value, KeyManager.OptionMruKeyValue());
            }
        }

        /// <summary>
        /// Any load failure yields an empty instance instead of an exception; a loaded object of
        /// another type comes back as null because of the as cast.
        /// </summary>
        public static OptionMruKeyValue FromString(string value)
        {
            try
            {
                return SerializationManager.LoadObjectFromString(value, typeof(OptionMruKeyValue), false, null) as OptionMruKeyValue;
            }
            catch
            {
                return new OptionMruKeyValue();
            }
        }

        /// <summary>
        /// Produces the string form that FromString reads back.
        /// </summary>
        public override string ToString()
        {
            return SerializationManager.SaveObjectToString(this);
        }
    }
}
