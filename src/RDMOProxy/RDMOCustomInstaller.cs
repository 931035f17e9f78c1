using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOCustomInstaller
    {
        public DateTime CreationDate { get; set; }

        public string Description { get; set; }

        public string ID { get; set; }

        public string Name { get; set; }

        public CustomInstallerStatus Status { get; set; }

        public string TemplateName { get; set; }

        public string UserID { get; set; }

        /// <summary>
        /// The date format the custom installer lists show their dates in.
        /// </summary>
        public static string DateFormat { get; set; }
    }
}
