using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.DataSources.SQLite;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Instances are XML-serialized. Members marked XmlIgnore (ConnectionPassword, Password,
    /// Version) are not written, so the file path, the encrypted SafePassword, RequiresPassword and
    /// CommandTimeout are what persist between runs.
    /// </summary>
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    [Serializable]
    public class SQLiteConnectionDataSource : DatabaseConnectionDataSource
    {
        /// <summary>
        /// Token for the schema step that has no SQL. AfterExecuteUpgrade recognizes it and
        /// converts textual GUID keys to binary ones in code.
        /// </summary>
        const string FIX_GUID_STRINGS = "FIX_GUID_STRINGS";

        /// <summary>
        /// Cached schema version. -1 means "not read yet"; the Version getter fills it lazily and
        /// AfterUpgrade sets it back to -1.
        /// </summary>
        private int version = -1;
        /// <summary>
        /// Set by Initialize: true when the file already existed or InitializeDatabase created it
        /// successfully.
        /// </summary>
        private bool initialized = false;

        /// <summary>
        /// Each call appends one step, so the call sequence is the migration order. Later steps
        /// depend on earlier ones: the ALTERs on UserInfo need the second step, Customer must exist
        /// before the CustomerID references, and the Connections triggers need every column they
        /// copy. Connections itself is created by DBScriptInit, not here.
        /// </summary>
        protected override void RegisterUpgradeActions()
        {
            // Creates the table whose single DatabaseVersion row FetchVersion reads, and seeds it
            // with 0.
            RegisterUpgradeAction(@"CREATE TABLE IF NOT EXISTS DatabaseInfo (DatabaseVersion int, PRIMARY KEY (DatabaseVersion));
INSERT INTO DatabaseInfo (DatabaseVersion) VALUES (0);");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS UserInfo (
	ID guid NOT NULL,
    Name varchar,
    FullName varchar,
    IsAdministrator bit NOT NULL,
    CanAdd bit NOT NULL,
    CanDelete bit NOT NULL,
    CanEdit bit NOT NULL,
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    PRIMARY KEY (ID)
);");

            RegisterUpgradeAction(@"CREATE TABLE IF NOT EXISTS GroupInfo (
	ID guid NOT NULL,
    Name varchar,
    Description varchar,
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    PRIMARY KEY (ID)
  );");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS UserGroupInfo (
	ID guid NOT NULL,
    UserInfoID guid REFERENCES UserInfo(ID),
    GroupInfoID guid REFERENCES GroupInfo(ID),
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    PRIMARY KEY (ID)
);");

            // Connections is not created in this method. It comes from DBScriptInit, which
            // InitializeDatabase runs before Upgrade.
            RegisterUpgradeAction(@"
  ALTER TABLE Connections ADD SecurityGroup guid REFERENCES GroupInfo(ID);");

            RegisterUpgradeAction(@"
  ALTER TABLE UserInfo ADD ConnectionOverrides text NULL;");

            RegisterUpgradeAction(@"
  ALTER TABLE UserInfo ADD CustomSecurity text NULL;");

            RegisterUpgradeAction(@"
  ALTER TABLE DatabaseInfo ADD Settings text NULL;");

            // Session log table. Many columns are added to it by later ALTER steps rather than
            // here.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS ConnectionLog (
	ID guid NOT NULL,
    Username varchar,
    MachineName varchar,
    Message varchar,
    MessageType int,
    ConnectionName varchar, 
    ConnectionTypeName varchar, 
    ConnectionID uniqueidentifier,
    StartDateTime datetime,
    EndDateTime datetime,
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    PRIMARY KEY (ID)
  );");

            RegisterUpgradeAction(@"
  CREATE TABLE IF NOT EXISTS Attachment (
	ID guid NOT NULL,
    Description varchar,
    ConnectionID uniqueidentifier,
    CreationDate datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    CreationDateTime datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    Username varchar,
    PRIMARY KEY (ID)
  );");

            RegisterUpgradeAction(@"
  CREATE TABLE IF NOT EXISTS Credential (
	ID guid NOT NULL,
    Description varchar,
    Username varchar,
    Data Text,
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    PRIMARY KEY (ID)
  );");

            RegisterUpgradeAction(@"ALTER TABLE Attachment ADD Data text NULL;");

            RegisterUpgradeAction(@"ALTER TABLE Attachment ADD AttachmentData image NULL;");

            RegisterUpgradeAction(@"ALTER TABLE ConnectionLog ADD LoggedUserName varchar NULL;");

            RegisterUpgradeAction(@"ALTER TABLE ConnectionLog ADD GroupName varchar NULL;");

            RegisterUpgradeAction(@"ALTER TABLE ConnectionLog ADD StartDateTimeUTC datetime NULL;");

            RegisterUpgradeAction(@"ALTER TABLE ConnectionLog ADD EndDateTimeUTC datetime NULL;");

            RegisterUpgradeAction(@"ALTER TABLE ConnectionLog ADD Cost money NULL;");

            RegisterUpgradeAction(@"ALTER TABLE ConnectionLog ADD Comment text NULL;");

            RegisterUpgradeAction(@"ALTER TABLE ConnectionLog ADD Prompt text NULL;");

            RegisterUpgradeAction(@"ALTER TABLE ConnectionLog ADD Data text NULL;");

            RegisterUpgradeAction(@"ALTER TABLE UserGroupInfo ADD Settings text NULL;");

            RegisterUpgradeAction(@"ALTER TABLE UserInfo ADD IsTemplate bit NOT NULL default(0);");

            // Must come before the two CustomerID steps below, which reference Customer(ID).
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS Customer (
	ID guid NOT NULL,
    SecurityGroup guid null REFERENCES GroupInfo(ID),
    Data Text,
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    PRIMARY KEY (ID)
  );");

            RegisterUpgradeAction(@"ALTER TABLE  ConnectionLog ADD CustomerID guid null REFERENCES Customer(ID);");
            RegisterUpgradeAction(@"ALTER TABLE  Connections ADD CustomerID guid null REFERENCES Customer(ID);");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS Todo (
	ID guid NOT NULL,
    ConnectionID guid null REFERENCES Connections(ID),
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    DueDate datetime,
    Name varchar,
    Priority int,
    Data Text,
    PRIMARY KEY (ID)
);");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS Inventory (
	ID guid NOT NULL,
    ConnectionID guid null REFERENCES Connections(ID),
    Data Text,
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    PRIMARY KEY (ID)
  );");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS Monitoring (
	ID guid NOT NULL,
    ConnectionID guid null REFERENCES Connections(ID),
    Data Text,
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    PRIMARY KEY (ID)
);");

            RegisterUpgradeAction("ALTER TABLE todo ADD CustomerID guid null REFERENCES Customer(ID);");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD ManualEndDateTime datetime NULL;");
            RegisterUpgradeAction("ALTER TABLE Todo ADD UserInfoID guid null REFERENCES UserInfo(ID) ON DELETE CASCADE;");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD UserInfoID guid null REFERENCES UserInfo(ID);");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD ManualClosedBy varchar null;");
            RegisterUpgradeAction("ALTER TABLE todo ADD SecurityGroup guid null REFERENCES GroupInfo(ID);");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD SecurityGroup guid null;");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD SupportClose bit null;");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD OpenMode int null;");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD CloseMode int null;");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD HostName varchar null;");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD IsEmbedded bit null;");

            // The Connections insert, update and delete triggers registered later copy these
            // columns into ConnectionHistory, so they must exist before those triggers are
            // created.
            RegisterUpgradeAction("ALTER TABLE Connections ADD ConnectionType int NULL");
            RegisterUpgradeAction("ALTER TABLE Connections ADD ConnectionSubType varchar NULL");
            RegisterUpgradeAction("ALTER TABLE Connections ADD GroupName varchar NULL");
            RegisterUpgradeAction("ALTER TABLE Connections ADD Name varchar NULL");
            RegisterUpgradeAction("ALTER TABLE Connections ADD UnsafePassword varchar NULL");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD ClosePrompt text NULL");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD Status varchar NULL");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD ActivityDuration int NULL");

            // SQLite only allows ADD COLUMN with NOT NULL when a non-null default is given. The
            // default fills DataSourceID on every existing row of these tables.
            RegisterUpgradeAction("ALTER TABLE Connections ADD DataSourceID guid NOT NULL Default(X'00000000000000000000000000000000')");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD DataSourceID guid NOT NULL Default(X'00000000000000000000000000000000')");
            RegisterUpgradeAction("ALTER TABLE GroupInfo ADD DataSourceID guid NOT NULL Default(X'00000000000000000000000000000000')");
            RegisterUpgradeAction("ALTER TABLE UserGroupInfo ADD DataSourceID guid NOT NULL Default(X'00000000000000000000000000000000')");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD DataSourceID guid NOT NULL Default(X'00000000000000000000000000000000')");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD DataSourceID guid NOT NULL Default(X'00000000000000000000000000000000')");

            RegisterUpgradeAction("ALTER TABLE UserInfo ADD CanAddCredentials bit NULL");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD CanAddDataEntry bit NULL");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD CanEditCredentials bit NULL");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD CanEditDataEntry bit NULL");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD CanDeleteCredentials bit NULL");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD CanDeleteDataEntry bit NULL");

            // NOT NULL with a default for the same reason; existing attachments start with
            // FileSize 0.
            RegisterUpgradeAction("ALTER TABLE Attachment ADD FileSize Int NOT NULL Default 0");

            RegisterUpgradeAction("ALTER TABLE UserInfo ADD IsEnabled int NOT NULL DEFAULT 1");
            RegisterUpgradeAction("ALTER TABLE Connections ADD MetaData text NULL;");

            RegisterUpgradeAction(@"
  CREATE TABLE IF NOT EXISTS UserProfile (
	ID guid NOT NULL,
    Name varchar NOT NULL,
    Email varchar NULL,
    FirstName varchar NULL,
    LastName varchar NULL,
    CompanyName varchar NULL,
    Phone varchar NULL,
    Fax varchar NULL,
    State varchar NULL,
    Address varchar NULL,
    CountryCode varchar NULL,
    CountryName varchar NULL,
    GravatarEmail varchar NULL,
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    SubscribeToNewsletter bit NOT NULL Default 0,
    PRIMARY KEY (ID)
  );");

            RegisterUpgradeAction("ALTER TABLE Connections ADD Description text NULL");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD Flags int NOT NULL DEFAULT (0)");

            RegisterUpgradeAction("ALTER TABLE UserInfo ADD Email varchar NULL");

            // Like DataSourceID, this column gets a default so it can be NOT NULL on a table that
            // already holds the version row.
            RegisterUpgradeAction("ALTER TABLE DatabaseInfo ADD ID guid NOT NULL Default(X'00000000000000000000000000000000')");

            RegisterUpgradeAction("ALTER TABLE UserInfo ADD IsOwner bit NOT NULL Default 0");

            // Column names here, including iteName, are used exactly as written by the code that
            // reads and writes this table.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS LogMessage (
	ID guid NOT NULL,
    Message Text NULL,
    UserName varchar NULL,
    Title varchar NULL,
    Category int NOT NULL,
    MessageType int NOT NULL,
    iteName varchar NULL,
    ContextID guid NULL,
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    UserID guid NULL,
    PRIMARY KEY (ID)
);");
            RegisterUpgradeAction(@"ALTER TABLE UserProfile ADD UserID guid NULL");

            RegisterUpgradeAction("ALTER TABLE UserInfo ADD Password varchar NULL");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD PasswordSalt varchar NULL");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD IsLockedOut bit NOT NULL DEFAULT 0");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD LastLoginDate datetime NULL");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD LastPasswordChangedDate datetime NULL");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD LastLockoutDate datetime NULL");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD FailedPasswordAttemptCount int NOT NULL DEFAULT 0");
            RegisterUpgradeAction("ALTER TABLE UserInfo ADD FailedPasswordAttemptWindowStart datetime NULL");

            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD ActiveTime int NULL;");

            // The triggers registered below overwrite this column with randomblob(16) on every
            // change to Connections, UserInfo, GroupInfo or UserGroupInfo. GetConnectionCacheID
            // reads it back as a Guid, so a new value shows that one of those tables has changed.
            RegisterUpgradeAction("ALTER TABLE DatabaseInfo ADD ConnectionCacheID Guid NULL");

            RegisterUpgradeAction("ALTER TABLE UserInfo ADD UserType int NOT NULL Default(0)");

            RegisterUpgradeAction("ALTER TABLE UserGroupInfo ADD CanAdd bit NOT NULL Default(1)");
            RegisterUpgradeAction("ALTER TABLE UserGroupInfo ADD CanEdit bit NOT NULL Default(1)");
            RegisterUpgradeAction("ALTER TABLE UserGroupInfo ADD CanDelete bit NOT NULL Default(1)");

            // Audit table filled only by the Connections triggers. HistoryType holds one letter:
            // 'I' insert, 'U' update, 'D' delete, or 'R' for a delete that was followed by a
            // re-insert of the same ID.
            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS ConnectionHistory
