/*
 * One licence record. GetUserLicenses returns these and SaveUserLicense sends one.
 * DeleteUserLicense takes a string ID, while ID here is a Guid.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOUserLicense
    {
        public string Description { get; set; }

        public Guid ID { get; set; }

        /// <summary>
        /// Nullable, so a licence reply without a date gives null.
        /// </summary>
        public DateTime? LicenseExpiration { get; set; }

        public string LicenseName { get; set; }

        public string LicenseSerial { get; set; }

        public UserLicenseType LicenseType { get; set; }

        public string ProductName { get; set; }

        public string ProductVersion { get; set; }
    }
}
