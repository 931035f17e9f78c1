/*
 * Holds the Visio add-on's file name and converts it to and from XML through a single
 * XmlSerializer created on first use. FromXml returns a new instance, with VisioFilename null, for
 * null or empty input. ToXml serializes into a memory stream and decodes the bytes as UTF-8.
 */
namespace RemoteDesktopManager.AddOn.VisioAddOn
{
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

	public class VisioConfiguration
	{
        private static XmlSerializer serializer;

        public string VisioFilename { get; set; }

        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(VisioConfiguration));
                }

                return serializer;
            }
        }

        public static VisioConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return new VisioConfiguration();
            }

            // The string is encoded as UTF-8 bytes so the serializer can read it as a stream.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (VisioConfiguration)Serializer.Deserialize(stream);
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
