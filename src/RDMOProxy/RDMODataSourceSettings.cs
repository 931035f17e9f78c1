/*
 * Holds a data source's settings as one object that goes both ways. GetDataSourceSettings and the
 * two AndConnections calls return it, and SaveDataSourceSettings and ChangeSecurityProvider send
 * it. Besides the many permission flags, it carries a status pair (Result and ErrorMessage),
 * version bytes and an optional entry array. Each public read/write property maps by name to one
 * element in the service namespace, so renaming or retyping any property changes the message on
 * both directions at once. Bool and int properties are always written, and default to false or 0
 * when a caller builds the object without setting them.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMODataSourceSettings
    {
        public bool AllowAttachments { get; set; }

        public bool AllowClipboardPassword { get; set; }

        public bool AllowConnectionLogs { get; set; }

        public bool AllowLocalSpecificSettings { get; set; }

        public bool AllowLogCommentsEditing { get; set; }

        public bool AllowOfflineCaching { get; set; }

        public bool AllowOfflineEdit { get; set; }

        public bool AllowOfflineMode { get; set; }

        public bool AllowRevealPassword { get; set; }

        public bool AllowSendKeyPassword { get; set; }

        public bool AllowUserSpecificSettings { get; set; }

        /// <summary>
        /// DefaultBoolean is a separate type, not bool, so this field and AutoLockOnMinimize can
        /// hold more than two states.
        /// </summary>
        public DefaultBoolean AutoLockOnIdle { get; set; }

        public DefaultBoolean AutoLockOnMinimize { get; set; }

        public int AutoLockTimeOut { get; set; }

        public bool CheckMinimalVersion { get; set; }

        public string ConnectionCacheID { get; set; }

        public string ConnectionUnsafePassword { get; set; }

        /// <summary>
        /// Array of entries carried inside the settings. ChangeSecurityProvider sends entries as a
        /// separate argument beside these settings, so this array does not have to be filled there.
        /// </summary>
        public RDMOConnectionInfo[] Connections { get; set; }

        public string DBID { get; set; }

        public bool DisableAutoUpdate { get; set; }

        public bool DisableDataSourcePassword { get; set; }

        public bool DisableDragAndDrop { get; set; }

        public bool DisableLocalPassword { get; set; }

        public bool DisablePasswordVariable { get; set; }

        public bool DisablePrivateVault { get; set; }

        public bool DisableSharedFavorites { get; set; }

        public bool DisableSharedPassword { get; set; }

        public bool DisableToolPassword { get; set; }

        public bool DisableUserSpecificSettingsPassword { get; set; }

        /// <summary>
        /// Paired with Result, so a settings reply can report a failure together with a message
        /// instead of throwing.
        /// </summary>
        public string ErrorMessage { get; set; }

        public string[] ExcludedTypes { get; set; }

        public bool ForceApplicationPasswordWindows { get; set; }

        public bool HideRegistration { get; set; }

        public bool IncludeConnections { get; set; }

        public string IntelligentCacheID { get; set; }

        public bool IsConnectionCached { get; set; }

        public int OfflineModeExpiration { get; set; }

        public string PVMInstallerPath { get; set; }

        public string PVMMinimalVersion { get; set; }

        public ClipboardAccess PasswordClipboard { get; set; }

        public int PasswordHistory { get; set; }

        public PromptForOfflinePassword PromptForOfflinePassword { get; set; }

        public string RDMInstallerPath { get; set; }

        public string RDMMinimalVersion { get; set; }

        /// <summary>
        /// Uses the same RDMOSaveResult enum as the save calls, which is matched by member name
        /// when it is read.
        /// </summary>
        public RDMOSaveResult Result { get; set; }

        public string SecurityProviderName { get; set; }

        public string SecurityProviderSettings { get; set; }

        public string Serial { get; set; }

        public string Settings { get; set; }

        public string SystemMessage { get; set; }

        /// <summary>
        /// Written as base64 text. It has the same byte[] type as the version argument of
        /// GetConnectionsEx and GetDataSourceSettingsAndConnectionsEx and as the value returned by
        /// GetMaxSessionVersion.
        /// </summary>
        public byte[] Version { get; set; }
    }
}
