/*
 * Gives the security layer, meaning users, groups, roles, passwords, personal connections and
 * offline checks, access to a remote server by going through the parent RDMSConnectionDataSource.
 * Rights flags such as IsChangePasswordAllowed and IsDatabaseAdministrator read the logged-in
 * user's info from the parent's LoginInfo, and return false when any link in that chain is null.
 * Create, read, update and delete methods convert between local types and the server's RDMO types,
 * and map server result codes to booleans or SaveDataRowResult. Group listings for a user merge
 * directly assigned groups with the groups granted through the logged-in user's roles, dropping
 * duplicates by ID. Offline password validation compares a hash of what the user types against a
 * stored offline hash.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Forms.RDMO;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMSProxy;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class RDMSSecuritySubDataSource : SecuritySubDataSource 
    {          
        public override string CurrentLoggedUserName
        {
            get { return RdmsParent.LoggedUserName; }
        }

        /// <summary>
        /// This and the other rights flags walk parent, then LoginInfo, then UserInfo, and return
        /// false at the first null. They therefore report no rights before login or under a
        /// non-server parent.
        /// </summary>
        public override bool IsChangePasswordAllowed
        {
            get 
            {
                if (RdmsParent == null || RdmsParent.LoginInfo == null)
                    return false;

                if (RdmsParent.LoginInfo.UserInfo == null)
                    return false;

                return RdmsParent.LoginInfo.UserInfo.IsChangePasswordAllowed; 
            }
        }

        public override bool IsConnectionUserOverrideSupported
        {
            get { return true; }
        }

        public override bool IsContentEncryptionSupported
        {
            get { return true; }
        }

        public override bool IsCreateUserWithPasswordSupported
        {
            get { return true; }
        }

        public override bool IsDatabaseAdministrator
        {
            get 
            {
                if (RdmsParent == null || RdmsParent.LoginInfo == null)
                    return false;

                if (RdmsParent.LoginInfo.UserInfo == null)
                    return false;

                return RdmsParent.LoginInfo.UserInfo.IsOwner;
            }
        }

        public override bool IsDisableUserSupported
        {
            get { return true; }
        }

        public override bool IsOfflinePasswordValidationSupported
        {
            get { return true; }
        }

        public override bool IsPersonalConnectionSupported
        {
            // Offline mode always reports support. Online, it needs login info, a non-empty server
            // version and a database version above 47. For example, 48 gives true and 47 gives
            // false.
            get { return OfflineManager.IsOffline || (DataSource.LoginInfo != null && !string.IsNullOrEmpty(DataSource.ServerVersion) && DataSource.LoginInfo.DatabaseVersion > 47); }
        }

        public override bool IsRoleSupported
        {
            get { return true; }
        }

        public override bool IsSupported
        {
            get { return true; }
        }

        public override bool IsSystemAdministrator
        {
            get 
            {
                if (RdmsParent == null || RdmsParent.LoginInfo == null)
                    return false;

                if (RdmsParent.LoginInfo.UserInfo == null)
                    return false;

                return RdmsParent.LoginInfo.UserInfo.IsOwner;
            }
        }

        public override bool IsWindowsAuthenticationSupported
        {
            get { return true; }
        }

        protected RDMSConnectionDataSource DataSource
        {
            get { return Parent as RDMSConnectionDataSource; }
        }

        protected RDMSServicesSafe Proxy
        {
            get
            {
                if (RdmsParent == null)
                    return null;

                return RdmsParent.Proxy;
            }
        } 
          
        /// <summary>
        /// Returns the parent as the server data source, or null when the parent is of another
        /// type.
        /// </summary>
        protected RDMSConnectionDataSource RdmsParent
        {
            get
            {
                RDMSConnectionDataSource data = Parent as RDMSConnectionDataSource;
                if (data == null)
                    return null;

                return data;
            }
        }

        /// <summary>
        /// Rejects null or empty names. A name containing a backslash is refused, with an error
        /// shown to the user, only when integrated security is off and the user is new. For
        /// example, "DOMAIN\name" with integratedSecurity false returns false when isNew is true,
        /// but returns true when editing an existing user.
        /// </summary>
        public static bool Validate(string userName, bool integratedSecurity, bool isNew)
        {
            if (String.IsNullOrEmpty(userName)) 
                return false;

            if (!integratedSecurity) 
            {
                if (userName.Contains("\\"))
                {
                    if (isNew)
                    {
                        UIManager.ShowErrorMessage(MsgResources.TheUserNameIsInvalidUseTheWindowsAuthentication, false);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// After the server confirms the change, the stored password on the matching configured
        /// data source is updated, but only when it does not prompt for one. This keeps the next
        /// automatic login working with the new password.
        /// </summary>
        public override bool ChangePassword(string oldPassword, string newPassword)
        {
            bool result = DataSource.ProxyChangePassword(oldPassword, newPassword) == RDMOSaveResult.Success;
            if (result)
            {
                foreach (BaseConnectionDataSource dataSource in OptionManager.Options.DataSources)
                {
                    if (dataSource.ID == this.Parent.ID)
                    {
                        RDMSConnectionDataSource rdmsDataSource = Parent as RDMSConnectionDataSource;
                        if (rdmsDataSource != null && !rdmsDataSource.PromptForPassword)
                            rdmsDataSource.Password = newPassword;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Initializes the provider before the connections are converted, since
        /// ToRDMOConnectionInfos receives the provider. The connections and the updated settings
        /// are then sent to the server in one call. Any exception is shown to the user and reported
        /// as false instead of being thrown.
        /// </summary>
        public override bool ChangeSecurityProvider(ISecurityProvider securityProvider, SecurityProviderConfigurationResult configurationResult, Connection[] connections)
        {
            RDMSConnectionDataSource data = Parent as RDMSConnectionDataSource;
            if (data == null || configurationResult == null)
                return false;

            try
            {
                DataSourceSettings dataSourceSettings = data.GetDataSourceSettings();
                // When no settings exist yet, a new object is created so the provider name and
                // configuration still have somewhere to be stored.
                if (dataSourceSettings == null)
                    dataSourceSettings = new DataSourceSettings();

                securityProvider.Initialize(this.Parent, configurationResult);
                dataSourceSettings.SecurityProviderName = securityProvider.Name;
                dataSourceSettings.SecurityProviderSettings = configurationResult.Configuration;

                var rdmoConnections = RDMSConnectionDataSource.ToRDMOConnectionInfos(this.Parent, connections, securityProvider);
                RDMOSaveInfo info = data.Proxy.ChangeSecurityProvider(rdmoConnections, RDMSConnectionDataSource.ToRDMODataSourceSettings(dataSourceSettings));
                return info.Result == RDMOSaveResult.Success;
            }
            catch (Exception ex)
            {
                UIManager.ShowErrorMessage(ex.ToString(), false);
                return false;
            }
        }

        public override bool DeleteGroupInfo(Guid groupInfoId)
        {
            return DataSource.ProxyDeleteGroupInfo(groupInfoId) == RDMODeleteResult.Success;
        }

        public override bool DeleteRoleInfo(Guid roleInfoId)
        {
            return DataSource.ProxyDeleteRoleInfo(roleInfoId) == RDMODeleteResult.Success;
        }

        public override bool DeleteUserInfo(UserInfo userInfo)
        {
            return DataSource.ProxyDeleteUserInfo(userInfo.ID) == RDMODeleteResult.Success;
        }

        /// <summary>
        /// Returns the user's own groups plus the groups reached through the logged-in user's
        /// roles, merged by ID by Combine.
        /// </summary>
        public override DataTable GetGroupInfos(Guid userInfoId)
        {
            RDMOGroupInfo[] groupInfosByUserInfoIdSafe = DataSource.ProxyGetGroupInfosByUserInfoId(userInfoId);
            RDMOGroupInfo[] roleInfoGroup = GetRoleGroupInfoArray();
            return Combine(groupInfosByUserInfoIdSafe, roleInfoGroup).ToDataTable();
        }

        public override DataTable GetGroupInfos()
        {
            RDMOGroupInfo[] info = DataSource.ProxyGetGroupInfos();
            return info.ToDataTable();
        }

        public override string GetPersonalConnectionCacheID()
        {
            return DataSource.ProxyGetPersonalConnectionCacheID();
        }

        public override string GetPersonalConnections()
        {
            return DataSource.ProxyGetPersonalConnections();
        }

        public override DataTable GetRoleGroupInfos(Guid userInfoId)
        {
            RDMOGroupInfo[] roleInfoGroup = GetRoleGroupInfoArray();
            return roleInfoGroup.ToDataTable();
        }

        public override DataTable GetRoleInfos()
        {
            RDMORoleInfo[] info = DataSource.ProxyGetRoleInfos();
            return info.ToDataTable();
        }
       
        public override Guid[] GetUserGroupInfos(Guid userInfoID)
        {
            return DataSource.ProxyGetUserGroupInfos(userInfoID);
        }

        /// <summary>
        /// Builds the result from the login info cached on the parent, without a server call; it
        /// returns null when no user info has been loaded.
        /// </summary>
        public override UserInfo GetUserInfo()
        {
            if (RdmsParent.LoginInfo == null && RdmsParent.Proxy == null)
                return null;

            if (RdmsParent.LoginInfo == null || RdmsParent.LoginInfo.UserInfo == null)
                return null;

            return RdmsParent.LoginInfo.UserInfo.ToUserInfo();
        }
       
        public override DataTable GetUserInfos()
        {
            RDMOUserInfo[] resp = DataSource.ProxyGetUserInfos();
            return resp.ToDataTable();
        }

        /// <summary>
        /// Existence is checked before the save, so the Updated or Inserted result reflects the
        /// state before this call. Any non-success server result gives SaveDataRowResult.False.
        /// </summary>
        public override SaveDataRowResult SaveGroupInfo(GroupInfo groupInfo)
        {
            bool groupInfoExists = SecurityManager.GroupInfoExists(groupInfo);
            RDMOSaveResult result = DataSource.ProxySaveGroupInfo(groupInfo.OriginalName, groupInfo.ToRDMOGroupInfo());

            if (result == RDMOSaveResult.Success)
            {
                if (groupInfoExists)
                    return SaveDataRowResult.Updated;

                return SaveDataRowResult.Inserted;
            }

            return SaveDataRowResult.False;
        }

        /// <summary>
        /// Saving is done only when SecurityManager has a current user ID. In that case true is
        /// returned without checking any result from the server call.
        /// </summary>
        public override bool SavePersonalConnections(string content)
        {
            if (SecurityManager.UserInfoID != null)
            {
                DataSource.ProxySavePersonalConnections(content);
                return true;
            }

            return false;
        }

        public override SaveDataRowResult SaveRoleInfo(RoleInfo roleInfo, Guid[] userGroupInfos)
        {
            bool roleExists = SecurityManager.RoleExists(roleInfo);
            RDMORoleInfo roleInfoA = roleInfo.ToRDMORoleInfo(userGroupInfos);
            RDMOSaveResult result = DataSource.ProxySaveRoleInfo(roleInfoA);

            if (result == RDMOSaveResult.Success)
            {
                if (roleExists)
                    return SaveDataRowResult.Updated;

                return SaveDataRowResult.Inserted;
            }

            return SaveDataRowResult.False;
        }

        /// <summary>
        /// Edit mode updates the user. Otherwise the user is added together with the supplied
        /// password. On failure, the server's result code is appended to the error message shown,
        /// and False is returned.
        /// </summary>
        public override SaveDataRowResult SaveUserInfo(UserInfo userInfo, bool editMode, string password, SaveUserInfoCustomData customData, Guid[] userGroupInfos)
        {
            RDMOSaveResult result;
            if (editMode)
            {
                result = DataSource.ProxySaveUserInfo(userInfo.ToRDMUserInfo(userGroupInfos));
            }
            else
            {
                result = DataSource.ProxyAddUserInfo(userInfo.ToRDMUserInfo(userGroupInfos), password);
            }

            if (result == RDMOSaveResult.Success)
            {
                if (editMode)
                    return SaveDataRowResult.Updated;
                else
                    return SaveDataRowResult.Inserted;
            }
            else
            {                
                UIManager.ShowErrorMessage(MsgResources.UnableToSaveTheUser + result, false);
            }

            return SaveDataRowResult.False;
        }
       
        public override void SaveUserSettings()
        {
            RdmsParent.ProxySaveUserSettingsSafe(SecurityManager.CustomSecurity.UserSettingsValue);
        }

        /// <summary>
        /// Returns true without asking unless the settings demand a prompt every time. Otherwise
        /// the user gets three tries with the user name fixed and the go-offline option hidden.
        /// Cancelling any dialog returns false at once. The typed password is hashed with
        /// SecurityManager.CreateHash and compared to the stored offline hash.
        /// </summary>
        public override bool ValidateOfflinePassword(SecurityInfo securityInfo)
        {
            if (ConnectionManager.DataSourceSettings.PromptForOfflinePassword != PromptForOfflinePassword.AlwaysPrompt)
                return true;

            using (FrmRDMSLogin frmRDMOLogin = new FrmRDMSLogin())
            {
                // This check sits inside the using block, so the form is disposed even when
                // securityInfo is null.
                if (securityInfo == null)
                    return false;

                frmRDMOLogin.AlwaysAskForPassword = true;
                frmRDMOLogin.UserNameEditable = false;
                frmRDMOLogin.ShowGoOffline = false;
                frmRDMOLogin.UserName = securityInfo.OfflineUser;

                for (int i = 0; i < 3; i++)
                {
                    if (frmRDMOLogin.ShowDialog(UIManager.OwnerForm) != System.Windows.Forms.DialogResult.OK)
                        return false;

                    string hash = SecurityManager.CreateHash(frmRDMOLogin.Password);
                    if (securityInfo.OfflineHash == hash)
                        return true;
                }                
            }

            return false;
        }

        public override bool ValidateUserName(string userName, bool integratedSecurity, bool isNew)
        {
            return Validate(userName, integratedSecurity, isNew);
        }

        /// <summary>
        /// Keeps every group from the first list in order, then appends each role group whose ID is
        /// not yet present. For example, first-list IDs {A, B} and role IDs {B, C} give {A, B, C}.
        /// </summary>
        private RDMOGroupInfo[] Combine(IEnumerable<RDMOGroupInfo> groupInfosByUserInfoIdSafe, IEnumerable<RDMOGroupInfo> roleInfoGroup)
        {
            List<RDMOGroupInfo> groupInfoLists = new List<RDMOGroupInfo>(groupInfosByUserInfoIdSafe);

            foreach (RDMOGroupInfo rdmoGroupInfo in roleInfoGroup)
            {
                if (!groupInfoLists.Exists(info => info.ID == rdmoGroupInfo.ID))
                    groupInfoLists.Add(rdmoGroupInfo);
            }

            return groupInfoLists.ToArray();
        }
        
        /// <summary>
        /// Fetches all groups from the server and keeps those whose IDs appear in the logged-in
        /// user's RoleGroupInfos. This requires LoginInfo and its UserInfo to be set. An empty or
        /// null role list returns an empty array without a server call.
        /// </summary>
        private RDMOGroupInfo[] GetRoleGroupInfoArray()
        {
            List<RDMOGroupInfo> infos = new List<RDMOGroupInfo>();
            if (!ArrayUtils.IsNullOrEmpty(RdmsParent.LoginInfo.UserInfo.RoleGroupInfos))
            {
                RDMOGroupInfo[] groupInfos = DataSource.ProxyGetGroupInfos();
                foreach (RDMOGroupInfo rdmoGroupInfo in groupInfos)
                {
                    if (Array.IndexOf(RdmsParent.LoginInfo.UserInfo.RoleGroupInfos, rdmoGroupInfo.ID) > -1)
                        infos.Add(rdmoGroupInfo);
                }
            }
            
            return infos.ToArray();
        }
    }
}
