using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class RDMODataOptions
    {
        public string ConnectionCacheID { get; set; }

        public byte[] Version { get; set; }
    }
}
