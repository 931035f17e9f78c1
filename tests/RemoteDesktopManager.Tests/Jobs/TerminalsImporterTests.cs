/*
 * Feeds TerminalsImporter.Import a config file with three favorites and checks how each one maps
 * to an entry. The RDP favorite becomes an RDPConfigured entry and the SSH one a Putty entry. The
 * favorite with an unknown protocol is skipped, leaving two entries in file order.
 */
using System;
using System.IO;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business.Importers;
using Xunit;

namespace RemoteDesktopManager.Tests.Jobs
{
    public class TerminalsImporterTests : IDisposable
    {
        private readonly string fileName = Path.Combine(Path.GetTempPath(), "rdm-terminals-" + Guid.NewGuid().ToString("N") + ".config");

        public void Dispose()
        {
            File.Delete(this.fileName);
        }

        [Fact]
        public void TerminalsConfigFavoritesBecomeEntriesOfTheirProtocol()
        {
            File.WriteAllText(this.fileName, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><settings><favorites>" +
                "<add name=\"Web\" serverName=\"web01\" port=\"3390\" protocol=\"RDP\" userName=\"admin\" domainName=\"LAB\" tags=\"Lab,Prod\" notes=\"front\" />" +
                "<add name=\"\" serverName=\"gw01\" port=\"22\" protocol=\"SSH\" userName=\"root\" />" +
                "<add name=\"Odd\" serverName=\"x01\" protocol=\"Unknown\" />" +
                "</favorites></settings></configuration>");

            var entries = TerminalsImporter.Import(this.fileName);

            Assert.Equal(2, entries.Length);
            Assert.Equal(ConnectionType.RDPConfigured, entries[0].ConnectionType);
            Assert.Equal("Web", entries[0].Name);
            // For RDP the port is joined to the host in Url as "web01:3390". For the Putty entry,
            // Host stays bare and the port goes into Putty.Port.
            Assert.Equal("web01:3390", entries[0].Url);
            Assert.Equal("admin", entries[0].UserName);
            // Of the comma-separated tags "Lab,Prod", only the first becomes the Group.
            Assert.Equal("Lab", entries[0].Group);
            Assert.Equal("front", entries[0].Description);
            Assert.Equal(ConnectionType.Putty, entries[1].ConnectionType);
            // The SSH favorite has an empty name, so its server name is expected as the entry
            // name.
            Assert.Equal("gw01", entries[1].Name);
            Assert.Equal(PuttyProtocolType.SSH, entries[1].Putty.ProtocolType);
            Assert.Equal("gw01", entries[1].Putty.Host);
            Assert.Equal(22, entries[1].Putty.Port);
        }
    }
}
