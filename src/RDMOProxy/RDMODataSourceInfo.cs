/*
 * Carries one data source's description, limits and licence state as the service returns them:
 * GetDataSources returns an array of these and GetDataSourceInfo returns one. XmlSerializer fills
 * only these public read/write properties, matching each by its name, so renaming a property
 * changes the element it maps to.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMODataSourceInfo
    {
        public bool AllowAttachments { get; set; }

        public bool AllowConnectionLogs { get; set; }

        public bool AllowSharing { get; set; }

        public int AttachmentSize { get; set; }

        public int ConnectionCount { get; set; }

        public string Description { get; set; }

        public Guid ID { get; set; }

        public bool IsEnabled { get; set; }

        public bool IsTrial { get; set; }

        public string License { get; set; }

        /// <summary>
        /// Nullable, so a reply without an expiration comes back as null rather than as
        /// DateTime.MinValue, which a non-nullable DateTime would get.
        /// </summary>
        public DateTime? LicenseExpiration { get; set; }

        public int MaxAttachmentSize { get; set; }

        public int MaxConnectionCount { get; set; }

        public int MaxUserCount { get; set; }

        public string Name { get; set; }

        public SubscriptionProductType SubscriptionType { get; set; }

        public int UserCount { get; set; }
    }
}
