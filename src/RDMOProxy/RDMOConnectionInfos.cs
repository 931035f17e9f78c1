using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOConnectionInfos
    {
        public RDMOConnectionInfo[] Connections { get; set; }

        public byte[] Version { get; set; }
    }
}
