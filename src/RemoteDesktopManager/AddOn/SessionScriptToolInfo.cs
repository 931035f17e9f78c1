/*
 * Holds one row of the published script list, which is serialized with XmlSerializer. The large
 * image travels as raw bytes, and the ImageLarge property decodes those bytes once, then caches
 * the result. The status, status image and new-item image are marked XmlIgnore, so they never
 * reach the XML. The two static helpers turn enum values into localized text for display.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// A session tool script of the published script list, with its local install status.
    /// </summary>
    [Serializable]
    public class SessionScriptToolInfo
    {
        #region Enums

        /// <summary>
        /// This enum is only used by GetTypeDescription; ConnectionType is typed with
        /// SessionToolConnectionType instead.
        /// </summary>
        public enum SessionScriptToolInfoConnectionType
        {
            Executable,
            Application,
            Macro,
            Script
        }

        public enum SessionScriptToolStatus
        {
            All,
            Available,
            Installed
        }

        #endregion

        #region Fields

        /// <summary>
        /// Cache for ImageLarge; it stays null until the first read finds bytes.
        /// </summary>
        private Image imageLarge;

        #endregion

        #region Properties

        public string Author { get; set; }

        public SessionToolConnectionType ConnectionType { get; set; }

        public string Description { get; set; }

        public string Filename { get; set; }

        [XmlIgnore]
        public Image ImageLarge
        {
            get
            {
                // Decoding happens only when the cache is empty and there is at least one byte, so
                // a null or empty array gives null.
                if (this.imageLarge == null && this.ImageLargeBytes != null && this.ImageLargeBytes.Length > 0)
                {
                    using (var stream = new MemoryStream(this.ImageLargeBytes))
                    {
                        // The copy into a new Bitmap lets the cached image outlive the stream,
                        // which is disposed when the using block ends.
                        this.imageLarge = new Bitmap(Image.FromStream(stream));
                    }
                }
                return this.imageLarge;
            }
            // The setter replaces the cache without touching the bytes, so setting null makes the
            // next read decode again.
            set { this.imageLarge = value; }
        }

        /// <summary>
        /// This is the form in which the image is written to XML.
        /// </summary>
        public byte[] ImageLargeBytes { get; set; }

        public bool IsNew { get; set; }

        public string Name { get; set; }

        [XmlIgnore]
        public Image NewImage { get; set; }

        public Guid SessionToolID { get; set; }

        /// <summary>
        /// Status is filled in at run time and is not stored in the XML.
        /// </summary>
        [XmlIgnore]
        public SessionScriptToolStatus Status { get; set; }

        [XmlIgnore]
        public Image StatusImage { get; set; }

        #endregion

        #region Methods

        public static string GetStatusDescription(SessionScriptToolStatus status)
        {
            return LocalizationManager.GetEnumText(status);
        }

        public static string GetTypeDescription(SessionScriptToolInfoConnectionType type)
        {
            return LocalizationManager.GetEnumText(type);
        }

        /// <summary>
        /// Returning Name makes list controls show the script's name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        #endregion
    }
}
