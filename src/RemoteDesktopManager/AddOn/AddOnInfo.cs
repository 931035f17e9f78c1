/*
 * Describes one add-on from a published list together with state worked out on this machine.
 * Properties without XmlIgnore are written and read by XmlSerializer, so images travel as byte
 * arrays. The Image properties, the installed version, the status and the two descriptions are
 * XmlIgnore and exist only in memory. ImageLarge and ImageSmall decode their bytes on first read
 * and keep the result. The descriptions are fetched from LocalizationManager on every read.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An add-on (or language pack) of the published add-on list, with what the add-on manager
    /// works out about it locally: its installed version, status and badges.
    /// </summary>
    [Serializable]
    public class AddOnInfo
    {
        #region Enums

        public enum AddOnStatus
        {
            All,
            NotInstalled,
            Installed,
            Update,
            MustUpdate,
            Uninstalled,
            CannotOpen
        }

        /// <summary>
        /// Because this enum is nested, inside this class the bare name AddOnType means this enum,
        /// not the namespace-level AddOnType with the same name.
        /// </summary>
        public enum AddOnType
        {
            All,
            ConnectionType,
            CredentialResolver,
            CustomAddOn,
            EncryptionKeyProvider,
            LanguageResource
        }

        public enum AddOnVersionStatus
        {
            None,
            New,
            Update,
            NewAddOn,
            UpdatedAddOn
        }

        #endregion

        #region Fields

        /// <summary>
        /// These are caches for the decoded images; null means the image has not been decoded yet.
        /// </summary>
        private Image imageLarge;
        private Image imageSmall;

        #endregion

        #region Properties

        public Guid AddOnID { get; set; }

        public string ApplicationTag { get; set; }

        public string Author { get; set; }

        public bool AutoInstall { get; set; }

        public string BinairiesUrl { get; set; }

        public string ChangeHistory { get; set; }

        public string Description { get; set; }

        public string FileName { get; set; }

        [XmlIgnore]
        public Image ImageLarge
        {
            // Decodes ImageLargeBytes once and caches the result. If the bytes are null or empty,
            // ToImage returns null, so the cache stays null and decoding is tried again on every
            // read.
            get { return this.imageLarge ?? (this.imageLarge = ToImage(this.ImageLargeBytes)); }
            set { this.imageLarge = value; }
        }

        /// <summary>
        /// Changing these bytes after ImageLarge has been read does not refresh the cached image.
        /// </summary>
        public byte[] ImageLargeBytes { get; set; }

        public string ImageLargeUrl { get; set; }

        [XmlIgnore]
        public Image ImageSmall
        {
            get { return this.imageSmall ?? (this.imageSmall = ToImage(this.ImageSmallBytes)); }
            set { this.imageSmall = value; }
        }

        public byte[] ImageSmallBytes { get; set; }

        /// <summary>
        /// Not serialized, so after deserialization this is null until code sets it.
        /// </summary>
        [XmlIgnore]
        public string InstalledVersion { get; set; }

        public bool IsEnterpriseOnly { get; set; }

        public string LanguageID { get; set; }

        public string LastVersion { get; set; }

        public DateTime LastVersionDate { get; set; }

        public string Name { get; set; }

        [XmlIgnore]
        public Image NewImage { get; set; }

        public string SourcesUrl { get; set; }

        [XmlIgnore]
        public AddOnStatus Status { get; set; }

        [XmlIgnore]
        public string StatusDescription
        {
            get { return GetStatusDescription(this.Status); }
        }

        [XmlIgnore]
        public Image StatusImage { get; set; }

        public string SupportUrl { get; set; }

        public AddOnType Type { get; set; }

        [XmlIgnore]
        public string TypeDescription
        {
            get { return GetTypeDescription(this.Type); }
        }

        /// <summary>
        /// Unlike Status, this value is serialized with the list.
        /// </summary>
        public AddOnVersionStatus VersionStatus { get; set; }

        public string WebSiteUrl { get; set; }

        #endregion

        #region Methods

        public static string GetStatusDescription(AddOnStatus status)
        {
            return LocalizationManager.GetEnumText(status);
        }

        public static string GetTypeDescription(AddOnType type)
        {
            return LocalizationManager.GetEnumText(type);
        }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Returns null for null or empty data. The decoded image is copied into a new Bitmap while
        /// the stream is still open, because an Image read with FromStream needs its stream for as
        /// long as it lives.
        /// </summary>
        private static Image ToImage(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return null;
            }
            using (var stream = new MemoryStream(data))
            {
                return new Bitmap(Image.FromStream(stream));
            }
        }

        #endregion
    }
}
