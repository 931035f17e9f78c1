/*
 * Holds settings for synchronizing entries from an external source, chosen by SyncType. These
 * cover Active Directory options (domain controller, host, OU, filter, computer type, search scope
 * and credentials) as well as a file name, destination group, template and group-creation options.
 * As in the Active Directory console settings, the password is stored only in encrypted form in
 * SafePassword, using this class's own key, and Password is excluded from XML. Clone returns a
 * shallow copy.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SyncConnection : BaseConnection
    {
        public SyncConnection()
        {
            UserName = string.Empty;
            Domain = string.Empty;
            // This goes through the setter, which leaves SafePassword empty instead of encrypting
            // anything.
            Password = string.Empty;
            DomainControllerSelection = ActiveDirectoryDomainType.Custom;
            DestinationGroup = string.Empty;
            TemplateID = string.Empty;
            FileName = string.Empty;
            Host = string.Empty;
            // AutomaticSync and PingDomainMachine start true to match their DefaultValue
            // attributes. ConnectionSubType is the only string the constructor leaves null.
            AutomaticSync = true;
            PingDomainMachine = true;
            OrganizationalUnit = string.Empty;
            ActiveDirectoryFilter = string.Empty;
            ActiveDirectoryComputerType = ActiveDirectoryComputerType.All;
            SearchScope = ActiveDirectorySearchScope.Subtree;
        }

        [DefaultValue(ActiveDirectoryComputerType.All)]
        public ActiveDirectoryComputerType ActiveDirectoryComputerType { get; set; }

        [DefaultValue("")]
        public string ActiveDirectoryFilter { get; set; }

        [DefaultValue(true)]
        public bool AutomaticSync { get; set; }

        [DefaultValue("")]
        public string ConnectionSubType { get; set; }

        [DefaultValue(0)]
        public int ContainersOUGroupsLevel { get; set; }

        [DefaultValue(false)]
        public bool CreateGroups { get; set; }

        [DefaultValue("")]
        public string DestinationGroup { get; set; }

        [DefaultValue("")]
        public string Domain { get; set; }

        [DefaultValue(ActiveDirectoryDomainType.Custom)]
        public ActiveDirectoryDomainType DomainControllerSelection { get; set; }

        [DefaultValue("")]
        public string FileName { get; set; }

        [DefaultValue("")]
        public string Host { get; set; }

        [DefaultValue(false)]
        public bool ImportDescription { get; set; }

        [DefaultValue("")]
        public string OrganizationalUnit { get; set; }

        [XmlIgnore]
        public string Password
        {
            // An empty SafePassword returns an empty string without decrypting. Otherwise the
            // value is decrypted with Key().
            get { return string.IsNullOrEmpty(SafePassword) ? string.Empty : SecurityManager.DecryptBasic(SafePassword, Key()); }
            set
            {
                // Null or empty clears SafePassword instead of being encrypted.
                if (String.IsNullOrEmpty(value))
                {
                    SafePassword = string.Empty;
                    return;
                }

                SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue(true)]
        public bool PingDomainMachine { get; set; }

        /// <summary>
        /// This is the encrypted form of Password and the value XML serialization writes. Direct
        /// assignments bypass encryption.
        /// </summary>
        [DefaultValue("")]
        public string SafePassword { get; set; }

        [DefaultValue(ActiveDirectorySearchScope.Subtree)]
        public ActiveDirectorySearchScope SearchScope { get; set; }

        [DefaultValue(false)]
        public bool IsSilent { get; set; }

        [DefaultValue(SyncConnectionType.None)]
        public SyncConnectionType SyncType { get; set; }

        [DefaultValue("")]
        public string TemplateID { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        /// <summary>
        /// Create a copy of the instance with all its value.
        /// </summary>
        /// <returns></returns>
        public SyncConnection Clone()
        {
            // Makes a shallow copy. All members are strings, enums, bools, ints or a Guid, so the
            // copy shares no mutable state.
            var copy = MemberwiseClone() as SyncConnection;
            return copy;
        }

        /// <summary>
        /// This value is passed for both encryption and decryption. It differs from the Active
        /// Directory console key, so SafePassword text is read back with the key of the class that
        /// wrote it.
        /// </summary>
        private static string Key()
        {
            return "{D1678DBD-23A7-43BC-B5CD-B928286C7F99}";
        }
    }

    /// <summary>
    /// These are the source kinds for SyncType. None is SyncType's DefaultValue, and as the first
    /// member it is also the zero value an unset field holds.
    /// </summary>
    public enum SyncConnectionType
    {
        None,
        ActiveDirectory,
        File,
        IIS,
        RDCMan,
    }
}
