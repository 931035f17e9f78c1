/*
 * Holds the PDF add-on settings (viewer kind, file name and default-credentials flag) and
 * round-trips them through XML with a shared XmlSerializer created on first use. Null or empty
 * input to FromXml yields a new instance with default values; otherwise the string's UTF-8 bytes
 * are deserialized.
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.PDFAddOn
{  
	public class PDFConfiguration
	{
        private static XmlSerializer serializer;
        /// <summary>
        /// XmlSerializer writes enum values by member name, so renaming a member stops previously
        /// stored XML from loading.
        /// </summary>
        public enum PDFViewerKind
        {
            Default,
            AcrobatReader,
            PDFXViewer,
            PDFXViewerPro,
            EmbeddedFireFox

        }

		public PDFViewerKind PDFViewer { get; set; }

		public string PdfFilename { get; set; }

		/// <summary>
		/// When false, XmlSerializer leaves this element out, and a missing element reads back as
		/// false.
		/// </summary>
		[DefaultValue(false)]
		public bool UseDefaultCredentials { get; set; }

        
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(PDFConfiguration));
                }

                return serializer;
            }
        }

        public static PDFConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return new PDFConfiguration();
            }

            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (PDFConfiguration)Serializer.Deserialize(stream);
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
