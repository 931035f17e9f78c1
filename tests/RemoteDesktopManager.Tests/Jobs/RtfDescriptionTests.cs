/*
 * Checks that RtfHelper.ToText turns an RTF description into plain text. Text inside formatting
 * groups such as bold is kept, the font table and control words disappear, and text in a \v hidden
 * group is dropped, so no backslash is left.
 */
using Daldevel.RemoteDesktopManager.Business;
using Xunit;

namespace RemoteDesktopManager.Tests.Jobs
{
    public class RtfDescriptionTests
    {
        [Fact]
        public void RtfDescriptionBecomesPlainTextWithoutHiddenText()
        {
            var rtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\pard Web {\b server} notes\par Second{\v  hidden} line\par}";

            var text = RtfHelper.ToText(rtf);

            Assert.Contains("Web server notes", text);
            Assert.Contains("Second line", text);
            Assert.DoesNotContain("hidden", text);
            Assert.DoesNotContain("\\", text);
        }
    }
}
