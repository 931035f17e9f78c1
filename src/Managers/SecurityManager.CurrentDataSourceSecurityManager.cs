/*
 * Adapts the static SecurityManager to the ISecurityManager interface, so code that expects an
 * instance can work with the current data source's security features. Every property and method
 * forwards straight to the matching SecurityManager member with the same arguments and returns its
 * result unchanged. The class keeps no state, so each property read queries SecurityManager again
 * and reflects its value at that moment.
 */
using System;
using System.Data;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Stateless, so any number of instances behave the same and can be created freely.
    /// </summary>
    public class CurrentDataSourceSecurityManager : ISecurityManager
    {
        public bool IsCreateDatabaseLoginSupported
        {
            // Read on each access rather than cached, so a change in the current data source shows
            // up on the next read.
            get { return SecurityManager.IsCreateDatabaseLoginSupported; }
        }

        public bool IsResetPasswordAllowed
        {
            get { return SecurityManager.IsResetPasswordAllowed; }
        }

        public bool IsCustomRoleSupported
        {
            get { return SecurityManager.IsCustomRoleSupported; }
        }

        public bool IsRoleSupported
        {
            get { return SecurityManager.IsRoleSupported; }
        }

        public bool IsCreateUserWithPasswordSupported
        {
            get { return SecurityManager.IsCreateUserWithPasswordSupported; }
        }

        public bool IsDataSourceExpired
        {
            // Forwarded live like the other flags; no expiry check happens in this class.
            get { return SecurityManager.IsDataSourceExpired; }
        }

        public bool IsDisableUserSupported
        {
            get { return SecurityManager.IsDisableUserSupported; }
        }

        public bool IsWindowsAuthenticationSupported
        {
            get { return SecurityManager.IsWindowsAuthenticationSupported; }
        }

        public bool IsMaximumUserReached
        {
            get { return SecurityManager.IsMaximumUserReached; }
        }

        /// <summary>
        /// Returns the form built by SecurityManager without showing it or changing the arguments.
        /// </summary>
        public FrmUserInfo CreateUserInfoForm(UserInfo userInfo, bool isNew, Guid[] userGroupInfos)
        {
            return SecurityManager.CreateUserInfoForm(userInfo, isNew, userGroupInfos);
        }

        public bool DeleteGroupInfo(Guid groupInfoID)
        {
            return SecurityManager.DeleteGroupInfo(groupInfoID);
        }

        public bool DeleteRoleInfo(Guid roleInfoID)
        {
            return SecurityManager.DeleteRoleInfo(roleInfoID);
        }

        public bool DeleteUserInfo(UserInfo userInfo)
        {
            return SecurityManager.DeleteUserInfo(userInfo);
        }

        public DataTable GetAllRoleInfos()
        {
            return SecurityManager.GetAllRoleInfos();
        }

        public DataTable GetAllGroupInfos()
        {
            return SecurityManager.GetAllGroupInfos();
        }

        public Guid[] GetUserGroupInfos(Guid userInfoID)
        {
            return SecurityManager.GetUserGroupInfos(userInfoID);
        }

        /// <summary>
        /// The useCache flag is passed through untouched; any caching happens inside
        /// SecurityManager.
        /// </summary>
        public DataTable GetAllUserInfos(bool useCache)
        {
            return SecurityManager.GetAllUserInfos(useCache);
        }

        public bool ResetPassword(string userName, string newPassword)
        {
            return SecurityManager.ResetPassword(userName, newPassword);
        }

        public SaveDataRowResult SaveRoleInfo(RoleInfo roleInfo, Guid[] userGroupInfos)
        {
            return SecurityManager.SaveRoleInfo(roleInfo, userGroupInfos);
        }

        public SaveDataRowResult SaveGroupInfo(GroupInfo groupInfo)
        {
            return SecurityManager.SaveGroupInfo(groupInfo);
        }

        /// <summary>
        /// All five arguments, including the custom data and group IDs, go through unchanged, and
        /// the SaveDataRowResult is handed back as is.
        /// </summary>
        public SaveDataRowResult SaveUserInfo(UserInfo userInfo, bool editMode, string password, SecuritySubDataSource.SaveUserInfoCustomData customData, Guid[] userGroupInfos)
        {
            return SecurityManager.SaveUserInfo(userInfo, editMode, password, customData, userGroupInfos);
        }

        /// <summary>
        /// Validation rules live in SecurityManager; this wrapper adds none of its own.
        /// </summary>
        public bool ValidateUserName(string userName, bool isWindowsAuthentication, bool isNew)
        {
            return SecurityManager.ValidateUserName(userName, isWindowsAuthentication, isNew);
        }
    }
}
