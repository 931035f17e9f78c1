/*
 * Checks PasswordGeneratorHelper.Generate in its character-set, pattern and strong modes, and its
 * no-repeat rule when the allowed set is too small. It also checks PasswordQualityEstimator's
 * score and how scores map to quality labels.
 */
using System.Linq;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Security;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Xunit;

namespace RemoteDesktopManager.Tests.Managers
{
    public class PasswordGenerationTests
    {
        [Fact]
        public void GeneratesFromTheChosenSetsLessTheExcludedCharacters()
        {
            // The range check allows only n to z. So, with upper case off, the remaining default
            // sets must give nothing but lower case once digits and a to m are excluded.
            var configuration = new PasswordConfiguration { Length = 40, IncludeUpperCase = false, ExcludeCharacters = "0123456789abcdefghijklm" };

            string password = PasswordGeneratorHelper.Generate(configuration);

            Assert.Equal(40, password.Length);
            Assert.All(password, c => Assert.InRange(c, 'n', 'z'));
        }

        [Fact]
        public void PatternStrongAndNoRepeatRules()
        {
            // In the pattern, d is a digit, u an upper-case letter, \- a literal dash and [#*] one
            // of those two symbols. Shuffling is off, so the characters keep pattern order.
            var pattern = new PasswordConfiguration { Mode = PasswordGeneratorMode.Pattern, Pattern = @"d{3}\-u[#*]", PatternShuffleCharacters = false };
            string password = PasswordGeneratorHelper.Generate(pattern);
            Assert.Matches("^[0-9]{3}-[A-Z][#*]$", password);

            string strong = PasswordGeneratorHelper.Generate(new PasswordConfiguration { Mode = PasswordGeneratorMode.Strong, Length = 30 });
            // Strong mode ignores the requested 30. It is expected to give eight characters with
            // at least two upper-case letters, two digits and one symbol.
            Assert.Equal(8, strong.Length);
            Assert.True(strong.Count(char.IsUpper) >= 2 && strong.Count(char.IsDigit) >= 2 && strong.Any(c => !char.IsLetterOrDigit(c)), strong);

            // Ten digits cannot make eleven characters without repeating one.
            var noRepeat = new PasswordConfiguration { Length = 11, IncludeLowerCase = false, IncludeUpperCase = false, NoRepeatingCharacters = true };
            // Generate returns null instead of a password that breaks the no-repeat rule.
            Assert.Null(PasswordGeneratorHelper.Generate(noRepeat));
            noRepeat.Length = 10;
            // Sorting the result shows that each of the ten digits is used exactly once.
            Assert.Equal("0123456789", new string(PasswordGeneratorHelper.Generate(noRepeat).OrderBy(c => c).ToArray()));
        }

        [Fact]
        public void QualityGrowsWithLengthAndCharacterKinds()
        {
            Assert.Equal(0, PasswordQualityEstimator.EstimatePasswordWithGoogleMethod(string.Empty));

            int shortLower = PasswordQualityEstimator.EstimatePasswordWithGoogleMethod("abc");
            int mixed = PasswordQualityEstimator.EstimatePasswordWithGoogleMethod("aB3$eF7!hJ");
            int longMixed = PasswordQualityEstimator.EstimatePasswordWithGoogleMethod("aB3$eF7!hJ-kL9#mN2@pQ5%");
            // The score rises from three lower-case letters, to ten mixed characters, to the
            // longer mixed password, which scores 100.
            Assert.True(shortLower < mixed && mixed < longMixed, shortLower + " " + mixed + " " + longMixed);
            Assert.Equal(100, longMixed);

            Assert.Equal(BusinessResources.PasswordQualityEstimator_VeryWeak, PasswordQualityEstimator.GetPasswordQualityString(shortLower));
            // Read together, these cases give the label boundaries: 20 is Weak, 59 is still Good,
            // 60 is Strong and 80 is Very strong.
            Assert.Equal(BusinessResources.PasswordQualityEstimator_Weak, PasswordQualityEstimator.GetPasswordQualityString(20));
            Assert.Equal(BusinessResources.PasswordQualityEstimator_Good, PasswordQualityEstimator.GetPasswordQualityString(59));
            Assert.Equal(BusinessResources.PasswordQualityEstimator_Strong, PasswordQualityEstimator.GetPasswordQualityString(60));
            Assert.Equal(BusinessResources.PasswordQualityEstimator_VeryStrong, PasswordQualityEstimator.GetPasswordQualityString(80));
        }
    }
}
