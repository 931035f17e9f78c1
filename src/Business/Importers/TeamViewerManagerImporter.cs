/*
 * Builds TeamViewer-type connections from a TeamViewer Manager database, read either from a local
 * SQLite file or from a SQL Server database. Both import paths run the same query, which walks
 * each partner's group chain up to ten levels. Each rebuilds that chain into a path with AddGrp,
 * places it under the caller's group and hands the row to CreateConnection. Rows whose address is
 * already in the caller's ID list are skipped, and errors are logged and produce an empty array.
 * DefaultDatabasePath locates the SQLite file to pass in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class TeamViewerManagerImporter
    {
        /// <summary>
        /// pg0 is the partner's own group and each next alias is the parent of the one before, up
        /// to pg9. The outer joins keep partners with shallower or no groups, leaving the missing
        /// levels null, and ancestors above the tenth level are not read.
        /// </summary>
        private const string QueryGetSessions = "SELECT pg9.Name grp9, pg8.Name grp8, pg7.Name grp7, pg6.Name grp6, pg5.Name grp5, pg4.Name grp4, pg3.Name grp3, pg2.Name grp2, pg1.Name grp1, pg0.Name grp0, p.Name, tv.Address, tv.M_ID as ConnectionMode FROM TeamViewer tv INNER JOIN Partner p ON (p.ID=tv.Partner_ID) LEFT OUTER JOIN PartnerGroup pg0 ON (pg0.ID = p.PartnerGroup_ID) LEFT OUTER JOIN PartnerGroup pg1 ON (pg1.ID = pg0.ParentGroup_ID) LEFT OUTER JOIN PartnerGroup pg2 ON (pg2.ID = pg1.ParentGroup_ID) LEFT OUTER JOIN PartnerGroup pg3 ON (pg3.ID = pg2.ParentGroup_ID) LEFT OUTER JOIN PartnerGroup pg4 ON (pg4.ID = pg3.ParentGroup_ID) LEFT OUTER JOIN PartnerGroup pg5 ON (pg5.ID = pg4.ParentGroup_ID) LEFT OUTER JOIN PartnerGroup pg6 ON (pg6.ID = pg5.ParentGroup_ID) LEFT OUTER JOIN PartnerGroup pg7 ON (pg7.ID = pg6.ParentGroup_ID) LEFT OUTER JOIN PartnerGroup pg8 ON (pg8.ID = pg7.ParentGroup_ID) LEFT OUTER JOIN PartnerGroup pg9 ON (pg9.ID = pg8.ParentGroup_ID) ";
        /// <summary>
        /// This relative path is probed by DefaultDatabasePath under three application-data roots.
        /// </summary>
        private const string TeamViewerDatabaseName = @"TeamViewer Manager\tvmanager.db";

        /// <summary>
        /// Gets the default database path.
        /// </summary>
        /// <value>
        /// The default database path.
        /// </value>
        public static string DefaultDatabasePath
        {
            get
            {
                // Lookup order is local, then machine-wide common, then roaming application data.
                // The first existing file wins, and an empty string means none was found.
                var appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string teamViewerDatabase = FileUtils.Combine(appData, TeamViewerDatabaseName);
                if (File.Exists(teamViewerDatabase))
                    return teamViewerDatabase;

                appData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                teamViewerDatabase = FileUtils.Combine(appData, TeamViewerDatabaseName);
                if (File.Exists(teamViewerDatabase))
                    return teamViewerDatabase;

                appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                teamViewerDatabase = FileUtils.Combine(appData, TeamViewerDatabaseName);
                if (File.Exists(teamViewerDatabase))
                    return teamViewerDatabase;

                return string.Empty;
            }
        }

        /// <summary>
        /// Imports the specified database filename.
        /// </summary>
        /// <param name="teamViewerIDs">The team viewer i ds.</param>
        /// <param name="group">The group.</param>
        /// <param name="databaseFilename">The database filename.</param>
        public static Connection[] Import(List<string> teamViewerIDs, string group, string databaseFilename)
        {
            // A missing or empty filename gives an empty array without logging or showing any
            // message.
            if (String.IsNullOrEmpty(databaseFilename) || !File.Exists(databaseFilename))
                return new Connection[0];

            var importedConnections = new List<Connection>();


            try
            {
                string connString = SQLiteHelper.GetConnectionString(databaseFilename);

                if (String.IsNullOrEmpty(connString))
                    return new Connection[0];

                var dataTable = SQLiteHelper.GetDataTable(connString, QueryGetSessions);

                string baseGroup = group;
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // Addresses already in teamViewerIDs are skipped. The list is only read here,
                    // so an address repeated within the database is imported each time.
                    if (!teamViewerIDs.Contains(dataRow["Address"].ToString()))
                    {
                        // DBNull from the outer joins becomes an empty string through ToString,
                        // and AddGrp skips it. Each level is prepended, so grp0 "Servers" then
                        // grp1 "Clients" gives "Clients\Servers", outermost first.
                        string fullGrp = String.Empty;
                        fullGrp = AddGrp(fullGrp, dataRow["grp0"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp1"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp2"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp3"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp4"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp5"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp6"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp7"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp8"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp9"].ToString());

                        // group is reset for each row because it is reassigned below; without
                        // this, each row's path would nest under the previous row's.
                        group = baseGroup;
                        if (!string.IsNullOrEmpty(fullGrp))
                            group = FileUtils.Combine(group, fullGrp);

                        // Rows with an empty name or address come back null and are dropped.
                        Connection connection = CreateConnection(group, dataRow["Name"].ToString(), dataRow["Address"].ToString(), dataRow["ConnectionMode"].ToString());

                        if (connection != null)
                            importedConnections.Add(connection);
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures here show no message to the user. Any exception discards the rows
                // already built and returns an empty array.
                LogManager.LogSilentError(exception, true);
                return new Connection[0];
            }


            return importedConnections.ToArray();
        }

        /// <summary>
        /// Imports from SQL server.
        /// </summary>
        /// <param name="teamViewerIDs">The team viewer i ds.</param>
        /// <param name="group">The group.</param>
        /// <param name="sqlConnectionString">The SQL connection string.</param>
        public static Connection[] ImportFromSQLServer(List<string> teamViewerIDs, string group, string sqlConnectionString)
        {
            if (String.IsNullOrEmpty(sqlConnectionString))
                return new Connection[0];

            var importedConnections = new List<Connection>();

            try
            {
                // The builder parses the string and supplies the catalog name for the existence
                // check; a malformed string throws and ends in the catch below.
                var sqlConnBuilder = new SqlConnectionStringBuilder(sqlConnectionString);
                string db = sqlConnBuilder.InitialCatalog;

                // A missing database is reported to the user, and an empty array is returned
                // before the query runs.
                if (!SqlClientUtils.DatabaseExists(db, sqlConnectionString))
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToConnectOrTheDatabaseDoesNotExist);
                    return new Connection[0];
                }

                // Same query and row handling as Import, reading the first table of the result.
                DataSet dataSet = SqlClientUtils.GetDataSet(QueryGetSessions, sqlConnectionString);

                string baseGroup = group;
                foreach (DataRow dataRow in dataSet.Tables[0].Rows)
                {
                    if (!teamViewerIDs.Contains(dataRow["Address"].ToString()))
                    {
                        string fullGrp = String.Empty;
                        fullGrp = AddGrp(fullGrp, dataRow["grp0"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp1"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp2"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp3"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp4"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp5"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp6"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp7"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp8"].ToString());
                        fullGrp = AddGrp(fullGrp, dataRow["grp9"].ToString());

                        group = baseGroup;
                        if (!string.IsNullOrEmpty(fullGrp))
                            group = Path.Combine(group, fullGrp);

                        Connection connection = CreateConnection(group, dataRow["Name"].ToString(), dataRow["Address"].ToString(), dataRow["ConnectionMode"].ToString());

                        if (connection != null)
                            importedConnections.Add(connection);
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.LogSilentError(exception, true);
                return new Connection[0];
            }


            return importedConnections.ToArray();
        }

        /// <summary>
        /// Adds the GRP.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="groupToAdd">The group to add.</param>
        private static string AddGrp(string group, string groupToAdd)
        {
            // Path.Combine(groupToAdd, group) puts the new level in front, and with group empty
            // the result is just groupToAdd.
            if (!string.IsNullOrEmpty(groupToAdd))
                return Path.Combine(groupToAdd, group);

            return group;
        }

        /// <summary>
        /// Creates the connection.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="name">The name.</param>
        /// <param name="address">The address.</param>
        /// <param name="connectionMode">The connection mode.</param>
        private static Connection CreateConnection(string group, string name, string address, string connectionMode)
        {
            // Both name and address are required, and a null return tells callers to skip the row.
            if (String.IsNullOrEmpty(name) || String.IsNullOrEmpty(address))
                return null;

            var conn = ConnectionManager.CreateConnectionInstance(ConnectionType.TeamViewer);
            conn.Group = group;
            conn.Name = name;
            conn.TeamViewer.ID = address;
            // No password is imported; the connection is set to ask for one instead.
            conn.TeamViewer.PromptForPassword = true;
            conn.TeamViewer.Password = String.Empty;

            // The ConnectionMode column arrives as text. Values 1, 2, 3 and 5 select a specific
            // type, and anything else, including an empty value, falls back to Choose.
            switch (connectionMode)
            {
                case "1":
                    conn.TeamViewer.ConnectionType = TeamViewerConnectionType.RemoteControl;
                    break;
                case "2":
                    conn.TeamViewer.ConnectionType = TeamViewerConnectionType.FileTranfer;
                    break;
                case "3":
                    conn.TeamViewer.ConnectionType = TeamViewerConnectionType.Presentation;
                    break;
                case "5":
                    conn.TeamViewer.ConnectionType = TeamViewerConnectionType.VPN;
                    break;
                default:
                    conn.TeamViewer.ConnectionType = TeamViewerConnectionType.Choose;
                    break;
            }

            return conn;
        }
    }
}
