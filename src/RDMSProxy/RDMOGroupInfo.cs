using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class RDMOGroupInfo
    {
        public string Description { get; set; }

        public Guid ID { get; set; }

        public string Name { get; set; }
    }
}
