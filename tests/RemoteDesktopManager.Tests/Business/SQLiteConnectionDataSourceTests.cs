/*
 * Tests the SQLite data source on database files in a temp folder that each test instance creates
 * and Dispose deletes. It checks that Initialize creates a missing file, that saving inserts and
 * then updates, that delete removes the row, and that a reopened source reads the same entry. It
 * also checks that a file that is not a database is treated as a password-protected one.
 */
using System;
using System.IO;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace RemoteDesktopManager.Tests.Business
{
    public class SQLiteConnectionDataSourceTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rdm-sqlite-" + Guid.NewGuid().ToString("N"));

        public SQLiteConnectionDataSourceTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void CreatesTheDatabaseSavesAnEntryAndReadsItBack()
        {
            var fileName = Path.Combine(this.folder, "Connections.db");
            var dataSource = new SQLiteConnectionDataSource { Database = fileName };
            // Initialize creates the database file when it does not exist yet.
            Assert.True(dataSource.Initialize());
            Assert.True(File.Exists(fileName));

            var entry = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
            entry.Name = "Database server";
            entry.Url = "db01.example.test";
            Assert.False(dataSource.SaveConnection(entry)); // false: inserted, not updated

            // A fresh instance over the same file shows the row was written to disk.
            var reopened = new SQLiteConnectionDataSource { Database = fileName };
            Assert.True(reopened.Initialize());
            var single = Assert.Single(reopened.GetConnections());
            Assert.Equal(entry.ID, single.ID);
            Assert.Equal("Database server", single.Name);
            Assert.Equal("db01.example.test", single.Url);
        }

        [Fact]
        public void SavingAgainUpdatesTheRowAndDeleteRemovesIt()
        {
            var dataSource = new SQLiteConnectionDataSource { Database = Path.Combine(this.folder, "Connections.db") };
            Assert.True(dataSource.Initialize());
            var entry = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
            entry.Name = "Database server";
            dataSource.SaveConnection(entry);

            entry.Name = "Renamed";
            // True because the row with this ID already exists and is updated rather than
            // inserted.
            Assert.True(dataSource.SaveConnection(entry));
            Assert.Equal("Renamed", Assert.Single(dataSource.GetConnections()).Name);

            Assert.True(dataSource.DeleteConnection(entry));
            // The same instance sees the deletion right away.
            Assert.Empty(dataSource.GetConnections());
        }

        [Fact]
        public void AFileThatIsNoDatabaseIsTakenForAPasswordProtectedOne()
        {
            var fileName = Path.Combine(this.folder, "NotADatabase.db");
            // 4096 bytes of 'x' lack the SQLite file header, so the file cannot be opened as a
            // plain database.
            File.WriteAllText(fileName, new string('x', 4096));
            var dataSource = new SQLiteConnectionDataSource { Database = fileName };

            // Initialize still reports success; the source is marked as needing a password and as
            // asking for it every time, instead of failing.
            Assert.True(dataSource.Initialize());
            Assert.True(dataSource.RequiresPassword);
            Assert.True(dataSource.AlwaysAskForPassword);
        }
    }
}
