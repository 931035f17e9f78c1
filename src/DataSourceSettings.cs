/*
 * Holds data-source-wide policy settings that are saved to XML. These cover feature toggles, lock
 * behavior, offline access, installer paths and version requirements, a serial and custom data.
 * The DefaultValue attributes keep values equal to their defaults out of the XML.
 * InitializeDefaults sets the same values in the constructor, so a value left out of the XML reads
 * back as that default. OfflineMode is not stored; it is derived from three stored flags.
 * ShouldSerialize methods leave out empty or unset values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager
{
    [Serializable]
    public class DataSourceSettings
    {
        /// <summary>
        /// Backing store for ExcludedTypes. The property copies data in and out, so callers never
        /// hold this list directly.
        /// </summary>
        readonly List<string> excludedTypes = new List<string>(); 

        public DataSourceSettings()
        {
            InitializeDefaults();
        }
        /// <summary>
        /// Each value here matches its property's DefaultValue attribute, and properties not set
        /// here keep the CLR default (false or 0), which also matches their attribute. Changing one
        /// without the other would make omitted XML values load differently than they were saved.
        /// </summary>
        private void InitializeDefaults()
        {
            AutoLockOnMinimize = DefaultBoolean.Default;
            AutoLockOnIdle = DefaultBoolean.Default;
            AllowUserSpecificSettings = true;
            AllowLocalSpecificSettings = true;
            AllowRevealPassword = true;
            AllowOfflineCaching = true;
            AllowOfflineMode = true;
            AllowConnectionLogs = true;
            AllowAttachments = true;
            SecurityProviderName = String.Empty;
            SecurityProviderSettings = String.Empty;
            ConnectionUnsafePassword = String.Empty;
            SystemMessage = String.Empty;
            RDMInstallerPath = String.Empty;
            RDMMinimalVersion = String.Empty;
            PVMInstallerPath = String.Empty;
            PVMMinimalVersion = String.Empty;
            Serial = String.Empty;
            OfflineModeExpiration = 7;
            PasswordHistory = 5;
            PromptForOfflinePassword = PromptForOfflinePassword.Never;
        }

        [DefaultValue(true)]
        public bool AllowAttachments { get; set; }

        [DefaultValue(false)]
        public bool AllowClipboardPassword { get; set; }

        [DefaultValue(true)]
        public bool AllowConnectionLogs { get; set; }

        [DefaultValue(true)]
        public bool AllowLocalSpecificSettings { get; set; }

        [DefaultValue(false)]
        public bool AllowLogCommentsEditing { get; set; }

        [DefaultValue(true)]
        public bool AllowOfflineCaching { get; set; }

        [DefaultValue(false)]
        public bool AllowOfflineEdit { get; set; }

        [DefaultValue(true)]
        public bool AllowOfflineMode { get; set; }

        [DefaultValue(true)]
        public bool AllowRevealPassword { get; set; }

        [DefaultValue(false)]
        public bool AllowSendKeyPassword { get; set; }

        [DefaultValue(true)]
        public bool AllowUserSpecificSettings { get; set; }

        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean AutoLockOnIdle { get; set; }

        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean AutoLockOnMinimize { get; set; }

        [DefaultValue(0)]
        public int AutoLockTimeOut { get; set; }

        [DefaultValue(false)]
        public bool CheckMinimalVersion { get; set; }

        [DefaultValue("")]
        public string ConnectionUnsafePassword { get; set; }

        public object Custom { get; set; }

        [DefaultValue("")]
        public string DBID { get; set; }

        [DefaultValue(false)]
        public bool DisableAutoUpdate { get; set; }

        [DefaultValue(false)]
        public bool DisableDataSourcePassword { get; set; }

        [DefaultValue(false)]
        public bool DisableDragAndDrop { get; set; }

        [DefaultValue(false)]
        public bool DisableLocalPassword { get; set; }

        [DefaultValue(false)]
        public bool DisablePasswordVariable { get; set; }

        [DefaultValue(false)]
        public bool DisablePrivateVault { get; set; }

        [DefaultValue(false)]
        public bool DisableQuickConnect { get; set; }

        [DefaultValue(false)]
        public bool DisableSharedFavorites { get; set; }

        [DefaultValue(false)]
        public bool DisableSharedPassword { get; set; }

        [DefaultValue(false)]
        public bool DisableStackTrace { get; set; }

        [DefaultValue(false)]
        public bool DisableToolPassword { get; set; }

        [DefaultValue(false)]
        public bool DisableUserSpecificSettingsPassword { get; set; }

        /// <summary>
        /// The getter returns a new array on every call, so changing that array does not change the
        /// settings. The setter replaces all contents, and null leaves the list empty.
        /// </summary>
        public string[] ExcludedTypes
        {
            get
            {
                return excludedTypes.ToArray();
            }
            set
            {
                excludedTypes.Clear();
                if(value == null)
                    return;
                excludedTypes.AddRange(value);
            }
        }

        [DefaultValue(false)]
        public bool ForceApplicationGoogleAuthentification { get; set; }

        [DefaultValue(false)]
        public bool ForceApplicationPasswordWindows { get; set; }

        [DefaultValue(false)]
        public bool HideRegistration { get; set; }

        [DefaultValue("")]
        public string PVMInstallerPath { get; set; }

        [DefaultValue("")]
        public string PVMInstallerPathMac { get; set; }

        [DefaultValue("")]
        public string PVMMinimalVersion { get; set; }

        [DefaultValue("")]
        public string PVMMinimalVersionMac { get; set; }

        [DefaultValue(ClipboardAccess.None)]
        public ClipboardAccess PasswordClipboard { get; set; }

        [DefaultValue(5)]
        public int PasswordHistory { get; set; }

        [DefaultValue(PromptForOfflinePassword.Never)]
        public PromptForOfflinePassword PromptForOfflinePassword { get; set; }

        [DefaultValue("")]
        public string RDMInstallerPath { get; set; }

        [DefaultValue("")]
        public string RDMInstallerPathMac { get; set; }

        [DefaultValue("")]
        public string RDMMinimalVersion { get; set; }

        [DefaultValue("")]
        public string RDMMinimalVersionMac { get; set; }

        [DefaultValue("")]
        public string SecurityProviderName { get; set; }

        [DefaultValue("")]
        public string SecurityProviderSettings { get; set; }

        [DefaultValue("")]
        public string Serial { get; set; }

        [DefaultValue("")]
        public string SystemMessage { get; set; }

        /// <summary>
        /// Derived from the three Allow flags and kept out of XML, since the flags themselves are
        /// saved. The most permissive flag wins: AllowOfflineEdit true gives ReadWrite whatever the
        /// other two are.
        /// </summary>
        [XmlIgnore]
        public OfflineMode OfflineMode
        {
            get
            {
                if(AllowOfflineEdit)
                    return OfflineMode.ReadWrite;
                if(AllowOfflineMode)
                    return OfflineMode.ReadOnly;
                if(AllowOfflineCaching)
                    return OfflineMode.Cache;

                return OfflineMode.Disabled;
            }
            set
            {
                switch (value)
                {
                    case OfflineMode.Disabled:
                    case OfflineMode.Cache:
                        AllowOfflineCaching = true;
                        AllowOfflineMode = false;
                        AllowOfflineEdit = false;
                        break;
                    // ReadOnly and ReadWrite write all three flags, so the getter reads back the
                    // same mode.
                    case OfflineMode.ReadOnly:
                        AllowOfflineCaching = true;
                        AllowOfflineMode = true;
                        AllowOfflineEdit = false;
                        break;
                    case OfflineMode.ReadWrite:
                        AllowOfflineCaching = true;
                        AllowOfflineMode = true;
                        AllowOfflineEdit = true;
                        break;
                }
            }
        }

        [DefaultValue(7)]
        public int OfflineModeExpiration { get; set; }

        /// <summary>
        /// Uses List.IndexOf, so the match is exact, case-sensitive string equality, and the search
        /// is linear.
        /// </summary>
        public bool IsExludedType(string id)
        {
            return excludedTypes.IndexOf(id) > -1;
        }

        /// <summary>
        /// XmlSerializer calls this public ShouldSerialize method and leaves ExcludedTypes out of
        /// the XML when the list is empty.
        /// </summary>
        public bool ShouldSerializeExcludedTypes()
        {
            return excludedTypes.Count > 0;
        }

        /// <summary>
        /// Changes Serial as a side effect: it removes dashes and trims it. Example: "AB-CD "
        /// becomes "ABCD", and "---" becomes empty, which returns true.
        /// </summary>
        protected bool IsSerialEmpty()
        {
            if (String.IsNullOrEmpty(Serial))
                return true;

            Serial = Serial.Replace("-", String.Empty).Trim();
            if (String.IsNullOrEmpty(Serial))
                return true;

            return false;
        }
        protected bool ShouldSerializeCustom()
        {
            return Custom != null;
        }

        /// <summary>
        /// Calling this normalizes Serial through IsSerialEmpty before deciding. It returns false
        /// when no characters remain once dashes are removed.
        /// </summary>
        protected bool ShouldSerializeSerial()
        {
            return !IsSerialEmpty();
        }
    }
}
