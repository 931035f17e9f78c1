/*
 * Criteria sent to GetLogEntries. Each date comes in a pair whose names differ only by a UTC
 * suffix, and all dates are nullable, so an unset bound stays null instead of becoming
 * DateTime.MinValue.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOLogFilter
    {
        public string Comment { get; set; }

        /// <summary>
        /// Nullable Guid, so it can be left unset, unlike the non-nullable ConnectionID on
        /// RDMOLogEntry.
        /// </summary>
        public Guid? ConnectionId { get; set; }

        public DateTime? EndDate { get; set; }

        public DateTime? EndDateUTC { get; set; }

        public string GroupName { get; set; }

        public string LoggedUserName { get; set; }

        public string MachineName { get; set; }

        public string Message { get; set; }

        public string Prompt { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? StartDateUTC { get; set; }

        public string UserName { get; set; }
    }
}
