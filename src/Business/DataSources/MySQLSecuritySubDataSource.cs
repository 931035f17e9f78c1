/*
 * Keeps the application's user, role and group records for a MySQL data source in step with MySQL
 * server accounts and their privileges. Rows live in the UserInfo, GroupInfo and UserGroupInfo
 * tables, with roles kept in UserInfo as UserType 1 and users as UserType 0. Most write methods
 * open their own connection, begin a transaction, run a fixed sequence of statements through the
 * DataSource helpers and commit; if a step throws, they roll back, log, and return false or a
 * failed result. SaveUserInfo takes the longest path: create the server login if it is missing,
 * insert or update the UserInfo row, apply grants, replace group memberships, then store a salted
 * hash. Two fields cache the current user's administrator flag and UserInfo row, and only the
 * UserInfo cache is cleared, by NotifyCurrentUserInfoChanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Answers security questions and performs user, role and group maintenance for a MySQL
    /// connection data source, writing both application tables and server-level accounts and
    /// grants.
    /// </summary>
    public class MySQLSecuritySubDataSource : DatabaseSecuritySubDataSource
    {
        /// <summary>
        /// Algorithm name given to EncryptionUtils.HashPassword by ChangePassword, ResetPassword
        /// and SavePassword, so every stored hash in this class uses the same type.
        /// </summary>
        public const string DefaultHashPasswordType = "MD5";

        /// <summary>
        /// Nullable so that "not checked yet" is distinct from false. IsMySqlAdministrator fills it
        /// and nothing in this class clears it, so later privilege changes on the server are not
        /// seen by this instance.
        /// </summary>
        private bool? cachedIsSystemAdministrator;

        /// <summary>
        /// First UserInfo row found for the current user. When no row matches it stays null, so
        /// GetUserInfo queries again on each call.
        /// </summary>
        private UserInfo cachedUserInfo;

        public override string CurrentLoggedUserName
        {
            get
            {
                // Reads Parent, while most other members read DataSource.
                var mySqlConnectionDataSource = Parent as MySQLConnectionDataSource;

                // Without a MySQL parent, the process's Windows account name is used.
                if (mySqlConnectionDataSource == null)
                    return Environment.UserName;

                string currentLoggedUserName = mySqlConnectionDataSource.ConnectionUserName;
                // Under integrated security, the Windows user name from SecurityManager replaces
                // the configured connection user name.
                if (mySqlConnectionDataSource.IntegratedSecurity)
                {
                    currentLoggedUserName = SecurityManager.CurrentWindowsUserName;
                }
                return currentLoggedUserName;
            }
        }

        public override bool IsChangePasswordAllowed
        {
            get
            {
                var mySqlConnectionDataSource = DataSource as MySQLConnectionDataSource;

                if (mySqlConnectionDataSource == null)
                    return false;

                // Allowed only when a connection user name is set and it is not root, compared in
                // lower case. For example, both "Root" and "" give false.
                return (
                            !string.IsNullOrEmpty(mySqlConnectionDataSource.ConnectionUserName) &&
                            !(mySqlConnectionDataSource.ConnectionUserName.ToLower() == "root")
                      );
            }
        }

        public override bool IsConnectionUserOverrideSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Server accounts are instead created by AddLogin when SaveUserInfo finds no existing
        /// login.
        /// </summary>
        public override bool IsCreateDatabaseLoginSupported
        {
            get
            {
                return false;
            }
        }

        public override bool IsDatabaseAdministrator
        {
            // Database administrator status is the same as the MySQL Super privilege check.
            get { return IsSystemAdministrator; }
        }

        public override bool IsPersonalConnectionSupported
        {
            get
            {
                return true;
            }
        }

        public override bool IsSupported
        {
            get
            {
                return true;
            }
        }

        public override bool IsSystemAdministrator
        {
            get
            {
                // The first result is cached by IsMySqlAdministrator and reused on later reads,
                // whatever name is passed.
                return IsMySqlAdministrator(CurrentLoggedUserName);
            }
        }

        public override bool IsWindowsAuthenticationSupported
        {
            get
            {
                return true;
            }
        }

        protected string MasterConnectionString
        {
            get
            {
                // Parses the data source connection string with the SQL Server builder class and
                // clears its initial catalog before turning it back into a string.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(DataSource.ConnectionString);
                builder.InitialCatalog = null;
                return builder.ToString();
            }
        }

        public bool AddRoleInfo(RoleInfo roleInfo, IDbTransaction dbTransaction)
        {
            // Values are listed in the same order as the INSERT column list below, because the
            // statement uses positional ? placeholders. UserType 1 marks the row as a role. An
            // administrator role has CanAdd, CanDelete and CanEdit forced true: IsAdministrator
            // true with CanAdd false still stores CanAdd as true.
            var dbParams = new[]
                               {
                                   DataSource.CreateParameter("@ID", roleInfo.ID),
                                   DataSource.CreateParameter("@Name", roleInfo.Name),
                                   DataSource.CreateParameter("@UserType", 1),
                                   DataSource.CreateParameter("@FullName", roleInfo.FullName),
                                   DataSource.CreateParameter("@IsAdministrator", roleInfo.IsAdministrator),
                                   DataSource.CreateParameter("@CanAdd", roleInfo.CanAdd || roleInfo.IsAdministrator),
                                   DataSource.CreateParameter("@CanDelete", roleInfo.CanDelete || roleInfo.IsAdministrator),
                                   DataSource.CreateParameter("@CanEdit", roleInfo.CanEdit || roleInfo.IsAdministrator),
                                   DataSource.CreateParameter("@CustomSecurity", ProtectCustomSecurityXml(roleInfo.ID.ToString(), roleInfo.CustomSecurity)),
                                   DataSource.CreateParameter("@IsOwner", false),
                                   DataSource.CreateParameter("@IsEnabled", true),
                               };

            // Runs inside the caller's transaction and does not commit; SaveRoleInfo commits after
            // the group memberships are also written.
            DataSource.ExecuteNonQuery("INSERT INTO UserInfo " +
                                       "(ID, Name, UserType, FullName, IsAdministrator, CanAdd, CanDelete, CanEdit, CustomSecurity, IsOwner, IsEnabled) " +
                                       "VALUES (?, ?, ?, ?, ?, ?, ?,  ?, ?, ?, ?);", dbTransaction, dbParams);
            return true;
        }

        public override bool ChangePassword(string oldPassword, string newPassword)
        {
            var mySqlConnectionDataSource = DataSource as MySQLConnectionDataSource;

            if (mySqlConnectionDataSource == null)
                return false;

            // Uses a dedicated connection so that the server password change and the UserInfo hash
            // update share one transaction.
            using (IDbConnection dbConnection = mySqlConnectionDataSource.CreateDbConnection())
            {
                dbConnection.Open();

                try
                {
                    IDbTransaction dbTransaction = dbConnection.BeginTransaction();
                    try
                    {
                        var setPasswordParameters = new[] { DataSource.CreateParameter("@Password", newPassword) };
                        // Changes the MySQL server password of the account this connection is
                        // logged in as.
                        mySqlConnectionDataSource.ExecuteNonQuery("SET PASSWORD = PASSWORD(?)", dbTransaction, setPasswordParameters);

                        // A fresh salt is generated for each change, and the hash is stored
                        // against CurrentLoggedUserName so the application-side password matches
                        // the new server password.
                        string passwordSalt = EncryptionUtils.GenerateSalt();
                        string hashedPassword = EncryptionUtils.HashPassword(newPassword, passwordSalt, DefaultHashPasswordType);

                        var passwordParameters = new[]
                                {DataSource.CreateParameter("@Password", hashedPassword),
                                 DataSource.CreateParameter("@PasswordSalt", passwordSalt),
                                 DataSource.CreateParameter("@Name", CurrentLoggedUserName)
                                };

                        mySqlConnectionDataSource.ExecuteNonQuery("UPDATE UserInfo SET Password = @Password, PasswordSalt = @PasswordSalt WHERE Name = @Name", dbTransaction, passwordParameters);
                        
                        dbTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rolls back, logs, then rethrows to the outer catch, which turns any
                        // failure into a false result before any local settings are touched.
                        Rollback(dbTransaction);
                        LogManager.LogDebugError(ex);
                        throw;
                    }
                }
                catch
                {
                    return false;
                }
            }

            // The new password is kept in the data source settings only when the user is not
            // prompted for it on each connection. SaveOptions then persists the options.
            if (!mySqlConnectionDataSource.AlwaysAskForPassword)
            {
                mySqlConnectionDataSource.Password = newPassword;
            }

            OptionManager.SaveOptions(false);

            //Update connected connections.
            mySqlConnectionDataSource.ConnectionPassword = newPassword;

            return true;
        }

        public override bool ChangeSecurityProvider(ISecurityProvider securityProvider, SecurityProviderConfigurationResult configurationResult, Connection[] connections)
        {
            // Reads Parent rather than DataSource; a missing MySQL parent or a null configuration
            // result returns false before anything is opened.
            var mySqlConnectionDataSource = Parent as MySQLConnectionDataSource;

            if (mySqlConnectionDataSource == null || configurationResult == null)
                return false;

            using (IDbConnection dbConnection = mySqlConnectionDataSource.CreateDbConnection())
            {
                if (dbConnection == null)
                    return false;

                dbConnection.Open();
                
                using (IDbTransaction dbTransaction = dbConnection.BeginTransaction())
                {
                    try
                    {
                        // The provider is initialized before SaveConnections, so the connections
                        // are rewritten through the new provider inside the same transaction as
                        // the settings change.
                        securityProvider.Initialize(Parent, configurationResult);
                        mySqlConnectionDataSource.SaveConnections(connections, dbTransaction, securityProvider);
                        // Settings are read within the transaction. When none exist, a new
                        // DataSourceSettings object is created, so the provider name and
                        // configuration are always saved.
                        var dataSourceSettings = mySqlConnectionDataSource.GetDataSourceSettings(dbTransaction);

                        if (dataSourceSettings == null)
                        {
                            dataSourceSettings = new DataSourceSettings();
                        }
                        dataSourceSettings.SecurityProviderName = securityProvider.Name;
                        dataSourceSettings.SecurityProviderSettings = configurationResult.Configuration;
                        mySqlConnectionDataSource.SaveDataSourceSettings(dataSourceSettings, dbTransaction);

                        dbTransaction.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including one from the provider itself, rolls back, shows
                        // the full exception text and returns false.
                        Rollback(dbTransaction);
                        UIManager.ShowErrorMessage(ex.ToString(), false);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds an unsaved UserInfo with a new Guid and writes nothing to the database. A
        /// non-MySQL data source returns null.
        /// </summary>
        public override UserInfo CreateUserInfo(string userName, bool isSysAdmin)
        {
            var mySqlConnectionDataSource = DataSource as MySQLConnectionDataSource;

            if (mySqlConnectionDataSource == null)
                return null;

            // The always-false condition returns no rows but still gives the UserInfo table
            // schema, so NewRow has every column. The row is never added to the table.
            DataTable dt = DataSource.GetData("SELECT * FROM UserInfo WHERE 1 = 2");
            DataRow dataRow = dt.NewRow();

            UserInfo userInfo = new UserInfo(dataRow);
            userInfo.ID = Guid.NewGuid();
            userInfo.Name = userName;

            // A system administrator gets all four permission flags true; anyone else gets all
            // four false.
            if (isSysAdmin)
            {
                userInfo.IsAdministrator = true;
                userInfo.CanAdd = true;
                userInfo.CanDelete = true;
                userInfo.CanEdit = true;
            }
            else
            {
                userInfo.IsAdministrator = false;
                userInfo.CanAdd = false;
                userInfo.CanDelete = false;
                userInfo.CanEdit = false;
            }
            
            return userInfo;
        }

        /// <summary>
        /// Steps run in dependency order inside one transaction: connections stop referring to the
        /// group, memberships are removed, then the group row is deleted. A failure at any step
        /// leaves all three tables unchanged.
        /// </summary>
        public override bool DeleteGroupInfo(Guid groupInfoId)
        {
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();
                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    string sql = "UPDATE Connections SET SecurityGroup = null WHERE SecurityGroup = ?";
                    IDbDataParameter[] dbParams = new[] { DataSource.CreateParameter("@GroupInfoID", groupInfoId) };
                    DataSource.ExecuteNonQuery(sql, dbTransaction, dbParams);

                    sql = "DELETE FROM UserGroupInfo WHERE GroupInfoID = ?";
                    dbParams = new[] { DataSource.CreateParameter("@GroupInfoID", groupInfoId) };
                    DataSource.ExecuteNonQuery(sql, dbTransaction, dbParams);

                    sql = "DELETE FROM GroupInfo WHERE ID = ?";
                    dbParams = new[] { DataSource.CreateParameter("@GroupInfoID", groupInfoId) };
                    DataSource.ExecuteNonQuery(sql, dbTransaction, dbParams);

                    dbTransaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    Rollback(dbTransaction);

                    LogManager.LogError(ex);
                    UIManager.ShowValidationMessage(string.Format(MsgResources.UnableToDeleteTheUserX, ex.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// Removes the role's memberships before its UserInfo row, in one transaction.
        /// </summary>
        public override bool DeleteRoleInfo(Guid roleInfoId)
        {
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();
                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    string sql = "DELETE FROM UserGroupInfo WHERE UserInfoID = ?";
                    IDbDataParameter[] dbParams = new[] { DataSource.CreateParameter("@UserInfoID", roleInfoId) };
                    DataSource.ExecuteNonQuery(sql, dbTransaction, dbParams);

                    sql = "DELETE FROM UserInfo WHERE ID = ?";
                    dbParams = new[] { DataSource.CreateParameter("@ID", roleInfoId) };
                    DataSource.ExecuteNonQuery(sql, dbTransaction, dbParams);

                    dbTransaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    Rollback(dbTransaction);

                    LogManager.LogError(ex);
                    UIManager.ShowValidationMessage(MsgResources.UnableToDeleteTheRoleCrLfCrLf + ex.Message);
                    return false;
                }
            }
        }

        public override bool DeleteUserInfo(UserInfo userInfo)
        {
            bool integratedSecurity = false;
            // The integrated-security flag is read from the user's CustomSecurity XML before any
            // connection is opened. An empty value means a plain MySQL login.
            if (!string.IsNullOrEmpty(userInfo.CustomSecurity))
            {
                var customSecurity = SerializationManager.LoadObjectFromString<CustomSecurity>(userInfo.CustomSecurity, true);
                integratedSecurity = customSecurity.IntegratedSecurity;
            }

            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();
                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    var id = userInfo.ID;
                    string sql = "DELETE FROM UserGroupInfo WHERE UserInfoID = ?";
                    IDbDataParameter[] parameters = new[] { DataSource.CreateParameter("@UserInfoID", id) };
                    DataSource.ExecuteNonQuery(sql, dbTransaction, parameters);

                    // Connection log entries are kept but detached from the user, rather than
                    // deleted.
                    sql = "UPDATE ConnectionLog SET UserInfoID = null WHERE UserInfoID = ?";
                    parameters = new[] { DataSource.CreateParameter("@UserInfoID", id) };
                    DataSource.ExecuteNonQuery(sql, dbTransaction, parameters);

                    sql = "DELETE FROM UserProfile WHERE UserID = ?";
                    // Profile and UserInfo rows are deleted by OriginalID, while memberships and
                    // log entries use ID.
                    var id2 = userInfo.OriginalID;
                    parameters = new[] { DataSource.CreateParameter("@ID", id2) };
                    DataSource.ExecuteNonQuery(sql, dbTransaction, parameters);

                    sql = "DELETE FROM UserInfo WHERE ID = ?";
                    parameters = new[] { DataSource.CreateParameter("@ID", id2) };
                    DataSource.ExecuteNonQuery(sql, dbTransaction, parameters);

                    // The server account is looked up under the original name, so a user whose
                    // name was edited but not saved drops the login stored before the edit.
                    string loginName = userInfo.OriginalName;

                    if (UserExists(loginName, integratedSecurity, dbTransaction))
                    {
                        if (integratedSecurity)
                        {
                            loginName = MySQLConnectionDataSource.GetMySqlUserNameFromDomainName(loginName);
                        }

                        // A failed DROP USER is logged silently and does not prevent the commit,
                        // so the application rows are still removed even if the server account
                        // remains.
                        try
                        {
                            // The account name is embedded in the statement text, so it is escaped
                            // with EscapeSqlLiteral first.
                            sql = string.Format("DROP USER '{0}'", EscapeSqlLiteral(loginName));
                            DataSource.ExecuteNonQuery(sql, dbTransaction);
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogSilentError(ex, true);
                        }
                    }
                    
                    dbTransaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    Rollback(dbTransaction);

                    LogManager.LogError(ex);
                    UIManager.ShowValidationMessage(MsgResources.UnableToDeleteTheUserCrLfCrLf + ex.Message);
                    return false;
                }
            }
        }

        public override UserInfo GetUserInfo()
        {
            var mySqlConnectionDataSource = DataSource as MySQLConnectionDataSource;

            if (mySqlConnectionDataSource == null)
                return null;

            // Queries only when nothing is cached. Both sides are upper-cased, so matching ignores
            // case, and the second parameter is the same name with null turned into an empty
            // string. With several matches, the first returned row is kept.
            if (cachedUserInfo == null)
            {
                var name = CurrentLoggedUserName;
                var aliasName = name.NullToEmpty();
                var dbParams = new[] { DataSource.CreateParameter("@Name", name), DataSource.CreateParameter("@AliasName", aliasName) };
                DataTable dataTable = DataSource.GetData("SELECT * FROM UserInfo WHERE Upper(Name) = Upper(?) or Upper(Name) = Upper(?)", dbParams);

                if (dataTable.Rows.Count > 0)
                {
                    cachedUserInfo = new UserInfo(dataTable.Rows[0]);
                }
            }

            return cachedUserInfo;
        }

        public override int GetUserInfoCount()
        {
            var mySqlConnectionDataSource = DataSource as MySQLConnectionDataSource;

            // -1 signals a non-MySQL data source.
            if (mySqlConnectionDataSource == null)
                return -1;

            // The count has no UserType filter, so role rows are included as well as users.
            int total = mySqlConnectionDataSource.ExecuteScalar("select count(*) FROM UserInfo");
            return total;
        }

        public override DataTable GetUserInfos()
        {
            // IsSupported is always true in this class, so null is not returned here.
            if (!IsSupported)
                return null;

            try
            {
                // The left join against the distinct mysql.user names leaves P.name null for
                // application users without a server account. The filter on UserType 0 keeps roles
                // out.
                return DataSource.GetData(@"
SELECT U.*, P.* 
FROM UserInfo U
LEFT JOIN (select distinct user AS name FROM mysql.user) P ON U.Name=P.name
WHERE U.UserType=0;");
            }
            catch
            {
                // Used when the first query throws for any reason. It returns the same users
                // without reading mysql.user.
                return DataSource.GetData(@"
SELECT U.*, null as Name
FROM UserInfo U
WHERE U.UserType=0;");
            }
        }

        public override void NotifyCurrentUserInfoChanged()
        {
            base.NotifyCurrentUserInfoChanged();
            // Cleared after the base notification, so the next GetUserInfo reloads the row. The
            // cached administrator flag is not reset.
            cachedUserInfo = null;
        }

        /// <summary>
        /// Updates only the application's stored hash for the named user and does not change the
        /// MySQL server password. A name with no row still returns true, because the affected-row
        /// count is ignored.
        /// </summary>
        public override bool ResetPassword(string userName, string newPassword)
        {
            var mySqlConnectionDataSource = DataSource as MySQLConnectionDataSource;

            if (mySqlConnectionDataSource == null)
                return false;

            using (IDbConnection dbConnection = mySqlConnectionDataSource.CreateDbConnection())
            {
                dbConnection.Open();

                IDbTransaction dbTransaction = dbConnection.BeginTransaction();
                try
                {
                    string passwordSalt = EncryptionUtils.GenerateSalt();
                    string hashedPassword = EncryptionUtils.HashPassword(newPassword, passwordSalt, DefaultHashPasswordType);

                    var paramaters2 = new[]
                                {DataSource.CreateParameter("@Password", hashedPassword),
                                 DataSource.CreateParameter("@PasswordSalt", passwordSalt),
                                 DataSource.CreateParameter("@Name", userName)
                                };

                    mySqlConnectionDataSource.ExecuteNonQuery("UPDATE UserInfo SET Password = @Password, PasswordSalt = @PasswordSalt WHERE Name = @Name", dbTransaction, paramaters2);
                    dbTransaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    Rollback(dbTransaction);
                    LogManager.LogDebugError(ex);
                    return false;
                }
            }
        }

        public override SaveDataRowResult SaveGroupInfo(GroupInfo groupInfo)
        {
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();
                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    string groupName = groupInfo.Name;
                    // A row with an original version is looked up by its stored name. For example,
                    // a group renamed from "Ops" to "Support" is searched as "Ops", so it is
                    // updated rather than inserted.
                    if (groupInfo.HasVersion(DataRowVersion.Original))
                    {
                        groupName = groupInfo.OriginalName;
                    }

                    bool groupInfoExists = GroupInfoExists(groupName, dbTransaction);

                    if (groupInfoExists)
                    {
                        //Try to add an already existing group.
                        if (groupInfo.DataRow.RowState == DataRowState.Added)
                        {
                            Rollback(dbTransaction);
                            UIManager.ShowErrorMessage(MsgResources.TheGroupAlreadyExists, false);
                            return SaveDataRowResult.False;
                        }

                        UpdateGroupInfo(groupInfo, dbTransaction);
                    }
                    else
                    {
                        AddGroupInfo(groupInfo, dbTransaction);
                    }

                    dbTransaction.Commit();

                    // The result reports whether the group existed before the save, not whether
                    // any row changed.
                    if (groupInfoExists)
                    {
                        return SaveDataRowResult.Updated;
                    }
                    return SaveDataRowResult.Inserted;
                }
                catch (Exception ex)
                {
                    Rollback(dbTransaction);

                    LogManager.LogError(ex);
                    UIManager.ShowValidationMessage(MsgResources.UnableToSaveTheGroupCrLfCrLf + ex.Message);
                    return SaveDataRowResult.False;
                }
            }
        }

        public override SaveDataRowResult SaveRoleInfo(RoleInfo roleInfo, Guid[] userGroupInfos)
        {
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();
                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    var id = roleInfo.ID;
                    // Existence is checked by ID among role rows only (UserType 1).
                    bool roleInfoExists = RoleInfoExists(id.ToString(), dbTransaction);
                    if (roleInfoExists)
                    {
                        UpdateRoleInfo(roleInfo, dbTransaction);
                    }
                    else
                    {
                        AddRoleInfo(roleInfo, dbTransaction);
                    }

                    // Memberships are replaced in the same transaction, so a failed membership
                    // write also discards the role insert or update.
                    SaveRoleInfoGroups(roleInfo, userGroupInfos, dbTransaction);

                    dbTransaction.Commit();

                    if (roleInfoExists)
                    {
                        return SaveDataRowResult.Updated;
                    }
                    return SaveDataRowResult.Inserted;
                }
                catch (Exception ex)
                {
                    // Error handling is passed to ProcessUnableToSaveUserInfo together with the
                    // open transaction.
                    return ProcessUnableToSaveUserInfo(dbTransaction, ex);
                }
            }
        }

        /// <summary>
        /// Replace semantics: every membership of the role is deleted, then one is added per id in
        /// userGroupInfos. Always returns true; failures surface as exceptions.
        /// </summary>
        public bool SaveRoleInfoGroups(RoleInfo roleInfo, Guid[] userGroupInfos, IDbTransaction dbTransaction)
        {
            var id = roleInfo.ID;
            var dbParams = new[] { DataSource.CreateParameter("@UserInfoID", id) };
            DataSource.ExecuteNonQuery("DELETE FROM UserGroupInfo WHERE UserInfoID = ?", dbTransaction, dbParams);

            AddUserGroupInfos(id, userGroupInfos, dbTransaction);

            return true;
        }

        public override SaveDataRowResult SaveUserInfo(UserInfo userInfo, bool editMode, string password, SecuritySubDataSource.SaveUserInfoCustomData customData, Guid[] userGroupInfos)
        {
            // A null customData stops the save before any connection is opened.
            if (customData == null)
                return SaveDataRowResult.False;

            bool integratedSecurity = false;
            if (!string.IsNullOrEmpty(userInfo.CustomSecurity))
            {
                var customSecurity = SerializationManager.LoadObjectFromString<CustomSecurity>(userInfo.CustomSecurity, true);
                integratedSecurity = customSecurity.IntegratedSecurity;
            }

            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();
                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    string loginName = userInfo.Name;
                    // The server login is created only when none exists, so the password passed to
                    // AddLogin reaches the server only for new logins.
                    bool userExists = UserExists(loginName, integratedSecurity, dbTransaction);
                    if (!userExists)
                    {
                        AddLogin(loginName, password, integratedSecurity, dbTransaction);
                    }

                    bool userInfoExists = UserInfoExists(loginName, dbTransaction);
                    if (userInfoExists)
                    {
                        UpdateUserInfo(userInfo, dbTransaction);
                    }
                    else
                    {
                        AddUserInfo(userInfo, dbTransaction);
                    }

                    // Grants come after the UserInfo write and are skipped inside SetSecurity when
                    // the server account is missing.
                    SetSecurity(userInfo, integratedSecurity, dbTransaction);
                    SaveUserInfoGroups(userInfo, userGroupInfos, dbTransaction);
                    // The salted hash is stored on every save, whether the login was new or
                    // existing.
                    SavePassword(loginName, password, dbTransaction);
                    dbTransaction.Commit();

                    // When a password was given for a login that already existed, the server
                    // password was left unchanged, so the user is told after the commit.
                    if (!string.IsNullOrEmpty(password))
                    {
                        if (userExists)
                        {
                            UIManager.ShowMessage(MsgResources.ThePasswordCantBeSetLoginAlreadyExistsButCreated);
                        }
                    }

                    // The result is based on whether the server login existed, not the UserInfo
                    // row.
                    if (userExists)
                    {
                        return SaveDataRowResult.Updated;
                    }

                    return SaveDataRowResult.Inserted;
                }
                catch (Exception ex)
                {
                    return ProcessUnableToSaveUserInfo(dbTransaction, ex);
                }
            }
        }

        /// <summary>
        /// Same replace semantics as SaveRoleInfoGroups, keyed by the user's ID.
        /// </summary>
        public bool SaveUserInfoGroups(UserInfo userInfo, Guid[] userGroupInfos, IDbTransaction dbTransaction)
        {
            var id = userInfo.ID;
            var dbParams = new[] { DataSource.CreateParameter("@UserInfoID", id) };
            DataSource.ExecuteNonQuery("DELETE FROM UserGroupInfo WHERE UserInfoID = ?", dbTransaction, dbParams);

            AddUserGroupInfos(id, userGroupInfos, dbTransaction);

            return true;
        }

        public override bool ValidateUserName(string userName, bool integratedSecurity, bool isNew)
        {
            if (string.IsNullOrEmpty(userName))
                return false;

            // Empty names are invalid. Integrated-security names and names without a backslash are
            // valid.
            if (integratedSecurity || !userName.Contains("\\"))
                return true;

            // A backslash name without integrated security is refused only for new users. For
            // example, "DOMAIN\name" with integratedSecurity false and isNew true returns false
            // after showing an error; existing users with such names pass.
            if (isNew)
            {
                UIManager.ShowErrorMessage(MsgResources.TheUserNameIsInvalidUseTheWindowsAuthentication, false);
                return false;
            }

            return true;
        }

        protected override bool GroupInfoExists(string groupName, IDbTransaction dbTransaction)
        {
            var dbParams = new[] { DataSource.CreateParameter("@Name", groupName) };
            // Any non-zero count converts to true.
            int count = DataSource.ExecuteScalar("SELECT count(*) FROM GroupInfo WHERE Name = ?", dbTransaction, dbParams);

            return Convert.ToBoolean(count);
        }

        protected override bool UserInfoExists(string userName, IDbTransaction dbTransaction)
        {
            var dbParams = new[] { DataSource.CreateParameter("@LoginName", userName) };
            // Matches by Name with no UserType filter, so a role row with the same name also
            // counts.
            int userCount = DataSource.ExecuteScalar("SELECT count(*) FROM UserInfo WHERE Name = ?;", dbTransaction, dbParams);

            return Convert.ToBoolean(userCount);
        }

        private static string EscapeSqlLiteral(string value)
        {
            if (value == null)
                return null;

            // Backslashes are doubled before quotes are escaped. Doing it the other way round
            // would double the backslashes just added for the quotes. For example, O'Neil becomes
            // O\'Neil and a\b becomes a\\b. Null passes through unchanged.
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        private void AddLogin(string userName, string password, bool integratedSecurity, IDbTransaction dbTransaction)
        {
            string sql;
            if (integratedSecurity)
            {
                // A Windows login gets a MySQL user name derived from the domain name and
                // authenticates through the authentication_windows plugin, with the original
                // Windows name as its authentication string.
                string loginName = MySQLConnectionDataSource.GetMySqlUserNameFromDomainName(userName);
                sql = string.Format("CREATE USER '{0}' IDENTIFIED WITH authentication_windows AS '{1}';", EscapeSqlLiteral(loginName), EscapeSqlLiteral(userName));
            }
            else
            {
                // No host is given, so MySQL creates the account for any host ('%'), which matches
                // the '%' host used by SetSecurity.
                sql = string.Format("CREATE USER '{0}' IDENTIFIED BY '{1}';", EscapeSqlLiteral(userName), EscapeSqlLiteral(password));
            }

            DataSource.ExecuteNonQuery(sql, dbTransaction);
        }

        /// <summary>
        /// Runs a count query and treats any non-zero result as true.
        /// </summary>
        private bool ExecuteBoolean(IDbTransaction dbTransaction, IDbDataParameter[] dbDataParameters, string sql)
        {
            int exec = DataSource.ExecuteScalar(sql, dbTransaction, dbDataParameters);
            return Convert.ToBoolean(exec);
        }

        /// <summary>
        /// Failures are logged at debug level and swallowed, so one failed statement does not abort
        /// the caller's transaction in code.
        /// </summary>
        private void ExecuteWithLog(IDbTransaction dbTransaction, string sql)
        {
            try
            {
                DataSource.ExecuteNonQuery(sql, dbTransaction);
            }
            catch (Exception e)
            {
                LogManager.LogDebugError(e);
            }
        }

        /// <summary>
        /// Runs the grant statement when condition is true, otherwise the revoke statement.
        /// Exceptions are never rethrown.
        /// </summary>
        private void GrantOrRevoke(IDbTransaction dbTransaction, bool condition, string grant, string revoke)
        {
            try
            {
                DataSource.ExecuteNonQuery(condition ? grant : revoke, dbTransaction);
            }
            catch (Exception e)
            {
                // The server's error for revoking privileges that were never granted is expected
                // and is not logged; any other error is logged at debug level.
                if (!e.Message.Contains("There is no such grant defined for user"))
                {
                    LogManager.LogDebugError(e);
                }
            }
        }

        /// <summary>
        /// Checks for the Super privilege on any host entry of the given user name, using its own
        /// connection outside any transaction.
        /// </summary>
        private bool IsMySqlAdministrator(string user)
        {
            if (!cachedIsSystemAdministrator.HasValue)
            {
                try
                {
                    using (IDbConnection dbConnection = DataSource.CreateDbConnection())
                    {
                        dbConnection.Open();
                        var dbParams = new[] { DataSource.CreateParameter("@loginname", user) };
                        int adminCount = DataSource.ExecuteScalar("select count(*) from mysql.user where Super_priv = 'Y' and user = ?", dbConnection, dbParams);

                        cachedIsSystemAdministrator = adminCount > 0;
                    }
                }
                catch (Exception ex)
                {
                    // Only an error whose message mentions table 'user' is cached as "not an
                    // administrator". Other errors are rethrown and leave the cache empty, so the
                    // next call retries.
                    if (!ex.Message.Contains("for table 'user'"))
                        throw;

                    cachedIsSystemAdministrator = false;
                }
            }

            return cachedIsSystemAdministrator.GetValueOrDefault();
        }

        private bool RoleInfoExists(string roleId, IDbTransaction dbTransaction)
        {
            var dbParams = new[] { DataSource.CreateParameter("@id", roleId) };
            // Role rows are identified by ID together with UserType 1.
            return ExecuteBoolean(dbTransaction, dbParams, "SELECT count(*) FROM UserInfo WHERE ID = ? AND UserType = 1;");
        }

        private void SavePassword(string userName, string password, IDbTransaction dbTransaction)
        {
            // A new salt on every call means the stored hash differs between saves even when the
            // password is the same.
            string passwordSalt = EncryptionUtils.GenerateSalt();
            password = EncryptionUtils.HashPassword(password, passwordSalt, DefaultHashPasswordType);

            var dbParams = new[] { DataSource.CreateParameter("@Password", password),
                                   DataSource.CreateParameter("@PasswordSalt", passwordSalt),
                                   DataSource.CreateParameter("@Name", userName)};

            DataSource.ExecuteNonQuery("UPDATE UserInfo SET Password = @Password, PasswordSalt = @PasswordSalt WHERE Name = @Name", dbTransaction, dbParams);
        }

        private void SetSecurity(UserInfo userInfo, bool integratedSecurity, IDbTransaction dbTransaction)
        {
            string name = userInfo.Name;
            // Grants only apply to an existing server account, so SetSecurity returns early when
            // none is found.
            bool userExists = UserExists(name, integratedSecurity, dbTransaction);

            if (!userExists)
                return;

            // The cast throws for a non-MySQL data source; SaveUserInfo's catch handles that
            // error.
            string database = ((MySQLConnectionDataSource)DataSource).Database;

            if (integratedSecurity)
            {
                name = MySQLConnectionDataSource.GetMySqlUserNameFromDomainName(name);
            }

            name = EscapeSqlLiteral(name);
                
            // Administrators get all privileges on every database with grant option; everyone else
            // has all global privileges revoked first.
            GrantOrRevoke(dbTransaction, userInfo.IsAdministrator, string.Format("GRANT ALL ON *.* TO '{0}'@'%' WITH GRANT OPTION;", name), string.Format("REVOKE ALL ON *.* FROM '{0}'@'%';", name));

            //If user
            if (!userInfo.IsAdministrator)
            {
                // Non-administrators then receive data-change and EXECUTE rights on the configured
                // database only. For example, a user on database "rdm" gets SELECT, INSERT,
                // DELETE, UPDATE and EXECUTE on `rdm`.*.
                ExecuteWithLog(dbTransaction, string.Format("GRANT SELECT, INSERT, DELETE, UPDATE ON `{0}`.* TO '{1}'@'%';", database, name));
                ExecuteWithLog(dbTransaction, string.Format("GRANT EXECUTE ON `{0}`.* TO '{1}'@'%';", database, name));
            }

            // Privilege tables are reloaded last; a failure here is only logged.
            ExecuteWithLog(dbTransaction, "flush privileges");
        }

        private void UpdateRoleInfo(RoleInfo roleInfo, IDbTransaction dbTransaction)
        {
            // As in AddRoleInfo, administrator roles have the three permission flags forced true.
            // ID comes last to match the WHERE placeholder. UserType and IsOwner are left
            // unchanged.
            var dbParams = new[]
                               {
                                   DataSource.CreateParameter("@Name", roleInfo.Name),
                                   DataSource.CreateParameter("@FullName", roleInfo.FullName),
                                   DataSource.CreateParameter("@IsAdministrator", roleInfo.IsAdministrator),
                                   DataSource.CreateParameter("@CanAdd", roleInfo.CanAdd || roleInfo.IsAdministrator),
                                   DataSource.CreateParameter("@CanDelete", roleInfo.CanDelete || roleInfo.IsAdministrator),
                                   DataSource.CreateParameter("@CanEdit", roleInfo.CanEdit || roleInfo.IsAdministrator),
                                   DataSource.CreateParameter("@CustomSecurity", ProtectCustomSecurityXml(roleInfo.ID.ToString(), roleInfo.CustomSecurity)),
                                   DataSource.CreateParameter("@IsEnabled", true),
                                   DataSource.CreateParameter("@ID", roleInfo.ID)
                               };

            DataSource.ExecuteNonQuery("UPDATE UserInfo SET Name = ?, FullName = ?, IsAdministrator = ?, CanAdd = ?, CanDelete = ?, CanEdit = ?, CustomSecurity = ?, IsEnabled = ? WHERE ID = ?", dbTransaction, dbParams);
        }

        /// <summary>
        /// Integrated names are mapped to their MySQL user name before the lookup, which matches
        /// the user on any host entry in mysql.user.
        /// </summary>
        private bool UserExists(string userName, bool integratedSecurity, IDbTransaction dbTransaction)
        {
            if (integratedSecurity)
                userName = MySQLConnectionDataSource.GetMySqlUserNameFromDomainName(userName);
            
            var dbParams = new[] { DataSource.CreateParameter("@LoginName", userName) };
            return ExecuteBoolean(dbTransaction, dbParams, "SELECT count(*) FROM mysql.user WHERE User = ?");
        }
    }
}
