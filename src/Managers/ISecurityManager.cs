using System;
using System.Data;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The users, roles and security groups of a data source, as the security screens manage
    /// them (for the current data source or a server being administered).
    /// </summary>
    public interface ISecurityManager
    {
        bool IsCreateDatabaseLoginSupported { get; }

        bool IsCreateUserWithPasswordSupported { get; }

        bool IsCustomRoleSupported { get; }

        bool IsDataSourceExpired { get; }

        bool IsDisableUserSupported { get; }

        bool IsMaximumUserReached { get; }

        bool IsResetPasswordAllowed { get; }

        bool IsRoleSupported { get; }

        bool IsWindowsAuthenticationSupported { get; }

        FrmUserInfo CreateUserInfoForm(UserInfo userInfo, bool isNew, Guid[] userGroupInfos);

        bool DeleteGroupInfo(Guid groupInfoID);

        bool DeleteRoleInfo(Guid roleInfoID);

        bool DeleteUserInfo(UserInfo userInfo);

        DataTable GetAllGroupInfos();

        DataTable GetAllRoleInfos();

        DataTable GetAllUserInfos(bool useCache);

        Guid[] GetUserGroupInfos(Guid userInfoID);

        bool ResetPassword(string userName, string newPassword);

        SaveDataRowResult SaveGroupInfo(GroupInfo groupInfo);

        SaveDataRowResult SaveRoleInfo(RoleInfo roleInfo, Guid[] userGroupInfos);

        SaveDataRowResult SaveUserInfo(UserInfo userInfo, bool editMode, string password, SecuritySubDataSource.SaveUserInfoCustomData customData, Guid[] userGroupInfos);

        bool ValidateUserName(string userName, bool isWindowsAuthentication, bool isNew);
    }
}
