/*
 * Holds the title and RTF content of a text entry plus two display flags, and converts itself to
 * and from an XML string. FromXml and ToXml share one XmlSerializer that is built on first use and
 * cached in a static field.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class TextConfiguration
    {
        /// <summary>
        /// Both flags start true to match their DefaultValue, so a true value left out of the XML
        /// is restored on reading. For example, EditOnOpen = false is written, while true is
        /// omitted and comes back from here.
        /// </summary>
        public TextConfiguration()
         {
             EditOnOpen = true;
             PreviewText = true;
         }

        [DefaultValue(true)]
        public bool EditOnOpen
        {
            get;
            set;
        }

        [DefaultValue(true)]
        public bool PreviewText
        {
            get;
            set;
        }

        public string Rtf
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        private static XmlSerializer serializer;
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                    serializer = new XmlSerializer(typeof(TextConfiguration));
                return serializer;
            }
        }

        public static TextConfiguration FromXml(string parameters)
        {
            // Null or empty input returns a fresh instance with the constructor defaults instead
            // of being parsed. Malformed XML makes Deserialize throw InvalidOperationException.
            if (String.IsNullOrEmpty(parameters))
            {
                return new TextConfiguration();
            }

            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (TextConfiguration)Serializer.Deserialize(stream);
            }
        }

        public string ToXml()
        {
            // Serializes into memory and decodes the bytes as UTF-8, the same encoding FromXml
            // uses to turn the string back into bytes.
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
