/*
 * Connects the application to a MySQL database used as its data store, and creates and upgrades
 * that database's schema. Connection strings come from Host, Port and Database plus one of three
 * credential sources: stored credentials, credentials typed into a login prompt and kept only for
 * the session, or a user name derived from the Windows account under integrated security. Queries
 * run through base-class helpers, and this class supplies the MySQL connections, parameters and
 * adapters, a ?-to-@name rewrite and the $$ script delimiter. RegisterUpgradeActions lists the
 * schema steps in a fixed order, and three of them carry tokens that BeforeExecuteUpgrade and
 * AfterExecuteUpgrade act on. Database triggers keep change IDs, row versions and history that the
 * read methods use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;
using MySql.Data.MySqlClient;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// MySQL data-source settings. Host, Port, Database, User, SafePassword, the timeouts and the
    /// flags are XML-serialized. Members marked XmlIgnore hold session-only or derived values and
    /// are never written out.
    /// </summary>
    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class MySQLConnectionDataSource : DatabaseConnectionDataSource
    {
        /// <summary>
        /// Tokens attached to particular upgrade actions in RegisterUpgradeActions.
        /// BeforeExecuteUpgrade and AfterExecuteUpgrade switch on them to do extra work for exactly
        /// those actions. CREATE_ADMIN_USER goes with the UserInfo table, INIT_DATABASE_INFO with
        /// the first DatabaseInfo insert, and GRANT_EXECUTE_PRIV with a statement whose text is
        /// never executed.
        /// </summary>
        private const string CREATE_ADMIN_USER = "CREATE_ADMIN_USER";
        private const string GRANT_EXECUTE_PRIV = "GRANT_EXECUTE_PRIV";
        private const string INIT_DATABASE_INFO = "INIT_DATABASE_INFO";

        /// <summary>
        /// Cached schema version. -1 means it has not been read yet or the last read failed, so the
        /// Version getter queries the database again. AfterUpgrade resets it to -1 so the upgraded
        /// number is read afresh.
        /// </summary>
        private int dbVersion = -1;

        #region Constructors

        /// <summary>
        /// Defaults are a 30-second connect timeout, a 60-second command timeout and port 3306. The
        /// connection-string builders leave 3306 out because it is the standard MySQL port.
        /// </summary>
        public MySQLConnectionDataSource()
        {
            Timeout = 30;
            CommandTimeout = 60;
            Port = 3306;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Locking is offered only for password logins. This matches Lock, which sets IsLocked only
        /// when IntegratedSecurity is off; under integrated security Unlock would have no password
        /// to check.
        /// </summary>
        public override bool AllowLock
        {
            get { return !IntegratedSecurity; }
        }

        /// <summary>
        /// Reported as an enterprise-category data source.
        /// </summary>
        public override DataSourceCategory Category
        {
            get { return DataSourceCategory.Enterprise; }
        }

        /// <summary>
        /// Gets or sets the command timeout in second.
        /// </summary>
        /// <value>The command timeout in second.</value>
        public int CommandTimeout { get; set; }

        /// <summary>
        /// Gets or sets the connection password.
        /// </summary>
        /// <value>The connection password.</value>
        [XmlIgnore]
        public string ConnectionPassword { get; set; }

        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <value>The connection string.</value>
        public override string ConnectionString
        {
            // Reading this property can have side effects. When AlwaysAskForPassword is set and a
            // session credential is missing, it shows a login dialog and stores the accepted
            // values in ConnectionUserName and ConnectionPassword. The dialog repeats until the
            // credentials pass or the server is unreachable. Cancelling throws
            // UserCancelConnectionException, which callers such as GetDataSourceSettings let
            // propagate.
            get
            {
                var mySqlConnectionStringBuilder = new MySqlConnectionStringBuilder()
                {
                    Server = Host,
                    Database = Database,
                    ConnectionTimeout = (uint)Timeout
                };

                // Ports 3306 and 0 are both left out, so the driver's default port applies. For
                // example, Port 3307 adds port 3307 to the string, while Port 3306 adds nothing.
                if (Port != 3306 && Port != 0)
                {
                    mySqlConnectionStringBuilder.Port = Convert.ToUInt32(Port);
                }

                // Under integrated security neither a user nor a password goes through the
                // builder. The user is appended as raw text further down instead.
                if (!IntegratedSecurity)
                {
                    if (AlwaysAskForPassword)
                    {
                        // The prompt appears only when either session value is empty. Once an
                        // earlier prompt has filled both, later reads reuse them without a dialog
                        // until ResetCredentialCache clears them.
                        if (string.IsNullOrEmpty(ConnectionPassword) || string.IsNullOrEmpty(ConnectionUserName))
                        {
                            while (true)
                            {
                                // Hides the wait progress display before every dialog, including
                                // the ones shown again after a failed attempt.
                                UIManager.HideWaitProgress();

                                // Logs the current call stack at debug level, which records which
                                // caller triggered the login prompt.
                                LogManager.LogDebug("new FrmMySQLLogin() : \r\n" + new System.Diagnostics.StackTrace(), DebugLevel.Debug);
                                // The dialog is disposed at the end of each pass, and a new one is
                                // built for every retry.
                                using (FrmMySQLLogin f = new FrmMySQLLogin())
                                {
                                    f.ConnectionDataSource = this;
                                    // UserNameEditable decides whether the user may change the
                                    // prefilled stored User name in the dialog.
                                    f.UserNameEditable = UserNameEditable;
                                    f.UserName = User;
                                    f.Database = Database;

                                    if (f.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                                    {
                                        string error;
                                        // The entered credentials are kept in two cases: the test
                                        // connection opens, or the error text contains "Unable to
                                        // connect". In the second case the server could not be
                                        // reached, so the credentials themselves could not be
                                        // judged. Any other outcome leads to the error message
                                        // below.
                                        if (TestConnection(f.UserName, f.Password, out error) || error.Contains("Unable to connect"))
                                        {
                                            ConnectionUserName = f.UserName;
                                            ConnectionPassword = f.Password;
                                            break;
                                        }

                                        // Any other failure, such as a rejected password, shows
                                        // the error and loops back to a fresh dialog.
                                        UIManager.ShowUnableToConnectToDataSource(this, error, MsgResources.TheDatabaseUserOrPasswordIsInvalid, false);
                                        continue;
                                    }

                                    // Reached only when the dialog returns something other than
                                    // OK.
                                    throw new UserCancelConnectionException();
                                }
                            }
                        }
                    }

                    // Fallbacks when a session value is still empty: the stored, decrypted
                    // Password and the stored User. With AlwaysAskForPassword off this is the
                    // normal path. The fallback also copies these values into the session fields,
                    // so later reads and Description use them.
                    if (string.IsNullOrEmpty(ConnectionPassword))
                    {
                        ConnectionPassword = Password;
                    }

                    if (string.IsNullOrEmpty(ConnectionUserName))
                    {
                        ConnectionUserName = User;
                    }

                    // Empty values are never set on the builder, so a connection without a stored
                    // password carries no password entry at all.
                    if (!string.IsNullOrEmpty(ConnectionPassword))
                    {
                        mySqlConnectionStringBuilder.Password = ConnectionPassword;
                    }

                    if (!string.IsNullOrEmpty(ConnectionUserName))
                    {
                        mySqlConnectionStringBuilder.UserID = ConnectionUserName;
                    }
                }

                string result = mySqlConnectionStringBuilder.ToString();

                // The integrated-security user is the current Windows account name shortened by
                // GetMySqlUserNameFromDomainName. It is appended after the builder output, so
                // EXAMPLE\admin.account adds ";IntegratedSecurity=yes;uid=MPLEadminaccount;".
                if (IntegratedSecurity)
                {
                    string userName = GetMySqlUserNameFromDomainName(SecurityManager.CurrentWindowsUserName);
                    result = string.Format("{0};IntegratedSecurity=yes;uid={1};", result, userName);
                }

                // InjectAdvancedSettings receives the finished string, including any
                // integrated-security suffix, as its input.
                result = InjectAdvancedSettings(result);

                return result;
            }
        }

        /// <summary>
        /// Session-only user name that is never serialized. It is set by the login prompt or copied
        /// from User, shown by Description in preference to User, and cleared by
        /// ResetCredentialCache.
        /// </summary>
        [XmlIgnore]
        public string ConnectionUserName { get; set; }

        /// <summary>
        /// Opens a short-lived connection and returns the server's "Databases" schema collection as
        /// a disconnected table. Connection errors propagate to the caller.
        /// </summary>
        public static System.Data.DataTable GetDatabases(string connectionString)
        {
            using (var conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                return conn.GetSchema("Databases");
            }
        }

        /// <summary>
        /// Turns a Windows account name into a MySQL user name: it removes every backslash and dot,
        /// then keeps only the last 16 characters when the result is longer.
        /// "EXAMPLE\admin.account" becomes "EXAMPLEadminaccount" (19 characters) and then
        /// "MPLEadminaccount". Null or empty input is returned unchanged. Integrated-security
        /// logins and the EXECUTE grants in BeforeExecuteUpgrade both use this mapping, so both
        /// name the same user.
        /// </summary>
        public static string GetMySqlUserNameFromDomainName(string userName)
        {
            if (string.IsNullOrEmpty(userName))
            {
                return userName;
            }

            string result = userName.Replace("\\", string.Empty).Replace(".", string.Empty);

            if (result.Length > 16)
            {
                result = result.Substring(result.Length - 16, 16);
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string when the connection opens and the exception message otherwise.
        /// Callers therefore check string.IsNullOrEmpty rather than catching exceptions.
        /// </summary>
        public static string TestConnection(string connectionString)
        {
            using (var conn = new MySqlConnection(connectionString))
            {
                try
                {
                    conn.Open();
                }
                catch (Exception e)
                {
                    return e.Message;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Helper for editing a connection string: it tests the string, lists the server's
        /// databases and writes the chosen name into textBox. A failed test shows a validation
        /// message and leaves the box unchanged, and so does cancelling the list.
        /// </summary>
        public static void TestDatabase(string connectionString, TextBox textBox, BaseConnectionDataSource connectionDataSource)
        {
            string error = TestConnection(connectionString);
            if (!string.IsNullOrEmpty(error))
            {
                UIManager.ShowValidationMessage(MsgResources.UnableToConnectToTheServerCrLfCrLf + error);
                return;
            }

            // GetDatabases opens a second connection, and an error there, after the test has
            // passed, is not caught here.
            DataTable dt = GetDatabases(connectionString);

            if (dt == null)
            {
                return;
            }

            // The dialog title carries the data source's type name, and the list shows the rows of
            // the schema table.
            using (FrmSelectFromList f = new FrmSelectFromList(string.Format(UIResources.FrmSelectFromList_XDataSource, connectionDataSource.DataSourceType), UIResources.FrmSelectFromList_SelectSchemaFromList, connectionDataSource.ImageLarge, dt))
            {
                UIManager.InitializeSqlServerDatabaseDataGridView(f.DataGridView);

                if (f.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return;
                }

                // Reads the selected row's "database_name" column. With no row selected, the box
                // keeps its current text.
                if (f.CurrentRow != null)
                {
                    textBox.Text = f.CurrentRow["database_name"].ToString();
                }
            }
        }

        /// <summary>
        /// Wraps the base full-upgrade script between "delimiter $$" and "delimiter ;". A MySQL
        /// command-line client then treats $$ as the statement end, matching the separator placed
        /// between procedure and trigger statements, and ; is restored at the end.
        /// </summary>
        public override string DBScriptFullUpgrade
        {
            get
            {
                string scriptFullUpgrade = base.DBScriptFullUpgrade;

                return $"delimiter {UpgradeScriptSeparator}{Environment.NewLine}{Environment.NewLine}{scriptFullUpgrade}{Environment.NewLine}delimiter ;{Environment.NewLine}";
            }
        }

        /// <summary>
        /// Minimal initial schema: a Connections table keyed by a 36-character ID with the data in
        /// a long text column. IF NOT EXISTS makes it do nothing when the table already exists.
        /// </summary>
        public override string DBScriptInit
        {
            get
            {
                return 
@"
CREATE TABLE IF NOT EXISTS `Connections`
(
    `ID` varchar(36) NOT NULL,
    `Data` longtext NOT NULL,
    CONSTRAINT `PK_Connections` PRIMARY KEY (`ID`)
);";
            }
        }

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.MySQL; }
        }

        /// <summary>
        /// Schema name. It is used in every connection string, the login dialog and the GRANT
        /// statements.
        /// </summary>
        public string Database { get; set; }

        /// <summary>
        /// The user shown is the integrated-security label, else the session user from the last
        /// prompt, else the stored User.
        /// </summary>
        public override string Description
        {
            get
            {
                string userName;

                if (IntegratedSecurity)
                {
                    userName = UIResources.chkIntegratedSecurity;
                }
                else if (!string.IsNullOrEmpty(ConnectionUserName))
                {
                    userName = ConnectionUserName;
                }
                else
                {
                    userName = User;
                }

                return string.Format(MsgResources.MySQLConnectionDataSourceDescriptionFormat, base.Description, Database, userName);
            }
        }

        /// <summary>
        /// Gets or sets the host name.
        /// </summary>
        /// <value>The host name.</value>
        public string Host { get; set; }


        public override Image ImageLarge
        {
            get { return Resources.DataSourceMySQLLarge; }
        }

        public override Image ImageSmall
        {
            get { return Resources.DataSourceMySQLSmall; }
        }

        /// <summary>
        /// When set, logins use the current Windows account (see ConnectionString) instead of User
        /// and Password, and locking is unavailable.
        /// </summary>
        public bool IntegratedSecurity { get; set; }

        public override bool IsAdvancedDataSource
        {
            get { return true; }
        }

        public override int MaxUpgradeRetry
        {
            get { return 1; }
        }

        /// <summary>
        /// Builds the same kind of string as ConnectionString but from stored settings only: it
        /// never prompts, and it never reads or sets the session credentials. Under integrated
        /// security the stored user and password are cleared before the suffix with the
        /// Windows-derived uid is added.
        /// </summary>
        public string MySqlConnectionString
        {
            get
            {
                var mySqlConnectionStringBuilder = new MySqlConnectionStringBuilder()
                {
                    Server = Host,
                    UserID = User,
                    Password = Password,
                    Database = Database,
                    ConnectionTimeout = (uint)Timeout
                };

                if (IntegratedSecurity)
                {
                    mySqlConnectionStringBuilder.Password = null;
                    mySqlConnectionStringBuilder.UserID = null;
                }

                if (Port != 3306 && Port != 0)
                {
                    mySqlConnectionStringBuilder.Port = Convert.ToUInt32(Port);
                }

                string result = mySqlConnectionStringBuilder.ToString();

                if (IntegratedSecurity)
                {
                    string userName = GetMySqlUserNameFromDomainName(SecurityManager.CurrentWindowsUserName);
                    result = string.Format("{0};IntegratedSecurity=yes;uid={1};", result, userName);
                }

                result = InjectAdvancedSettings(result);

                return result;
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        [XmlIgnore]
        public string Password
        {
            // Decrypts SafePassword with the class key on every read. A null or empty SafePassword
            // reads as an empty string without any decryption call.
            get
            {
                if (string.IsNullOrEmpty(SafePassword))
                {
                    return string.Empty;
                }

                return SecurityManager.DecryptBasic(SafePassword, Key());
            }
            set
            {
                // A null or empty value is stored as an empty SafePassword, so the getter returns
                // empty again. Any other value is stored encrypted. Because this property is
                // XmlIgnore, only the encrypted form is serialized.
                if (string.IsNullOrEmpty(value))
                {
                    SafePassword = string.Empty;
                    return;
                }

                SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        /// <summary>
        /// DefaultValue(3306) lets XML serialization omit the port when it equals 3306. After
        /// reading the settings back, the constructor's 3306 applies.
        /// </summary>
        [DefaultValue(3306)]
        public int Port { get; set; }

        /// <summary>
        /// Encrypted password text as persisted. Assign copies this form, so the copy carries the
        /// same encrypted value.
        /// </summary>
        public string SafePassword { get; set; }

        public override bool SupportDataSourceInfo
        {
            get { return true; }
        }

        public override bool SupportDataSourceInfoHtml
        {
            get { return true; }
        }

        public override bool SupportIntelligentCaching
        {
            get { return true; }
        }

        public override bool SupportPingOnline => true;

        /// <summary>
        /// Connect timeout in seconds, passed to the builders as ConnectionTimeout.
        /// </summary>
        public int Timeout { get; set; }

        public override string TypeName
        {
            get { return "MySQL"; }
        }

        public string User { get; set; }

        /// <summary>
        /// ConnectionString passes this to the login dialog, while Unlock always passes false.
        /// </summary>
        public bool UserNameEditable { get; set; }

        /// <summary>
        /// The schema version is read lazily. The first read calls FetchVersion, and any
        /// non-negative result is cached; a failed read (-1) is retried on the next access. Setting
        /// the property overwrites the cache directly.
        /// </summary>
        [XmlIgnore]
        public override int Version
        {
            get
            {
                if (dbVersion < 0)
                {
                    dbVersion = FetchVersion();
                }

                return dbVersion;
            }
            set
            {
                dbVersion = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies this instance's MySQL settings into dataSource, which is the target here,
        /// including the session credentials and the encrypted password. When dataSource is of
        /// another type, only base.Assign runs.
        /// </summary>
        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);

            MySQLConnectionDataSource d = dataSource as MySQLConnectionDataSource;

            if (d == null)
            {
                return;
            }

            d.Database = Database;
            d.IntegratedSecurity = IntegratedSecurity;
            d.SafePassword = SafePassword;
            d.Host = Host;
            d.User = User;
            d.AlwaysAskForPassword = AlwaysAskForPassword;
            d.ConnectionPassword = ConnectionPassword;
            d.ConnectionUserName = ConnectionUserName;
            d.Timeout = Timeout;
            d.CommandTimeout = CommandTimeout;
            d.UserNameEditable = UserNameEditable;
            d.AdvancedParameters = AdvancedParameters;
            d.Port = Port;
        }

        /// <summary>
        /// Version bytes are big-endian, so the 8 bytes are reversed before BitConverter reads
        /// them. On a little-endian host, bytes 00 00 00 00 00 00 01 02 decode as 258. BitConverter
        /// needs at least 8 bytes.
        /// </summary>
        public override object ConvertVersionFromBytes(byte[] bytes)
        {
            return BitConverter.ToUInt64(Enumerable.Reverse(bytes).ToArray(), 0);
        }

        /// <summary>
        /// Inverse of ConvertVersionFromBytes for ulong values: GetBytes, then reverse. On a
        /// little-endian host, 258 becomes 00 00 00 00 00 00 01 02. Values of other types go to the
        /// base conversion.
        /// </summary>
        public override byte[] ConvertVersionToBytes(object value)
        {
            if (value is ulong)
            {
                return Enumerable.Reverse(BitConverter.GetBytes((ulong)value)).ToArray();
            }

            return base.ConvertVersionToBytes(value);
        }

        /// <summary>
        /// The native MySqlConnection is used only when the UseSQLConnection option is on.
        /// PrepareDbCommand applies its parameter rewrite and command timeout under the same
        /// option, so the two must stay in step.
        /// </summary>
        public override IDbConnection CreateDbConnection(string connectionString)
        {
            if (OptionManager.Options.UseSQLConnection)
            {
                return new MySqlConnection(connectionString);
            }

            return base.CreateDbConnection(connectionString);
        }

        /// <summary>
        /// The editor frame is told this source's type before it is returned.
        /// </summary>
        public override Frames.DataSources.FreBaseDataSource CreateFrame()
        {
            var freze = new Frames.DataSources.FreMySQLDataSource();
            freze.SetDataSourceType(DataSourceType);
            return freze;
        }

        /// <summary>
        /// The info frame receives the currently active data source cast to this type, which is not
        /// necessarily this instance. It gets null when the active source is not MySQL.
        /// </summary>
        public override Frames.Embedded.FreEmbeddedView CreateFrameDataSourceInfo()
        {
            return new Frames.DataSources.FreMySQLDataSourceInfo(ConnectionManager.DataSource as MySQLConnectionDataSource);
        }

        /// <summary>
        /// After the base step, clears the stored encrypted password and turns on
        /// AlwaysAskForPassword. The next ConnectionString read then prompts, unless session
        /// credentials already exist.
        /// </summary>
        public override void DisableDataSourcePassword()
        {
            base.DisableDataSourcePassword();
            SafePassword = string.Empty;
            AlwaysAskForPassword = true;
        }

        /// <summary>
        /// Runs a multi-statement script through MySqlScript with $$ as the delimiter, so
        /// semicolons inside procedure and trigger bodies do not split statements. The connection
        /// must be a MySqlConnection, or the cast throws.
        /// </summary>
        public override int ExecuteScript(string script, IDbConnection connection)
        {
            MySqlScript sc = new MySqlScript()
            {
                Query = script,
                Delimiter = UpgradeScriptSeparator,
                Connection = (MySqlConnection)connection
            };

            return sc.Execute();
        }

        /// <summary>
        /// Runs on the transaction's connection. The transaction object itself is not handed to
        /// MySqlScript.
        /// </summary>
        public override int ExecuteScript(string script, IDbTransaction dbTransaction)
        {
            var connection = dbTransaction.Connection;
            return ExecuteScript(script, connection);
        }

        /// <summary>
        /// First tries the column named by CacheFieldName, aliased as ConnectionCacheID so
        /// ProcessDataSourceSettings always sees the same column name.
        /// </summary>
        public override DataSourceSettings GetDataSourceSettings()
        {
            DataTable dt;

            try
            {
                dt = GetData($"SELECT Settings, {CacheFieldName} as ConnectionCacheID FROM DatabaseInfo");
            }
            catch (UserCancelConnectionException)
            {
                throw;
            }
            catch
            {
                // Any other failure retries with the ConnectionCacheID column directly.
                dt = GetData("SELECT Settings, ConnectionCacheID FROM DatabaseInfo");
            }

            return ProcessDataSourceSettings(dt);
        }

        /// <summary>
        /// Transactional variant with the same first query but no fallback, so a failure propagates
        /// into the caller's transaction handling.
        /// </summary>
        public DataSourceSettings GetDataSourceSettings(IDbTransaction dbTransaction)
        {
            string sqlSelect = $"SELECT Settings, {CacheFieldName} as ConnectionCacheID FROM DatabaseInfo";

            DataTable dt = GetData(sqlSelect, null, dbTransaction);

            return ProcessDataSourceSettings(dt);
        }

        /// <summary>
        /// Reads every Connections row that has a security group and ConnectionType 25, using a
        /// fresh connection, then decrypts and deserializes the rows. Returns an empty array when
        /// no connection can be created.
        /// </summary>
        public override Connection[] GetSecureConnectionGroups()
        {
            using (IDbConnection connection = CreateDbConnection())
            {
                if (connection == null)
                {
                    return new Connection[0];
                }

                var securityGroups = new System.Collections.Generic.List<DatabaseConnectionInformation>();

                connection.Open();

                using (IDbCommand dbCommand = CreateDbCommand("SELECT `ID`, `Data`, `SecurityGroup` FROM `Connections` WHERE `SecurityGroup` IS NOT NULL AND `ConnectionType` = 25;", connection))
                {
                    // Called explicitly because this command is built by hand. Under
                    // UseSQLConnection it also applies CommandTimeout; the query has no ?
                    // placeholders, so the rewrite changes nothing.
                    PrepareDbCommand(dbCommand);

                    using (IDataReader reader = dbCommand.ExecuteReader())
                    {
                        // Ordinals are looked up once by name, so the loop does not depend on
                        // column order.
                        int rId = reader.GetOrdinal("ID");
                        int rData = reader.GetOrdinal("Data");
                        int rSecurityGroup = reader.GetOrdinal("SecurityGroup");

                        while (reader.Read())
                        {
                            // A row that fails to read is logged and skipped, so the remaining
                            // rows still load.
                            try
                            {
                                DatabaseConnectionInformation info = new DatabaseConnectionInformation()
                                {
                                    ConnectionID = ReadGuid(reader, rId),
                                    Value = reader.GetString(rData),
                                    SecurityGroup = ReadNullGuid(reader, rSecurityGroup)
                                };

                                securityGroups.Add(info);
                            }
                            catch (Exception ex)
                            {
                                LogManager.LogDebugError(ex);
                            }
                        }
                    }
                }

                // Decryption and deserialization run over the collected rows after the reader has
                // been closed.
                return DatabaseConnectionInformation.DecryptAndDeserializeData(this, securityGroups);
            }
        }

        /// <summary>
        /// Marks the source locked only for password logins. Under integrated security only the
        /// base step runs.
        /// </summary>
        public override void Lock()
        {
            base.Lock();

            if (!IntegratedSecurity)
            {
                IsLocked = true;
            }
        }

        /// <summary>
        /// Quick reachability check. It returns false for an empty host. It returns true without
        /// any probe when the ping method is Ping or the host name contains "localhost" in any
        /// letter case. Otherwise it probes Host and Port through PingManager. Any exception is
        /// logged and yields false.
        /// </summary>
        public override bool PingOnline()
        {
            try
            {
                if (string.IsNullOrEmpty(Host))
                {
                    return false;
                }

                if (PingOnlineMethod == PingOnlineMethod.Ping)
                {
                    return true;
                }

                if (Host.ToLower().Contains("localhost"))
                {
                    return true;
                }

                IsOnlineParameters p = new IsOnlineParameters(Host, Port);
                return PingManager.IsOnline(p);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }
        }

        /// <summary>
        /// Saves the connections and, when given, the data-source settings in one transaction, so
        /// both are committed together or both rolled back. Returns false when no connection can be
        /// created or when any step throws, after showing the error text.
        /// </summary>
        public override bool ReSaveConnections(Connection[] connections, DataSourceSettings dataSourceSettings)
        {
            using (IDbConnection dbConnection = CreateDbConnection())
            {
                if (dbConnection == null)
                {
                    return false;
                }

                dbConnection.Open();

                using (IDbTransaction dbTransaction = dbConnection.BeginTransaction())
                {
                    try
                    {
                        SaveConnections(connections, dbTransaction, SecurityManager.Provider);

                        if (dataSourceSettings != null)
                        {
                            SaveDataSourceSettings(dataSourceSettings, dbTransaction);
                        }

                        dbTransaction.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // The full exception text, stack included, is shown to the user after the
                        // rollback.
                        Rollback(dbTransaction);
                        UIManager.ShowErrorMessage(ex.ToString(), false);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the session credentials and the cache ID. With AlwaysAskForPassword on, the next
        /// ConnectionString read prompts again; with it off, that read refills them from the stored
        /// User and Password.
        /// </summary>
        public override void ResetCredentialCache()
        {
            ConnectionPassword = string.Empty;
            ConnectionUserName = string.Empty;
            ConnectionCacheID = string.Empty;
        }

        /// <summary>
        /// Wrapper that opens its own transaction around the overload below. Errors are rolled back
        /// and shown, not rethrown, so the caller cannot tell success from failure.
        /// </summary>
        public override void SaveDataSourceSettings(DataSourceSettings dataSourceSettings)
        {
            using (IDbConnection dbConnection = CreateDbConnection())
            {
                if (dbConnection == null)
                {
                    return;
                }

                dbConnection.Open();

                using (IDbTransaction dbTransaction = dbConnection.BeginTransaction())
                {
                    try
                    {
                        SaveDataSourceSettings(dataSourceSettings, dbTransaction);
                        dbTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        Rollback(dbTransaction);
                        UIManager.ShowMessage(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Serializes the settings to a string and writes it into every DatabaseInfo row;
        /// INIT_DATABASE_INFO leaves that table with a single row.
        /// </summary>
        public void SaveDataSourceSettings(DataSourceSettings dataSourceSettings, IDbTransaction dbTransaction)
        {
            var parameterSettings = new System.Collections.Generic.List<IDbDataParameter>();
            parameterSettings.Add(CreateParameter("@Settings", SerializationManager.SaveObjectToString(dataSourceSettings)));

            // Under the UseSQLConnection rewrite the positional ? becomes the parameter name,
            // giving "UPDATE `DatabaseInfo` SET `Settings`=@Settings".
            ExecuteNonQuery("UPDATE `DatabaseInfo` SET `Settings`=?", dbTransaction, parameterSettings.ToArray());
        }

        /// <summary>
        /// Asks for the password of the current session user, whose name cannot be changed in the
        /// dialog. IsLocked is cleared only when a test connection with the entered credentials
        /// opens. A wrong password shows the error and returns false; cancelling returns false with
        /// no message. The entered password is not stored in the session fields.
        /// </summary>
        public override bool Unlock()
        {
            LogManager.LogDebug("new FrmMySQLLogin() : \r\n" + new System.Diagnostics.StackTrace(), DebugLevel.Debug);
            using (FrmMySQLLogin f = new FrmMySQLLogin())
            {
                f.UserNameEditable = false;
                f.UserName = ConnectionUserName;
                f.Database = Database;

                if (f.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    string error;
                    if (TestConnection(f.UserName, f.Password, out error))
                    {
                        IsLocked = false;
                        return true;
                    }

                    UIManager.ShowErrorMessage(MsgResources.InvalidPasswordEntered + "\r\n\r\n" + error, false);
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// After connections are saved inside a transaction, runs pr_ExecuteGroupChanged so entries
        /// queued in GroupChanged by the Connections triggers are processed in that same
        /// transaction. Without a transaction nothing runs, and queued rows wait for the next
        /// transactional save.
        /// </summary>
        internal override void AfterSaveConnections(IEnumerable<Connection> connections, IDbTransaction dbTransaction)
        {
            if (dbTransaction == null)
            {
                return;
            }

            ExecuteNonQuery("CALL pr_ExecuteGroupChanged();", dbTransaction);
        }

        /// <summary>
        /// Runs after an upgrade action has executed. For the UserInfo creation step it inserts the
        /// current logged-in user as an administrator, unless that user is already a system
        /// administrator, so the new table starts with an administrator row.
        /// </summary>
        protected override void AfterExecuteUpgrade(DatabaseUpgradeAction action)
        {
            switch (action.Token)
            {
                case CREATE_ADMIN_USER:
                    {
                        if (Security.IsSystemAdministrator)
                        {
                            return;
                        }

                        // The three ? placeholders in the INSERT take these values in order: the
                        // name, the full name (the same text) and an empty CustomSecurity XML
                        // document.
                        var parameters = new IDbDataParameter[]
                        {
                            CreateParameter("@Name", Security.CurrentLoggedUserName),
                            CreateParameter("@FullName", Security.CurrentLoggedUserName),
                            CreateParameter("@CustomSecurity", "<?xml version=\"1.0\"?>\r\n<CustomSecurity />")
                        };

                        // The new ID comes from UUID(). IsAdministrator, CanAdd, CanDelete and
                        // CanEdit are 1, DataSourceID matches the column's default, and the
                        // account is enabled and not locked out.
                        ExecuteNonQuery(@"INSERT INTO `UserInfo` (`ID`,`Name`,`FullName`,`IsAdministrator`,`CanAdd`,`CanDelete`,`CanEdit`,`ConnectionOverrides`,`CustomSecurity`,`IsTemplate`,`DataSourceID`,`CanAddCredentials`,`CanAddDataEntry`,`CanEditCredentials`,`CanEditDataEntry`,`CanDeleteCredentials`,`CanDeleteDataEntry`,`IsEnabled`,`Email`,`IsOwner`,`Password`,`PasswordSalt`,`IsLockedOut`,`LastLoginDate`,`LastPasswordChangedDate`,`LastLockoutDate`,`FailedPasswordAttemptCount`,`FailedPasswordAttemptWindowStart`,`UserType`)
VALUES (UUID(), ?, ?, 1, 1, 1, 1, '', ?, 0, '00000000-0000-0000-0000-000000000000', NULL, NULL, NULL, NULL, NULL, NULL, 1, NULL, 0, NULL, NULL, 0, NULL, NULL, NULL, 0, NULL, 0);", parameters);
                    }
                    break;
            }
        }

        /// <summary>
        /// Called after the upgrade.
        /// </summary>
        /// <param name="silent">if set to <c>true</c> [silent].</param>
        protected override void AfterUpgrade(bool silent)
        {
            // Makes the next Version read query the upgraded database instead of returning the
            // cached pre-upgrade number. It runs before base.AfterUpgrade, so any Version read
            // made there already re-queries.
            dbVersion = -1;
            base.AfterUpgrade(silent);
        }

        /// <summary>
        /// Runs before an upgrade action executes, and may replace its execution.
        /// </summary>
        protected override void BeforeExecuteUpgrade(DatabaseUpgradeAction action) 
        {
            switch (action.Token)
            {
                case INIT_DATABASE_INFO:
                    {
                        // INIT_DATABASE_INFO empties DatabaseInfo before the action inserts its
                        // row with DatabaseVersion 0. A rerun then leaves exactly one row instead
                        // of failing on the DatabaseVersion primary key.
                        long? count = ExecuteScalar<long?>("select count(*) from `DatabaseInfo`");

                        if (count.HasValue && count.Value > 0)
                        {
                            ExecuteNonQuery("delete from `DatabaseInfo`");
                        }                        
                    }
                    break;
                case GRANT_EXECUTE_PRIV:
                    {
                        // GRANT_EXECUTE_PRIV: the registered SQL text is never executed. Instead,
                        // each name in UserInfo is granted EXECUTE on the whole current database
                        // for any host ('%').
                        action.SkipExecute = true;

                        DataTable dt = GetData("select Name from userinfo;");

                        using (IDbConnection conn = CreateDbConnection())
                        {
                            conn.Open();

                            foreach (DataRow row in dt.Rows)
                            {
                                string name = row[0].ToString();

                                // Domain-style names that contain a backslash are mapped the same
                                // way as integrated-security logins. For example,
                                // "EXAMPLE\admin.account" becomes 'MPLEadminaccount'.
                                if (name.Contains("\\"))
                                {
                                    name = GetMySqlUserNameFromDomainName(name);
                                }

                                try
                                {
                                    // Backticks in the database name and single quotes in the user
                                    // name are doubled so they stay inside their quoting, and a
                                    // null Database becomes an empty name. Each grant is attempted
                                    // separately and any failure is ignored, so the remaining
                                    // users are still processed.
                                    string sqlGrant = string.Format("GRANT EXECUTE ON `{0}`.* TO '{1}'@'%';", (Database ?? string.Empty).Replace("`", "``"), name.Replace("'", "''"));
                                    ExecuteNonQuery(sqlGrant, conn);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }                        
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates the attachment sub data source.
        /// </summary>
        /// <returns>AttachmentSubDataSource.</returns>
        protected override AttachmentSubDataSource CreateAttachmentSubDataSource()
        {
            return new MySQLAttachmentSubDataSource();
        }

        /// <summary>
        /// The given command becomes the adapter's select command.
        /// </summary>
        protected override IDbDataAdapter CreateDbDataAdapter(IDbCommand dbCommand)
        {
            IDbDataAdapter adapter = new MySqlDataAdapter();
            adapter.SelectCommand = dbCommand;
            return adapter;
        }

        protected override InformationSubDataSource CreateInformationSubDataSource()
        {
            return new MySQL.MySQLInformationSubDataSource();
        }

        protected override LogSubDataSource CreateLogSubDataSource()
        {
            return new MySQLLogSubDataSource();
        }

        /// <summary>
        /// All parameters are MySqlParameter. The overloads below add an explicit MySqlDbType and
        /// size.
        /// </summary>
        protected override IDbDataParameter CreateParameter()
        {
            return new MySqlParameter();
        }

        protected internal IDbDataParameter CreateParameter(string parameterName, MySqlDbType dbType)
        {
            return new MySqlParameter(parameterName, dbType);
        }

        protected internal IDbDataParameter CreateParameter(string parameterName, MySqlDbType dbType, int size)
        {
            return new MySqlParameter(parameterName, dbType, size);
        }

        protected override SecuritySubDataSource CreateSecuritySubDataSource()
        {
            return new MySQLSecuritySubDataSource();
        }

        /// <summary>
        /// Creates the todo sub data source.
        /// </summary>
        /// <returns>TodoSubDataSource.</returns>
        protected override TodoSubDataSource CreateTodoSubDataSource()
        {
            return new MySQL.MySQLTodoSubDataSource();
        }

        /// <summary>
        /// Reads the change ID that triggers renew through pr_UpdateConnectionCache and
        /// pr_UpdateConnectionIntelligentCache. CacheFieldName chooses the column, and the alias
        /// keeps the result name fixed.
        /// </summary>
        protected override string GetConnectionCacheID()
        {
            return ExecuteScalar<string>($"SELECT {CacheFieldName} as ConnectionCacheID From DatabaseInfo LIMIT 1;");
        }

        /// <summary>
        /// Returns the latest row version from the versioning table, which ROW_VERSION keeps at a
        /// single row. When no row exists yet (null), it falls back to the base value; otherwise
        /// the ulong is converted to big-endian bytes.
        /// </summary>
        protected override byte[] GetMaxSessionVersion()
        {
            ulong? version = ExecuteScalar<ulong?>(SQLMaxVersion);

            if (!version.HasValue)
            {
                return base.GetMaxSessionVersion();
            }

            return ConvertVersionToBytes(version.Value);
        }

        /// <summary>
        /// Only the native MySqlConnection path gets the rewrite and the timeout. The other
        /// connection path keeps the ? placeholders as written.
        /// </summary>
        protected override void PrepareDbCommand(IDbCommand dbCommand)
        {
            if (!OptionManager.Options.UseSQLConnection)
            {
                return;
            }

            // Transform 
            // select * from abc where id = ?
            // to 
            // select * from abc where id = @id
            string sqlCmd = dbCommand.CommandText;

            // Each parameter replaces the next remaining ?, so parameters must be added in the
            // order their placeholders appear. A ? inside a string literal also counts as a
            // placeholder.
            foreach (IDbDataParameter parameter in dbCommand.Parameters)
            {
                sqlCmd = StringUtils.ReplaceFirst(sqlCmd, "?", parameter.ParameterName);
            }
            
            dbCommand.CommandText = sqlCmd;

            // A CommandTimeout of 0 or less leaves the command's own timeout in place.
            if (CommandTimeout > 0)
            {
                dbCommand.CommandTimeout = CommandTimeout;
            }
        }

        /// <summary>
        /// Normalizes every script to CRLF line endings. CRLF is first folded to LF, so the second
        /// step cannot produce CR CR LF. Then each {0} is replaced by the $$ separator, so any
        /// literal brace in a script would have to be doubled for string.Format.
        /// </summary>
        protected override void RegisterUpgradeAction(string sql, bool allowTransaction = true, string token = null)
        {
            sql = sql.Replace("\r\n", "\n").Replace("\n", "\r\n");
            sql = string.Format(sql, UpgradeScriptSeparator);
            base.RegisterUpgradeAction(sql, allowTransaction, token);
        }

        /// <summary>
        /// Declares the whole schema as an ordered list of actions, and that order must be kept.
        /// Later steps depend on earlier ones: triggers call procedures created before them, and
        /// foreign keys name tables from earlier steps. Each {0} becomes $$, the delimiter
        /// ExecuteScript gives MySqlScript.
        /// </summary>
        protected override void RegisterUpgradeActions()
        {
            // DatabaseInfo holds the schema version, the serialized settings and the change ID,
            // with DatabaseVersion as the primary key.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `DatabaseInfo` (
        `DatabaseVersion` int,
        `Settings` longtext NULL,
        `ID` varchar(36) NOT NULL Default '00000000-0000-0000-0000-000000000000',
        `ConnectionCacheID` varchar(36) NULL,
        CONSTRAINT `PK_DatabaseInfo` PRIMARY KEY (`DatabaseVersion`)
);");

            // Inserts the first row with version 0 and a fresh UUID as its change ID. It is tagged
            // INIT_DATABASE_INFO, so BeforeExecuteUpgrade clears existing rows first.
            RegisterUpgradeAction("INSERT INTO `DatabaseInfo` (`DatabaseVersion`, `ConnectionCacheID`) VALUES (0, UUID());", token: INIT_DATABASE_INFO);

            // Registered with allowTransaction false. string.Format leaves the $DATABASENAME$ text
            // untouched.
            RegisterUpgradeAction("ALTER DATABASE `$DATABASENAME$` charset=utf8;", false);

            // Tagged CREATE_ADMIN_USER, so AfterExecuteUpgrade adds the current user once this
            // table exists.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `UserInfo`
(
    `ID` varchar(36) NOT NULL,
    `Name` varchar(100),
    `FullName` varchar(100),
    `IsAdministrator` bit NOT NULL,
    `CanAdd` bit NOT NULL,
    `CanDelete` bit NOT NULL,
    `CanEdit` bit NOT NULL,
    `ConnectionOverrides` longtext NULL,
    `CustomSecurity` longtext NULL,
    `IsTemplate` bit NOT NULL default 0,
    `DataSourceID` varchar(36) NOT NULL Default '00000000-0000-0000-0000-000000000000',
    `CanAddCredentials` bit NULL,
    `CanAddDataEntry` bit NULL,
    `CanEditCredentials` bit NULL,
    `CanEditDataEntry` bit NULL,
    `CanDeleteCredentials` bit NULL,
    `CanDeleteDataEntry` bit NULL,
    `IsEnabled` int NOT NULL DEFAULT 1,
    `CreationDate` Datetime NULL,
    `Email` VARCHAR(200) NULL,
    `IsOwner` bit NOT NULL Default 0,
    `Password` varchar(128) NULL,
    `PasswordSalt` varchar(128) NULL,
    `IsLockedOut` bit NOT NULL DEFAULT 0,
    `LastLoginDate` datetime NULL,
    `LastPasswordChangedDate` datetime NULL,
    `LastLockoutDate` datetime NULL,
    `FailedPasswordAttemptCount` int NOT NULL DEFAULT 0,
    `FailedPasswordAttemptWindowStart` datetime NULL,
    `UserType` int NOT NULL Default 0,
    CONSTRAINT `PK_UserInfo` PRIMARY KEY (`ID`)
);", token: CREATE_ADMIN_USER);

            // GroupInfo must exist before UserGroupInfo, Customer and the Connections
            // SecurityGroup foreign key refer to it.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `GroupInfo`
(
    `ID` varchar(36) NOT NULL,
    `Name` varchar(50),
    `Description` varchar(200),
    `DataSourceID` varchar(36) NOT NULL Default '00000000-0000-0000-0000-000000000000',
    `CreationDate` Datetime NULL,
    CONSTRAINT `PK_GroupInfo` PRIMARY KEY (`ID`)
);");

            // Links users to groups. Both foreign keys need the UserInfo and GroupInfo tables from
            // the two steps before.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `UserGroupInfo`
(
    `ID` varchar(36) NOT NULL,
    `UserInfoID` varchar(36),
    `GroupInfoID` varchar(36),
    `Settings` longtext NULL,
    `DataSourceID` varchar(36) NOT NULL Default '00000000-0000-0000-0000-000000000000',
    `CreationDate` Datetime NULL,
    `CanAdd` bit NOT NULL Default 1,
    `CanEdit` bit NOT NULL Default 1,
    `CanDelete` bit NOT NULL Default 1,
    CONSTRAINT `PK_UserGroupInfo` PRIMARY KEY (`ID`),
    CONSTRAINT `FK_UserGroupInfo_UserInfo` FOREIGN KEY (`UserInfoID`) REFERENCES UserInfo(`ID`),
    CONSTRAINT `FK_UserGroupInfo_GroupInfo` FOREIGN KEY (`GroupInfoID`) REFERENCES GroupInfo(`ID`)
);");

            // MySQL allows IF only inside stored programs, so the conditional column change is
            // wrapped in a temporary run_script procedure that is created, called and dropped. {0}
            // ends each of those statements, so the semicolons inside BEGIN...END stay part of the
            // body.
            RegisterUpgradeAction(@"
DROP PROCEDURE IF EXISTS run_script
{0}

CREATE PROCEDURE run_script()
BEGIN
    -- add a column safely
    IF NOT EXISTS( SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='SecurityGroup' AND TABLE_NAME='Connections') THEN
        ALTER TABLE `Connections` ADD `SecurityGroup` varchar(36) NULL;
        ALTER TABLE `Connections` ADD CONSTRAINT `FK_Connections_GroupInfo` FOREIGN KEY (`SecurityGroup`) REFERENCES GroupInfo(`ID`);
    END IF;

    ALTER TABLE `Connections` MODIFY ID varchar(36) CHARACTER SET utf8;
END
{0}

CALL run_script()
{0}

DROP PROCEDURE IF EXISTS run_script
");

            // Its foreign key to GroupInfo needs that table from an earlier step.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `Customer`
(
    `ID` varchar(36) NOT NULL,
    `SecurityGroup` varchar(36) null,
    `Data` Text,
    `CreationDate` Datetime NULL,
    CONSTRAINT `FK_Customer_GroupInfo` FOREIGN KEY (`SecurityGroup`) REFERENCES GroupInfo(`ID`),
    CONSTRAINT `PK_Customer` PRIMARY KEY (`ID`)
);");

            // Session log table. Its foreign keys need Customer and UserInfo from earlier steps.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `ConnectionLog`
(
    `ID` varchar(36) NOT NULL,
    `Username` VARCHAR(256),
    `MachineName` VARCHAR(256),
    `Message` VARCHAR(1000),
    `MessageType` int,
    `ConnectionName` VARCHAR(512), 
    `ConnectionTypeName` VARCHAR(512), 
    `ConnectionID` varchar(36),
    `StartDateTime` datetime,
    `EndDateTime` datetime,
    `LoggedUserName` varchar(256) NULL,
    `GroupName` varchar(512) NULL,
    `StartDateTimeUTC` datetime NULL,
    `EndDateTimeUTC` datetime NULL,
    `Cost` numeric(10,2) NULL,
    `Comment` longtext NULL,    
    `Prompt` longtext NULL,    
    `Data` longtext NULL,    
    `CustomerID` varchar(36) null,
    `ManualEndDateTime` datetime NULL,
    `UserInfoID` varchar(36) null,
    `ManualClosedBy` varchar(256) null,
    `SecurityGroup` varchar(36) null,
    `SupportClose` bit null,
    `OpenMode` int null,
    `CloseMode` int null,
    `HostName` varchar(100) null,
    `IsEmbedded` bit null,
    `ClosePrompt` longtext NULL,
    `Status` varchar(50) NULL,
    `ActivityDuration` int NULL,
    `DataSourceID` varchar(36) NOT NULL Default '00000000-0000-0000-0000-000000000000',
    `CreationDate` Datetime NULL,
    `ActiveTime` int NULL,
    CONSTRAINT `FK_ConnectionLog_Customer` FOREIGN KEY (`CustomerID`) REFERENCES Customer(ID),
    CONSTRAINT `FK_ConnectionLog_UserInfo` FOREIGN KEY (`UserInfoID`) REFERENCES UserInfo(ID),
    CONSTRAINT `PK_ConnectionLog` PRIMARY KEY (`ID`)
);");

            // AttachmentData starts as blob, and a later step widens it to MEDIUMBLOB.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `Attachment`
(
    `ID` varchar(36) NOT NULL,
    `Description` VARCHAR(1000),
    `ConnectionID` varchar(36),
    `CreationDateTime` datetime,
    `Username` VARCHAR(256),
    `Data` longtext NULL,
    `AttachmentData` blob NULL,
    `Flags` int NOT NULL DEFAULT 0,
    `DataSourceID` varchar(36) NOT NULL Default '00000000-0000-0000-0000-000000000000',
    `FileSize` Int NOT NULL Default 0,
    `CreationDate` Datetime NULL,
    CONSTRAINT `PK_Attachment` PRIMARY KEY (`ID`)
);");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `Credential`
(
    `ID` varchar(36) NOT NULL,
    `Description` VARCHAR(1000) NULL,
    `Username` VARCHAR(256) NULL,
    `Data` longtext NULL,
    `CreationDate` Datetime NULL,
    CONSTRAINT `PK_Credential` PRIMARY KEY (`ID`)
);");

            // Uses the same temporary-procedure pattern to bring older Connections tables up to
            // the current column set. An ID column of length 45 is shrunk to 36 and given a
            // primary key. Every other column is added only when absent, so the script works on
            // any earlier layout.
            RegisterUpgradeAction(@"
DROP PROCEDURE IF EXISTS run_script
{0}

CREATE PROCEDURE run_script()
BEGIN
    IF EXISTS( SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='ID' AND TABLE_NAME='Connections' and CHARACTER_MAXIMUM_LENGTH = 45 ) THEN
        ALTER TABLE `Connections` MODIFY COLUMN `ID` varchar(36) not null;
        ALTER TABLE `Connections` ADD CONSTRAINT `PK_Connections` PRIMARY KEY (`ID`);
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='SecurityGroup' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `SecurityGroup` varchar(36) NULL;
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='ConnectionType' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `ConnectionType` int NULL;
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='ConnectionSubType' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `ConnectionSubType` VARCHAR(100) NULL;
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='GroupName' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `GroupName` VARCHAR(400) NULL;
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='Name' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `Name` VARCHAR(200) NULL;
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='UnsafePassword' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `UnsafePassword` VARCHAR(200) NULL;
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='DataSourceID' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `DataSourceID` varchar(36) NOT NULL Default '00000000-0000-0000-0000-000000000000';
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='MetaData' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `MetaData` longtext NULL;
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='CreationDate' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `CreationDate` Datetime NULL;
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='Description' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `Description` longtext NULL;
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='CustomerID' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `CustomerID` varchar(36) null;
        ALTER TABLE `Connections` ADD CONSTRAINT `FK_Connections_Customer` FOREIGN KEY (`CustomerID`) REFERENCES Customer(`ID`);
    END IF;
END
{0}

CALL run_script()
{0}

DROP PROCEDURE IF EXISTS run_script
");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `Todo`
(
    `ID` varchar(36) NOT NULL,
    `CreationDate` Datetime NULL,
    `ConnectionID` varchar(36) null,
    `DueDate` datetime null,
    `Name` varchar(250) null,
    `Priority` int null,
    `Data` longtext null,
    `CustomerID` varchar(36) null,
    `UserInfoID` varchar(36) null,
    `SecurityGroup` varchar(36) null,
    CONSTRAINT `FK_Todo_Connections` FOREIGN KEY (`ConnectionID`) REFERENCES Connections(ID),
    CONSTRAINT `FK_Todo_Customer` FOREIGN KEY (`CustomerID`) REFERENCES Customer(ID),
    CONSTRAINT `FK_Todo_UserInfo` FOREIGN KEY (`UserInfoID`) REFERENCES UserInfo(ID) ON DELETE CASCADE,
    CONSTRAINT `FK_Todo_GroupInfo` FOREIGN KEY (`SecurityGroup`) REFERENCES GroupInfo(ID),
    CONSTRAINT `PK_Todo` PRIMARY KEY (`ID`)
);");

            // Each inventory row points to a connection through the ConnectionID foreign key.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `Inventory`
(
    `ID` varchar(36) NOT NULL,
    `ConnectionID` varchar(36) null,
    `CreationDate` Datetime NULL,
    `Data` longtext null,
    CONSTRAINT `FK_Inventory_Connections` FOREIGN KEY (`ConnectionID`) REFERENCES Connections(ID),
    CONSTRAINT `PK_Inventory` PRIMARY KEY (`ID`)
);");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `Monitoring`
(
    `ID` varchar(36) NOT NULL,
    `ConnectionID` varchar(36) null,
    `CreationDate` Datetime NULL,
    `Data` longtext null,
    CONSTRAINT `FK_Monitoring_Connections` FOREIGN KEY (`ConnectionID`) REFERENCES Connections(ID),
    CONSTRAINT `PK_Monitoring` PRIMARY KEY (`ID`)
);");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `UserProfile`
(
    `ID` varchar(36) NOT NULL,
    `Name` VARCHAR(100) NOT NULL,
    `Email` VARCHAR(100) NULL,
    `FirstName` VARCHAR(100) NULL,
    `LastName` VARCHAR(100) NULL,
    `CompanyName` VARCHAR(100) NULL,
    `Phone` VARCHAR(50) NULL,
    `Fax` VARCHAR(50) NULL,
    `State` VARCHAR(50) NULL,
    `Address` VARCHAR(100) NULL,
    `CountryCode` VARCHAR(5) NULL,
    `CountryName` VARCHAR(100) NULL,
    `GravatarEmail` VARCHAR(100) NULL,
    `CreationDate` Datetime NULL,
    `SubscribeToNewsletter` bit NOT NULL Default 0,
    `UserID` varchar(36) NOT NULL,
    CONSTRAINT `PK_UserProfile` PRIMARY KEY (`ID`)
);");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `LogMessage`
(
    `ID` varchar(36) NOT NULL,
    `Message` longtext NULL,
    `UserName` VARCHAR(100) NULL,
    `Title` VARCHAR(100) NULL,
    `Category` int NOT NULL,
    `MessageType` int NOT NULL,
    `ServerName` VARCHAR(100) NULL,
    `ContextID` varchar(36) NULL,
    `CreationDate` Datetime NULL,
    `UserID` varchar(36) NULL,
    CONSTRAINT `PK_LogMessage` PRIMARY KEY (`ID`)
);");

            // A new UUID in ConnectionCacheID is the change signal that GetConnectionCacheID
            // reads. The triggers registered next call this procedure after every insert, update
            // or delete on Connections, UserGroupInfo, GroupInfo and UserInfo.
            RegisterUpgradeAction(@"
DROP PROCEDURE IF EXISTS pr_UpdateConnectionCache
{0}

CREATE PROCEDURE pr_UpdateConnectionCache()
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = UUID();
END
");

            // Row-level trigger, so a statement touching many rows renews the ID once per row.
            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Insert_Connections AFTER INSERT ON Connections
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Update_Connections AFTER UPDATE ON Connections
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Delete_Connections AFTER DELETE ON Connections
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            // Membership, group and user changes renew the same ID as connection changes.
            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Insert_UserGroupInfo AFTER INSERT ON UserGroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Update_UserGroupInfo AFTER UPDATE ON UserGroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Delete_UserGroupInfo AFTER DELETE ON UserGroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Insert_GroupInfo AFTER INSERT ON GroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Update_GroupInfo AFTER UPDATE ON GroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Delete_GroupInfo AFTER DELETE ON GroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Insert_UserInfo AFTER INSERT ON UserInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Update_UserInfo AFTER UPDATE ON UserInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            RegisterUpgradeAction(@"
CREATE TRIGGER tr_After_Delete_UserInfo AFTER DELETE ON UserInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionCache();
END;");

            // Adds the audit columns ModifiedUsername, ModifiedLoggedUserName and ModifiedDate to
            // Connections when absent; the history triggers below copy them.
            RegisterUpgradeAction(@"
DROP PROCEDURE IF EXISTS run_script
{0}

CREATE PROCEDURE run_script()
BEGIN
    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='ModifiedUsername' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `ModifiedUsername` varchar(256) NULL;
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='ModifiedLoggedUserName' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `ModifiedLoggedUserName` varchar(256) NULL;
    END IF;

    IF NOT EXISTS( (SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND COLUMN_NAME='ModifiedDate' AND TABLE_NAME='Connections') ) THEN
        ALTER TABLE `Connections` ADD `ModifiedDate` datetime null;
    END IF;
END
{0}

CALL run_script()
{0}

DROP PROCEDURE IF EXISTS run_script
");

            RegisterUpgradeAction(@"
create table if not exists `ConnectionHistory`
(
    `ID` int not null AUTO_INCREMENT,
    `HistoryType` nchar(1) not null,
    `ConnectionID` varchar(36) not null,
    `DATA` longtext null,
    `SecurityGroup` varchar(36) null,
    `CustomerID` varchar(36) null,
    `ConnectionType` int null,
    `ConnectionSubType` varchar(100) null,
    `GroupName` varchar(400) null,
    `Name` varchar(200) null,
    `UnsafePassword` varchar(200) null,
    `DataSourceID` varchar(36) null,
    `MetaData` longtext null,
    `CreationDate` datetime null,
    `Description` longtext null,
    `ModifiedDate` datetime not null,
    `ModifiedUsername` varchar(256) null,
    `ModifiedLoggedUserName` varchar(256) null,
    CONSTRAINT `PK_ConnectionHistory` PRIMARY KEY (`ID`)
);");

            // Index for looking up one connection's history, as the resurrect update in the insert
            // trigger does.
            RegisterUpgradeAction("create index `CI_ConnectionHistory` on `ConnectionHistory` (`ConnectionID` asc);");

            // Seeds the history with one 'I' row per existing connection, stamped with the current
            // time, so connections created before the triggers also have a starting entry.
            RegisterUpgradeAction(@"
insert into `ConnectionHistory` (`HistoryType`, `ConnectionID`, `DATA`, `SecurityGroup`, `CustomerID`, `ConnectionType`, `ConnectionSubType`, `GroupName`, `Name`, `UnsafePassword`, `DataSourceID`, `MetaData`, `CreationDate`, `Description`, `ModifiedDate`)
select 'I', `ID`, `DATA`, `SecurityGroup`, `CustomerID`, `ConnectionType`, `ConnectionSubType`, `GroupName`, `Name`, `UnsafePassword`, `DataSourceID`, `MetaData`, `CreationDate`, `Description`, CURRENT_TIMESTAMP() from `Connections`");

            // Replaces the simple insert trigger. It first relabels any earlier 'D' rows of the
            // same ID as 'R', then logs an 'I' row dated with ModifiedDate or the current time,
            // and renews the change ID.
            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Insert_Connections;
{0}

CREATE TRIGGER tr_After_Insert_Connections AFTER INSERT ON Connections
FOR EACH ROW
BEGIN
    -- if it's a resurrect, flag the delete as 'R' - Resurrect  
    update `ConnectionHistory`
    set `HistoryType` = 'R'  
    where `ConnectionID` = NEW.`ID` and `HistoryType` = 'D';

    insert into `ConnectionHistory` (`HistoryType`, `ConnectionID`, `DATA`, `SecurityGroup`, `CustomerID`, `ConnectionType`, `ConnectionSubType`, `GroupName`, `Name`, `UnsafePassword`, `DataSourceID`, `MetaData`, `CreationDate`, `Description`, `ModifiedDate`, `ModifiedUsername`, `ModifiedLoggedUserName`)
    values ('I', NEW.`ID`, NEW.`DATA`, NEW.`SecurityGroup`, NEW.`CustomerID`, NEW.`ConnectionType`, NEW.`ConnectionSubType`, NEW.`GroupName`, NEW.`Name`, NEW.`UnsafePassword`, NEW.`DataSourceID`, NEW.`MetaData`, NEW.`CreationDate`, NEW.`Description`, COALESCE(NEW.`ModifiedDate`, CURRENT_TIMESTAMP()), NEW.`ModifiedUsername`, NEW.`ModifiedLoggedUserName`);

    CALL pr_UpdateConnectionCache();
END;");

            // The update trigger now also writes a 'U' history row holding the new values.
            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Update_Connections;
{0}

CREATE TRIGGER tr_After_Update_Connections AFTER UPDATE ON Connections
FOR EACH ROW
BEGIN
    insert into `ConnectionHistory` (`HistoryType`, `ConnectionID`, `DATA`, `SecurityGroup`, `CustomerID`, `ConnectionType`, `ConnectionSubType`, `GroupName`, `Name`, `UnsafePassword`, `DataSourceID`, `MetaData`, `CreationDate`, `Description`, `ModifiedDate`, `ModifiedUsername`, `ModifiedLoggedUserName`)
    values ('U', NEW.`ID`, NEW.`DATA`, NEW.`SecurityGroup`, NEW.`CustomerID`, NEW.`ConnectionType`, NEW.`ConnectionSubType`, NEW.`GroupName`, NEW.`Name`, NEW.`UnsafePassword`, NEW.`DataSourceID`, NEW.`MetaData`, NEW.`CreationDate`, NEW.`Description`, COALESCE(NEW.`ModifiedDate`, CURRENT_TIMESTAMP()), NEW.`ModifiedUsername`, NEW.`ModifiedLoggedUserName`);

    CALL pr_UpdateConnectionCache();
END;");

            // The delete trigger stores the old values as a 'D' row dated ModifiedDate plus one
            // second. The delete entry is therefore dated after an update row that carries the
            // same ModifiedDate.
            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Delete_Connections;
{0}

CREATE TRIGGER tr_After_Delete_Connections AFTER DELETE ON Connections
FOR EACH ROW
BEGIN
    insert into `ConnectionHistory` (`HistoryType`, `ConnectionID`, `DATA`, `SecurityGroup`, `CustomerID`, `ConnectionType`, `ConnectionSubType`, `GroupName`, `Name`, `UnsafePassword`, `DataSourceID`, `MetaData`, `CreationDate`, `Description`, `ModifiedDate`, `ModifiedUsername`, `ModifiedLoggedUserName`)
    values ('D', OLD.`ID`, OLD.`DATA`, OLD.`SecurityGroup`, OLD.`CustomerID`, OLD.`ConnectionType`, OLD.`ConnectionSubType`, OLD.`GroupName`, OLD.`Name`, OLD.`UnsafePassword`, OLD.`DataSourceID`, OLD.`MetaData`, OLD.`CreationDate`, OLD.`Description`, date_add(COALESCE(OLD.`ModifiedDate`, CURRENT_TIMESTAMP()), INTERVAL 1 SECOND), OLD.`ModifiedUsername`, OLD.`ModifiedLoggedUserName`);
    
    CALL pr_UpdateConnectionCache();
END;");

            // These before-insert triggers stamp CreationDate with NOW() on each listed table,
            // overriding any value the client sends.
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_Attachment BEFORE INSERT ON `Attachment` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_ConnectionHistory BEFORE INSERT ON `ConnectionHistory` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_ConnectionLog BEFORE INSERT ON `ConnectionLog` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_Connections BEFORE INSERT ON `Connections` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_Credential BEFORE INSERT ON `Credential` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_Customer BEFORE INSERT ON `Customer` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_GroupInfo BEFORE INSERT ON `GroupInfo` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_Inventory BEFORE INSERT ON `Inventory` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_LogMessage BEFORE INSERT ON `LogMessage` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_Monitoring BEFORE INSERT ON `Monitoring` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_Todo BEFORE INSERT ON `Todo` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_UserGroupInfo BEFORE INSERT ON `UserGroupInfo` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_UserInfo BEFORE INSERT ON `UserInfo` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_UserProfile BEFORE INSERT ON `UserProfile` FOR EACH ROW SET NEW.CreationDate = NOW();");

            // Converts the text in these two tables to utf8.
            RegisterUpgradeAction("ALTER TABLE `Connections` CONVERT TO CHARACTER SET utf8;");
            RegisterUpgradeAction("ALTER TABLE `DatabaseInfo` CONVERT TO CHARACTER SET utf8;");
            // MEDIUMBLOB raises the per-attachment limit from blob's 64 KB to 16 MB.
            RegisterUpgradeAction("ALTER TABLE `Attachment` MODIFY COLUMN `AttachmentData` MEDIUMBLOB NULL;");

            // IF NOT EXISTS makes this step and the next two do nothing where the tables already
            // exist.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `Inventory`
(
    `ID` varchar(36) NOT NULL,
    `ConnectionID` varchar(36) null,
    `CreationDate` Datetime NULL,
    `Data` longtext null,
    CONSTRAINT `FK_Inventory_Connections` FOREIGN KEY (`ConnectionID`) REFERENCES Connections(ID),
    CONSTRAINT `PK_Inventory` PRIMARY KEY (`ID`)
);");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `Monitoring`
(
    `ID` varchar(36) NOT NULL,
    `ConnectionID` varchar(36) null,
    `CreationDate` Datetime NULL,
    `Data` longtext null,
    CONSTRAINT `FK_Monitoring_Connections` FOREIGN KEY (`ConnectionID`) REFERENCES Connections(ID),
    CONSTRAINT `PK_Monitoring` PRIMARY KEY (`ID`)
);");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `Todo`
(
    `ID` varchar(36) NOT NULL,
    `CreationDate` Datetime NULL,
    `ConnectionID` varchar(36) null,
    `DueDate` datetime null,
    `Name` varchar(250) null,
    `Priority` int null,
    `Data` longtext null,
    `CustomerID` varchar(36) null,
    `UserInfoID` varchar(36) null,
    `SecurityGroup` varchar(36) null,
    CONSTRAINT `FK_Todo_Connections` FOREIGN KEY (`ConnectionID`) REFERENCES Connections(ID),
    CONSTRAINT `FK_Todo_Customer` FOREIGN KEY (`CustomerID`) REFERENCES Customer(ID),
    CONSTRAINT `FK_Todo_UserInfo` FOREIGN KEY (`UserInfoID`) REFERENCES UserInfo(ID) ON DELETE CASCADE,
    CONSTRAINT `FK_Todo_GroupInfo` FOREIGN KEY (`SecurityGroup`) REFERENCES GroupInfo(ID),
    CONSTRAINT `PK_Todo` PRIMARY KEY (`ID`)
);");

            RegisterUpgradeAction("DROP TRIGGER IF EXISTS tr_Before_Insert_Monitoring;");
            RegisterUpgradeAction("DROP TRIGGER IF EXISTS tr_Before_Insert_Inventory;");
            RegisterUpgradeAction("DROP TRIGGER IF EXISTS tr_Before_Insert_Todo;");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_Monitoring BEFORE INSERT ON `Monitoring` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_Inventory BEFORE INSERT ON `Inventory` FOR EACH ROW SET NEW.CreationDate = NOW();");
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Insert_Todo BEFORE INSERT ON `Todo` FOR EACH ROW SET NEW.CreationDate = NOW();");

            // versioning is a one-row sequence. The UNIQUE dummy column always holds 1, so each
            // REPLACE in ROW_VERSION deletes the old row and inserts a new one with the next
            // AUTO_INCREMENT ID.
            RegisterUpgradeAction(@"
DROP TABLE IF EXISTS versioning;
{0}

CREATE TABLE versioning (
  `ID` BIGINT UNSIGNED NOT NULL AUTO_INCREMENT,
  `dummy` TINYINT UNSIGNED NOT NULL,
  PRIMARY KEY (ID),
  UNIQUE INDEX dummy (dummy)
);");

            // Returns a new, increasing 64-bit version on each call: the first call yields 1, the
            // next 2. LAST_INSERT_ID returns the ID just generated in this session.
            RegisterUpgradeAction(@"
DROP FUNCTION IF EXISTS ROW_VERSION;
{0}

CREATE FUNCTION ROW_VERSION()
  RETURNS bigint unsigned
DETERMINISTIC
BEGIN
  REPLACE INTO versioning (ID, dummy) VALUES (NULL, 1);
  RETURN LAST_INSERT_ID();
END;");

            // Version starts at 0 for existing rows in both tables; the triggers that follow
            // assign real values.
            RegisterUpgradeAction("alter table `Connections` add `Version` bigint unsigned not null default 0;");
            RegisterUpgradeAction("alter table `ConnectionHistory` add `Version` bigint unsigned not null default 0;");
            // Every update of a Connections row takes a fresh version, overriding any Version the
            // statement itself sets.
            RegisterUpgradeAction("CREATE TRIGGER tr_Before_Update_Connections BEFORE Update ON `Connections` FOR EACH ROW SET NEW.Version = ROW_VERSION();");

            // The insert trigger now sets both CreationDate and Version.
            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_Before_Insert_Connections;
{0}
CREATE TRIGGER tr_Before_Insert_Connections BEFORE INSERT ON `Connections` FOR EACH ROW SET NEW.CreationDate = NOW(), NEW.Version = ROW_VERSION();");

            // Queue of type-25 connections whose security group changed. ConnectionID is the key,
            // so REPLACE keeps only the latest change per connection; pr_ExecuteGroupChanged
            // drains the queue.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS `GroupChanged`
(
    `ConnectionID` varchar(36) NOT NULL,
    `GroupName` varchar(400) NULL,
    `NewSecurityGroup` varchar(36) NULL,
    `OldSecurityGroup` varchar(36) NULL,
    CONSTRAINT `PK_GroupChanged` PRIMARY KEY (`ConnectionID`)
);");

            // The update trigger now records Version too. For a type-25 row whose SecurityGroup
            // changed, it queues the change in GroupChanged. COALESCE lets NULL compare as a
            // value, so a change from NULL to a group counts as a change while NULL to NULL does
            // not.
            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Update_Connections;
{0}

CREATE TRIGGER tr_After_Update_Connections AFTER UPDATE ON Connections
FOR EACH ROW
BEGIN
    insert into `ConnectionHistory` (`HistoryType`, `ConnectionID`, `DATA`, `SecurityGroup`, `CustomerID`, `ConnectionType`, `ConnectionSubType`, `GroupName`, `Name`, `UnsafePassword`, `DataSourceID`, `MetaData`, `CreationDate`, `Description`, `ModifiedDate`, `ModifiedUsername`, `ModifiedLoggedUserName`, `Version`)
    values ('U', NEW.`ID`, NEW.`DATA`, NEW.`SecurityGroup`, NEW.`CustomerID`, NEW.`ConnectionType`, NEW.`ConnectionSubType`, NEW.`GroupName`, NEW.`Name`, NEW.`UnsafePassword`, NEW.`DataSourceID`, NEW.`MetaData`, NEW.`CreationDate`, NEW.`Description`, COALESCE(NEW.`ModifiedDate`, CURRENT_TIMESTAMP()), NEW.`ModifiedUsername`, NEW.`ModifiedLoggedUserName`, NEW.Version);

    CALL pr_UpdateConnectionCache();

    IF NEW.ConnectionType = 25 AND COALESCE(New.SecurityGroup, '00000000-0000-0000-0000-000000000000') <> COALESCE(Old.SecurityGroup, '00000000-0000-0000-0000-000000000000') THEN
        REPLACE INTO `GroupChanged` (`ConnectionID`, `GroupName`, `NewSecurityGroup`, `OldSecurityGroup`) values (NEW.ID, NEW.GroupName, NEW.SecurityGroup, OLD.SecurityGroup);
    END IF;
END;");

            // The insert trigger likewise records Version. It queues a new type-25 row that
            // already has a security group, with no old group.
            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Insert_Connections;
{0}

CREATE TRIGGER tr_After_Insert_Connections AFTER INSERT ON Connections
FOR EACH ROW
BEGIN
    -- if it's a resurrect, flag the delete as 'R' - Resurrect  
    update `ConnectionHistory`
    set `HistoryType` = 'R'  
    where `ConnectionID` = NEW.`ID` and `HistoryType` = 'D';

    insert into `ConnectionHistory` (`HistoryType`, `ConnectionID`, `DATA`, `SecurityGroup`, `CustomerID`, `ConnectionType`, `ConnectionSubType`, `GroupName`, `Name`, `UnsafePassword`, `DataSourceID`, `MetaData`, `CreationDate`, `Description`, `ModifiedDate`, `ModifiedUsername`, `ModifiedLoggedUserName`, `Version`)
    values ('I', NEW.`ID`, NEW.`DATA`, NEW.`SecurityGroup`, NEW.`CustomerID`, NEW.`ConnectionType`, NEW.`ConnectionSubType`, NEW.`GroupName`, NEW.`Name`, NEW.`UnsafePassword`, NEW.`DataSourceID`, NEW.`MetaData`, NEW.`CreationDate`, NEW.`Description`, COALESCE(NEW.`ModifiedDate`, CURRENT_TIMESTAMP()), NEW.`ModifiedUsername`, NEW.`ModifiedLoggedUserName`, NEW.Version);

    CALL pr_UpdateConnectionCache();

    IF NEW.ConnectionType = 25 AND NEW.SecurityGroup is not null THEN
        REPLACE INTO `GroupChanged` (`ConnectionID`, `GroupName`, `NewSecurityGroup`, `OldSecurityGroup`) values (NEW.ID, NEW.GroupName, NEW.SecurityGroup, null);
    END IF;
END;");

            // The delete trigger gains the Version column. Deletes queue nothing in GroupChanged.
            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Delete_Connections;
{0}

CREATE TRIGGER tr_After_Delete_Connections AFTER DELETE ON Connections
FOR EACH ROW
BEGIN
    insert into `ConnectionHistory` (`HistoryType`, `ConnectionID`, `DATA`, `SecurityGroup`, `CustomerID`, `ConnectionType`, `ConnectionSubType`, `GroupName`, `Name`, `UnsafePassword`, `DataSourceID`, `MetaData`, `CreationDate`, `Description`, `ModifiedDate`, `ModifiedUsername`, `ModifiedLoggedUserName`, `Version`)
    values ('D', OLD.`ID`, OLD.`DATA`, OLD.`SecurityGroup`, OLD.`CustomerID`, OLD.`ConnectionType`, OLD.`ConnectionSubType`, OLD.`GroupName`, OLD.`Name`, OLD.`UnsafePassword`, OLD.`DataSourceID`, OLD.`MetaData`, OLD.`CreationDate`, OLD.`Description`, date_add(COALESCE(OLD.`ModifiedDate`, CURRENT_TIMESTAMP()), INTERVAL 1 SECOND), OLD.`ModifiedUsername`, OLD.`ModifiedLoggedUserName`, OLD.Version);
    
    CALL pr_UpdateConnectionCache();
END;");

            // Drains the GroupChanged queue with a cursor. For each entry whose groups really
            // differ, it runs a no-op update on every non-type-25 connection whose GroupName
            // contains the changed group's name as a whole ;-separated entry or before a
            // backslash, such as "Servers\Web" for NameGroup "Servers". The update still fires the
            // Connections triggers, giving those rows new versions, history rows and a new change
            // ID. Each entry is then deleted from the queue.
            RegisterUpgradeAction(@"
DROP FUNCTION IF EXISTS pr_ExecuteGroupChanged;
{0}

CREATE PROCEDURE pr_ExecuteGroupChanged()
BEGIN

    DECLARE ID varchar(36);
    DECLARE NameGroup varchar(400);
    DECLARE NSecurityGroup varchar(36);
    DECLARE OSecurityGroup varchar(36);

    DECLARE f1 nvarchar(400);
    DECLARE f2 nvarchar(400);

    DECLARE done INT DEFAULT FALSE;

    DECLARE curChanged CURSOR FOR SELECT ConnectionID, GroupName, NewSecurityGroup, OldSecurityGroup FROM GroupChanged;

    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = TRUE;

    OPEN curChanged;

    read_loop: LOOP
        FETCH curChanged INTO ID, NameGroup, NSecurityGroup, OSecurityGroup;

        IF done THEN
            LEAVE read_loop;
        END IF;

        IF COALESCE(NSecurityGroup, '00000000-0000-0000-0000-000000000000') <> COALESCE(OSecurityGroup, '00000000-0000-0000-0000-000000000000') THEN
            set f1 = Concat('%;', NameGroup, ';%');
            set f2 = Concat('%;', NameGroup, '\\%');

            update Connections c
            set
                -- set any field to itself
                c.GroupName = c.GroupName
            where
                c.ConnectionType <> 25
            and (Concat(';', c.GroupName, ';') like f1 escape char(0) or Concat(';', c.GroupName, ';') like f2 escape char(0));

        END IF;

        delete from GroupChanged where ConnectionID = ID;

    END LOOP;

    CLOSE curChanged;
END;");

            // Second change ID, renewed only by the procedure below. Changes to users, groups and
            // memberships can then be told apart from connection-only changes, which renew just
            // ConnectionCacheID.
            RegisterUpgradeAction("ALTER TABLE DatabaseInfo ADD IntelligentCacheID varchar(36) NOT NULL Default '00000000-0000-0000-0000-000000000000'");

            RegisterUpgradeAction(@"
DROP PROCEDURE IF EXISTS pr_UpdateConnectionIntelligentCache
{0}

CREATE PROCEDURE pr_UpdateConnectionIntelligentCache()
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = UUID(), IntelligentCacheID = UUID();
END
");

            // These triggers switch the membership, group-delete and user update and delete events
            // to renewing both IDs. GroupInfo inserts and updates and UserInfo inserts keep their
            // earlier triggers, which renew only ConnectionCacheID.
            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Insert_UserGroupInfo;
{0}

CREATE TRIGGER tr_After_Insert_UserGroupInfo AFTER INSERT ON UserGroupInfo FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Update_UserGroupInfo;
{0}

CREATE TRIGGER tr_After_Update_UserGroupInfo AFTER UPDATE ON UserGroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Delete_UserGroupInfo;
{0}

CREATE TRIGGER tr_After_Delete_UserGroupInfo AFTER DELETE ON UserGroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Delete_GroupInfo;
{0}

CREATE TRIGGER tr_After_Delete_GroupInfo AFTER DELETE ON GroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Update_UserInfo;
{0}

CREATE TRIGGER tr_After_Update_UserInfo AFTER UPDATE ON UserInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Delete_UserInfo;
{0}

CREATE TRIGGER tr_After_Delete_UserInfo AFTER DELETE ON UserInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            // Indexes for reading connections and history by descending version, both overall and
            // per security group.
            RegisterUpgradeAction("create index IX_Connections_Version on Connections (Version desc);");
            RegisterUpgradeAction("create index IX_ConnectionHistory_Version on ConnectionHistory (Version desc);");
            RegisterUpgradeAction("create index IX_Connections_SecurityGroup_Version on Connections (SecurityGroup, Version desc);");

            // The same six trigger definitions are applied again. Each drops its trigger first, so
            // the result matches the earlier steps.
            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Insert_UserGroupInfo;
{0}

CREATE TRIGGER tr_After_Insert_UserGroupInfo AFTER INSERT ON UserGroupInfo FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Update_UserGroupInfo;
{0}

CREATE TRIGGER tr_After_Update_UserGroupInfo AFTER UPDATE ON UserGroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Delete_UserGroupInfo;
{0}

CREATE TRIGGER tr_After_Delete_UserGroupInfo AFTER DELETE ON UserGroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Delete_GroupInfo;
{0}

CREATE TRIGGER tr_After_Delete_GroupInfo AFTER DELETE ON GroupInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Update_UserInfo;
{0}

CREATE TRIGGER tr_After_Update_UserInfo AFTER UPDATE ON UserInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Delete_UserInfo;
{0}

CREATE TRIGGER tr_After_Delete_UserInfo AFTER DELETE ON UserInfo
FOR EACH ROW
BEGIN
    CALL pr_UpdateConnectionIntelligentCache();
END;");

            // Creates the first versioning row, so SQLMaxVersion has a value to read.
            RegisterUpgradeAction("select ROW_VERSION();");
            // The BEFORE UPDATE trigger replaces the 1 with ROW_VERSION() for every row. Each
            // existing connection therefore ends up with its own version number, above the one
            // just created.
            RegisterUpgradeAction("update Connections set Version = 1;");
            // Its SQL text is never executed. The GRANT_EXECUTE_PRIV token makes
            // BeforeExecuteUpgrade set SkipExecute and grant EXECUTE to each user instead.
            RegisterUpgradeAction("this will be skipped... ignore me", false, GRANT_EXECUTE_PRIV);
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD Application VARCHAR(100) NULL;");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD Version VARCHAR(100) NULL;");
            // TEXT removes the earlier varchar length limit on GroupName in the three tables that
            // carry it.
            RegisterUpgradeAction("ALTER TABLE Connections CHANGE COLUMN `GroupName` `GroupName` TEXT NULL DEFAULT NULL;");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog CHANGE COLUMN `GroupName` `GroupName` TEXT NULL DEFAULT NULL;");
            RegisterUpgradeAction("ALTER TABLE ConnectionHistory CHANGE COLUMN `GroupName` `GroupName` TEXT NULL DEFAULT NULL;");
            // Per-connection attachment counters, one public and one private. The Attachment
            // triggers maintain them, and a step below back-fills them.
            RegisterUpgradeAction("ALTER TABLE Connections ADD AttachmentCount int NOT NULL DEFAULT 0;");
            RegisterUpgradeAction("ALTER TABLE Connections ADD AttachmentPrivateCount int NOT NULL DEFAULT 0;");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD IsPrivate boolean NOT NULL DEFAULT 0;");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD SecurityGroup varchar(36) NULL;");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD HistoryID varchar(36) NULL;");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD GroupName varchar(400) NULL;");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD PrivateSubType varchar(100) NULL;");

            // After an attachment row is updated, recounts that connection's attachments: public =
            // COUNT(*) - SUM(IsPrivate), private = SUM(IsPrivate). For example, 3 attachments with
            // 1 private give AttachmentCount 2 and AttachmentPrivateCount 1.
            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Update_Attachment;
{0}

CREATE TRIGGER tr_After_Update_Attachment AFTER UPDATE ON Attachment
FOR EACH ROW
BEGIN
    update Connections as c
        inner join (select
                a.ConnectionID
                ,COUNT(*) - SUM(a.IsPrivate) as AttachmentCount, SUM(a.IsPrivate) as AttachmentPrivateCount
            from Attachment a
            where NEW.ConnectionID = a.ConnectionID
            group by a.ConnectionID) a on a.ConnectionID = c.ID
    set
       c.AttachmentCount = a.AttachmentCount
       ,c.AttachmentPrivateCount = a.AttachmentPrivateCount;
END;");

            // Same recount after a delete, keyed on the deleted row's ConnectionID.
            RegisterUpgradeAction(@"
DROP TRIGGER IF EXISTS tr_After_Delete_Attachment;
{0}
CREATE TRIGGER tr_After_Delete_Attachment AFTER DELETE ON Attachment
FOR EACH ROW
BEGIN
    update Connections as c
        inner join (select
                a.ConnectionID
                ,COUNT(*) - SUM(a.IsPrivate) as AttachmentCount, SUM(a.IsPrivate) as AttachmentPrivateCount
            from Attachment a
            where OLD.ConnectionID = a.ConnectionID
            group by a.ConnectionID) a on a.ConnectionID = c.ID
    set
       c.AttachmentCount = a.AttachmentCount
       ,c.AttachmentPrivateCount = a.AttachmentPrivateCount;
END;");

            // One-time back-fill of both counters for every connection that has attachments.
            RegisterUpgradeAction(@"
update Connections as c
    inner join (select
            a.ConnectionID
            ,COUNT(*) - SUM(a.IsPrivate) as AttachmentCount, SUM(a.IsPrivate) as AttachmentPrivateCount
        from Attachment a
        group by a.ConnectionID) a on a.ConnectionID = c.ID
set
    c.AttachmentCount = a.AttachmentCount
    ,c.AttachmentPrivateCount = a.AttachmentPrivateCount;
");

            RegisterUpgradeAction(@"
ALTER TABLE Attachment ADD `TodoID` varchar(36) NULL;
");

            RegisterUpgradeAction(@"
ALTER TABLE `Attachment` ADD CONSTRAINT `FK_Attachment_TodoID` FOREIGN KEY (`TodoID`) REFERENCES Todo(`ID`);
");

            // AFTER places the new columns right after the existing SecurityGroup and ModifiedDate
            // columns.
            RegisterUpgradeAction(@"
ALTER TABLE `Todo` ADD COLUMN `ModifiedDate` DATETIME NULL AFTER `SecurityGroup`;
");

            RegisterUpgradeAction(@"
ALTER TABLE `Todo` ADD COLUMN `PrimaryTodoUsersID` varchar(36) NULL AFTER `ModifiedDate`;
");

            RegisterUpgradeAction(@"
CREATE TABLE `TodoUsers`
    (
        `TodoUsersID` varchar(36) NOT NULL,
        `TodoUsersTodoID` varchar(36) NOT NULL,
        `TodoUsersConnectionID` varchar(36) NULL,
        `TodoUsersUserInfoID` varchar(36) NOT NULL,
        `TodoUsersComment` TEXT NULL,
        `TodoUsersStatus` INT NOT NULL default 0,
        `TodoUsersCreationDate` DATETIME NULL,
        `TodoUsersModifiedDate` DATETIME NULL,
        PRIMARY KEY (`TodoUsersID`)
    ) DEFAULT CHARSET=utf8
");

            // Fills the ID and both dates only when the insert leaves them NULL. The other tables'
            // CreationDate triggers always overwrite the value.
            RegisterUpgradeAction(@"
CREATE TRIGGER tf_Before_Insert_TodoUsers BEFORE INSERT ON `TodoUsers` 
  FOR EACH ROW 
BEGIN
    SET NEW.TodoUsersID = IFNULL(NEW.TodoUsersID, UUID());
    SET NEW.TodoUsersCreationDate = IFNULL(NEW.TodoUsersCreationDate, NOW());
    SET NEW.TodoUsersModifiedDate = IFNULL(NEW.TodoUsersModifiedDate, NOW());
END;
");

            RegisterUpgradeAction(@"
CREATE TRIGGER tf_Before_Update_TodoUsers BEFORE UPDATE ON `TodoUsers` 
  FOR EACH ROW SET NEW.TodoUsersModifiedDate = NOW();
");

            RegisterUpgradeAction(@"
ALTER TABLE `UserInfo` ADD COLUMN `PersonalConnectionCacheID` varchar(36) NULL;
");

            RegisterUpgradeAction(@"
ALTER TABLE `UserInfo` ADD COLUMN `PersonalConnections` longtext NULL;
");
        }

        /// <summary>
        /// The C# text \\\\ is two backslashes, which a MySQL string literal reads as one
        /// backslash.
        /// </summary>
        protected override string SQLBackslash
        {
            get { return "\\\\"; }
        }

        /// <summary>
        /// MySQL joins strings with the CONCAT function and comma-separated arguments rather than a
        /// concatenation operator.
        /// </summary>
        protected override string SQLConcatPrefix
        {
            get
            {
                return "CONCAT";
            }
        }

        protected override string SQLConcatSeperator
        {
            get
            {
                return ",";
            }
        }

        /// <summary>
        /// LIKE clauses built with this suffix use char(10) as their escape character, so a
        /// backslash in the pattern matches itself.
        /// </summary>
        protected override string SQLLikeEscape
        {
            get { return " escape char(10)"; }
        }

        /// <summary>
        /// versioning holds a single row (see ROW_VERSION), so its ID is the latest version handed
        /// out.
        /// </summary>
        protected override string SQLMaxVersion
        {
            get
            {
                return "select ID from versioning limit 1;";
            }
        }

        /// <summary>
        /// Statement separator shared by ExecuteScript, DBScriptFullUpgrade and the {0} slots in
        /// upgrade scripts.
        /// </summary>
        protected override string UpgradeScriptSeparator
        {
            get { return "$$"; }
        }

        /// <summary>
        /// Constant key passed to EncryptBasic and DecryptBasic for SafePassword. Passwords stored
        /// under one key cannot be read back correctly with another.
        /// </summary>
        private static string Key()
        {
            return "ENCRYPTION_KEY_PLACEHOLDER";
        }

        /// <summary>
        /// Connection string for a login test with explicit credentials. Only non-empty database,
        /// host, user and password values are set, a port other than 3306 is added, and the timeout
        /// and advanced settings follow. It ignores IntegratedSecurity and the session fields.
        /// </summary>
        private string BuildConnectionString(string userName, string password)
        {
            var mySqlConnectionStringBuilder = new MySqlConnectionStringBuilder();

            if (!string.IsNullOrEmpty(Database))
            {
                mySqlConnectionStringBuilder.Database = Database;
            }

            if (!string.IsNullOrEmpty(Host))
            {
                mySqlConnectionStringBuilder.Server = Host;
            }

            if (!string.IsNullOrEmpty(userName))
            {
                mySqlConnectionStringBuilder.UserID = userName;
            }

            if (!string.IsNullOrEmpty(password))
            {
                mySqlConnectionStringBuilder.Password = password;
            }

            if (Port != 3306)
            {
                mySqlConnectionStringBuilder.Port = (uint)Port;
            }

            mySqlConnectionStringBuilder.ConnectionTimeout = (uint)Timeout;

            return InjectAdvancedSettings(mySqlConnectionStringBuilder.ConnectionString);
        }

        /// <summary>
        /// Reads DatabaseVersion on a fresh connection. Returns -1 when no connection can be
        /// created or on any other MySQL error, which makes the Version getter try again next time.
        /// </summary>
        private int FetchVersion()
        {
            try
            {
                using (IDbConnection connection = CreateDbConnection())
                {
                    if (connection == null)
                    {
                        return -1;
                    }

                    connection.Open();
                    return ExecuteScalar("select COALESCE(DatabaseVersion, 0) FROM `DatabaseInfo`", connection);
                }
            }
            catch (MySqlException ex)
            {
                // Table does not exists
                if (ex.Message.ToLower().Contains(".databaseinfo' doesn't exist"))
                {
                    // The Version getter caches this 0, unlike -1, so a database without
                    // DatabaseInfo counts as version 0 without further queries.
                    return 0;
                }

                return -1;
            }
        }

        /// <summary>
        /// Returns true when a connection with the given credentials opens, and closes it again at
        /// once. On failure, the exception message is returned through errorMessage and logged.
        /// errorMessage stays empty on success.
        /// </summary>
        private bool TestConnection(string userName, string password, out string errorMessage)
        {
            errorMessage = string.Empty;

            try
            {
                using (IDbConnection dbConnection = CreateDbConnection(BuildConnectionString(userName, password)))
                {
                    dbConnection.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                LogManager.LogDebugError(ex);
                return false;
            }
        }

        #endregion

    }
}
