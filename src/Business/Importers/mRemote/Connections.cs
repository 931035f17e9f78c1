namespace Daldevel.RemoteDesktopManager.Business.Importers.mRemote
{
    using System.Xml.Serialization;

    /// <summary>
    /// Root element of an mRemote connection file (confCons.xml), once decrypted.
    /// </summary>
    [XmlRoot("Connections", Namespace = "", IsNullable = false)]
    public class Connections
    {
        [XmlElement("Node")]
        public Node[] Node { get; set; }
    }
}
