/*
 * Maps the remoteDesktop element, keeping size, client-area sizing, full screen and color depth as
 * unparsed element text, and inherit as an attribute string.
 */
namespace Daldevel.RemoteDesktopManager.Importers.RemoteDesktopConnectionManager
{
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Remote desktop section: screen size and colors.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot("remoteDesktop", Namespace = "", IsNullable = false)]
    public class remoteDesktop
    {
        /// <summary>
        /// Kept as text; any width and height format is left to the code that reads it.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string size { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string sameSizeAsClientArea { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string fullScreen { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string colorDepth { get; set; }

        [XmlAttribute]
        public string inherit { get; set; }
    }
}
