/*
 * Checks that DependenciesFormatter turns "name:range" into display text. An inclusive lower bound
 * becomes ≥, and open bounds become > and < joined by &&. A trailing '|' adds nothing.
 */
using Daldevel.RemoteDesktopManager.Managers.Chocolatey;
using Xunit;

namespace RemoteDesktopManager.Tests.Managers
{
    public class DependenciesFormatterTests
    {
        [Fact]
        public void RewritesVersionRangesForDisplay()
        {
            Assert.Equal(new[] { "git (≥ 2.0)" }, new DependenciesFormatter().Execute("git:[2.0, ]"));
            Assert.Equal(new[] { "foo (> 1.0 && < 2.0)" }, new DependenciesFormatter().Execute("foo:(1.0, 2.0)|"));
        }
    }
}
