/*
 * Checks that DiffPlexHelper.GenerateDiffHtml puts both titles and both versions of a changed line
 * into the HTML. The changed line must be marked ModifiedLine and the unchanged line kept.
 */
using Daldevel.RemoteDesktopManager.Business;
using Xunit;

namespace RemoteDesktopManager.Tests.Jobs
{
    public class DiffTests
    {
        [Fact]
        public void BothVersionsOfTheChangedLineAreShownSideBySide()
        {
            string html = DiffPlexHelper.GenerateDiffHtml("Version 1", "host=web01\nport=3389", "Version 2", "host=web02\nport=3389");

            Assert.Contains("Version 1", html);
            Assert.Contains("Version 2", html);
            Assert.Contains("ModifiedLine", html);
            Assert.Contains("web01", html);
            Assert.Contains("web02", html);
            Assert.Contains("port=3389", html);
            // The old value must come before the new one in the page.
            Assert.True(html.IndexOf("web01") < html.IndexOf("web02"));
        }
    }
}
