/*
 * Holds the fields of a software serial entry and converts them to and from XML with one
 * XmlSerializer, built on first use and then reused. FromXml turns empty input into an instance
 * with every field empty. The Serial setter, which deserialization also goes through, restores the
 * \r\n line breaks that XML parsing turns into \n.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Daldevel.Utils;

namespace RemoteDesktopManager.AddOn.SerialDataEntryAddOn
{
    public class SerialDataEntryConfiguration
    {
        private static XmlSerializer serializer;

        private string serial;

        public SerialDataEntryConfiguration()
        {
            this.Serial = string.Empty;
            this.RegistrationName = string.Empty;
            this.Software = string.Empty;
            this.Version = string.Empty;
        }

        public string RegistrationName { get; set; }

        /// <summary>
        /// Read-only, so XmlSerializer does not write it; it returns the first line of Serial
        /// through StringUtils.FirstLine.
        /// </summary>
        public string FirstSerial
        {
            get
            {
                return StringUtils.FirstLine(this.Serial);
            }
        }

        /// <summary>
        /// With DefaultValue(""), XmlSerializer omits Serial, Software and Version when they are
        /// empty. RegistrationName has no such attribute and is written even when empty.
        /// </summary>
        [DefaultValue("")]
        public string Serial
        {
            get
            {
                return this.serial;
            }

            set
            {
                this.serial = ReplaceXmlLine(value);
            }
        }

        [DefaultValue("")]
        public string Software { get; set; }

        [DefaultValue("")]
        public string Version { get; set; }

        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(SerialDataEntryConfiguration));
                }

                return serializer;
            }
        }

        public static SerialDataEntryConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return new SerialDataEntryConfiguration();
            }

            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                // DTDs are ignored and no resolver is set, so external references in the input are
                // not fetched.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    return (SerialDataEntryConfiguration)Serializer.Deserialize(reader);
                }
            }
        }

        public string ToXml()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);

                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Leaves text unchanged when it already contains \r\n or has no line break. Otherwise
        /// every \r or \n becomes \r\n, so "A\nB" and "A\rB" both give "A\r\nB". On Windows the
        /// add-on's split on Environment.NewLine then separates that into two serials.
        /// </summary>
        private static string ReplaceXmlLine(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            if (value.Contains("\r\n"))
            {
                return value;
            }

            if (value.IndexOf("\r") < 0 && value.IndexOf("\n") < 0)
            {
                return value;
            }

            return value.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
        }
    }
}
