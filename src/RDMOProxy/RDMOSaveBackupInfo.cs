using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOSaveBackupInfo
    {
        public string DataSourceName { get; set; }

        public string MachineName { get; set; }

        public string UserName { get; set; }
    }
}
