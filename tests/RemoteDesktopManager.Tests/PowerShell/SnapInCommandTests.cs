/*
 * Runs a cmdlet of RDMPSSnapIn through SnapInHost with no registration key. It expects a warning
 * that mentions Enterprise and no output. A second test checks that entries still serialize and
 * load through SerializationManager once the snap-in has been created.
 */
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.PS;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace RemoteDesktopManager.Tests.PowerShell
{
    public class SnapInCommandTests
    {
        [Fact]
        public void WithNoKeyACmdletOfTheSnapInWarnsAndWritesNothing()
        {
            var host = new SnapInHost(new RDMPSSnapIn());

            DefaultCommandRuntime runtime = host.Invoke("Get-RDMDataSource");

            Assert.Empty(runtime.Output);
            Assert.Contains(runtime.Warnings, w => w.Contains("Enterprise"));
        }

        [Fact]
        public void EntriesStillSerializeOnceTheSnapInHasStartedTheProgram()
        {
            // The instance is only created and not used, because the check concerns the program
            // state its construction sets up.
            new RDMPSSnapIn();
            var connection = new Connection { Name = "srv1" };

            string xml = SerializationManager.SaveObjectToString(connection);

            Assert.Equal("srv1", ((Connection)SerializationManager.LoadObjectFromString(xml, typeof(Connection))).Name);
        }
    }
}
