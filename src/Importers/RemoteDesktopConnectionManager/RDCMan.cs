namespace Daldevel.RemoteDesktopManager.Importers.RemoteDesktopConnectionManager
{
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Root of a Remote Desktop Connection Manager file (.rdg).
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot("RDCMan", Namespace = "", IsNullable = false)]
    public class RDCMan
    {
        [XmlElement("file", Form = XmlSchemaForm.Unqualified)]
        public RDCManFile[] file { get; set; }
    }
}
