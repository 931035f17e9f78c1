namespace Daldevel.RemoteDesktopManager.Importers.RemoteDesktopConnectionManager
{
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Gateway settings section; only whether it is inherited is read.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot("gatewaySettings", Namespace = "", IsNullable = false)]
    public class gatewaySettings
    {
        [XmlAttribute]
        public string inherit { get; set; }
    }
}
