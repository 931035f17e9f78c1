using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOMessage
    {
        public RDMOMessageCode Code { get; set; }

        public string Message { get; set; }

        public RDMOMessagePriority Priority { get; set; }
    }
}