(
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    HistoryType nchar(1) not null,
    ConnectionID guid not null,
    DATA Text null,
    SecurityGroup guid null,
    CustomerID guid null,
    ConnectionType int null,
    ConnectionSubType varchar null,
    GroupName varchar null,
    Name varchar null,
    UnsafePassword varchar null,
    DataSourceID guid null,
    MetaData Text null,
    CreationDate datetime null,
    Description Text null,
    ModifiedDate datetime not null,
    ModifiedUsername varchar null,
    ModifiedLoggedUserName varchar null
)"
);

            // On insert, the trigger first renews the cache ID, then relabels any earlier 'D'
            // history rows for the same ID as 'R', then records an 'I' row. When the new row has
            // no ModifiedDate, the current time is recorded instead.
            RegisterUpgradeAction(@"
CREATE TRIGGER Connections_Trigger_Insert INSERT ON Connections
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 

    -- if it's a resurrect, flag the delete as 'R' - Resurrect
    UPDATE ConnectionHistory
    SET HistoryType = 'R'
    WHERE ConnectionHistory.ConnectionID = new.ID
      and ConnectionHistory.HistoryType = 'D';

    -- insert new history row
    insert into ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName)
    select 'I', new.ID, new.DATA, new.SecurityGroup, new.CustomerID, new.ConnectionType, new.ConnectionSubType, new.GroupName, new.Name, new.UnsafePassword, new.DataSourceID, new.MetaData, new.CreationDate, new.Description, ifnull(new.ModifiedDate, datetime('now')), new.ModifiedUsername, new.ModifiedLoggedUserName;
