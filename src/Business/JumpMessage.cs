/*
 * Defines a message with a type, an optional byte payload, timing fields and nested log and
 * quick-script parts, built for XML serialization. XmlSerializer honours the ShouldSerialize
 * methods and DefaultValue attributes, so empty GUIDs, unset nullable dates, empty strings and the
 * payload that doesn't match Type are left out. Setting ServerUtcDateTime also records the offset
 * between server and local UTC clocks in TimeSpan, which is not serialized. SetExpiration stamps
 * an absolute UTC expiry for messages other than Session ones.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class JumpMessage
    {
        /// <summary>
        /// Log details, written only when the message type is Log; the constructor sets all six
        /// strings to empty so their DefaultValue("") attributes keep them out of the XML until
        /// filled.
        /// </summary>
        public class LogInformation
        {
            [DefaultValue("")]
            public string ClosePrompt { get; set; }

            [DefaultValue("")]
            public string Comment { get; set; }

            public Guid ConnectionID { get; set; }

            [DefaultValue("")]
            public string DataSourceID { get; set; }

            public DateTime? EndDateTime { get; set; }

            public DateTime? EndDateTimeUtc { get; set; }

            [DefaultValue(false)]
            public bool IsEmbedded { get; set; }

            [DefaultValue(JumpLogType.Open)]
            public JumpLogType JumpLogType { get; set; }

            [DefaultValue("")]
            public string Message { get; set; }

            [DefaultValue(OpenConnectionMode.Default)]
            public OpenConnectionMode OpenConnectionMode { get; set; }

            public Guid ParentConnectionID { get; set; }

            [DefaultValue("")]
            public string Prompt { get; set; }

            [DefaultValue("")]
            public string ResultID { get; set; }

            public DateTime? StartDateTime { get; set; }

            public DateTime? StartDateTimeUtc { get; set; }

            [DefaultValue(false)]
            public bool SupportClose { get; set; }

            /// <summary>
            /// Null by default, and ShouldSerializeActiveTime keeps it out of the XML while no
            /// value is set.
            /// </summary>
            [DefaultValue(null)]
            public int? ActiveTime { get; set; }


            public bool ShouldSerializeActiveTime()
            {
                return ActiveTime.HasValue;
            }

            public bool ShouldSerializeEndDateTime()
            {
                return EndDateTime.HasValue;
            }

            public bool ShouldSerializeEndDateTimeUtc()
            {
                return EndDateTimeUtc.HasValue;
            }

            public bool ShouldSerializeStartDateTime()
            {
                return StartDateTime.HasValue;
            }

            public bool ShouldSerializeStartDateTimeUtc()
            {
                return StartDateTimeUtc.HasValue;
            }


            public LogInformation()
            {
                this.Comment = string.Empty;
                this.DataSourceID = string.Empty;
                this.Message = string.Empty;
                this.Prompt = string.Empty;
                this.ClosePrompt = string.Empty;
                this.ResultID = string.Empty;
                OpenConnectionMode = OpenConnectionMode.Default;
                this.JumpLogType = JumpLogType.Open;
            }
        }

        [DefaultValue(null)]
        public byte[] Data { get; set; }

        public Guid JumpID { get; set; }

        public Guid ConnectionID { get; set; }

        [DefaultValue(JumpMessageType.Session)]
        public JumpMessageType Type { get; set; }

        [DefaultValue("")]
        public string Message { get; set; }

        public DateTime? LocalDateTimeUtc { get; set; }

        /// <summary>
        /// Offset of the server clock from the local UTC clock, taken when ServerUtcDateTime is
        /// set; since it is not written to XML, a deserialized message gets it back only through
        /// that setter.
        /// </summary>
        [XmlIgnore]
        public TimeSpan TimeSpan { get; private set; }

        private DateTime? serverUtcDateTime;
        public DateTime? ServerUtcDateTime
        {
            get { return this.serverUtcDateTime; }
            set
            {
                // Example: a server time of 12:00:05 read while local UTC is 12:00:00 gives a
                // TimeSpan of +5 seconds; a null value resets it to zero.
                if (value.HasValue) this.TimeSpan = value.Value - DateTime.UtcNow;
                else this.TimeSpan = TimeSpan.Zero;
                this.serverUtcDateTime = value;
            }
        }

        public JumpMessage.LogInformation LogInfo { get; set; }

        public DateTime? MessageExpiresUtc { get; set; }

        public QuickScriptMessage QuickScript { get; set; }

        /// <summary>
        /// Each new message gets a fresh JumpID and the Session type, and both nested objects exist
        /// so callers can fill them without null checks.
        /// </summary>
        public JumpMessage()
        {
            this.Message = string.Empty;
            this.JumpID = Guid.NewGuid();
            this.ConnectionID = Guid.Empty;
            this.Type = JumpMessageType.Session;
            this.LogInfo = new JumpMessage.LogInformation();
            this.QuickScript = new QuickScriptMessage();
        }

        /// <summary>
        /// Session messages get no expiry, nor does a zero span; otherwise the expiry is the
        /// current UTC time plus the span, so 30 seconds from a call at 10:00:00 gives 10:00:30.
        /// </summary>
        public void SetExpiration(TimeSpan timeSpan)
        {
            if (this.Type == JumpMessageType.Session)
                return;

            if (timeSpan == TimeSpan.Zero)
                return;

            this.MessageExpiresUtc = DateTime.UtcNow.AddMilliseconds(timeSpan.TotalMilliseconds);
        }


        public bool ShouldSerializeConnectionID()
        {
            return this.ConnectionID != Guid.Empty;
        }

        public bool ShouldSerializeJumpID()
        {
            return this.JumpID != Guid.Empty;
        }

        public bool ShouldSerializeLocalDateTimeUtc()
        {
            return this.LocalDateTimeUtc.HasValue;
        }

        public bool ShouldSerializeMessageExpiresUtc()
        {
            return this.MessageExpiresUtc.HasValue;
        }

        /// <summary>
        /// Only the part matching Type is written: QuickScript for QuickScript messages and LogInfo
        /// for Log messages.
        /// </summary>
        public bool ShouldSerializeQuickScript()
        {
            return this.Type == JumpMessageType.QuickScript;
        }

        public bool ShouldSerializeLogInfo()
        {
            return this.Type == JumpMessageType.Log;
        }

        public bool ShouldSerializeServerUtcDateTime()
        {
            return this.ServerUtcDateTime.HasValue;
        }
    }
}
