/*
 * Maps a group element. Groups nest through group1, which takes child group elements, so a tree of
 * any depth deserializes recursively.
 */
namespace Daldevel.RemoteDesktopManager.Importers.RemoteDesktopConnectionManager
{
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// A group: its properties, its sub groups and its servers.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot("group", Namespace = "", IsNullable = false)]
    public class group
    {
        [XmlElement("properties", Form = XmlSchemaForm.Unqualified)]
        public properties[] properties { get; set; }

        /// <summary>
        /// Named group1 because a C# member cannot share its enclosing type's name.
        /// </summary>
        [XmlElement("group", Form = XmlSchemaForm.Unqualified)]
        public group[] group1 { get; set; }

        [XmlElement("server", Form = XmlSchemaForm.Unqualified)]
        public groupServer[] server { get; set; }
    }
}
