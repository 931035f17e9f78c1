/*
 * Carries to-do search criteria to the server web service; every member is nullable or an array,
 * so any criterion can be left unset.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class RDMSTodoFilter
    {
        public bool? Active { get; set; }

        public Guid? ConnectionID { get; set; }

        /// <summary>
        /// Creation dates come as a start and end pair, either of which may be null.
        /// </summary>
        public DateTime? CreationEndDateTime { get; set; }

        public DateTime? CreationStartDateTime { get; set; }

        public DateTime? DueEndDateTime { get; set; }

        public DateTime? DueStartDateTime { get; set; }

        public int[] Status { get; set; }

        public Guid? TodoID { get; set; }

        public Guid[] UserInfoIDs { get; set; }
    }
}
