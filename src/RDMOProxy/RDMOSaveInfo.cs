using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOSaveInfo
    {
        public string ErrorMessage { get; set; }

        public RDMOSaveResult Result { get; set; }

        public bool Exists { get; set; }
    }
}
