/*
 * Checks FormatManager's size, duration and days-left text under the invariant culture. The
 * culture is set for the test and restored in finally, so the decimal separator is fixed and later
 * tests keep the original culture.
 */
using System;
using System.Globalization;
using System.Threading;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace RemoteDesktopManager.Tests.Managers
{
    public class FormatManagerTests
    {
        [Fact]
        public void FormatsSizesDurationsAndDaysLeft()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("1023 B", FormatManager.FormatFileSize(1023));
                // 1536 bytes is 1.5 × 1024, so KB counts 1024 bytes. 2L << 30 is 2 × 2^30 and
                // shows as "2 GB" with no decimals.
                Assert.Equal("1.5 KB", FormatManager.FormatFileSize(1536));
                Assert.Equal("2 GB", FormatManager.FormatFileSize(2L << 30));

                // 93784 seconds is 86400 + 7200 + 180 + 4, that is 1 day, 2 hours, 3 minutes and 4
                // seconds. Negative input gives zero.
                Assert.Equal("1.02:03:04", FormatManager.FormatTimeSpan(93784));
                Assert.Equal("00:00:00", FormatManager.FormatTimeSpan(-5));
                Assert.Equal(string.Empty, FormatManager.GetDurationText(DateTime.Now, null));

                Assert.Equal("1 day", FormatManager.GetRemaining(DateTime.Today.AddDays(1)));
                // A single day is written in the singular, and past dates give a negative count.
                Assert.Equal("-3 days", FormatManager.GetRemaining(DateTime.Today.AddDays(-3)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
