/*
 * Implements the Microsoft SQL Server back end of the database data source. It builds connection
 * strings for either SqlClient or OLE DB, chosen by OptionManager.Options.UseSQLConnection,
 * prompts for credentials and caches them for the session, and lays out the database schema
 * through an ordered list of upgrade scripts. The ConnectionString getter is the entry point for
 * connecting. When AlwaysAskForPassword is set, it loops on a login dialog and tests each attempt
 * before caching the user name and password in memory-only properties, which ResetCredentialCache
 * clears. Stored secrets stay encrypted in the serialized Safe* properties, and the schema version
 * is read lazily and cached until AfterUpgrade resets it. Static helpers at the end back the
 * configuration UI by listing server instances and databases and by testing a connection string.
 */
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
using System;
using System.Data;
using Daldevel.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using System.Windows.Forms;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Business.DataSources.SQLServer;
using System.Data.Sql;
using System.Security;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Serialized with XmlSerializer through the pre-generated serializer assembly named in the
    /// second attribute. Properties marked XmlIgnore, which hold decrypted or session-only values,
    /// are never written; the encrypted Safe* properties carry the stored secrets instead.
    /// </summary>
    [Serializable]
    [XmlSerializerAssemblyAttribute("RemoteDesktopManager.Core.XmlSerializers")]
    public class SQLServerConnectionDataSource : DatabaseConnectionDataSource
    {
        #region Properties

        /// <summary>
        /// Defaults are a 30-second connect timeout, written into every built connection string,
        /// and a 60-second command timeout, applied by PrepareDbCommand in SqlClient mode. The
        /// forced connection string starts empty, so ConnectionString falls through to the normal
        /// build path.
        /// </summary>
        public SQLServerConnectionDataSource()
            : base()
        {
            Timeout = 30;
            CommandTimeout = 60;
            SafeForceConnectionString = string.Empty;
        }

        /// <summary>
        /// Locking needs a password that Unlock can check again through the login dialog. It is
        /// therefore refused under integrated Windows security and when DisableLock is set. Lock
        /// consults this value before setting IsLocked.
        /// </summary>
        public override bool AllowLock
        {
            get
            {
                return !this.IntegratedSecurity && !DisableLock;
            }
        }

        /// <summary>
        /// Gets the data source Category.
        /// </summary>
        /// <inheritdoc />
        public override DataSourceCategory Category
        {
            get
            {
                return DataSourceCategory.Enterprise;
            }
        }

        /// <summary>
        /// In seconds. Only positive values are applied, and only to commands prepared in SqlClient
        /// mode by PrepareDbCommand, so 0 or a negative value keeps the command's own default.
        /// </summary>
        public int CommandTimeout { get; set; }

        /// <summary>
        /// Session credential cache, filled either by the login dialog in ConnectionString or from
        /// the stored Password. XmlIgnore keeps it out of saved settings, and ResetCredentialCache
        /// empties it so that a new prompt or rebuild happens.
        /// </summary>
        [XmlIgnore]
        public SecureString ConnectionPassword { get; set; }

        /// <summary>
        /// The checks run in a fixed order and the first match wins: a non-empty forced string is
        /// returned verbatim, then integrated security, then user and password authentication. Only
        /// the SqlClient branches pass through InjectAdvancedSettings. Reading this property can
        /// open a modal dialog and can throw UserCancelConnectionException, which
        /// GetDataSourceSettings lets through its catch-all handlers.
        /// </summary>
        public override string ConnectionString
        {
            get
            {
                if (!string.IsNullOrEmpty(this.ForceConnectionString))
                {
                    return this.ForceConnectionString;
                }
                if (this.IntegratedSecurity)
                {
                    if (OptionManager.Options.UseSQLConnection)
                    {
                        // Example: Server 'db01', Database 'Sales' and Timeout 30 give
                        // 'Server=db01;Database=Sales;Integrated Security=SSPI;Connect
                        // Timeout=30;' before advanced settings are injected.
                        string connectionString = string.Format("Server={0};Database={1};Integrated Security=SSPI;Connect Timeout={2};", new object[]
						{
							this.Server, 
							this.Database, 
							this.Timeout
						});
                        connectionString = this.InjectAdvancedSettings(connectionString);
                        return connectionString;
                    }
                    // OLE DB form of the same integrated login, using Trusted_Connection instead
                    // of SSPI. No advanced settings are injected into this string.
                    return string.Format("Provider=SQLOLEDB;Server={0};Database={1};Trusted_Connection=yes;Connect Timeout={2};", new object[]
					{
						this.Server, 
						this.Database, 
						this.Timeout
					});
                }
                // Set only when the dialog loop succeeds, so the stored Password cannot replace
                // credentials the user has just typed and verified.
                bool passwordEntered = false;
                if (this.AlwaysAskForPassword)
                {
                    // The dialog appears only when the cached password or user name is missing.
                    // Once a test succeeds, both are cached, so later reads of ConnectionString
                    // reuse them without prompting until ResetCredentialCache clears them.
                    if (StringUtils.IsNullOrEmpty(this.ConnectionPassword) || string.IsNullOrEmpty(this.ConnectionUserName))
                    {
                        // Repeats until a test connection with the typed credentials opens or the
                        // user cancels. A rejected attempt shows an error and reopens a fresh
                        // dialog on the next pass.
                        while (true)
                        {
                            // Hidden first so the wait indicator is not shown while the modal
                            // login dialog waits for input.
                            UIManager.HideWaitProgress();

                            using (FrmSQLServerLogin frmSQLServerLogin = new FrmSQLServerLogin())
                            {
                                frmSQLServerLogin.UserNameEditable = this.UserNameEditable;
                                // The user name field starts with the configured User after
                                // variable expansion. UserNameEditable decides whether the user
                                // may change it.
                                frmSQLServerLogin.UserName = VariableManager.ExpandVariables(this.User);
                                frmSQLServerLogin.Database = this.Database;
                                if (frmSQLServerLogin.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.OK)
                                {
                                    string errorMessage;
                                    // Credentials are checked with a real open through
                                    // BuildConnectionString, so they are cached only after the
                                    // server has accepted them.
                                    bool connected = this.TestConnection(frmSQLServerLogin.UserName, frmSQLServerLogin.Password, out errorMessage);
                                    if (connected)
                                    {
                                        this.ConnectionUserName = frmSQLServerLogin.UserName;
                                        this.ConnectionPassword = StringUtils.ToSecureString(frmSQLServerLogin.Password);
                                        passwordEntered = true;
                                        break;
                                    }
                                    UIManager.ShowUnableToConnectToDataSource(this, errorMessage, MsgResources.TheDatabaseUserOrPasswordIsInvalid, true);
                                }
                                else
                                {
                                    // Cancelling aborts the whole connection attempt: nothing is
                                    // cached and the exception escapes the getter.
                                    throw new UserCancelConnectionException();
                                }
                            }
                        }
                    }
                }
                // When no prompt took place and the session cache holds no password, the decrypted
                // stored Password becomes the session password.
                if (!passwordEntered && StringUtils.IsNullOrEmpty(this.ConnectionPassword))
                {
                    this.ConnectionPassword = StringUtils.ToSecureString(this.Password);
                }
                // Falls back to the configured User with variables expanded. A name cached by the
                // dialog or by an earlier read is kept.
                if (string.IsNullOrEmpty(this.ConnectionUserName))
                {
                    this.ConnectionUserName = VariableManager.ExpandVariables(this.User);
                }
                // The SecureString is turned back into plain text only at this point, to be placed
                // into the connection string.
                return BuildConnectionString(ConnectionUserName, StringUtils.FromSecureString(ConnectionPassword));
            }
        }

        /// <summary>
        /// Session-only partner of ConnectionPassword. Description also shows it, and Unlock
        /// pre-fills it as a read-only field.
        /// </summary>
        [XmlIgnore]
        public string ConnectionUserName { get; set; }

        /// <summary>
        /// Creates only the Connections table, and only when it is missing, so running it against
        /// an existing database changes nothing. Every other table comes from
        /// RegisterUpgradeActions.
        /// </summary>
        public override string DBScriptInit
        {
            get
            {
                return "IF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[Connections]')) BEGIN\r\n  CREATE TABLE Connections(\r\n    ID uniqueidentifier NOT NULL, \r\n    DATA TEXT, PRIMARY KEY (ID));\r\nEND;";
            }
        }

        public override DataSourceType DataSourceType
        {
            get
            {
                return DataSourceType.SQLServer;
            }
        }

        public string Database { get; set; }

        /// <summary>
        /// The user part is chosen in this order: the integrated security label, then the session
        /// user name, then the configured User with variables expanded. Before the first
        /// connection, the last case applies.
        /// </summary>
        public override string Description
        {
            get
            {
                string userName;
                if (this.IntegratedSecurity)
                {
                    userName = UIResources.chkIntegratedSecurity;
                }
                else if (!string.IsNullOrEmpty(this.ConnectionUserName))
                {
                    userName = ConnectionUserName;
                }
                else
                {
                    userName = VariableManager.ExpandVariables(User);
                }
                return string.Format(MsgResources.SQLServerConnectionDataSourceDescriptionFormat, base.Description, this.Database, userName);
            }
        }

        /// <summary>
        /// Plain-text view over SafeForceConnectionString: reading decrypts and writing encrypts,
        /// both with the key from Key(). Null or empty input is stored as empty without encryption,
        /// so reading it back yields an empty string rather than null.
        /// </summary>
        [XmlIgnore]
        public string ForceConnectionString
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafeForceConnectionString))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeForceConnectionString, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeForceConnectionString = string.Empty;
                    return;
                }
                this.SafeForceConnectionString = SecurityManager.EncryptBasic(value, Key());
            }
        }

        public override System.Drawing.Image ImageLarge
        {
            get
            {
                return Resources.DataSourceSQLServerLarge;
            }
        }

        public override System.Drawing.Image ImageSmall
        {
            get
            {
                return Resources.DataSourceSQLServerSmall;
            }
        }

        /// <summary>
        /// When true, ConnectionString ignores User, Password and AlwaysAskForPassword, and
        /// AllowLock returns false.
        /// </summary>
        public bool IntegratedSecurity { get; set; }

        public override bool IsAdvancedDataSource
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only SafePassword is serialized. This property decrypts on every read and encrypts on
        /// every write; empty input is stored as empty without encryption.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(SafePassword, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePassword = string.Empty;
                    return;
                }
                this.SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        /// <summary>
        /// With an empty DefaultValue, XmlSerializer omits the element whenever no forced
        /// connection string is set.
        /// </summary>
        [DefaultValue("")]
        public string SafeForceConnectionString { get; set; }

        /// <summary>
        /// Encrypted form written by the Password setter. Assign copies it as-is, and
        /// DisableDataSourcePassword empties it.
        /// </summary>
        public string SafePassword { get; set; }

        /// <summary>
        /// May include an instance suffix such as 'db01\SQLEXPRESS'. PingOnline probes only the
        /// part before the backslash.
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// Indicates whether to use Azure settings.
        /// </summary>
        public bool SqlAzure { get; set; }

        /// <summary>
        /// Always produces a SqlClient string, whatever UseSQLConnection says. It is built from the
        /// configured User and stored Password rather than the session cache, and it ignores
        /// ForceConnectionString and AlwaysAskForPassword. The builder quotes values that contain
        /// delimiters, so a password containing ';' stays a single value.
        /// </summary>
        public string SqlServerConnectionString
        {
            get
            {
                SqlConnectionStringBuilder cStr = new SqlConnectionStringBuilder();
                cStr.DataSource = this.Server;
                cStr.UserID = VariableManager.ExpandVariables(User);
                cStr.Password = Password;
                // With IntegratedSecurity true, SqlClient ignores the UserID and Password set just
                // above.
                cStr.IntegratedSecurity = IntegratedSecurity;
                cStr.InitialCatalog = Database;
                cStr.ConnectTimeout = Timeout;
                var connectionString = cStr.ToString();
                connectionString = InjectAdvancedSettings(connectionString);
                return connectionString;
            }
        }

        /// <summary>
        /// Indicates whether this data source supports the data source info.
        /// </summary>
        /// <inheritdoc/>
        public override bool SupportDataSourceInfo
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Indicates whether this data source supports the data source info HTML.
        /// </summary>
        /// <inheritdoc/>
        public override bool SupportDataSourceInfoHtml
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Indicates whether this data source support the intelligent caching.
        /// </summary>
        /// <inheritdoc/>
        public override bool SupportIntelligentCaching
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Indicates whether this data source supports the ping online.
        /// </summary>
        /// <inheritdoc/>
        public override bool SupportPingOnline
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Connect timeout in seconds, inserted into every connection string variant this class
        /// builds.
        /// </summary>
        public int Timeout { get; set; }

        public override string TypeName
        {
            get
            {
                return "Microsoft SQL Server/SQL Azure";
            }
        }

        /// <summary>
        /// May contain variables. Every use of it in this class passes through
        /// VariableManager.ExpandVariables first.
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// Read by the login dialog that ConnectionString opens. Unlock always makes the field
        /// read-only regardless of this value.
        /// </summary>
        public bool UserNameEditable { get; set; }

        /// <summary>
        /// Lazily read schema version, where -1 means not yet known. The first read queries the
        /// database and later reads return the cached number. If FetchVersion cannot create a
        /// connection it returns -1, so the next read tries again. The setter and AfterUpgrade
        /// overwrite or reset the cache.
        /// </summary>
        [XmlIgnore]
        public override int Version
        {
            get
            {
                if (version < 0)
                {
                    version = FetchVersion();
                }
                return version;
            }
            set
            {
                version = value;
            }
        }

        /// <summary>
        /// Cache behind Version; -1 marks the not-yet-fetched state.
        /// </summary>
        int version = -1;

        protected override bool SupportAttachmentCount
        {
            get
            {
                return true;
            }
        }

        protected override bool SupportTodoOpenCount
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// GO is a batch separator understood by SQL Server client tools, not a T-SQL statement, so
        /// a script containing it cannot be sent to the server unchanged as one batch.
        /// </summary>
        protected override string UpgradeScriptSeparator
        {
            get
            {
                return "GO";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Produces one XML document rooted at Schema. It holds the DatabaseVersion, one Table
        /// element per user table with its Columns and its indexes under Constraints, and then
        /// Procedures, Triggers and Views whose definitions are wrapped in CDATA. Column lengths of
        /// 2147483647 are written as null. In each FOR XML EXPLICIT block, the Tag 1 row has a null
        /// name and sorts first under 'order by 4', so it becomes the parent element of every Tag 2
        /// row.
        /// </summary>
        internal const string DIAGNOS_SCHEMA = @"
select
    (select DatabaseVersion from DatabaseInfo) as DatabaseVersion,
    -- tables
    (
        select
            s.name as 'Schema', [Table].NAME as 'Name'
            -- columns
            ,(select COLUMN_NAME as Name, COLUMN_DEFAULT as [Default], IS_NULLABLE as Nullable, DATA_TYPE as Type, case when CHARACTER_MAXIMUM_LENGTH = 2147483647 then null else CHARACTER_MAXIMUM_LENGTH end as Length from information_schema.columns [Column]
                where [Column].TABLE_SCHEMA = s.name and [Column].TABLE_NAME = [Table].NAME
                order by 1
                for xml PATH('Column'), ROOT('Columns'), Type
            )
            -- constraints
            ,(select name as Name,
                (select (select c.name as [Column]
                    from sys.index_columns ic
                        inner join sys.columns c on c.column_id = ic.column_id and c.object_id = ic.object_id
                    where
                        ic.object_id = i.object_id and ic.index_id = i.index_id
                    order by ic.key_ordinal
                    for xml auto, elements, Type).query('c/Column')) as [Columns],
                    lower(type_desc) as Type, case is_unique when 1 then 'YES' else 'NO'  end as [Unique], case is_primary_key when 1 then 'YES' else 'NO' end as PrimaryKey, case is_unique_constraint when 1 then 'YES' else 'NO' end as [UniqueConstraint], case is_disabled when 1 then 'YES' else 'NO' end as [Disabled]
                from sys.indexes i
                where i.object_id = [Table].object_id
                order by name
                for xml PATH('Constraint'), ROOT('Constraints'), Type
            )
        from sys.tables [Table]
            inner join sys.schemas s on [Table].schema_id = s.schema_id
        order by Name
        for xml PATH('Table'), Type
    ) as [Tables]
    
    -- procedures
    ,(select * from (
                SELECT
                    1 AS Tag,
                    NULL AS Parent,
                    NULL AS 'Procedures!1!',
                    NULL AS 'Procedure!2!Name',
                    NULL AS 'Procedure!2!Code!cdata'
                union all
                select 2, 1, null, [Procedure].name, c.definition
                from sys.procedures as [Procedure]
                    left outer join sys.all_sql_modules c on [Procedure].object_id = c.object_id
            ) a
        order by 4
        for xml explicit, type)

    -- triggers
    ,(select * from (
                SELECT
                    1 AS Tag,
                    NULL AS Parent,
                    NULL AS 'Triggers!1!',
                    NULL AS 'Trigger!2!Name',
                    NULL AS 'Trigger!2!Code!cdata'
                union all
                select 2, 1, null, [Trigger].name, c.definition
                from sys.triggers as [Trigger]
                    left outer join sys.all_sql_modules c on [Trigger].object_id = c.object_id
            ) a
        order by 4
        for xml explicit, type)

    -- views
    ,(select * from (
                SELECT
                    1 AS Tag,
                    NULL AS Parent,
                    NULL AS 'Views!1!',
                    NULL AS 'View!2!Name',
                    NULL AS 'View!2!Code!cdata'
                union all
                select 2, 1, null, [View].name, c.definition
                from sys.views as [View]
                    left outer join sys.all_sql_modules c on [View].object_id = c.object_id
            ) a
        order by 4
        for xml explicit, type)
for xml PATH('Schema'), Type";

        /// <summary>
        /// Registers schema changes in a fixed order, each script building on tables and columns
        /// created by earlier ones. Most scripts are wrapped in IF NOT EXISTS or IF EXISTS checks
        /// and tolerate a database that already has the object. Several CREATE TABLE, CREATE
        /// TRIGGER, CREATE INDEX and ALTER TABLE ADD scripts have no such check and rely on running
        /// exactly once, in sequence.
        /// </summary>
        protected override void RegisterUpgradeActions()
        {
            // DatabaseInfo holds the schema version that FetchVersion reads. It starts at 0, which
            // matches what FetchVersion returns when the table does not exist yet.
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[DatabaseInfo]')) BEGIN\r\n  CREATE TABLE DatabaseInfo (DatabaseVersion int, PRIMARY KEY (DatabaseVersion));\r\n  INSERT INTO DatabaseInfo (DatabaseVersion) VALUES (0);\r\nEND;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[UserInfo]')) BEGIN\r\n   CREATE TABLE UserInfo (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    Name varchar(100),\r\n    FullName varchar(100),\r\n    IsAdministrator bit NOT NULL,\r\n    CanAdd bit NOT NULL,\r\n    CanDelete bit NOT NULL,\r\n    CanEdit bit NOT NULL,\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[GroupInfo]')) BEGIN\r\n  CREATE TABLE GroupInfo (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    Name varchar(50),\r\n    Description varchar(200),\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND;", true, null);
            // UserGroupInfo links users to groups, and Connections gains a nullable SecurityGroup
            // that references GroupInfo. GetSecureConnectionGroups and the history triggers
            // further down filter on that column.
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[UserGroupInfo]')) BEGIN\r\n  CREATE TABLE UserGroupInfo (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    UserInfoID uniqueidentifier FOREIGN KEY REFERENCES UserInfo(ID),\r\n    GroupInfoID uniqueidentifier FOREIGN KEY REFERENCES GroupInfo(ID),\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'SecurityGroup' AND id = object_id(N'[Connections]')) \r\n  ALTER TABLE Connections ADD SecurityGroup uniqueidentifier FOREIGN KEY REFERENCES GroupInfo(ID);", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ConnectionOverrides' AND id = object_id(N'[UserInfo]')) \r\n  ALTER TABLE UserInfo ADD ConnectionOverrides text NULL;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CustomSecurity' AND id = object_id(N'[UserInfo]')) \r\n  ALTER TABLE UserInfo ADD CustomSecurity text NULL;", true, null);
            // Settings is the column that SaveDataSourceSettings writes and GetDataSourceSettings
            // reads.
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Settings' AND id = object_id(N'[DatabaseInfo]')) \r\n  ALTER TABLE DatabaseInfo ADD Settings text NULL;\r\n\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[ConnectionLog]')) BEGIN\r\n  CREATE TABLE ConnectionLog (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    Username VARCHAR(256),\r\n    MachineName VARCHAR(256),\r\n    Message VARCHAR(1000),\r\n    MessageType int,\r\n    ConnectionName VARCHAR(512), \r\n    ConnectionTypeName VARCHAR(512), \r\n    ConnectionID uniqueidentifier,\r\n    StartDateTime datetime,\r\n    EndDateTime datetime,\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[Attachment]')) BEGIN\r\n  CREATE TABLE Attachment (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    Description VARCHAR(1000),\r\n    ConnectionID uniqueidentifier,\r\n    CreationDateTime datetime,\r\n    Username VARCHAR(256),\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[Credential]')) BEGIN\r\n  CREATE TABLE Credential (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    Description VARCHAR(1000),\r\n    Username VARCHAR(256),\r\n    Data Text,\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND;", true, null);
            // The script body is only a SQL comment, so running it executes no statement.
            this.RegisterUpgradeAction("\r\n-- DEPRECATED ALTER TABLE Connections ALTER COLUMN ID uniqueidentifier not null;\r\n", true, null);
            // A primary key column cannot be nullable, so ID is made NOT NULL before PK_ID is
            // added. The whole block is skipped when Connections already has a primary key.
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE CONSTRAINT_TYPE = 'PRIMARY KEY' AND TABLE_NAME = 'Connections') \r\nBEGIN\r\n  ALTER TABLE Connections ALTER COLUMN ID uniqueidentifier not null;\r\n  ALTER TABLE Connections ADD CONSTRAINT PK_ID PRIMARY KEY (ID);\r\nEND", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Data' AND id = object_id(N'[Attachment]')) \r\n  ALTER TABLE Attachment ADD Data text NULL;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'AttachmentData' AND id = object_id(N'[Attachment]')) \r\n  ALTER TABLE Attachment ADD AttachmentData image NULL;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'LoggedUserName' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD LoggedUserName varchar(256) NULL;\r\n \r\nIF NOT EXISTS (select * FROM syscolumns where name = 'GroupName' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD GroupName varchar(512) NULL;\r\n \r\nIF NOT EXISTS (select * FROM syscolumns where name = 'StartDateTimeUTC' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD StartDateTimeUTC datetime NULL;\r\n  \r\nIF NOT EXISTS (select * FROM syscolumns where name = 'EndDateTimeUTC' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD EndDateTimeUTC datetime NULL;\r\n  \r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Cost' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD Cost money NULL;\r\n  \r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Comment' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD Comment text NULL;    \r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Prompt' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD Prompt text NULL;    \r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Data' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD Data text NULL;    \r\n      \r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Settings' AND id = object_id(N'[UserGroupInfo]')) \r\n  ALTER TABLE UserGroupInfo ADD Settings text NULL;\r\n  \r\nIF NOT EXISTS (select * FROM syscolumns where name = 'IsTemplate' AND id = object_id(N'[UserInfo]')) \r\n  ALTER TABLE UserInfo ADD IsTemplate bit NOT NULL default(0);\r\n    \r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[Customer]')) BEGIN\r\n  CREATE TABLE Customer (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    SecurityGroup uniqueidentifier null FOREIGN KEY REFERENCES GroupInfo(ID),\r\n    Data Text,\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CustomerID' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE  ConnectionLog ADD CustomerID uniqueidentifier null FOREIGN KEY REFERENCES Customer(ID);\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CustomerID' AND id = object_id(N'[Connections]')) \r\n  ALTER TABLE  Connections ADD CustomerID uniqueidentifier null FOREIGN KEY REFERENCES Customer(ID);\r\n\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[Todo]')) BEGIN\r\n  CREATE TABLE Todo (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    ConnectionID uniqueidentifier null FOREIGN KEY REFERENCES Connections(ID),\r\n    CreationDate datetime not null,\r\n    DueDate datetime,\r\n    Name varchar(250),\r\n    Priority int,\r\n    Data Text,\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[Inventory]')) BEGIN\r\n  CREATE TABLE Inventory (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    ConnectionID uniqueidentifier null FOREIGN KEY REFERENCES Connections(ID),\r\n    CreationDate datetime not null,\r\n    Data Text,\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[Monitoring]')) BEGIN\r\n  CREATE TABLE Monitoring (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    ConnectionID uniqueidentifier null FOREIGN KEY REFERENCES Connections(ID),\r\n    CreationDate datetime not null,\r\n    Data Text,\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND; ", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CustomerID' AND id = object_id(N'[todo]')) \r\n  ALTER TABLE todo ADD CustomerID uniqueidentifier null FOREIGN KEY REFERENCES Customer(ID);\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ManualEndDateTime' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD ManualEndDateTime datetime NULL;\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'UserInfoID' AND id = object_id(N'[Todo]')) \r\n  ALTER TABLE Todo ADD UserInfoID uniqueidentifier null FOREIGN KEY REFERENCES UserInfo(ID) ON DELETE CASCADE;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'UserInfoID' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD UserInfoID uniqueidentifier null FOREIGN KEY REFERENCES UserInfo(ID);\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ManualClosedBy' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD ManualClosedBy varchar(256) null;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'SecurityGroup' AND id = object_id(N'[todo]')) \r\n  ALTER TABLE todo ADD SecurityGroup uniqueidentifier null FOREIGN KEY REFERENCES GroupInfo(ID);\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'SecurityGroup' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD SecurityGroup uniqueidentifier null;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'SupportClose' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD SupportClose bit null;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'OpenMode' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD OpenMode int null;\r\n  \r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CloseMode' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD CloseMode int null;\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'OpenMode' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD OpenMode int null;\r\n  \r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CloseMode' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD CloseMode int null;\r\n    \r\nIF NOT EXISTS (select * FROM syscolumns where name = 'HostName' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD HostName varchar(100) null;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'IsEmbedded' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD IsEmbedded bit null;", true, null);
            // Adds ConnectionType, ConnectionSubType, GroupName and Name to Connections. The
            // trigger logic further down matches on ConnectionType and GroupName, which exist only
            // from this step on. GroupName starts as VARCHAR(400) and is widened later.
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ConnectionType' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD ConnectionType int NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ConnectionSubType' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD ConnectionSubType VARCHAR(100) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'GroupName' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD GroupName VARCHAR(400) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Name' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD Name VARCHAR(200) NULL\r\nEND;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'UnsafePassword' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD UnsafePassword VARCHAR(200) NULL\r\nEND;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ClosePrompt' AND id = object_id(N'[ConnectionLog]')) BEGIN\r\n   ALTER TABLE ConnectionLog ADD ClosePrompt text NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Status' AND id = object_id(N'[ConnectionLog]')) BEGIN\r\n   ALTER TABLE ConnectionLog ADD Status varchar(50) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ActivityDuration' AND id = object_id(N'[ConnectionLog]')) BEGIN\r\n   ALTER TABLE ConnectionLog ADD ActivityDuration int NULL\r\nEND;", true, null);
            // Adding a NOT NULL column with a default fills existing rows with that default. Each
            // CreationDate added here therefore holds the time this script ran for rows that
            // already existed, while FileSize and Flags hold 0. The checks for ConnectionType,
            // ConnectionSubType, GroupName and Name repeat an earlier step; their guards make the
            // repeats do nothing when the columns exist.
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'DataSourceID' AND id = object_id(N'[Connections]')) BEGIN\r\n  ALTER TABLE Connections ADD DataSourceID uniqueidentifier NOT NULL Default('{00000000-0000-0000-0000-000000000000}')\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'DataSourceID' AND id = object_id(N'[ConnectionLog]')) BEGIN\r\n  ALTER TABLE ConnectionLog ADD DataSourceID uniqueidentifier NOT NULL Default('{00000000-0000-0000-0000-000000000000}')\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'DataSourceID' AND id = object_id(N'[GroupInfo]')) BEGIN\r\n  ALTER TABLE GroupInfo ADD DataSourceID uniqueidentifier NOT NULL Default('{00000000-0000-0000-0000-000000000000}')\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'DataSourceID' AND id = object_id(N'[UserGroupInfo]')) BEGIN\r\n  ALTER TABLE UserGroupInfo ADD DataSourceID uniqueidentifier NOT NULL Default('{00000000-0000-0000-0000-000000000000}')\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'DataSourceID' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD DataSourceID uniqueidentifier NOT NULL Default('{00000000-0000-0000-0000-000000000000}')\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'DataSourceID' AND id = object_id(N'[Attachment]')) BEGIN\r\n  ALTER TABLE Attachment ADD DataSourceID uniqueidentifier NOT NULL Default('{00000000-0000-0000-0000-000000000000}')\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CanAddCredentials' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD CanAddCredentials bit NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CanAddDataEntry' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD CanAddDataEntry bit NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CanEditCredentials' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD CanEditCredentials bit NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CanEditDataEntry' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD CanEditDataEntry bit NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CanDeleteCredentials' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD CanDeleteCredentials bit NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CanDeleteDataEntry' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD CanDeleteDataEntry bit NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'FileSize' AND id = object_id(N'[Attachment]')) BEGIN\r\n   ALTER TABLE Attachment ADD FileSize Int NOT NULL Default 0\r\nEND;\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'IsEnabled' AND id = object_id(N'[UserInfo]')) BEGIN\r\n   ALTER TABLE UserInfo ADD IsEnabled int NOT NULL DEFAULT 1\r\nEND;\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'MetaData' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE [Connections] ADD MetaData text NULL;\r\nEND;\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CreationDate' AND id = object_id(N'[Attachment]')) BEGIN\r\n   ALTER TABLE Attachment ADD CreationDate Datetime NOT NULL DEFAULT GetDate()\r\nEND;\r\n   \r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CreationDate' AND id = object_id(N'[ConnectionLog]')) BEGIN\r\n   ALTER TABLE ConnectionLog ADD CreationDate Datetime NOT NULL DEFAULT GetDate()\r\nEND; \r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CreationDate' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD CreationDate Datetime NOT NULL DEFAULT GetDate()\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CreationDate' AND id = object_id(N'[Credential]')) BEGIN\r\n   ALTER TABLE [Credential] ADD CreationDate Datetime NOT NULL DEFAULT GetDate()\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CreationDate' AND id = object_id(N'[Customer]')) BEGIN\r\n   ALTER TABLE Customer ADD CreationDate Datetime NOT NULL DEFAULT GetDate()\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CreationDate' AND id = object_id(N'[GroupInfo]')) BEGIN\r\n   ALTER TABLE GroupInfo ADD CreationDate Datetime NOT NULL DEFAULT GetDate()\r\nEND; \r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CreationDate' AND id = object_id(N'[Inventory]')) BEGIN\r\n   ALTER TABLE Inventory ADD CreationDate Datetime NOT NULL DEFAULT GetDate()\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CreationDate' AND id = object_id(N'[Monitoring]')) BEGIN\r\n   ALTER TABLE Monitoring ADD CreationDate Datetime NOT NULL DEFAULT GetDate()\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CreationDate' AND id = object_id(N'[UserInfo]')) BEGIN\r\n   ALTER TABLE UserInfo ADD CreationDate Datetime NOT NULL DEFAULT GetDate()\r\nEND; \r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CreationDate' AND id = object_id(N'[UserGroupInfo]')) BEGIN\r\n   ALTER TABLE UserGroupInfo ADD CreationDate Datetime NOT NULL DEFAULT GetDate()\r\nEND; \r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CreationDate' AND id = object_id(N'[Todo]')) BEGIN\r\n   ALTER TABLE Todo ADD CreationDate Datetime NOT NULL DEFAULT GetDate()\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[UserProfile]')) BEGIN\r\n  CREATE TABLE UserProfile (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    Name VARCHAR(100) NOT NULL,\r\n    Email VARCHAR(100) NOT NULL,\r\n    FirstName VARCHAR(100) NULL,\r\n    LastName VARCHAR(100) NULL,\r\n    CompanyName VARCHAR(100) NULL,\r\n    Phone VARCHAR(50) NULL,\r\n    Fax VARCHAR(50) NULL,\r\n    [State] VARCHAR(50) NULL,\r\n    [Address] VARCHAR(100) NULL,\r\n    CountryCode VARCHAR(5) NULL,\r\n    CountryName VARCHAR(100) NULL,\r\n    GravatarEmail VARCHAR(100) NULL,\r\n    CreationDate Datetime NOT NULL DEFAULT GetDate(),\r\n    SubscribeToNewsletter bit NOT NULL Default 0,\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ConnectionType' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD ConnectionType int NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ConnectionSubType' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD ConnectionSubType VARCHAR(100) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'GroupName' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD GroupName VARCHAR(400) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Description' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD Description text NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Name' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD Name VARCHAR(200) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Flags' AND id = object_id(N'[Attachment]')) BEGIN\r\n   ALTER TABLE Attachment ADD Flags int NOT NULL DEFAULT (0)\r\nEND;\r\n\r\n---\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Email' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD Email VARCHAR(200) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ID' AND id = object_id(N'[DatabaseInfo]')) BEGIN\r\n  ALTER TABLE DatabaseInfo ADD ID uniqueidentifier NOT NULL Default('{00000000-0000-0000-0000-000000000000}')\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'IsOwner' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD IsOwner bit NOT NULL Default 0\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[LogMessage]')) BEGIN\r\n  CREATE TABLE LogMessage (\r\n\tID uniqueidentifier DEFAULT newid() NOT NULL,\r\n    Message Text NULL,\r\n    UserName VARCHAR(100) NULL,\r\n    Title VARCHAR(100) NULL,\r\n    Category int NOT NULL,\r\n    MessageType int NOT NULL,\r\n    ServerName VARCHAR(100) NULL,\r\n    ContextID uniqueidentifier NULL,\r\n    CreationDate Datetime NOT NULL DEFAULT GetDate(),\r\n    UserID uniqueidentifier NULL,\r\n    PRIMARY KEY (ID)\r\n  );\r\nEND;\r\n", true, null);
            // Also makes UserProfile.Email nullable whenever that column exists.
            this.RegisterUpgradeAction("IF NOT EXISTS (select * FROM syscolumns where name = 'UserID' AND id = object_id(N'[UserProfile]')) BEGIN\r\n  ALTER TABLE UserProfile ADD UserID uniqueidentifier NOT NULL\r\nEND;\r\n\r\nIF EXISTS (select * FROM syscolumns where name = 'Email' AND id = object_id(N'[UserProfile]')) BEGIN\r\n  ALTER TABLE UserProfile ALTER COLUMN Email Varchar(100) null\r\nEND;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Password' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD Password nvarchar(128) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'PasswordSalt' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD PasswordSalt nvarchar(128) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'IsLockedOut' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD IsLockedOut bit NOT NULL DEFAULT 0\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'LastLoginDate' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD LastLoginDate datetime NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'LastPasswordChangedDate' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD LastPasswordChangedDate datetime NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'LastLockoutDate' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD LastLockoutDate datetime NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'FailedPasswordAttemptCount' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD FailedPasswordAttemptCount int NOT NULL DEFAULT 0\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'FailedPasswordAttemptWindowStart' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD FailedPasswordAttemptWindowStart datetime NULL\r\nEND;", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ActiveTime' AND id = object_id(N'[ConnectionLog]')) \r\n  ALTER TABLE ConnectionLog ADD ActiveTime int NULL;", true, null);
            // ConnectionCacheID in DatabaseInfo is the marker the cache triggers below replace
            // with NewID(). A reader can detect a change by comparing it with the value it last
            // saw.
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ConnectionCacheID' AND id = object_id(N'[DatabaseInfo]')) BEGIN\r\n  ALTER TABLE DatabaseInfo ADD ConnectionCacheID varchar(100) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'UserType' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD UserType int NOT NULL Default(0)\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CanAdd' AND id = object_id(N'[UserGroupInfo]')) BEGIN\r\n  ALTER TABLE UserGroupInfo ADD CanAdd bit NOT NULL Default(1)\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CanEdit' AND id = object_id(N'[UserGroupInfo]')) BEGIN\r\n  ALTER TABLE UserGroupInfo ADD CanEdit bit NOT NULL Default(1)\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CanDelete' AND id = object_id(N'[UserGroupInfo]')) BEGIN\r\n  ALTER TABLE UserGroupInfo ADD CanDelete bit NOT NULL Default(1)\r\nEND;", true, null);
            // Drops ConnectionsTrigger when present, so the unguarded CREATE TRIGGER in the next
            // step does not meet an existing trigger.
            this.RegisterUpgradeAction("\r\n            IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[ConnectionsTrigger]'))\r\nDROP TRIGGER [dbo].[ConnectionsTrigger]\r\n", true, null);
            // Every insert, update or delete statement on Connections, even one touching no rows,
            // writes a new GUID into ConnectionCacheID of every DatabaseInfo row, because the
            // UPDATE has no WHERE clause.
            this.RegisterUpgradeAction("\r\nCREATE TRIGGER [dbo].[ConnectionsTrigger]\r\nON [dbo].[Connections] AFTER INSERT, UPDATE, DELETE\r\nAS \r\nBEGIN\r\n  UPDATE DatabaseInfo\r\n  SET ConnectionCacheID = NewID()\r\nEND\r\n", true, null);
            // Converts every char, varchar and text column of the listed tables to its Unicode
            // counterpart and keeps its nullability. Lengths of 1000 or more, and -1, become max,
            // and text becomes nvarchar(max). For example, varchar(256) NULL turns into
            // nvarchar(256) null, varchar(1000) into nvarchar(max), and char(10) into nchar(10).
            // Each ALTER COLUMN runs separately through sp_executesql.
            this.RegisterUpgradeAction("\r\ndeclare @sql nvarchar(max), @table_name sysname, @column_name sysname, @type_name sysname\r\n\r\ndeclare column_cursor cursor for \r\nselect\r\n    N'[' + s.name + N'].[' + t.name + ']',\r\n    c.name,\r\n    case when st.name = N'text' then\r\n        N'nvarchar(max)'\r\n    else\r\n        N'n' + st.name + N'(' + case when c.max_length >= 1000 or c.max_length = -1 then N'max' else cast(c.max_length as nvarchar(10)) end + N')'\r\n    end + case c.is_nullable when 1 then N' null' else N' not null' end\r\nfrom sys.columns c\r\n    inner join sys.tables t on t.object_id = c.object_id\r\n    inner join sys.systypes st on st.xtype = c.system_type_id\r\n    inner join sys.schemas s on s.schema_id = t.schema_id\r\nwhere\r\n    (st.name = 'char' or st.name = 'varchar' or st.name = 'text')\r\n    -- this is just to be 100% safe\r\n    and t.name in ('Attachment', 'ConnectionLog', 'Connections', 'Credential', 'Customer', 'DatabaseInfo', 'GroupInfo', 'Inventory', 'LogMessage', 'Monitoring', 'Todo', 'UserGroupInfo', 'UserInfo', 'UserProfile')\r\norder by 1, 2\r\n\r\nopen column_cursor\r\n\r\nfetch next from column_cursor \r\ninto @table_name, @column_name, @type_name\r\n\r\nwhile @@fetch_status = 0\r\nbegin\r\n    set @sql = N'alter table ' + @table_name + N' alter column [' + @column_name + N'] ' + @type_name\r\n    \r\n    print @sql \r\n    \r\n    exec sp_executesql @sql\r\n    \r\n    fetch next from column_cursor \r\n    into @table_name, @column_name, @type_name\r\nend \r\n\r\nclose column_cursor;\r\ndeallocate column_cursor;\r\n", true, null);
            // The same cache-marker trigger is added to UserGroupInfo, GroupInfo and UserInfo, so
            // membership and security edits also change ConnectionCacheID.
            this.RegisterUpgradeAction("\r\nCREATE TRIGGER [dbo].[trUserGroupInfo]\r\nON [dbo].[UserGroupInfo] AFTER INSERT, UPDATE, DELETE\r\nAS \r\nBEGIN\r\n  UPDATE DatabaseInfo\r\n  SET ConnectionCacheID = NewID()\r\nEND\r\n", true, null);
            this.RegisterUpgradeAction("\r\nCREATE TRIGGER [dbo].[trGroupInfo]\r\nON [dbo].[GroupInfo] AFTER INSERT, UPDATE, DELETE\r\nAS \r\nBEGIN\r\n  UPDATE DatabaseInfo\r\n  SET ConnectionCacheID = NewID()\r\nEND\r\n", true, null);
            this.RegisterUpgradeAction("\r\nCREATE TRIGGER [dbo].[trUserInfo]\r\nON [dbo].[UserInfo] AFTER INSERT, UPDATE, DELETE\r\nAS \r\nBEGIN\r\n  UPDATE DatabaseInfo\r\n  SET ConnectionCacheID = NewID()\r\nEND\r\n", true, null);
            // Unguarded ALTER TABLE ADD, which relies on running once in sequence. These three
            // columns feed the history rows written by the triggers that follow.
            this.RegisterUpgradeAction("\r\nalter table Connections add\r\n    ModifiedDate datetime null,\r\n    ModifiedUsername nvarchar(256) null,\r\n    ModifiedLoggedUserName nvarchar(256) null\r\n", true, null);
            // ConnectionHistory mirrors the Connections columns and adds HistoryType, a single
            // character, plus an identity ID that increases with each inserted history row.
            this.RegisterUpgradeAction("\r\ncreate table dbo.ConnectionHistory\r\n(\r\n    ID int identity(1,1) not null,\r\n    HistoryType nchar(1) not null,\r\n    ConnectionID uniqueidentifier not null,\r\n    DATA nvarchar(max) null,\r\n    SecurityGroup uniqueidentifier null,\r\n    CustomerID uniqueidentifier null,\r\n    ConnectionType int null,\r\n    ConnectionSubType nvarchar(100) null,\r\n    GroupName nvarchar(400) null,\r\n    Name nvarchar(200) null,\r\n    UnsafePassword nvarchar(200) null,\r\n    DataSourceID uniqueidentifier null,\r\n    MetaData nvarchar(max) null,\r\n    CreationDate datetime null,\r\n    Description nvarchar(max) null,\r\n    ModifiedDate datetime not null,\r\n    ModifiedUsername nvarchar(256) null,\r\n    ModifiedLoggedUserName nvarchar(256) null\r\n)\r\n", true, null);
            // Clustered on ConnectionID, so all history rows of one connection are stored
            // together. The separate index on ID is added a few steps later.
            this.RegisterUpgradeAction("\r\ncreate clustered index CI_ConnectionHistory on dbo.ConnectionHistory (ConnectionID asc)\r\n", true, null);
            // Seeds the history with one 'I' row per existing connection, stamped with the UTC
            // time of the upgrade. Every connection therefore has a baseline entry before the
            // triggers start recording.
            this.RegisterUpgradeAction("\r\ninsert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate)\r\nselect N'I', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, getutcdate() from dbo.Connections\r\n", true, null);
            // Each insert copies the new rows from the inserted pseudo-table as 'I' entries. 'set
            // nocount on' keeps the trigger's own row counts out of what the client receives.
            this.RegisterUpgradeAction("\r\ncreate trigger tr_Connections_Insert\r\non dbo.Connections\r\nfor insert\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName)\r\n    select N'I', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName from inserted\r\n\r\nend\r\n", true, null);
            // Updates record the new values from inserted as 'U' entries.
            this.RegisterUpgradeAction("\r\ncreate trigger tr_Connections_Update\r\non dbo.Connections\r\nfor update\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName)\r\n    select N'U', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName from inserted\r\n\r\nend\r\n", true, null);
            // Deletes record the old values from deleted as 'D' entries, with ModifiedDate moved 3
            // ms later. datetime stores times in steps of about 3 ms, so this is the smallest
            // shift that places the delete entry after an update entry carrying the same
            // ModifiedDate.
            this.RegisterUpgradeAction("\r\ncreate trigger tr_Connections_Delete\r\non dbo.Connections\r\nfor delete\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName)\r\n    select N'D', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, dateadd(ms, 3, ModifiedDate), ModifiedUsername, ModifiedLoggedUserName from deleted\r\n\r\nend\r\n", true, null);
            this.RegisterUpgradeAction("\r\ncreate index IX_ConnectionHistory on dbo.ConnectionHistory (ID asc)\r\n", true, null);
            // Inserting a connection with the ID of a deleted one turns that ID's earlier 'D'
            // entries into 'R'. As a result, 'D' entries remain only for connections whose last
            // event is a delete.
            this.RegisterUpgradeAction("\r\nalter trigger tr_Connections_Insert\r\non dbo.Connections\r\nfor insert\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    -- if it's a resurrect, flag the delete as 'R' - Resurrect\r\n    update c\r\n    set HistoryType = N'R'\r\n    from inserted i\r\n        inner join dbo.ConnectionHistory c on c.ConnectionID = i.ID and c.HistoryType = N'D'\r\n\r\n    -- insert new history row\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName)\r\n    select N'I', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName from inserted\r\nend\r\n", true, null);
            // Adds isnull(ModifiedDate, getutcdate()) because ConnectionHistory.ModifiedDate is
            // NOT NULL while Connections.ModifiedDate is nullable. Without it, an insert lacking
            // ModifiedDate would fail the history insert inside the trigger, and with it the
            // original statement.
            this.RegisterUpgradeAction("\r\nalter trigger tr_Connections_Insert\r\non dbo.Connections\r\nfor insert\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    -- if it's a resurrect, flag the delete as 'R' - Resurrect\r\n    update c\r\n    set HistoryType = N'R'\r\n    from inserted i\r\n        inner join dbo.ConnectionHistory c on c.ConnectionID = i.ID and c.HistoryType = N'D'\r\n\r\n    -- insert new history row\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName)\r\n    select N'I', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, isnull(ModifiedDate, getutcdate()), ModifiedUsername, ModifiedLoggedUserName from inserted\r\nend\r\n", true, null);
            this.RegisterUpgradeAction("\r\nalter trigger tr_Connections_Update\r\non dbo.Connections\r\nfor update\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName)\r\n    select N'U', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, isnull(ModifiedDate, getutcdate()), ModifiedUsername, ModifiedLoggedUserName from inserted\r\n\r\nend\r\n", true, null);
            // The delete trigger gets the same null fallback, and the 3 ms shift is applied after
            // the fallback.
            this.RegisterUpgradeAction("\r\nalter trigger tr_Connections_Delete\r\non dbo.Connections\r\nfor delete\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName)\r\n    select N'D', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, dateadd(ms, 3, isnull(ModifiedDate, getutcdate())), ModifiedUsername, ModifiedLoggedUserName from deleted\r\n\r\nend\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Category' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD Category NVARCHAR(250) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'AttachmentCount' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD AttachmentCount int NOT NULL DEFAULT(0)\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'AttachmentPrivateCount' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD AttachmentPrivateCount int NOT NULL DEFAULT(0)\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'IsOpenned' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD IsOpenned bit NOT NULL DEFAULT(0)\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'IsPrivate' AND id = object_id(N'[Attachment]')) BEGIN\r\n   ALTER TABLE Attachment ADD IsPrivate bit NOT NULL DEFAULT(0)\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'SecurityGroup' AND id = object_id(N'[Attachment]')) BEGIN\r\n   ALTER TABLE Attachment ADD SecurityGroup uniqueidentifier NULL \r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'HistoryID' AND id = object_id(N'[Attachment]')) BEGIN\r\n   ALTER TABLE Attachment ADD HistoryID uniqueidentifier NULL \r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'GroupName' AND id = object_id(N'[Attachment]')) BEGIN\r\n   ALTER TABLE Attachment ADD [GroupName] NVARCHAR(400) NULL \r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'PrivateSubType' AND id = object_id(N'[Attachment]')) BEGIN\r\n   ALTER TABLE Attachment ADD PrivateSubType NVARCHAR(100) NULL \r\nEND;\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ModifiedDate' AND id = object_id(N'[Todo]')) BEGIN\r\n    ALTER TABLE Todo ADD ModifiedDate datetime NULL \r\nEND;                \r\n            \r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[TodoUsers]')) BEGIN\r\n    CREATE TABLE dbo.TodoUsers\r\n    (\r\n        TodoUsersID uniqueidentifier default newid() NOT NULL,\r\n        TodoUsersTodoID uniqueidentifier NOT NULL,\r\n        TodoUsersConnectionID uniqueidentifier NOT NULL,\r\n        TodoUsersUserInfoID uniqueidentifier NOT NULL,\r\n        TodoUsersComment nvarchar(MAX) NULL,\r\n        TodoUsersStatus int NOT NULL default 0,\r\n        TodoUsersCreationDate datetime NOT NULL default GETDATE(),\r\n        TodoUsersModifiedDate datetime NULL,\r\n        PRIMARY KEY (TodoUsersID)\r\n    );\r\nend; \r\n", true, null);
            // timestamp (rowversion) is set by the server on every insert and update of a row,
            // giving each change a new, increasing 8-byte value.
            this.RegisterUpgradeAction("IF NOT EXISTS (select * FROM syscolumns where name = 'Version' AND id = object_id(N'[Connections]'))\r\n    alter table Connections add [Version] timestamp", true, null);
            // A table may hold only one timestamp column, and explicit values cannot be inserted
            // into one, so the history copy is a plain binary(8). The default 0 fills history rows
            // that existed before this step.
            this.RegisterUpgradeAction("IF NOT EXISTS (select * FROM syscolumns where name = 'Version' AND id = object_id(N'[ConnectionHistory]'))\r\n    alter table ConnectionHistory add [Version] binary(8) not null default 0", true, null);
            // Drops ConnectionsTrigger again if present; a later step creates it once more.
            this.RegisterUpgradeAction("if  exists (select * from sys.triggers where object_id = object_id(N'[dbo].[ConnectionsTrigger]'))\r\n    drop trigger ConnectionsTrigger", true, null);
            // From here on, the three history triggers also copy the row's Version, so each
            // history entry carries the rowversion of the inserted or deleted row.
            this.RegisterUpgradeAction("\r\nalter trigger tr_Connections_Insert\r\non dbo.Connections\r\nfor insert\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    -- if it's a resurrect, flag the delete as 'R' - Resurrect\r\n    update c\r\n    set HistoryType = N'R'\r\n    from inserted i\r\n        inner join dbo.ConnectionHistory c on c.ConnectionID = i.ID and c.HistoryType = N'D'\r\n\r\n    -- insert new history row\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName, Version)\r\n    select N'I', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, isnull(ModifiedDate, getutcdate()), ModifiedUsername, ModifiedLoggedUserName, Version from inserted\r\nend\r\n", true, null);
            this.RegisterUpgradeAction("\r\nalter trigger tr_Connections_Update\r\non dbo.Connections\r\nfor update\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName, Version)\r\n    select N'U', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, isnull(ModifiedDate, getutcdate()), ModifiedUsername, ModifiedLoggedUserName, Version from inserted\r\n\r\nend\r\n", true, null);
            this.RegisterUpgradeAction("\r\nalter trigger tr_Connections_Delete\r\non dbo.Connections\r\nfor delete\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName, Version)\r\n    select N'D', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, dateadd(ms, 3, isnull(ModifiedDate, getutcdate())), ModifiedUsername, ModifiedLoggedUserName, Version from deleted\r\n\r\nend\r\n", true, null);
            // When a row with ConnectionType 25 changes SecurityGroup (isnull makes a change to or
            // from null count), every row whose GroupName falls under that row's GroupName is
            // assigned its own GroupName. That self-assignment is still an update, so those rows
            // get new timestamp values. For example, GroupName 'A\B' gives the pattern
            // '%;A\B[\;]%': a row in 'A\B\C' becomes ';A\B\C;' and matches, while one in 'A\BC'
            // does not.
            this.RegisterUpgradeAction("\r\nalter trigger tr_Connections_Update\r\non dbo.Connections\r\nfor update\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName, Version)\r\n    select N'U', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, isnull(ModifiedDate, getutcdate()), ModifiedUsername, ModifiedLoggedUserName, Version from inserted\r\n                  \r\n    -- intelligent cache, when changing security of a folder, change all contained sessions\r\n    update c\r\n    set\r\n        -- set any field to itself\r\n        c.GroupName = c.GroupName\r\n    from (select N'%;' + i.GroupName + N'[\\;]%' as GroupName\r\n            from \r\n                inserted i\r\n                    inner join deleted d on i.ID = d.ID\r\n            where isnull(i.SecurityGroup, '00000000-0000-0000-0000-000000000000') <> isnull(d.SecurityGroup, '00000000-0000-0000-0000-000000000000')\r\n              and i.ConnectionType = 25) a\r\n        inner join (select N';' + GroupName + N';' as GroupName, ID from Connections where ConnectionType <> 25) b on b.GroupName like a.GroupName\r\n        inner join Connections c on b.ID = c.ID\r\nend\r\n", true, null);
            // Inserts apply the same propagation to new rows with ConnectionType 25 and a non-null
            // SecurityGroup; since an insert has no deleted rows, no before-and-after comparison
            // is made.
            this.RegisterUpgradeAction("\r\nalter trigger tr_Connections_Insert\r\non dbo.Connections\r\nfor insert\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    -- if it's a resurrect, flag the delete as 'R' - Resurrect\r\n    update c\r\n    set HistoryType = N'R'\r\n    from inserted i\r\n        inner join dbo.ConnectionHistory c on c.ConnectionID = i.ID and c.HistoryType = N'D'\r\n\r\n    -- insert new history row\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName, Version)\r\n    select N'I', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, isnull(ModifiedDate, getutcdate()), ModifiedUsername, ModifiedLoggedUserName, Version from inserted\r\n\r\n    -- intelligent cache, when changing security of a folder, change all contained sessions\r\n    update c\r\n    set\r\n        -- set any field to itself\r\n        c.GroupName = c.GroupName\r\n    from (select N'%;' + i.GroupName + N'[\\;]%' as GroupName\r\n            from inserted i \r\n            where i.SecurityGroup is not null and i.ConnectionType = 25) a\r\n        inner join (select N';' + GroupName + N';' as GroupName, ID from Connections where ConnectionType <> 25) b on b.GroupName like a.GroupName\r\n        inner join Connections c on b.ID = c.ID\r\nend\r\n", true, null);
            // Descending indexes on Version let the newest changes be read from the top of the
            // index. The composite index at the end does the same within each SecurityGroup.
            this.RegisterUpgradeAction("create nonclustered index IX_Connections_Version on dbo.Connections (Version desc)", true, null);
            this.RegisterUpgradeAction("create nonclustered index IX_ConnectionHistory_Version on dbo.ConnectionHistory (Version desc)", true, null);
            this.RegisterUpgradeAction("create nonclustered index IX_Connections_SecurityGroup_Version on [dbo].[Connections] ([SecurityGroup], [Version] desc)", true, null);
            // IntelligentCacheID is a second change marker, varchar(36) so it can hold a GUID in
            // text form. The triggers below renew it only on some kinds of change.
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'IntelligentCacheID' AND id = object_id(N'[DatabaseInfo]')) BEGIN\r\n    ALTER TABLE DatabaseInfo ADD IntelligentCacheID  varchar(36) NOT NULL Default('00000000-0000-0000-0000-000000000000')\r\nEND;\r\n", true, null);
            // The GroupInfo and UserInfo triggers now fire only on UPDATE and DELETE and renew
            // both markers. Separate insert triggers, added next, renew only ConnectionCacheID.
            // Adding a user or group therefore leaves IntelligentCacheID unchanged, while editing
            // or removing one changes both markers.
            this.RegisterUpgradeAction("\r\nALTER TRIGGER [dbo].[trGroupInfo]\r\nON [dbo].[GroupInfo] AFTER UPDATE, DELETE\r\nAS \r\nBEGIN\r\n    UPDATE DatabaseInfo SET ConnectionCacheID = NewID(), IntelligentCacheID = NewID()\r\nEND\r\n", true, null);
            this.RegisterUpgradeAction("\r\nALTER TRIGGER [dbo].[trUserInfo]\r\nON [dbo].[UserInfo] AFTER UPDATE, DELETE\r\nAS \r\nBEGIN\r\n    UPDATE DatabaseInfo SET ConnectionCacheID = NewID(), IntelligentCacheID = NewID()\r\nEND\r\n", true, null);
            this.RegisterUpgradeAction("\r\nCREATE TRIGGER [dbo].[trGroupInfo_Insert]\r\nON [dbo].[GroupInfo] AFTER INSERT\r\nAS \r\nBEGIN\r\n    UPDATE DatabaseInfo SET ConnectionCacheID = NewID()\r\nEND\r\n", true, null);
            this.RegisterUpgradeAction("\r\nCREATE TRIGGER [dbo].[trUserInfo_Insert]\r\nON [dbo].[UserInfo] AFTER INSERT\r\nAS \r\nBEGIN\r\n    UPDATE DatabaseInfo SET ConnectionCacheID = NewID()\r\nEND\r\n", true, null);
            // Re-creates the ConnectionsTrigger dropped earlier; it renews only ConnectionCacheID.
            this.RegisterUpgradeAction("\r\nCREATE TRIGGER [dbo].[ConnectionsTrigger]\r\nON [dbo].[Connections] AFTER INSERT, UPDATE, DELETE\r\nAS \r\nBEGIN\r\n    UPDATE DatabaseInfo SET ConnectionCacheID = NewID()\r\nEND\r\n", true, null);
            // Any change to UserGroupInfo, inserts included, renews both markers.
            this.RegisterUpgradeAction("\r\nALTER TRIGGER [dbo].[trUserGroupInfo]\r\nON [dbo].[UserGroupInfo] AFTER INSERT, UPDATE, DELETE\r\nAS \r\nBEGIN\r\n    UPDATE DatabaseInfo SET ConnectionCacheID = NewID(), IntelligentCacheID = NewID()\r\nEND\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'TodoID' AND id = object_id(N'[Attachment]')) BEGIN\r\n    ALTER TABLE Attachment ADD [TodoID] [uniqueidentifier] NULL\r\nEND;\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'CustomerID' AND id = object_id(N'[Attachment]')) BEGIN\r\n    ALTER TABLE Attachment ADD [CustomerID] [uniqueidentifier] NULL\r\nEND;\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'PrimaryTodoUsersID' AND id = object_id(N'[Todo]')) BEGIN\r\n    ALTER TABLE Todo ADD [PrimaryTodoUsersID] [uniqueidentifier] NULL\r\nEND;\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'PrimaryTodoUsersID' AND id = object_id(N'[Todo]')) BEGIN\r\n    ALTER TABLE Todo ADD [PrimaryTodoUsersID] [uniqueidentifier] NULL\r\nEND;\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Application' AND id = object_id(N'[ConnectionLog]')) BEGIN\r\n    ALTER TABLE ConnectionLog ADD [Application] VARCHAR(100) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'Version' AND id = object_id(N'[ConnectionLog]')) BEGIN\r\n    ALTER TABLE ConnectionLog ADD [Version] VARCHAR(100) NULL\r\nEND;\r\n", true, null);
            // GroupName widens to nvarchar(max) in Connections, ConnectionLog and
            // ConnectionHistory alike, so the history copy can hold any value the triggers copy
            // from Connections.
            this.RegisterUpgradeAction("IF EXISTS (select * FROM syscolumns where name = 'GroupName' AND id = object_id(N'[Connections]'))\r\n    ALTER TABLE Connections ALTER COLUMN GroupName nvarchar(max) NULL", true, null);
            this.RegisterUpgradeAction("IF EXISTS (select * FROM syscolumns where name = 'GroupName' AND id = object_id(N'[ConnectionLog]'))\r\n    ALTER TABLE ConnectionLog ALTER COLUMN GroupName nvarchar(max) NULL", true, null);
            this.RegisterUpgradeAction("IF EXISTS (select * FROM syscolumns where name = 'GroupName' AND id = object_id(N'[ConnectionHistory]'))\r\n    ALTER TABLE ConnectionHistory ALTER COLUMN GroupName nvarchar(max) NULL", true, null);
            // Recounts attachments for every connection named in inserted or deleted, across all
            // of that connection's Attachment rows rather than only the changed ones. Casting
            // IsPrivate to int lets SUM count private rows. For example, 3 attachments with 1
            // private give AttachmentCount 3 - 1 = 2 and AttachmentPrivateCount 1.
            this.RegisterUpgradeAction("\r\nCREATE TRIGGER [dbo].[tr_Attachment_Insert_Delete]\r\nON [dbo].[Attachment] AFTER INSERT, DELETE\r\nAS \r\nBEGIN\r\n    update c\r\n    set\r\n       AttachmentCount = a.AttachmentCount\r\n       ,AttachmentPrivateCount = a.AttachmentPrivateCount\r\n    from\r\n        (select\r\n            a.ConnectionID, COUNT(*) - SUM(cast(a.IsPrivate as int)) AttachmentCount, SUM(cast(a.IsPrivate as int)) as AttachmentPrivateCount\r\n        from dbo.Attachment a\r\n            inner join (select i.ConnectionID from inserted i\r\n                        union select d.ConnectionID from deleted d) b on a.ConnectionID = b.ConnectionID\r\n        group by a.ConnectionID) a\r\n        inner join Connections c on a.ConnectionID = c.ID\r\nEND\r\n", true, null);
            // Backfill with the same arithmetic over all attachments, covering rows that existed
            // before the trigger.
            this.RegisterUpgradeAction("\r\nupdate c\r\nset\r\n   AttachmentCount = a.AttachmentCount\r\n   ,AttachmentPrivateCount = a.AttachmentPrivateCount\r\nfrom\r\n    (select\r\n        a.ConnectionID, COUNT(*) - SUM(cast(a.IsPrivate as int)) AttachmentCount, SUM(cast(a.IsPrivate as int)) as AttachmentPrivateCount\r\n    from dbo.Attachment a\r\n    group by a.ConnectionID) a\r\n    inner join Connections c on a.ConnectionID = c.ID\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[TodoUsers]')) BEGIN\r\n    CREATE TABLE dbo.TodoUsers\r\n    (\r\n        TodoUsersID uniqueidentifier default newid() NOT NULL,\r\n        TodoUsersTodoID uniqueidentifier NOT NULL,\r\n        TodoUsersConnectionID uniqueidentifier NOT NULL,\r\n        TodoUsersUserInfoID uniqueidentifier NOT NULL,\r\n        TodoUsersComment nvarchar(MAX) NULL,\r\n        TodoUsersStatus int NOT NULL default 0,\r\n        TodoUsersCreationDate datetime NOT NULL default GETDATE(),\r\n        TodoUsersModifiedDate datetime NULL,\r\n        PRIMARY KEY (TodoUsersID)\r\n    );\r\nend; \r\n\r\nALTER TABLE TodoUsers ALTER COLUMN TodoUsersConnectionID uniqueidentifier NULL", true, null);
            // Adds per-user columns to UserInfo for personal connections and their own cache
            // marker.
            this.RegisterUpgradeAction("\r\n            IF NOT EXISTS (select * FROM syscolumns where name = 'PersonalConnectionCacheID' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD PersonalConnectionCacheID varchar(100) NULL\r\nEND;\r\n\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'PersonalConnections' AND id = object_id(N'[UserInfo]')) BEGIN\r\n  ALTER TABLE UserInfo ADD PersonalConnections text NULL\r\nEND;", true, null);
            this.RegisterUpgradeAction(string.Empty, false, null);
            this.RegisterUpgradeAction(string.Empty, false, null);
            this.RegisterUpgradeAction(string.Empty, false, null);
            // Revised insert trigger. Propagation now excludes the inserted row itself through
            // b.ID <> a.ID. It also no longer leaves out rows with ConnectionType 25 as targets,
            // so nested rows of that type are updated as well.
            this.RegisterUpgradeAction("\r\nalter trigger tr_Connections_Insert\r\non dbo.Connections\r\nfor insert\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    -- if it's a resurrect, flag the delete as 'R' - Resurrect\r\n    update c\r\n    set HistoryType = N'R'\r\n    from inserted i\r\n        inner join dbo.ConnectionHistory c on c.ConnectionID = i.ID and c.HistoryType = N'D'\r\n\r\n    -- insert new history row\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName, Version)\r\n    select N'I', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, isnull(ModifiedDate, getutcdate()), ModifiedUsername, ModifiedLoggedUserName, Version from inserted\r\n\r\n    -- intelligent cache, when changing security of a folder, change all contained sessions\r\n    update c\r\n    set\r\n        -- set any field to itself\r\n        c.GroupName = c.GroupName\r\n    from (select N'%;' + i.GroupName + N'[\\;]%' as GroupName, i.ID\r\n            from inserted i \r\n            where i.SecurityGroup is not null and i.ConnectionType = 25) a\r\n        inner join (select N';' + GroupName + N';' as GroupName, ID from Connections) b on b.GroupName like a.GroupName and b.ID <> a.ID\r\n        inner join Connections c on b.ID = c.ID\r\nend\r\n", true, null);
            // An UPDATE matching no rows still fires the trigger once, with empty inserted and
            // deleted tables. The early return skips the history insert and the propagation query
            // in that case. Propagation gains the same b.ID <> a.ID exclusion as the insert
            // trigger.
            this.RegisterUpgradeAction("\r\nalter trigger tr_Connections_Update\r\non dbo.Connections\r\nfor update\r\nas \r\nbegin\r\n\tset nocount on\r\n\r\n    if (not exists(select * from inserted))\r\n    begin\r\n        return;\r\n    end;\r\n\r\n    insert into dbo.ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName, Version)\r\n    select N'U', ID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, isnull(ModifiedDate, getutcdate()), ModifiedUsername, ModifiedLoggedUserName, Version from inserted\r\n                  \r\n    -- intelligent cache, when changing security of a folder, change all contained sessions\r\n    update c\r\n    set\r\n        -- set any field to itself\r\n        c.GroupName = c.GroupName\r\n    from (select N'%;' + i.GroupName + N'[\\;]%' as GroupName, i.ID\r\n          from inserted i\r\n               inner join deleted d on i.ID = d.ID\r\n          where isnull(i.SecurityGroup, '00000000-0000-0000-0000-000000000000') <> isnull(d.SecurityGroup, '00000000-0000-0000-0000-000000000000') and i.ConnectionType = 25) a\r\n        inner join (select N';' + GroupName + N';' as GroupName, ID from Connections) b on b.GroupName like a.GroupName and b.ID <> a.ID\r\n        inner join Connections c on b.ID = c.ID\r\nend\r\n", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'ClosedDate' AND id = object_id(N'[Todo]')) BEGIN \r\n  ALTER TABLE Todo ADD ClosedDate datetime NULL;\r\nEND", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS (select * FROM syscolumns where name = 'TodoOpenCount' AND id = object_id(N'[Connections]')) BEGIN\r\n   ALTER TABLE Connections ADD TodoOpenCount int NOT NULL constraint DF_Connections_TodoOpenCount DEFAULT(0)\r\nEND;", true, null);
            // Creates a trigger whose body only prints a message; a later step drops it again.
            this.RegisterUpgradeAction("\r\nCREATE TRIGGER [dbo].[tr_Todo_Insert_Delete] ON [dbo].[Todo] AFTER INSERT, DELETE\r\nAS \r\nBEGIN\r\n    print 'leave this blank...';\r\nEND\r\n", true, null);
            this.RegisterUpgradeAction(string.Empty, false, null);
            this.RegisterUpgradeAction("IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[tr_Todo_Insert_Delete]'))\r\nDROP TRIGGER [dbo].[tr_Todo_Insert_Delete]", true, null);
            this.RegisterUpgradeAction("\r\nCREATE TRIGGER [dbo].[tr_TodoUsers_Insert_Upate_Delete]\r\nON [dbo].[TodoUsers] AFTER INSERT, UPDATE, DELETE\r\nAS \r\nBEGIN\r\n    update c\r\n    set\r\n       TodoOpenCount = isnull(a.[Count], 0)\r\n    from Connections c\r\n        inner join       \r\n        (select t.ConnectionID, COUNT(distinct tu.TodoUsersTodoID) [Count]\r\n        from (select i.TodoUsersTodoID from inserted i union select d.TodoUsersTodoID from deleted d) a\r\n            inner join dbo.Todo t on t.ID = a.TodoUsersTodoID\r\n            left outer join dbo.TodoUsers tu on tu.TodoUsersTodoID = t.ID and tu.TodoUsersStatus in (0 /*Default*/, 1 /*Open*/, 2 /*Assigned*/, 3 /*InProgress*/)\r\n        group by t.ConnectionID) a on a.ConnectionID = c.ID\r\nEND\r\n", true, null);
            this.RegisterUpgradeAction("\r\n    update c\r\n    set\r\n       TodoOpenCount = isnull(a.[Count], 0)\r\n    from Connections c\r\n        left outer join       \r\n        (select t.ConnectionID, COUNT(distinct tu.TodoUsersTodoID) [Count]\r\n        from dbo.Todo t\r\n            left outer join dbo.TodoUsers tu on tu.TodoUsersTodoID = t.ID and tu.TodoUsersStatus in (0 /*Default*/, 1 /*Open*/, 2 /*Assigned*/, 3 /*InProgress*/)\r\n        group by t.ConnectionID) a on a.ConnectionID = c.ID\r\n    where TodoOpenCount <> isnull(a.[Count], 0)\r\n", true, null);
            // Guarded by a sys.indexes lookup, so these two index steps tolerate a database where
            // the index already exists.
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS(SELECT * FROM sys.indexes WHERE name = 'IX_ConnectionLog_UserInfoID' AND object_id = OBJECT_ID('ConnectionLog'))\r\nBEGIN\r\n    create nonclustered index IX_ConnectionLog_UserInfoID on [dbo].[ConnectionLog] (UserInfoID)\r\nEND", true, null);
            this.RegisterUpgradeAction("\r\nIF NOT EXISTS(SELECT * FROM sys.indexes WHERE name = 'IX_ConnectionLog_CustomerID' AND object_id = OBJECT_ID('ConnectionLog'))\r\nBEGIN\r\n    create nonclustered index IX_ConnectionLog_CustomerID on [dbo].[ConnectionLog] (CustomerID)\r\nEND", true, null);
        }

        /// <summary>
        /// Copies the information of this instance into the specified data source.
        /// </summary>
        /// <param name="dataSource">The DataSource.</param>
        /// <inheritdoc />
        public override void Assign(BaseConnectionDataSource dataSource)
        {
            // The base fields are copied first. The SQL Server fields follow only when the target
            // is also an SQLServerConnectionDataSource; for any other type, the method stops after
            // the base copy.
            base.Assign(dataSource);

            SQLServerConnectionDataSource sqlServerConnectionDataSource = dataSource as SQLServerConnectionDataSource;

            if (sqlServerConnectionDataSource == null)
            {
                return;
            }

            sqlServerConnectionDataSource.Database = this.Database;
            sqlServerConnectionDataSource.IntegratedSecurity = this.IntegratedSecurity;
            // The encrypted SafePassword is copied rather than Password, so no decryption or
            // re-encryption happens.
            sqlServerConnectionDataSource.SafePassword = this.SafePassword;
            sqlServerConnectionDataSource.Server = this.Server;
            sqlServerConnectionDataSource.User = this.User;
            sqlServerConnectionDataSource.AlwaysAskForPassword = this.AlwaysAskForPassword;
            sqlServerConnectionDataSource.SqlAzure = this.SqlAzure;
            // The session credential cache travels with the copy, so the target can connect with
            // the same credentials without prompting.
            sqlServerConnectionDataSource.ConnectionPassword = this.ConnectionPassword;
            sqlServerConnectionDataSource.ConnectionUserName = this.ConnectionUserName;
            sqlServerConnectionDataSource.Timeout = this.Timeout;
            sqlServerConnectionDataSource.CommandTimeout = this.CommandTimeout;
            sqlServerConnectionDataSource.UserNameEditable = this.UserNameEditable;
            sqlServerConnectionDataSource.AdvancedParameters = this.AdvancedParameters;
            sqlServerConnectionDataSource.PingOnlineMethod = this.PingOnlineMethod;
        }

        /// <summary>
        /// UseSQLConnection selects the provider: a SqlConnection here, matching the SqlClient
        /// strings, and otherwise the base implementation, which receives the 'Provider=SQLOLEDB'
        /// strings. The adapter, parameter and command-preparation overrides switch on the same
        /// option.
        /// </summary>
        public override IDbConnection CreateDbConnection(string connectionString)
        {
            if (OptionManager.Options.UseSQLConnection)
            {
                return new SqlConnection(connectionString);
            }
            else
            {
                return base.CreateDbConnection(connectionString);
            }
        }

        /// <summary>
        /// Creates this instance frame.
        /// </summary>
        /// <inheritdoc />
        public override FreBaseDataSource CreateFrame()
        {
            return new FreSQLServerDataSource();
        }

        /// <summary>
        /// Passes the data source currently held by ConnectionManager, cast with 'as'. The info
        /// frame therefore receives null when that source is of another type, and it is not given
        /// this instance.
        /// </summary>
        public override FreEmbeddedView CreateFrameDataSourceInfo()
        {
            return new FreSQLServerDataSourceInfo(ConnectionManager.DataSource as SQLServerConnectionDataSource);
        }

        /// <summary>
        /// Clears the stored password and turns on AlwaysAskForPassword. The next ConnectionString
        /// read with an empty session cache then opens the login dialog.
        /// </summary>
        public override void DisableDataSourcePassword()
        {
            base.DisableDataSourcePassword();
            this.SafePassword = string.Empty;
            this.AlwaysAskForPassword = true;
        }

        /// <summary>
        /// Error text that mentions 'SQLNCLI' gets the resource message about the native client not
        /// being installed prefixed to it. Any other exception goes to the base formatting.
        /// </summary>
        public override string GetConnectionErrorMessage(Exception exception, bool includeGenericMessage = true)
        {
            if (exception.Message.Contains("'SQLNCLI'"))
            {
                return string.Concat(MsgResources.UnableToConnectToTheServerNativeClientNotInstalled, exception.Message);
            }
            return base.GetConnectionErrorMessage(exception, includeGenericMessage);
        }

        /// <summary>
        /// Gets the data source settings.
        /// </summary>
        /// <inheritdoc />
        public override DataSourceSettings GetDataSourceSettings()
        {
            // Tries three queries so that a database lacking the later columns still yields its
            // Settings: first the column named by CacheFieldName, then ConnectionCacheID, then a
            // null marker. The first two rethrow UserCancelConnectionException, so a cancelled
            // login ends the call instead of moving on; any other error moves to the next query.
            // The last query has no handler, so its error reaches the caller.
            DataTable dataTable;
            try
            {
                dataTable = this.GetData(string.Format("SELECT Settings, {0} as ConnectionCacheID FROM DatabaseInfo", CacheFieldName), null);
                return ProcessDataSourceSettings(dataTable);
            }
            catch (UserCancelConnectionException)
            {
                throw;
            }
            catch
            {
            }

            try
            {
                dataTable = this.GetData("SELECT Settings, ConnectionCacheID FROM DatabaseInfo", null);
                return ProcessDataSourceSettings(dataTable);
            }
            catch (UserCancelConnectionException)
            {
                throw;
            }
            catch
            {
            }

            dataTable = this.GetData("SELECT Settings, null as ConnectionCacheID FROM DatabaseInfo", null);

            return ProcessDataSourceSettings(dataTable);
        }

        /// <summary>
        /// Transaction-bound variant without the fallbacks. It queries the CacheFieldName column
        /// directly, and any error propagates to the caller that owns the transaction.
        /// </summary>
        public DataSourceSettings GetDataSourceSettings(IDbTransaction dbTransaction)
        {
            string sql = string.Format("SELECT Settings, {0} as ConnectionCacheID FROM DatabaseInfo", CacheFieldName);
            DataTable dataTable = this.GetData(sql, null, dbTransaction);
            return ProcessDataSourceSettings(dataTable);
        }

        /// <summary>
        /// Reads the rows with ConnectionType 25 and a SecurityGroup set, then passes their raw
        /// Data to DatabaseConnectionInformation.DecryptAndDeserializeData. Returns an empty array
        /// when no connection can be created.
        /// </summary>
        public override Connection[] GetSecureConnectionGroups()
        {
            var result = new Connection[0];

            using (IDbConnection dbConnection = CreateDbConnection())
            {
                if (dbConnection == null)
                {
                    return result;
                }
                List<DatabaseConnectionInformation> information = new List<DatabaseConnectionInformation>();
                dbConnection.Open();
                using (IDbCommand dbCommand = CreateDbCommand("SELECT ID, Data, SecurityGroup FROM Connections WHERE SecurityGroup IS NOT NULL AND ConnectionType = 25;", dbConnection))
                {
                    // In SqlClient mode this applies the command timeout; the query has no '?'
                    // placeholders to rewrite.
                    PrepareDbCommand(dbCommand);
                    using (IDataReader dataReader = dbCommand.ExecuteReader())
                    {
                        int iDOrdinal = dataReader.GetOrdinal("ID");
                        int dataOrdinal = dataReader.GetOrdinal("Data");
                        int securityGroupOrdinal = dataReader.GetOrdinal("SecurityGroup");

                        while (dataReader.Read())
                        {
                            // A row that fails to read, such as one whose Data is null and cannot
                            // be returned by GetString, is logged and skipped so the remaining
                            // rows still load.
                            try
                            {
                                DatabaseConnectionInformation info = new DatabaseConnectionInformation
                                {
                                    ConnectionID = ReadGuid(dataReader, iDOrdinal),
                                    Value = dataReader.GetString(dataOrdinal),
                                    SecurityGroup = ReadNullGuid(dataReader, securityGroupOrdinal),
                                };
                                information.Add(info);
                            }
                            catch (Exception ex)
                            {
                                LogManager.LogDebugError(ex);
                            }
                        }
                    }
                }

                return DatabaseConnectionInformation.DecryptAndDeserializeData(this, information);
            }
        }

        /// <summary>
        /// The base lock always runs, but IsLocked is set only when AllowLock permits. Under
        /// integrated security or with DisableLock, the flag stays false.
        /// </summary>
        public override void Lock()
        {
            base.Lock();
            if (this.AllowLock)
            {
                this.IsLocked = true;
            }
        }

        /// <summary>
        /// Returns false for an empty Server. Returns true without probing when the method is None
        /// or the server name contains 'localhost' in any letter case. Otherwise one packet goes to
        /// the host before any backslash ('db01\SQLEXPRESS' probes 'db01'), as an ICMP ping or a
        /// TCP check on port 1433 depending on PingOnlineMethod. Any exception is logged silently
        /// and reported as offline.
        /// </summary>
        public override bool PingOnline()
        {
            try
            {
                if (string.IsNullOrEmpty(this.Server))
                {
                    return false;
                }

                if (PingOnlineMethod == PingOnlineMethod.None || Server.ToLower().Contains("localhost"))
                {
                    return true;
                }

                var parameters = new IsOnlineParameters(this.Server.Split('\\')[0]);
                parameters.Method = this.PingOnlineMethod == PingOnlineMethod.Ping
                    ? PingConnectionMethod.Ping
                    : PingConnectionMethod.Tcp;
                parameters.Port = 1433;
                parameters.PacketCount = 1;
                return PingManager.IsOnline(parameters);
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e, true);
                return false;
            }
        }

        /// <summary>
        /// Saves the connections, and the settings when given, inside one transaction, so both
        /// commit or both roll back. A failure shows the full exception text and returns false, as
        /// does a connection that cannot be created.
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
                    catch (Exception e)
                    {
                        Rollback(dbTransaction);
                        UIManager.ShowErrorMessage(e.ToString(), false);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the session user name, the session password and the cache ID. With
        /// AlwaysAskForPassword set, the next ConnectionString read prompts again; otherwise it
        /// rebuilds the credentials from User and Password.
        /// </summary>
        public override void ResetCredentialCache()
        {
            this.ConnectionPassword = StringUtils.EmptySecureString;
            this.ConnectionUserName = string.Empty;
            this.ConnectionCacheID = string.Empty;
        }

        /// <summary>
        /// Opens its own connection and transaction for the write. On failure it rolls back and
        /// shows the exception text as a message instead of throwing. The method returns nothing in
        /// either case.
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
                    catch (Exception e)
                    {
                        Rollback(dbTransaction);

                        UIManager.ShowMessage(e.ToString());
                    }
                }
            }
        }

        public void SaveDataSourceSettings(DataSourceSettings dataSourceSettings, IDbTransaction dbTransaction)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(this.CreateParameter("@Settings", SerializationManager.SaveObjectToString(dataSourceSettings)));

            ExecuteNonQuery("UPDATE DatabaseInfo SET Settings=?", dbTransaction, parameters.ToArray());
        }

        /// <summary>
        /// Shows the login dialog with the cached session user name fixed and tests the typed
        /// password against the server. Success clears IsLocked and returns true. A failed test
        /// shows the error once and returns false with the lock kept; unlike ConnectionString,
        /// there is no retry loop. Cancel also returns false, and the typed credentials are never
        /// stored.
        /// </summary>
        public override bool Unlock()
        {
            using (FrmSQLServerLogin frmSQLServerLogin = new FrmSQLServerLogin())
            {
                frmSQLServerLogin.UserNameEditable = false;
                frmSQLServerLogin.UserName = this.ConnectionUserName;
                frmSQLServerLogin.Database = this.Database;
                if (frmSQLServerLogin.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.OK)
                {
                    string errorMessage;
                    bool connected = this.TestConnection(frmSQLServerLogin.UserName, frmSQLServerLogin.Password, out errorMessage);
                    if (connected)
                    {
                        this.IsLocked = false;
                        return true;
                    }
                    UIManager.ShowErrorMessage(MsgResources.InvalidPasswordEntered + "\r\n\r\n" + errorMessage, false);
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// SqlClient mode builds a typed SqlParameter. The other branch sets only the name, so
        /// dbType has no effect there.
        /// </summary>
        protected internal IDbDataParameter CreateParameter(string parameterName, System.Data.SqlDbType dbType)
        {
            if (OptionManager.Options.UseSQLConnection)
            {
                return new System.Data.SqlClient.SqlParameter(parameterName, dbType);
            }
            else
            {
                IDbDataParameter result = this.CreateParameter();
                result.ParameterName = parameterName;
                return result;
            }
        }

        /// <summary>
        /// Same split as the overload above; the non-SqlClient branch applies the name and the size
        /// but not dbType.
        /// </summary>
        protected internal IDbDataParameter CreateParameter(string parameterName, System.Data.SqlDbType dbType, int size)
        {
            if (OptionManager.Options.UseSQLConnection)
            {
                return new System.Data.SqlClient.SqlParameter(parameterName, dbType, size);
            }
            else
            {
                IDbDataParameter result = this.CreateParameter();
                result.ParameterName = parameterName;
                result.Size = size;
                return result;
            }
        }

        /// <summary>
        /// Invalidates the cached Version before the base runs, so any Version read during or after
        /// it queries the upgraded database.
        /// </summary>
        protected override void AfterUpgrade(bool silent)
        {
            this.version = -1;
            base.AfterUpgrade(silent);
        }

        protected override AttachmentSubDataSource CreateAttachmentSubDataSource()
        {
            return new SQLServerAttachmentSubDataSource();
        }

        /// <summary>
        /// The command is cast with 'as', so it must be a SqlCommand in this mode. The adapter
        /// receives only a SelectCommand.
        /// </summary>
        protected override IDbDataAdapter CreateDbDataAdapter(IDbCommand dbCommand)
        {
            if (OptionManager.Options.UseSQLConnection)
            {
                var adapter = new System.Data.SqlClient.SqlDataAdapter();
                adapter.SelectCommand = dbCommand as System.Data.SqlClient.SqlCommand;
                return adapter;
            }
            else
            {
                return base.CreateDbDataAdapter(dbCommand);
            }
        }

        protected override InformationSubDataSource CreateInformationSubDataSource()
        {
            return new SQLServerInformationSubDataSource();
        }

        protected override LogSubDataSource CreateLogSubDataSource()
        {
            return new SQLServerLogSubDataSource();
        }

        protected override IDbDataParameter CreateParameter()
        {
            if (OptionManager.Options.UseSQLConnection)
            {
                return new SqlParameter();
            }
            else
            {
                return base.CreateParameter();
            }
        }

        protected override SecuritySubDataSource CreateSecuritySubDataSource()
        {
            return new SQLServerSecuritySubDataSource();
        }

        protected override TodoSubDataSource CreateTodoSubDataSource()
        {
            return new SQLServerTodoSubDataSource();
        }

        /// <summary>
        /// Reads the marker named by CacheFieldName from the first DatabaseInfo row. The triggers
        /// installed by the upgrade scripts replace the ConnectionCacheID and IntelligentCacheID
        /// markers with new GUIDs when watched tables change.
        /// </summary>
        protected override string GetConnectionCacheID()
        {
            return this.ExecuteScalar<string>(string.Format("select TOP 1 {0} as ConnectionCacheID From DatabaseInfo", CacheFieldName), null);
        }

        /// <summary>
        /// A null result from the SQLMaxVersion query falls back to the base value.
        /// </summary>
        protected override byte[] GetMaxSessionVersion()
        {
            byte[] version = this.ExecuteScalar<byte[]>(SQLMaxVersion, null);

            if (version == null)
            {
                return base.GetMaxSessionVersion();
            }

            return version;
        }

        protected override void PrepareDbCommand(IDbCommand dbCommand)
        {
            if (!OptionManager.Options.UseSQLConnection)
            {
                return;
            }

            string command = dbCommand.CommandText;
            foreach (IDbDataParameter parameter in dbCommand.Parameters)
            {
                command = StringUtils.ReplaceFirst(command, "?", parameter.ParameterName);
            }
            dbCommand.CommandText = command;

            // A value of 0 or less keeps the command's own timeout.
            if (this.CommandTimeout > 0)
            {
                dbCommand.CommandTimeout = this.CommandTimeout;
            }
        }

        /// <summary>
        /// Returns the key passed to EncryptBasic and DecryptBasic for both Password and
        /// ForceConnectionString. Values already saved in the Safe* properties under one key do not
        /// decrypt back to their original text under another.
        /// </summary>
        private static string Key()
        {
            return "ENCRYPTION_KEY_PLACEHOLDER";
        }

        /// <summary>
        /// SqlClient branch: server, database, user and timeout are formatted, advanced settings
        /// are injected, and the password is set through SqlConnectionStringBuilder, which quotes
        /// it if it contains delimiters such as ';'. OLE DB branch: all five values, password
        /// included, go straight into the format string.
        /// </summary>
        private string BuildConnectionString(string userName, string password)
        {
            if (OptionManager.Options.UseSQLConnection)
            {
                // Example: Server 'db01', Database 'Sales', user 'app' and Timeout 30 give
                // 'Server=db01;Database=Sales;User id=app;Connect Timeout=30;' before advanced
                // settings and the password are added.
                string connectionString = string.Format("Server={0};Database={1};User id={2};Connect Timeout={3};", new object[]
				{
					this.Server, 
					this.Database, 
					userName, 
					this.Timeout
				});
                connectionString = this.InjectAdvancedSettings(connectionString);
                return new SqlConnectionStringBuilder(connectionString)
                {
                    Password = password
                }.ToString();
            }
            return string.Format("Provider=SQLOLEDB;Server={0};Database={1};Uid={2}; Pwd={3};Connect Timeout={4};", new object[]
			{
				this.Server, 
				this.Database, 
				userName, 
				password, 
				this.Timeout
			});
        }

        /// <summary>
        /// Opens a dedicated connection. Returns 0 when DatabaseInfo does not exist yet and its
        /// DatabaseVersion otherwise. Returns -1 when no connection can be created, which Version
        /// treats as not fetched.
        /// </summary>
        private int FetchVersion()
        {
            using (IDbConnection dbConnection = CreateDbConnection())
            {
                if (dbConnection == null)
                {
                    return -1;
                }
                dbConnection.Open();
                return base.ExecuteScalar(@"
DECLARE @VERSION int;

IF NOT EXISTS (select * FROM dbo.sysobjects where id = object_id(N'[DatabaseInfo]'))
	SELECT @VERSION = 0
ELSE
    SELECT @VERSION = DatabaseVersion FROM DatabaseInfo 

SELECT @VERSION
", dbConnection, null);
            }
        }

        /// <summary>
        /// Builds the string through BuildConnectionString, so it follows UseSQLConnection and the
        /// current Server, Database and Timeout. Succeeds only if Open succeeds; the message of any
        /// failure is logged and returned through errorMessage.
        /// </summary>
        private bool TestConnection(string userName, string password, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                using (IDbConnection dbConnection = CreateDbConnection(this.BuildConnectionString(userName, password)))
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

        /// <summary>
        /// Uses SqlClient directly, regardless of UseSQLConnection. The 'Databases' schema
        /// collection lists names in its database_name column, which TestDatabase reads.
        /// </summary>
        public static DataTable GetDatabases(string connectionString)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                return conn.GetSchema("Databases");
            }
        }

        /// <summary>
        /// Instance enumeration can take a while, so the wait indicator is shown first and DoEvents
        /// lets it paint. The finally block hides it even when enumeration throws. The chosen row
        /// is written as ServerName, a backslash, then InstanceName; cancelling or selecting no row
        /// leaves the text box unchanged.
        /// </summary>
        public static void SelectServer(TextBox textBox)
        {
            UIManager.ShowWaitProgress(MsgResources.LoadingSQLServerInstanceList);
            DataTable table;
            try
            {
                Application.DoEvents();
                table = SqlDataSourceEnumerator.Instance.GetDataSources();
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
            using (var frmSelectFromList = new FrmSelectFromList(MsgResources.MicrosoftSQLServerDataSource, MsgResources.SelectASQLServerInstanceFromTheList, Resources.DataSourceSQLServerLarge, table))
            {
                UIManager.InitializeSqlServerInstanceDataGridView(frmSelectFromList.DataGridView);
                if (frmSelectFromList.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return;
                }
                if (frmSelectFromList.CurrentRow != null)
                {
                    textBox.Text = string.Concat(frmSelectFromList.CurrentRow["ServerName"], "\\", frmSelectFromList.CurrentRow["InstanceName"]);
                }
            }
        }

        /// <summary>
        /// An empty string means the connection opened; otherwise the exception message is returned
        /// instead of being thrown.
        /// </summary>
        public static string TestConnection(string connectionString)
        {
            try
            {
                using (var conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Tests the connection first, so a bad string produces a validation message instead of an
        /// exception from GetDatabases. On success it lists the databases and writes the chosen
        /// name into the text box; cancelling leaves the box unchanged.
        /// </summary>
        public static void TestDatabase(string connectionString, TextBox textBox)
        {
            string message = TestConnection(connectionString);

            if (!string.IsNullOrEmpty(message))
            {
                UIManager.ShowValidationMessage(MsgResources.UnableToConnectToTheServerCrLfCrLf + message);
                return;
            }

            DataTable table = GetDatabases(connectionString);
            if (table == null)
            {
                return;
            }
            using (var frmSelectFromList = new FrmSelectFromList(UIResources.FrmSelectFromList_MicrosoftSQLServerDataSource, UIResources.FrmSelectFromList_SelectDatabaseFromList, Resources.DataSourceSQLServerLarge, table))
            {
                UIManager.InitializeSqlServerDatabaseDataGridView(frmSelectFromList.DataGridView);
                if (frmSelectFromList.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return;
                }
                if (frmSelectFromList.CurrentRow != null)
                {
                    textBox.Text = frmSelectFromList.CurrentRow["database_name"].ToString();
                }
            }
        }
    }
}
