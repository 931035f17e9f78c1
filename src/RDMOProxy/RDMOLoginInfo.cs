/*
 * Reply of Login. It carries the Result, a SessionKey string, the user's RDMOUserInfo, the
 * subscription details and an array of RDMOMessage notices.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOLoginInfo
    {
        /// <summary>
        /// Nullable, so a reply without an expiration date gives null here.
        /// </summary>
        public DateTime? CustomInstallerSubcriptionExpiration { get; set; }

        public string CustomInstallerSubscriptionSerial { get; set; }

        public RDMOMessage[] Messages { get; set; }

        public DateTime? OnlineBackupSubscriptionExpiration { get; set; }

        public RDMOOnlineBackupSubscriptionPlan OnlineBackupSubscriptionPlan { get; set; }

        public string OnlineBackupSubscriptionSerial { get; set; }

        /// <summary>
        /// Other fields are read alongside this status.
        /// </summary>
        public RDMOLoginResult Result { get; set; }

        public string SessionKey { get; set; }

        public RDMOUserInfo UserInfo { get; set; }
    }
}
