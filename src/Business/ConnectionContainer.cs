/*
 * XML-serializable holder for an array of Connection objects, using the serializer assembly named
 * in the attribute.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    [System.Serializable]
    [System.Xml.Serialization.XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class ConnectionContainer
    {
        public Connection[] Connections { get; set; }
    }
}
