using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOEmailAttachment
    {
        public byte[] Bytes { get; set; }

        public string Name { get; set; }
    }
}
