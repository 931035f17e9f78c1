/*
 * Maps the localResources element: each redirection and sound setting is read as raw element text,
 * with no conversion to bool or number, and inherit is read as an attribute string.
 */
namespace Daldevel.RemoteDesktopManager.Importers.RemoteDesktopConnectionManager
{
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Local resources section: sound, keyboard and device redirection.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot("localResources", Namespace = "", IsNullable = false)]
    public class localResources
    {
        /// <summary>
        /// A missing element leaves its property null, so readers must expect null for any of these
        /// settings.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string audioRedirection { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string audioRedirectionQuality { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string audioCaptureRedirection { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string keyboardHook { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string redirectClipboard { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string redirectDrives { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string redirectPorts { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string redirectPrinters { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string redirectSmartCards { get; set; }

        /// <summary>
        /// Read from an attribute of localResources itself, not from a child element.
        /// </summary>
        [XmlAttribute]
        public string inherit { get; set; }
    }
}
