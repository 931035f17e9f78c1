/*
 * Defines the security operations a data source can offer, with defaults for a source that offers
 * none. Most capability flags default to false. The administrator, Windows-authentication and
 * password-creation flags default to true. IsUserSupported and IsSecurityGroupSupported follow
 * IsSupported unless overridden. Operations return false, null or SaveDataRowResult.False,
 * validation methods return true, and subclasses override what their storage supports.
 */
using System;
using System.Data;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class SecuritySubDataSource : SubDataSource
    {
        /// <summary>
        /// Defaults to the Windows user name; DatabaseSecuritySubDataSource uses it as the name of
        /// the internal user it creates.
        /// </summary>
        public virtual string CurrentLoggedUserName
        {
            get { return SecurityManager.CurrentWindowsUserName; }
        }

        public virtual bool IsAdministratorChangePasswordAllowed
        {
            get { return false; }
        }

        public virtual bool IsChangePasswordAllowed
        {
            get { return false; }
        }

        public virtual bool IsConnectionUserOverrideSupported
        {
            get { return false; }
        }

        public virtual bool IsContentEncryptionSupported
        {
            get { return false; }
        }

        public virtual bool IsCreateDatabaseLoginSupported
        {
            get { return false; }
        }

        public virtual bool IsCreateUserWithPasswordSupported
        {
            get { return true; }
        }

        public virtual bool IsCustomRoleSupported
        {
		    get { return false;  }
        }

        /// <summary>
        /// Defaults to true; DatabaseSecuritySubDataSource ORs it with IsSystemAdministrator to
        /// decide whether a new internal user is an administrator.
        /// </summary>
        public virtual bool IsDatabaseAdministrator
        {
            get { return true; }
        }

        public virtual bool IsDisableUserSupported
        {
            get { return false; }
        }

        public virtual bool IsMaximumUserReached
        {
            get { return false; }
        }

        public virtual bool IsOfflinePasswordValidationSupported
        {
            get { return false;  }
        }

        public virtual bool IsPersonalConnectionSupported
        {
            get { return false; }
        }

        public virtual bool IsRoleSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Follows IsSupported, so overriding IsSupported alone switches groups on or off.
        /// </summary>
        public virtual bool IsSecurityGroupSupported
        {
            get { return IsSupported; }
        }

        public virtual bool IsSupported
        {
            get { return false; }
        }

        public virtual bool IsSystemAdministrator
        {
            get { return true; }
        }

        public virtual bool IsUserSupported
        {
            get { return IsSupported; }
        }

        public virtual bool IsWindowsAuthenticationSupported
        {
            get { return true; }
        }

        public virtual bool ChangePassword(string oldPassword, string newPassword)
        {
            return false;
        }

        public virtual bool ChangeSecurityProvider(ISecurityProvider securityProvider, SecurityProviderConfigurationResult configurationResult, Connection[] connections)
        {
            return false;
        }

        /// <summary>
        /// Creates nothing and returns false.
        /// </summary>
        public virtual bool CreateInternalUserInfo()
        {
            return false;
        }

        /// <summary>
        /// Returns null; a subclass whose CreateInternalUserInfo adds this user needs to override
        /// it.
        /// </summary>
        public virtual UserInfo CreateUserInfo(string name, bool isSysAdmin)
        {
            return null;
        }

        /// <summary>
        /// Builds the standard user editor form; overridable.
        /// </summary>
        public virtual FrmUserInfo CreateUserInfoForm(UserInfo userInfo, bool isNew, Guid[] userGroupInfos)
        {
            return new FrmUserInfo(userInfo, isNew, userGroupInfos);
        }

        public virtual bool DeleteGroupInfo(Guid groupInfoId)
        {
            return false;
        }

        public virtual bool DeleteRoleInfo(Guid groupInfoId)
        {
            return false;
        }

        public virtual bool DeleteUserInfo(UserInfo userInfo)
        {
            return false;
        }

        public virtual DataTable GetAllUserGroupInfos()
        {
            return null;
        }

        public virtual DataTable GetGroupInfos()
        {
            return null;
        }

        public virtual DataTable GetGroupInfos(Guid userInfoId)
        {
            return null;
        }

        public virtual string GetPersonalConnectionCacheID()
        {
            return null;
        }

        public virtual string GetPersonalConnections()
        {
            return null;
        }

        public virtual DataTable GetRoleGroupInfos(Guid userInfoId)
        {
            return null;
        }

        public virtual DataTable GetRoleInfos()
        {
            return null;
        }

        public virtual Guid[] GetUserGroupInfos(Guid userInfoID)
        {
            return null;
        }

        public virtual Guid[] GetUserGroupInfos()
        {
            return null;
        }

        public virtual UserInfo GetUserInfo()
        {
            return null;
        }

        /// <summary>
        /// Counts the rows from GetUserInfos; a null table gives 0, and a table of 3 rows gives 3.
        /// </summary>
        public virtual int GetUserInfoCount()
        {
			DataTable dt = GetUserInfos();
			
			if (dt == null)
			    return 0;

			return dt.Rows.Count;
        }

        public virtual DataTable GetUserInfos()
        {
            return null;
        }

        public virtual bool ResetPassword(string userName, string newPassword)
        {
            return false;
        }

        public virtual SaveDataRowResult SaveGroupInfo(GroupInfo groupInfo)
        {
            return SaveDataRowResult.False;
        }

        public virtual bool SavePersonalConnections(string content)
        {
            return false;
        }

        public virtual SaveDataRowResult SaveRoleInfo(RoleInfo roleInfo, Guid[] userGroupInfos)
        {
            return SaveDataRowResult.False;
        }

        public virtual SaveDataRowResult SaveUserInfo(UserInfo userInfo, bool editMode, string password, SaveUserInfoCustomData saveUserInfoCustomData, Guid[] userGroupInfos)
        {
            return SaveDataRowResult.False;
        }
		
		/// <summary>
		/// Does nothing by default.
		/// </summary>
		public virtual void SaveUserSettings()
		{
		}

        /// <summary>
        /// Accepts any offline password by default.
        /// </summary>
        public virtual bool ValidateOfflinePassword(SecurityInfo securityInfo)
        {
		    return true;	
        }
        
        /// <summary>
        /// Accepts every user name by default.
        /// </summary>
        public virtual bool ValidateUserName(string userName, bool integratedSecurity, bool isNew)
        {
            return true;
        }

        /// <summary>
        /// Empty base type for extra options passed to SaveUserInfo.
        /// </summary>
        public class SaveUserInfoCustomData
        {
        }

        /// <summary>
        /// Adds login options for SaveUserInfo; the parameterless constructor leaves both false.
        /// </summary>
        public class SaveUserInfoAdvancedCustomData : SaveUserInfoCustomData
        {
            public SaveUserInfoAdvancedCustomData()
            {
            }

            public SaveUserInfoAdvancedCustomData(bool createLogin, bool integratedSecurity)
            {
                CreateLogin = createLogin;
                IntegratedSecurity = integratedSecurity;
            }

            public bool CreateLogin { get; set; }

            public bool IntegratedSecurity { get; set; }
        }
    }
}
