/*
 * Exports one RDP entry to an .rdm file in the temp folder and reads it back, first with
 * credentials included and then without. The file name comes from a new GUID for each test
 * instance, so parallel runs do not share a file, and Dispose removes it.
 */
using System;
using System.IO;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace RemoteDesktopManager.Tests.Business
{
    public class ExportTests : IDisposable
    {
        private readonly string fileName = Path.Combine(Path.GetTempPath(), "rdm-export-" + Guid.NewGuid().ToString("N") + ".rdm");

        public void Dispose()
        {
            // File.Delete does nothing when the file does not exist, so Dispose also works when
            // the export failed before writing.
            File.Delete(this.fileName);
        }

        [Fact]
        public void ExportedFileReadsBackWithOrWithoutCredentials()
        {
            var entry = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
            entry.Name = "Web server";
            entry.Url = "web01.example.test";
            entry.RDP.Password = "s3cret";

            // With the first flag true the password is written to the file, so the read entry
            // decrypts to the same text and keeps the same ID.
            ImportExportManager.ExportToRDMFile(this.fileName, new[] { entry }, true, false, false);
            var read = Assert.Single(ImportExportManager.ReadConnectionsFromRDMFile(this.fileName));
            Assert.Equal(entry.ID, read.ID);
            Assert.Equal("Web server", read.Name);
            Assert.Equal("web01.example.test", read.Url);
            Assert.Equal("s3cret", read.RDP.Password);

            // The same export with the first flag false gives a read entry whose password is
            // empty.
            ImportExportManager.ExportToRDMFile(this.fileName, new[] { entry }, false, false, false);
            read = Assert.Single(ImportExportManager.ReadConnectionsFromRDMFile(this.fileName));
            Assert.Equal("Web server", read.Name);
            Assert.Equal(string.Empty, read.RDP.Password);
            // Leaving credentials out of the file must not clear the password on the entry that
            // was exported.
            Assert.Equal("s3cret", entry.RDP.Password);
        }
    }
}
