using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class RDMOLoginParameters
    {
        public string Client { get; set; }

        public string SafePassword { get; set; }

        public string Version { get; set; }
    }
}
