/*
 * Holds the signed-in user's permissions as shared static state and answers permission questions
 * for the rest of the program. LoadSecurity must run first when online; offline,
 * LoadOfflineSecurity and SetOfflineSecurityInfo play that role. Each of them resets the
 * add/edit/delete flags, IsAdministrator, UserInfoID, CustomSecurity and the cached list of
 * allowed group IDs from the current data source's security sub-source. The public permission
 * properties then combine those flags with read-only, offline and personal-data-source state.
 * Group, user and role tables read from the security sub-source are cached against the data
 * source's ConnectionCacheID and handed out as copies. Salted Rijndael encryption, MD5 and SHA
 * hashing helpers back a two-layer encrypted file format used to save and load serialized objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Win32;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Static, so all permission state here is process-wide and shared by every caller until the
    /// next load method replaces it.
    /// </summary>
    internal static class SecurityManager
    {
        #region Constants

        /// <summary>
        /// Splits the encrypted salt header from the encrypted payload in files from
        /// SaveObjectToEncryptedFile. Base64 text never contains this character, so its first
        /// occurrence is always the boundary.
        /// </summary>
        private const string SEPARATOR = "|";
        /// <summary>
        /// Table name given to every DataTable built by the Create...DataTable methods.
        /// </summary>
        private const string TABLE_NAME = "Table";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Created once in the static constructor and exposed unchanged through DefaultManager.
        /// </summary>
        private static readonly ISecurityManager defaultManager;
        /// <summary>
        /// Registration order matters: Provider falls back to index 0, and both lookups by name
        /// return the first provider whose Name matches.
        /// </summary>
        private static readonly List<ISecurityProvider> securityProviders;

        /// <summary>
        /// Null until the first read of AllowRDPLocalPasswordPolicy. The registry is read once, and
        /// the result then stays cached for the rest of the process.
        /// </summary>
        private static bool? allowRDPLocalPasswordPolicy;

        /// <summary>
        /// Group IDs, as strings, that a non-administrator may see. Null means no filtering
        /// (administrator, or not loaded yet). An empty array means minimum access, and
        /// GetGroupInfos then returns an empty table.
        /// </summary>
        private static string[] cachedGroupInfoRole;

        /// <summary>
        /// Raw permission flags written only by the load methods. The public Can... getters add the
        /// personal-data-source and read-only checks on top of them.
        /// </summary>
        private static bool canAddCredentials;
        private static bool canAddDataEntries;
        private static bool canAddSessions;
        private static bool canDeleteCredentials;
        private static bool canDeleteDataEntries;
        private static bool canDeleteSessions;
        private static bool canEditCredentials;
        private static bool canEditDataEntries;
        private static bool canEditSessions;

        /// <summary>
        /// Created on first use by the CryptoServiceProvider property and then reused by every
        /// CalculateMD5 call.
        /// </summary>
        private static MD5CryptoServiceProvider cryptoServiceProvider;
        /// <summary>
        /// Filled on the first read of CurrentWindowsUserName and never refreshed.
        /// </summary>
        private static string currentWindowUserName;

        /// <summary>
        /// Each cached table is paired with the ConnectionCacheID current when it was filled. A
        /// cached table is reused only when that ID is non-empty and equal to the data source's
        /// current ID.
        /// </summary>
        private static DataTable getGroupInfosByUserCache;
        private static string getGroupInfosByUserCacheID;
        private static DataTable getGroupInfosCache;
        private static string getGroupInfosCacheID;
        private static DataTable getRoleGroupInfosByUserCache;
        private static string getRoleGroupInfosByUserCacheID;
        private static DataTable getRoleInfosCache;
        private static string getRoleInfosCacheID;
        private static DataTable getUserInfosCache;
        private static string getUserInfosCacheID;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Registers five providers in a fixed order. CustomSecurity starts with the same
        /// permissive value LoadSecurity uses as its default, so it is usable before any load.
        /// </summary>
        static SecurityManager()
        {
            defaultManager = new CurrentDataSourceSecurityManager();

            securityProviders = new List<ISecurityProvider>();

            CustomSecurity = new CustomSecurity(true);
            securityProviders.Add(new NoSecurityProvider());
            securityProviders.Add(new BasicSecurityProvider());
            securityProviders.Add(new DefaultSecurityProvider());
            securityProviders.Add(new SharedPasswordSecurityProvider());
            securityProviders.Add(new CertificateSecurityProvider());
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// With no data source the answer is false. Advanced data sources defer to their loaded
        /// settings, and give false while those settings are missing. Any other data source always
        /// allows copying passwords to the clipboard.
        /// </summary>
        public static bool AllowClipboardPassword
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }
                else if (ConnectionManager.DataSource.IsAdvancedDataSource)
                {
                    if (ConnectionManager.DataSourceSettings == null)
                    {
                        return false;
                    }
                    return ConnectionManager.DataSourceSettings.AllowClipboardPassword;
                }
                else
                {
                    return true;
                }
            }
        }

        public static bool AllowDragAndDrop
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }
                // Administrators are always allowed; everyone else needs the flag from their
                // CustomSecurity.
                return (IsAdministrator || CustomSecurity.AllowDragAndDrop);
            }
        }

        public static bool AllowOfflineMode
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }
                // Both the data source settings and the user's CustomSecurity must allow offline
                // mode. A missing object on either side gives false.
                if (ConnectionManager.DataSourceSettings == null || CustomSecurity == null)
                {
                    return false;
                }
                return ConnectionManager.DataSourceSettings.AllowOfflineMode && CustomSecurity.AllowOfflineMode;
            }
        }

        public static bool AllowRDPLocalPasswordPolicy
        {
            get
            {
                // Vault mode skips the policy check entirely and always allows.
                if (ApplicationManager.IsVault)
                {
                    return true;
                }

                if (allowRDPLocalPasswordPolicy == null)
                {
                    // Reads the DisablePasswordSaving value from the Terminal Services machine
                    // policy key. A missing value or 0 allows local password saving, and any other
                    // value such as 1 gives false. The result is cached, so a policy change is
                    // only seen by a new process.
                    int? value = RegistryUtils.GetIntegerValue(Registry.LocalMachine, "Software\\Policies\\Microsoft\\Windows NT\\Terminal Services", "DisablePasswordSaving");
                    allowRDPLocalPasswordPolicy = !value.HasValue || (value == 0 && value != null);
                }
                return (bool)allowRDPLocalPasswordPolicy;
            }
        }

        /// <summary>
        /// Checks run in order. No data source gives false, and so does a data source that disables
        /// reveal outright. A non-advanced data source then always allows.
        /// </summary>
        public static bool AllowRevealPassword
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }

                if (ConnectionManager.DataSource.DisableRevealPassword)
                {
                    return false;
                }

                if (!ConnectionManager.DataSource.IsAdvancedDataSource)
                {
                    return true;
                }

                // For advanced data sources the data source settings must allow reveal, and that
                // applies to administrators as well. Only the CustomSecurity flag is bypassed for
                // administrators.
                return !RevealPasswordDisabled && (IsAdministrator || CustomSecurity.AllowRevealPassword);
            }
        }

        /// <summary>
        /// Same shape as AllowClipboardPassword: advanced data sources use their settings,
        /// defaulting to false while none are loaded, and other data sources always allow.
        /// </summary>
        public static bool AllowSendKeyPassword
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }

                if (ConnectionManager.DataSource.IsAdvancedDataSource)
                {
                    if (ConnectionManager.DataSourceSettings == null)
                    {
                        return false;
                    }
                    return ConnectionManager.DataSourceSettings.AllowSendKeyPassword;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// All nine Can... properties share this pattern. A personal data source always grants.
        /// Otherwise the flag set by the last load must be true and IsReadOnly must be false, so
        /// going offline without write access removes every right.
        /// </summary>
        public static bool CanAddCredentials
        {
            get
            {
                if (PersonalConnectionManager.IsCurrent)
                {
                    return true;
                }
                return canAddCredentials && !IsReadOnly;
            }
            // Private setters: only the load methods in this class change these flags.
            private set { canAddCredentials = value; }
        }

        public static bool CanAddDataEntries
        {
            get
            {
                if (PersonalConnectionManager.IsCurrent)
                {
                    return true;
                }
                return canAddDataEntries && !IsReadOnly;
            }
            private set { canAddDataEntries = value; }
        }

        /// <summary>
        /// Unlike the other Can... properties, this ignores IsReadOnly and administrator status and
        /// depends only on CustomSecurity.DenyAddInRoot.
        /// </summary>
        public static bool CanAddInRoot
        {
            get
            {
                if (PersonalConnectionManager.IsCurrent)
                {
                    return true;
                }
                return !CustomSecurity.DenyAddInRoot;
            }
        }

        public static bool CanAddSessions
        {
            get
            {
                if (PersonalConnectionManager.IsCurrent)
                {
                    return true;
                }
                return canAddSessions && !IsReadOnly;
            }
            private set { canAddSessions = value; }
        }

        public static bool CanDeleteCredentials
        {
            get
            {
                if (PersonalConnectionManager.IsCurrent)
                {
                    return true;
                }
                return canDeleteCredentials && !IsReadOnly;
            }
            private set { canDeleteCredentials = value; }
        }

        public static bool CanDeleteDataEntries
        {
            get
            {
                if (PersonalConnectionManager.IsCurrent)
                {
                    return true;
                }
                return canDeleteDataEntries && !IsReadOnly;
            }
            private set { canDeleteDataEntries = value; }
        }

        public static bool CanDeleteSessions
        {
            get
            {
                if (PersonalConnectionManager.IsCurrent)
                {
                    return true;
                }
                return canDeleteSessions && !IsReadOnly;
            }
            private set { canDeleteSessions = value; }
        }

        public static bool CanEditCredentials
        {
            get
            {
                if (PersonalConnectionManager.IsCurrent)
                {
                    return true;
                }
                return canEditCredentials && !IsReadOnly;
            }
            private set { canEditCredentials = value; }
        }

        public static bool CanEditDataEntries
        {
            get
            {
                if (PersonalConnectionManager.IsCurrent)
                {
                    return true;
                }
                return canEditDataEntries && !IsReadOnly;
            }
            private set { canEditDataEntries = value; }
        }

        public static bool CanEditSessions
        {
            get
            {
                if (PersonalConnectionManager.IsCurrent)
                {
                    return true;
                }
                return canEditSessions && !IsReadOnly;
            }
            private set { canEditSessions = value; }
        }

        /// <summary>
        /// CanExport, CanImport, CanViewDetails and CanViewInformations are each granted to
        /// administrators, or to anyone whose CustomSecurity flag allows it.
        /// </summary>
        public static bool CanExport
        {
            get
            {
                return (IsAdministrator || CustomSecurity.CanExport);
            }
        }

        public static bool CanImport
        {
            get
            {
                return (IsAdministrator || CustomSecurity.CanImport);
            }
        }

        public static bool CanViewDetails
        {
            get
            {
                return (IsAdministrator || CustomSecurity.CanViewDetails);
            }
        }

        public static bool CanViewInformations
        {
            get
            {
                return (IsAdministrator || CustomSecurity.CanViewInformations);
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when no data source or settings are loaded.
        /// </summary>
        public static string ConnectionUnsafePassword
        {
            get
            {
                if (DataSource == null || ConnectionManager.DataSourceSettings == null)
                {
                    return string.Empty;
                }
                return ConnectionManager.DataSourceSettings.ConnectionUnsafePassword;
            }
        }

        /// <summary>
        /// Empty string while no data source is connected; otherwise the name reported by the data
        /// source's security sub-source.
        /// </summary>
        public static string CurrentLoggedUserName
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return string.Empty;
                }
                return ConnectionManager.DataSource.Security.CurrentLoggedUserName;
            }
        }

        public static string CurrentWindowsUserName
        {
            get
            {
                // Prefers the WindowsIdentity name, falling back to Environment.UserName, which
                // carries no domain part. Either way the first value read is kept for the rest of
                // the process.
                if (currentWindowUserName == null)
                {
                    WindowsIdentity identity = WindowsIdentity.GetCurrent();
                    if (identity != null)
                    {
                        currentWindowUserName = identity.Name;
                    }
                    else
                    {
                        currentWindowUserName = Environment.UserName;
                    }
                }
                return currentWindowUserName;
            }
        }

        /// <summary>
        /// The load methods replace this object with a new instance rather than updating it.
        /// References taken before a load keep pointing at the old object.
        /// </summary>
        public static CustomSecurity CustomSecurity { get; private set; }

        public static ISecurityManager DefaultManager
        {
            get
            {
                return defaultManager;
            }
        }

        /// <summary>
        /// True after LoadSecurity when the data source has no security management, false after
        /// LoadOfflineSecurity, and restored from the snapshot by SetOfflineSecurityInfo.
        /// </summary>
        public static bool IsAdministrator { get; private set; }

        /// <summary>
        /// The properties from here to IsWindowsAuthenticationSupported read DataSource and its
        /// Security members without null checks, so they assume a data source is connected.
        /// </summary>
        public static bool IsCreateDatabaseLoginSupported
        {
            get { return ConnectionManager.DataSource.Security.IsCreateDatabaseLoginSupported; }
        }

        public static bool IsCreateUserWithPasswordSupported
        {
            get { return ConnectionManager.DataSource.Security.IsCreateUserWithPasswordSupported; }
        }

        public static bool IsCustomRoleSupported
        {
            get
            {
                return ConnectionManager.DataSource.Security.IsCustomRoleSupported;
            }
        }

        public static bool IsDataSourceExpired
        {
            get { return ConnectionManager.DataSource.IsExpired; }
        }

        public static bool IsDisableUserSupported
        {
            get { return ConnectionManager.DataSource.Security.IsDisableUserSupported; }
        }

        public static bool IsMaximumUserReached
        {
            get { return ConnectionManager.DataSource.Security.IsMaximumUserReached; }
        }

        public static bool IsResetPasswordAllowed
        {
            get { return ConnectionManager.DataSource.Security.IsAdministratorChangePasswordAllowed; }
        }

        public static bool IsRoleSupported
        {
            get { return ConnectionManager.DataSource.Security.IsRoleSupported; }
        }

        public static bool IsWindowsAuthenticationSupported
        {
            get
            {
                return ConnectionManager.DataSource.Security.IsWindowsAuthenticationSupported;
            }
        }

        /// <summary>
        /// Carried into the offline snapshot by GetOfflineSecurityInfo and restored by
        /// SetOfflineSecurityInfo.
        /// </summary>
        public static string OfflineHash { get; set; }

        public static string OfflineUser { get; set; }

        /// <summary>
        /// Falls back to the first registered provider when no data source, settings or provider
        /// name is available. An unknown name makes FindSecurityProvider throw.
        /// </summary>
        public static ISecurityProvider Provider
        {
            get
            {
                if (DataSource == null || ConnectionManager.DataSourceSettings == null || string.IsNullOrEmpty(ConnectionManager.DataSourceSettings.SecurityProviderName))
                {
                    return securityProviders[0];
                }
                return FindSecurityProvider(ConnectionManager.DataSourceSettings.SecurityProviderName);
            }
        }

        /// <summary>
        /// Returns a new array on each call, so callers cannot change the registered list through
        /// it.
        /// </summary>
        public static ISecurityProvider[] Providers
        {
            get
            {
                return securityProviders.ToArray();
            }
        }

        /// <summary>
        /// Only an advanced data source with loaded settings can report reveal as disabled; every
        /// other case gives false.
        /// </summary>
        public static bool RevealPasswordDisabled
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }
                else if (ConnectionManager.DataSource.IsAdvancedDataSource)
                {
                    if (ConnectionManager.DataSourceSettings == null)
                    {
                        return false;
                    }
                    return !ConnectionManager.DataSourceSettings.AllowRevealPassword;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Null while no data source is connected. Most wrapper methods below check this and return
        /// false, null or an empty result instead of calling through.
        /// </summary>
        public static SecuritySubDataSource SecurityDataSource
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return null;
                }
                else
                {
                    return ConnectionManager.DataSource.Security;
                }
            }
        }

        /// <summary>
        /// Null when the data source has no user security and after LoadOfflineSecurity. HasAccess
        /// treats null as full access.
        /// </summary>
        public static Guid? UserInfoID { get; private set; }

        internal static bool IsReadOnly
        {
            get
            {
                // Read-only when the data source itself is read-only, when offline mode does not
                // allow writing, or when the current personal data source is read-only.
                return ConnectionManager.IsReadOnlyDataSource || !OfflineManager.IsOnlineOrWritableOffline || (PersonalConnectionManager.IsCurrent && PersonalConnectionManager.IsReadOnly);
            }
        }

        private static MD5CryptoServiceProvider CryptoServiceProvider
        {
            get
            {
                // Lazy creation; the instance is then shared by all CalculateMD5 calls.
                if (cryptoServiceProvider == null)
                {
                    cryptoServiceProvider = new MD5CryptoServiceProvider();
                }
                return cryptoServiceProvider;
            }
        }

        private static BaseConnectionDataSource DataSource
        {
            get
            {
                return ConnectionManager.DataSource;
            }
        }

        #endregion Properties

        #region Public Class Methods

        /// <summary>
        /// Pushes the computed reveal permission into the shared password text box setting. Call it
        /// again whenever data source settings or permissions change, because the control keeps the
        /// copied value.
        /// </summary>
        public static void ApplyDataSourceSettings()
        {
            AddOn.Controls.PasswordTextBox.AllowRevealPassword = AllowRevealPassword;
        }

        /// <summary>
        /// Null or empty input gives an empty string without hashing. Otherwise the 16-byte MD5
        /// digest is turned into text by ArrayUtils.BytesToString.
        /// </summary>
        public static string CalculateMD5(byte[] image)
        {
            if (ArrayUtils.IsNullOrEmpty(image))
            {
                return string.Empty;
            }
            image = CryptoServiceProvider.ComputeHash(image);

            return ArrayUtils.BytesToString(image);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the string. Null and empty both give an empty string, so they
        /// cannot be told apart by the result.
        /// </summary>
        public static string CalculateMD5(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return CalculateMD5(Encoding.UTF8.GetBytes(value));
        }

        /// <summary>
        /// A null connection picks the flag by application mode: vault uses data entries, otherwise
        /// sessions. Credential and DataEntry types use their own flags, and every other type,
        /// groups included, uses the session flags.
        /// </summary>
        public static bool CanAdd(Connection connection)
        {
            if (connection == null)
            {
                if (ApplicationManager.IsVault)
                {
                    return CanAddDataEntries;
                }
                else
                {
                    return CanAddSessions;
                }
            }
            else if (connection.ConnectionType == ConnectionType.Credential)
            {
                return CanAddCredentials;
            }
            else if (connection.ConnectionType == ConnectionType.DataEntry)
            {
                return CanAddDataEntries;
            }
            else
            {
                return CanAddSessions;
            }
        }

        /// <summary>
        /// An empty security group always passes. Otherwise the group's GUID string must not appear
        /// in DenyAdd, unless the user is an administrator.
        /// </summary>
        public static bool CanAddBySecurityGroup(Guid securityGroupId)
        {
            return CanExecuteBySecurityGroup(securityGroupId, IsAdministrator, CustomSecurity.DenyAdd);
        }

        /// <summary>
        /// Unlike CanAddBySecurityGroup, this also checks groups inherited from the connection's
        /// folders and reports each denied group.
        /// </summary>
        public static CanSaveResult CanAddBySecurityGroupDetails(Connection connection)
        {
            return CanExecuteBySecurityGroupDetails(connection, IsAdministrator, CustomSecurity.DenyAdd, SaveMode.Add);
        }

        /// <summary>
        /// Same dispatch as CanAdd, using the delete flags.
        /// </summary>
        public static bool CanDelete(Connection connection)
        {
            if (connection == null)
            {
                if (ApplicationManager.IsVault)
                {
                    return CanDeleteDataEntries;
                }
                else
                {
                    return CanDeleteSessions;
                }
            }
            else if (connection.ConnectionType == ConnectionType.Credential)
            {
                return CanDeleteCredentials;
            }
            else if (connection.ConnectionType == ConnectionType.DataEntry)
            {
                return CanDeleteDataEntries;
            }
            else
            {
                return CanDeleteSessions;
            }
        }

        public static bool CanDeleteBySecurityGroup(Guid securityGroupId)
        {
            return CanExecuteBySecurityGroup(securityGroupId, IsAdministrator, CustomSecurity.DenyDelete);
        }

        public static CanSaveResult CanDeleteBySecurityGroupDetails(Connection connection)
        {
            return CanExecuteBySecurityGroupDetails(connection, IsAdministrator, CustomSecurity.DenyDelete, SaveMode.Delete);
        }

        /// <summary>
        /// Editing an existing connection also requires it not to be private while offline. A null
        /// connection only checks the type flag chosen by application mode.
        /// </summary>
        public static bool CanEdit(Connection connection)
        {
            if (connection == null)
            {
                if (ApplicationManager.IsVault)
                {
                    return CanEditDataEntries;
                }
                else
                {
                    return CanEditSessions;
                }
            }
            else if (connection.ConnectionType == ConnectionType.Credential)
            {
                return CanEditCredentials && !IsConnectionReadOnly(connection);
            }
            else if (connection.ConnectionType == ConnectionType.DataEntry)
            {
                return CanEditDataEntries && !IsConnectionReadOnly(connection);
            }
            else
            {
                return CanEditSessions && !IsConnectionReadOnly(connection);
            }
        }

        public static bool CanEditBySecurityGroup(Guid securityGroupId)
        {
            return CanExecuteBySecurityGroup(securityGroupId, IsAdministrator, CustomSecurity.DenyEdit);
        }

        public static CanSaveResult CanEditBySecurityGroupDetails(Connection connection)
        {
            return CanExecuteBySecurityGroupDetails(connection, IsAdministrator, CustomSecurity.DenyEdit, SaveMode.Edit);
        }

        /// <summary>
        /// For Add, a locked target group is rejected first, before any security check. Then every
        /// group path in groupName is split into its chain of folder connections, and the denied
        /// groups from each level are gathered into one result. Any mode other than Add is checked
        /// with the edit rules.
        /// </summary>
        public static CanSaveResult CanSaveInGroup(string groupName, SaveMode mode)
        {
            string[] groups = GroupConnectionTypeManager.GetMultiGroups(groupName);
            CanSaveResult result = new CanSaveResult(CanSaveResult.ResultValue.Ok, mode, null);

            Connection connectionGroup = ConnectionManager.FindConnectionGroup(groupName, true);
            if (mode == SaveMode.Add && connectionGroup != null && connectionGroup.GroupDetails.AllowAddEntryInGroup == false)
            {
                return new CanSaveResult(CanSaveResult.ResultValue.GroupLocked, mode, null);
            }

            foreach (string group in groups)
            {
                Connection[] inheritedConnections = GroupConnectionTypeManager.SplitInGroupConnections(group, false);
                foreach (Connection connection in inheritedConnections)
                {
                    if (connection == null)
                    {
                        // Stops walking this path's chain at the first null entry; the remaining
                        // paths are still checked.
                        break;
                    }

                    if (mode == SaveMode.Add)
                    {
                        CanSaveResult temp = CanAddBySecurityGroupDetails(connection);
                        if (!ArrayUtils.IsNullOrEmpty(temp.MissingGroups))
                        {
                            result.AddMissingGroups(temp.MissingGroups);
                        }
                    }
                    else
                    {
                        CanSaveResult temp = CanEditBySecurityGroupDetails(connection);
                        if (!ArrayUtils.IsNullOrEmpty(temp.MissingGroups))
                        {
                            result.AddMissingGroups(temp.MissingGroups);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// False when no security sub-source is available; otherwise the sub-source decides.
        /// </summary>
        public static bool ChangePassword(string oldPassword, string newPassword)
        {
            if (SecurityDataSource == null)
            {
                return false;
            }
            return SecurityDataSource.ChangePassword(oldPassword, newPassword);
        }

        /// <summary>
        /// Empty table with the ID, Description and Name columns. GetGroupInfos returns it to mean
        /// that no groups are visible.
        /// </summary>
        public static DataTable CreateGroupInfoDataTable()
        {
            return new DataTable(TABLE_NAME) { Columns = { { "ID", typeof(Guid) }, { "Description", typeof(string) }, { "Name", typeof(string) } } };
        }

        /// <summary>
        /// Converts the secure string to plain text and hashes it with the same SHA routine as the
        /// string overload.
        /// </summary>
        public static string CreateHash(SecureString value)
        {
            return CreateHash(StringUtils.FromSecureString(value));
        }

        public static string CreateHash(string value)
        {
            return EncryptionUtils.CreateSHAHash(value);
        }

        /// <summary>
        /// Roles use exactly the same column layout as users.
        /// </summary>
        public static DataTable CreateRoleInfoDataTable()
        {
            return CreateUserInfoDataTable();
        }

        /// <summary>
        /// Returns a clone, so the caller can configure its own instance. FindSecurityProvider
        /// instead hands out the shared registered one. An unknown name throws.
        /// </summary>
        public static ISecurityProvider CreateSecurityProvider(string securityProviderName)
        {
            foreach (ISecurityProvider provider in securityProviders)
            {
                if (provider.Name == securityProviderName)
                {
                    return provider.Clone();
                }
            }
            throw new Exception("Unable to find the configured security provider: " + securityProviderName);
        }

        /// <summary>
        /// Column names must match what the UserInfo constructor reads from a row.
        /// CreateDynamicUser builds its rows from the user table returned by the data source.
        /// </summary>
        public static DataTable CreateUserInfoDataTable()
        {
            return new DataTable(TABLE_NAME) { Columns = { { "ID", typeof(Guid) }, { "CanAdd", typeof(bool) }, { "CanDelete", typeof(bool) }, { "CanEdit", typeof(bool) }, { "IsAdministrator", typeof(bool) }, { "ConnectionOverrides", typeof(string) }, { "CustomSecurity", typeof(string) }, { "FullName", typeof(string) }, { "Name", typeof(string) }, { "IsEnabled", typeof(bool) } } };
        }

        public static FrmUserInfo CreateUserInfoForm(UserInfo userInfo, bool isNew, Guid[] userGroupInfos)
        {
            return ConnectionManager.DataSource.Security.CreateUserInfoForm(userInfo, isNew, userGroupInfos);
        }

        /// <summary>
        /// The Basic overloads only delegate to EncryptionUtils and take no salt. Their output is
        /// not compatible with the WithSalt methods.
        /// </summary>
        public static byte[] DecryptBasic(byte[] data, string passPhrase)
        {
            return EncryptionUtils.Decrypt(data, passPhrase);
        }

        public static string DecryptBasic(string cipherText, string passPhrase)
        {
            return EncryptionUtils.Decrypt(cipherText, passPhrase);
        }

        /// <summary>
        /// The key is derived from passPhrase and the ASCII salt bytes, using HashAlgorithm and
        /// PasswordIterations, with KeySize()/8 = 32 bytes. The IV is fixed and the mode is CBC.
        /// All of these must match EncryptWithSalt for decryption to succeed.
        /// </summary>
        public static byte[] DecryptWithSalt(byte[] cipherText, string passPhrase, string saltValue)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(InitVector());
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] cipherTextBytes = cipherText;
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, HashAlgorithm(), PasswordIterations());
            byte[] keyBytes = password.GetBytes((KeySize() / 8));
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes))
            {
                using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        // The buffer is sized to the ciphertext because padded plaintext is never
                        // longer. It is then trimmed to the count actually read, which drops the
                        // padding.
                        byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                        int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                        byte[] result = new byte[decryptedByteCount];
                        Array.Copy(plainTextBytes, result, decryptedByteCount);
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty input is returned as is, mirroring EncryptWithSalt, so an empty value
        /// round-trips without touching the cipher. Input is Base64 and output is decoded as UTF-8.
        /// </summary>
        public static string DecryptWithSalt(string cipherText, string passPhrase, string saltValue)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return cipherText;
            }
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(InitVector());
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, HashAlgorithm(), PasswordIterations());
            byte[] keyBytes = password.GetBytes((KeySize() / 8));
            using (RijndaelManaged symmetricKey = new RijndaelManaged())
            {
                symmetricKey.Mode = CipherMode.CBC;
                using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes))
                {
                    using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                        {
                            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                            string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            return plainText;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The delete wrappers return false when no security sub-source is available; otherwise the
        /// sub-source decides.
        /// </summary>
        public static bool DeleteGroupInfo(Guid groupInfoID)
        {
            if (SecurityDataSource == null)
            {
                return false;
            }
            return SecurityDataSource.DeleteGroupInfo(groupInfoID);
        }

        public static bool DeleteRoleInfo(Guid roleInfoID)
        {
            if (SecurityDataSource == null)
            {
                return false;
            }
            return SecurityDataSource.DeleteRoleInfo(roleInfoID);
        }

        public static bool DeleteUserInfo(UserInfo userInfo)
        {
            if (SecurityDataSource == null)
            {
                return false;
            }
            return SecurityDataSource.DeleteUserInfo(userInfo);
        }

        /// <summary>
        /// Delegates to EncryptionUtils with no salt; decrypt the result with DecryptBasic.
        /// </summary>
        public static string EncryptBasic(string plainText, string passPhrase)
        {
            return EncryptionUtils.Encrypt(plainText, passPhrase);
        }

        public static Stream EncryptBasic(Stream plainText, string passPhrase)
        {
            return EncryptionUtils.Encrypt(plainText, passPhrase);
        }

        /// <summary>
        /// Same key, IV and mode derivation as DecryptWithSalt. With the default PKCS7 padding and
        /// 16-byte blocks, 20 plaintext bytes give 32 ciphertext bytes, and exactly 16 bytes also
        /// give 32.
        /// </summary>
        public static byte[] EncryptWithSalt(byte[] plainText, string passPhrase, string saltValue)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(InitVector());
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] plainTextBytes = plainText;
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, HashAlgorithm(), PasswordIterations());
            byte[] keyBytes = password.GetBytes((KeySize() / 8));
            using (RijndaelManaged symmetricKey = new RijndaelManaged())
            {
                symmetricKey.Mode = CipherMode.CBC;
                using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes))
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

                            // Writes the final padded block. Reading memoryStream before this call
                            // would return the ciphertext without its last block.
                            cryptoStream.FlushFinalBlock();

                            byte[] cipherTextBytes = memoryStream.ToArray();
                            return cipherTextBytes;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty plaintext comes back unchanged rather than encrypted. Otherwise UTF-8
        /// bytes are encrypted and returned as Base64, the format DecryptWithSalt(string) expects.
        /// </summary>
        public static string EncryptWithSalt(string plainText, string passPhrase, string saltValue)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return plainText;
            }
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(InitVector());
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, HashAlgorithm(), PasswordIterations());
            byte[] keyBytes = password.GetBytes((KeySize() / 8));
            using (RijndaelManaged symmetricKey = new RijndaelManaged())
            {
                symmetricKey.Mode = CipherMode.CBC;
                ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                        cryptoStream.FlushFinalBlock();
                        byte[] cipherTextBytes = memoryStream.ToArray();
                        return Convert.ToBase64String(cipherTextBytes);
                    }
                }
            }
        }

        /// <summary>
        /// The table must already have View, Add, Edit and Delete columns, which
        /// CreateGroupInfoDataTable does not create. Rows for groups outside userGroupInfos keep
        /// their values. Each row is accepted so the filled values do not show as pending changes.
        /// </summary>
        public static void FillGroupInfoAttributes(DataTable dataTable, bool isAdministrator, CustomSecurity customSecurityInfo, List<Guid> userGroupInfos)
        {
            foreach (DataRow row in dataTable.Rows)
            {
                Guid id = StringUtils.ToGuid(row["ID"]);
                if (userGroupInfos.IndexOf(id) > -1)
                {
                    row["View"] = true;
                    // Each right is the inverse of IsDenied, so an administrator gets true for
                    // Add, Edit and Delete on every listed group.
                    row["Add"] = !IsDenied(id.ToString(), isAdministrator, customSecurityInfo.DenyAdd);
                    row["Edit"] = !IsDenied(id.ToString(), isAdministrator, customSecurityInfo.DenyEdit);
                    row["Delete"] = !IsDenied(id.ToString(), isAdministrator, customSecurityInfo.DenyDelete);
                }
                row.AcceptChanges();
            }
        }

        /// <summary>
        /// Exact, case-sensitive name match. Returns the shared registered instance, and throws
        /// when no provider has that name.
        /// </summary>
        public static ISecurityProvider FindSecurityProvider(string securityProviderName)
        {
            foreach (ISecurityProvider provider in securityProviders)
            {
                if (provider.Name == securityProviderName)
                {
                    return provider;
                }
            }
            throw new Exception("Unable to find the configured security provider: " + securityProviderName);
        }

        /// <summary>
        /// Fills KeySize()/8 = 32 bytes from the cryptographic random generator.
        /// </summary>
        public static byte[] GenerateKey()
        {
            RNGCryptoServiceProvider cryptoProvider = new RNGCryptoServiceProvider();
            byte[] bytes = new byte[KeySize() / 8];
            cryptoProvider.GetBytes(bytes);
            return bytes;
        }

        /// <summary>
        /// A cache hit returns a copy without a query. Offline, whatever table is cached is
        /// returned even if its ID does not match, including the one restored by
        /// SetOfflineSecurityInfo. Online, a miss reloads and re-keys the cache. Any exception is
        /// logged silently and gives null.
        /// </summary>
        public static DataTable GetAllGroupInfos()
        {
            try
            {
                if (SecurityDataSource == null || !SecurityDataSource.IsSupported)
                {
                    return null;
                }
                if (getGroupInfosCache != null && !string.IsNullOrEmpty(ConnectionManager.DataSource.ConnectionCacheID) && getGroupInfosCacheID == ConnectionManager.DataSource.ConnectionCacheID)
                {
                    // Copies are handed out so callers can delete or edit rows, as GetGroupInfos
                    // does, without changing the cache.
                    return getGroupInfosCache.Copy();
                }
                if (OfflineManager.IsOffline)
                {
                    if (getGroupInfosCache == null)
                    {
                        return null;
                    }
                    return getGroupInfosCache.Copy();
                }
                else
                {
                    getGroupInfosCache = SecurityDataSource.GetGroupInfos();
                    if (getGroupInfosCache == null)
                    {
                        return null;
                    }
                    getGroupInfosCacheID = ConnectionManager.DataSource.ConnectionCacheID;
                    return getGroupInfosCache.Copy();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Cached like GetAllGroupInfos, but with no offline branch and no exception handling, so
        /// failures reach the caller.
        /// </summary>
        public static DataTable GetAllRoleInfos()
        {
            if (SecurityDataSource == null || !SecurityDataSource.IsSupported)
            {
                return null;
            }
            if (getRoleInfosCache != null && !string.IsNullOrEmpty(ConnectionManager.DataSource.ConnectionCacheID) && getRoleInfosCacheID == ConnectionManager.DataSource.ConnectionCacheID)
            {
                return getRoleInfosCache.Copy();
            }
            getRoleInfosCache = SecurityDataSource.GetRoleInfos();
            if (getRoleInfosCache == null)
            {
                return null;
            }
            getRoleInfosCacheID = ConnectionManager.DataSource.ConnectionCacheID;
            return getRoleInfosCache.Copy();
        }

        /// <summary>
        /// Names come back in table row order.
        /// </summary>
        public static string[] GetAllRoleNames()
        {
            DataTable roles = GetAllRoleInfos();

            return roles.Rows.Cast<DataRow>().Select(r => r["Name"].ToString()).ToArray();
        }

        /// <summary>
        /// Not cached; every call queries the security sub-source.
        /// </summary>
        public static DataTable GetAllUserGroupInfos()
        {
            if (SecurityDataSource == null)
            {
                return null;
            }

            return SecurityDataSource.GetAllUserGroupInfos();
        }

        /// <summary>
        /// Also requires user support and a ready ConnectionManager. Passing false queries directly
        /// and leaves the cache unchanged.
        /// </summary>
        public static DataTable GetAllUserInfos(bool useCache = true)
        {
            if (SecurityDataSource == null || !SecurityDataSource.IsUserSupported || !ConnectionManager.IsReady)
            {
                return null;
            }

            if (!useCache)
            {
                return SecurityDataSource.GetUserInfos();
            }

            if (getUserInfosCache != null && !string.IsNullOrEmpty(ConnectionManager.DataSource.ConnectionCacheID) && getUserInfosCacheID == ConnectionManager.DataSource.ConnectionCacheID)
            {
                return getUserInfosCache.Copy();
            }
            getUserInfosCache = SecurityDataSource.GetUserInfos();
            if (getUserInfosCache == null)
            {
                return null;
            }
            getUserInfosCacheID = ConnectionManager.DataSource.ConnectionCacheID;
            return getUserInfosCache.Copy();
        }

        /// <summary>
        /// Null when no user table is available; otherwise names in row order.
        /// </summary>
        public static List<string> GetAllUserNames()
        {
            var users = GetAllUserInfos( /* useCache*/true);
            if (users == null)
            {
                return null;
            }
            return users.Rows.Cast<DataRow>().Select(row => new UserInfo(row)).Select(userInfo => userInfo.Name).ToList();
        }

        public static DataTable GetGroupInfos(Guid userInfoID)
        {
            if (SecurityDataSource == null || !SecurityDataSource.IsSupported)
            {
                return null;
            }

            // Another user's groups are always queried directly and never cached, because the
            // per-user cache belongs to the current user.
            if (UserInfoID != userInfoID)
            {
                return SecurityDataSource.GetGroupInfos(userInfoID);
            }

            // For the current non-administrator user, the visible groups are all groups filtered
            // down to the IDs from the last load.
            if (cachedGroupInfoRole != null && UserInfoID == userInfoID && !IsAdministrator)
            {
                if (cachedGroupInfoRole.Length == 0)
                {
                    // minimum access
                    return CreateGroupInfoDataTable();
                }

                DataTable allGroupInfos = GetAllGroupInfos();
                if (allGroupInfos == null)
                {
                    return CreateGroupInfoDataTable();
                }
                // Walks backwards so that rows removed at once by Delete, which happens to rows in
                // the Added state, do not shift indexes still to visit. AcceptChanges then removes
                // the rows only marked as deleted.
                for (int i = allGroupInfos.Rows.Count - 1; i > -1; i--)
                {
                    string groupIDString = allGroupInfos.Rows[i]["ID"].ToString().ToUpper();
                    if (!Exists(cachedGroupInfoRole, groupIDString))
                    {
                        allGroupInfos.Rows[i].Delete();
                    }
                }
                allGroupInfos.AcceptChanges();
                return allGroupInfos;
            }
            // Administrators, or a user without a cached list, get the per-user query, cached
            // against ConnectionCacheID.
            if (getGroupInfosByUserCache != null && !string.IsNullOrEmpty(ConnectionManager.DataSource.ConnectionCacheID) && getGroupInfosByUserCacheID == ConnectionManager.DataSource.ConnectionCacheID)
            {
                return getGroupInfosByUserCache.Copy();
            }
            getGroupInfosByUserCache = SecurityDataSource.GetGroupInfos(userInfoID);
            getGroupInfosByUserCacheID = ConnectionManager.DataSource.ConnectionCacheID;
            return getGroupInfosByUserCache.Copy();
        }

        /// <summary>
        /// Splits the connection's main group path into its folder connections. It keeps each
        /// non-empty security group that is marked as inherited, once, in path order.
        /// </summary>
        public static List<Guid> GetInheritedSecurityGroups(Connection connection)
        {
            if (connection == null)
            {
                return new List<Guid>();
            }
            Connection[] inheritedConnections = GroupConnectionTypeManager.SplitInGroupConnections(connection.GroupMain, true);
            List<Guid> groupReturn = new List<Guid>();
            foreach (Connection inheritedConnection in inheritedConnections)
            {
                if (inheritedConnection != null && inheritedConnection.SecurityGroup != Guid.Empty && inheritedConnection.SecurityGroupInherited && !groupReturn.Contains(inheritedConnection.SecurityGroup))
                {
                    groupReturn.Add(inheritedConnection.SecurityGroup);
                }
            }

            return groupReturn;
        }

        /// <summary>
        /// Returns the argument unchanged.
        /// </summary>
        public static string GetKey(string hash)
        {
            return hash;
        }

        /// <summary>
        /// Snapshots the current state for offline use. The Can... values are read through their
        /// getters, so they already include the read-only and personal-data-source checks at the
        /// moment of the call. Calling GetAllGroupInfos here may also refresh the group cache while
        /// online.
        /// </summary>
        public static SecurityInfo GetOfflineSecurityInfo()
        {
            return new SecurityInfo(UserInfoID, CanAddSessions, CanDeleteSessions, CanEditSessions, CanAddDataEntries, CanDeleteDataEntries, CanEditDataEntries, CanAddCredentials, CanDeleteCredentials, CanEditCredentials, IsAdministrator, CustomSecurity, cachedGroupInfoRole, GetAllGroupInfos(), DataSource.GetOfflineValues(), OfflineHash, OfflineUser);
        }

        /// <summary>
        /// Parses the cached string IDs back into GUIDs. Administrators have no cached list and get
        /// an empty array.
        /// </summary>
        public static Guid[] GetOfflineUserGroupInfos()
        {
            if (SecurityDataSource == null || !SecurityDataSource.IsSupported)
            {
                return new Guid[0];
            }

            if (cachedGroupInfoRole == null || cachedGroupInfoRole.Length == 0)
            {
                return new Guid[0];
            }

            return (cachedGroupInfoRole.Select(g => new Guid(g)).ToArray());
        }

        /// <summary>
        /// Uses the same ConnectionCacheID caching pattern as the other lookups.
        /// </summary>
        public static DataTable GetRoleGroupInfos(Guid userID)
        {
            if (SecurityDataSource == null)
            {
                return null;
            }
            if (getRoleGroupInfosByUserCache != null && !string.IsNullOrEmpty(ConnectionManager.DataSource.ConnectionCacheID) && getRoleGroupInfosByUserCacheID == ConnectionManager.DataSource.ConnectionCacheID)
            {
                return getRoleGroupInfosByUserCache.Copy();
            }
            getRoleGroupInfosByUserCache = SecurityDataSource.GetRoleGroupInfos(userID);
            getRoleGroupInfosByUserCacheID = ConnectionManager.DataSource.ConnectionCacheID;
            return getRoleGroupInfosByUserCache.Copy();
        }

        /// <summary>
        /// Matches role IDs case-insensitively. IDs with no matching role are skipped, so the
        /// result can be shorter than roleIDs.
        /// </summary>
        public static string[] GetRoleNames(string[] roleIDs)
        {
            if (ArrayUtils.IsNullOrEmpty(roleIDs))
            {
                return new string[0];
            }
            List<string> names = new List<string>();
            DataTable roleInfos = GetAllRoleInfos();
            foreach (string roleID in roleIDs)
            {
                var row = FindRoleByID(roleID, roleInfos);
                if (row != null)
                {
                    names.Add(row["Name"].ToString());
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// Exact, case-sensitive name comparison, and the first matching row wins. An empty name,
        /// no table or no match gives Guid.Empty.
        /// </summary>
        public static Guid GetSecurityGroupIDByName(string templateSecurityGroup)
        {
            if (string.IsNullOrEmpty(templateSecurityGroup))
            {
                return Guid.Empty;
            }
            DataTable groupInfos = GetAllGroupInfos();
            if (groupInfos == null)
            {
                return Guid.Empty;
            }
            foreach (DataRow row in groupInfos.Rows)
            {
                if (row["Name"].ToString() == templateSecurityGroup)
                {
                    return (Guid)row["ID"];
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// An empty ID gives an empty string. Otherwise the text is parsed as a GUID, and a
        /// malformed value makes the Guid constructor throw.
        /// </summary>
        public static string GetSecurityGroupName(string securityId, DataTable groupInfos)
        {
            if (string.IsNullOrEmpty(securityId))
            {
                return string.Empty;
            }
            return GetSecurityGroupName(new Guid(securityId), groupInfos);
        }

        /// <summary>
        /// IDs are compared as upper-case invariant strings, so the casing of the GUID text in the
        /// table does not matter.
        /// </summary>
        public static string GetSecurityGroupName(Guid securityId, DataTable groupInfos)
        {
            if (groupInfos == null || securityId == Guid.Empty)
            {
                return string.Empty;
            }
            foreach (DataRow row in groupInfos.Rows)
            {
                string groupID = securityId.ToString().ToUpperInvariant();
                if (row["ID"].ToString().ToUpperInvariant() == groupID)
                {
                    return row["Name"].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Names are sorted and joined with separator. For example, groups named "Ops" and "Dev"
        /// give "Dev, Ops". Null means no named group was found, or the connection was null.
        /// </summary>
        public static string GetSecurityGroupNames(Connection connection, string separator = ", ")
        {
            if (connection == null)
            {
                return null;
            }

            var groups = GetSecurityGroups(connection);

            List<string> result = new List<string>();
            DataTable groupInfos = GetAllGroupInfos();
            foreach (Guid securityGroupId in groups)
            {
                string name = GetSecurityGroupName(securityGroupId, groupInfos);

                if (string.IsNullOrEmpty(name))
                {
                    name = GetSecurityGroupName(securityGroupId, groupInfos);
                }
                if (!string.IsNullOrEmpty(name))
                {
                    result.Add(name);
                }
            }
            return result.Any() ? result.OrderBy(n => n).Aggregate((current, next) => string.Format("{0}{1}{2}", current, separator, next)) : null;
        }

        /// <summary>
        /// Collects groups in a fixed order: those inherited through the connection's own folder
        /// path, then its own group, then the parent's groups found recursively. Duplicates are
        /// skipped.
        /// </summary>
        public static List<Guid> GetSecurityGroups(Connection connection)
        {
            if (connection == null)
            {
                return new List<Guid>();
            }

            //any inherited
            List<Guid> securityGroups = GetInheritedSecurityGroups(connection);

            if (connection.SecurityGroup != Guid.Empty && !securityGroups.Contains(connection.SecurityGroup))
            {
                securityGroups.Add(connection.SecurityGroup);
            }

            if (connection.IsChild)
            {
                List<Guid> parentSecurityGroups = GetSecurityGroups(connection.Parent);
                if (parentSecurityGroups != null)
                {
                    foreach (Guid securityGroup in parentSecurityGroups)
                    {
                        if (!securityGroups.Contains(securityGroup))
                        {
                            securityGroups.Add(securityGroup);
                        }
                    }
                }
            }

            return securityGroups;
        }

        /// <summary>
        /// Goes through GetGroupInfos, so for the current non-administrator user the result
        /// reflects the role-filtered list from the last load.
        /// </summary>
        public static Guid[] GetUserGroupInfos(Guid userInfoID)
        {
            if (SecurityDataSource == null || !SecurityDataSource.IsSupported)
            {
                return new Guid[0];
            }

            if (userInfoID == Guid.Empty)
            {
                return new Guid[0];
            }

            DataTable dataTable = GetGroupInfos(userInfoID);
            if (dataTable == null)
            {
                return new Guid[0];
            }

            return (from DataRow dr in dataTable.Rows select new Guid(dr["ID"].ToString())).ToArray();
        }

        /// <summary>
        /// Single quotes are doubled for the DataTable.Select filter, so a name such as O'Neil
        /// becomes 'O''Neil'. Exactly one match is required; zero or several matches are logged and
        /// give null.
        /// </summary>
        public static Guid? GetUserInfoIDByUserName(string username)
        {
            var userInfos = GetAllUserInfos( /* useCache */true);
            if (userInfos == null)
            {
                return null;
            }
            var users = userInfos.Select(string.Format("Name = '{0}'", (username ?? string.Empty).Replace("'", "''")));
            if (users.Length == 0)
            {
                LogManager.LogSilentError("Did not find user by username");
                return null;
            }
            if (users.Length > 1)
            {
                LogManager.LogSilentError("Got multiple users when there should have been one");
                return null;
            }
            var user = users.FirstOrDefault();
            var userInfo = new UserInfo(user);

            return userInfo.ID;
        }

        /// <summary>
        /// Pairs come back in table row order. When no user table is available the list is empty
        /// rather than null.
        /// </summary>
        public static List<KeyValuePair<string, Guid>> GetUserNamesForComboBox()
        {
            var usernames = new List<KeyValuePair<string, Guid>>();
            var userinfos = GetAllUserInfos( /* useCache */true);
            if (userinfos == null)
            {
                return usernames;
            }
            foreach (DataRow userDataRow in userinfos.Rows)
            {
                var userInfo = new UserInfo(userDataRow);

                usernames.Add(new KeyValuePair<string, Guid>(userInfo.Name, userInfo.ID));
            }
            return usernames;
        }

        /// <summary>
        /// Returns an empty string when no user table is available, and null when the ID matches no
        /// user or more than one.
        /// </summary>
        public static string GetUsernameByUserInfoID(Guid userInfoID)
        {
            var userInfos = GetAllUserInfos( /* useCache */true);
            if (userInfos == null)
            {
                return string.Empty;
            }
            var users = userInfos.Select(string.Format("ID = '{0}'", userInfoID));
            if (users.Length == 0)
            {
                LogManager.LogSilentError("Did not find user by ID");
                return null;
            }
            if (users.Length > 1)
            {
                LogManager.LogSilentError("Got multiple users when there should have been one");
                return null;
            }
            var user = users.FirstOrDefault();
            var userInfo = new UserInfo(user);

            return userInfo.Name;
        }

        /// <summary>
        /// Matches on group ID, ignoring case.
        /// </summary>
        public static bool GroupInfoExists(GroupInfo groupInfo)
        {
            if (groupInfo == null)
            {
                return false;
            }

            DataTable groups = GetAllGroupInfos();
            foreach (DataRow row in groups.Rows)
            {
                if (row["ID"].ToString().ToUpper() == groupInfo.ID.ToString().ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Access is granted for an empty group, for an administrator, or when no user is loaded.
        /// Otherwise the group must be among groupInfos. Passing groupInfos avoids looking up the
        /// user's groups again on every call inside a loop.
        /// </summary>
        public static bool HasAccess(Guid securityGroup, IEnumerable<Guid> groupInfos = null)
        {
            if (securityGroup == Guid.Empty || IsAdministrator || !UserInfoID.HasValue)
            {
                return true;
            }
            if (groupInfos == null)
            {
                groupInfos = GetUserGroupInfos((Guid)UserInfoID);
            }

            foreach (Guid userGroupInfo in groupInfos)
            {
                if (userGroupInfo == securityGroup)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A failed enterprise check returns false without a message. A missing or non-advanced
        /// data source shows a message and returns false.
        /// </summary>
        public static bool HasSecurityManagement()
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return false;
            }

            if ((ConnectionManager.DataSource == null) || !ConnectionManager.DataSource.IsAdvancedDataSource)
            {
                UIManager.ShowMessage(MsgResources.SecurityManagementSqlServerOnly);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Administrators are never denied. The comparison ignores case, so GUID strings in upper
        /// or lower case match alike.
        /// </summary>
        public static bool IsDenied(string securityGroup, bool isAdministrator, IEnumerable<string> denyList)
        {
            if (isAdministrator)
            {
                return false;
            }
            foreach (string deny in denyList)
            {
                if (StringUtils.AreCaseInsensitiveEquals(deny, securityGroup))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A missing file gives a new instance, which needs a parameterless constructor, or
        /// default(T). The file holds a salt encrypted with the machine name, the separator, then
        /// the XML payload encrypted with that salt. Passing machineName lets a file written on
        /// another machine be read.
        /// </summary>
        public static T LoadObjectFromEncryptedFile<T>(string fileName, bool createAnInstanceIfNotExists, string machineName = null)
        {
            if (!File.Exists(fileName))
            {
                if (createAnInstanceIfNotExists)
                {
                    return (T)Activator.CreateInstance(typeof(T));
                }
                return default(T);
            }

            XmlSerializer serializer = SerializationManager.GetSerializer(typeof(T), null);
            string cypherText = FileUtils.ReadAllText(fileName);
            //Separate the random salt from the cypher text (value in the userSalt)

            int indexSeparator = cypherText.IndexOf(SEPARATOR);
            string userSalt = string.Empty;
            if (indexSeparator > -1)
            {
                if (string.IsNullOrEmpty(machineName))
                {
                    machineName = Environment.MachineName;
                }

                userSalt = DecryptWithSalt(cypherText.Substring(0, indexSeparator), Key(), machineName);
            }

            // When no separator exists, indexSeparator is -1, so the whole text is the payload and
            // it is decrypted with an empty salt.
            cypherText = cypherText.Substring(indexSeparator + 1);

            //Decrypt the data with the user salt
            cypherText = DecryptWithSalt(cypherText, Key(), userSalt);

            // The decrypted XML is re-encoded as UTF-8 for the serializer, and then the object's
            // AfterDeserialization hook runs if it has one.
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(cypherText)))
            {
                T obj = (T)serializer.Deserialize(stream);
                AfterDeserialization(obj as ISerializationEvents);
                return obj;
            }
        }

        /// <summary>
        /// Grants or denies all nine flags together from the data source's offline-edit setting. It
        /// clears administrator status and user ID, applies restrictive custom security, and
        /// returns whatever OfflineManager.LoadSecurity reports.
        /// </summary>
        public static bool LoadOfflineSecurity()
        {
            bool allowOfflineEdit = DataSource.AllowOfflineEdit;
            CanAddSessions = allowOfflineEdit;
            CanDeleteSessions = allowOfflineEdit;
            CanEditSessions = allowOfflineEdit;
            CanAddDataEntries = allowOfflineEdit;
            CanDeleteDataEntries = allowOfflineEdit;
            CanEditDataEntries = allowOfflineEdit;
            CanAddCredentials = allowOfflineEdit;
            CanDeleteCredentials = allowOfflineEdit;
            CanEditCredentials = allowOfflineEdit;
            IsAdministrator = false;
            UserInfoID = null;
            CustomSecurity = new CustomSecurity(false);
            return OfflineManager.LoadSecurity(DataSource);
        }

        /// <summary>
        /// Starts from fully permissive defaults and returns true early when the data source has no
        /// security management. The finally block saves offline state on every exit, including
        /// early returns and exceptions.
        /// </summary>
        public static bool LoadSecurity()
        {
            try
            {
                //default security
                CanAddSessions = true;
                CanDeleteSessions = true;
                CanEditSessions = true;
                CanAddDataEntries = true;
                CanDeleteDataEntries = true;
                CanEditDataEntries = true;
                CanAddCredentials = true;
                CanDeleteCredentials = true;
                CanEditCredentials = true;
                IsAdministrator = true;
                UserInfoID = null;
                CustomSecurity = new CustomSecurity(true);
                ConnectionOverrideManager.ConnectionUserOverridesSaverString = null;

                if (DataSource == null || !DataSource.IsAdvancedDataSource || SecurityDataSource == null)
                {
                    LogManager.LogDebug("No security management found", DebugLevel.Debug);
                    return true;
                }

                if (!SecurityDataSource.IsSupported)
                {
                    LogManager.LogDebug("SecurityDataSource.IsSupported is False, exiting " + SecurityDataSource.GetType(), DebugLevel.Debug);
                    return true;
                }

                LogManager.LogDebug("Loading user info " + SecurityDataSource.CurrentLoggedUserName, DebugLevel.Debug);
                // When no user record exists, system and database administrators get an
                // administrator record created and keep the permissive defaults. Everyone else is
                // stripped of all rights before a plain record is created. In both cases the new
                // record is not read back during this call.
                UserInfo userInfo = SecurityDataSource.GetUserInfo();
                if (userInfo == null)
                {
                    if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                    {
                        UIManager.ShowWarningMessage(string.Format(MsgResources.UnableToFindIntegratedUserWithDefault, SecurityDataSource.CurrentLoggedUserName));
                    }

                    LogManager.LogDebug("UserInfo not found for " + SecurityDataSource.CurrentLoggedUserName, DebugLevel.Debug);
                    if (SecurityDataSource.IsSystemAdministrator)
                    {
                        if (!CreateDynamicUser(SecurityDataSource.CurrentLoggedUserName, true, false))
                        {
                            return false;
                        }

                        LogManager.LogDebug("User is IsSystemAdministrator", DebugLevel.Debug);
                        return true;
                    }
                    else if (SecurityDataSource.IsDatabaseAdministrator)
                    {
                        if (!CreateDynamicUser(SecurityDataSource.CurrentLoggedUserName, false, true))
                        {
                            return false;
                        }

                        LogManager.LogDebug("User is IsDatabaseAdministrator", DebugLevel.Debug);
                        return true;
                    }
                    else
                    {
                        CanAddSessions = false;
                        CanDeleteSessions = false;
                        CanEditSessions = false;
                        CanAddDataEntries = false;
                        CanDeleteDataEntries = false;
                        CanEditDataEntries = false;
                        CanAddCredentials = false;
                        CanDeleteCredentials = false;
                        CanEditCredentials = false;
                        IsAdministrator = false;
                        CustomSecurity = new CustomSecurity(false);

                        return CreateDynamicUser(SecurityDataSource.CurrentLoggedUserName, false, false);
                    }
                }

                // Cleared first, so administrators keep null and GetGroupInfos skips filtering for
                // them.
                cachedGroupInfoRole = null;

                if (!userInfo.IsAdministrator)
                {
                    // With custom roles, the user's own groups are loaded first and the enabled
                    // roles merged into them. The merge can make the user an administrator, which
                    // is why IsAdministrator is read from userInfo only afterwards.
                    if (SecurityDataSource.IsCustomRoleSupported)
                    {
                        userInfo.LoadGroupInfos();
                        InjectRoles(userInfo, GetAllRoleInfos());
                        cachedGroupInfoRole = userInfo.GroupInfos;
                    }
                    else
                    {
                        cachedGroupInfoRole = (GetUserGroupInfos(userInfo.ID).Select(g => g.ToString()).ToArray());
                    }
                }
                LogManager.LogDebug("userInfo.IsAdministrator: " + userInfo.IsAdministrator, DebugLevel.Debug);
                IsAdministrator = userInfo.IsAdministrator;
                // The user's single add, edit and delete rights apply alike to sessions, data
                // entries and credentials, and administrators get all nine.
                CanAddSessions = userInfo.CanAdd || IsAdministrator;
                CanDeleteSessions = userInfo.CanDelete || IsAdministrator;
                CanEditSessions = userInfo.CanEdit || IsAdministrator;
                CanAddDataEntries = userInfo.CanAdd || IsAdministrator;
                CanDeleteDataEntries = userInfo.CanDelete || IsAdministrator;
                CanEditDataEntries = userInfo.CanEdit || IsAdministrator;
                CanAddCredentials = userInfo.CanAdd || IsAdministrator;
                CanDeleteCredentials = userInfo.CanDelete || IsAdministrator;
                CanEditCredentials = userInfo.CanEdit || IsAdministrator;
                UserInfoID = userInfo.ID;
                ConnectionOverrideManager.ConnectionUserOverridesSaverString = userInfo.ConnectionOverrides;

                // The stored custom security replaces the default only when its text is non-empty.
                // Administrators then have export, import, view and drag-and-drop forced on
                // whatever the stored values say.
                if (userInfo.CustomSecurity != null)
                {
                    string customSecurityInfo = userInfo.CustomSecurity;
                    if (!string.IsNullOrEmpty(customSecurityInfo))
                    {
                        CustomSecurity = SerializationManager.LoadObjectFromString<CustomSecurity>(customSecurityInfo, true);
                    }
                    if (IsAdministrator)
                    {
                        CustomSecurity.CanExport = true;
                        CustomSecurity.CanImport = true;
                        CustomSecurity.CanViewDetails = true;
                        CustomSecurity.CanViewInformations = true;
                        CustomSecurity.AllowDragAndDrop = true;
                    }
                }
            }
            finally
            {
                OfflineManager.Save(ConnectionManager.DataSource);
            }

            return true;
        }

        /// <summary>
        /// Drops the cached group, user and per-user tables so the next lookups query again.
        /// Permission flags and cachedGroupInfoRole are left as they are.
        /// </summary>
        public static void ResetCache()
        {
            getGroupInfosByUserCache = null;
            getGroupInfosByUserCacheID = null;
            getUserInfosCache = null;
            getGroupInfosCache = null;
            getGroupInfosCacheID = null;
            getUserInfosCacheID = null;
            getRoleGroupInfosByUserCache = null;
            getRoleGroupInfosByUserCacheID = null;
        }

        public static bool ResetPassword(string userName, string newPassword)
        {
            return ConnectionManager.DataSource.Security.ResetPassword(userName, newPassword);
        }

        /// <summary>
        /// Matches roles by name, ignoring case; GroupInfoExists matches by ID instead.
        /// </summary>
        public static bool RoleExists(RoleInfo roleInfo)
        {
            if (roleInfo == null)
            {
                return false;
            }

            DataTable groups = GetAllRoleInfos();
            foreach (DataRow row in groups.Rows)
            {
                if (row["Name"].ToString().ToUpper() == roleInfo.Name.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The save wrappers return SaveDataRowResult.False when no security sub-source is
        /// available.
        /// </summary>
        public static SaveDataRowResult SaveGroupInfo(GroupInfo groupInfo)
        {
            if (SecurityDataSource == null)
            {
                return SaveDataRowResult.False;
            }

            SaveDataRowResult result = SecurityDataSource.SaveGroupInfo(groupInfo);

            return result;
        }

        /// <summary>
        /// Each save builds a fresh salt, so the same object encrypts differently every time. The
        /// file is overwritten with the encrypted salt, the separator and the encrypted payload.
        /// Empty serialized output returns before the file is touched, leaving any existing file as
        /// it was.
        /// </summary>
        public static void SaveObjectToEncryptedFile(string fileName, object value, string salt, bool ntfsEncrypt)
        {
            salt = GenerateMachineSalt(salt);
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            string data = SerializationManager.SaveObjectToString(value);

            if (string.IsNullOrEmpty(data))
            {
                return;
            }

            data = EncryptWithSalt(data, Key(), salt);

            // The salt header is keyed to this machine's name, so reading the file elsewhere needs
            // that name passed as machineName to LoadObjectFromEncryptedFile.
            string salted = EncryptWithSalt(salt, Key(), Environment.MachineName);

            using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                writer.Write(salted);

                writer.Write(SEPARATOR);

                writer.Write(data);
            }

            // The file is already written before this step, so a failure here does not lose data.
            // Only IOException is caught and logged; other exceptions from File.Encrypt propagate.
            try
            {
                if (ntfsEncrypt)
                {
                    File.Encrypt(fileName);
                }
            }
            catch (IOException ex)
            {
                //This exception is raised when the file system is not NTFS.
                LogManager.LogSilentError(ex, true);
            }
        }

        public static SaveDataRowResult SaveRoleInfo(RoleInfo roleInfo, Guid[] userGroupInfos)
        {
            if (SecurityDataSource == null)
            {
                return SaveDataRowResult.False;
            }

            return SecurityDataSource.SaveRoleInfo(roleInfo, userGroupInfos);
        }

        public static SaveDataRowResult SaveUserInfo(UserInfo userInfo, bool editMode, string password, SecuritySubDataSource.SaveUserInfoCustomData customData, Guid[] userGroupInfos)
        {
            if (SecurityDataSource == null)
            {
                return SaveDataRowResult.False;
            }

            return SecurityDataSource.SaveUserInfo(userInfo, editMode, password, customData, userGroupInfos);
        }

        /// <summary>
        /// Restores the snapshot made by GetOfflineSecurityInfo; null is ignored. The group table
        /// is cached with a null ID, so offline GetAllGroupInfos returns it, while online calls
        /// never count it as a cache hit.
        /// </summary>
        public static void SetOfflineSecurityInfo(SecurityInfo securityInfo)
        {
            if (securityInfo == null)
            {
                return;
            }
            CanAddSessions = securityInfo.CanAdd;
            CanDeleteSessions = securityInfo.CanDelete;
            CanEditSessions = securityInfo.CanEdit;
            CanAddDataEntries = securityInfo.CanAddDataEntries;
            CanDeleteDataEntries = securityInfo.CanDeleteDataEntries;
            CanEditDataEntries = securityInfo.CanEditDataEntries;
            CanAddCredentials = securityInfo.CanAddCredentials;
            CanDeleteCredentials = securityInfo.CanDeleteCredentials;
            CanEditCredentials = securityInfo.CanEditCredentials;
            IsAdministrator = securityInfo.IsAdministrator;
            CustomSecurity = securityInfo.CustomSecurity;
            ConnectionOverrideManager.ConnectionUserOverridesSaverString = securityInfo.UserOverrideString;
            UserInfoID = securityInfo.UserInfoID;
            cachedGroupInfoRole = securityInfo.GroupInfos;
            getGroupInfosCache = securityInfo.GroupInfosTable;
            getGroupInfosCacheID = null;
            DataSource.SetOfflineValues(securityInfo.SecurityValues);
            OfflineHash = securityInfo.OfflineHash;
            OfflineUser = securityInfo.OfflineUser;
        }

        /// <summary>
        /// Passes straight through to the data source, which must be connected.
        /// </summary>
        public static bool ValidateUserName(string userName, bool isWindowsAuthentication, bool isNew)
        {
            return ConnectionManager.DataSource.Security.ValidateUserName(userName, isWindowsAuthentication, isNew);
        }
        #endregion Public Class Methods

        #region Private Class Properties

        /// <summary>
        /// Objects that do not implement ISerializationEvents arrive here as null and are skipped.
        /// </summary>
        private static void AfterDeserialization(ISerializationEvents serializationEvents)
        {
            if (serializationEvents == null)
            {
                return;
            }
            serializationEvents.AfterDeserialization();
        }

        #endregion Private Class Properties

        #region Private Class Methods

        /// <summary>
        /// An empty group ID always passes. Otherwise the GUID string is checked against denyList,
        /// and administrators always pass.
        /// </summary>
        private static bool CanExecuteBySecurityGroup(Guid securityGroupId, bool isAdministrator, IEnumerable<string> denyList)
        {
            if (securityGroupId != Guid.Empty)
            {
                string securityGroup = securityGroupId.ToString();
                if (IsDenied(securityGroup, isAdministrator, denyList))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gathers the denied groups from the connection's own group and its inherited ones, each
        /// listed once. No denied group gives Ok with an empty array, while a null connection gives
        /// Ok with no array at all.
        /// </summary>
        private static CanSaveResult CanExecuteBySecurityGroupDetails(Connection connection, bool isAdministrator, string[] denyList, SaveMode mode)
        {
            if (connection == null)
            {
                return new CanSaveResult(CanSaveResult.ResultValue.Ok, mode, null);
            }

            var groups = new List<string>();
            if (connection.SecurityGroup != Guid.Empty)
            {
                string securityGroup = connection.SecurityGroup.ToString();
                if (IsDenied(securityGroup, isAdministrator, denyList) && !groups.Exists(s => s == securityGroup))
                {
                    groups.Add(securityGroup);
                }
            }

            var inheritedSecurityGroups = GetInheritedSecurityGroups(connection);
            foreach (var inheritedSecurityGroup in inheritedSecurityGroups)
            {
                string securityGroup = inheritedSecurityGroup.ToString();
                if (IsDenied(securityGroup, isAdministrator, denyList) && !groups.Exists(s => s == securityGroup))
                {
                    groups.Add(securityGroup);
                }
            }
            if (groups.Count == 0)
            {
                return new CanSaveResult(CanSaveResult.ResultValue.Ok, mode, groups.ToArray());
            }
            return new CanSaveResult(CanSaveResult.ResultValue.AccessDenied, mode, groups.ToArray());
        }

        /// <summary>
        /// Returns true without creating anything when the data source lacks user or Windows
        /// authentication support. Otherwise it builds a row from the user table schema and saves
        /// an enabled user whose custom security follows its administrator flag. The creation is
        /// recorded in the audit log, and exceptions are logged and give false.
        /// </summary>
        private static bool CreateDynamicUser(string userName, bool isSysDBA, bool isDBOwner)
        {
            if (!ConnectionManager.DataSource.Security.IsUserSupported || !ConnectionManager.DataSource.Security.IsWindowsAuthenticationSupported)
            {
                return true;
            }

            try
            {
                DataTable lines = SecurityDataSource.GetUserInfos();
                DataRow line = lines.NewRow();
                UserInfo newUserInfo = new UserInfo(line);
                newUserInfo.Name = userName;
                newUserInfo.ID = Guid.NewGuid();
                // Either flag makes the new user an administrator; the two differ only in the tag
                // written to the audit log.
                newUserInfo.IsAdministrator = isSysDBA ? true : isDBOwner;
                newUserInfo.IsEnabled = true;
                CustomSecurity customSecurityInfo = new CustomSecurity(newUserInfo.IsAdministrator);
                SecuritySubDataSource.SaveUserInfoAdvancedCustomData customData = new SecuritySubDataSource.SaveUserInfoAdvancedCustomData(false, true);
                newUserInfo.CustomSecurity = SerializationUtils.SaveObjectToString(customSecurityInfo);
                var result = ConnectionManager.DataSource.Security.SaveUserInfo(newUserInfo, false, null, customData, null);
                if (result == SaveDataRowResult.False)
                {
                    return false;
                }

                string adminType = string.Empty;
                if (isSysDBA)
                {
                    adminType = "[SYSDBA]";
                }
                else if (isDBOwner)
                {
                    adminType = "[DBOWNER]";
                }

                ConnectionManager.DataSource.Log.LogAdministrationAudit(new LogManager.LogAdministrationAuditInfo(ConnectionManager.DataSource.ID.ToString(), ConnectionLogMessage.Info, userName, "User created automatically" + adminType));

                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
            return false;
        }

        /// <summary>
        /// Compares after upper-casing both sides. An empty ID or an empty list gives false.
        /// </summary>
        private static bool Exists(string[] groupInfos, string groupId)
        {
            if (string.IsNullOrEmpty(groupId))
            {
                return false;
            }
            if (ArrayUtils.IsNullOrEmpty(groupInfos))
            {
                return false;
            }
            foreach (string groupInfo in groupInfos)
            {
                if (groupInfo.ToUpper() == groupId.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches by ID, ignoring case, and returns the first matching row or null.
        /// </summary>
        private static DataRow FindRoleByID(string customRoleId, DataTable roleInfos)
        {
            foreach (DataRow row in roleInfos.Rows)
            {
                if (row["ID"].ToString().ToUpper() == customRoleId.ToUpper())
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Concatenates a new GUID in "N" format (32 hex digits, no dashes), the machine name and
        /// the caller's salt. For machine "PC1" and salt "x" the result is 32 hex digits followed
        /// by "PC1x".
        /// </summary>
        private static string GenerateMachineSalt(string salt)
        {
            string result = Guid.NewGuid().ToString("N") + Environment.MachineName + salt;
            return result;
        }

        /// <summary>
        /// The name is passed to PasswordDeriveBytes. Changing it changes every derived key, so
        /// files already written could no longer be decrypted.
        /// </summary>
        private static string HashAlgorithm()
        {
            // Can be MD5, SHA1, SHA256, SHA384, and SHA512 (if supported)
            return "SHA1";
        }

        /// <summary>
        /// Shared by all salted encrypt and decrypt calls. Its ASCII bytes must be 16 long to match
        /// Rijndael's default 128-bit block, and changing it breaks existing ciphertext.
        /// </summary>
        private static string InitVector()
        {
            // initialization vector
            return "@2B2d3D6e5G6g7A7";
        }

        /// <summary>
        /// Merges every enabled role listed in the user's CustomRoles into the user. Rights and
        /// allow-flags are OR-ed in, an administrator role makes the user an administrator, and the
        /// largest OfflineMode wins. Administrators and an empty role table return without changes.
        /// </summary>
        private static void InjectRoles(UserInfo userInfo, DataTable roles)
        {
            if (roles == null || roles.Rows.Count == 0 || userInfo.IsAdministrator)
            {
                return;
            }

            var roleGroup = new RoleSecurityGroupDetails(userInfo);
            var security = userInfo.GetCustomSecurityObject();

            foreach (DataRow row in roles.Rows)
            {
                RoleInfo role = new RoleInfo(row);

                if (ArrayUtils.Exists(security.CustomRoles, role.ID.ToString()) && role.IsEnabled)
                {
                    if (role.IsAdministrator)
                    {
                        userInfo.IsAdministrator = true;
                        userInfo.CanDelete = true;
                        userInfo.CanEdit = true;
                        userInfo.CanAdd = true;
                        security.SetAsAdministrator();
                    }
                    else
                    {
                        if (role.CanAdd)
                        {
                            userInfo.CanAdd = true;
                        }
                        if (role.CanEdit)
                        {
                            userInfo.CanEdit = true;
                        }
                        if (role.CanDelete)
                        {
                            userInfo.CanDelete = true;
                        }
                    }
                    var roleCustomSecurity = role.GetCustomSecurityObject();

                    if (roleCustomSecurity.AllowDragAndDrop)
                    {
                        security.AllowDragAndDrop = true;
                    }

                    // Keeps the largest OfflineMode value seen across the user's roles.
                    if (roleCustomSecurity.OfflineMode > security.OfflineMode)
                    {
                        security.OfflineMode = roleCustomSecurity.OfflineMode;
                    }

                    if (roleCustomSecurity.AllowRevealPassword)
                    {
                        security.AllowRevealPassword = true;
                    }

                    if (roleCustomSecurity.CanExport)
                    {
                        security.CanExport = true;
                    }
                    if (roleCustomSecurity.CanImport)
                    {
                        security.CanImport = true;
                    }
                    if (roleCustomSecurity.CanViewDetails)
                    {
                        security.CanViewDetails = true;
                    }
                    if (roleCustomSecurity.CanViewInformations)
                    {
                        security.CanViewInformations = true;
                    }
                    if (roleCustomSecurity.DenyAddInRoot)
                    {
                        security.DenyAddInRoot = true;
                    }

                    // Each of the role's groups is merged with that role's deny lists into
                    // roleGroup, which accumulates across all matching roles.
                    if (role.GroupInfos != null)
                    {
                        foreach (var groupInfo in role.GroupInfos)
                        {
                            roleGroup.Merge(groupInfo, roleCustomSecurity.DenyAdd, roleCustomSecurity.DenyEdit, roleCustomSecurity.DenyDelete);
                        }
                    }

                    // Overwritten after every matching role from the accumulated roleGroup, so the
                    // final lists cover all matching roles together.
                    security.DenyAdd = roleGroup.DenyAdd;
                    security.DenyEdit = roleGroup.DenyEdit;
                    security.DenyDelete = roleGroup.DenyDelete;
                }
            }

            // Written back into userInfo, where LoadSecurity reads the merged groups and custom
            // security.
            userInfo.GroupInfos = roleGroup.Groups;
            userInfo.CustomSecurity = security.ToXml();
        }

        /// <summary>
        /// Private connections count as read-only only while offline.
        /// </summary>
        private static bool IsConnectionReadOnly(Connection connection)
        {
            return connection.IsPrivate && OfflineManager.IsOffline;
        }

        /// <summary>
        /// Used as the passphrase for both the salt header and the payload. Changing it makes
        /// previously written files unreadable.
        /// </summary>
        private static string Key()
        {
            return "<file-encryption-key>";
        }

        /// <summary>
        /// In bits; divided by 8 it gives the 32-byte key length used by key derivation and
        /// GenerateKey.
        /// </summary>
        private static int KeySize()
        {
            // can be 128, 192, or 256
            return 256;
        }

        /// <summary>
        /// Iteration count for PasswordDeriveBytes. Encryption and decryption must use the same
        /// count, or the derived keys differ.
        /// </summary>
        private static int PasswordIterations()
        {
            return 2;
        }

        #endregion Private Class Methods
    }
}
