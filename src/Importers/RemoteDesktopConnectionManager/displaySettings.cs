namespace Daldevel.RemoteDesktopManager.Importers.RemoteDesktopConnectionManager
{
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Display settings section; only whether it is inherited is read.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot("displaySettings", Namespace = "", IsNullable = false)]
    public class displaySettings
    {
        [XmlAttribute]
        public string inherit { get; set; }
    }
}
