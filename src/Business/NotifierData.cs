/*
 * Describes one notification: its text, title and layout rectangles, display time, scheduling,
 * expiry, progress values and the version range it targets. The class is XML-serialized, and
 * IsVersionApplicable decides whether a notification applies to a given application version.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using Daldevel.Utils;
namespace Daldevel.RemoteDesktopManager.Business
{
    [Serializable]
    [XmlSerializerAssemblyAttribute("RemoteDesktopManager.Core.XmlSerializers")]
    public class NotifierData
    {
        /// <summary>
        /// These defaults match the DefaultValue attributes, so XmlSerializer leaves them out of
        /// the output while a fresh instance still carries them.
        /// </summary>
        public NotifierData()
        {
            this.ID = System.Guid.NewGuid().ToString();
            this.TimeToStay = 4000;
            this.ContentRectangle = new System.Drawing.Rectangle(94, 24, 211, 82);
            this.TitleRectangle = new System.Drawing.Rectangle(26, 4, 239, 15);
            this.FileName = string.Empty;
            this.MinVersion = string.Empty;
            this.MaxVersion = string.Empty;
        }

        public string ApplicationName { get; set; }
        public NotifierTargetMarket ApplicationType { get; set; }

        [DefaultValue(false)]
        public bool ContentCenter { get; set; }

        public Rectangle ContentRectangle { get; set; }

        [DefaultValue(false)]
        public bool Disabled { get; set; }

        public DateTime? Expiration { get; set; }

        /// <summary>
        /// Excluded from XML, so it is not restored on load.
        /// </summary>
        [XmlIgnoreAttribute]
        public System.Drawing.Image InternalImage { get; set; }

        [DefaultValue("")]
        public string FileName { get; set; }

        public int Frequency { get; set; }

        public string ID { get; set; }
        public NotifierInterval Interval { get; set; }
        public bool IsPersistent { get; set; }

        [DefaultValue("")]
        public string MaxVersion { get; set; }

        [DefaultValue("")]
        public string MinVersion { get; set; }

        [DefaultValue(0)]
        public int ProgressMaxValue { get; set; }

        [DefaultValue(0)]
        public int ProgressValue { get; set; }

        [DefaultValue(0)]
        public int ProgressWidth { get; set; }

        public string Text { get; set; }

        [DefaultValue(4000)]
        public int TimeToStay { get; set; }

        public string Title { get; set; }

        public Rectangle TitleRectangle { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// Both bounds are inclusive and either may be missing. Example with Min 2.0 and Max 3.5:
        /// 3.0 passes, and 3.5.1 fails because it is above 3.5. A malformed version string makes
        /// new Version throw, and the exception is not caught here.
        /// </summary>
        public bool IsVersionApplicable(string versionString)
        {
            // With no range set, the notification applies to every version.
            if (string.IsNullOrEmpty(this.MinVersion) && string.IsNullOrEmpty(this.MaxVersion))
            {
                return true;
            }

            //Nothing specific, just notify
            if (string.IsNullOrEmpty(versionString))
            {
                
                return true;
            }

            var version = new Version(versionString);

            var okMax = true;
            var okMin = true;

            if (!string.IsNullOrEmpty(this.MinVersion))
            {
                var minVersion = new Version(this.MinVersion);
                okMin = version >= minVersion;
            }
            if (!string.IsNullOrEmpty(this.MaxVersion))
            {
                var maxVersion = new Version(this.MaxVersion);
                okMax = version <= maxVersion;
            }

            // Both bounds must hold for the version to apply.
            if (okMax)
                return okMin;
            else
                return false;
        }
    }
}
