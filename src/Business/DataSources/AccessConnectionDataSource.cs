/*
 * Keeps connections in a Microsoft Access database file reached through the Jet OLE DB provider,
 * adding file path handling, password handling and version detection to the shared database data
 * source behaviour. The configured file name is resolved once into a cached full path, which the
 * connection string, Initialize and RestoreConnections read, and changing DBConnectionFileName
 * clears that cache. The password is persisted only in encrypted form through SafePassword. When
 * AlwaysAskForPassword is set, the password is asked for once per instance and held in
 * LastPassword. Version is read lazily from the database on first access.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    [Serializable()]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class AccessConnectionDataSource : DatabaseConnectionDataSource
    {
        private string dbConnectionFileName;
        /// <summary>
        /// Cached result of FileManager.GetFullPath for dbConnectionFileName; null means it has not
        /// been resolved yet.
        /// </summary>
        private string fullDBConnectionFileName;

        public override Boolean MigrateStandardEdition()
        {
            string sourceMdb = Path.GetFullPath(Environment.ExpandEnvironmentVariables(DBConnectionFileName));
            // The target keeps the source's file name but sits in the local application directory,
            // so a source of C:\Shared\Connections.mdb becomes
            // LocalApplicationDirectory\Connections.mdb.
            string targetMdb = Path.GetFullPath(Environment.ExpandEnvironmentVariables(FileUtils.Combine(FileManager.LocalApplicationDirectory, Path.GetFileName(sourceMdb))));

            if (!CanMigrateStandardFile(sourceMdb, targetMdb))
            {
                return false;
            }

            try
            {
                // File.Copy does not overwrite, so an existing target throws. That failure, like
                // any other copy failure, is logged and returns false with the file name
                // unchanged.
                File.Copy(sourceMdb, targetMdb);

                // Setting the name also clears the cached full path, so later reads resolve to the
                // copy.
                DBConnectionFileName = targetMdb;
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }
        }

        public override DataSourceCategory Category { get { return DataSourceCategory.Enterprise; } }
        public override string ConnectionString
        {
            get
            {
                string connectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};", FullDBConnectionFileName);

                string password = null;

                // A stored password is used only when the user is not asked each time.
                if (!String.IsNullOrEmpty(this.Password))
                {
                    if (!this.AlwaysAskForPassword)
                    {
                        password = this.Password;
                    }
                }

                // In ask mode the dialog shows only while LastPassword is empty, so one entry
                // serves every later connection string built by this instance. Cancelling throws
                // UserCancelConnectionException instead of returning a string without a password.
                if (this.AlwaysAskForPassword)
                {
                    if (String.IsNullOrEmpty(this.LastPassword))
                    {
                        using (FrmAccessPassword frm = new FrmAccessPassword())
                        {
                            if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                            {
                                this.LastPassword = frm.Password;
                            }
                            else
                            {
                                throw new UserCancelConnectionException();
                            }
                        }
                    }
                    password = this.LastPassword;
                }

                if (!string.IsNullOrEmpty(password))
                {
                    connectionString += string.Format(";Jet OLEDB:Database Password={0}", password);
                }

                return connectionString;
            }
        }
        public string DBConnectionFileName
        {
            get
            {
                return this.dbConnectionFileName;
            }
            set
            {
                this.dbConnectionFileName = value;
                // Clearing the cache makes FullDBConnectionFileName resolve the new name on its
                // next read.
                this.fullDBConnectionFileName = null;
            }
        }
        public override DataSourceType DataSourceType { get { return DataSourceType.Access; } }
        public override string Description
        {
            get
            {
                return "The Microsoft Access data source is the default datastore. It could be shared on a network drive and it also possible to use with the offline mode.";
            }
        }
        public string FullDBConnectionFileName
        {
            get
            {
                // The check is IsNullOrEmpty, so a name that resolves to an empty path is resolved
                // again on every read.
                if (string.IsNullOrEmpty(this.fullDBConnectionFileName))
                {
                    this.fullDBConnectionFileName = FileManager.GetFullPath(this.DBConnectionFileName);
                }
                return this.fullDBConnectionFileName;
            }
        }
        public override Image ImageLarge { get { return Resources.DataSourceAccessLarge; } }
        public override Image ImageSmall { get { return Resources.DataSourceAccessSmall; } }
        public override Boolean IsEnterpriseDataSource { get { return false; } }

        /// <summary>
        /// Not serialized; it holds the password typed in the dialog only for the life of this
        /// object.
        /// </summary>
        [XmlIgnore]
        public string LastPassword { get; private set; }

        /// <summary>
        /// Plain-text view over SafePassword, which is the serialized field. Empty maps to empty in
        /// both directions. Any other value goes through EncryptBasic and DecryptBasic with the
        /// same class key, so values round-trip.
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
                return SecurityManager.DecryptBasic(this.SafePassword, AccessConnectionDataSource.Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePassword = string.Empty;
                }
                else
                {
                    this.SafePassword = SecurityManager.EncryptBasic(value, AccessConnectionDataSource.Key());
                }
            }
        }
        public string SafePassword { get; set; }
        public override Boolean SupportOfflineMode { get { return true; } }
        public override Boolean SupportOnlineBackup { get { return true; } }
        public override string TypeName { get { return "Microsoft Access"; } }
        [XmlIgnore]
        public override int Version
        {
            get
            {
                // The value -1 means not loaded. FetchVersion returns -1 when no database
                // connection can be created, so the next read tries again. A failed query returns
                // 0, which is kept.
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

        public override void DisableDataSourcePassword()
        {
            base.DisableDataSourcePassword();

            // Forces a prompt on later connections and drops the stored encrypted password, so
            // none stays in the settings.
            this.AlwaysAskForPassword = true;
            this.SafePassword = string.Empty;
        }

        /// <summary>
        /// Copies from this instance into the argument, not the other way round. The password
        /// passes through the Password property and is encrypted again on the target. A non-Access
        /// argument receives only the base settings.
        /// </summary>
        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);

            AccessConnectionDataSource accessDataSource = dataSource as AccessConnectionDataSource;

            if (accessDataSource == null)
            {
                return;
            }
            accessDataSource.DBConnectionFileName = this.DBConnectionFileName;
            accessDataSource.Password = this.Password;
            accessDataSource.AlwaysAskForPassword = this.AlwaysAskForPassword;
        }

        public override FreBaseDataSource CreateFrame()
        {
            return new FreAccessDataSource();
        }

        public override bool Initialize()
        {
            base.Initialize();

            // Always returns true. A blank database is deployed from the embedded resource only
            // when the path is not empty, no file exists there and offline mode is not available
            // for this data source.
            if (File.Exists(this.FullDBConnectionFileName) || string.IsNullOrEmpty(this.FullDBConnectionFileName) ||
                OfflineManager.OfflineModeAvailable(this))
            {
                return true;
            }
            ManifestManager.DeployManifestFile(this.FullDBConnectionFileName, "Daldevel.RemoteDesktopManager.Resources.BlankConnections.mdb");
            return true;
        }

        public override Boolean? RestoreConnections(Connection[] connections)
        {
            // Before any rows are deleted, a copy of the database is kept beside it with the .rst
            // extension, overwriting an older copy.
            File.Copy(this.FullDBConnectionFileName, Path.ChangeExtension(this.FullDBConnectionFileName, ".rst"), true);

            using (IDbConnection dbConnection = this.CreateDbConnection())
            {
                if (dbConnection == null)
                {
                    return false;
                }

                dbConnection.Open();

                try
                {
                    // Removes every stored connection row. If this fails, the method returns false
                    // without saving any of the given connections, and the .rst copy stays in
                    // place.
                    this.ExecuteNonQuery("\r\n    DELETE FROM Connections ", dbConnection);
                }
                catch
                {
                    return false;
                }
            }

            // Each connection is written back through SaveConnection after the connection used for
            // the delete has been disposed.
            foreach (Connection connection in connections)
            {
                this.SaveConnection(connection);
            }

            return true;
        }
        public override void SetDefaultSettings()
        {
            base.SetDefaultSettings();

            // The default database is Connections.mdb in the default data source directory; going
            // through the setter clears the cached full path.
            this.DBConnectionFileName = Path.Combine(FileManager.DataSourceDefaultDirectory, "Connections.mdb");
        }
        protected override void RegisterUpgradeActions()
        {

        }
        /// <summary>
        /// The same fixed key is used by both Password accessors, so encryption and decryption
        /// match.
        /// </summary>
        private static string Key()
        {
            return "{ACCESS-DATASOURCE-KEY-PLACEHOLDER}";
        }
        private int FetchVersion()
        {
            using (IDbConnection dbConnection = this.CreateDbConnection())
            {
                if (dbConnection == null)
                {
                    return -1;
                }
                dbConnection.Open();
                try
                {
                    // Reads a single value from the DatabaseInfo table; any failure, such as a
                    // missing table, gives 0.
                    return this.ExecuteScalar("\r\n    SELECT DatabaseVersion FROM DatabaseInfo ", dbConnection);
                }
                catch
                {
                    return 0;
                }
            }
        }
        private int version = -1;
    }

}
