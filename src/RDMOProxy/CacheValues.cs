using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class CacheValues
    {
        public string ConnectionCacheID { get; set; }

        public string IntelligentCacheID { get; set; }

        public byte[] Version { get; set; }
    }
}
