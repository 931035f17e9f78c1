/*
 * Checks that an RDP entry keeps its password only as cipher text in SafePassword and gives the
 * plain text back through Password. It also checks that the basic and salted SecurityManager calls
 * return the text only for the key that encrypted it, and that an empty password stays empty.
 */
using System.Security.Cryptography;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace RemoteDesktopManager.Tests.Business
{
    public class ConnectionPasswordTests
    {
        [Fact]
        public void PasswordIsStoredEncryptedAndOnlyItsKeyGivesItBack()
        {
            var entry = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
            entry.RDP.Password = "s3cret";

            Assert.NotEmpty(entry.RDP.SafePassword);
            Assert.DoesNotContain("s3cret", entry.RDP.SafePassword);
            Assert.Equal("s3cret", entry.RDP.Password);
            // A wrong key may either throw or return some other text, and DecryptOrNull turns the
            // throw into null, so this assertion holds in both cases.
            Assert.NotEqual("s3cret", DecryptOrNull(entry.RDP.SafePassword, "another key"));

            // The salted round trip needs the same key and the same salt on both sides;
            // DecryptWithSaltOrNull keeps the salt and changes only the key.
            var salted = SecurityManager.EncryptWithSalt("s3cret", "master", "salt value");
            Assert.Equal("s3cret", SecurityManager.DecryptWithSalt(salted, "master", "salt value"));
            Assert.NotEqual("s3cret", DecryptWithSaltOrNull(salted, "wrong"));

            // An empty password is stored as an empty SafePassword, not as the cipher text of an
            // empty string.
            entry.RDP.Password = string.Empty;
            Assert.Equal(string.Empty, entry.RDP.SafePassword);
        }

        /// <summary>
        /// Only CryptographicException is caught, so any other failure still fails the test.
        /// </summary>
        private static string DecryptOrNull(string cipherText, string key)
        {
            try
            {
                return SecurityManager.DecryptBasic(cipherText, key);
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        private static string DecryptWithSaltOrNull(string cipherText, string key)
        {
            try
            {
                return SecurityManager.DecryptWithSalt(cipherText, key, "salt value");
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
    }
}
