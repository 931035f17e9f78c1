/*
 * Holds the descriptive data attached to a connection, such as address, contact person, hardware
 * and asset details, custom fields, dates and a password history, as an XML-serializable object
 * built on BaseConnection. The constructor sets most strings to empty and the custom field titles
 * to their labels so that they match the DefaultValue attributes, which lets XmlSerializer skip
 * unchanged members and still restore them on load. Several setters normalize what they receive
 * (line endings, placeholder tokens, XML line handling), and the contact password is held only in
 * encrypted form. Expiry flags read their notification windows from OptionManager, while password
 * history size and visibility follow ConnectionManager.DataSourceSettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    [Serializable()]
    public class ConnectionMetaInformation : BaseConnection
    {
        private string address;
        private string domain;
        private string hardware;
        private string keywords;
        private string mac;
        private string notes;
        private string softwares;
        /// <summary>
        /// Newest entry first, because SavePasswordHistory inserts at index 0 and trims from the
        /// end. The field is readonly, so the list is filled, cleared or trimmed but never
        /// replaced; Clone's MemberwiseClone copies this reference, so a clone and its source share
        /// one list.
        /// </summary>
        private readonly List<PasswordHistory> passwordHistoryList = new List<PasswordHistory>();

        /// <summary>
        /// Values set here must stay equal to the DefaultValue attributes below. XmlSerializer does
        /// not write a member equal to its default, so on load that member keeps the constructor
        /// value; if the two differed, a saved default would come back as the constructor value
        /// instead.
        /// </summary>
        public ConnectionMetaInformation()
        {
            Address = string.Empty;
            AssetTag = string.Empty;
            Company = string.Empty;
            Country = string.Empty;
            City = string.Empty;
            CustomField1Title = "Custom #1";
            CustomField1Value = string.Empty;
            CustomField2Title = "Custom #2";
            CustomField2Value = string.Empty;
            CustomField3Title = "Custom #3";
            CustomField3Value = string.Empty;
            CustomField4Title = "Custom #4";
            CustomField4Value = string.Empty;
            CustomField5Title = "Custom #5";
            CustomField5Value = string.Empty;
            Email = string.Empty;
            Cell = string.Empty;
            Skype = string.Empty;
            Fax = string.Empty;
            FirstName = string.Empty;
            LastName = string.Empty;
            MiddleName = string.Empty;
            Hardware = string.Empty;
            MAC = string.Empty;
            OS = string.Empty;
            Phone = string.Empty;
            Notes = string.Empty;
            Softwares = string.Empty;
            ServerRemoteManagementUrl = string.Empty;
            ServerHomePageUrl = string.Empty;
            Gender = Gender.Unspecified;
            State = string.Empty;
            Prefix = string.Empty;
            Title = string.Empty;
            ZipCode = string.Empty;
            MachineName = string.Empty;
            Monitors = string.Empty;
            IP = string.Empty;
            Keywords = string.Empty;
            Domain = string.Empty;
            ConnectionSubType = string.Empty;
            Blade = string.Empty;
            BladeDetails = string.Empty;
            Rack = string.Empty;
            SerialNumber = string.Empty;
            ServiceTag = string.Empty;
            Site = string.Empty;
            SupportServiceLevel = string.Empty;
            Architecture = string.Empty;
            Cpu = string.Empty;
            Memory = string.Empty;
            ContactLinkID = string.Empty;
            Vendor = string.Empty;
            VirtualMachineName = string.Empty;
            Website = string.Empty;
            AgentConnectionTimeOut = -1;
            ContactUsername = string.Empty;
            SafeContactPassword = string.Empty;
            ContactDomain = string.Empty;
        }

        [DefaultValue("")]
        public string Address
        {
            get { return address; }
            // The stored and returned text is the result of StringUtils.ReplaceXmlLine, not
            // necessarily the assigned string.
            set { address = StringUtils.ReplaceXmlLine(value); }
        }

        [DefaultValue(-1)]
        public int AgentConnectionTimeOut { get; set; }

        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean AllowMultipleConnections { get; set; }

        [DefaultValue("")]
        public string Architecture { get; set; }

        [DefaultValue("")]
        public string AssetTag { get; set; }

        [DefaultValue("")]
        public string Blade { get; set; }

        [DefaultValue("")]
        public string BladeDetails { get; set; }

        [DefaultValue("")]
        public string Cell { get; set; }

        [DefaultValue("")]
        public string City { get; set; }

        [DefaultValue("")]
        public string Company { get; set; }

        [DefaultValue("")]
        public string ConnectionSubType { get; set; }

        [DefaultValue("")]
        public string ContactDomain { get; set; }

        [DefaultValue("")]
        public string ContactLinkID { get; set; }

        [DefaultValue(ContactMode.Default)]
        public ContactMode ContactMode { get; set; }

        /// <summary>
        /// Backed only by SafeContactPassword, and marked XmlIgnore, so only the encrypted form is
        /// written to XML while callers read and write plain text through this property.
        /// </summary>
        [XmlIgnore]
        public string ContactPassword
        {
            get
            {
                // An empty stored value maps straight to an empty password without calling
                // DecryptBasic.
                if (string.IsNullOrEmpty(SafeContactPassword))
                {
                    return string.Empty;
                }

                return SecurityManager.DecryptBasic(SafeContactPassword, Key());
            }
            set
            {
                // Null or empty clears the stored form rather than encrypting an empty string,
                // which keeps the getter's empty check consistent.
                if (string.IsNullOrEmpty(value))
                {
                    SafeContactPassword = string.Empty;
                    return;
                }
                SafeContactPassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue(ContactConnectionType.Default)]
        public ContactConnectionType ContactType { get; set; }

        [DefaultValue("")]
        public string ContactUsername { get; set; }

        [DefaultValue("")]
        public string Country { get; set; }

        [DefaultValue("")]
        public string Cpu { get; set; }

        [DefaultValue(false)]
        public bool CustomField1Hidden { get; set; }

        [DefaultValue("Custom #1")]
        public string CustomField1Title { get; set; }

        [DefaultValue("")]
        public string CustomField1Value { get; set; }

        [DefaultValue(false)]
        public bool CustomField2Hidden { get; set; }

        [DefaultValue("Custom #2")]
        public string CustomField2Title { get; set; }

        [DefaultValue("")]
        public string CustomField2Value { get; set; }

        [DefaultValue(false)]
        public bool CustomField3Hidden { get; set; }

        [DefaultValue("Custom #3")]
        public string CustomField3Title { get; set; }

        [DefaultValue("")]
        public string CustomField3Value { get; set; }

        [DefaultValue(false)]
        public bool CustomField4Hidden { get; set; }

        [DefaultValue("Custom #4")]
        public string CustomField4Title { get; set; }

        [DefaultValue("")]
        public string CustomField4Value { get; set; }

        [DefaultValue(false)]
        public bool CustomField5Hidden { get; set; }

        [DefaultValue("Custom #5")]
        public string CustomField5Title { get; set; }

        [DefaultValue("")]
        public string CustomField5Value { get; set; }

        [DefaultValue("")]
        public string CustomerNumber { get; set; }

        [DefaultValue("")]
        public string Domain
        {
            get { return domain; }
            set
            {
                // Assigning the literal "$DOMAIN$" is ignored and the previous value is kept; any
                // other value, null included, is stored as is.
                if (value == "$DOMAIN$")
                {
                    return;
                }
                domain = value;
            }
        }

        [DefaultValue("")]
        public string Email { get; set; }

        public DateTime? Expiration { get; set; }

        [DefaultValue("")]
        public string Fax { get; set; }

        [DefaultValue("")]
        public string FirstName { get; set; }

        [DefaultValue(Gender.Unspecified)]
        public Gender Gender { get; set; }

        [DefaultValue("")]
        public string Hardware
        {
            get { return hardware; }
            set
            {
                // Bare "\n" endings become "\r\n" only when the text has no "\r\n" at all: "a\nb"
                // becomes "a\r\nb", but mixed text such as "a\r\nb\nc" is stored unchanged, and
                // null passes through.
                if (value != null && !value.Contains("\r\n") && value.Contains("\n"))
                {
                    value = value.Replace("\n", "\r\n");
                }
                hardware = value;
            }
        }

        public bool HasContact
        {
            get
            {
                // True when any one of first name, last name or company is non-empty; other
                // contact fields are not considered.
                return !string.IsNullOrEmpty(FirstName) || !string.IsNullOrEmpty(LastName) || !string.IsNullOrEmpty(Company);
            }
        }

        [DefaultValue(HyperVVersion.Default)]
        public HyperVVersion HyperVVersion { get; set; }

        [DefaultValue("")]
        public string IP { get; set; }

        public bool IsExpired
        {
            get
            {
                // Compares against today's date at midnight, so a date equal to today is not yet
                // expired; it only counts as expired from the following day.
                return Expiration.HasValue && Expiration < DateTime.Now.Date;
            }
        }

        public bool IsExpiredWarranty
        {
            get
            {
                return Warranty.HasValue && Warranty < DateTime.Now.Date;
            }
        }

        public bool IsExpiring
        {
            get
            {
                // Expired or undated entries are never "expiring", so an entry is expired or
                // expiring, not both.
                if (IsExpired || !Expiration.HasValue)
                {
                    return false;
                }

                // A notification window below 1 day turns the flag off entirely.
                if (OptionManager.Options.NotificationExpiringDays < 1)
                {
                    return false;
                }

                int expirationDays = GetExpirationDays(Expiration);

                // With a 7-day window and an expiration 3 days ahead, GetExpirationDays gives 2 or
                // 3 depending on the time of day, which lies in 0..7, so the result is true. An
                // expiration of today gives a small negative span that truncates to 0, which also
                // counts.
                return expirationDays >= 0 && !(expirationDays > OptionManager.Options.NotificationExpiringDays);
            }
        }

        public bool IsExpiringWarranty
        {
            get
            {
                // Same rules as IsExpiring, applied to Warranty with the warranty notification
                // window.
                if (IsExpiredWarranty || !Warranty.HasValue)
                {
                    return false;
                }

                if (OptionManager.Options.NotificationExpiringWarrantyDays < 1)
                {
                    return false;
                }

                int expirationDays = GetExpirationDays(Warranty);

                return expirationDays >= 0 && !(expirationDays > OptionManager.Options.NotificationExpiringWarrantyDays);
            }
        }

        [DefaultValue(false)]
        public bool IsHyperVServer { get; set; }

        [DefaultValue(false)]
        public bool IsJumpHost { get; set; }

        [DefaultValue(false)]
        public bool IsTerminalServer { get; set; }

        [DefaultValue(false)]
        public bool IsVMwareServer { get; set; }

        [DefaultValue(false)]
        public bool IsVirtualMachine { get; set; }

        [DefaultValue(false)]
        public bool IsXenServer { get; set; }

        [DefaultValue("")]
        public string Keywords
        {
            get { return keywords; }
            set { keywords = StringUtils.ReplaceXmlLine(value); }
        }

        [DefaultValue("")]
        public string LastName { get; set; }

        [DefaultValue("")]
        public string MAC
        {
            get { return mac; }
            set
            {
                if (value == "$MAC$")
                {
                    return;
                }
                mac = value;
            }
        }

        [DefaultValue("")]
        public string MachineName { get; set; }

        [DefaultValue("")]
        public string Memory { get; set; }

        [DefaultValue("")]
        public string MiddleName { get; set; }

        [DefaultValue("")]
        public string Monitors { get; set; }

        public string NameLabel
        {
            get
            {
                // Falls back in order: both names blank gives the trimmed company, one blank gives
                // the other name, otherwise "first last". For example, first " X " and last ""
                // gives "X".
                if (string.IsNullOrEmpty(FirstName.Trim()) && string.IsNullOrEmpty(LastName.Trim()))
                {
                    return Company.Trim();
                }
                if (string.IsNullOrEmpty(FirstName.Trim()))
                {
                    return LastName.Trim();
                }
                if (string.IsNullOrEmpty(LastName.Trim()))
                {
                    return FirstName.Trim();
                }

                return FirstName.Trim() + " " + LastName.Trim();
            }
        }

        [DefaultValue("")]
        public string Notes
        {
            get { return notes; }
            set
            {
                if (value != null && !value.Contains("\r\n") && value.Contains("\n"))
                {
                    value = value.Replace("\n", "\r\n");
                }
                notes = value;
            }
        }

        [DefaultValue("")]
        public string OS { get; set; }

        public PasswordHistory[] PasswordHistory
        {
            get
            {
                // When data source settings exist and allow fewer than 1 entry, callers and the
                // serializer see an empty array even if the list still holds entries.
                if (ConnectionManager.DataSourceSettings != null && ConnectionManager.DataSourceSettings.PasswordHistory < 1)
                {
                    return new PasswordHistory[0];
                }
                return passwordHistoryList.ToArray();
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                // The setter only fills an empty list, as happens once during deserialization;
                // later assignments are ignored, so ClearPasswordHistory must run first to replace
                // the history.
                if (passwordHistoryList.Count != 0)
                {
                    return;
                }
                passwordHistoryList.AddRange(value);
            }
        }

        [DefaultValue("")]
        public string Phone { get; set; }

        [DefaultValue("")]
        public string Prefix { get; set; }

        public DateTime? PurchaseDate { get; set; }

        [DefaultValue("")]
        public string Rack { get; set; }

        [DefaultValue("")]
        public string SafeContactPassword { get; set; }

        [DefaultValue("")]
        public string SafePasswordHistory { get; set; }

        [DefaultValue("")]
        public string SerialNumber { get; set; }

        [DefaultValue("")]
        public string ServerHomePageUrl { get; set; }

        [DefaultValue("")]
        public string ServerRemoteManagementUrl { get; set; }

        [DefaultValue("")]
        public string ServiceTag { get; set; }

        [DefaultValue("")]
        public string Site { get; set; }

        [DefaultValue("")]
        public string Skype { get; set; }

        [DefaultValue("")]
        public string Softwares
        {
            get { return softwares; }
            set
            {
                if (value != null && !value.Contains("\r\n") && value.Contains("\n"))
                {
                    value = value.Replace("\n", "\r\n");
                }

                softwares = value;
            }
        }

        [DefaultValue("")]
        public string State { get; set; }

        [DefaultValue("")]
        public string SupportServiceLevel { get; set; }

        [DefaultValue("")]
        public string Title { get; set; }

        [DefaultValue("")]
        public string Vendor { get; set; }

        [DefaultValue("")]
        public string VirtualMachineName { get; set; }

        public DateTime? Warranty { get; set; }

        [DefaultValue("")]
        public string Website { get; set; }

        [DefaultValue("")]
        public string WorkPhone { get; set; }

        [DefaultValue("")]
        public string ZipCode { get; set; }

        /// <summary>
        /// Empties the shared list in place; a clone made with Clone sees the cleared list too.
        /// </summary>
        public void ClearPasswordHistory()
        {
            passwordHistoryList.Clear();
        }

        public ConnectionMetaInformation Clone()
        {
            // Shallow copy: value and string members are copied, but reference members such as the
            // password history list are shared with the source.
            ConnectionMetaInformation newConnectionMetaInformation = MemberwiseClone() as ConnectionMetaInformation;

            return newConnectionMetaInformation;
        }

        public void FromContactCredentialInfo(CredentialInfo credentialInfo)
        {
            ContactUsername = credentialInfo.UserName;
            ContactDomain = credentialInfo.Domain;
            // Assigning through ContactPassword stores the password encrypted in
            // SafeContactPassword.
            ContactPassword = credentialInfo.Password;
        }

        public int GetExpirationDays(DateTime? expiration)
        {
            if (!expiration.HasValue)
            {
                return -1;
            }

            // TimeSpan.TotalDays is truncated toward zero: 1.75 days becomes 1 and -0.75 becomes
            // 0, so a date later today still reports 0. A null date yields -1.
            return (int)(expiration.Value - DateTime.Now).TotalDays;
        }

        public void SavePasswordHistory(string password, bool forceAdd = false)
        {
            // Null or empty passwords are never recorded.
            if (string.IsNullOrEmpty(password))
            {
                return;
            }
            PasswordHistory currentPasswordHistory = new PasswordHistory()
                {
                    Password = password,
                    ModifiedBy = SecurityManager.CurrentWindowsUserName,
                    ModifiedDateTime = DateTime.Now
                };
            
            // forceAdd on an empty history records the password with the "created by unknown"
            // label and DateTime.MinValue instead of the current user and time.
            if (forceAdd && passwordHistoryList.Count == 0)
            {
                currentPasswordHistory.ModifiedBy = BusinessResources.CreatedByUnknown;
                currentPasswordHistory.ModifiedDateTime = DateTime.MinValue;
            }

            if (passwordHistoryList.Count == 0)
            {
                passwordHistoryList.Insert(0, currentPasswordHistory);
            }
            else
            {
                PasswordHistory lastPasswordHistory = passwordHistoryList[0];
                // Only the newest entry is compared, so re-saving the current password adds
                // nothing, but returning to an older password adds a new entry.
                if (lastPasswordHistory.Password != currentPasswordHistory.Password)
                {
                    passwordHistoryList.Insert(0, currentPasswordHistory);    
                }
            }

            // Defaults to 5 entries when no data source settings are loaded.
            int historySize = 5;
            if (ConnectionManager.DataSourceSettings != null)
            {
                historySize = ConnectionManager.DataSourceSettings.PasswordHistory;
            }

            // Removes surplus entries from the oldest end. With a size of 3 and 3 entries,
            // inserting one gives 4, and RemoveAt(3) drops the oldest. A size of 0 removes index 0
            // repeatedly until the list is empty.
            while (passwordHistoryList.Count > historySize)
            {
                passwordHistoryList.RemoveAt(historySize);
            }
        }

        /// <summary>
        /// XmlSerializer calls ShouldSerialize methods named after a property; a null date is left
        /// out of the XML rather than written as an empty element.
        /// </summary>
        public bool ShouldSerializeExpiration()
        {
            return Expiration.HasValue;
        }

        public bool ShouldSerializePasswordHistory()
        {
            // Mirrors the PasswordHistory getter's gate, so disabled history is not written even
            // when the list holds entries.
            if (ConnectionManager.DataSourceSettings != null && ConnectionManager.DataSourceSettings.PasswordHistory < 1)
            {
                return false;
            }
            return passwordHistoryList != null && passwordHistoryList.Count > 0;
        }

        public bool ShouldSerializePurchaseDate()
        {
            return PurchaseDate.HasValue;
        }
        
        public bool ShouldSerializeWarranty()
        {
            return Warranty.HasValue;
        }

        public CredentialInfo ToContactCredentialInfo()
        {
            // The password is read through ContactPassword, so the returned credential carries the
            // decrypted text.
            return new CredentialInfo
                {
                    UserName = ContactUsername,
                    Domain = ContactDomain,
                    Password = ContactPassword
                };
        }

        /// <summary>
        /// The same key is used both to encrypt and to decrypt SafeContactPassword, so changing it
        /// would stop existing stored values from decrypting with this key.
        /// </summary>
        private static string Key()
        {
            return "{359F98FA-A3C3-4D76-9F00-8749F26B1D6A}";
        }
    }
}
