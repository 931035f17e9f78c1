/*
 * One backup history record: an int ID, a creation date, the machine and user names, and a
 * free-text note.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOBackupHistory
    {
        public DateTime CreationDate { get; set; }

        public int ID { get; set; }

        public string MachineName { get; set; }

        public string Note { get; set; }

        public string UserName { get; set; }
    }
}
