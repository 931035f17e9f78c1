/*
 * Manages SQL Server security for a database data source. It works out who the current login is
 * and checks membership in db_owner and sysadmin, caching both results. It also maintains the
 * UserInfo, GroupInfo and UserGroupInfo rows together with the matching server logins, database
 * users and table permissions. Most write methods open their own connection and transaction, run
 * several statements, and commit; on failure they roll back, log, show a message and return false
 * or SaveDataRowResult.False. SaveUserInfo chooses between a single-transaction path and a SQL
 * Azure path that does its login work on master. cachedUserInfo persists until
 * NotifyCurrentUserInfoChanged clears it.
 */
#region Imports

using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using System.Security.Principal;
using Daldevel.RemoteDesktopManager.Managers;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

#endregion

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Reads the SQL Server connection by casting either Parent or DataSource to
    /// SQLServerConnectionDataSource. When that cast fails, members that need SQL Server details
    /// return false, null or -1 rather than throwing.
    /// </summary>
    public class SQLServerSecuritySubDataSource : DatabaseSecuritySubDataSource
    {
        /// <summary>
        /// Algorithm name passed to EncryptionUtils.HashPassword by ChangePassword, ResetPassword
        /// and SavePassword. Each of these writes the resulting hash to UserInfo.Password together
        /// with a freshly generated salt.
        /// </summary>
        public const string DefaultHashPasswordType = "MD5";
        
        /// <summary>
        /// Null means the role query has not succeeded yet. It is set only after a successful
        /// query, so a failed query is tried again on the next read.
        /// </summary>
        private bool? cachedIsDatabaseAdministrator;
        /// <summary>
        /// Same caching rule as cachedIsDatabaseAdministrator, but for the sysadmin server role.
        /// </summary>
        private bool? cachedIsSystemAdministrator;
        /// <summary>
        /// Row for the current user, loaded by GetUserInfo. It stays null while no row matches, so
        /// the lookup runs again on each call until a row is found.
        /// </summary>
        private UserInfo cachedUserInfo;

        /// <summary>
        /// Cache for CurrentLoggedUserName. Only a null or empty value causes the name to be
        /// resolved again.
        /// </summary>
        private string currentLoggedUserName;

        /// <summary>
        /// Resolves the name in this order: the cached value; Environment.UserName when Parent is
        /// not a SQL Server source; with integrated security, the Windows user name, or
        /// SUSER_NAME() from the server with the Windows name as fallback; otherwise the connection
        /// user name. Example: with SQL authentication and ConnectionUserName "bob", the result is
        /// "bob" and it is cached.
        /// </summary>
        public override string CurrentLoggedUserName
        {
            get
            {
                if (!string.IsNullOrEmpty(currentLoggedUserName))
                    return currentLoggedUserName;

                SQLServerConnectionDataSource database = Parent as SQLServerConnectionDataSource;

                if (database == null)
                    return Environment.UserName;

                if (database.IntegratedSecurity)
                {
                    // While offline the server cannot be asked, so the Windows name is returned
                    // without being stored. A later read made while online still queries the
                    // server.
                    if (OfflineManager.IsOffline)
                        return (SecurityManager.CurrentWindowsUserName);

                    // GetIntegratedUser returns null on any error, which leads to the Windows-name
                    // fallback on the next line.
                    currentLoggedUserName = GetIntegratedUser();
                    if (string.IsNullOrEmpty(currentLoggedUserName))
                        currentLoggedUserName = SecurityManager.CurrentWindowsUserName;
                }
                else
                {
                    // If ConnectionUserName is null or empty, nothing useful is cached and the
                    // next read resolves the name again.
                    currentLoggedUserName = database.ConnectionUserName;
                }

                return currentLoggedUserName;
            }
        }
        /// <summary>
        /// Password change is offered only for a named SQL login. The result is false when
        /// DataSource is not a SQL Server source, when ConnectionUserName is empty, or when the
        /// name is exactly "sa".
        /// </summary>
        public override bool IsChangePasswordAllowed
        {
            get
            {
                SQLServerConnectionDataSource database = DataSource as SQLServerConnectionDataSource;
                if (database == null)
                    return false;
                
                return !string.IsNullOrEmpty(database.ConnectionUserName) && (database.ConnectionUserName != "sa");
            }
        }

        /// <summary>
        /// Capability flags whose getters return fixed values regardless of the connection.
        /// </summary>
        public override bool IsConnectionUserOverrideSupported
        {
            get { return true; }
        }

        public override bool IsCreateDatabaseLoginSupported
        {
            get { return true; }
        }

        public override bool IsCustomRoleSupported
        {
            get { return true; }
        }

        /// <summary>
        /// Runs is_rolemember('db_owner') on a new connection and treats any positive result as
        /// true. Example: a result of 1 caches true and a result of 0 caches false. Any exception
        /// is logged silently and false is returned without caching, so the next read queries
        /// again.
        /// </summary>
        public override bool IsDatabaseAdministrator
        {
            get
            {
                if (!cachedIsDatabaseAdministrator.HasValue)
                {
                    try
                    {
                        using (IDbConnection dbConnection = DataSource.CreateDbConnection())
                        {
                            dbConnection.Open();
                            int count = DataSource.ExecuteScalar("SELECT is_rolemember('db_owner');", dbConnection);
                            cachedIsDatabaseAdministrator = (count > 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogSilentError(ex);
                        return false;
                    }
                }
                return cachedIsDatabaseAdministrator.GetValueOrDefault();
            }
        }

        public override bool IsPersonalConnectionSupported
        {
            get { return true; }
        }

        public override bool IsRoleSupported
        {
            get { return true; }
        }

        public override bool IsSupported
        {
            get { return true; }
        }

        /// <summary>
        /// Same pattern as IsDatabaseAdministrator, but it checks the server-level sysadmin role
        /// with IS_SRVROLEMEMBER.
        /// </summary>
        public override bool IsSystemAdministrator
        {
            get
            {
                if (!cachedIsSystemAdministrator.HasValue)
                {
                    try
                    {
                        using (IDbConnection dbConnection = DataSource.CreateDbConnection())
                        {
                            dbConnection.Open();
                            int count = DataSource.ExecuteScalar("SELECT IS_SRVROLEMEMBER('sysadmin');", dbConnection);
                            cachedIsSystemAdministrator = (count > 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogSilentError(ex);
                        return false;
                    }
                }
                return cachedIsSystemAdministrator.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Windows authentication is reported as unsupported on SQL Azure. It is also reported as
        /// unsupported when Parent is not a SQL Server source.
        /// </summary>
        public override bool IsWindowsAuthenticationSupported
        {
            get
            {
                SQLServerConnectionDataSource database = Parent as SQLServerConnectionDataSource;
                if (database == null)
                    return false;

                return !database.SqlAzure;
            }
        }

        /// <summary>
        /// Selects the SQL Azure behaviour in three places: the SaveUserInfo dispatch, the catalog
        /// query in LoginExists, and the alias trimming in GetUserInfo.
        /// </summary>
        protected bool IsSqlAzure
        {
            get
            {
                SQLServerConnectionDataSource dataSource = DataSource as SQLServerConnectionDataSource;
                return dataSource != null && dataSource.SqlAzure;
            }
        }

        /// <summary>
        /// Returns the current connection string with Initial Catalog replaced by master, leaving
        /// all other keys unchanged. Example: "...;Initial Catalog=Data;..." becomes the same
        /// string with Initial Catalog=master. The SQL Azure save path uses it to check for and
        /// create logins.
        /// </summary>
        protected string MasterConnectionString
        {
            get
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(DataSource.ConnectionString);
                builder.InitialCatalog = "master";
                return builder.ToString();
            }
        }

        /// <summary>
        /// Inserts a role as a UserInfo row with UserType.Role. IsAdministrator forces CanAdd,
        /// CanDelete and CanEdit to true; for example, IsAdministrator true with CanAdd false
        /// stores CanAdd as true. CustomSecurity is protected with the role ID as its key. The
        /// method runs inside the caller's transaction, always returns true, and lets errors
        /// propagate.
        /// </summary>
        public bool AddRoleInfo(RoleInfo roleInfo, IDbTransaction dbTransaction)
        {
            IDbDataParameter[] parameters = new[]
                                                {
                                                    DataSource.CreateParameter("@ID", roleInfo.ID),
                                                    DataSource.CreateParameter("@Name", roleInfo.Name),
                                                    DataSource.CreateParameter("@UserType", (int)UserType.Role),
                                                    DataSource.CreateParameter("@FullName", roleInfo.FullName),
                                                    DataSource.CreateParameter("@IsAdministrator", roleInfo.IsAdministrator),
                                                    DataSource.CreateParameter("@CanAdd", (roleInfo.CanAdd || roleInfo.IsAdministrator)),
                                                    DataSource.CreateParameter("@CanDelete", (roleInfo.CanDelete || roleInfo.IsAdministrator)),
                                                    DataSource.CreateParameter("@CanEdit", (roleInfo.CanEdit || roleInfo.IsAdministrator)),
                                                    DataSource.CreateParameter("@CustomSecurity", DatabaseSecuritySubDataSource.ProtectCustomSecurityXml(roleInfo.ID.ToString(), roleInfo.CustomSecurity)),
                                                    DataSource.CreateParameter("@IsOwner", false), 
                                                    DataSource.CreateParameter("@IsEnabled", true)
                                                };
            
            // The eleven values are listed in the same order as the columns and the ? placeholders
            // in the statement.
            DataSource.ExecuteNonQuery("INSERT INTO UserInfo (ID, Name, UserType, FullName, IsAdministrator, CanAdd, CanDelete, CanEdit, CustomSecurity, IsOwner, IsEnabled) VALUES (?, ?, ?, ?, ?, ?, ?,  ?, ?, ?, ?);",
                                       dbTransaction, parameters);
            return true;
        }

        /// <summary>
        /// Runs ALTER LOGIN with OLD_PASSWORD and updates the UserInfo hash in one transaction,
        /// returning false on any failure. After a successful commit it stores the new password in
        /// the data source, saves the options, and refreshes ConnectionPassword.
        /// </summary>
        public override bool ChangePassword(string oldPassword, string newPassword)
        {
            SQLServerConnectionDataSource dataSource = DataSource as SQLServerConnectionDataSource;

            if (dataSource == null)
                return false;
            
            using (IDbConnection dbConnection = dataSource.CreateDbConnection())
            {
                dbConnection.Open();

                try
                {    
                    // The transaction is started inside the outer try, so a failure to begin it
                    // also ends in a false return.
                    IDbTransaction dbTransaction = dbConnection.BeginTransaction();
                    try
                    {
                        // The login being altered is the User ID from the connection string, while
                        // the UserInfo row below is matched by CurrentLoggedUserName.
                        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(DataSource.ConnectionString);
                        // The login name is bracket-escaped and each single quote in the passwords
                        // is doubled. Example: it's becomes it''s.
                        dataSource.ExecuteNonQuery(string.Format("ALTER LOGIN [{0}] WITH PASSWORD = '{1}' OLD_PASSWORD = '{2}';",
                                                        EscapeIdentifier(builder.UserID),
                                                        newPassword.Replace("'", "''"),
                                                        oldPassword.Replace("'", "''")), dbTransaction);

                        // Modify the row on the UserInfo table as well

                        string salt = EncryptionUtils.GenerateSalt();
                        // A new salt is generated on every change. The hash goes to Password and
                        // the salt to PasswordSalt.
                        string newPasswordHash = EncryptionUtils.HashPassword(newPassword, salt, DefaultHashPasswordType);

                        IDbDataParameter[] parameters = new[]
						                                	    {
						                                	        DataSource.CreateParameter("@Password", newPasswordHash), 
																	DataSource.CreateParameter("@PasswordSalt", salt),  
																	DataSource.CreateParameter("@Name", CurrentLoggedUserName)
						                                	    };

                        // If no UserInfo row has this name, the update affects zero rows and the
                        // commit still goes ahead.
                        dataSource.ExecuteNonQuery("UPDATE UserInfo SET Password = @Password, PasswordSalt = @PasswordSalt WHERE Name = @Name", dbTransaction, parameters);

                        dbTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rolls back and rethrows, so the outer catch turns every failure into a
                        // false return.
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

            // The plain password is kept only when the data source is not set to prompt for the
            // password every time.
            if (!dataSource.AlwaysAskForPassword)
                dataSource.Password = newPassword;

            OptionManager.SaveOptions(false);
            // Keeps the in-memory connection password in step with the login's new password.
            dataSource.ConnectionPassword = StringUtils.ToSecureString(newPassword);

            return true;
        }

        /// <summary>
        /// In one transaction, this initializes the provider, re-saves the given connections
        /// through it, and records the provider name and configuration in DataSourceSettings. It
        /// returns false without doing any work when Parent is not a SQL Server source or
        /// configurationResult is null. Any exception rolls back, shows the full exception text and
        /// returns false.
        /// </summary>
        public override bool ChangeSecurityProvider(ISecurityProvider securityProvider, SecurityProviderConfigurationResult configurationResult, Connection[] connections)
        {
            SQLServerConnectionDataSource dataSource = Parent as SQLServerConnectionDataSource;

            if (dataSource == null || configurationResult == null)
                return false;

            using (IDbConnection dbConnection = dataSource.CreateDbConnection())
            {
                if (dbConnection == null)
                    return false;

                dbConnection.Open();
                using (IDbTransaction dbTransaction = dbConnection.BeginTransaction())
                {
                    try
                    {
                        // The provider is initialized first, so SaveConnections receives a
                        // provider already configured with configurationResult.
                        securityProvider.Initialize(Parent, configurationResult);

                        dataSource.SaveConnections(connections, dbTransaction, securityProvider);

                        DataSourceSettings dataSourceSettings = dataSource.GetDataSourceSettings(dbTransaction);

                        // When no settings have been stored yet, a new DataSourceSettings is
                        // created so the provider can still be recorded.
                        if (dataSourceSettings == null)
                            dataSourceSettings = new DataSourceSettings();

                        dataSourceSettings.SecurityProviderName = securityProvider.Name;
                        dataSourceSettings.SecurityProviderSettings = configurationResult.Configuration;

                        dataSource.SaveDataSourceSettings(dataSourceSettings, dbTransaction);

                        dbTransaction.Commit();

                        return true;
                    }
                    catch (Exception ex)
                    {
                        DatabaseConnectionDataSource.Rollback(dbTransaction);
                        UIManager.ShowErrorMessage(ex.ToString());
                        return false;    
                    }
                }
            }
        }

        /// <summary>
        /// Builds an unsaved UserInfo with a new Guid and writes nothing to the database.
        /// isSysAdmin sets all four permission flags to true, and otherwise all four are set to
        /// false.
        /// </summary>
        public override UserInfo CreateUserInfo(string userName, bool isSysAdmin)
        {
            SQLServerConnectionDataSource dataSource = DataSource as SQLServerConnectionDataSource;

            if (dataSource == null)
                return null;

            // The condition 1 = 2 matches no rows. The query only supplies the UserInfo column
            // layout for the new DataRow.
            DataTable dataTable = DataSource.GetData("SELECT * FROM UserInfo WHERE 1 = 2");
            DataRow dataRow = dataTable.NewRow();

            UserInfo userInfo = new UserInfo(dataRow);
            
            userInfo.ID = Guid.NewGuid();
            userInfo.Name = userName;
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
        /// Deletes a group in one transaction. It first clears Connections.SecurityGroup, then
        /// removes memberships, then deletes the GroupInfo row, so every reference is gone before
        /// the row itself. On failure it rolls back, logs, shows a message and returns false.
        /// </summary>
        public override bool DeleteGroupInfo(Guid groupInfoId)
        {
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();
                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    // Remove from the Connections Table
                    string query = "UPDATE Connections SET SecurityGroup = null WHERE SecurityGroup = ?";
                    IDbDataParameter[] parameters = new[] { DataSource.CreateParameter("@GroupInfoID", groupInfoId) };

                    DataSource.ExecuteNonQuery(query, dbTransaction, parameters);

                    // Remove From the UserGroupInfo
                    query = "DELETE UserGroupInfo WHERE GroupInfoID = ?";
                    parameters = new[] { DataSource.CreateParameter("@GroupInfoID", groupInfoId) };

                    DataSource.ExecuteNonQuery(query, dbTransaction, parameters);

                    // Remove From the GroupInfo
                    query = "DELETE FROM GroupInfo WHERE ID = ?";
                    parameters = new[] { DataSource.CreateParameter("@GroupInfoID", groupInfoId) };

                    DataSource.ExecuteNonQuery(query, dbTransaction, parameters);

                    dbTransaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    DatabaseConnectionDataSource.Rollback(dbTransaction);
                    LogManager.LogError(ex);
                    UIManager.ShowValidationMessage(string.Format(MsgResources.UnableToDeleteTheUserX, ex.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// Roles are stored as UserInfo rows, so the role ID appears as UserInfoID in
        /// UserGroupInfo. Memberships are deleted before the UserInfo row, in one transaction.
        /// </summary>
        public override bool DeleteRoleInfo(Guid roleInfoId)
        {
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();
                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    // Remove From the UserGroupInfo
                    string query = "DELETE FROM UserGroupInfo WHERE UserInfoID = ?";
                    IDbDataParameter[] parameters = new[]
                                                        {
                                                            DataSource.CreateParameter("@UserInfoID", roleInfoId)
                                                        };

                    DataSource.ExecuteNonQuery(query, dbTransaction, parameters);

                    
                    // Remove From the UserInfo
                    query = "DELETE FROM UserInfo WHERE ID = ?";
                    parameters = new[]
                                     {
                                         DataSource.CreateParameter("@ID", roleInfoId)
                                     };

                    DataSource.ExecuteNonQuery(query, dbTransaction, parameters);

                    dbTransaction.Commit(); 
                    return true;
                }
                catch (Exception ex)
                {
                    DatabaseConnectionDataSource.Rollback(dbTransaction);
                    LogManager.LogError(ex);
                    UIManager.ShowValidationMessage(MsgResources.UnableToDeleteTheRoleCrLfCrLf + ex.Message);
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Removes every trace of a user in one transaction and then drops the database user. The
        /// server login is left untouched. Any failure rolls back all steps and returns false.
        /// </summary>
        public override bool DeleteUserInfo(UserInfo userInfo)
        {
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();
                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    // The membership and log steps below use userInfo.ID, while the profile and
                    // row deletes further down use userInfo.OriginalID.
                    Guid userInfoId = userInfo.ID;

                    // Remove From the UserGroupInfo
                    string query = "DELETE FROM UserGroupInfo WHERE UserInfoID = ?";
                    IDbDataParameter[] parameters = new[]
                                                        {
                                                            DataSource.CreateParameter("@UserInfoID", userInfoId)
                                                        };

                    DataSource.ExecuteNonQuery(query, dbTransaction, parameters);

                    // Remove the relation in the log table
                    query = "UPDATE ConnectionLog SET UserInfoID = null WHERE UserInfoID = ?";
                    parameters = new[]
                                     {
                                         DataSource.CreateParameter("@UserInfoID", userInfoId)
                                     };

                    // Connection log rows are kept, with their link to the user cleared.
                    DataSource.ExecuteNonQuery(query, dbTransaction, parameters);

                    // Delete profiles
                    query = "DELETE FROM UserProfile WHERE UserID = ?";
                    Guid id = userInfo.OriginalID;
                    parameters = new[]
                                     {
                                         DataSource.CreateParameter("@ID", id)
                                     };

                    DataSource.ExecuteNonQuery(query, dbTransaction, parameters);

                    // Remove From the UserInfo
                    query = "DELETE FROM UserInfo WHERE ID = ?";
                    parameters = new[]
                                     {
                                         DataSource.CreateParameter("@ID", id)
                                     };

                    DataSource.ExecuteNonQuery(query, dbTransaction, parameters);

                    // Remove the user
                    string userName = userInfo.OriginalName;
                    // DROP USER runs only when a database principal with the original name exists,
                    // so deleting a UserInfo row that has no database user still commits.
                    if (UserExists(userName, dbTransaction))
                    {
                        // Closing brackets are doubled. Example: a]b becomes [a]]b].
                        query = string.Format("DROP USER [{0}]", EscapeIdentifier(userName));

                        DataSource.ExecuteNonQuery(query, dbTransaction);
                    }

                    dbTransaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    DatabaseConnectionDataSource.Rollback(dbTransaction);
                    LogManager.LogError(ex);
                    UIManager.ShowValidationMessage(MsgResources.UnableToDeleteTheUserCrLfCrLf + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the cached row, or loads the first UserInfo row whose Name matches the login
        /// name or its alias. It returns null when no row matches, and nothing is cached in that
        /// case. On SQL Azure the alias is the login name trimmed at "@" by StringUtils.TrimAfter.
        /// </summary>
        public override UserInfo GetUserInfo()
        {
            SQLServerConnectionDataSource sqlServerDataSource = DataSource as SQLServerConnectionDataSource;

            if (sqlServerDataSource == null)
                return null;

            if (cachedUserInfo == null)
            {
                string userName = CurrentLoggedUserName;
                string aliasName = StringUtils.NullToEmpty(userName);
                
                //SQL Azure cut username in second part this is a hack to work with this limitation
                if (IsSqlAzure)
                    aliasName = StringUtils.TrimAfter(aliasName, "@", true);
                
                IDbDataParameter[] parameters = new[]
				                                    {           
										  					    DataSource.CreateParameter("@Name", userName),
                                                                DataSource.CreateParameter("@AliasName", aliasName)
				                                    };
               
                // Upper on both sides makes the match case-insensitive. With no ORDER BY, which
                // row is used when several match is left to the server.
                DataTable userInfo = DataSource.GetData("SELECT * FROM UserInfo WHERE Upper(Name) = Upper(?) or Upper(Name) = Upper(?)", parameters);
                if (userInfo.Rows.Count > 0)
                    cachedUserInfo = new UserInfo(userInfo.Rows[0]);
            }

            return cachedUserInfo;
        }

        /// <summary>
        /// Counts every UserInfo row, role rows included. Returns -1 when DataSource is not a SQL
        /// Server source.
        /// </summary>
        public override int GetUserInfoCount()
        {
            SQLServerConnectionDataSource sqlServerDataSource = DataSource as SQLServerConnectionDataSource;

            if (sqlServerDataSource == null)
                return -1;

            return sqlServerDataSource.ExecuteScalar("SELECT Count (*) FROM UserInfo");
        }
        
        /// <summary>
        /// Clearing the cache makes the next GetUserInfo call read the row from the database again.
        /// </summary>
        public override void NotifyCurrentUserInfoChanged()
        {
            base.NotifyCurrentUserInfoChanged();

            cachedUserInfo = null;
        }

        /// <summary>
        /// Replaces only the salted hash in UserInfo for userName; the SQL Server login is not
        /// changed and no old password is needed. If no row matches, the method still commits and
        /// returns true. Errors roll back, are logged and return false.
        /// </summary>
        public override bool ResetPassword(string userName, string newPassword)
        {
            SQLServerConnectionDataSource dataSource = DataSource as SQLServerConnectionDataSource;

            if (dataSource == null)
                return false;
            
            using (IDbConnection dbConnection = dataSource.CreateDbConnection())
            {
                dbConnection.Open();

                IDbTransaction dbTransaction = dbConnection.BeginTransaction();
                try
                {
                    // Modify the row on the UserInfo table 

                    string salt = EncryptionUtils.GenerateSalt();
                    string newPasswordHash = EncryptionUtils.HashPassword(newPassword, salt, DefaultHashPasswordType);

                    IDbDataParameter[] parameters = new[]
						                                	    {
						                                	        DataSource.CreateParameter("@Password", newPasswordHash), 
																	DataSource.CreateParameter("@PasswordSalt", salt),  
																	DataSource.CreateParameter("@Name", userName)
						                                	    };

                    dataSource.ExecuteNonQuery("UPDATE UserInfo SET Password = @Password, PasswordSalt = @PasswordSalt WHERE Name = @Name", dbTransaction, parameters);

                    dbTransaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    DatabaseConnectionDataSource.Rollback(dbTransaction);
                    LogManager.LogDebugError(ex);
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Looks the group up by name in one transaction, then updates or inserts it and returns
        /// Updated or Inserted. Any exception rolls back, shows the error and returns False.
        /// </summary>
        public override SaveDataRowResult SaveGroupInfo(GroupInfo groupInfo)
        {
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();

                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    string userName = groupInfo.Name;
                    // A row with an Original version has been saved before. Using the original
                    // name means a renamed group is still found under its old name.
                    if (groupInfo.HasVersion(DataRowVersion.Original))
                        userName = groupInfo.OriginalName;

                    // Does the user exist already
                    bool userInfoExists = GroupInfoExists(userName, dbTransaction);

                    if (userInfoExists)
                    {
                        // A new row whose name matches an existing group is a duplicate rather
                        // than an update. The method rolls back and returns False.
                        if (groupInfo.DataRow.RowState == DataRowState.Added)
                        {
                            DatabaseConnectionDataSource.Rollback(dbTransaction);
                            UIManager.ShowErrorMessage(MsgResources.TheGroupAlreadyExists);
                            return SaveDataRowResult.False;
                        }
                        UpdateGroupInfo(groupInfo, dbTransaction);
                    }
                    else
                    {
                        AddGroupInfo(groupInfo, dbTransaction);
                    }

                    dbTransaction.Commit();

                    if (userInfoExists)
                        return SaveDataRowResult.Updated;

                    return SaveDataRowResult.Inserted;
                }
                catch (Exception ex)
                {
                    DatabaseConnectionDataSource.Rollback(dbTransaction);
                    LogManager.LogError(ex);
                    UIManager.ShowValidationMessage(MsgResources.UnableToSaveTheGroupCrLfCrLf + ex.Message);
                    return SaveDataRowResult.False;
                }
            }
        }

        /// <summary>
        ///     Save the role info and user group info into the database 
        /// </summary>
        public override SaveDataRowResult SaveRoleInfo(RoleInfo roleInfo, Guid[] userGroupInfos)
        {
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();

                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    // Existence is checked by the role ID among UserInfo rows with UserType 1, not
                    // by name. Insert or update and the membership rewrite share one transaction,
                    // and failures go to ProcessUnableToSaveUserInfo.
                    Guid userName = roleInfo.ID;

                    // Does the user exist already
                    bool userInfoExists = RoleInfoExists(userName.ToString(), dbTransaction);

                    if (userInfoExists)
                        UpdateRoleInfo(roleInfo, dbTransaction);
                    else
                        AddRoleInfo(roleInfo, dbTransaction);

                    // The role row and its memberships commit together, or neither is kept.
                    SaveRoleInfoGroups(roleInfo, userGroupInfos, dbTransaction);

                    dbTransaction.Commit();
                    if (userInfoExists)
                        return SaveDataRowResult.Updated;

                    return SaveDataRowResult.Inserted;
                }
                catch (Exception ex)
                {
                    return ProcessUnableToSaveUserInfo(dbTransaction, ex);
                }
            }
        }

        /// <summary>
        ///     Save the role info and user group info into the database 
        /// </summary>
        public bool SaveRoleInfoGroups(RoleInfo roleInfo, Guid[] userGroupInfos, IDbTransaction dbTransaction)
        {
            // Replaces the role's memberships: every UserGroupInfo row for the role ID is deleted,
            // then AddUserGroupInfos adds the given IDs. Runs in the caller's transaction and
            // always returns true.
            Guid userName = roleInfo.ID;

            IDbDataParameter[] parameters = new[]
                                                {
                                                    DataSource.CreateParameter("@UserInfoID", userName)
                                                };

            DataSource.ExecuteNonQuery("DELETE UserGroupInfo WHERE UserInfoID = ?", dbTransaction, parameters);

            // Add the user group infos
            AddUserGroupInfos(userName, userGroupInfos, dbTransaction);
            return true;
        }

        /// <summary>
        /// Both paths receive customData cast to SaveUserInfoAdvancedCustomData. Any other type, or
        /// null, becomes null, and both paths then return False immediately.
        /// </summary>
        public override SaveDataRowResult SaveUserInfo(UserInfo userInfo, bool editMode, string password, SaveUserInfoCustomData customData, Guid[] userGroupInfos)
        {
            if (IsSqlAzure)
                return DoSaveUserInfoForSqlAzure(userInfo, editMode, password, customData as SaveUserInfoAdvancedCustomData, userGroupInfos);

            return DoSaveUserInfo(userInfo, editMode, password, customData as SaveUserInfoAdvancedCustomData, userGroupInfos);
        }

        /// <summary>
        ///     Save the user info and user group info into the database 
        /// </summary>
        public bool SaveUserInfoGroups(UserInfo userInfo, Guid[] userGroupInfos, IDbTransaction dbTransaction)
        {
            // Same delete-then-add rewrite as SaveRoleInfoGroups, keyed on the user's ID.
            Guid userName = userInfo.ID;

            IDbDataParameter[] parameters = new[]
                                                {
                                                    DataSource.CreateParameter("@UserInfoID", userName)
                                                };
            
            DataSource.ExecuteNonQuery("DELETE UserGroupInfo WHERE UserInfoID = ?", dbTransaction, parameters);

            // Add the user group infos
            AddUserGroupInfos(userName, userGroupInfos, dbTransaction);
            return true;
        }

        /// <summary>
        /// An empty name always fails. A name containing a backslash is rejected for SQL
        /// authentication only when the user is new. Example: DOMAIN\jane as a new SQL user returns
        /// false with a message, while editing an existing user with that name returns true.
        /// </summary>
        public override bool ValidateUserName(string userName, bool integratedSecurity, bool isNew)
        {
            if (string.IsNullOrEmpty(userName))
                return false;

            if (!integratedSecurity && userName.Contains(@"\"))
            {
                if (isNew)
                {
                    UIManager.ShowErrorMessage(MsgResources.TheUserNameIsInvalidUseTheWindowsAuthentication);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Prepares a name for use inside [ ]: null becomes empty and each ] is doubled.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return StringUtils.NullToEmpty(name).Replace("]", "]]");
        }

        /// <summary>
        /// Prepares a value for use inside ' ': null becomes empty and each ' is doubled. Example:
        /// O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return StringUtils.NullToEmpty(value).Replace("'", "''");
        }

        /// <summary>
        /// Creates a Windows login, which takes no password, or a SQL login with a password. The
        /// statement runs on the transaction when one is given and otherwise directly on the
        /// connection; callers pass exactly one of them.
        /// </summary>
        private void AddLogin(string userName, string password, bool integratedSecurity, IDbConnection dbConnection, IDbTransaction dbTransaction)
        {
            string statement;
            if (integratedSecurity)
                statement = string.Format("CREATE LOGIN [{0}] FROM WINDOWS;", EscapeIdentifier(userName));
            else 
                statement = string.Format("CREATE LOGIN [{0}] WITH PASSWORD = '{1}';", EscapeIdentifier(userName), EscapeLiteral(password));

            if (dbTransaction == null)
                DataSource.ExecuteNonQuery(statement, dbConnection);
            else
                DataSource.ExecuteNonQuery(statement, dbTransaction);
        }
        
        /// <summary>
        /// Does all the work in one database transaction: login check and creation, user creation
        /// and linking, the UserInfo row, permissions, groups and the password hash. editMode
        /// assumes the login already exists and skips the lookup. Errors go to
        /// ProcessUnableToSaveUserInfo.
        /// </summary>
        private SaveDataRowResult DoSaveUserInfo(UserInfo userInfo, bool editMode, string password, SaveUserInfoAdvancedCustomData customData, Guid[] userGroupInfos)
        {
            if (customData == null)
                return SaveDataRowResult.False;

            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();

                IDbTransaction dbTransation = dbConnection.BeginTransaction();

                try
                {
                    string userName = userInfo.Name;

                    // Does the login already exist?
                    bool loginExists = editMode || LoginExists(userName, dbTransation);

                    // If not, create the login (including a password)
                    if (!loginExists && customData.CreateLogin)
                    {
                        // A SQL login cannot be created without a password; a Windows login needs
                        // none.
                        if (string.IsNullOrEmpty(password) && !customData.IntegratedSecurity)
                        {
                            UIManager.ShowValidationMessage(MsgResources.UnableToAddTheUserNoPasswordSpecified);
                            return SaveDataRowResult.False;
                        }

                        // The connection argument is null, so AddLogin runs the statement on the
                        // transaction.
                        AddLogin(userName, password, customData.IntegratedSecurity, null, dbTransation);
                    }

                    // Does the user already exist?

                    bool userExists = UserExists(userName, dbTransation);

                    // If not, create the user and link it to the login
                    if (!userExists && !UserLinked(userName, dbTransation))
                    {
                        // Reached only when no principal has this name and no principal is mapped
                        // to a login of this name. CREATE USER then runs only if customData asks
                        // for login creation.
                        if (customData.CreateLogin)
                            LinkLoginAndUser(userName, null, dbTransation);
                    }

                    // Does a user info already exists for this user in the database
                    bool userInfoExists = UserInfoExists(userName, dbTransation);

                    if (userInfoExists)
                        UpdateUserInfo(userInfo, dbTransation);
                    else
                        AddUserInfo(userInfo, dbTransation);

                    // Runs after the row is saved. SetSecurity does nothing when no database user
                    // with this name exists.
                    SetSecurity(userInfo, dbTransation);

                    // Save any groups
                    SaveUserInfoGroups(userInfo, userGroupInfos, dbTransation);
                    
                    // Writes a freshly salted hash into the row just saved, matched by name.
                    SavePassword(userName, password, dbTransation);

                    dbTransation.Commit();

                    // After the commit, a message is shown when a password was supplied for a
                    // login that already existed, because AddLogin ran only for a new login.
                    if (password != null)
                    {
                        if (loginExists && customData.CreateLogin)
                             UIManager.ShowMessage(MsgResources.ThePasswordCantBeSetLoginAlreadyExistsButCreated);
                    }

                    // The result reflects whether the database user existed before this call.
                    if (userExists)
                        return SaveDataRowResult.Updated;

                    return SaveDataRowResult.Inserted;
                }
                catch (Exception ex)
                {
                    return ProcessUnableToSaveUserInfo(dbTransation, ex);
                }
            }
        }

        /// <summary>
        /// Splits the save across separate connections. Login checks and creation use master
        /// through MasterConnectionString, user checks and creation use the database connection,
        /// and the row save has its own transaction. Each step commits or executes on its own, so
        /// work done by an earlier step stays in place if a later step fails.
        /// </summary>
        private SaveDataRowResult DoSaveUserInfoForSqlAzure(UserInfo userInfo, bool editMode, string password, SaveUserInfoAdvancedCustomData customData, Guid[] userGroupInfos)
        {
            if (customData == null)
                return SaveDataRowResult.False;

            string userName = userInfo.Name;

            IDbTransaction dbTransaction;
            bool loginExists;

            using (IDbConnection dbConnection = DataSource.CreateDbConnection(MasterConnectionString))
            {
                dbConnection.Open();

                // This transaction only wraps the read-only login lookup.
                dbTransaction = dbConnection.BeginTransaction();
                try
                {
                    // Does the login already exist?
                    loginExists = editMode || LoginExists(userName, dbTransaction);

                    dbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    return ProcessUnableToSaveUserInfo(dbTransaction, ex);
                }
            }

            // If not, create the login (including a password)
            if (!loginExists && customData.CreateLogin)
            {
                if (string.IsNullOrEmpty(password) && !customData.IntegratedSecurity)
                {
                    UIManager.ShowValidationMessage(MsgResources.UnableToAddTheUserNoPasswordSpecified);
                    return SaveDataRowResult.False;
                }
                using (IDbConnection dbMasterConnection = DataSource.CreateDbConnection(MasterConnectionString))
                {
                    dbMasterConnection.Open();

                    try
                    {
                        // The integratedSecurity argument is fixed to false, so this path always
                        // issues CREATE LOGIN with a password.
                        AddLogin(userName, password, false, dbMasterConnection, null);
                    }
                    catch (Exception ex)
                    {
                        // There is no transaction here, so the overload taking only the exception
                        // is used.
                        return ProcessUnableToSaveUserInfo(ex);
                    }
                }
            }

            bool userExists;

            // verify user
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();

                dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    // Does the user already exist?
                    userExists = UserExists(userName, dbTransaction);

                    dbTransaction.Commit(); 
                }
                catch (Exception ex)
                {
                    return ProcessUnableToSaveUserInfo(dbTransaction, ex);
                }
            }

            // If not, create the user and link it to the login
            if (!userExists && customData.CreateLogin)
            {
                using (IDbConnection dbUserConnection = DataSource.CreateDbConnection())
                {
                    dbUserConnection.Open();

                    try
                    {
                        // Executes directly on the database connection with no transaction. The
                        // user remains even if saving the row fails afterwards.
                        LinkLoginAndUser(userName, dbUserConnection, null);
                    }
                    catch (Exception ex)
                    {
                        return ProcessUnableToSaveUserInfo(ex);
                    }
                }
            }

            // Save user info 
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();

                IDbTransaction dbUserTransaction = dbConnection.BeginTransaction();

                try
                {
                    // SaveUserInfoInDatabase commits on its own; if it throws, the catch rolls
                    // this transaction back.
                    return SaveUserInfoInDatabase(userInfo, userName, loginExists, password, dbUserTransaction, userGroupInfos);
                }
                catch (Exception ex)
                {
                    return ProcessUnableToSaveUserInfo(dbUserTransaction, ex);
                }
            }
        }

        /// <summary>
        /// SUSER_NAME() returns the login name of the current connection, for example DOMAIN\jane
        /// under Windows authentication. Errors are logged silently and the method returns null.
        /// </summary>
        private string GetIntegratedUser()
        {
            try
            {
                return DataSource.ExecuteScalar<string>("SELECT SUSER_NAME()");
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
            }

            return null;
        }

        /// <summary>
        /// The database user gets the same name as the login. Both are escaped the same way, so a]b
        /// becomes CREATE USER [a]]b] FOR LOGIN [a]]b].
        /// </summary>
        private void LinkLoginAndUser(string userName, System.Data.IDbConnection dbConnection, IDbTransaction dbTransaction)
        {
            string statement = string.Format("CREATE USER [{0}] FOR LOGIN [{0}];", EscapeIdentifier(userName));
            
            if (dbTransaction == null)
                DataSource.ExecuteNonQuery(statement, dbConnection);
            else
                DataSource.ExecuteNonQuery(statement, dbTransaction);
        }

        /// <summary>
        /// On a normal server this queries master.dbo.syslogins. On SQL Azure it queries
        /// sys.sql_logins, which lists SQL-authentication logins only. The 1 or 0 result is
        /// converted to a bool.
        /// </summary>
        private bool LoginExists(string userName, IDbTransaction dbTransaction)
        {
            // SQL azure does not support this table 
            string statement = @"
If EXISTS (SELECT loginname FROM master.dbo.syslogins WHERE name = ?)
	SELECT 1 AS Result
ELSE 
	SELECT 0 AS Result
";

            if (IsSqlAzure)
                statement = @"
If EXISTS (SELECT name FROM sys.sql_logins WHERE name = ?)
	SELECT 1 AS Result
ELSE 
	SELECT 0 AS Result
";
                
            IDbDataParameter[] parameters = new[]
                                                {
                                                    DataSource.CreateParameter("@loginname", userName)
                                                };

            return Convert.ToBoolean(DataSource.ExecuteScalar(statement, dbTransaction, parameters));
        }

        /// <summary>
        /// The role ID is passed as a string, and only rows with UserType 1 count as a match.
        /// </summary>
        private bool RoleInfoExists(string roleId, IDbTransaction dbTransaction)
        {
            string statement = @"
If EXISTS (SELECT Name FROM UserInfo WHERE ID = ? AND UserType = 1)
	SELECT 1 AS Result
ELSE 
	SELECT 0 AS Result
";

            IDbDataParameter[] parameters = new[]
                                                {
                                                    DataSource.CreateParameter("@id", roleId)
                                                };

            return Convert.ToBoolean(DataSource.ExecuteScalar(statement, dbTransaction, parameters));
        }

        /// <summary>
        /// Generates a new salt and replaces the password variable with its hash, so only the hash
        /// is written. The row is matched by Name.
        /// </summary>
        private void SavePassword(string userName, string password, IDbTransaction dbTransaction)
        {
            // Modify the row on the UserInfo table 
            
            string salt = EncryptionUtils.GenerateSalt();
            password = EncryptionUtils.HashPassword(password, salt, DefaultHashPasswordType);         
            
            IDbDataParameter[] parameters = new[]
                                                {
                                                    DataSource.CreateParameter("@Password", password), 
                                                    DataSource.CreateParameter("@PasswordSalt", salt),  
                                                    DataSource.CreateParameter("@Name", userName)
                                                };

            DataSource.ExecuteNonQuery("UPDATE UserInfo SET Password = @Password, PasswordSalt = @PasswordSalt WHERE Name = @Name", dbTransaction, parameters);
        }

        /// <summary>
        /// The final step of the SQL Azure path. It saves the row, permissions and groups, then
        /// commits the given transaction itself. The result depends on whether a UserInfo row
        /// already existed.
        /// </summary>
        private SaveDataRowResult SaveUserInfoInDatabase(UserInfo userInfo, string userName, bool loginExists, string password, IDbTransaction dbTransaction, Guid[] userGroupInfos)
        {
            // Does a user info already exists for this user in the database
            bool userInfoExists = UserInfoExists(userName, dbTransaction);

            if (userInfoExists)
                UpdateUserInfo(userInfo, dbTransaction);
            else
                AddUserInfo(userInfo, dbTransaction);

            SetSecurity(userInfo, dbTransaction);

            // Save any groups
            SaveUserInfoGroups(userInfo, userGroupInfos, dbTransaction);

            dbTransaction.Commit();

            if (password != null)
            {
                if (loginExists)
                    UIManager.ShowMessage(MsgResources.ThePasswordCantBeSetBecauseLoginAlreadyExistsButCreated);
            }

            if (userInfoExists)
                return SaveDataRowResult.Updated;

            return SaveDataRowResult.Inserted;
        }
        
        /// <summary>
        /// Does nothing if there is no database user. Otherwise it grants SELECT, INSERT, DELETE
        /// and UPDATE database-wide, then grants or denies per table for each flag. In SQL Server,
        /// DENY overrides GRANT, so the table-level denies narrow the database-wide grant. Example:
        /// CanAdd true with CanDelete false grants INSERT and denies DELETE on Connections,
        /// Attachment and Credential.
        /// </summary>
        private void SetSecurity(UserInfo userInfo, IDbTransaction dbTransaction)
        {
            string userName = userInfo.Name;

            bool userExists = UserExists(userName, dbTransaction);

            if (!userExists)
                return;

            // The name is escaped once here and reused in every statement below.
            userName = EscapeIdentifier(userName);
            
            // Setup proper security
            string statement = string.Format("GRANT SELECT, INSERT, DELETE, UPDATE TO [{0}];", userName);
            DataSource.ExecuteNonQuery(statement, dbTransaction);
            
            // Setup add permissions
            if (!userInfo.CanAdd)
            {
                statement = string.Format(@"
DENY INSERT ON Connections TO [{0}];
DENY INSERT ON Attachment TO [{0}];
DENY INSERT ON Credential TO [{0}];
", userName);
                DataSource.ExecuteNonQuery(statement, dbTransaction);            
            }
            else
            {
                statement = string.Format(@"
GRANT INSERT ON Connections TO [{0}];
GRANT INSERT ON Attachment TO [{0}];
GRANT INSERT ON Credential TO [{0}];
", userName);
                DataSource.ExecuteNonQuery(statement, dbTransaction);            
            }

            // Setup delete permissions
            if (!userInfo.CanDelete)
            {
                statement = string.Format(@"
DENY DELETE ON Connections TO [{0}];
DENY DELETE ON Attachment TO [{0}];
DENY DELETE ON Credential TO [{0}];
", userName);
                DataSource.ExecuteNonQuery(statement, dbTransaction);
            }
            else
            {
                statement = string.Format(@"
GRANT DELETE ON Connections TO [{0}];
GRANT DELETE ON Attachment TO [{0}];
GRANT DELETE ON Credential TO [{0}];
", userName);
                DataSource.ExecuteNonQuery(statement, dbTransaction);
            }

            // Setup edit permissions
            if (!userInfo.CanEdit)
            {
                statement = string.Format(@"
DENY UPDATE ON Connections TO [{0}];
DENY UPDATE ON Attachment TO [{0}];
DENY UPDATE ON Credential TO [{0}];
", userName);

                DataSource.ExecuteNonQuery(statement, dbTransaction);
            }
            else
            {
                statement = string.Format(@"
GRANT UPDATE ON Connections TO [{0}];
GRANT UPDATE ON Attachment TO [{0}];
GRANT UPDATE ON Credential TO [{0}];
", userName);
                
                DataSource.ExecuteNonQuery(statement, dbTransaction);
            }

            // Setup others admin permissions
            if (!userInfo.IsAdministrator)
            {
                // The UPDATE denial lists specific UserInfo columns. Columns that are not listed,
                // such as Password and PasswordSalt, are not denied.
                statement = string.Format(@"
DENY INSERT, DELETE ON UserInfo TO [{0}];
DENY UPDATE ON UserInfo (ID, Name, FullName, IsAdministrator, CanAdd, CanDelete, CanEdit, CustomSecurity) TO [{0}];
DENY INSERT, DELETE, UPDATE ON GroupInfo TO [{0}];
DENY INSERT, DELETE, UPDATE ON UserGroupInfo TO [{0}];
DENY INSERT, DELETE, UPDATE ON DatabaseInfo TO [{0}];
", userName);

                DataSource.ExecuteNonQuery(statement, dbTransaction);
            }
            else
            {
                // Administrators get insert, delete and update on the security tables. Rerunning
                // with a changed flag issues GRANT where DENY was issued before for the same table
                // permissions.
                statement = string.Format(@"
GRANT INSERT, DELETE, UPDATE ON UserInfo TO [{0}];
GRANT INSERT, DELETE, UPDATE ON GroupInfo TO [{0}];
GRANT INSERT, DELETE, UPDATE ON UserGroupInfo TO [{0}];
GRANT INSERT, DELETE, UPDATE ON DatabaseInfo TO [{0}];
", userName);
                DataSource.ExecuteNonQuery(statement, dbTransaction);
            }
        }

        /// <summary>
        /// Applies the same administrator forcing as AddRoleInfo, matches the row by ID, and resets
        /// IsEnabled to true. UserType and IsOwner are left as they are.
        /// </summary>
        private void UpdateRoleInfo(RoleInfo roleInfo, IDbTransaction dbTransaction)
        {
            IDbDataParameter[] parameters = new[]
                                                {
                                                    DataSource.CreateParameter("@Name", roleInfo.Name),
                                                    DataSource.CreateParameter("@FullName", roleInfo.FullName),
                                                    DataSource.CreateParameter("@IsAdministrator", roleInfo.IsAdministrator),
                                                    DataSource.CreateParameter("@CanAdd", (roleInfo.CanAdd || roleInfo.IsAdministrator)),
                                                    DataSource.CreateParameter("@CanDelete", (roleInfo.CanDelete || roleInfo.IsAdministrator)),
                                                    DataSource.CreateParameter("@CanEdit", (roleInfo.CanEdit || roleInfo.IsAdministrator)),
                                                    DataSource.CreateParameter("@CustomSecurity", DatabaseSecuritySubDataSource.ProtectCustomSecurityXml(roleInfo.ID.ToString(), roleInfo.CustomSecurity)),
                                                    DataSource.CreateParameter("@IsEnabled", true), 
                                                    DataSource.CreateParameter("@ID", roleInfo.ID)
                                                };

            DataSource.ExecuteNonQuery("UPDATE UserInfo SET Name = ?, FullName = ?, IsAdministrator = ?, CanAdd = ?, CanDelete = ?, CanEdit = ?, CustomSecurity = ?, IsEnabled = ? WHERE ID = ?",
                                       dbTransaction, parameters);
        }

        /// <summary>
        /// Matches any database principal with this name. sys.database_principals also lists
        /// database roles, so a role with the same name counts too.
        /// </summary>
        private bool UserExists(string userName, IDbTransaction dbTransaction)
        {
            string statement = @"
If EXISTS (SELECT name FROM sys.database_principals WHERE name = ?)
	SELECT 1 AS Result
ELSE 
	SELECT 0 AS Result
";

            IDbDataParameter[] parameters = new[]
                                                {
                                                    DataSource.CreateParameter("@LoginName", userName)
                                                };

            return Convert.ToBoolean(DataSource.ExecuteScalar(statement, dbTransaction, parameters));
        }

        /// <summary>
        /// Maps each principal's SID to its login name with suser_sname and checks for userName.
        /// Example: a user "app" mapped to login "jane" makes UserLinked("jane") true while
        /// UserExists("jane") is false.
        /// </summary>
        private bool UserLinked(string userName, IDbTransaction dbTransaction)
        {
            string statement = @"
If EXISTS (SELECT L.Login FROM (SELECT u.name, suser_sname(u.sid) Login FROM sys.database_principals AS u) L where L.Login = ?)
	SELECT 1 AS Result
ELSE 
	SELECT 0 AS Result
";
            IDbDataParameter[] parameters = new[]
                                                {
                                                    DataSource.CreateParameter("@LoginName", userName)
                                                };

            return Convert.ToBoolean(DataSource.ExecuteScalar(statement, dbTransaction, parameters));
        }
    }
}
