/*
 * Keeps one process-wide LastPass vault and an in-memory password cache keyed by account name,
 * both in static fields. Init builds the vault from a CredentialsConnection. It dispatches on the
 * connection's two-factor mode to a Process method. That method tries a cached password, then
 * either prompts for a passphrase or uses the stored one, and calls Vault.Create. When the first
 * attempt reports a wrong Google Authenticator or Yubikey code, it asks for the code and retries.
 * Login and fetch failures are logged, shown to the user and turned into a null vault rather than
 * thrown. Members that read the vault or the cache call CheckInit and throw until a vault is
 * loaded, while SelectLastPassEntry loads one on demand before letting the user pick an account.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using LastPassManagement;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class LastPassManager
    {
        public enum LastPassStatus
        {
            Running,
            NotInstalled,
            NotRunning,
            UserAbort,
            WrongVersion
        }

        /// <summary>
        /// Maps a LastPass account name to its master password for the life of the process.
        /// ClearPasswordCache and ClearAll empty it, while ClearVault leaves it intact.
        /// </summary>
        private static readonly Dictionary<string, SecureString> LastPassCredentialCache = new Dictionary<string, SecureString>();

        private const string DebugPrefix = "LastPassManager.";

        /// <summary>
        /// The loaded vault; null means not initialized. Every member that calls CheckInit throws
        /// until Init, or a Process method it runs, sets this field.
        /// </summary>
        private static Vault vault = null;
        public static bool IsInitialized
        {
            get
            {
                return !(LastPassManager.vault == null);
            }
        }

        /// <summary>
        /// Returns null, not an empty sequence, when no vault is loaded, so callers must test for
        /// null as SelectLastPassEntry does.
        /// </summary>
        public static IEnumerable<Account> AccountList()
        {
            if (LastPassManager.vault == null)
            {
                return null;
            }
            return LastPassManager.vault.Accounts;
        }

        /// <summary>
        /// Requires a loaded vault even though only the cache is touched; CheckInit throws
        /// InvalidOperationException otherwise. Adding for a name already present replaces its
        /// password instead of throwing as Dictionary.Add would.
        /// </summary>
        public static void AddVaultPassword(string username, SecureString password)
        {
            LastPassManager.CheckInit();
            if (LastPassManager.LastPassCredentialCache.ContainsKey(username))
            {
                LastPassManager.LogDebug("AddVaultPassword", "Cached already had key, updating password");
                LastPassManager.LastPassCredentialCache[username] = password;
                return;
            }
            LastPassManager.LogDebug("AddVaultPassword", "Added credentials to non-persistent cache");
            LastPassManager.LastPassCredentialCache.Add(username, password);
        }

        /// <summary>
        /// Empties the cache first, then drops the vault. Afterwards IsInitialized is false and
        /// HasVaultPassword answers false for every name.
        /// </summary>
        public static void ClearAll()
        {
            LogDebug("ClearAll", "called");
            LastPassManager.ClearPasswordCache();
            LastPassManager.ClearVault();
        }

        public static void ClearPasswordCache()
        {
            LastPassManager.LastPassCredentialCache.Clear();
        }

        /// <summary>
        /// Cached passwords stay, but HasVaultPassword reports false for them until a vault is
        /// loaded again.
        /// </summary>
        public static void ClearVault()
        {
            LastPassManager.vault = null;
        }

        /// <summary>
        /// Creates the ID only when the option is empty and saves it through OptionManager, so
        /// later calls return the same value.
        /// </summary>
        public static string GetMobilePortalUUID()
        {
            if (string.IsNullOrEmpty(OptionManager.OptionExtension.MobPortID))
            {
                // Two GUIDs in N format give 64 hex digits with no dashes, lowercased here, and
                // the first 45 are kept. The Format call has no placeholders and no arguments, so
                // it returns the concatenation unchanged.
                string str = string.Format(Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N"), new object[0]).ToLowerInvariant().Substring(0, 45);
                OptionManager.OptionExtension.MobPortID = str;
                OptionManager.SaveOptionExtension();
            }
            return OptionManager.OptionExtension.MobPortID;
        }

        /// <summary>
        /// Returns null when the name is not cached, and throws if no vault is loaded.
        /// </summary>
        public static SecureString GetVaultPassword(string username)
        {
            LastPassManager.CheckInit();
            if (LastPassManager.LastPassCredentialCache.ContainsKey(username))
            {
                LastPassManager.LogDebug("GetVaultPassword", "returning password from non-persistent cache");
                return LastPassManager.LastPassCredentialCache[username];
            }
            return null;
        }

        /// <summary>
        /// Unlike GetVaultPassword this never throws: it answers false whenever no vault is loaded,
        /// even if the name is cached. The Process methods rely on this, so when Init runs with no
        /// vault the cache is skipped and the password comes from the connection or a prompt.
        /// </summary>
        public static bool HasVaultPassword(string username)
        {
            return LastPassManager.IsInitialized && LastPassManager.LastPassCredentialCache.ContainsKey(username);
        }

        /// <summary>
        /// Replaces the vault with whatever GetVault returns. A failed or cancelled login leaves
        /// vault null, so IsInitialized is then false. The Process methods may already have
        /// assigned vault, and this line overwrites it with the same returned value.
        /// </summary>
        public static void Init(CredentialsConnection credentialsConnection)
        {
            LogDebug("Init", "Enter");
            LastPassManager.vault = LastPassManager.GetVault(credentialsConnection);
            LogDebug("Init", "Exit");
        }

        /// <summary>
        /// Loads the vault on demand, shows the account picker and resolves the chosen ID. It
        /// returns null on load failure, on cancel, or on an ID the vault cannot return, and here
        /// shows a message only for the last case.
        /// </summary>
        public static Account SelectLastPassEntry(CredentialsConnection credentialConnection)
        {
            LogDebug("SelectLastPassEntry", "Enter");
            // A vault that is already loaded is reused as is, whatever account
            // credentialConnection names.
            if (!LastPassManager.IsInitialized)
            {
                LastPassManager.Init(credentialConnection);
            }

            // Null whenever Init failed or was cancelled, since vault then stays null.
            var accounts = LastPassManager.AccountList();
            if (accounts == null)
            {
                LogSilentAndDebug("Unable to get content of vault");
                return null;
            }

            string accountId = null;
            // The picker receives the account list and the connection's account name. Its
            // LastPassEntryUuid is read inside the using block, before the form is disposed.
            using (FrmSelectLastPassEntry frmSelectLastPassEntry = new FrmSelectLastPassEntry(LastPassManager.AccountList()
                    , credentialConnection.LastPassAccountName))
            {
                frmSelectLastPassEntry.ShowDialog();
                if (frmSelectLastPassEntry.DialogResult != DialogResult.OK)
                {
                    LogDebug("SelectLastPassEntry", "frmSelectLastPassEntry displayed, user cancel occurred");
                    return null;
                }
                accountId = frmSelectLastPassEntry.LastPassEntryUuid;
            }

            Account accountLastPass = null;
            // A lookup miss lands here, whether GetAccount returned null or threw
            // InvalidOperationException.
            if (!TryGetItem(accountId, out accountLastPass))
            {
                LogSilentAndDebug("Unable to find account information in LastPass : " + credentialConnection.LastPassName);
                UIManager.ShowMessage(MsgResources.UnableToLoadLastPassEntryHasItBeenDeleted);
                return null;
            }


            LogDebug("SelectLastPassEntry", "Exit normal");
            return accountLastPass;
        }

        /// <summary>
        /// Sets account to null first, so the out value is defined on every return. CheckInit sits
        /// outside the try, so a missing vault throws to the caller instead of returning false.
        /// Only an InvalidOperationException from GetAccount itself is turned into false.
        /// </summary>
        public static bool TryGetItem(string accountId, out Account account)
        {
            CheckInit();
            account = null;
            try
            {
                Account item = vault.GetAccount(accountId);
                if (item != null)
                {
                    account = item;
                    return true;
                }
            }
            catch (System.InvalidOperationException)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Guard used by members that read the vault or the cache.
        /// </summary>
        private static void CheckInit()
        {
            if (!LastPassManager.IsInitialized)
            {
                throw new InvalidOperationException("Manager has not been initialized!");
            }
        }

        /// <summary>
        /// Shows the Google Authenticator dialog over the main form and wraps the entered key and
        /// trust-device choice. Any result other than OK returns null, which callers treat as a
        /// user cancel. MessageShown is set before the dialog opens, whatever the user answers.
        /// </summary>
        private static TwoFactorAuthenticatorOptions GetGoogleAuthenticatorOptions()
        {
            LogDebug("GetGoogleAuthenticatorOptions", "Enter");
            using (FrmGoogleAuthenticatorLogin frmGoogleAuthenticatorLogin = new FrmGoogleAuthenticatorLogin(Properties.MsgResources.LastPassGoogleTwoFactorTitle, true))
            {
                UIManager.MessageShown = true;
                if (frmGoogleAuthenticatorLogin.ShowDialog(UIManager.FrmMainAsForm()) == DialogResult.OK)
                {
                    LogDebug("GetGoogleAuthenticatorOptions", "Exit normal");
                    return new TwoFactorAuthenticatorOptions
                    {
                        Key = frmGoogleAuthenticatorLogin.Key,
                        TrustThisDevice = frmGoogleAuthenticatorLogin.TrustThisDevice
                    };
                }
            }
            LogDebug("GetGoogleAuthenticatorOptions", "Exit ABNORMAL");
            return null;
        }

        /// <summary>
        /// Maps each listed failure reason to a localized message. MobileRestricted embeds the
        /// portal ID from GetMobilePortalUUID, creating the ID if needed. A reason not listed falls
        /// back to its enum identifier.
        /// </summary>
        private static string GetLoginExceptionMessageFromCode(LoginException.FailureReason code)
        {
            switch (code)
            {
                case LoginException.FailureReason.LastPassInvalidUsername:
                    return Properties.MsgResources.LastPassExceptionMessage_InvalidUserName;

                case LoginException.FailureReason.LastPassInvalidPassword:
                    return Properties.MsgResources.LastPassExceptionMessage_InvalidPasword;

                case LoginException.FailureReason.LastPassIncorrectGoogleAuthenticatorCode:
                    return Properties.MsgResources.LastPassExceptionMessage_InvalidGoogleAuthenticatorCode;

                case LoginException.FailureReason.LastPassIncorrectYubikeyPassword:
                    return Properties.MsgResources.LastPassExceptionMessage_InvalidYubikeyCode;

                case LoginException.FailureReason.LastPassOutOfBandAuthenticationRequired:
                    return Properties.MsgResources.LastPassExceptionMessage_OutOfBandAuthenticationRequired;

                case LoginException.FailureReason.LastPassOutOfBandAuthenticationFailed:
                    return Properties.MsgResources.LastPassExceptionMessage_OutOfBandAuthenticationFailed;

                case LoginException.FailureReason.LastPassOther:
                    return Properties.MsgResources.LastPassExceptionMessage_OtherError;

                case LoginException.FailureReason.LastPassUnknown:
                    return Properties.MsgResources.LastPassExceptionMessage_UnknownError;

                case LoginException.FailureReason.MobileRestricted:
                    return string.Format(Properties.MsgResources.LastPassExceptionMessage_MobileRestricted, GetMobilePortalUUID());

                case LoginException.FailureReason.UnknownResponseSchema:
                    return Properties.MsgResources.LastPassExceptionMessage_UnknownResponseSchema;

                case LoginException.FailureReason.InvalidResponse:
                    return Properties.MsgResources.LastPassExceptionMessage_InvalidResponse;

                case LoginException.FailureReason.WebException:
                    return Properties.MsgResources.LastPassExceptionMessage_WebException;

                default:
                    return code.ToString();
            }
        }

        /// <summary>
        /// Plain login with no two-factor options; LoginException and FetchException propagate to
        /// the caller.
        /// </summary>
        private static Vault GetVault(string username, string password)
        {
            LogDebug("GetVault(string username, string password)", string.Empty);
            return Vault.Create(username, password, GetMobilePortalUUID(), null);
        }

        private static Vault GetVault(string username, string password
            , TwoFactorAuthenticatorOptions multifactorOptions)
        {
            LogDebug(" GetVault(string username, string password, TwoFactorAuthenticatorOptions multifactorOptions)", string.Empty);
            return Vault.Create(username, password, GetMobilePortalUUID(), multifactorOptions);
        }

        /// <summary>
        /// Called from Init. An empty account name returns null without any prompt. The two-factor
        /// mode selects one Process method. A FetchException or LoginException escaping it becomes
        /// a log entry, an error message and a null vault, and other exceptions are not caught
        /// here.
        /// </summary>
        private static Vault GetVault(CredentialsConnection credentialsConnection)
        {
            LogDebug("GetVault", "Enter");
            // Logs only the lengths of the name and the password, each written in hex into a
            // random GUID.
            LogDbgCode(credentialsConnection.LastPassAccountName, credentialsConnection.LastPassPassword);

            if (string.IsNullOrEmpty(credentialsConnection.LastPassAccountName))
            {
                LogDebug("GetVault", "LastPassAccountName is empty, exit");
                return null;
            }
            try
            {
                LogDebug("GetVault", "about to switch on Twofactor");

                switch (credentialsConnection.LastPassTwoFactorAuthenticationMode)
                {
                    case LastPassTwoFactorAuthenticationType.None:
                        return ProcessWithoutTwoFactor(credentialsConnection);

                    case LastPassTwoFactorAuthenticationType.GoogleAuthenticator:
                        return ProcessWithTwoFactorGoogle(credentialsConnection);

                    case LastPassTwoFactorAuthenticationType.Yubikey:
                        return ProcessWithTwoFactorYubikey(credentialsConnection);

                    // A mode outside the three handled values yields null with no message to the
                    // user.
                    default:
                        LogDebug("GetVault", "unknown LastPassTwoFactorAuthenticationMode");
                        LogDebug("GetVault", "Abnormal exit");
                        return null;
                }
                                
            }
            catch (FetchException fetchException)
            {
                LogSilentAndDebug(fetchException);
                // A WebException wrapped in the fetch failure is logged separately so its own
                // details reach the log.
                if (fetchException.InnerException != null)
                {
                    var webException = fetchException.InnerException as System.Net.WebException;
                    if (webException != null)
                    {
                        LogSilentAndDebug(webException);
                    }
                }
                UIManager.ShowErrorMessage(MsgResources.AnUnexpectedErrorHasOccuredPleaseCheckTheExecutionLog, false);
                return null;
            }
            catch (LoginException loginException)
            {
                LogSilentAndDebug(loginException);
                LogSilentAndDebug(loginException.Reason.ToString());
                var message = GetLoginExceptionMessageFromCode(loginException.Reason);
                UIManager.ShowErrorMessage(message, false);
                return null;
            }
        }

        /// <summary>
        /// Tries a login with no code first. A LastPassIncorrectGoogleAuthenticatorCode failure is
        /// taken as the request for a code: the user is prompted and the login is retried once with
        /// it. Any other reason ends the method with a message and null. FetchException is not
        /// caught here and reaches GetVault.
        /// </summary>
        private static Vault GetVaultWithTwoFactorDelayedGoogle(string username
            , string password)
        {
            LogDebug("GetVaultWithTwoFactorDelayedGoogle", "Enter");
            Vault vaultLastPass = null;
            try
            {
                vaultLastPass = Vault.Create(username, password, GetMobilePortalUUID(), null);
                LogDebug("GetVaultWithTwoFactorDelayedGoogle", "Got vault without two-factor prompt");
                return vaultLastPass;
            }
            catch (LoginException loginException)
            {
                // Every reason except the code request stops here, while the code request falls
                // through to the prompt below.
                if (loginException.Reason != LoginException.FailureReason.LastPassIncorrectGoogleAuthenticatorCode)
                {
                    LogSilentAndDebug(loginException);
                    LogSilentAndDebug(loginException.Reason.ToString());
                    var message = GetLoginExceptionMessageFromCode(loginException.Reason);
                    UIManager.ShowErrorMessage(message, false);
                    return null;
                }

                LogDebug("GetVaultWithTwoFactorDelayedGoogle", "Got LastPassIncorrectGoogleAuthenticatorCode");
            }

            try
            {
                LogDebug("GetVaultWithTwoFactorDelayedGoogle", "Getting twoFactorOptions");
                TwoFactorAuthenticatorOptions twoFactorOptions = GetGoogleAuthenticatorOptions();
                // The user cancelled the code dialog, so null is returned with no message.
                if (twoFactorOptions == null)
                {
                    return null;
                }
                vaultLastPass = Vault.Create(username, password, GetMobilePortalUUID(), twoFactorOptions);
                LogDebug("GetVaultWithTwoFactorDelayedGoogle", "Got Vault with twoFactorOptions, returning");
                return vaultLastPass;
            }
            catch (LoginException loginException)
            {
                LogSilentAndDebug(loginException);
                LogSilentAndDebug(loginException.Reason.ToString());
                var message = GetLoginExceptionMessageFromCode(loginException.Reason);
                UIManager.ShowErrorMessage(message, false);
                return null;
            }
        }

        /// <summary>
        /// Same two-step flow as the Google variant, keyed on LastPassIncorrectYubikeyPassword and
        /// using the Yubikey dialog.
        /// </summary>
        private static Vault GetVaultWithTwoFactorDelayedYubikey(string username
            , string password)
        {
            LogDebug("GetVaultWithTwoFactorDelayedYubikey", "Enter");
            Vault vaultLastPass = null;
            try
            {
                vaultLastPass = Vault.Create(username, password, GetMobilePortalUUID(), null);
                LogDebug("GetVaultWithTwoFactorDelayedYubikey", "Got vault without two-factor prompt");
                return vaultLastPass;
            }
            catch (LoginException loginException)
            {
                if (loginException.Reason != LoginException.FailureReason.LastPassIncorrectYubikeyPassword)
                {
                    LogSilentAndDebug(loginException);
                    LogSilentAndDebug(loginException.Reason.ToString());
                    var message = GetLoginExceptionMessageFromCode(loginException.Reason);
                    UIManager.ShowErrorMessage(message, false);
                    return null;
                }

                LogDebug("GetVaultWithTwoFactorDelayedYubikey", "Got LastPassIncorrectYubikeyPassword");
            }

            try
            {
                LogDebug("GetVaultWithTwoFactorDelayedYubikey", "Getting twoFactorOptions");
                TwoFactorAuthenticatorOptions twoFactorOptions = GetYubikeyCode();
                if (twoFactorOptions == null)
                {
                    return null;
                }
                vaultLastPass = Vault.Create(username, password, GetMobilePortalUUID(), twoFactorOptions);
                LogDebug("GetVaultWithTwoFactorDelayedYubikey", "Got Vault with twoFactorOptions, returning");
                return vaultLastPass;
            }
            catch (LoginException loginException)
            {
                LogSilentAndDebug(loginException);
                LogSilentAndDebug(loginException.Reason.ToString());
                var message = GetLoginExceptionMessageFromCode(loginException.Reason);
                UIManager.ShowErrorMessage(message, false);
                return null;
            }
        }

        /// <summary>
        /// Yubikey counterpart of GetGoogleAuthenticatorOptions; null again means the dialog did
        /// not return OK.
        /// </summary>
        private static TwoFactorAuthenticatorOptions GetYubikeyCode()
        {
            LogDebug("GetYubikeyCode", "Enter");
            using (FrmYubicoLogin frmYubico = new FrmYubicoLogin(true))
            {
                UIManager.MessageShown = true;
                if (frmYubico.ShowDialog(UIManager.FrmMainAsForm()) == DialogResult.OK)
                {
                    LogDebug("GetYubikeyCode", "Normal exit");
                    return new TwoFactorAuthenticatorOptions
                    {
                        Key = frmYubico.Key,
                        TrustThisDevice = frmYubico.TrustThisDevice
                    };
                }
            }
            LogDebug("GetYubikeyCode", "user pressed cancel, abnormal exit");
            return null;
        }

        /// <summary>
        /// Writes a debug line that carries the lengths of both arguments but not their text, with
        /// null counted as length 0. For each argument a new GUID is formatted with dashes. The
        /// four characters at index 9, its second group, are replaced wherever they occur by the
        /// length in hex. For a 12-character name that group becomes "C", so it looks like
        /// xxxxxxxx-C-xxxx-xxxx-xxxxxxxxxxxx.
        /// </summary>
        private static void LogDbgCode(string part1
            , string part2)
        {
            part1 = part1 ?? string.Empty;
            part2 = part2 ?? string.Empty;

            Guid p1GUID = System.Guid.NewGuid();
            string guiD = p1GUID.ToString("D");
            string res04 = guiD.Substring(9, 4);
            string XTimes = (part1.Length).ToString("X");
            guiD = guiD.Replace(res04, XTimes);

            Guid p2GUID = System.Guid.NewGuid();
            string par2StrGUID = p2GUID.ToString("D");
            string part2res04 = par2StrGUID.Substring(9, 4);
            string part2XTimes = (part2.Length).ToString("X");
            par2StrGUID = par2StrGUID.Replace(part2res04, part2XTimes);
            LogDebug("VaultID", guiD + "+" + par2StrGUID);
        }

        /// <summary>
        /// Every debug line reads as prefix, method and message, e.g. "LastPassManager.Init:Enter".
        /// </summary>
        private static void LogDebug(string methodName
            , string message)
        {
            LogManager.LogDebug($"{DebugPrefix}{methodName}:{message}", DebugLevel.Debug);
        }

        /// <summary>
        /// Writes the text both to the debug log and to the silent error log.
        /// </summary>
        private static void LogSilentAndDebug(string message)
        {
            LogDebug("SilentException", message);
            LogManager.LogSilentError(message);
        }

        /// <summary>
        /// Same as the string overload, but passes the whole exception to LogSilentError.
        /// </summary>
        private static void LogSilentAndDebug(Exception exc)
        {
            LogDebug("SilentException", exc.Message);
            LogManager.LogSilentError(exc, true);
        }

        /// <summary>
        /// Tries a cached password first, which happens only when a vault is already loaded. Next
        /// it prompts for a passphrase when the connection always prompts or holds no password, and
        /// otherwise uses the stored password. A cached attempt that returns null falls through to
        /// these later steps instead of ending the method.
        /// </summary>
        private static Vault ProcessWithTwoFactorGoogle(CredentialsConnection credentialsConnection)
        {
            LogDebug("ProcessWithTwoFactorGoogle", "Enter");
            if (HasVaultPassword(credentialsConnection.LastPassAccountName))
            {
                LogDebug("ProcessWithTwoFactorGoogle", "Found creds in cache");
                // The cached SecureString is turned back into a plain string for Vault.Create. A
                // null result, from a rejected login or a cancelled code prompt, continues to the
                // steps below.
                Vault vaultLastPass = GetVaultWithTwoFactorDelayedGoogle(
                    credentialsConnection.LastPassAccountName,
                    LastPassManager.LastPassCredentialCache[
                        credentialsConnection.LastPassAccountName]
                        .SecureStringToString());
                if (vaultLastPass != null)
                {
                    return vaultLastPass;
                }
            }

            // Prompting is forced when configured, even if a password is stored.
            if (credentialsConnection.LastPassAlwaysPromptForPassword
                || string.IsNullOrEmpty(credentialsConnection.LastPassPassword))
            {
                LogDebug("ProcessWithTwoFactorGoogle", "AlwaysPromptForPassword, or password null");

                if (credentialsConnection.LastPassAlwaysPromptForPassword)
                {
                    LogDebug("ProcessWithTwoFactorGoogle",
                            "    AlwaysPromptForPassword is True");
                }
                else
                {
                    LogDebug("ProcessWithTwoFactorGoogle",
                            "    Password null");
                }
                using (FrmLastPassPassPhrase frmLastPass =
                    new FrmLastPassPassPhrase(credentialsConnection.LastPassAccountName))
                {
                    if (frmLastPass.ShowDialog() == DialogResult.OK)
                    {
                        LogDebug("ProcessWithTwoFactorGoogle", "frmLastPassPassPhrase,, user pressed ok");
                        // The typed passphrase is written into the connection before the login
                        // attempt, so it stays there even if the login fails.
                        credentialsConnection.LastPassPassword = frmLastPass.Passphrase;
                        // Assigns the static vault directly, and it must be non-null before
                        // AddVaultPassword, whose CheckInit would otherwise throw. That is why the
                        // cache is filled only after a successful login.
                        vault = GetVaultWithTwoFactorDelayedGoogle(
                            credentialsConnection.LastPassAccountName
                            , credentialsConnection.LastPassPassword);

                        if (vault != null)
                        {
                            AddVaultPassword(credentialsConnection.LastPassAccountName,
                                        frmLastPass.Passphrase.ToSecureString());
                            return vault;
                        }
                    }
                    // Reached both on cancel and when the login with the typed passphrase returned
                    // null.
                    LogDebug("ProcessWithTwoFactorGoogle", "user pressed cancel in frmLastPassPassPhrase");
                    return null;
                }
            }
            LogDebug("ProcessWithTwoFactorGoogle",
                    "no special case, everything is in credentialsConnection");
            return GetVaultWithTwoFactorDelayedGoogle(
                            credentialsConnection.LastPassAccountName,
                            credentialsConnection.LastPassPassword);
        }

        /// <summary>
        /// Same order of attempts as ProcessWithTwoFactorGoogle, using the Yubikey login flow.
        /// </summary>
        private static Vault ProcessWithTwoFactorYubikey(CredentialsConnection credentialsConnection)
        {
            LogDebug("ProcessWithTwoFactorYubikey", "Enter");
            if (HasVaultPassword(credentialsConnection.LastPassAccountName))
            {
                LogDebug("ProcessWithTwoFactorYubikey", "Found creds in cache");
                Vault vaultLastPass = GetVaultWithTwoFactorDelayedYubikey(
                    credentialsConnection.LastPassAccountName
                    , LastPassManager.LastPassCredentialCache[
                        credentialsConnection.LastPassAccountName]
                        .SecureStringToString());
                if (vaultLastPass != null)
                {
                    return vaultLastPass;
                }
            }

            if (credentialsConnection.LastPassAlwaysPromptForPassword
                || string.IsNullOrEmpty(credentialsConnection.LastPassPassword))
            {
                LogDebug("ProcessWithTwoFactorYubikey", "AlwaysPromptForPassword, or password null");
                using (FrmLastPassPassPhrase frmLastPass =
                    new FrmLastPassPassPhrase(credentialsConnection.LastPassAccountName))
                {
                        frmLastPass.ShowDialog();
                        if (frmLastPass.DialogResult == DialogResult.OK)
                        {
                            LogDebug("ProcessWithTwoFactorYubikey",
                                "frmLastPassPassPhrase,, user pressed ok");
                            try
                            {
                            credentialsConnection.LastPassPassword = frmLastPass.Passphrase;
                            // As in the Google path, vault is assigned before AddVaultPassword so
                            // that CheckInit passes.
                            vault = GetVaultWithTwoFactorDelayedYubikey(
                                credentialsConnection.LastPassAccountName
                                , frmLastPass.Passphrase);

                            if (vault != null)
                            {
                                AddVaultPassword(credentialsConnection.LastPassAccountName,
                                    frmLastPass.Passphrase.ToSecureString());
                                return vault;
                            }
                            }
                            catch (LoginException loginException)
                            {
                                LogSilentAndDebug(loginException);
                                LogSilentAndDebug(loginException.Reason.ToString());
                                var message = GetLoginExceptionMessageFromCode(loginException.Reason);
                                UIManager.ShowErrorMessage(message, false);
                                return null;
                            }
                            
                        }
                        // Reached both on cancel and when the prompted login returned null.
                        LogDebug("ProcessWithTwoFactorYubikey", "user pressed cancel in frmLastPassPassPhrase");
                        return null;
                }
            }
            LogDebug("ProcessWithTwoFactorYubikey", "no special case, everything is in credentialsConnection");
            return GetVaultWithTwoFactorDelayedYubikey(
                            credentialsConnection.LastPassAccountName,
                            credentialsConnection.LastPassPassword);
        }

        /// <summary>
        /// Same order of attempts as the two-factor variants, but it logs in through GetVault
        /// directly, which throws rather than returning null. A rejected cached password therefore
        /// propagates to GetVault's handler, and the prompt below is not reached after it.
        /// </summary>
        private static Vault ProcessWithoutTwoFactor(CredentialsConnection credentialsConnection)
        {
            LogDebug("ProcessWithoutTwoFactor", "Enter");
            if (HasVaultPassword(credentialsConnection.LastPassAccountName))
            {
                LogDebug("ProcessWithoutTwoFactor", "Found creds in cache");
                Vault vaultLastPass = GetVault(
                            credentialsConnection.LastPassAccountName
                            , LastPassCredentialCache[credentialsConnection.LastPassAccountName]
                            .SecureStringToString());
                if (vaultLastPass != null)
                {
                    return vaultLastPass;
                }
            }

            if (credentialsConnection.LastPassAlwaysPromptForPassword
                    || string.IsNullOrEmpty(credentialsConnection.LastPassPassword))
            {
                LogDebug("ProcessWithoutTwoFactor", "AlwaysPromptForPassword, or password null");
                using (FrmLastPassPassPhrase frmLastPass = new FrmLastPassPassPhrase(credentialsConnection.LastPassAccountName))
                {
                    frmLastPass.ShowDialog();
                    if (frmLastPass.DialogResult == DialogResult.OK)
                    {
                        LogDebug("ProcessWithoutTwoFactor", "frmLastPassPassPhrase,, user pressed ok");
                        try
                        {
                            credentialsConnection.LastPassPassword = frmLastPass.Passphrase;
                            // vault must be set before AddVaultPassword, whose CheckInit needs it.
                            // If the login throws, neither vault nor the cache changes, but the
                            // connection already holds the new passphrase.
                            vault = GetVault(
                                credentialsConnection.LastPassAccountName
                                , frmLastPass.Passphrase);
                            AddVaultPassword(credentialsConnection.LastPassAccountName,
                                                frmLastPass.Passphrase.ToSecureString());

                            return vault;
                        }
                        catch (LoginException loginException)
                        {
                            LogSilentAndDebug(loginException);
                            LogSilentAndDebug(loginException.Reason.ToString());
                            var message = GetLoginExceptionMessageFromCode(loginException.Reason);
                            UIManager.ShowErrorMessage(message, false);
                            return null;
                        }
                    }
                    LogDebug("ProcessWithoutTwoFactor", "user pressed cancel in frmLastPassPassPhrase");
                    return null;
                }
            }

            // Uses the stored password; a LoginException here is handled in GetVault.
            LogDebug("ProcessWithoutTwoFactor", "no special case, everything is in credentialsConnection");
            return GetVault(
                            credentialsConnection.LastPassAccountName,
                            credentialsConnection.LastPassPassword);
        }
    }
}
