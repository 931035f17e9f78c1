/*
 * Maps a file element's repeated properties, group and server children to arrays; the servers here
 * sit directly under the file, outside any group.
 */
namespace Daldevel.RemoteDesktopManager.Importers.RemoteDesktopConnectionManager
{
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// A file root: its properties, groups and servers.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot("file", Namespace = "", IsNullable = false)]
    public class RDCManFile
    {
        [XmlElement("properties", Form = XmlSchemaForm.Unqualified)]
        public properties[] properties { get; set; }

        [XmlElement("group", Form = XmlSchemaForm.Unqualified)]
        public group[] group { get; set; }

        /// <summary>
        /// Uses the groupServer type, the same as servers inside groups.
        /// </summary>
        [XmlElement("server", Form = XmlSchemaForm.Unqualified)]
        public groupServer[] server { get; set; }
    }
}
