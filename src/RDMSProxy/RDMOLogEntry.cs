/*
 * Carries one connection-log record for the web service. Most optional figures are nullable, such
 * as durations, modes, cost, customer, embedding and close support. XmlSerializer writes these as
 * xsi:nil elements when unset, instead of 0 or false.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class RDMOLogEntry
    {
        public int? ActivityDuration { get; set; }

        public int? CloseMode { get; set; }

        public string ClosePrompt { get; set; }

        public string Comment { get; set; }

        public Guid ConnectionID { get; set; }

        public string ConnectionName { get; set; }

        public string ConnectionTypeName { get; set; }

        public decimal? Cost { get; set; }

        public Guid? CustomerID { get; set; }

        public string Data { get; set; }

        public DateTime? EndDateTime { get; set; }

        public string GroupName { get; set; }

        public string HostName { get; set; }

        public Guid ID { get; set; }

        public bool? IsEmbedded { get; set; }

        public string MachineName { get; set; }

        public string Message { get; set; }

        public RDMOConnectionLogMessage MessageType { get; set; }

        public int? OpenMode { get; set; }

        public string Prompt { get; set; }

        /// <summary>
        /// The element name follows this property's spelling exactly, so changing it alters the XML
        /// the service receives.
        /// </summary>
        public string SecurityGoup { get; set; }

        /// <summary>
        /// Unlike EndDateTime this is not nullable, so it is always written, and an unset value
        /// goes out as DateTime.MinValue.
        /// </summary>
        public DateTime StartDateTime { get; set; }

        public string Status { get; set; }

        public bool? SupportClose { get; set; }

        public string UserName { get; set; }
    }
}