END;"
);

            // Each update renews the cache ID and appends a 'U' snapshot of the new values.
            // Earlier history rows are left unchanged.
            RegisterUpgradeAction(@"
CREATE TRIGGER Connections_Trigger_Update UPDATE ON Connections
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 

    insert into ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName)
    select 'U', new.ID, new.DATA, new.SecurityGroup, new.CustomerID, new.ConnectionType, new.ConnectionSubType, new.GroupName, new.Name, new.UnsafePassword, new.DataSourceID, new.MetaData, new.CreationDate, new.Description, ifnull(new.ModifiedDate, datetime('now')), new.ModifiedUsername, new.ModifiedLoggedUserName;
END;"
);

            // The 'D' row is stamped one second after the deleted row's ModifiedDate, or after now
            // when that is null. For example, 10:00:00 becomes 10:00:01, so ordering history by
            // ModifiedDate puts the delete after the last 'I' or 'U' row.
            RegisterUpgradeAction(
@"
CREATE TRIGGER Connections_Trigger_Delete DELETE ON Connections
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 

    insert into ConnectionHistory (HistoryType, ConnectionID, DATA, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName)
    select 'D', old.ID, old.DATA, old.SecurityGroup, old.CustomerID, old.ConnectionType, old.ConnectionSubType, old.GroupName, old.Name, old.UnsafePassword, old.DataSourceID, old.MetaData, old.CreationDate, old.Description, datetime(ifnull(old.ModifiedDate, datetime('now')), '+1 seconds'), old.ModifiedUsername, old.ModifiedLoggedUserName;
END;"
);

            // The six triggers below only renew ConnectionCacheID, so any change to users, groups
            // or memberships also changes the cache ID.
            RegisterUpgradeAction(
@"
CREATE TRIGGER UserGroupInfo_Trigger_Insert INSERT ON UserGroupInfo
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 
END;"
);

            RegisterUpgradeAction(
@"
CREATE TRIGGER UserGroupInfo_Trigger_Update UPDATE ON UserGroupInfo
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 
END;"
);

            RegisterUpgradeAction(
@"
CREATE TRIGGER UserGroupInfo_Trigger_Delete DELETE ON UserGroupInfo
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 
END;"
);
            RegisterUpgradeAction(
@"
CREATE TRIGGER GroupInfo_Trigger_Insert INSERT ON GroupInfo
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 
END;"
);

            RegisterUpgradeAction(
@"
CREATE TRIGGER GroupInfo_Trigger_Update UPDATE ON GroupInfo
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 
END;"
);

            RegisterUpgradeAction(
@"
CREATE TRIGGER GroupInfo_Trigger_Delete DELETE ON GroupInfo
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 
END;"
);
            RegisterUpgradeAction(
@"
CREATE TRIGGER UserInfo_Trigger_Insert INSERT ON UserInfo
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 
END;"
);

            RegisterUpgradeAction(
@"
CREATE TRIGGER UserInfo_Trigger_Update UPDATE ON UserInfo
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 
END;"
);

            RegisterUpgradeAction(
@"
CREATE TRIGGER UserInfo_Trigger_Delete DELETE ON UserInfo
BEGIN
    UPDATE DatabaseInfo SET ConnectionCacheID = randomblob(16); 
END;"
);

            // ConnectionHistory is looked up by ConnectionID. The second index covers the
            // autoincrement ID.
            RegisterUpgradeAction("create index IX_ConnectionHistory on ConnectionHistory (ConnectionID asc)");
            RegisterUpgradeAction("create index IX_ConnectionHistory2 on ConnectionHistory (ID asc)");

            RegisterUpgradeAction("ALTER TABLE Todo ADD ModifiedDate datetime NULL");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS TodoUsers
