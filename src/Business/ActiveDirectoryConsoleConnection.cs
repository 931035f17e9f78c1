/*
 * Holds the settings of an Active Directory console entry: the domain controller choice and host
 * to query, the search base, scope and per-object-kind filters, which object kinds to show on the
 * dashboard, and the credentials. The password is kept only in encrypted form in SafePassword, and
 * Password is marked XmlIgnore, so XML serialization writes only SafePassword. The Password
 * property encrypts on set and decrypts on get with the key from Key(). The DoSet overrides let
 * BaseConnection.DoSetCredentials store a user name, domain or password here only when the
 * caller's connection type is ADConsole.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ActiveDirectoryConsoleConnection : BaseConnection
    {
        public ActiveDirectoryConsoleConnection()
        {
            // Every string starts empty rather than null. SafePassword is set directly, so the
            // constructor does no encryption.
            SafePassword = string.Empty;
            Host = string.Empty;
            Domain = string.Empty;
            UserName = string.Empty;
            OrganisationalUnit = string.Empty;
            OtherFilterComputer = string.Empty;
            OtherFilterGroup = string.Empty;
            OtherFilterPrinter = string.Empty;
            OtherFilterUser = string.Empty;
            // These starting values match the DefaultValue attributes below, so XML serialization
            // leaves them out while they are unchanged.
            ComputerType = ActiveDirectoryComputerType.All;
            DomainControllerSelection = ActiveDirectoryDomainType.Custom;
            SearchScope = ActiveDirectorySearchScope.Subtree;
        }

        [DefaultValue(ActiveDirectoryComputerType.All)]
        public ActiveDirectoryComputerType ComputerType { get; set; }

        [DefaultValue("")]
        public string Domain { get; set; }

        [DefaultValue(ActiveDirectoryDomainType.Custom)]
        public ActiveDirectoryDomainType DomainControllerSelection { get; set; }

        [DefaultValue("")]
        public string Host { get; set; }

        [DefaultValue("")]
        public string OrganisationalUnit { get; set; }

        [DefaultValue("")]
        public string OtherFilterComputer { get; set; }

        [DefaultValue("")]
        public string OtherFilterGroup { get; set; }
        
        [DefaultValue("")]
        public string OtherFilterPrinter { get; set; }

        [DefaultValue("")]
        public string OtherFilterUser { get; set; }

        /// <summary>
        /// Reads decrypt SafePassword with the class key. A null or empty SafePassword returns an
        /// empty string without calling the decryptor.
        /// </summary>
        [XmlIgnore]
        public string Password { get { return string.IsNullOrEmpty(SafePassword) ? string.Empty : SecurityManager.DecryptBasic(SafePassword, Key()); }
            set
            {
                // Null and empty both clear the stored text instead of being encrypted, so the
                // getter then returns an empty string.
                if (String.IsNullOrEmpty(value))
                {
                    SafePassword = string.Empty;
                    return;
                }

                SafePassword = SecurityManager.EncryptBasic(value, Key());
            } }

        [DefaultValue(false)]
        public bool ResolveIPAddress { get; set; }

        /// <summary>
        /// This is the encrypted form of Password and the only copy written to XML. Assigning it
        /// directly bypasses encryption, so any value put here must already be text produced with
        /// Key().
        /// </summary>
        [DefaultValue("")]
        public string SafePassword { get; set; }

        [DefaultValue(ActiveDirectorySearchScope.Subtree)]
        public ActiveDirectorySearchScope SearchScope { get; set; }

        /// <summary>
        /// Show computers object on dashboard
        /// </summary>
        [DefaultValue(false)]
        public bool ShowComputersOnDashboard { get; set; }

        /// <summary>
        /// Show group object on dashboard
        /// </summary>
        [DefaultValue(false)]
        public bool ShowGroupsOnDashboard { get; set; }

        /// <summary>
        /// Show printer object on dashboard
        /// </summary>
        [DefaultValue(false)]
        public bool ShowPrintersOnDashboard { get; set; }

        /// <summary>
        /// Show users object on dashboard
        /// </summary>
        [DefaultValue(false)]
        public bool ShowUsersOnDashboard { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        /// <summary>
        /// Clear the connection credentials.
        /// </summary>
        public override void ClearCredential()
        {
            // The base method calls ClearPassword, which is virtual and so runs this class's
            // override. User name and domain are blanked afterwards.
            base.ClearCredential();
			
            UserName = string.Empty;
            Domain = string.Empty;
        }

        /// <summary>
        /// Clear the password in the connection.
        /// </summary>
        public override void ClearPassword()
        {
            base.ClearPassword();
            // This goes through the Password setter, which turns an empty value into an empty
            // SafePassword.
            Password = string.Empty;
        }

        /// <summary>
        /// Create a copy of the instance with all its value.
        /// </summary>
        /// <returns></returns>
        public ActiveDirectoryConsoleConnection Clone()
        {
            // MemberwiseClone makes a shallow copy. Every member here is a string, enum, bool or
            // Guid, so the copy shares no mutable state with the original.
            var copy = (MemberwiseClone() as ActiveDirectoryConsoleConnection);
            return copy;
        }

        /// <summary>
        /// Returns true only when the type is ADConsole and the domain is non-null. An empty string
        /// is accepted and clears the domain. subConnectionType is ignored.
        /// </summary>
        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            if (connectionTypeValue != ConnectionType.ADConsole || domain == null) return false;
            
            Domain = domain;
            return true;
        }

        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            // Uses the same gate as DoSetDomain. The value is encrypted through the Password
            // setter, and an empty string clears it.
            if (connectionTypeValue != ConnectionType.ADConsole || password == null) return false;
            
            Password = password;
            return true;
        }

        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            // Uses the same gate as DoSetDomain. An empty user name is stored as given.
            if (connectionTypeValue != ConnectionType.ADConsole || userName == null) return false;
            
            UserName = userName;
            return true;
        }

        /// <summary>
        /// Both the Password getter and setter pass this value to SecurityManager, so SafePassword
        /// text is read back with the same value it was written with.
        /// </summary>
        private static string Key()
        {
// ReSharper disable once StringLiteralTypo
            return "{BB1254C5-C00A-4F59-9B73-CF61D546E295}";
        }
    }
}
