/*
 * Implements the security and log manager interfaces for a local server instance by forwarding
 * each call to a SQL Server data source. The constructor forces that data source's connection
 * string to the instance's, so every query and save goes to the instance's database. Capability
 * flags are either fixed or read live from the instance's authentication settings. The user-limit
 * check queries the current user count each time it is read.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using System;
using System.Data;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class RDMSLocalManager : ISecurityManager, ILogMessageManager
    {
        /// <summary>
        /// Supplies the capability flags and user limit, which are read on each property access,
        /// and the connection string, which is read only once in the constructor.
        /// </summary>
        private readonly Daldevel.RemoteDesktopManager.Business.RDMSServerInstanceBase instance;
        private readonly Daldevel.RemoteDesktopManager.Business.DataSources.SQLServerConnectionDataSource dataSource = new Business.DataSources.SQLServerConnectionDataSource();

        public RDMSLocalManager(Daldevel.RemoteDesktopManager.Business.RDMSServerInstanceBase instance)
        {
            this.instance = instance;
            // Set once here; a later change to instance.ConnectionString does not reach the data
            // source.
            this.dataSource.ForceConnectionString = instance.ConnectionString;
        }

        public bool IsCreateDatabaseLoginSupported
        {
            // Fixed at false, which matches CreateUserInfoForm turning off SQL Server login
            // creation.
            get { return false; }
        }

        public bool IsCreateUserWithPasswordSupported
        {
            // Setting and resetting passwords both depend on membership authentication;
            // IsResetPasswordAllowed reads the same flag.
            get { return this.instance.AuthenticationWithMembership; }
        }

        public bool IsCustomRoleSupported
        {
            get { return false; }
        }

        public bool IsDataSourceExpired
        {
            get { return false; }
        }

        public bool IsDisableUserSupported
        {
            get { return true; }
        }

        /// <summary>
        /// A negative MaxUserCount means no limit. Otherwise the user count is fetched from the
        /// database on every read: with MaxUserCount 10, ten existing users give true and nine give
        /// false.
        /// </summary>
        public bool IsMaximumUserReached
        {
            get
            {
                if (this.instance.MaxUserCount < 0)
                {
                    return false;
                }

                return this.GetUserCount() >= this.instance.MaxUserCount;
            }
        }

        public bool IsResetPasswordAllowed
        {
            get { return this.instance.AuthenticationWithMembership; }
        }

        public bool IsRoleSupported
        {
            get 
            {
                // Roles and Windows authentication both depend on the instance's domain
                // authentication flag.
                return this.instance.AuthenticationWithDomain; 
            }
        }

        public bool IsWindowsAuthenticationSupported
        {
            get { return this.instance.AuthenticationWithDomain; }
        }

        public FrmUserInfo CreateUserInfoForm(Daldevel.RemoteDesktopManager.Business.UserInfo userInfo, bool isNew, Guid[] userGroupInfos)
        {
            // The form is told not to create a SQL Server login, in line with
            // IsCreateDatabaseLoginSupported.
            return new FrmUserInfo(userInfo, isNew, userGroupInfos) { CreateSQLServerLogin = false }; 
        }

        public bool DeleteGroupInfo(Guid groupInfoID)
        {
            return this.dataSource.Security.DeleteGroupInfo(groupInfoID);
        }

        public bool DeleteRoleInfo(Guid roleInfoID)
        {
            return this.dataSource.Security.DeleteRoleInfo(roleInfoID);
        }

        public bool DeleteUserInfo(Daldevel.RemoteDesktopManager.Business.UserInfo userInfo)
        {
            return this.dataSource.Security.DeleteUserInfo(userInfo);
        }

        public System.Data.DataTable GetAllGroupInfos()
        {
            return this.dataSource.Security.GetGroupInfos();
        }

        public System.Data.DataTable GetAllRoleInfos()
        {
            return this.dataSource.Security.GetRoleInfos();
        }

        public System.Data.DataTable GetAllUserInfos(bool useCache)
        {
            return this.dataSource.Security.GetUserInfos();       
        }

        public System.Data.DataTable GetServerLogs(LogMessageCategory? category, LogMessageType? messageType, DateTime? fromDate, DateTime? toDate, string userName, string text)
        {
            return this.dataSource.Log.GetServerLogs(category, messageType, fromDate, toDate, userName, text);        
        }

        public Guid[] GetUserGroupInfos(Guid userInfoID)
        {
            return this.dataSource.Security.GetUserGroupInfos(userInfoID);
        }

        public bool ResetPassword(string userName, string newPassword)
        {
            return this.dataSource.Security.ResetPassword(userName, newPassword);        
        }

        public SaveDataRowResult SaveGroupInfo(Daldevel.RemoteDesktopManager.Business.GroupInfo groupInfo)
        {
            return this.dataSource.Security.SaveGroupInfo(groupInfo);
        }

        public SaveDataRowResult SaveRoleInfo(Daldevel.RemoteDesktopManager.Business.RoleInfo roleInfo, Guid[] userGroupInfos)
        {
            return this.dataSource.Security.SaveRoleInfo(roleInfo, userGroupInfos);        
        }

        public SaveDataRowResult SaveUserInfo(Daldevel.RemoteDesktopManager.Business.UserInfo userInfo, bool editMode, string password, SecuritySubDataSource.SaveUserInfoCustomData customData, Guid[] userGroupInfos)
        {
            return this.dataSource.Security.SaveUserInfo(userInfo, editMode, password, customData, userGroupInfos);        
        }

        public bool ValidateUserName(string userName, bool isWindowsAuthentication, bool isNew)
        {
            // Uses the static validator and does not go through this instance's data source
            // connection.
            return RDMSSecuritySubDataSource.Validate(userName, isWindowsAuthentication, isNew);
        }

        private int GetUserCount()
        {
            return this.dataSource.Security.GetUserInfoCount();
        }
    }
}
