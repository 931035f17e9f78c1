/*
 * Maps the securitySettings element: the authentication element's text and the inherit attribute,
 * both kept as strings.
 */
namespace Daldevel.RemoteDesktopManager.Importers.RemoteDesktopConnectionManager
{
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Security settings section: server authentication.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot("securitySettings", Namespace = "", IsNullable = false)]
    public class securitySettings
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authentication { get; set; }

        /// <summary>
        /// An attribute on securitySettings, not a child element.
        /// </summary>
        [XmlAttribute]
        public string inherit { get; set; }
    }
}
