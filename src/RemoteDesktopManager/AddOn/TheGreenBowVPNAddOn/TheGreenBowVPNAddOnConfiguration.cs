/*
 * Stores the VPN add-on settings: a connection name, an optional configuration file kept as bytes,
 * and a password held only in encrypted form. The settings are converted to and from XML through a
 * shared XmlSerializer built on first use. FromXml turns null or empty input into a new instance
 * with empty strings, a null file and StoreConfig false.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.TheGreenBowVPNAddOn
{
    public class TheGreenBowVPNAddOnConfiguration
    {
        private static XmlSerializer serializer;

        public TheGreenBowVPNAddOnConfiguration()
        {
            Connection = string.Empty;
            ConfigFileName = string.Empty;
            ConfigFile = null;
            StoreConfig = false;
            EncryptedPassword = string.Empty;
        }

        /// <summary>
        /// Raw file bytes; XmlSerializer writes a byte array as base64 text.
        /// </summary>
        public byte[] ConfigFile
        {
            get;
            set;
        }

        public string ConfigFileName
        {
            get;
            set;
        }

        public string Connection
        {
            get; set;
        }

        public string EncryptedPassword
        {
            get;
            set;
        }

        /// <summary>
        /// Excluded from XML, so only EncryptedPassword is stored. Reading decrypts the stored text
        /// with AddOnServices.Decrypt, and writing replaces it with AddOnServices.Encrypt output;
        /// both calls pass the same key string.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get { return AddOnServices.Decrypt(EncryptedPassword, "{PASSWORD-ENCRYPTION-KEY}"); }
            set { EncryptedPassword = AddOnServices.Encrypt(value, "{PASSWORD-ENCRYPTION-KEY}"); }
        }

        public bool StoreConfig
        {
            get;
            set;
        }

        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(TheGreenBowVPNAddOnConfiguration));
                }

                return serializer;
            }
        }

        public static TheGreenBowVPNAddOnConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return new TheGreenBowVPNAddOnConfiguration();
            }

            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (TheGreenBowVPNAddOnConfiguration)Serializer.Deserialize(stream);
            }            
        }        

        public string ToXml()
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);

                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

    }
}
