/*
 * Reads remote-control entries from a DameWare MRC database and turns each row into a
 * Dameware-type Connection. The database is either a dBASE file read through the Jet OLE DB
 * provider or a SQLite file. DbfFolder and DbFilename look in the local application-data folder
 * before the roaming one, and a caller passes the folder to ImportDBF or the file to ImportSqlite.
 * Both import methods run the same SELECT, hand every row to CreateConnection and stamp the
 * caller's group on each result. A failure while reading is logged, reported to the user with the
 * path, and yields an empty array instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class DameWareMRCImporter
    {
        /// <summary>
        /// The connection string
        /// </summary>
        public const string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dBASE IV;";

        /// <summary>
        /// Both the dBASE and the SQLite paths use this query, so each store must expose an MRC
        /// table with MACHINE, ALIAS and OBJTYPE columns; rows whose OBJTYPE is 10 are left out.
        /// </summary>
        private const string SelectImport = "Select MACHINE, ALIAS from MRC Where OBJTYPE <> 10";

        /// <summary>
        /// Gets the folder path of MRC DBF and Sqlite.
        /// </summary>
        public static string DbfFolder()
        {
            // Either database file in the local folder selects that folder, checked in the same
            // order as DbFilename, so the two methods agree whenever a local file exists.
            if (File.Exists(String.Format(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DameWare Development\\MRC.dbf"))))
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DameWare Development");
            if (File.Exists(String.Format(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DameWare Development\\MRCCv2.db"))))
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DameWare Development");

            // The roaming folder is returned as the fallback without checking that any database
            // file exists there.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DameWare Development");
        }

        /// <summary>
        /// Gets the MRC DBF/Sqlite filename.
        /// </summary>
        public static string DbFilename()
        {
            // Candidates are tried in a fixed order: local MRC.dbf, local MRCCv2.db, roaming
            // MRC.dbf, roaming MRCCv2.db. The first existing file wins, so a dBASE file is
            // preferred over a SQLite file in the same folder.
            if (File.Exists(String.Format(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DameWare Development\\MRC.dbf"))))
                return String.Format(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DameWare Development\\MRC.dbf"));
            if (File.Exists(String.Format(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DameWare Development\\MRCCv2.db"))))
                return String.Format(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DameWare Development\\MRCCv2.db"));

            if (File.Exists(String.Format(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DameWare Development\\MRC.dbf"))))
                return String.Format(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DameWare Development\\MRC.dbf"));
            if (File.Exists(String.Format(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DameWare Development\\MRCCv2.db"))))
                return String.Format(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DameWare Development\\MRCCv2.db"));

            // An empty string means none of the four candidate files exists.
            return string.Empty;
        }

        /// <summary>
        /// Imports the DBF file at specified location.
        /// </summary>
        /// <param name="dbfFolder">The DBF folder.</param>
        /// <param name="groupName">Name of the group.</param>
        public static Connection[] ImportDBF(string dbfFolder, string groupName)
        {
            try
            {
                // For the Jet dBASE provider the Data Source is a folder, and the MRC table named
                // in the query is looked up as a file inside that folder.
                string connString = String.Format(ConnectionString, dbfFolder);
                DataSet dataSet = OleDbClientUtils.GetDataSet(SelectImport, connString);

                var connections = new List<Connection>();

                // Only the first table of the DataSet is read, which holds the single result set
                // of the SELECT.
                foreach (DataRow dataRow in dataSet.Tables[0].Rows)
                {
                    var conn = CreateConnection(dataRow);
                    if (conn != null)
                    {
                        // Every imported entry gets the same caller-supplied group, because the
                        // query reads no grouping from the MRC data.
                        conn.Group = groupName;
                        connections.Add(conn);
                    }
                }

                return connections.ToArray();
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user, then swallowed. The caller receives an
                // empty array, the same result as a database with no matching rows.
                LogManager.LogSilentError(ex, true);
                UIManager.ShowErrorMessage(string.Format(MsgResources.DameWareMRCImporterImportUnableToReadTheDameWareMRCMiniRemoteControlDatabaseX, dbfFolder));

                return new Connection[0];
            }
        }



        /// <summary>
        /// Imports the Sqlite file at specified location.
        /// </summary>
        /// <param name="dbFilename">The Sqlite filename.</param>
        /// <param name="groupName">Name of the group.</param>
        public static Connection[] ImportSqlite(string dbFilename, string groupName)
        {
            try
            {
                // Same query and row handling as ImportDBF, but against a single SQLite file
                // instead of a dBASE folder.
                string connString = SQLiteHelper.GetConnectionString(dbFilename);
                var dataTable = SQLiteHelper.GetDataTable(connString, SelectImport);

                var connections = new List<Connection>();

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    var conn = CreateConnection(dataRow);
                    if (conn != null)
                    {
                        conn.Group = groupName;
                        connections.Add(conn);
                    }
                }

                return connections.ToArray();
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                UIManager.ShowErrorMessage(string.Format(MsgResources.DameWareMRCImporterImportUnableToReadTheDameWareMRCMiniRemoteControlDatabaseX, dbFilename));

                return new Connection[0];
            }
        }
        
        /// <summary>
        /// Creates the connection.
        /// </summary>
        /// <param name="dameWaredataRow">The dame wareData row.</param>
        private static Connection CreateConnection(DataRow dameWaredataRow)
        {
            // A new Dameware-type connection is created for each row, and only the fields set
            // below are filled from the import.
            var conn = ConnectionManager.CreateConnectionInstance(ConnectionType.Dameware);

            var computerName = DataSetUtils.ReadValueAsString(dameWaredataRow, "MACHINE");
            var alias = DataSetUtils.ReadValueAsString(dameWaredataRow, "ALIAS");

            // The alias is preferred as the display name. For example, MACHINE "srv01" with an
            // empty ALIAS gives Name "srv01", while ALIAS "Mail" gives Name "Mail" with Host still
            // "srv01".
            if (!string.IsNullOrEmpty(alias))
            {
                conn.Name = alias;
            }
            else
            {
                conn.Name = computerName;
            }
            // The two Dameware flags are fixed for every imported entry, and Host always takes the
            // machine name regardless of the alias.
            conn.Dameware.AutoCloseOnDisconnect = true;
            conn.Dameware.ByPassMRCHostEntry = false;
            conn.Dameware.Host = computerName;

            // DateTime.Today has no time of day, so both stamps fall at midnight of the import
            // date.
            conn.CreationDateTime = DateTime.Today;
            conn.UpdateDateTime = DateTime.Today;

            return conn;
        }

    }
}
