/*
 * Maps one server element: the name, display name and comment come from child text elements, and
 * each settings section becomes an array of its section type, all read by XmlSerializer through
 * the attributes below.
 */
namespace Daldevel.RemoteDesktopManager.Importers.RemoteDesktopConnectionManager
{
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// A server with the settings it does not inherit.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot("server", Namespace = "", IsNullable = false)]
    public class groupServer
    {
        /// <summary>
        /// The element name is taken from the property name, unqualified, so it matches a name
        /// element in no namespace.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string name { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string displayName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string comment { get; set; }

        /// <summary>
        /// A section may repeat; each element becomes one array item, and a section is kept only
        /// when the server does not inherit it.
        /// </summary>
        [XmlElement("connectionSettings", Form = XmlSchemaForm.Unqualified)]
        public connectionSettings[] connectionSettings { get; set; }

        [XmlElement("displaySettings", Form = XmlSchemaForm.Unqualified)]
        public displaySettings[] displaySettings { get; set; }

        [XmlElement("gatewaySettings", Form = XmlSchemaForm.Unqualified)]
        public gatewaySettings[] gatewaySettings { get; set; }

        [XmlElement("localResources", Form = XmlSchemaForm.Unqualified)]
        public localResources[] localResources { get; set; }

        [XmlElement("logonCredentials", Form = XmlSchemaForm.Unqualified)]
        public logonCredentials[] logonCredentials { get; set; }

        [XmlElement("remoteDesktop", Form = XmlSchemaForm.Unqualified)]
        public remoteDesktop[] remoteDesktop { get; set; }

        [XmlElement("securitySettings", Form = XmlSchemaForm.Unqualified)]
        public securitySettings[] securitySettings { get; set; }
    }
}
