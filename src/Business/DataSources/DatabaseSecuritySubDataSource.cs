/*
 * Stores security data for database-backed data sources through the parent
 * DatabaseConnectionDataSource: users, groups, user-to-group links, roles, personal connections
 * and per-user settings. The group, role and user-list queries return nothing when IsSupported is
 * false: null, or an empty array for GetUserGroupInfos. Writes either join a caller's transaction
 * or open their own connection and transaction. Those own transactions commit on success, and on
 * failure they roll back, log and show a message. When SecurityManager has no current user ID, the
 * save paths first create one for the logged-in name through CreateInternalUserInfo. Each
 * parameter array lists values in the same order as the ? placeholders of its statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
	public class DatabaseSecuritySubDataSource : SecuritySubDataSource
	{
		/// <summary>
		/// Overrides the base default of false for this class and any subclass that does not
		/// override it again.
		/// </summary>
		public override bool IsContentEncryptionSupported
		{
			get { return true; }
		}

		/// <summary>
		/// Every query below needs the parent to be a DatabaseConnectionDataSource; with any other
		/// parent this property is null.
		/// </summary>
		protected DatabaseConnectionDataSource DataSource
		{
			get { return Parent as DatabaseConnectionDataSource; }
		}

		/// <summary>
		/// A failed rollback is swallowed so a caller inside a catch block can still log and report
		/// the original error; a null transaction is ignored.
		/// </summary>
		public static void Rollback(IDbTransaction dbTransaction)
		{
			if (dbTransaction == null) return;

			try
			{
				dbTransaction.Rollback();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Inserts one UserInfo row inside the caller's transaction and commits nothing itself; the
		/// nine parameters follow the nine column names in order.
		/// </summary>
		public void AddUserInfo(UserInfo userInfo, IDbTransaction dbTransaction)
		{
			IDbDataParameter[] parameters =
				{
					DataSource.CreateParameter("@ID", userInfo.ID),
					DataSource.CreateParameter("@Name", userInfo.Name),
					DataSource.CreateParameter("@FullName", userInfo.FullName),
					DataSource.CreateParameter("@IsAdministrator", userInfo.IsAdministrator),
					DataSource.CreateParameter("@CanAdd", userInfo.CanAdd),
					DataSource.CreateParameter("@CanDelete", userInfo.CanDelete),
					DataSource.CreateParameter("@CanEdit", userInfo.CanEdit),
					DataSource.CreateParameter("@ConnectionOverrides", userInfo.ConnectionOverrides),
					DataSource.CreateParameter("@CustomSecurity", userInfo.CustomSecurity),
				};
			DataSource.ExecuteNonQuery("INSERT INTO UserInfo (ID, Name, FullName, IsAdministrator, CanAdd, CanDelete, CanEdit, ConnectionOverrides, CustomSecurity) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?);", dbTransaction, parameters);
		}

		/// <summary>
		/// Creates the UserInfo row for CurrentLoggedUserName in its own connection and
		/// transaction, returning true once committed. The user is an administrator when either
		/// IsSystemAdministrator or IsDatabaseAdministrator is true. Any failure rolls back, logs,
		/// shows a message and returns false. This includes CreateUserInfo returning null, as the
		/// base version does, which makes AddUserInfo throw.
		/// </summary>
		public override bool CreateInternalUserInfo()
		{
			using (IDbConnection connection = DataSource.CreateDbConnection())
			{
				connection.Open();
				IDbTransaction dbTransaction = connection.BeginTransaction();

				try
				{
					UserInfo userInfo = CreateUserInfo(CurrentLoggedUserName, IsSystemAdministrator || IsDatabaseAdministrator);
					AddUserInfo(userInfo, dbTransaction);

					dbTransaction.Commit();

					return true;
				}
				catch (Exception ex)
				{
					Rollback(dbTransaction);
					LogManager.LogError(ex);
					UIManager.ShowValidationMessage(MsgResources.UnableToSaveUser + Environment.NewLine + Environment.NewLine + ex.Message);
				}
			}

			// Reached only after the catch block has reported the error.
			return false;
		}

		/// <summary>
		/// Returns every user-to-group link row, or null when the source does not support security.
		/// </summary>
		public override DataTable GetAllUserGroupInfos()
		{
			if (!IsSupported) return null;
			return DataSource.GetData("\r\nSELECT * \r\nFROM UserGroupInfo U", null);
		}

		public override DataTable GetGroupInfos()
		{
			if (!IsSupported) return null;
			return DataSource.GetData("\r\nSELECT * \r\nFROM GroupInfo U\r\nORDER BY Name", null);
		}

		/// <summary>
		/// Groups of the given user, found through the UserGroupInfo link table and sorted by group
		/// name.
		/// </summary>
		public override DataTable GetGroupInfos(Guid userInfoId)
		{
			if (!IsSupported) return null;
			return DataSource.GetData(@"
SELECT * 
FROM GroupInfo G join UserGroupInfo U on (G.ID = U.GroupInfoID)
WHERE U.UserInfoID = ?
ORDER BY Name", DataSource.CreateParameter("@UserInfoID", userInfoId));
		}

		/// <summary>
		/// With no current user the parameter is null, and ID = NULL matches no row.
		/// UpdatePersonalConnections stores a new Guid here on every successful save, so a changed
		/// value means the stored connections changed.
		/// </summary>
		public override string GetPersonalConnectionCacheID()
		{
			IDbDataParameter[] parameters =
				{
					DataSource.CreateParameter("@Id", SecurityManager.UserInfoID == null ? null : SecurityManager.UserInfoID.ToString())
				};

			return DataSource.ExecuteScalar<string>(@"
SELECT PersonalConnectionCacheID 
FROM UserInfo U
WHERE U.ID=?", parameters);
		}

		/// <summary>
		/// Returns the current user's stored personal connections text, with the same null-user
		/// rule as GetPersonalConnectionCacheID.
		/// </summary>
		public override string GetPersonalConnections()
		{
			IDbDataParameter[] parameters =
				{
					DataSource.CreateParameter("@Id", SecurityManager.UserInfoID == null ? null : SecurityManager.UserInfoID.ToString())
				};

			return DataSource.ExecuteScalar<string>(@"
SELECT PersonalConnections 
FROM UserInfo U
WHERE U.ID=?", parameters);
		}

		/// <summary>
		/// Roles are UserInfo rows with UserType 1; GetUserInfos reads the UserType 0 rows.
		/// </summary>
		public override DataTable GetRoleInfos()
		{
			if (!IsSupported) return null;
			return DataSource.GetData(@"
SELECT U.*
FROM UserInfo U
WHERE UserType=1", null);
		}

		/// <summary>
		/// Returns the group IDs linked to a user, converting each GroupInfoID cell with
		/// StringUtils.ToGuid.
		/// </summary>
		public override Guid[] GetUserGroupInfos(Guid userInfoId)
		{
			if (!IsSupported) return new Guid[] { };

			IDbDataParameter[] parameters =
			{
				DataSource.CreateParameter("@UserInfoID", userInfoId)
			};

			DataTable dtUserGroupInfos = DataSource.GetData(@"
SELECT U.* 
FROM UserGroupInfo U
WHERE UserInfoID=?", parameters);

			List<Guid> userGroupInfos = new List<Guid>();
			foreach (DataRow dr in dtUserGroupInfos.Rows)
			{
				userGroupInfos.Add(StringUtils.ToGuid(dr["GroupInfoID"]));
			}

			return userGroupInfos.ToArray();
		}

		/// <summary>
		/// Left-joins user rows by name to SQL Server's sys.database_principals, so users without a
		/// matching principal still appear with null principal columns.
		/// </summary>
		public override DataTable GetUserInfos()
		{
			if (!IsSupported) return null;

			try
			{
				return DataSource.GetData(@"
SELECT U.*, principal_id, type, type_desc, default_schema_name, create_date, modify_date, owning_principal_id, sid, is_fixed_role 
FROM UserInfo U
    LEFT JOIN sys.database_principals P ON U.Name=P.name
WHERE UserType=0", null);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				//Collation error
				LogManager.LogSilentError(ex, true);
				// Retries after a SqlException with both sides of the name comparison forced to
				// SQL_Latin1_General_CP1_CI_AS; an exception from this retry is not caught here.
				return DataSource.GetData(@"
SELECT U.*, principal_id, type, type_desc, default_schema_name, create_date, modify_date, owning_principal_id, sid, is_fixed_role 
FROM UserInfo U
    LEFT JOIN sys.database_principals P ON U.Name collate SQL_Latin1_General_CP1_CI_AS = P.name collate SQL_Latin1_General_CP1_CI_AS
WHERE UserType=0", null);
			}
		}

		/// <summary>
		/// Creates the internal user first when SecurityManager has no user ID, then reloads
		/// security before the UPDATE keyed on SecurityManager.UserInfoID.
		/// </summary>
		public override bool SavePersonalConnections(string content)
		{
			if (SecurityManager.UserInfoID == null)
			{
				if (!CreateInternalUserInfo()) return false;
				SecurityManager.LoadSecurity();
			}

			// Errors are reported inside UpdatePersonalConnections and not rethrown, so the result
			// below reflects only the user-creation step.
			UpdatePersonalConnections(content);

			return true;
		}

		/// <summary>
		/// Creates the internal user first when there is no user ID, and stops without saving if
		/// that creation fails.
		/// </summary>
		public override void SaveUserSettings()
		{
			if (SecurityManager.UserInfoID == null)
			{
				if (!CreateInternalUserInfo()) return;
			}

			UpdateUserSettings();

		}

		/// <summary>
		/// Overload for failures outside a transaction; passes a null transaction on.
		/// </summary>
		protected static SaveDataRowResult ProcessUnableToSaveUserInfo(Exception e)
		{
			return ProcessUnableToSaveUserInfo(null, e);
		}

		/// <summary>
		/// Shared failure path for user saves. It rolls back, logs and shows the message, then
		/// returns SaveDataRowResult.False so a catch block can return it directly.
		/// </summary>
		protected static SaveDataRowResult ProcessUnableToSaveUserInfo(IDbTransaction dbTransaction, Exception e)
		{
			DatabaseConnectionDataSource.Rollback(dbTransaction);
			LogManager.LogError(e);
			UIManager.ShowValidationMessage(MsgResources.UnableToSaveTheUserInTheDatabaseCrLfCrLf + e.Message);
			return SaveDataRowResult.False;
		}

		/// <summary>
		/// Returns the XML as given; both CustomSecurity updates pass their value through here.
		/// </summary>
		protected static string ProtectCustomSecurityXml(string userID, string xml)
		{
			return xml;
		}

		/// <summary>
		/// Inserts with a newly generated ID, so any ID on groupInfo is not used; runs in the
		/// caller's transaction.
		/// </summary>
		protected void AddGroupInfo(GroupInfo groupInfo, IDbTransaction dbTransaction)
		{
			IDbDataParameter[] parameters =
			{
				DataSource.CreateParameter("@ID", Guid.NewGuid()),
				DataSource.CreateParameter("@Name", groupInfo.Name),
				DataSource.CreateParameter("@Description", groupInfo.Description)
			};

			DataSource.ExecuteNonQuery("INSERT INTO GroupInfo (ID, Name, Description) VALUES (?, ?, ?);", dbTransaction, parameters);
		}

		/// <summary>
		/// Adds one link row per group ID, each with its own new ID, in the caller's transaction; a
		/// null or empty array adds nothing.
		/// </summary>
		protected void AddUserGroupInfos(Guid userInfoID, Guid[] userGroupInfos, IDbTransaction dbTransaction)
		{
			if (ArrayUtils.IsNullOrEmpty(userGroupInfos)) return;

			foreach (Guid groupInfoID in userGroupInfos)
			{
				IDbDataParameter[] parameters =
				{
					DataSource.CreateParameter("@ID", Guid.NewGuid()), 
					DataSource.CreateParameter("@UserInfoID", userInfoID), 
					DataSource.CreateParameter("@GroupInfoID", groupInfoID)
				};
				DataSource.ExecuteNonQuery("INSERT INTO UserGroupInfo (ID, UserInfoID, GroupInfoID) VALUES (?, ?, ?)", dbTransaction, parameters);
			}
		}

		/// <summary>
		/// Uses a T-SQL IF EXISTS batch that returns 1 or 0, then converts it to bool; the method
		/// is virtual.
		/// </summary>
		protected virtual bool GroupInfoExists(string groupName, IDbTransaction dbTransaction)
		{
			IDbDataParameter[] parameters =
			{
				DataSource.CreateParameter("@Name", groupName),
			};

			object result = DataSource.ExecuteScalar(@"
If EXISTS (SELECT Name FROM GroupInfo WHERE Name = ?)
	SELECT 1 AS Result
ELSE 
	SELECT 0 AS Result
", dbTransaction, parameters);

			return Convert.ToBoolean(result);
		}

		/// <summary>
		/// Matches on OriginalName, so a rename updates the row still stored under the old name.
		/// </summary>
		protected void UpdateGroupInfo(GroupInfo groupInfo, IDbTransaction dbTransaction)
		{
			IDbDataParameter[] parameters =
				{
					DataSource.CreateParameter("@Name", groupInfo.Name),
					DataSource.CreateParameter("@Description", groupInfo.Description),
					DataSource.CreateParameter("@OldName", groupInfo.OriginalName)
				};

			DataSource.ExecuteNonQuery("UPDATE GroupInfo SET Name = ?, Description =? WHERE Name = ?;", dbTransaction, parameters);
		}

		/// <summary>
		/// ID is the last parameter because it fills the WHERE placeholder after the eight SET
		/// values.
		/// </summary>
		protected void UpdateUserInfo(UserInfo userInfo, IDbTransaction dbTransaction)
		{
			IDbDataParameter[] parameters =
			{
				DataSource.CreateParameter("@Name", userInfo.Name),
				DataSource.CreateParameter("@FullName", userInfo.FullName),
				DataSource.CreateParameter("@IsAdministrator", userInfo.IsAdministrator),
				DataSource.CreateParameter("@CanAdd", userInfo.CanAdd),
				DataSource.CreateParameter("@CanDelete", userInfo.CanDelete),
				DataSource.CreateParameter("@CanEdit", userInfo.CanEdit),
				DataSource.CreateParameter("@IsEnabled", userInfo.IsEnabled),
				DataSource.CreateParameter("@CustomSecurity", ProtectCustomSecurityXml(userInfo.ID.ToString(), userInfo.CustomSecurity)),
				DataSource.CreateParameter("@ID", userInfo.ID)
			};
			DataSource.ExecuteNonQuery("UPDATE UserInfo SET Name = ?, FullName =?, IsAdministrator =?, CanAdd=?, CanDelete=?, CanEdit=?, IsEnabled=?, CustomSecurity=? WHERE ID = ?;", dbTransaction, parameters);
		}

		/// <summary>
		/// Same 1-or-0 existence check as GroupInfoExists, run against UserInfo names.
		/// </summary>
		protected virtual bool UserInfoExists(string userName, IDbTransaction dbTransaction)
		{
			IDbDataParameter[] parameters =
			{
				DataSource.CreateParameter("@LoginName", userName),
			};

			object exists = DataSource.ExecuteScalar(@"
If EXISTS (SELECT Name FROM UserInfo WHERE Name = ?)
	SELECT 1 AS Result
ELSE 
	SELECT 0 AS Result
", dbTransaction, parameters);

			return Convert.ToBoolean(exists);
		}

		/// <summary>
		/// Stores the content and a new cache Guid in one transaction so both change together;
		/// failures roll back, log and show a message without rethrowing.
		/// </summary>
		private void UpdatePersonalConnections(string content)
		{
			using (IDbConnection connection = DataSource.CreateDbConnection())
			{
				connection.Open();
				IDbTransaction dbTransaction = connection.BeginTransaction();

				try
				{
					IDbDataParameter dataParameterPersonalConnections = DataSource.CreateParameter("@PersonalConnections", content);
					IDbDataParameter dataParameterGuid = DataSource.CreateParameter("@PersonalConnectionCacheID", Guid.NewGuid());

					IDbDataParameter[] parameters = { dataParameterPersonalConnections, dataParameterGuid, DataSource.CreateParameter("@ID", SecurityManager.UserInfoID) };

					DataSource.ExecuteNonQuery("UPDATE UserInfo SET PersonalConnections = ?, PersonalConnectionCacheID = ? WHERE ID = ?;", dbTransaction, parameters);

					dbTransaction.Commit();
				}
				catch (Exception ex)
				{
					Rollback(dbTransaction);
					LogManager.LogError(ex);
					UIManager.ShowValidationMessage(MsgResources.UnableToSavePersonalConnectionsCrLfCrLf + ex.Message);
				}
			}
		}

		/// <summary>
		/// Serialises SecurityManager.CustomSecurity to XML and writes it to the current user's
		/// row.
		/// </summary>
		private void UpdateUserSettings()
		{
			using (IDbConnection connection = DataSource.CreateDbConnection())
			{
				connection.Open();
				IDbTransaction dbTransaction = connection.BeginTransaction();

				try
				{
					IDbDataParameter[] parameters =
					{
						DataSource.CreateParameter("@CustomSecurity", ProtectCustomSecurityXml(SecurityManager.UserInfoID.ToString(), SecurityManager.CustomSecurity.ToXml())),
						DataSource.CreateParameter("@ID", SecurityManager.UserInfoID)
					};

					DataSource.ExecuteNonQuery("UPDATE UserInfo SET CustomSecurity = ? WHERE ID = ?;", dbTransaction, parameters);

					dbTransaction.Commit();

					// Listeners are notified only after the commit succeeds.
					NotifyCurrentUserInfoChanged();
				}
				catch (Exception ex)
				{
					Rollback(dbTransaction);
					LogManager.LogError(ex);
					UIManager.ShowValidationMessage(MsgResources.UnableToSaveUser + Environment.NewLine + Environment.NewLine + ex.Message);
				}
			}
		}
	}
}
