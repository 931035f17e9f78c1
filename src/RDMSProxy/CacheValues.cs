using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class CacheValues
    {
        public string ConnectionCacheID { get; set; }

        public string IntelligentCacheID { get; set; }

        public byte[] Version { get; set; }
    }
}
