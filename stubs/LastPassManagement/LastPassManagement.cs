// Stand-in for the LastPass vault client (LastPassManagement). LastPass is a vendor cloud with its
// own sign-in and is not reachable from this build: opening a vault always fails with a
// LoginException, which the program reports as a failed sign-in.
using System;
using System.Linq;

namespace LastPassManagement
{
    public class Account
    {
        public string Group { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
    }

    public class TwoFactorAuthenticatorOptions
    {
        public string Key { get; set; }
        public bool TrustThisDevice { get; set; }
    }

    public class FetchException : Exception
    {
        public FetchException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class LoginException : Exception
    {
        public LoginException(FailureReason reason, string message)
            : base(message)
        {
            this.Reason = reason;
        }

        public enum FailureReason
        {
            LastPassInvalidUsername,
            LastPassInvalidPassword,
            LastPassIncorrectGoogleAuthenticatorCode,
            LastPassIncorrectYubikeyPassword,
            LastPassOutOfBandAuthenticationRequired,
            LastPassOutOfBandAuthenticationFailed,
            LastPassOther,
            LastPassUnknown,
            MobileRestricted,
            UnknownResponseSchema,
            InvalidResponse,
            WebException
        }

        public FailureReason Reason { get; private set; }
    }

    public class Vault
    {
        private Vault(Account[] accounts)
        {
            this.Accounts = accounts;
        }

        public Account[] Accounts { get; private set; }

        public static Vault Create(string username, string password, string clientId, TwoFactorAuthenticatorOptions twoFactorOptions)
        {
            throw new LoginException(LoginException.FailureReason.LastPassOther, "The LastPass service is not available in this build.");
        }

        public Account GetAccount(string id)
        {
            Account account = this.Accounts.FirstOrDefault(a => a.Id == id);
            if (account == null)
            {
                throw new InvalidOperationException("No account with id " + id + ".");
            }

            return account;
        }
    }
}
