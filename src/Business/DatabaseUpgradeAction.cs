/*
 * Runs one step of a database schema upgrade: an SQL statement tied to a version number, which is
 * run against a data source and then recorded as that version. Execute either records the version
 * alone, or opens a new connection for each attempt, puts the database name into the statement,
 * runs it and updates the version, retrying up to the data source's retry limit. With
 * AllowTransaction set, the script and the version update commit or roll back together.
 */
using System;
using System.Data;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DatabaseUpgradeAction
    {
        public DatabaseUpgradeAction(string sql, int versionNumber)
        {
            this.Statement = sql;
            this.VersionNumber = versionNumber;
        }

        public bool AllowTransaction { get; set; }
        public bool SkipExecute { get; set; }
        public string Statement { get; private set; }
        public string Token { get; set; }
        public int VersionNumber { get; private set; }

        public void Execute(DatabaseConnectionDataSource dataSource)
        {
            // A null data source makes Execute return without doing anything.
            if (dataSource == null)
            {
                return;
            }

            // Only the version number is stored here, in one attempt with no retry, and the
            // statement is never run.
            if (SkipExecute)
            {
                using (var connection = dataSource.CreateDbConnection())
                {
                    connection.Open();
                    dataSource.UpdateDatabaseVersion(this.VersionNumber, connection);
                }

                return;
            }

            string sql;
            // The counter goes up before each attempt, so MaxUpgradeRetry 2 gives three attempts:
            // failures on attempts 1 and 2 are logged and retried, and a failure on attempt 3 (i =
            // 3 > 2) is rethrown.
            for (int i = 0; i <= dataSource.MaxUpgradeRetry; )
            {
                i++;
                using (IDbConnection connection = dataSource.CreateDbConnection())
                {
                    connection.Open();
                    sql = (this.Statement).Replace("$DATABASENAME$", connection.Database);
                    if (this.AllowTransaction)
                    {
                        var transaction = connection.BeginTransaction();
                        try
                        {
                            // An empty statement skips the script but still records the version.
                            if (!string.IsNullOrEmpty(sql))
                                dataSource.ExecuteScript(sql, transaction);

                            dataSource.UpdateDatabaseVersion(this.VersionNumber, transaction);

                            transaction.Commit();
                            break;
                        }
                        catch (Exception e)
                        {
                            // The rollback comes before the retry check, so neither the script nor
                            // the version update from a failed attempt is kept.
                            DatabaseConnectionDataSource.Rollback(transaction);
                            if (i > dataSource.MaxUpgradeRetry)
                            {
                                throw;
                            }
                            else
                            {
                                LogManager.LogDebugError(e);
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(sql))
                                dataSource.ExecuteScript(sql, connection);

                            dataSource.UpdateDatabaseVersion(this.VersionNumber, connection);
                            break;
                        }
                        catch (Exception e)
                        {
                            // Without a transaction nothing is rolled back, so parts of the script
                            // that ran before the failure stay applied when the next attempt runs.
                            if (i > dataSource.MaxUpgradeRetry)
                            {
                                throw;
                            }
                            else
                            {
                                LogManager.LogDebug(sql, DebugLevel.Debug);
                                LogManager.LogDebugError(e);
                            }
                        }
                    }
                }
            }
        }
    }
}
