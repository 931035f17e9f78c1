/*
 * Pins how VCardItem.ToItemString writes one property line: the name, then the parameters only
 * when there are any, then the value, folded onto continuation lines when it is long.
 */
using Daldevel.RemoteDesktopManager.Business.VCard;
using Xunit;

namespace RemoteDesktopManager.Tests.Business
{
    public class VCardItemTests
    {
        [Fact]
        public void ItemStringLeavesOutEmptyParametersAndFoldsLongValues()
        {
            Assert.Equal("TEL;TYPE=WORK:123", new VCardItem("TEL", "TYPE=WORK", "123").ToItemString());

            var value = new string('a', 100);
            // "NOTE:" plus 76 characters fills the first line. The other 24 follow a CRLF and a
            // tab.
            Assert.Equal("NOTE:" + new string('a', 76) + "\r\n\t" + new string('a', 24), new VCardItem("NOTE", string.Empty, value).ToItemString());
        }

        [Fact]
        public void FoldingBreaksAtTheLastSpace()
        {
            var value = new string('a', 70) + " " + new string('b', 20);
            // The break falls before the space after the 70 a's. That space stays at the start of
            // the continuation, after the tab.
            Assert.Equal("NOTE:" + new string('a', 70) + "\r\n\t " + new string('b', 20), new VCardItem("NOTE", string.Empty, value).ToItemString());
        }
    }
}
