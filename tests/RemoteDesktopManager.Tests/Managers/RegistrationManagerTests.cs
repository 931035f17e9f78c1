/*
 * Checks what RegistrationManager reports when no registration key is present. Expected are the
 * empty-ID error, standard edition, no trial, no enterprise and no upgrade expiry. It also checks
 * which serials count as empty or invalid.
 */
using Daldevel.RemoteDesktopManager.Business.Licenses;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Xunit;

namespace RemoteDesktopManager.Tests.Managers
{
    public class RegistrationManagerTests
    {
        [Fact]
        public void WithNoKeyTheProgramIsUnregisteredStandard()
        {
            // With no key stored, CheckRegistration gives EmptyRegID rather than a generic
            // failure.
            Assert.Equal(License.RegistrationError.EmptyRegID, RegistrationManager.CheckRegistration());
            Assert.False(RegistrationManager.IsRegisteredEnterprise);
            Assert.False(RegistrationManager.IsTrial);
            Assert.Null(RegistrationManager.UpgradeExpiration);
            Assert.True(RegistrationManager.IsStandardEdition);
            Assert.Equal(BusinessResources.Standard, RegistrationManager.CurrentLabel);
            Assert.False(RegistrationManager.ValidateEnterprise());
        }

        [Fact]
        public void SerialOfSpacesAndDashesCountsAsEmpty()
        {
            // Only spaces and dashes count as empty. A serial with letters is not empty, yet a
            // made-up one still fails IsValidLicense.
            Assert.True(RegistrationManager.IsEmptySerial(" - - "));
            Assert.False(RegistrationManager.IsEmptySerial("A-B"));
            Assert.False(RegistrationManager.IsValidLicense("ABCDE-FGHIJ"));
        }
    }
}
