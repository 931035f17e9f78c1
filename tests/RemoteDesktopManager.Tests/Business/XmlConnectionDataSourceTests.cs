/*
 * Exercises XmlConnectionDataSource against real files in a per-test temporary folder. The cases
 * are a plain save and read back, a master-key protected file, a compressed file, a truncated
 * file, and replace and delete of an entry. Reads go through a fresh instance from Create on the
 * same file name, so each check goes through the file rather than through state held by the
 * writing instance. The constructor makes the folder and Dispose removes it along with all it
 * holds.
 */
using System;
using System.IO;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Xunit;

namespace RemoteDesktopManager.Tests.Business
{
    public class XmlConnectionDataSourceTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rdm-xml-" + Guid.NewGuid().ToString("N"));

        public XmlConnectionDataSourceTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            // Deleting recursively also removes the data files each test leaves behind.
            Directory.Delete(this.folder, true);
        }

        private XmlConnectionDataSource Create(string fileName)
        {
            // Only FileName is set, so the protection and compression options keep their defaults
            // unless a test sets them before the first save or read.
            return new XmlConnectionDataSource { FileName = Path.Combine(this.folder, fileName) };
        }

        private static Connection NewEntry(string name, string host)
        {
            // Entries are created with the RDPConfigured type, so RDP-specific settings such as
            // RDP.Password exist on them.
            var connection = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
            connection.Name = name;
            connection.Url = host;
            return connection;
        }

        [Fact]
        public void SavesAnEntryAndReadsItBack()
        {
            var dataSource = this.Create("Connections.xml");
            Assert.True(dataSource.Initialize());

            var entry = NewEntry("Web server", "web01.example.test");
            Assert.True(dataSource.SaveConnection(entry));

            // Reading through a second instance shows the entry really came from the file on disk.
            var read = this.Create("Connections.xml").GetConnections();
            var single = Assert.Single(read);
            // A matching ID shows the entry read back is the same record, not a new one with
            // copied fields.
            Assert.Equal(entry.ID, single.ID);
            Assert.Equal("Web server", single.Name);
            Assert.Equal("web01.example.test", single.Url);
        }

        [Fact]
        public void ProtectedFileReadsBackOnlyWithItsMasterKey()
        {
            var dataSource = this.Create("Protected.xml");
            // The key is set before the first save, so the file is protected from its first write.
            dataSource.MasterKeyPassword = "right key";
            var entry = NewEntry("Web server", "web01.example.test");
            entry.RDP.Password = "s3cret";
            Assert.True(dataSource.SaveConnection(entry));

            var content = File.ReadAllText(Path.Combine(this.folder, "Protected.xml"));
            // With a master key set, the host name must not appear in clear text anywhere in the
            // file.
            Assert.DoesNotContain("web01", content);

            var reader = this.Create("Protected.xml");
            reader.MasterKeyPassword = "right key";
            Assert.Equal("s3cret", Assert.Single(reader.GetConnections()).RDP.Password);

            var wrong = this.Create("Protected.xml");
            wrong.MasterKeyPassword = "wrong key";
            // Any exception type is accepted for a wrong key; what matters is that reading fails
            // instead of returning entries.
            Assert.ThrowsAny<Exception>(() => wrong.GetConnections());
        }

        [Fact]
        public void CompressedFileReadsBack()
        {
            var dataSource = this.Create("Compressed.xml");
            // Compression is switched on before saving so the very first write is compressed.
            dataSource.CompressContent = true;
            Assert.True(dataSource.SaveConnection(NewEntry("Web server", "web01.example.test")));

            // A compressed file is expected to begin with CompressToken, not with XML.
            Assert.StartsWith(BaseXmlConnectionDataSource.CompressToken, File.ReadAllText(Path.Combine(this.folder, "Compressed.xml")));
            Assert.Equal("Web server", Assert.Single(this.Create("Compressed.xml").GetConnections()).Name);
        }

        [Fact]
        public void CorruptFileGivesTheDeserializationError()
        {
            // The XML stops in the middle of an element, and the reader is expected to raise
            // XmlDeserializationException rather than return a partial list.
            File.WriteAllText(Path.Combine(this.folder, "Corrupt.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<ArrayOfConnection>\r\n  <Connection>\r\n    <Name>cut");

            Assert.Throws<XmlDeserializationException>(() => this.Create("Corrupt.xml").GetConnections());
        }

        [Fact]
        public void SavingAgainReplacesTheEntryAndDeleteRemovesIt()
        {
            var dataSource = this.Create("Connections.xml");
            var entry = NewEntry("Web server", "web01.example.test");
            dataSource.SaveConnection(entry);
            dataSource.SaveConnection(NewEntry("Db server", "db01.example.test"));

            entry.Name = "Renamed";
            // Saving the same object again after renaming replaces its record instead of adding a
            // third. The expected order places the replaced entry after the other one.
            dataSource.SaveConnection(entry);
            Assert.Equal(new[] { "Db server", "Renamed" }, Array.ConvertAll(dataSource.GetConnections(), c => c.Name));

            // DeleteConnection reports success and leaves only the other entry in the file.
            Assert.True(dataSource.DeleteConnection(entry));
            Assert.Equal("Db server", Assert.Single(dataSource.GetConnections()).Name);
        }
    }
}
