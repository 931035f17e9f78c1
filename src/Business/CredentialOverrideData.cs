/*
 * Holds credential values that override a connection's own, and every string field starts empty
 * rather than null. The password is never held in plain form. The Password property encrypts into
 * SafePassword on set and decrypts on get, both with the same fixed key from Key(), so
 * SafePassword is where the encrypted text lives.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CredentialOverrideData
    {
        public CredentialOverrideData()
        {
            this.UserName = string.Empty;
            this.Domain = string.Empty;
            // This goes through the Password setter, which maps empty input to an empty
            // SafePassword, so SafePassword also starts empty, not null.
            this.Password = string.Empty;
            this.CredentialConnectionID = string.Empty;
            this.PersonalCredentialConnectionID = string.Empty;
            this.CredentialConnectionGroup = string.Empty;
            this.CredentialDynamicDescription = string.Empty;
            this.CredentialDynamicValue = string.Empty;
        }

        public string CredentialConnectionGroup { get; set; }

        public string CredentialConnectionID { get; set; }

        public string CredentialDynamicDescription { get; set; }

        public string CredentialDynamicValue { get; set; }

        public CredentialsConnection Credentials { get; set; }

        public string Domain { get; set; }

        public bool OverrideCredential { get; set; }

        public string Password
        {
            get
            {
                // Empty or null stored text skips decryption and yields an empty string, so an
                // unset password reads as empty.
                if (string.IsNullOrEmpty(this.SafePassword))
                {
                    return string.Empty;
                }

                return SecurityManager.DecryptBasic(this.SafePassword, Key());
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePassword = string.Empty;
                }
                else
                {
                    this.SafePassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        public string PersonalCredentialConnectionID { get; set; }

        public string SafePassword { get; set; }

        public string UserName { get; set; }

        private static string Key()
        {
            return "{CREDENTIAL-OVERRIDE-KEY-PLACEHOLDER}";
        }
    }
}
