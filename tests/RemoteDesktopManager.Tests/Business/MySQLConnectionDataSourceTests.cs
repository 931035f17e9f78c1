/*
 * Integration tests against a live MySQL or MariaDB server. They create a schema, run the init
 * script and the upgrades, save an entry, update it and delete it, then read everything back
 * through a second data source. Because xUnit builds a new instance for each test, each test gets
 * its own database name, which Dispose drops. Tests are skipped through MySQLFact when no host is
 * configured.
 */
using System;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace RemoteDesktopManager.Tests.Business
{
    /// <summary>
    /// Runs against the MySQL or MariaDB server named by RDM_TEST_MYSQL_HOST, RDM_TEST_MYSQL_USER
    /// and RDM_TEST_MYSQL_PASSWORD; each test works in a database of its own that is dropped after.
    /// </summary>
    public class MySQLConnectionDataSourceTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so the name holds only letters,
        /// digits and underscores and can be quoted with backticks as it is.
        /// </summary>
        private readonly string database = "rdm_test_" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            var server = this.CreateDataSource();
            // The database is cleared here so the connection string is built for the server alone,
            // as in CreateDatabase.
            server.Database = null;
            // With no host set nothing was created, so nothing is dropped; the schema check also
            // covers a test that failed before CreateSchema ran.
            if (!string.IsNullOrEmpty(server.Host) && MySQLHelper.SchemaExists(this.database, server.MySqlConnectionString))
            {
                MySQLHelper.ExecuteNonQuery("DROP DATABASE `" + this.database + "`", server.MySqlConnectionString);
            }
        }

        [MySQLFact]
        public void CreatesTheSchemaSavesAnEntryAndReadsItBack()
        {
            var dataSource = this.CreateDatabase();
            Assert.True(dataSource.Initialize());
            // Upgrade(true) builds the tables the init script leaves out; afterwards the schema
            // counts as current.
            Assert.True(dataSource.Upgrade(true));
            Assert.False(dataSource.IsUpgradeRequired);

            var entry = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
            entry.Name = "Database server";
            entry.Url = "db01.example.test";
            Assert.False(dataSource.SaveConnection(entry)); // false: inserted, not updated

            // A second data source over the same database shows that the row reached the server
            // and is not only held by the first instance.
            var reopened = this.CreateDataSource();
            Assert.True(reopened.Initialize());
            Assert.False(reopened.IsUpgradeRequired);
            var single = Assert.Single(reopened.GetConnections());
            Assert.Equal(entry.ID, single.ID);
            Assert.Equal("Database server", single.Name);
            Assert.Equal("db01.example.test", single.Url);
        }

        [MySQLFact]
        public void SavingAgainUpdatesTheRowAndDeleteRemovesIt()
        {
            var dataSource = this.CreateDatabase();
            Assert.True(dataSource.Upgrade(true));
            var entry = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
            entry.Name = "Database server";
            dataSource.SaveConnection(entry);

            entry.Name = "Renamed";
            // True this time because a row with this ID already exists and is updated.
            Assert.True(dataSource.SaveConnection(entry));
            Assert.Equal("Renamed", Assert.Single(dataSource.GetConnections()).Name);

            Assert.True(dataSource.DeleteConnection(entry));
            Assert.Empty(this.CreateDataSource().GetConnections()); // a fresh full read; this one now reads changes only
        }

        /// <summary>
        /// Reads the three environment variables on every call; every instance points at this
        /// test's database.
        /// </summary>
        private MySQLConnectionDataSource CreateDataSource()
        {
            return new MySQLConnectionDataSource
            {
                Host = Environment.GetEnvironmentVariable("RDM_TEST_MYSQL_HOST"),
                User = Environment.GetEnvironmentVariable("RDM_TEST_MYSQL_USER"),
                Password = Environment.GetEnvironmentVariable("RDM_TEST_MYSQL_PASSWORD"),
                Database = this.database
            };
        }

        /// <summary>
        /// Creates the schema on the server and its first table from DBScriptInit, as for the other
        /// database sources; the upgrade actions build the rest.
        /// </summary>
        private MySQLConnectionDataSource CreateDatabase()
        {
            var server = this.CreateDataSource();
            server.Database = null;
            // TestConnection reports success with an empty string, so any other text is the error
            // and fails the test here.
            Assert.Equal(string.Empty, MySQLConnectionDataSource.TestConnection(server.MySqlConnectionString));
            MySQLHelper.CreateSchema(this.database, server.MySqlConnectionString);
            Assert.True(MySQLHelper.SchemaExists(this.database, server.MySqlConnectionString));

            var dataSource = this.CreateDataSource();
            // The init script is run directly rather than through Initialize; IsUpgradeRequired
            // must then be true, and the caller is expected to call Upgrade next.
            MySQLHelper.ExecuteNonQuery(dataSource.DBScriptInit, dataSource.MySqlConnectionString);
            Assert.True(dataSource.IsUpgradeRequired);
            return dataSource;
        }
    }

    /// <summary>
    /// A fact that is skipped when no test server is named in RDM_TEST_MYSQL_HOST.
    /// </summary>
    internal sealed class MySQLFactAttribute : FactAttribute
    {
        public MySQLFactAttribute()
        {
            // Skip is set in the constructor, so xUnit reports the test as skipped instead of
            // running it when the host variable is missing or empty.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("RDM_TEST_MYSQL_HOST")))
            {
                this.Skip = "RDM_TEST_MYSQL_HOST is not set";
            }
        }
    }
}
