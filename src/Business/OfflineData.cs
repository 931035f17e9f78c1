/*
 * Holds one connection log record as an XML-serializable object and names a pregenerated
 * serializer assembly. The typed constructor stores the log type and sets most string fields to
 * empty; the parameterless one leaves every member at its default. DefaultValue attributes let
 * XmlSerializer omit members that equal their defaults, and ShouldSerializeComment omits an empty
 * Comment. Connection and ResultIDAsGuid are read-only values computed from the stored IDs.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    [Serializable()]
    public class OfflineData
    {
        /// <summary>
        /// Kept for serialize support of empty constructor
        /// </summary>
        public OfflineData()
        {
        }

        /// <summary>
        /// Comment is not set here, so it stays null until assigned.
        /// </summary>
        public OfflineData(LogConnectionInfoType logType)
        {
            LogType = logType;
            ConnectionID = string.Empty;
            DataSourceID = string.Empty;
            Message = string.Empty;
            Notes = string.Empty;
            Prompt = string.Empty;
            ClosePrompt = string.Empty;
            ResultID = string.Empty;
        }

        [DefaultValue(null)]
        public System.Nullable<int> ActiveTime { get; set; }

        [DefaultValue(LogConnectionClosedMode.Default)]
        public LogConnectionClosedMode CloseMode { get; set; }

        [DefaultValue("")]
        public string ClosePrompt { get; set; }

        [DefaultValue("")]
        public string Comment { get; set; }

        public Connection Connection
        {
            // The connection is looked up through ConnectionManager on every read. Because the
            // property is read-only, XmlSerializer does not write it.
            get { return ConnectionManager.FindConnection(ConnectionID); }
        }

        [DefaultValue("")]
        public string ConnectionID { get; set; }

        [DefaultValue("")]
        public string DataSourceID { get; set; }
        
        [DefaultValue(null)]
        public System.Nullable<DateTime> EndDateTime { get; set; }

        [DefaultValue(null)]
        public System.Nullable<DateTime> EndDateTimeUtc { get; set; }
        
        [DefaultValue(false)]
        public bool IsEmbedded { get; set; }

        public LogConnectionInfoType LogType { get; set; }

        [DefaultValue("")]
        public string Message { get; set; }

        [DefaultValue("")]
        public string Notes { get; set; }

        [DefaultValue(OpenConnectionMode.Default)]
        public OpenConnectionMode OpenConnectionMode { get; set; }

        [DefaultValue("")]
        public string Prompt { get; set; }

        [DefaultValue("")]
        public string ResultID { get; set; }

        /// <summary>
        /// Returns null for a null or empty ResultID. Any other value must be GUID text, because
        /// the Guid constructor throws on text it cannot parse.
        /// </summary>
        public System.Nullable<Guid> ResultIDAsGuid
        {
            get
            {
                if (string.IsNullOrEmpty(ResultID))
                    return null;
                return new Guid(ResultID);
            }
        }

        /// <summary>
        /// The start times and LogType have no DefaultValue, so they are always written.
        /// </summary>
        public DateTime StartDateTime { get; set; }

        public DateTime StartDateTimeUtc { get; set; }

        [DefaultValue(false)]
        public bool SupportClose { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by its name and skips Comment when it is null or empty.
        /// </summary>
        public bool ShouldSerializeComment()
        {
            return !string.IsNullOrEmpty(Comment);
        }
    }
}
