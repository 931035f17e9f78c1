using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class RDMOSaveInfo
    {
        public string ErrorMessage { get; set; }

        public RDMOSaveResult Result { get; set; }

        public bool Exists { get; set; }
    }
}
