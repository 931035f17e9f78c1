/*
 * Checks HtmlExportManager.Export on a single entry. Titles, names and descriptions must be
 * HTML-encoded inside a complete page. With a password, the secret must stay out of the page while
 * a decryptText script and buttons that call it are added.
 */
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace RemoteDesktopManager.Tests.Jobs
{
    public class HtmlExportTests
    {
        [Fact]
        public void EntriesAreExportedAsAnEncodedHtmlPage()
        {
            var entry = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
            entry.Name = "Web <front>";
            entry.Url = "web01.example.test";
            entry.Description = "Main & only";

            // The third argument is null here. In the next test it is a password that keeps
            // secrets out of the page.
            var html = HtmlExportManager.Export(new[] { entry }, "Lab & Prod", null);

            Assert.StartsWith("<!DOCTYPE html", html);
            Assert.Contains("<title>Lab &amp; Prod</title>", html);
            Assert.Contains("Web &lt;front&gt;", html);
            Assert.Contains("Main &amp; only", html);
            Assert.Contains("web01.example.test", html);
            // The raw angle-bracket text must not survive anywhere in the page, not only in the
            // name.
            Assert.DoesNotContain("<front>", html);
            Assert.True(html.IndexOf("<body>") < html.IndexOf("Web &lt;front&gt;"));
            // The page ends with Environment.NewLine after the closing html tag.
            Assert.EndsWith("</html>" + System.Environment.NewLine, html);
        }

        [Fact]
        public void APasswordKeepsTheSecretsOutOfThePageAndShipsTheirDecryption()
        {
            var entry = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
            entry.Name = "web01";
            entry.Url = "web01.example.test";
            entry.HostPassword = "S3cret-pass";

            var html = HtmlExportManager.Export(new[] { entry }, "Lab", "k3y");

            Assert.DoesNotContain("S3cret-pass", html);

            Assert.Contains("function decryptText(id)", html);
            // No raw %PleaseEnterThePassword% token may remain in the emitted script.
            Assert.DoesNotContain("%PleaseEnterThePassword%", html);
            Assert.Contains("onclick=\"javascript:decryptText(", html);
        }
    }
}