(
    ID guid not null,
    ConnectionID guid not null,
    UserInfoID guid null,
    Comment Text null,
    Status int null DEFAULT 0,
    CreationDate datetime not null,
    ModifiedDate datetime null,
    PRIMARY KEY (ID)
)
");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD Application varchar NULL;");
            RegisterUpgradeAction("ALTER TABLE ConnectionLog ADD Version varchar NULL;");
            // These counters are kept up to date by the attachment triggers below and backfilled
            // by the replace step that follows them.
            RegisterUpgradeAction("ALTER TABLE Connections ADD AttachmentCount int NOT NULL DEFAULT 0;");
            RegisterUpgradeAction("ALTER TABLE Connections ADD AttachmentPrivateCount int NOT NULL DEFAULT 0;");

            // The count triggers SUM this column, so each row adds 1 when private and 0 otherwise.
            RegisterUpgradeAction("ALTER TABLE Attachment ADD IsPrivate boolean NOT NULL DEFAULT 0;");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD SecurityGroup varchar NULL;");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD HistoryID varchar NULL;");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD GroupName varchar NULL;");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD PrivateSubType varchar NULL;");

            // Dropping first means the CREATE ... IF NOT EXISTS that follows always installs this
            // definition, even when an older trigger of the same name exists.
            RegisterUpgradeAction("DROP TRIGGER IF EXISTS tr_After_Delete_Attachment;");
            // Recounts the attachments of the deleted row's connection: public = total − private.
            // For example, 3 remaining attachments with 1 private give AttachmentCount 2 and
            // AttachmentPrivateCount 1.
            RegisterUpgradeAction(@"
CREATE TRIGGER IF NOT EXISTS tr_After_Delete_Attachment AFTER DELETE ON Attachment
FOR EACH ROW
BEGIN
    update Connections
    set 
        AttachmentCount = (select COUNT(*) - SUM(a.IsPrivate) from Attachment a where a.ConnectionID = OLD.ConnectionID)
        ,AttachmentPrivateCount = (select SUM(a.IsPrivate) from Attachment a where a.ConnectionID = OLD.ConnectionID)
    where ID = OLD.ConnectionID;
END;
");
            // Same drop-then-create pattern for the insert trigger, which recounts for the new
            // row's connection.
            RegisterUpgradeAction("DROP TRIGGER IF EXISTS tr_After_Insert_Attachment;");
            RegisterUpgradeAction(@"
CREATE TRIGGER IF NOT EXISTS tr_After_Insert_Attachment AFTER INSERT ON Attachment
FOR EACH ROW
BEGIN
    update Connections
    set 
        AttachmentCount = (select COUNT(*) - SUM(a.IsPrivate) from Attachment a where a.ConnectionID = NEW.ConnectionID)
        ,AttachmentPrivateCount = (select SUM(a.IsPrivate) from Attachment a where a.ConnectionID = NEW.ConnectionID)
    where ID = NEW.ConnectionID;
END;
");
            // One-time backfill of the counters. Because of the inner join, only connections that
            // have at least one attachment are rewritten, and every other column is copied back
            // unchanged. Connections without attachments keep the column default of 0.
            RegisterUpgradeAction(@"
replace into Connections (ID, DATA, CreationDate, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, UnsafePassword, DataSourceID, MetaData, Description, AttachmentCount, AttachmentPrivateCount)
select Connections.ID, Connections.DATA, Connections.CreationDate, Connections.ModifiedDate, Connections.ModifiedUsername, Connections.ModifiedLoggedUserName, Connections.SecurityGroup, Connections.CustomerID, Connections.ConnectionType, Connections.ConnectionSubType, Connections.GroupName, Connections.Name, Connections.UnsafePassword, Connections.DataSourceID, Connections.MetaData, Connections.Description, a.AttachmentCount, a.AttachmentPrivateCount
from Connections
    inner join (select
        a.ConnectionID, COUNT(*) - SUM(a.IsPrivate) AttachmentCount, SUM(a.IsPrivate) as AttachmentPrivateCount
        from Attachment a
        group by a.ConnectionID) a on a.ConnectionID = Connections.ID;
");

            RegisterUpgradeAction("DROP TABLE IF EXISTS TodoUsers;");
            RegisterUpgradeAction("ALTER TABLE Attachment ADD TodoID guid NULL;");

            RegisterUpgradeAction("ALTER TABLE Todo ADD COLUMN PrimaryTodoUsersID guid NULL;");

            RegisterUpgradeAction(@"
CREATE TABLE IF NOT EXISTS TodoUsers
(
    TodoUsersID guid NOT NULL,
    TodoUsersTodoID guid NOT NULL,
    TodoUsersConnectionID guid NULL,
    TodoUsersUserInfoID guid NOT NULL,
    TodoUsersComment TEXT NULL,
    TodoUsersStatus INT NOT NULL default 0,
    TodoUsersCreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    TodoUsersModifiedDate DATETIME NULL,
    PRIMARY KEY (TodoUsersID)
)
");
            RegisterUpgradeAction(@"
CREATE TRIGGER TodoUsers_Trigger_Insert INSERT ON TodoUsers
BEGIN
    UPDATE TodoUsers SET TodoUsersModifiedDate = datetime('now', 'localtime')  WHERE TodoUsersID = new.TodoUsersID;
END;  
");

            RegisterUpgradeAction("PRAGMA auto_vacuum = FULL;");


            // Placeholder step with empty SQL. Its FIX_GUID_STRINGS token makes
            // AfterExecuteUpgrade run ConvertStringToGuid on Connections.ID and
            // ConnectionHistory.ConnectionID.
            RegisterUpgradeAction(string.Empty, true, FIX_GUID_STRINGS);

            // The delete trigger is registered again so the ifnull version below replaces the one
            // installed earlier in this method.
            RegisterUpgradeAction("DROP TRIGGER IF EXISTS tr_After_Delete_Attachment;");
            // ifnull turns the NULL that SUM gives when no attachments remain into 0. Deleting a
            // connection's last attachment therefore leaves AttachmentCount 0 and
            // AttachmentPrivateCount 0.
            RegisterUpgradeAction(@"
CREATE TRIGGER IF NOT EXISTS tr_After_Delete_Attachment AFTER DELETE ON Attachment
FOR EACH ROW
BEGIN
    update Connections
    set 
        AttachmentCount = ifnull((select COUNT(*) - SUM(a.IsPrivate) from Attachment a where a.ConnectionID = OLD.ConnectionID), 0)
        ,AttachmentPrivateCount = ifnull((select SUM(a.IsPrivate) from Attachment a where a.ConnectionID = OLD.ConnectionID), 0)
    where ID = OLD.ConnectionID;
END;
");
        }

        /// <summary>
        /// Defaults for a new instance. The 60-second timeout is applied per command by
        /// PrepareDbCommand, and offline mode stays off, matching SupportOfflineMode returning
        /// false.
        /// </summary>
        public SQLiteConnectionDataSource()
        {
            SilentUpdate = true;
            CommandTimeout = 60;
            OfflineMode = OfflineMode.Disabled;
        }

        /// <summary>
        /// Locking is only offered for password-protected files; without a password, Unlock clears
        /// IsLocked without asking for anything.
        /// </summary>
        public override bool AllowLock
        {
            get
            {
                return RequiresPassword;
            }
        }

        public override DataSourceCategory Category
        {
            get
            {
                return DataSourceCategory.Standard;
            }
        }

        /// <summary>
        /// In seconds. PrepareDbCommand applies it only when it is greater than 0, so 0 or a
        /// negative value leaves the provider's default timeout.
        /// </summary>
        public int CommandTimeout { get; set; }

        /// <summary>
        /// Password kept in memory only for the session. It is filled by the ConnectionString
        /// prompt, by ManagePassword or from the stored Password, and ResetCredentialCache clears
        /// it.
        /// </summary>
        [XmlIgnore]
        public SecureString ConnectionPassword { get; set; }

        /// <summary>
        /// Getting this value can show dialogs and can throw UserCancelConnectionException, so
        /// callers must be ready for the cancel exception. After the first success, the cached
        /// ConnectionPassword is reused and no further prompt appears.
        /// </summary>
        public override string ConnectionString
        {
            get
            {
                if (RequiresPassword)
                {
                    // The user is prompted only when the data source is set to always ask and
                    // nothing is cached yet.
                    if (AlwaysAskForPassword && StringUtils.IsNullOrEmpty(ConnectionPassword))
                    {
                        // Hides the wait indicator so it does not cover the modal password dialog.
                        UIManager.HideWaitProgress();

                        // Repeats until a password opens the file; the only other exit is the
                        // cancel exception thrown by the dialogs.
                        while (true)
                        {
                            string password;
                            // When the file does not exist yet, the form for choosing a new
                            // password is shown (true argument); otherwise the user is asked for
                            // the existing password.
                            if (!File.Exists(this.DatabasePathExpanded))
                            {
                                using (FrmSQLiteDataSourceManagePassword frm = new FrmSQLiteDataSourceManagePassword(true))
                                {
                                    if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                                    {
                                        password = frm.Password.FromSecureString();
                                    }
                                    else
                                    {
                                        throw new UserCancelConnectionException();
                                    }
                                }
                            }
                            else
                            {
                                using (FrmSQLitePassword frm = new FrmSQLitePassword())
                                {
                                    if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                                    {
                                        password = frm.Password;
                                    }
                                    else
                                    {
                                        throw new UserCancelConnectionException();
                                    }
                                }
                            }

                            // For a file that does not exist yet, no test is made, so result stays
                            // empty and the chosen password is accepted as is.
                            string result = string.Empty;
                            if (File.Exists(this.DatabasePathExpanded))
                            {
                                result = TestConnection(password);
                            }

                            // An empty result means the file opened. The password is cached and
                            // the loop ends; otherwise an error is shown and the user is asked
                            // again.
                            if (string.IsNullOrEmpty(result))
                            {
                                ConnectionPassword = password.ToSecureString();
                                break;
                            }
                            else if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug) || SystemManager.IsDevelopmentComputer)
                            {
                                UIManager.ShowErrorMessage(MsgResources.TheDatabasePasswordIsInvalid + Environment.NewLine + Environment.NewLine + result);
                            }
                            else
                            {
                                UIManager.ShowErrorMessage(MsgResources.TheDatabasePasswordIsInvalid);
                            }

                        }
                    }
                    else if (StringUtils.IsNullOrEmpty(ConnectionPassword))
                    {
                        ConnectionPassword = this.Password.ToSecureString();
                    }//Else connection string is set in memory
                }

                // BuildConnectionString leaves the password out when it is empty, so a file
                // without a password gets a connection string with no Password key.
                return BuildConnectionString(ConnectionPassword.FromSecureString());
            }
        }

        public override string DBScriptInit
        {
            get
            {
                // Minimal Connections table created before any upgrade step runs. Every other
                // table and column comes from RegisterUpgradeActions.
                return @"CREATE TABLE IF NOT EXISTS Connections (
    ID guid NOT NULL, 
    DATA TEXT,
    CreationDate Datetime NOT NULL DEFAULT (datetime('now', 'localtime')),
    ModifiedDate datetime null,
    ModifiedUsername varchar null,
    ModifiedLoggedUserName varchar null,
    PRIMARY KEY (ID)
);";
            }
        }

        public override DataSourceType DataSourceType
        {
            get
            {
                return DataSourceType.SQLite;
            }
        }

        public string Database { get; set; }

        /// <summary>
        /// Expands %NAME% environment variables in Database, so a stored path such as
        /// %APPDATA%\Connections.db resolves per user at run time. Every file check and connection
        /// string uses this value.
        /// </summary>
        public string DatabasePathExpanded { get { return Environment.ExpandEnvironmentVariables(Database); } }

        public override string Description
        {
            get
            {
                // Combines the base description with the raw, unexpanded Database value.
                return string.Format(MsgResources.SQLiteConnectionDataSourceDescriptionFormat, base.Description, Database);
            }
        }

        public override Image ImageLarge
        {
            get { return Resources.DataSourceSQLiteLarge; }
        }

        public override Image ImageSmall
        {
            get { return Resources.DataSourceSQLiteSmall; }
        }

        public override bool IsAdvancedDataSource
        {
            get
            {
                return true;
            }
        }

        public override bool IsDataSourceSettingsSupported
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Persisted. Initialize also switches it on when an existing file turns out to be
        /// encrypted.
        /// </summary>
        public bool RequiresPassword { get; set; }

        /// <summary>
        /// Plain-text view of SafePassword, never serialized. Setting it encrypts with Key() and
        /// getting it decrypts with the same key. An empty or null value is stored as an empty
        /// SafePassword and read back as an empty string.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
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
                if (string.IsNullOrEmpty(value))
                {
                    SafePassword = string.Empty;
                    return;
                }
                SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        /// <summary>
        /// The serialized, encrypted form of Password.
        /// </summary>
        public string SafePassword { get; set; }

        /// <summary>
        /// Builds the same kind of string as BuildConnectionString, but from the stored Password
        /// rather than ConnectionPassword, so reading it never prompts the user.
        /// </summary>
        public string SqliteConnectionString
        {
            get
            {
                SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
                csb.DataSource = DatabasePathExpanded;
                // Marks DateTime values read through this connection as UTC.
                csb.DateTimeKind = DateTimeKind.Utc;

                if (!string.IsNullOrEmpty(Password))
                {
                    csb.Password = Password;
                }
                
                string connectionString = csb.ToString();
                // InjectAdvancedSettings adds the configured advanced parameters to the string
                // built here.
                return this.InjectAdvancedSettings(connectionString);
            }
        }

        public override bool SupportDataSourceInfo
        {
            get
            {
                return true;
            }
        }

        public override bool SupportDataSourceInfoHtml
        {
            get
            {
                return true;
            }
        }

        public override bool SupportOfflineMode
        {
            get
            {
                return false;
            }
        }

        public override bool SupportOnlineBackup
        {
            get
            {
                return true;
            }
        }

        public override string TypeName
        {
            get
            {
                return "SQLite";
            }
        }

        /// <summary>
        /// Read lazily from DatabaseInfo. Because FetchVersion returns -1 for an encrypted or
        /// unreachable file, the -1 is not treated as cached and the file is queried again on the
        /// next read.
        /// </summary>
        [XmlIgnore]
        public override int Version
        {
            get
            {
                if (this.version < 0)
                {
                    this.version = this.FetchVersion();
                }
                return this.version;
            }

            set
            {
                this.version = value;
            }
        }

        protected override string UpgradeScriptSeparator
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Changes the file's password with SQLiteHelper.ChangePassword. Getting ConnectionString
        /// here may first prompt for the current password. After a successful change, an empty new
        /// password turns RequiresPassword off. The new password is stored only when the data
        /// source does not always ask; otherwise setting null clears SafePassword. Options are
        /// saved, and control states refresh after any OK, whether or not the change succeeded.
        /// </summary>
        public static void ManagePassword(BaseConnectionDataSource baseConnectionDataSource)
        {
            SQLiteConnectionDataSource connectionDataSource = baseConnectionDataSource as SQLiteConnectionDataSource;
            if (connectionDataSource == null)
            {
                return;
            }

            using (FrmSQLiteDataSourceManagePassword frm = new FrmSQLiteDataSourceManagePassword(false))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    SecureString password = frm.Password;

                    if (SQLiteHelper.ChangePassword(connectionDataSource.ConnectionString, password))
                    {
                        connectionDataSource.RequiresPassword = !string.IsNullOrEmpty(password.FromSecureString());
                        connectionDataSource.ConnectionPassword = password;

                        if (!connectionDataSource.AlwaysAskForPassword)
                        {
                            connectionDataSource.Password = password.FromSecureString();
                        }
                        else
                        {
                            connectionDataSource.Password = null;
                        }


                        OptionManager.SaveOptions(false);
                    }

                    UIManager.FrmMain.SetControlStates();
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the connection opens, or the exception message otherwise,
        /// so callers check for empty rather than catch.
        /// </summary>
        public static string TestConnectionString(string connectionString)
        {
            using (SQLiteConnection con = new SQLiteConnection(connectionString))
            {
                try
                {
                    con.Open();
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
        }

        /// <summary>
        /// Copies from this instance into the argument: base fields first, then the SQLite-specific
        /// settings, including the cached session password. A non-SQLite argument receives only the
        /// base fields.
        /// </summary>
        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);
            SQLiteConnectionDataSource sDataSource = dataSource as SQLiteConnectionDataSource;
            if (sDataSource == null) return;

            sDataSource.Database = this.Database;
            sDataSource.SafePassword = this.SafePassword;
            sDataSource.AlwaysAskForPassword = this.AlwaysAskForPassword;
            sDataSource.ConnectionPassword = this.ConnectionPassword;
            sDataSource.CommandTimeout = CommandTimeout;
            sDataSource.AdvancedParameters = this.AdvancedParameters;
            sDataSource.RequiresPassword = this.RequiresPassword;
        }

        /// <summary>
        /// When UseSQLConnection is set, the System.Data.SQLite connection is created directly;
        /// otherwise the base class decides.
        /// </summary>
        public override IDbConnection CreateDbConnection(string connectionString)
        {
            if (OptionManager.Options.UseSQLConnection)
            {
                return new SQLiteConnection(connectionString);
            }

            return base.CreateDbConnection(connectionString);
        }

        public override FreBaseDataSource CreateFrame()
        {
            return new FreSQLiteDataSource();
        }

        public override FreEmbeddedView CreateFrameDataSourceInfo()
        {
            // The info view is built for the active ConnectionManager.DataSource, not for this
            // instance; the "as" cast yields null when that source is not SQLite.
            return new FreSQLiteDataSourceInfo(ConnectionManager.DataSource as SQLiteConnectionDataSource);
        }

        /// <summary>
        /// Clears the stored encrypted password and forces prompting, so the next ConnectionString
        /// read asks the user.
        /// </summary>
        public override void DisableDataSourcePassword()
        {
            base.DisableDataSourcePassword();
            this.SafePassword = string.Empty;
            this.AlwaysAskForPassword = true;
        }

        /// <summary>
        /// Null becomes DBNull and a Guid is returned as is. A string that parses as a Guid is
        /// converted, so parameters bind as Guid values; any other string, such as "abc", and any
        /// other type are returned unchanged.
        /// </summary>
        public override object GetGuidValue(object id)
        {
            if (id == null)
            {
                return DBNull.Value;
            }
            else
            { //SQLite requires GuidValue (auto conversion from char(38) to varchar. sqlite 3.7 to 3.5)
                if (id is Guid)
                {
                    return (Guid)id;
                }

                string str = id as string;
                if (str != null)
                {
                    try
                    {
                        return new Guid(str);
                    }
                    catch
                    { }
                }

                return id;
            }
        }

        /// <summary>
        /// Loads only Connections rows whose ConnectionType is 25 and that have a SecurityGroup,
        /// then decrypts and deserializes them in one call. A row that fails to convert is logged
        /// at debug level and skipped. When no database connection can be created, an empty array
        /// is returned.
        /// </summary>
        public override Connection[] GetSecureConnectionGroups()
        {
            List<DatabaseConnectionInformation> databaseConnectionInformations = new List<DatabaseConnectionInformation>();
            using (IDbConnection db = CreateDbConnection())
            {
                if (db == null)
                {
                    return new Connection[0];
                }

                db.Open();

                using (IDbCommand command = CreateDbCommand("SELECT ID, Data, SecurityGroup FROM Connections WHERE SecurityGroup IS NOT NULL AND ConnectionType = 25;", db))
                {
                    PrepareDbCommand(command);
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            try
                            {
                                DatabaseConnectionInformation databaseConnectionInformation = new DatabaseConnectionInformation();
                                // The ID is read through ToString and parsed, so both textual and
                                // binary stored forms can produce the Guid.
                                databaseConnectionInformation.ConnectionID = new Guid(reader["ID"].ToString());
                                databaseConnectionInformation.Value = reader["Data"] as string;
                                databaseConnectionInformation.SecurityGroup = (Guid?)reader["SecurityGroup"];
                                databaseConnectionInformations.Add(databaseConnectionInformation);
                            }
                            catch (Exception ex)
                            {
                                LogManager.LogDebugError(ex);
                            }
                        }
                    }
                }
            }

            return DatabaseConnectionInformation.DecryptAndDeserializeData(this, databaseConnectionInformations);
        }

        /// <summary>
        /// For an existing file, the file is probed with no password. If SQLite reports "file is
        /// encrypted or is not a database", the data source is switched to require a password and
        /// always ask. A missing file is created and upgraded by InitializeDatabase, and the return
        /// value reports whether the store is usable.
        /// </summary>
        public override bool Initialize()
        {
            base.Initialize();

            if (File.Exists(DatabasePathExpanded))
            {
                initialized = true;

                if (!RequiresPassword && TestConnection(string.Empty).Contains("file is encrypted or is not a database"))
                {
                    RequiresPassword = true;
                    AlwaysAskForPassword = true;
                }
            }
            else
            {
                initialized = this.InitializeDatabase();
            }

            return initialized;
        }
    
        public override void Lock()
        {
            base.Lock();
            this.IsLocked = true;
        }

        /// <summary>
        /// Copies the file, under the same file name, into the local application directory and
        /// points Database at the copy; the source file stays in place. File.Copy does not
        /// overwrite, so an existing destination or any copy error is logged and returns false
        /// without changing Database.
        /// </summary>
        public override bool MigrateStandardEdition()
        {
            string source = Path.GetFullPath(Environment.ExpandEnvironmentVariables(DatabasePathExpanded));

            string destination = Path.GetFullPath(Environment.ExpandEnvironmentVariables(FileUtils.Combine(FileManager.LocalApplicationDirectory, Path.GetFileName(Database))));

            if (!CanMigrateStandardFile(source, destination))
            {
                return false;
            }
            
            try
            {
                File.Copy(source, destination);

                Database = destination;

                return true;
            }
            catch(Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }
        }

        /// <summary>
        /// Rewrites all given connections in one transaction. If any save fails, nothing is
        /// committed, the full exception text is shown and false is returned.
        /// </summary>
        public override bool ReSaveConnections(Connection[] connections, DataSourceSettings dataSourceSettings)
        {
            using (IDbConnection db = CreateDbConnection())
            {
                if (db == null)
                {
                    return false;
                }

                db.Open();
                using (IDbTransaction trans = db.BeginTransaction())
                {
                    try
                    {
                        SaveConnections(connections, trans, SecurityManager.Provider);

                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Rollback(trans);
                        UIManager.ShowErrorMessage(ex.ToString());
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Forgets the session password and the in-memory cache ID. The next ConnectionString read
        /// prompts again or re-decrypts the stored password.
        /// </summary>
        public override void ResetCredentialCache()
        {
            this.ConnectionPassword = StringUtils.EmptySecureString;
            this.ConnectionCacheID = string.Empty;
        }

        /// <summary>
        /// Deletes every Connections row first; each deletion fires the delete trigger and writes a
        /// 'D' history row. The given connections are then saved one by one through SaveConnection,
        /// outside this database connection and without a shared transaction. Only a failed delete
        /// returns false.
        /// </summary>
        public override bool? RestoreConnections(Connection[] connections)
        {
            using (IDbConnection db = CreateDbConnection())
            {
                if (db == null)
                {
                    return false;
                }
                db.Open();

                try
                {
                    ExecuteNonQuery(@"
    DELETE FROM Connections ", db);
                }
                catch
                {
                    return false;
                }
            }

            //Save connections
            foreach (Connection connection in connections)
            {
                SaveConnection(connection);
            }
            return true;
        }

        /// <summary>
        /// Chooses the first file name not yet taken in the default directory: Connections.db, then
        /// Connections1.db, Connections2.db and so on. If Connections.db and Connections1.db exist,
        /// the pre-increment makes the result Connections2.db.
        /// </summary>
        public override void SetDefaultSettings()
        {
            base.SetDefaultSettings();

            string fileName = Path.Combine(FileManager.DataSourceDefaultDirectory, "Connections.db");
            int index = 0;

            while (File.Exists(Environment.ExpandEnvironmentVariables(fileName)))
            {
                fileName = Path.Combine(FileManager.DataSourceDefaultDirectory, string.Format("Connections{0}.db", ++index));
            }

            this.Database = fileName;
        }

        /// <summary>
        /// Tests the given password directly, without prompting or touching ConnectionPassword. The
        /// sqlite_master query makes SQLite read the file, so a wrong password or a non-database
        /// file shows up here as an exception. Success returns an empty string; failure returns the
        /// message, which Initialize searches for the encrypted-file text.
        /// </summary>
        public string TestConnection(string password)
        {
            try
            {
                using (IDbConnection db = CreateDbConnection(BuildConnectionString(password)))
                {
                    db.Open();
                    ExecuteScalar("SELECT 1 FROM sqlite_master limit 1;", db);
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);

                return ex.Message;
            }
        }

        /// <summary>
        /// Without a password, unlocking always succeeds. Otherwise the user gets one prompt: a
        /// wrong password shows an error and returns false, and a cancel returns false. The
        /// accepted password is only tested, not cached.
        /// </summary>
        public override bool Unlock()
        {
            if (!RequiresPassword)
            {
                IsLocked = false;
                return true;
            }

            using (FrmSQLitePassword frm = new FrmSQLitePassword())
            {
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {

                    if (string.IsNullOrEmpty(TestConnection(frm.Password)))
                    {
                        IsLocked = false;
                        return true;
                    }
                    else
                    {
                        UIManager.ShowErrorMessage(MsgResources.InvalidPasswordEntered);
                    }

                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Offline mode is turned off again after loading, whatever value was deserialized.
        /// </summary>
        internal override void AfterDeserialized()
        {
            base.AfterDeserialized();
            OfflineMode = OfflineMode.Disabled;
        }

        /// <summary>
        /// The GUID conversion runs both tables in one transaction: on any failure it rolls back
        /// and rethrows, so the upgrade stops at this step. The base hook runs afterwards for every
        /// token.
        /// </summary>
        protected override void AfterExecuteUpgrade(DatabaseUpgradeAction action)
        {
            switch (action.Token)
            {
                case FIX_GUID_STRINGS:
                    using (IDbConnection db = CreateDbConnection())
                    {
                        // break leaves the switch, so the base hook below still runs when no
                        // connection is available.
                        if (db == null) break;

                        db.Open();
                        IDbTransaction trans = db.BeginTransaction();

                        try
                        {
                            this.ConvertStringToGuid(db, trans, "Connections", "ID");
                            this.ConvertStringToGuid(db, trans, "ConnectionHistory", "ConnectionID");

                            trans.Commit();
                        }
                        catch (Exception)
                        {
                            if (trans != null)
                            {
                                trans.Rollback();
                            }

                            throw;
                        }
                    }
                    break;
            }

            base.AfterExecuteUpgrade(action);
        }

        /// <summary>
        /// Clears the cached version so the next Version read returns the upgraded number from
        /// DatabaseInfo.
        /// </summary>
        protected override void AfterUpgrade(bool silent)
        {
            version = -1;
            base.AfterUpgrade(silent);
        }

        protected override AttachmentSubDataSource CreateAttachmentSubDataSource()
        {
            return new SQLiteAttachmentSubDataSource();
        }

        /// <summary>
        /// Pairs with CreateDbConnection: the SQLite adapter is used only under the same
        /// UseSQLConnection option, taking the command as a SQLiteCommand.
        /// </summary>
        protected override IDbDataAdapter CreateDbDataAdapter(IDbCommand dbCommand)
        {
            if (OptionManager.Options.UseSQLConnection)
            {
                return new SQLiteDataAdapter { SelectCommand = dbCommand as SQLiteCommand };
            }

            return base.CreateDbDataAdapter(dbCommand);
        }

        protected override InformationSubDataSource CreateInformationSubDataSource()
        {
            return new SQLiteInformationSubDataSource();
        }

        protected override LogSubDataSource CreateLogSubDataSource()
        {
            return new SQLiteLogSubDataSource();
        }

        #region Database managemnet

        protected IDbDataParameter CreateParameter(string parameterName, SqlDbType dbType)
        {
            return new SQLiteParameter(parameterName, (object)dbType);
        }

        protected IDbDataParameter CreateParameter(string parameterName, SqlDbType dbType, int size)
        {
            return new SQLiteParameter(parameterName, (object)dbType) { Size = size };
        }

        protected override IDbDataParameter CreateParameter()
        {
            return new SQLiteParameter();
        }

        #endregion

        protected override SecuritySubDataSource CreateSecuritySubDataSource()
        {
            return new SQLiteSecuritySubDataSource();
        }

        protected override TodoSubDataSource CreateTodoSubDataSource()
        {
            return new SQLiteTodoSubDataSource();
        }

        /// <summary>
        /// Reads the value the triggers renew with randomblob(16) and returns it as a Guid string;
        /// it changes after any tracked table change.
        /// </summary>
        protected override string GetConnectionCacheID()
        {
            return this.ExecuteScalar<Guid>("SELECT ConnectionCacheID From DatabaseInfo LIMIT 1").ToString();
        }

        protected override void PrepareDbCommand(IDbCommand dbCommand)
        {
            string commandText = dbCommand.CommandText;
            foreach (IDbDataParameter parameter in dbCommand.Parameters)
            {
                commandText = commandText.ReplaceFirst("?", parameter.ParameterName);
            }

            dbCommand.CommandText = commandText;

            if (CommandTimeout > 0)
            {
                dbCommand.CommandTimeout = CommandTimeout;
            }
        }

        /// <summary>
        /// Key used by both the getter and setter of Password, so the same value must be used to
        /// read what was written.
        /// </summary>
        private static string Key()
        {
            return "ENCRYPTION_KEY_PLACEHOLDER";
        }

        /// <summary>
        /// Every connection test and the prompt-driven ConnectionString go through here. An empty
        /// password adds no Password key, and advanced settings are appended last.
        /// </summary>
        private string BuildConnectionString(string password)
        {
            SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
            csb.DataSource = this.DatabasePathExpanded;
            csb.DateTimeKind = DateTimeKind.Utc;

            if (!string.IsNullOrEmpty(password))
            {
                csb.Password = password;
            }

            string connectionString = csb.ConnectionString;
            return this.InjectAdvancedSettings(connectionString);
        }

        /// <summary>
        /// Rewrites textual GUID keys in one column as binary GUIDs. If a rewrite hits a constraint
        /// (a binary row with the same key already exists), the textual row is deleted instead. All
        /// work uses the caller's transaction.
        /// </summary>
        private void ConvertStringToGuid(IDbConnection connection, IDbTransaction trans, string tableName, string fieldName)
        {
            List<string> ids = new List<string>();

            // A binary Guid is 16 bytes, so any longer value is a textual form, such as the
            // 36-character hyphenated string.
            string sql = string.Format("select {1} from {0} where length({1}) > 16;", tableName, fieldName);
            using (IDbCommand command = CreateDbCommand(sql, connection))
            {
                command.Transaction = trans;

                PrepareDbCommand(command);

                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string id = reader.GetString(0);

                        ids.Add(id);
                    }
                }
            }

            // Nothing is textual, so there is nothing to convert or delete.
            if (ids.Count == 0)
            {
                return;
            }

            //Convert old ids
            List<string> conflictIDs = new List<string>();
            {
                // The placeholders become @new and @old through PrepareDbCommand, which depends on
                // the parameters being added in this order.
                sql = string.Format("update {0} set {1} = ? where {1} = ?;", tableName, fieldName);
                using (IDbCommand command = CreateDbCommand(sql, connection))
                {
                    command.Transaction = trans;

                    {
                        IDbDataParameter parameter = command.CreateParameter();
                        parameter.ParameterName = "@new";
                        // Initial values only set the parameter kinds (binary Guid for @new,
                        // string for @old); the loop replaces them for each ID.
                        parameter.Value = Guid.Empty;
                        command.Parameters.Add(parameter);
                    }

                    {
                        IDbDataParameter parameter = command.CreateParameter();
                        parameter.ParameterName = "@old";
                        parameter.Value = Guid.Empty.ToString();
                        command.Parameters.Add(parameter);
                    }

                    PrepareDbCommand(command);
                    // Prepared once and reused for every ID in the loop.
                    command.Prepare();


                    // Each ID is converted on its own, so one conflict does not stop the rest.
                    foreach (var id in ids)
                    {
                        ((IDbDataParameter)command.Parameters[0]).Value = new Guid(id);
                        ((IDbDataParameter)command.Parameters[1]).Value = id;

                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch (SQLiteException ex)
                        {
                            // Constraint violations are collected for deletion. Any other SQLite
                            // error propagates and rolls back the whole conversion in
                            // AfterExecuteUpgrade.
                            if (ex.ErrorCode == (int)SQLiteErrorCode.Constraint)
                            {
                                conflictIDs.Add(id);
                            }
                            else
                            {
                                throw;
                            }
                        }

                    }
                }

                if (conflictIDs.Count == 0)
                {
                    return;
                }

                // Removes the textual duplicates whose binary twins already exist. A failure on a
                // single row is ignored, and the loop continues.
                sql = string.Format("delete from {0} where {1} = ?;", tableName, fieldName);
                using (IDbCommand command = CreateDbCommand(sql, connection))
                {
                    command.Transaction = trans;

                    {
                        IDbDataParameter parameter = command.CreateParameter();
                        parameter.ParameterName = "@old";
                        parameter.Value = Guid.Empty.ToString();
                        command.Parameters.Add(parameter);
                    }

                    PrepareDbCommand(command);
                    command.Prepare();

                    foreach (var id in conflictIDs)
                    {
                        ((IDbDataParameter)command.Parameters[0]).Value = id;
                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 when no connection can be created or the file is encrypted, so Version reads
        /// the file again later. Any other error returns 0, so a file without DatabaseInfo is
        /// treated as version 0 and receives every upgrade step.
        /// </summary>
        private int FetchVersion()
        {
            using (IDbConnection db = this.CreateDbConnection())
            {
                if (db == null)
                    return -1;

                db.Open();
                try
                {
                    return this.ExecuteScalar("SELECT DatabaseVersion FROM DatabaseInfo;", db);
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("file is encrypted or is not a database"))
                    {
                        return -1;
                    }

                    return 0;
                }
            }
        }

        /// <summary>
        /// Order matters: validate the name, refuse an existing file, create the empty file, set
        /// the password, create Connections, then run every upgrade step from 0. Reading
        /// ConnectionString can show the new-password form; cancelling it ends here with false
        /// rather than an exception.
        /// </summary>
        private bool InitializeDatabase()
        {
            try
            {
                if (string.IsNullOrEmpty(this.Database))
                {
                    UIManager.ShowValidationMessage(MsgResources.TheDatabaseFilenameIsRequired);
                    return false;
                }

                // This is the first ConnectionString read for a new file, so a password prompt, if
                // one is needed, happens here.
                if (SQLiteHelper.DatabaseExists(Database, ConnectionString))
                {
                    UIManager.ShowValidationMessage(MsgResources.DatabaseAlreadyExists);
                    return false;
                }
                
                //create the database file
                SQLiteConnection.CreateFile(this.DatabasePathExpanded);
                // The password is applied before any table is created, so every later write goes
                // to a protected file.
                if (RequiresPassword)
                {
                    SQLiteHelper.SetPassword(ConnectionString);
                }

                // Connections must exist before Upgrade, because upgrade steps ALTER it and create
                // triggers on it.
                SQLiteHelper.ExecuteNonQuery(ConnectionString, DBScriptInit, false);

                //Initialize database (Upgrade from 0)
                Upgrade(true);

                return true;
            }
            catch (UserCancelConnectionException)
            {
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);

                UIManager.ShowValidationMessage(MsgResources.UnableToCreateDatabaseCrLfCrLf + ex.Message);

                return false;
            }
        }
    }
}
