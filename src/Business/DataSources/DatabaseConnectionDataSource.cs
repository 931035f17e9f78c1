/*
 * Base class for data sources kept in a relational database, reached through ADO.NET interfaces
 * with OLE DB as the default provider. It covers schema upgrades, loading and saving connection
 * records, and small query helpers. Upgrades work from an ordered list of SQL actions that
 * subclasses register while the base constructor runs; the stored Version indexes into that list.
 * Loading connections runs one batched command whose result sets are read in order: changed rows,
 * deleted rows when intelligent caching is on, then the cache version. The rows are then decrypted
 * and deserialized into Connection objects. Every save path opens a transaction, checks whether
 * each row exists, and then inserts or updates it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
	/// <summary>This is the class for Database Data Sources.
	/// </summary>
	public abstract class DatabaseConnectionDataSource : BaseConnectionDataSource
	{
		#region Fields

		/// <summary>
		/// Column names in the settings row; CacheFieldName picks between the two, and
		/// ProcessDataSourceSettings reads ConnectionCacheID.
		/// </summary>
		private const string CONNECTIONCACHEID = "ConnectionCacheID";
		private const string INTELLIGENTCACHEID = "IntelligentCacheID";

		/// <summary>
		/// Upgrade actions in registration order; position i holds the step that moves the database
		/// from version i to i+1, so Count is the target version.
		/// </summary>
		private readonly List<DatabaseUpgradeAction> actions = new List<DatabaseUpgradeAction>();
        /// <summary>
        /// Raw multi-line text as set by the user; the property getter normalizes line endings
        /// before InjectAdvancedSettings splits it on "\n".
        /// </summary>
        private string advancedParameters;

		#endregion

		#region Constructors

		/// <summary>
		/// RegisterUpgradeActions is a virtual call made from the base constructor, so overrides
		/// run before any derived constructor body and must not rely on fields assigned there. The
		/// actions list already exists because field initializers run first.
		/// </summary>
		protected DatabaseConnectionDataSource()
		{
			PrepareUpgrade();
		}

		#endregion

		#region Properties

		public abstract string ConnectionString { get; }

        /// <summary>
        /// Converts every "\r\n" and lone "\r" to "\n", so "A=1\r\nB=2\rC=3" comes back as
        /// "A=1\nB=2\nC=3"; null or empty comes back as an empty string.
        /// </summary>
        public string AdvancedParameters
        {
            get
            {
                if (string.IsNullOrEmpty(advancedParameters))
                {
                    return string.Empty;
                }
                var sanitized = advancedParameters.NullToEmpty().Replace("\r\n", "\n");
                return sanitized.Replace("\r", "\n");
            }
            set { advancedParameters = value; }
        }

	    /// <summary>
	    /// Returns the settings column name that matches the current caching mode.
	    /// </summary>
	    public string CacheFieldName
		{
			get
			{
				return SessionCachingType == SessionCachingType.IntelligentCaching ?
					INTELLIGENTCACHEID : CONNECTIONCACHEID;
			}
		}

		public virtual string DBScriptCommentPrefix
		{
			get { return "-- "; }
		} 

		/// <summary>
		/// Builds one script for a full install. For two actions and a non-empty DBScriptInit it
		/// emits "-- Initialization - Version 1.0", the init SQL, "-- Version 1.1", action 0, "--
		/// Version 1.2", action 1, and finally the version update with every "?" replaced by 2.
		/// Each block is followed by UpgradeScriptSeparator.
		/// </summary>
		public virtual string DBScriptFullUpgrade
		{
			get
			{
				StringBuilder script = new StringBuilder();
				if (!string.IsNullOrEmpty(DBScriptInit))
				{
					script.AppendLine(DBScriptCommentPrefix + "Initialization - Version 1.0");
					script.AppendLine(DBScriptInit);
					script.AppendLine(UpgradeScriptSeparator +"\r\n");
				}

				for (int i = 0; i < actions.Count; i++)
				{
					DatabaseUpgradeAction action = actions[i];

					script.AppendLine(DBScriptCommentPrefix + "Version 1." + (i + 1));
					script.AppendLine(action.Statement);
					script.AppendLine(UpgradeScriptSeparator +"\r\n");
				}

				script.AppendLine(DBScriptCommentPrefix + "Set the database version");
				script.AppendLine(UpdateDatabaseVersionScript.Replace("?", actions.Count.ToString(CultureInfo.InvariantCulture)));
				script.AppendLine(UpgradeScriptSeparator);

				return script.ToString();
			}
		}

		public virtual string DBScriptInit
		{
			get { return null; }
		}

		/// <summary>
		/// A negative stored version means no upgrade is reported. Otherwise an upgrade is due
		/// while the version is below the number of registered actions; for example, version 3 with
		/// 5 actions returns true.
		/// </summary>
		public override bool IsUpgradeRequired
		{
			get
			{
				int currentVersion = Version;
				if (currentVersion < 0)
				{
					return false;
				}

				return currentVersion < actions.Count;
			}
		}

		public virtual int MaxUpgradeRetry
		{
			get { return 0; }
		}

		/// <summary>
		/// Excluded from XML serialization. Upgrade ORs it with its own silent argument, so setting
		/// it suppresses the confirmation prompt.
		/// </summary>
		[XmlIgnore]
		public bool SilentUpdate { get; set; }

		public override bool SupportOfflineMode
		{
			get { return true; }
		}

		/// <summary>
		/// Holds a single positional "?" placeholder, bound by a parameter in UpdateDatabaseVersion
		/// and replaced by literal text in DBScriptFullUpgrade.
		/// </summary>
		public virtual string UpdateDatabaseVersionScript
		{
			get { return "UPDATE DatabaseInfo SET DatabaseVersion=?"; }
		}

		/// <summary>
		/// This is backslash alone.
		/// </summary>
		protected virtual string SQLBackslash
		{
			get { return @"\"; }
		}

		protected virtual string SQLConcatPrefix
		{
			get { return string.Empty; }
		}

		protected virtual string SQLConcatSeperator
		{
			get { return "+"; }
		}

		protected virtual string SQLLikeEscape
		{
			get { return ""; }
		}

		/// <summary>
		/// Highest Version across Connections and ConnectionHistory. CreateGetConnectionsCommand
		/// appends it as the last statement of the batch, and ReadCacheVersion reads it as the new
		/// cache version.
		/// </summary>
		protected virtual string SQLMaxVersion
		{
			get
			{
				return @"select max(Version) from (select max(c.Version) as Version from Connections c union all select max(c.Version) as Version from ConnectionHistory c) a;";
			}
		}

		protected virtual bool SupportAttachmentCount
		{
			get { return false; }
		}

		protected virtual bool SupportTodoOpenCount
		{
			get { return false; }
		}

		protected virtual string UpgradeScriptSeparator
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Read from global options on every access, so a change to the option takes effect on the
		/// next load.
		/// </summary>
		private static bool RunMultiThreaded
		{
			get { return !OptionManager.Options.DisableMultiThreadLoading; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Joins the predicates with " AND " and adds no WHERE keyword; ["A=1","B=2"] gives "A=1
		/// AND B=2", and null or an empty list gives "".
		/// </summary>
		public static string BuildPredicates(List<string> predicates)
		{
			if ((predicates == null) || (predicates.Count == 0))
			{
				return string.Empty;
			}

			StringBuilder where = new StringBuilder();
			for (int i = 0; i < predicates.Count; i++)
			{
				if (i > 0)
				{
					where.Append(" AND ");
				}
				where.Append(predicates[i]);
			}
			return where.ToString();
		}

		/// <summary>
		/// Swallows any exception thrown by the rollback, so a catch block that calls it can still
		/// log and report the original error.
		/// </summary>
		public static void Rollback(IDbTransaction dbTransaction)
		{
			if (dbTransaction == null)
			{
				return;
			}
			try
			{
				dbTransaction.Rollback();
			}
			catch { }
		}

		/// <summary>
		/// An empty string, or text that ToGuid maps to Guid.Empty, becomes DBNull so the column is
		/// stored as NULL rather than as an all-zero GUID.
		/// </summary>
		public static object ToDBGuid(string value)
		{
			if (string.IsNullOrEmpty(value) ||
				(value.ToGuid() == Guid.Empty))
			{
				return DBNull.Value;
			}
			return new Guid(value);
		}

		/// <summary>
		/// Returns null for an empty connection string, and several callers check for that before
		/// opening. Subclasses can override this to use another provider.
		/// </summary>
		public virtual IDbConnection CreateDbConnection(string connectionString)
		{
			if (string.IsNullOrEmpty(connectionString))
			{ 
				return null;
			}
			return new OleDbConnection(connectionString);
		}

		public IDbConnection CreateDbConnection()
		{
			return CreateDbConnection(ConnectionString);
		}

		/// <summary>
		/// Null is replaced with DBNull because ADO.NET treats a null parameter Value as unset
		/// rather than as SQL NULL. The parameter object itself comes from the virtual
		/// CreateParameter().
		/// </summary>
		public virtual IDbDataParameter CreateParameter(string name, object value)
		{
			IDbDataParameter parameter = CreateParameter();
			parameter.ParameterName = name;
			if (value == null)
			{
				value = DBNull.Value;
			}
			parameter.Value = value;

			return parameter;
		}

		/// <summary>
		/// Deletes a connection.
		/// </summary>
		/// <param name="connection"> The connection.</param>
		/// <returns> True on success</returns>
		public override bool DeleteConnection(Connection connection)
		{
			if (connection == null)
			{
				return false;
			}

			using (IDbConnection dbConnection = CreateDbConnection())
			{
				if (dbConnection == null)
				{
					return false;
				}
				dbConnection.Open();
				IDbTransaction transaction = dbConnection.BeginTransaction();
				try
				{
					Todo.DeleteTodos(connection, transaction);

					DeleteConnection(connection, transaction);
					//Delete the attachments
					Attachment.DeleteAttachments(connection, transaction);

					transaction.Commit();

					return true;
				}
				catch (Exception ex)
				{
					Rollback(transaction);
					LogManager.LogError(ex);
					UIManager.ShowMessage(ex.ToString());
				}
			}

			return false;
		}

		public int ExecuteNonQuery(string sql)
		{
			return ExecuteNonQuery(sql, (IDbDataParameter[])null);
		}

		/// <summary>
		/// Opens its own connection and disposes it when done. The overloads that take a connection
		/// assume the caller has already opened it.
		/// </summary>
		public int ExecuteNonQuery(string sql, IDbDataParameter[] parameters)
		{
			using (IDbConnection connection = CreateDbConnection())
			{
				connection.Open();
				using (IDbCommand runner = CreateDbCommand(sql, connection))
				{
					if (parameters != null)
					{
						AddParameters(runner, parameters);
					}
					PrepareDbCommand(runner);
					return runner.ExecuteNonQuery();
				}
			}
		}

		public int ExecuteNonQuery(string sql, IDbTransaction dbTransaction)
		{
			return ExecuteNonQuery(sql, dbTransaction, (IDbDataParameter[])null);
		}

		/// <summary>
		/// The command must carry the transaction, because OLE DB rejects commands on a connection
		/// that has a pending local transaction without it.
		/// </summary>
		public int ExecuteNonQuery(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters)
		{
			IDbConnection dbConnection = dbTransaction.Connection;
			using (IDbCommand runner = CreateDbCommand(sql, dbConnection))
			{
				runner.Transaction = dbTransaction;
				AddParameters(runner, parameters);
				PrepareDbCommand(runner);
				return runner.ExecuteNonQuery();
			}
		}

		public int ExecuteNonQuery(string sql, IDbConnection dbConnection)
		{
			return ExecuteNonQuery(sql, dbConnection, (IDbDataParameter[])null);
		}

		public int ExecuteNonQuery(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
		{
			using (IDbCommand runner = CreateDbCommand(sql, dbConnection))
			{
				AddParameters(runner, parameters);
				PrepareDbCommand(runner);
				return runner.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// DBNull maps to default(T). Otherwise the result is unboxed directly, so T must match the
		/// provider's exact type; asking for int when the provider returns a long throws
		/// InvalidCastException.
		/// </summary>
		public T ExecuteScalar<T>(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters)
		{
			using (IDbCommand runner = CreateDbCommand(sql, dbTransaction.Connection))
			{
				runner.Transaction = dbTransaction;
				AddParameters(runner, parameters);
				PrepareDbCommand(runner);
				object value = runner.ExecuteScalar();
				if (value == DBNull.Value)
				{
					return default(T);
				}
				return (T)value;
			}
		}

		public T ExecuteScalar<T>(string sql)
		{
			return this.ExecuteScalar<T>(sql, (IDbDataParameter[])null);
		}

		public T ExecuteScalar<T>(string sql, IDbDataParameter[] parameters)
		{
			using (IDbConnection connection = CreateDbConnection())
			{
				connection.Open();
				using (IDbCommand runner = CreateDbCommand(sql, connection))
				{
					if (parameters != null)
					{
						AddParameters(runner, parameters);
					}
					PrepareDbCommand(runner);
					object value = runner.ExecuteScalar();
					if (value == DBNull.Value)
					{
						return default(T);
					}
					return (T)value;
				}
			}
		}

		public T ExecuteScalar<T>(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
		{
			using (IDbCommand runner = CreateDbCommand(sql, dbConnection))
			{
				AddParameters(runner, parameters);
				PrepareDbCommand(runner);
				object value = runner.ExecuteScalar();
				if (value == DBNull.Value)
				{
					return default(T);
				}
				return (T)value;
			}
		}

		/// <summary>
		/// These int overloads use Convert.ToInt32, which accepts any numeric type, so COUNT(*)
		/// results work whatever width the provider returns them in.
		/// </summary>
		public int ExecuteScalar(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters)
		{
			using (IDbCommand runner = CreateDbCommand(sql, dbTransaction.Connection))
			{
				runner.Transaction = dbTransaction;
				AddParameters(runner, parameters);
				PrepareDbCommand(runner);
				object value = runner.ExecuteScalar();
				if (value == DBNull.Value)
				{
					return 0;
				}
				return Convert.ToInt32(value);
			}
		}

		public int ExecuteScalar(string sql, params IDbDataParameter[] parameters)
		{
			using (IDbConnection connection = CreateDbConnection())
			{
				connection.Open();
				using (IDbCommand runner = CreateDbCommand(sql, connection))
				{
					AddParameters(runner, parameters);
					PrepareDbCommand(runner);
					object value = runner.ExecuteScalar();
					if (value == DBNull.Value)
					{
						return 0;
					}
					return Convert.ToInt32(value);
				}
			}
		}

		public int ExecuteScalar(string sql, IDbConnection dbConnection)
		{
			return ExecuteScalar(sql, dbConnection, (IDbDataParameter[])null);
		}

		public int ExecuteScalar(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
		{
			using (IDbCommand runner = CreateDbCommand(sql, dbConnection))
			{
				AddParameters(runner, parameters);
				PrepareDbCommand(runner);
				object value = runner.ExecuteScalar();
				if (value == DBNull.Value)
				{
					return 0;
				}
				return Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// The base form sends the whole script as one parameterless command on the given
		/// connection.
		/// </summary>
		public virtual int ExecuteScript(string script, IDbConnection connection)
		{
			return this.ExecuteNonQuery(script, connection, (IDbDataParameter[])null);
		}

		public virtual int ExecuteScript(string script, IDbTransaction dbTransaction)
		{
			return this.ExecuteNonQuery(script, dbTransaction, (IDbDataParameter[])null);
		}

		/// <summary>
		/// Loads connections and refreshes ConnectionCacheVersion. The returned array holds the
		/// deletion markers read from history first, followed by the decrypted connections.
		/// </summary>
		public override Connection[] GetConnections()
		{
		    using (new DebugStopwatch("Database.GetConnections", true, 2))
		    {
                using (IDbConnection dbConnection = CreateDbConnection())
                {
                    if (dbConnection == null)
                    {
                        return new Connection[] { };
                    }

                    using (IDbCommand dbCommand = CreateGetConnectionsCommand(dbConnection))
                    {
                        List<Connection> deep;
                        byte[] version;
                        int deleteCount;
                        List<DatabaseConnectionInformation> connectionInfos = ReadConnections(dbCommand, out deep, out version, out deleteCount);
                        // Stored before decryption, so the next intelligent-cache query asks only
                        // for rows newer than this load.
                        ConnectionCacheVersion = version;

                        DecryptAndDesrializeConnections(connectionInfos, deep);

                        LogGetConnectionsResult(deleteCount, deep);

                        //Connection cleanup, the Data property was allocated by ReadConnection
                        foreach (var connection in connectionInfos)
                        {
                            // Decryption has finished by this point, so releasing each entry's
                            // Data is safe.
                            connection.Dispose();
                        }
                        return deep != null ? deep.ToArray() : new Connection[] { };
                    }
                }
		    }
		}

		/// <summary>
		/// Fills a DataSet through the provider adapter and returns only its first table, so any
		/// further result sets in the batch are dropped.
		/// </summary>
		public DataTable GetData(string sql, params IDbDataParameter[] parameters)
		{
			using (IDbConnection dbConnection = CreateDbConnection())
			{
				dbConnection.Open();
				using (IDbCommand dbCommand = CreateDbCommand(sql, dbConnection))
				{
					AddParameters(dbCommand, parameters);
					PrepareDbCommand(dbCommand);
					IDbDataAdapter adapter = CreateDbDataAdapter(dbCommand);

					DataSet dataSet = new DataSet();
					adapter.Fill(dataSet);
					return dataSet.Tables[0];
				}
			}
		}

		/// <summary>
		/// Returns null when no transaction is given, instead of opening a connection of its own.
		/// </summary>
		public DataTable GetData(string sql, IDbDataParameter[] parameters, IDbTransaction dbTransaction)
		{
			if (dbTransaction == null)
			{
				return null;
			}
			using (IDbCommand dbCommand = CreateDbCommand(sql, dbTransaction.Connection))
			{
				dbCommand.Transaction = dbTransaction;
				AddParameters(dbCommand, parameters);
				PrepareDbCommand(dbCommand);
				IDbDataAdapter adapter = CreateDbDataAdapter(dbCommand);

				DataSet dataSet = new DataSet();
				adapter.Fill(dataSet);
				return dataSet.Tables[0];
			}
		}

		public override DataSourceSettings GetDataSourceSettings()
		{
			DataSourceSettings settings = new DataSourceSettings();

			settings.SecurityProviderName = DefaultSecurityProvider.ProviderName;

			return settings;
		}

		/// <summary>
		/// Reads only the first column; NULL and empty strings are skipped, so the result can have
		/// fewer entries than there were rows.
		/// </summary>
		public string[] GetDataStrings(string sql, params IDbDataParameter[] parameters)
		{
			using (IDbConnection dbConnection = CreateDbConnection())
			{
				dbConnection.Open();
				using (IDbCommand dbCommand = CreateDbCommand(sql, dbConnection))
				{
					AddParameters(dbCommand, parameters);
					PrepareDbCommand(dbCommand);
					List<string> result = new List<string>();
					using (IDataReader dataReader = dbCommand.ExecuteReader())
					{
						while (dataReader.Read())
						{
							if (!dataReader.IsDBNull(0))
							{
								string value = dataReader.GetString(0);
								if (!string.IsNullOrEmpty(value))
								{
									result.Add(value);
								}
							}
						}
					}
					return result.ToArray();
				}
			}
		}

		/// <summary>
		/// GUIDs and strings are stored as upper-case text. A Guid becomes its hyphenated "D" form
		/// in upper case, null or an empty string becomes DBNull, and any other type passes through
		/// unchanged.
		/// </summary>
		public virtual object GetGuidValue(object id)
		{
			if (id == null)
			{
				return DBNull.Value;
			}

			// Handles a nullable GUID with no value by returning DBNull before the Guid branch
			// below runs.
			if (id is Guid?)
			{
				Guid? nullableId = (Guid?)id;
				if (!nullableId.HasValue)
				{
					return DBNull.Value;
				}

				id = ((Guid?)id).Value;
			}

			if (id is Guid)
			{
				Guid guidId = (Guid)id;
				return guidId.ToString().ToUpper();
			}
			else if (id is string)
			{
				string stringId = (string)id;
				if (string.IsNullOrEmpty(stringId))
				{
					return DBNull.Value;
				}

				return stringId.ToUpper();
			}

			return id;
		}

		/// <summary>
		/// An empty cached ID always counts as changed. Otherwise the cached value is compared
		/// case-insensitively with GetConnectionCacheID, which returns an empty string in this base
		/// class.
		/// </summary>
		public override bool HasSecurityChanged()
		{
			if (String.IsNullOrEmpty(ConnectionCacheID))
			{
				return true;
			}
			string cacheID = GetConnectionCacheID();
			return !ConnectionCacheID.AreCaseInsensitiveEquals(cacheID);
		}

		/// <summary>
		/// In intelligent-caching mode the stored version is compared with the database's current
		/// maximum; in any other mode the base class decides.
		/// </summary>
		public override bool HasSessionChanged()
		{
			if (SessionCachingType == SessionCachingType.IntelligentCaching && SupportIntelligentCaching)
			{
				byte[] newVersion = GetMaxSessionVersion();
				return !VersionEqual(newVersion);
			}
			return base.HasSessionChanged();
		}

		/// <returns>True if an update was occured</returns>
		public override bool? SaveConnection(Connection connection)
		{
		    // Returns null on null input, when no database connection could be created, or on
		    // failure. Otherwise it returns true when the row already existed and was updated, and
		    // false when it was inserted.
		    using (new DebugStopwatch("Database.SaveConnection"))
		    {
                if (connection == null)
                {
                    return null;
                }

                using (IDbConnection dbConnection = CreateDbConnection())
                {
                    if (dbConnection == null)
                    {
                        return null;
                    }
                    dbConnection.Open();
                    using (IDbTransaction transaction = dbConnection.BeginTransaction())
                    {
                        try
                        {
                            // Reuses the batch save with a one-element array, so a single save
                            // takes the same exists-then-insert-or-update path.
                            bool update = SaveConnections(new[] { connection }, transaction,
                                SecurityManager.Provider);
                            transaction.Commit();
                            return update;
                        }
                        catch (Exception ex)
                        {
                            Rollback(transaction);
                            LogManager.LogError(ex);
                            UIManager.ShowMessage(ex.ToString());
                            return null;
                        }
                    }
                }
		    }
		}

		/// <summary>
		/// A user without a UserInfo row first gets an internal one; if that cannot be created,
		/// nothing is saved.
		/// </summary>
		public override void SaveConnectionOverrides()
		{
			if (!SecurityManager.UserInfoID.HasValue)
			{
				if (!Security.CreateInternalUserInfo())
				{
					return;
				}
				// The pending overrides string is captured before LoadSecurity and put back
				// afterwards, so reloading security does not replace the value that is about to be
				// written.
				object saverStructure = ConnectionOverrideManager.ConnectionUserOverridesSaverString;
				SecurityManager.LoadSecurity();
				ConnectionOverrideManager.ConnectionUserOverridesSaverString = saverStructure;
			}

			UpdateUserOverrides();
		}

		/// <returns>True if the connections were saved</returns>
		public override bool SaveConnections(Connection[] connections)
		{
			// Returns true only after the commit. Any exception rolls back every connection in the
			// batch, and a message is shown.
			if (connections == null)
			{
				return false;
			}
			using (IDbConnection dbConnection = CreateDbConnection())
			{
				if (dbConnection == null)
				{
					return false;
				}
				dbConnection.Open();
				using (var dbTransaction = dbConnection.BeginTransaction())
				{
					try
					{
						SaveConnections(connections, dbTransaction, SecurityManager.Provider);

						dbTransaction.Commit();

						return true;
					}
					catch (Exception ex)
					{
						Rollback(dbTransaction);
						LogManager.LogError(ex);
						UIManager.ShowMessage(ex.ToString());
						return false;
					}
				}
			}
		}

        /// <summary>
        /// Save connections in the current transaction
        /// </summary>
        /// <param name="connections">The connections to save</param>
        /// <param name="dbTransaction">The transaction to use</param>
        /// <param name="securityProvider">The security provider use for encryption</param>
        /// <returns>True if an update was occured</returns>
        public bool SaveConnections(IEnumerable<Connection> connections, IDbTransaction dbTransaction, ISecurityProvider securityProvider)
		{
			// Becomes true if at least one connection already existed. Three connections of which
			// one exists give true; all-new connections give false.
			bool hasUpdated = false;
		    // Materialized once, so the sequence is enumerated a single time and
		    // AfterSaveConnections receives exactly the items that were saved.
		    var connectionList = connections.ToList();
            foreach (var connection in connectionList)
			{
				// Each existence check runs inside the same transaction, so it sees rows written
				// earlier in this batch.
				bool isUpdate = ConnectionExists(connection.ID, dbTransaction);
				if (isUpdate)
				{
					UpdateConnection(connection, dbTransaction, securityProvider);
				}
				else
				{
					InsertConnection(connection, dbTransaction, securityProvider);
				}
				hasUpdated |= isUpdate;
			}
            AfterSaveConnections(connectionList, dbTransaction);
			return hasUpdated;
		}

		/// <summary>
		/// Binds the version number to the script's single "?" placeholder; with OLE DB, parameters
		/// are matched by position, not by name.
		/// </summary>
		public virtual void UpdateDatabaseVersion(int versionNumber, IDbConnection connection)
		{
			string statement = UpdateDatabaseVersionScript;
			IDbDataParameter[] parameters = new IDbDataParameter[]
				{
					this.CreateParameter("@DatabaseVersion", versionNumber)
				};
			this.ExecuteNonQuery(statement, connection, parameters);
		}

		public virtual void UpdateDatabaseVersion(int versionNumber, IDbTransaction transaction)
		{
			string statement = UpdateDatabaseVersionScript;
			IDbDataParameter[] parameters = new IDbDataParameter[]
				{
					this.CreateParameter("@DatabaseVersion", versionNumber)
				};
			this.ExecuteNonQuery(statement, transaction, parameters);
		}

		/// <summary>
		/// Returns true when no upgrade is needed or when all steps succeed. On failure, the steps
		/// already done stay recorded through Version, and a later call resumes from there.
		/// </summary>
		public override bool Upgrade(bool silent)
		{
			if (!IsUpgradeRequired)
			{
				return true;
			}

			// When not silent, the user can decline. Declining still returns true if the
			// AllowNonUpgradedDataSource option permits using a database that has not been
			// upgraded.
			silent = silent || SilentUpdate;

			if (!silent)
			{
				if (
					!UIManager.ShowConfirmationMessage(string.Format("{0}{1}{1}{2}: {3}{1}{4}: {5}{1}{6}: {7}",
																	 MsgResources.
																		ADatabaseUpgradeIsRequiredIfYouDontUpgradeTheDataSourceWillNotBeAvailableUpgradeNow,
																	 Environment.NewLine,
																	 UIResources.lblDataSourceName, Name,
																	 UIResources.lblCurrentVersion, Version,
																	 UIResources.lblTargetVersion, actions.Count)))
				{
					if (OptionManager.Options.AllowNonUpgradedDataSource)
					{
						return true;
					}
					return false;
				}
			}
			try
			{
				string message =
					silent
						? MsgResources.InitializingDataSource
						: MsgResources.UpgradingDatabase;

				UIManager.ShowWaitProgress(message, 500);

				// Runs only the missing steps. With Version 3 and 5 actions it runs actions[3] and
				// actions[4], leaving Version at 5.
				for (int i = Version; i < actions.Count; i++)
				{
					LogManager.LogInfo(string.Format("Upgrading database for data source '{1}' with version {0}", i, Name));
					if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
					{
						LogManager.LogDebug("EXECUTING \r\n" + actions[i].Statement, DebugLevel.Debug);
					}

					try
					{
						// Exceptions from the hook are logged and ignored. Only a failure of the
						// action itself aborts the upgrade.
						BeforeExecuteUpgrade(actions[i]);
					}
					catch (Exception ex)
					{
						LogManager.LogSilentError("BeforeExecuteUpgrade failed with error:");
						LogManager.LogSilentError(ex, true);
					}

					actions[i].Execute(this);
					LogManager.LogDebug("EXECUTED \r\n", DebugLevel.Debug);

					try
					{
						AfterExecuteUpgrade(actions[i]);
					}
					catch (Exception ex)
					{
						LogManager.LogSilentError("AfterExecuteUpgrade failed with error:");
						LogManager.LogSilentError(ex, true);
					}

					// Saved after each step, so an exception in a later step leaves the version at
					// the last completed action.
					Version = i + 1;
				}
				AfterUpgrade(silent);
				return true;
			}
			catch (Exception ex)
			{
				LogManager.LogSilentError(ex, true);
				UIManager.ShowValidationMessage(MsgResources.ADatabaseUpgradeIsRequiredConnectTo + ex.Message);
				return false;
			}
			finally
			{
				UIManager.HideWaitProgress();
			}
		}

	    /// <summary>
	    /// Empty hook called inside the save transaction after all rows are written; overrides
	    /// share that transaction, so their failure rolls back the whole save.
	    /// </summary>
	    internal virtual void AfterSaveConnections(IEnumerable<Connection> connections, IDbTransaction dbTransaction)
	    {
	    }

        /// <summary>
        /// Does nothing when the array is null or empty. Parameters are added in array order, and
        /// that order must match the "?" placeholders.
        /// </summary>
        protected static void AddParameters(IDbCommand dbCommand, IDbDataParameter[] dbParameters)
		{
			if (ArrayUtils.IsNullOrEmpty(dbParameters))
			{
				return;
			}

			foreach (IDbDataParameter dbParameter in dbParameters)
			{
				dbCommand.Parameters.Add(dbParameter);
			}
		}

		/// <summary>
		/// Same as ReadNullGuid, but a NULL column or a null reader yields Guid.Empty.
		/// </summary>
		protected static Guid ReadGuid(IDataReader dataReader, int columnIndex)
		{
			Guid? value = DatabaseConnectionDataSource.ReadNullGuid(dataReader, columnIndex);
			if (value != null)
			{
				return value.Value;
			}
			return Guid.Empty;
		}

		/// <summary>
		/// A NULL column or a null reader yields 0; the column must be readable with GetInt32.
		/// </summary>
		protected static int ReadInt(IDataReader dataReader, int columnIndex)
		{
			if (dataReader == null)
			{
				return 0;
			}
			if (dataReader.IsDBNull(columnIndex))
			{
				return 0;
			}
			return dataReader.GetInt32(columnIndex);
		}

		/// <summary>
		/// Providers may return either a Guid or text, so text is parsed with the Guid constructor,
		/// which throws FormatException on malformed input.
		/// </summary>
		protected static Guid? ReadNullGuid(IDataReader dataReader, int columnIndex)
		{
			if (dataReader == null)
			{
				return null;
			}
			if (dataReader.IsDBNull(columnIndex))
			{
				return null;
			}
			object reader = dataReader.GetValue(columnIndex);

			if (reader is Guid)
			{
				return (Guid)reader;
			}
			return new Guid(reader.ToString());
		}

		protected static string ReadNullString(IDataReader dataReader, int columnIndex)
		{
			if (dataReader == null)
			{
				return null;
			}
			if (dataReader.IsDBNull(columnIndex))
			{
				return null;
			}
			return dataReader.GetString(columnIndex);
		}

		/// <summary>
		/// Builds the parameter from the command's own factory, so it matches the command's
		/// provider; a null command is ignored.
		/// </summary>
		protected void AddParameter(IDbCommand dbCommand, string name, object value)
		{
			if (dbCommand == null)
			{
				return;
			}

			IDbDataParameter idParameter = dbCommand.CreateParameter();
			idParameter.ParameterName = name;
			idParameter.Value = value;
			dbCommand.Parameters.Add(idParameter);
		}

		protected virtual void AfterExecuteUpgrade(DatabaseUpgradeAction action)
		{
		}

		/// <summary>
		/// After a successful upgrade, a success message is shown unless the run was silent.
		/// </summary>
		protected virtual void AfterUpgrade(bool silent)
		{
			if (silent)
			{
				return;
			}
			UIManager.ShowMessage(BusinessResources.DatabaseUpgradeSuccessful);
		}

		protected virtual void BeforeExecuteUpgrade(DatabaseUpgradeAction action)
		{
		}

		/// <summary>
		/// Check if a connection exists.
		/// </summary>
		/// <returns>True if at least one row exists</returns>
		protected bool ConnectionExists(Guid connectionID, IDbTransaction transaction)
		{
			// The ID goes through GetGuidValue so it matches the upper-case text form the save
			// paths write.
			IDbDataParameter[] parameters = new IDbDataParameter[]
                {
                    this.CreateParameter("@Id", GetGuidValue(connectionID))
                };

			// COUNT is converted with Convert.ToInt32, so any numeric result type works; any count
			// above zero means the row exists.
			int count = this.ExecuteScalar("SELECT Count(*) FROM Connections where id=?", transaction, parameters);

			return count > 0;
		}

		/// <summary>
		/// Attaches the command to the given connection but not to any transaction; the transaction
		/// overloads set that separately.
		/// </summary>
		protected virtual IDbCommand CreateDbCommand(string sql, IDbConnection dbConnection)
		{
			IDbCommand dbCommand = dbConnection.CreateCommand();
			dbCommand.CommandText = sql;
			return dbCommand;
		}

		protected virtual IDbDataAdapter CreateDbDataAdapter(IDbCommand dbCommand)
		{
			IDbDataAdapter dataAdapter = new OleDbDataAdapter();
			dataAdapter.SelectCommand = dbCommand;
			return dataAdapter;
		}

		protected virtual IDbDataParameter CreateParameter()
		{
			return new OleDbParameter();
		}

		protected override SecuritySubDataSource CreateSecuritySubDataSource()
		{
			return new DatabaseSecuritySubDataSource();
		}

		protected virtual void DeleteConnection(Connection connection, IDbTransaction dbTransaction)
		{
			// When version history is supported, the row is first stamped with the deleting user
			// and UTC time in the same transaction, and only then deleted.
			if (Log.IsVersionHistorySupported)
			{
				List<IDbDataParameter> parameters = new List<IDbDataParameter>();

				parameters.Add(CreateParameter("@ModifiedDate", DateTime.Now.ToUniversalTime()));
				parameters.Add(CreateParameter("@ModifiedUsername", ToDBString(SecurityManager.CurrentWindowsUserName)));
				parameters.Add(
					CreateParameter("@ModifiedLoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)));
				parameters.Add(CreateParameter("@ID", GetGuidValue(connection.ID)));

				this.ExecuteNonQuery("UPDATE Connections SET ModifiedDate = ?, ModifiedUsername = ?, ModifiedLoggedUserName = ? WHERE ID=?", dbTransaction, parameters.ToArray());
			}
			// A new parameter array is built because the parameters added to the update command
			// above stay attached to that command.
			IDbDataParameter[] dbParameters = new IDbDataParameter[]
			    {
			        this.CreateParameter("@ID", GetGuidValue(connection.ID))
			    };
			this.ExecuteNonQuery("DELETE FROM Connections WHERE ID=?", dbTransaction, dbParameters);
		}

		protected virtual string GetConnectionCacheID()
		{
			return string.Empty;
		}

		/// <summary>
		/// The base class always reports the minimum version; subclasses that support intelligent
		/// caching override it.
		/// </summary>
		protected virtual byte[] GetMaxSessionVersion()
		{
			return BaseConnectionDataSource.MinVersion;
		}

		protected virtual string InjectAdvancedSettings(string connectionString)
        {
            // Entries whose trimmed text ends in "=" have no value and are skipped. For example,
            // "Server=x" with parameters "Timeout=30\nApp=" becomes "Server=x;Timeout=30;".
            var advancedParameters = AdvancedParameters.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (advancedParameters.Length == 0)
            {
                return connectionString;
            }
            connectionString = connectionString.EnsureTraillingString(";");
            return advancedParameters.Where(param => !param.Trim().EndsWith("=")).Aggregate(connectionString, (current, param) => current + param.EnsureTraillingString(";"));
        }

		/// <summary>
		/// If encryption produces nothing, no row is written and the method returns without error.
		/// </summary>
		protected void InsertConnection(Connection connection, IDbTransaction dbTransaction, ISecurityProvider securityProvider)
		{
			string data = securityProvider.Encrypt(this, connection);
			if (string.IsNullOrEmpty(data))
			{
				return;
			}

			//Set insert query
			string sqlStatement = "INSERT INTO Connections (ID, Data) VALUES (?, ?)";

			// The advanced table has indexed columns for name, type, group and metadata beside the
			// encrypted Data, so queries can filter without decrypting.
			if (IsAdvancedDataSource)
			{
				sqlStatement =
					"INSERT INTO Connections (ID, Data, SecurityGroup, Name, ConnectionType, ConnectionSubType, GroupName, MetaData, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName, UnsafePassword) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			}

			// The parameter order below must follow the column list exactly, because OLE DB binds
			// "?" by position: ID, Data, SecurityGroup, … , UnsafePassword.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(CreateParameter("@ID", GetGuidValue(connection.ID)));
			parameters.Add(CreateParameter("@Data", data));

			if (IsAdvancedDataSource)
			{
				object id = connection.SecurityGroup;
				// An empty security group is stored as NULL, not as an all-zero GUID.
				if (id.ToGuid() == Guid.Empty)
				{
					id = DBNull.Value;
				}
				parameters.Add(CreateParameter("@SecurityGroup", id));
				parameters.Add(CreateParameter("@Name", connection.Name));
				parameters.Add(CreateParameter("@ConnectionType", connection.ConnectionType));
				parameters.Add(CreateParameter("@ConnectionSubType", connection.ConnectionSubType));
				parameters.Add(CreateParameter("@GroupName", connection.Group));
				parameters.Add(CreateParameter("@MetaData", RDMOBusinessHelper.GetMetaDataString(connection)));
				parameters.Add(CreateParameter("@ModifiedDate", DateTime.Now.ToUniversalTime()));
				parameters.Add(CreateParameter("@ModifiedUsername", ToDBString(SecurityManager.CurrentWindowsUserName)));
				parameters.Add(
					CreateParameter("@ModifiedLoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)));

				// Always adds the UnsafePassword parameter, even as NULL, so the twelfth
				// placeholder is bound.
				SetUnsafePasswordParameter(connection, parameters);
			}
			this.ExecuteNonQuery(sqlStatement, dbTransaction, parameters.ToArray());
		}

		protected virtual void PrepareDbCommand(IDbCommand dbCommand)
		{

		}

		/// <summary>
		/// An empty table gives default settings that are not saved. An empty Settings column gives
		/// defaults that are saved. Deserialized settings without a DBID get a new upper-case GUID
		/// and are saved.
		/// </summary>
		protected virtual DataSourceSettings ProcessDataSourceSettings(DataTable dataTable)
		{
			if (dataTable.Rows.Count == 0)
			{
				return DataSourceManager.CreateNewDataSourceSettings();
			}
			// The cache ID is taken from the first row before the settings text is checked, so it
			// is set even when defaults are returned.
			ConnectionCacheID = dataTable.Rows[0][CONNECTIONCACHEID].ToString();

			var serializedSettings = dataTable.Rows[0]["Settings"].ToString();
			if (string.IsNullOrEmpty(serializedSettings))
			{
				var response = DataSourceManager.CreateNewDataSourceSettings();
				SaveDataSourceSettings(response);
				return response;
			}
			try
			{
                var settings = SerializationManager.LoadObjectFromString<DataSourceSettings>(serializedSettings, false);
                if (string.IsNullOrEmpty(settings.DBID))
                {
                    settings.DBID = Guid.NewGuid().ToString().ToUpperInvariant();
                    SaveDataSourceSettings(settings);
                }
			    return settings;
			}
			catch (Exception ex)
			{
				// Bad settings text is logged and, at any debug level above zero, shown raw. The
				// caller then gets unsaved defaults, so the stored row is left unchanged.
				LogManager.LogError(ex.ToString());
				if (OptionManager.Options.DebugLevel > 0)
				{
					UIManager.ShowErrorMessage(serializedSettings, false);
				}
				return DataSourceManager.CreateNewDataSourceSettings();
			}
		}

		/// <summary>
		/// Each action is numbered Count+1, so the first registered action is number 1.
		/// Registration order defines the upgrade order.
		/// </summary>
		protected virtual void RegisterUpgradeAction(string sql, bool allowTransaction = true, string token = null)
		{
			DatabaseUpgradeAction action = new DatabaseUpgradeAction(sql, this.actions.Count + 1);
			action.AllowTransaction = allowTransaction;
			action.Token = token;
			this.actions.Add(action);
		}

		/// <summary>
		/// Called once from the base constructor; implementations register every upgrade step
		/// through RegisterUpgradeAction.
		/// </summary>
		protected abstract void RegisterUpgradeActions();

		protected void UpdateConnection(Connection connection, IDbTransaction dbTransaction, ISecurityProvider securityProvider)
		{
			string data = securityProvider.Encrypt(this, connection);
			if (string.IsNullOrEmpty(data))
			{
				return;
			}
			// The WHERE ID placeholder comes last, so the ID parameter is added after all SET
			// parameters.
			string sqlStatement = "UPDATE Connections SET Data=? WHERE ID = ?";

			if (IsAdvancedDataSource)
			{
				sqlStatement =
					"UPDATE Connections SET Data = ?, SecurityGroup = ?, Name = ? , ConnectionType = ?, ConnectionSubType = ?, GroupName = ?, MetaData = ?, ModifiedDate = ?, ModifiedUsername = ?, ModifiedLoggedUserName = ?, UnsafePassword = ? WHERE ID=?";
			}

			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(CreateParameter("@Data", data));

			if (IsAdvancedDataSource)
			{
				object id = connection.SecurityGroup;
				if (id.ToGuid() == Guid.Empty)
				{
					id = DBNull.Value;
				}
				parameters.Add(CreateParameter("@SecurityGroup", id));
				parameters.Add(CreateParameter("@Name", connection.Name));
				parameters.Add(CreateParameter("@ConnectionType", connection.ConnectionType));
				parameters.Add(CreateParameter("@ConnectionSubType", connection.ConnectionSubType));
				parameters.Add(CreateParameter("@GroupName", connection.Group));
				parameters.Add(CreateParameter("@MetaData", RDMOBusinessHelper.GetMetaDataString(connection)));
				parameters.Add(CreateParameter("@ModifiedDate", DateTime.Now.ToUniversalTime()));
				parameters.Add(CreateParameter("@ModifiedUsername", ToDBString(SecurityManager.CurrentWindowsUserName)));
				parameters.Add(CreateParameter("@ModifiedLoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)));

				SetUnsafePasswordParameter(connection, parameters);
			}

			parameters.Add(CreateParameter("@ID", GetGuidValue(connection.ID)));

			this.ExecuteNonQuery(sqlStatement, dbTransaction, parameters.ToArray());
		}

		/// <summary>
		/// An empty key gives an empty string; otherwise the password is encrypted with the
		/// ConnectionUnsafePassword key.
		/// </summary>
		private static string EncryptUnsafePassword(string password)
		{
			if (string.IsNullOrEmpty(SecurityManager.ConnectionUnsafePassword))
			{
				return string.Empty;
			}

			return EncryptionUtils.Encrypt(password, SecurityManager.ConnectionUnsafePassword);
		}

		/// <summary>
		/// Logs only when multi-threaded loading is on, the detailed debug level is set, and the
		/// entry still has no Connection. The message says "decrypt" if Data is empty and
		/// "deserialize" otherwise.
		/// </summary>
		private static void LogDecryptAndDesrializeConnections(DatabaseConnectionInformation connectionInfoThread)
		{
			if (!RunMultiThreaded)
			{
				return;
			}
			if (!OptionManager.Options.IsDebugLevel(DebugLevel.LoadConnectionsDetailed))
			{
				return;
			}
			if (connectionInfoThread.Connection != null)
			{
				return;
			}

			// Falls back from the decrypted Data to the raw Value, and then to "<empty/>", so the
			// log line always shows some content.
			string data = connectionInfoThread.Data;
			if (string.IsNullOrEmpty(data))
			{
				data = connectionInfoThread.Value;
				if (string.IsNullOrEmpty(data))
				{
					data = "<empty/>";
				}
			}
			LogManager.LogDebug(
				string.Format("Connection [ID:{0}] did not multi-thread {2} [Data:{1}]",
							  connectionInfoThread.ConnectionID,
							  data,
							  string.IsNullOrEmpty(connectionInfoThread.Data) ? "decrypt" : "deserialize")
				, DebugLevel.LoadConnectionsDetailed);
		}

		/// <summary>
		/// Reads the second result set, which lists deleted connections from history, and adds a
		/// placeholder Connection for each one, marked with IntelligentCacheAction.Delete. Nothing
		/// happens if there is no further result set.
		/// </summary>
		private static void ReadDeleteConnections(IDataReader dataReader, List<Connection> result)
		{
			if (dataReader == null)
			{
				return;
			}
			if (result == null)
			{
				return;
			}

			// NextResult moves past the connection rows; this must be called after ReadConnections
			// has consumed the first result set.
			if (dataReader.NextResult())
			{
				int securityGroup = dataReader.GetOrdinal("SecurityGroup");
				int orderId = dataReader.GetOrdinal("ID");
				int typeId = dataReader.GetOrdinal("ConnectionType");
				int groupId = dataReader.GetOrdinal("GroupName");

				while (dataReader.Read())
				{
					Guid? currentSecurityGroup = ReadNullGuid(dataReader, securityGroup);
					Connection currentOrder = new Connection();
					currentOrder.ID = ReadGuid(dataReader, orderId);
					currentOrder.IntelligentCacheAction = IntelligentCacheAction.Delete;
					currentOrder.ConnectionType = (ConnectionType)ReadInt(dataReader, typeId);
					currentOrder.Group = ReadNullString(dataReader, groupId);

					if (currentSecurityGroup != null)
					{
						currentOrder.SecurityGroup = currentSecurityGroup.Value;
					}

					result.Add(currentOrder);
				}
			}
		}

		/// <summary>
		/// Maps a null string to DBNull while keeping an empty string as an empty value.
		/// </summary>
		private static object ToDBString(string value)
		{
			if (value == null)
			{
				return DBNull.Value;
			}
			return value;
		}

		/// <summary>
		/// A missing user info ID is bound as Guid.Empty rather than NULL, so the parameter always
		/// has a value.
		/// </summary>
		private void AddUserInfoParameter(IDbCommand dbCommand, string name)
		{
			if (!SecurityManager.UserInfoID.HasValue)
			{
				AddParameter(dbCommand, name, Guid.Empty);
				return;
			}
			AddParameter(dbCommand, name, SecurityManager.UserInfoID);
		}

		/// <summary>
		/// Opens the connection itself and returns a command whose text may be a batch of up to
		/// three statements, for the connection rows, deleted rows and max version.
		/// </summary>
		private IDbCommand CreateGetConnectionsCommand(IDbConnection connection)
		{
			if (connection == null)
			{
				return null;
			}

			connection.Open();

			// The basic form reads only ID and Data. The advanced form adds SecurityGroup and
			// optional count columns, with {0} to {2} left as format slots for the filter, delete
			// query and WHERE keyword.
			string sql = "SELECT ID, Data FROM Connections;";
			if (IsAdvancedDataSource)
			{
				string appendTodoOpen = string.Empty;
                string appendAttachmentCount = string.Empty;
				if (SupportAttachmentCount) appendAttachmentCount = ", c.AttachmentCount, c.AttachmentPrivateCount";
				if (SupportTodoOpenCount) appendTodoOpen = ", c.TodoOpenCount";
				sql = "SELECT c.ID, c.Data, c.SecurityGroup" + appendAttachmentCount + appendTodoOpen + " FROM Connections c {2} {0};{1}";
			}

            IDbCommand result = CreateDbCommand(sql, connection);

		    // OLE DB binds "?" by position, so any user-info parameters are added before the
		    // version parameters to line up with the earlier placeholders.
		    if (result.CommandText.Contains("?"))
		    {
		        AddUserInfoParameter(result, "@UserInfoID0");
		        AddUserInfoParameter(result, "@UserInfoID1");
		    }

			// Intelligent caching asks only for rows whose Version is greater than the cached
			// version, plus deletions and the new maximum version.
			if (SessionCachingType == SessionCachingType.IntelligentCaching && SupportIntelligentCaching)
			{
			    var tempVersion = string.Empty;
			    var versionParameters = new List<string> { "@Version0" };
			    if (result.CommandText.Contains("?"))
			    {
			        versionParameters.Add("@Version1");
			    }
			    // All version parameters carry the same cached version value, one for each "?"
			    // comparison that appears in the batch.
			    versionParameters.ForEach(v => AddParameter(result, v, ConvertVersionFromBytes(ConnectionCacheVersion)));
				AddParameter(result, "@Version2", ConvertVersionFromBytes(ConnectionCacheVersion));

				// The second statement lists connections deleted after the cached version;
				// SQLMaxVersion follows it as the third statement.
				string deleteSql =
					string.Format(
                        @"select ch.ConnectionID as ID, ch.ConnectionType, ch.SecurityGroup, ch.GroupName from ConnectionHistory ch where ch.HistoryType = 'D' and ch.Version > ?{0};{1}", tempVersion, SQLMaxVersion);

				// With no cache yet ("and 1=2"), the delete query still returns a result set with
				// the right columns but no rows, so the result set order stays fixed.
				if (VersionEqual(MinVersion))
				{
					deleteSql =
						string.Format(
                            @"select ch.ConnectionID as ID, ch.ConnectionType, ch.SecurityGroup, ch.GroupName from ConnectionHistory ch where ch.HistoryType = 'D' and ch.Version > ? and 1=2{0};{1}", tempVersion, SQLMaxVersion);
				}

				// Slot {0} becomes the version filter, {1} the delete and max-version statements,
				// and {2} "where". The remaining arguments supply "and" and dialect fragments for
				// any other placeholders the SQL contains.
				result.CommandText = string.Format(sql, "c.Version > ?", deleteSql, "where", "and", SQLConcatPrefix, SQLConcatSeperator,
												   SQLBackslash, SQLLikeEscape);
			}
			else
			{
				// Without intelligent caching, the filter slots are empty, so the advanced query
				// becomes a plain SELECT of all connections.
				result.CommandText = string.Format(sql, string.Empty, string.Empty, String.Empty, String.Empty, SQLConcatPrefix,
												   SQLConcatSeperator, SQLBackslash, SQLLikeEscape);
			}
            PrepareDbCommand(result);
			return result;
		}

		/// <summary>
		/// The batch decrypt runs first; then each entry is logged, retried if needed, and added to
		/// the result after the deletion markers already there.
		/// </summary>
		private void DecryptAndDesrializeConnections(List<DatabaseConnectionInformation> connectionInfos, List<Connection> result)
		{
			DatabaseConnectionInformation.DecryptAndDeserializeData(this, connectionInfos);

			foreach (var connectionInfo in connectionInfos)
			{
				LogDecryptAndDesrializeConnections(connectionInfo);

				// Entries that still fail after the retry are left out of the result.
				if (!VerifyDecryptAndDesrializeConnections(connectionInfo))
				{
					continue;
				}

				if (connectionInfo.Connection != null)
				{
					result.Add(connectionInfo.Connection);
				}
			}
		}

		/// <summary>
		/// The total count includes the deletion markers, so they are subtracted: 10 entries of
		/// which 2 are deletions logs "Fetched 8 sessions".
		/// </summary>
		private void LogGetConnectionsResult(int deleteCount, List<Connection> result)
		{
			if (RunMultiThreaded && SessionCachingType == SessionCachingType.IntelligentCaching)
			{
				LogManager.LogDebug(string.Format("            Connection cache version: 0x{0}", ConnectionCacheVersion.ByteArrayToHexString())
                    , DebugLevel.ConnectionCache);
			}

			LogManager.LogDebug(string.Format("            Fetched {0} sessions", result.Count - deleteCount)
                , DebugLevel.ConnectionCache);

			if (RunMultiThreaded && SessionCachingType == SessionCachingType.IntelligentCaching)
			{
				LogManager.LogDebug(string.Format("            Fetched {0} removed sessions", deleteCount)
                    , DebugLevel.ConnectionCache);
			}
		}

		private void PrepareUpgrade()
		{
			RegisterUpgradeActions();
		}

		/// <summary>
		/// Returns MinVersion unless intelligent caching is both supported and selected. In that
		/// case the third result set's single value becomes the new version, and NULL becomes
		/// MinVersion.
		/// </summary>
		private byte[] ReadCacheVersion(IDataReader dataReader)
		{
			if (dataReader == null)
			{
				return BaseConnectionDataSource.MinVersion;
			}
			if (!SupportIntelligentCaching)
			{
				return BaseConnectionDataSource.MinVersion;
			}
			if (SessionCachingType != SessionCachingType.IntelligentCaching)
			{
				return BaseConnectionDataSource.MinVersion;
			}

			if (dataReader.NextResult() && dataReader.Read())
			{
				if (dataReader[0] == DBNull.Value)
				{
					return BaseConnectionDataSource.MinVersion;
				}

				return ConvertVersionToBytes(dataReader[0]);
			}

			return BaseConnectionDataSource.MinVersion;
		}

		/// <summary>
		/// Outputs are set before the null check, so callers always get an empty list, zero
		/// deletions and MinVersion when there is no command.
		/// </summary>
		private List<DatabaseConnectionInformation> ReadConnections(IDbCommand dbCommand, out List<Connection> result, out byte[] cacheVersion, out int deleteCount)
		{
			deleteCount = 0;
			result = new List<Connection>();
			cacheVersion = BaseConnectionDataSource.MinVersion;

			var connectionInfos = new List<DatabaseConnectionInformation>();

			if (dbCommand == null)
			{
				return connectionInfos;
			}

			using (IDataReader dataReader = dbCommand.ExecuteReader())
			{
				// The result sets must be read in this order, because each step advances the
				// shared reader: connection rows, then deletions, then the cache version.
				ReadConnections(dataReader, connectionInfos);
				// Multiple Results
				ReadDeleteConnections(dataReader, result);

				// The list contains only deletion markers at this point, so its size is the
				// deletion count.
				deleteCount = result.Count();

				cacheVersion = ReadCacheVersion(dataReader);
			}

			return connectionInfos;
		}

		private void ReadConnections(IDataReader dataReader, List<DatabaseConnectionInformation> items)
		{
			if (dataReader == null)
			{
				return;
			}
			if (items == null)
			{
				return;
			}

            using (new DebugStopwatch("Reading connections from database", false, 3))
			{
                int indexId = dataReader.GetOrdinal("ID");
                int indexData = dataReader.GetOrdinal("Data");
                // Optional columns get ordinal -1 when the query did not select them; the matching
                // flags below stop those columns from being read.
                int indexAttachmentCount = SupportAttachmentCount ? dataReader.GetOrdinal("AttachmentCount") : -1;
                int indexAttachmentPrivateCount = SupportAttachmentCount ? dataReader.GetOrdinal("AttachmentPrivateCount") : -1;
                int indexTodoOpenCount = SupportTodoOpenCount ? dataReader.GetOrdinal("TodoOpenCount") : -1;
                int indexSecurityGroup = IsAdvancedDataSource ? dataReader.GetOrdinal("SecurityGroup") : -1;

                while (dataReader.Read())
                {
                    var current = new DatabaseConnectionInformation();
                    current.ConnectionID = ReadGuid(dataReader, indexId);
                    current.Value = dataReader.GetString(indexData);
                    if (SupportAttachmentCount)
                    {
                        current.AttachmentCount = ReadInt(dataReader, indexAttachmentCount);
                        current.AttachmentPrivateCount = ReadInt(dataReader, indexAttachmentPrivateCount);
                    }
                    if (SupportTodoOpenCount)
                    {
                        current.TodoOpenCount = ReadInt(dataReader, indexTodoOpenCount);
                    }

                    if (IsAdvancedDataSource)
                    {
                        current.SecurityGroup = ReadNullGuid(dataReader, indexSecurityGroup);
                    }

                    items.Add(current);
                }
			}
		}

		/// <summary>
		/// Adds the parameter in every case. Without an unsafe-password key it stays null, and
		/// CreateParameter turns that into DBNull.
		/// </summary>
		private void SetUnsafePasswordParameter(Connection connection, List<IDbDataParameter> parameters)
		{
			string unsafePassword = null;

			if (!string.IsNullOrEmpty(SecurityManager.ConnectionUnsafePassword))
			{
				unsafePassword = DatabaseConnectionDataSource.EncryptUnsafePassword(ConnectionTypeManager.GetHostPassword(connection, false));
			}

			parameters.Add(CreateParameter("@UnsafePassword", unsafePassword));
		}

		/// <summary>
		/// Writes the serialized overrides into the current user's UserInfo row in its own
		/// transaction; on failure it rolls back and shows a validation message.
		/// </summary>
		private void UpdateUserOverrides()
		{
			using (IDbConnection dbConnection = CreateDbConnection())
			{
				dbConnection.Open();
				IDbTransaction dbTransaction = dbConnection.BeginTransaction();

				try
				{
					// Parameter order matters: the overrides value binds to the SET placeholder
					// and the ID to the WHERE placeholder.
					IDbDataParameter connectionOverrides = CreateParameter("@ConnectionOverrides", ConnectionOverrideManager.ConnectionUserOverridesSaverString);

					IDbDataParameter[] parameters = new[] 
					{
						connectionOverrides,
						CreateParameter("@ID", SecurityManager.UserInfoID),
					};

					ExecuteNonQuery("UPDATE UserInfo SET ConnectionOverrides = ? WHERE ID = ?;", dbTransaction, parameters);
					dbTransaction.Commit();

				}
				catch (Exception ex)
				{
					Rollback(dbTransaction);
					LogManager.LogError(ex);
					UIManager.ShowValidationMessage(MsgResources.UnableToSaveConnectionOverridesCrLfCrLf + ex.Message);
				}
			}
		}

		/// <summary>
		/// Retries synchronously when multi-threaded loading is off or the batch pass left no
		/// Connection, and returns false if decryption or deserialization still yields nothing.
		/// </summary>
		private bool VerifyDecryptAndDesrializeConnections(DatabaseConnectionInformation connectionInfoThread)
		{
			// When multi-threaded loading is off, every entry goes through this decrypt and
			// deserialize path, not only the ones that failed.
			if (!RunMultiThreaded || (connectionInfoThread.Connection == null))
			{
				bool testLog = connectionInfoThread.Connection == null && OptionManager.Options.IsDebugLevel(DebugLevel.LoadConnectionsDetailed);
				connectionInfoThread.DecryptData(this, true);
				if (testLog)
				{
					LogManager.LogDebug(
						string.Format("Decrypt trying again... {0}",
									  string.IsNullOrEmpty(connectionInfoThread.Data) ? "failed" : "worked"), DebugLevel.LoadConnectionsDetailed);
				}
				// An empty result after decryption means the entry cannot be used, so
				// deserialization is not attempted.
				if (string.IsNullOrEmpty(connectionInfoThread.Data))
				{
					return false;
				}
				connectionInfoThread.DeserializeData(false);

				if (testLog)
				{
					LogManager.LogDebug(
						string.Format("Deserialize trying again... {0}",
									  connectionInfoThread.Connection == null ? "failed" : "worked"), DebugLevel.LoadConnectionsDetailed);
				}
				if (connectionInfoThread.Connection == null)
				{
					return false;
				}
			}
			return true;
		}

		#endregion
	}
}
