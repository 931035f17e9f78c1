/*
 * Holds the Office add-on's document mode and file name, and converts them to and from an XML
 * string with one shared XmlSerializer. FromXml returns a fresh default instance for null or empty
 * input; otherwise it deserializes the string's UTF-8 bytes. ToXml serializes into memory and
 * decodes the bytes as UTF-8.
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager;

namespace RemoteDesktopManager.AddOn.OfficeAddOn
{
	public class OfficeConfiguration
	{
        /// <summary>
        /// Created on first use by Serializer and then reused, since building an XmlSerializer for
        /// a type is costly.
        /// </summary>
        private static XmlSerializer serializer;
        public OfficeConfiguration()
        {
            // Matches the DefaultValue("") below, so a new instance writes no Filename element and
            // reads back as empty rather than null.
            Filename = string.Empty;
        }

        /// <summary>
        /// XmlSerializer omits this element when the value equals Link. When reading, a missing
        /// element leaves the value the constructor gave the property.
        /// </summary>
        [DefaultValue(DocumentDataMode.Link)]
        public DocumentDataMode DocumentDataMode
        {
            get;
            set;
        }

        [DefaultValue("")]
        public string Filename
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
                    serializer = new XmlSerializer(typeof(OfficeConfiguration));
                }
                return serializer;
            }
        }

        public static OfficeConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return new OfficeConfiguration();
            }

            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (OfficeConfiguration)Serializer.Deserialize(stream);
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
