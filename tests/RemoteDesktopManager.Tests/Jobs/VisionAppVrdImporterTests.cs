/*
 * Writes a small session file with a nested folder and checks that VisionAppVrdImporter.Import
 * returns one RDP entry per Connection element. Each entry's Group is built from the path of
 * folders around it.
 */
using System;
using System.IO;
using Daldevel.RemoteDesktopManager.Business.Importers;
using Xunit;

namespace RemoteDesktopManager.Tests.Jobs
{
    public class VisionAppVrdImporterTests : IDisposable
    {
        private readonly string fileName = Path.Combine(Path.GetTempPath(), "rdm-vrd-" + Guid.NewGuid().ToString("N") + ".vrb");

        public void Dispose()
        {
            File.Delete(this.fileName);
        }

        [Fact]
        public void SessionListGivesRdpEntriesUnderTheirFolderPath()
        {
            File.WriteAllText(this.fileName, "<?xml version=\"1.0\" encoding=\"utf-16\"?><vRDConfigurationFile>" +
                "<Folder Name=\"Lab\"><Folder Name=\"Web\"><Connection Name=\"Front\" ServerName=\"web01\">" +
                "<Port>3390</Port><Console>true</Console><Description>main</Description></Connection></Folder>" +
                "<Connection Name=\"Db\" ServerName=\"db01\"><Port>3389</Port></Connection></Folder>" +
                "</vRDConfigurationFile>");

            var entries = VisionAppVrdImporter.Import(this.fileName);

            Assert.Equal(2, entries.Length);
            // Entries are looked up by name, so the checks do not depend on the order in which the
            // importer walks the folders.
            var db = Array.Find(entries, e => e.Name == "Db");
            var front = Array.Find(entries, e => e.Name == "Front");
            Assert.Equal("Lab", db.Group);
            Assert.Equal("db01", db.Url);
            // Nested folder names are joined with a backslash.
            Assert.Equal(@"Lab\Web", front.Group);
            // Port 3390 is appended to the host, while Db's port 3389 is left out of its Url.
            Assert.Equal("web01:3390", front.Url);
            Assert.True(front.Console);
            Assert.Equal("main", front.Description);
        }
    }
}
