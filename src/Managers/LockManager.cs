/*
 * Gates access to the application behind an optional lock made of an application password, a
 * Windows account, a Yubikey and a Google Authenticator code. The saved password is kept only as
 * an MD5 hash in the first data source's VersionStamp. A stored hash equal to the MD5 of
 * IntegratedValue means the user signs in with Windows credentials instead of an application
 * password. ApplicationLogon asks for each configured factor in a fixed order, and EnsureUnlocked
 * wraps it so that a nested call cannot open a second prompt. The capability flags are cached and
 * must be reset after the stored password changes, which SaveApplicationLogon and
 * ClearApplicationLogon do.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.DirectoryServices.AccountManagement;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class LockManager
    {
        /// <summary>
        /// When this constant's MD5 is stored as the password hash, it selects Windows-account
        /// logon instead of a typed application password.
        /// </summary>
        public const string IntegratedValue = "[INTEGRATED]";

        /// <summary>
        /// Tri-state caches where null means "not computed yet". SaveApplicationLogon and
        /// ClearApplicationLogon null them so that the next read recomputes from the options.
        /// </summary>
        private static bool? canLockWithApplicationPassword;
        private static bool? canLockWithWindowsPassword;
        /// <summary>
        /// Set while EnsureUnlocked is showing logon dialogs. A reentrant call sees it and returns
        /// false instead of stacking another prompt.
        /// </summary>
        private static bool checkingEnsureUnlocked;
        private static string integratedFlag;

        /// <summary>
        /// The logon checks read these fields, not the data sources, so a factor is enforced only
        /// after its setter has run.
        /// </summary>
        private static string googleAuthenticator;
        /// <summary>
        /// Starts empty, which makes ValidateYubikeyLogon pass; googleAuthenticator starts null,
        /// which string.IsNullOrEmpty treats the same way.
        /// </summary>
        private static string yubikey = string.Empty;

        static LockManager()
        {
            CheckApplicationLogon = true;
        }

        /// <summary>
        /// Returns the stored MD5 hash, not the typed password. It is empty when there is no data
        /// source or no stamp. Reading it also refreshes VersionStamp through ExtractLockInfo.
        /// </summary>
        public static string ApplicationPassword
        {
            get
            {
                string pass;
                ExtractLockInfo(out pass);

                if (string.IsNullOrEmpty(pass))
                {
                    return string.Empty;
                }

                return pass;
            }
        }

        public static bool CanLockApplication
        {
            get
            {
                // Lock does nothing unless at least one of these four mechanisms is available.
                return CanLockWithDataSource || CanLockWithApplicationPassword ||
                    CanLockWithYubikey || CanLockWithGoogleAuthenticator;
            }
        }

        public static bool CanLockWithApplicationPassword
        {
            get
            {
                if (!canLockWithApplicationPassword.HasValue)
                {
                    string pass;
                    ExtractLockInfo(out pass);
                    canLockWithApplicationPassword = !string.IsNullOrEmpty(pass);
                }

                return canLockWithApplicationPassword.GetValueOrDefault(false);
            }
        }

        public static bool CanLockWithDataSource
        {
            get
            {
                return ConnectionManager.DataSource != null && ConnectionManager.DataSource.AllowLock;
            }
        }

        public static bool CanLockWithWindowsPassword
        {
            get
            {
                // Windows logon is a form of application password: it is true only when a hash is
                // stored and that hash equals IntegratedFlag.
                if (!CanLockWithApplicationPassword)
                    return false;

                if (!canLockWithWindowsPassword.HasValue)
                {
                    string pass;
                    ExtractLockInfo(out pass);
                    canLockWithWindowsPassword = IsIntegratedSecurityPassword(pass);
                }

                return canLockWithWindowsPassword.GetValueOrDefault(false);
            }
        }

        public static bool CanLockWithYubikey
        {
            get
            {
                // Only the first data source is consulted, and having no data sources means no
                // Yubikey.
                if (OptionManager.Options.DataSources.Length == 0)
                {
                    return false;
                }

                return !string.IsNullOrEmpty(OptionManager.Options.DataSources[0].Yubikey);
            }
        }

        public static bool CanLockWithGoogleAuthenticator
        {
            get
            {
                if (OptionManager.Options.DataSources.Length == 0)
                {
                    return false;
                }

                return !string.IsNullOrEmpty(OptionManager.Options.DataSources[0].GoogleAuthenticator);
            }
        }
        
        /// <summary>
        /// When false, ApplicationLogon skips every prompt and simply clears IsLocked.
        /// </summary>
        public static bool CheckApplicationLogon { get; set; }

        public static bool IsLocked { get; private set; }

        public static bool IsLockedYubikey { get; private set; }

        public static bool IsLockedGoogleAuthenticator { get; private set; }

        public static bool RequiredApplicationPassword
        {
            get
            {
                try
                {
                    // Reads ForceLogin from the install path under HKEY_CURRENT_USER. Any value
                    // above zero requires a password. A missing value or a read exception gives
                    // false.
                    var val = RegistryUtils.GetIntegerValue(Registry.CurrentUser, ApplicationManager.Descriptor.RegistryInstallPath, "ForceLogin");
                    return val.GetValueOrDefault() > 0 && val != null;
                }
                catch
                {
                }

                return false;
            }
        }

        public static string VersionStamp { get; set; }

        public static string GoogleAuthenticator
        {
            get
            {
                return googleAuthenticator;
            }
            set
            {
                googleAuthenticator = value;
                // Copies the secret into every data source so it is stored with the options; the
                // getter still returns only the field.
                foreach (var ds in OptionManager.Options.DataSources)
                {
                    ds.GoogleAuthenticator = value;
                }
            }
        }

        public static string Yubikey
        {
            get
            {
                return yubikey;
            }
            set
            {
                yubikey = value;
                foreach (var ds in OptionManager.Options.DataSources)
                {
                    ds.Yubikey = value;
                }
            }
        }

        private static string IntegratedFlag
        {
            get
            {
                // Computed once on first use and reused afterwards.
                if (integratedFlag == null)
                {
                    integratedFlag = SecurityManager.CalculateMD5(IntegratedValue);
                }

                return integratedFlag;
            }
        }

        /// <summary>
        /// Runs Yubikey, then Google Authenticator, then the password prompt, stopping at the first
        /// failure. Only a failed password forces the application to close. A failed second factor
        /// just returns false and leaves the application open and locked. IsLocked is cleared only
        /// when every step passes.
        /// </summary>
        public static bool ApplicationLogon()
        {
            if (CheckApplicationLogon)
            {
                if (!ValidateYubikeyLogon())
                {
                    return false;
                }

                if (!ValidateGoogleAuthenticatorLogon())
                {
                    return false;
                }

                if (!ValidateApplicationPasswordLogon())
                {
                    //if failed, close the application 
                    ActionManager.ForceClose(true, false, true);
                    return false;
                }
            }
            IsLocked = false;
            return true;
        }

        public static void CheckApplicationPasswordPolicy()
        {
            // EnterApplicationPassword calls back here, so the user keeps being sent to the
            // Security options until a password is stored or the policy no longer applies.
            if (RequiredApplicationPassword && string.IsNullOrEmpty(ApplicationPassword))
            {
                EnterApplicationPassword();
            }
        }

        /// <summary>
        /// Blanks the stored hash on every data source and resets the caches. The options are not
        /// saved here.
        /// </summary>
        public static void ClearApplicationLogon()
        {
            VersionStamp = string.Empty;
            foreach (var ds in OptionManager.Options.DataSources)
            {
                ds.VersionStamp = string.Empty;
            }
            canLockWithApplicationPassword = null;
            canLockWithWindowsPassword = null;
        }

        public static bool EnsureUnlocked()
        {
            // Both the application lock and the data source lock must be clear for the fast path.
            if (!IsLocked && !ConnectionManager.IsLocked)
            {
                return true;
            }

            if (checkingEnsureUnlocked)
            {
                return false;
            }

            checkingEnsureUnlocked = true;

            try
            {
                bool logon = LockManager.ApplicationLogon();

                if (!logon)
                {
                    return false;
                }

                // The data source has its own lock. If unlocking it fails, the application is
                // locked again and minimized so both locks stay in agreement.
                if (ConnectionManager.DataSource != null && ConnectionManager.IsLocked)
                {
                    if (!ConnectionManager.DataSource.Unlock())
                    {
                        Lock(true);
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                // Runs on every exit path, including exceptions, so the guard never stays set.
                checkingEnsureUnlocked = false;
            }
            
        }

        public static void EnterApplicationPassword()
        {
            UIManager.ShowMessage(MsgResources.PleaseChooseAPasswordToProtectYourDataSource);
            ActionManager.ShowOptions(OptionPanel.Security);
            CheckApplicationPasswordPolicy();
        }

        public static bool IsIntegratedSecurityPassword(string password)
        {
            // An empty password or an empty flag never counts as a match.
            if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(IntegratedFlag))
            {
                return false;
            }

            return password == IntegratedFlag;
        }

        public static void Lock(bool minimize)
        {
            // Already locked or nothing to lock with returns early, so repeated calls do not
            // minimize the window again.
            if (!CanLockApplication || IsLocked)
            {
                return;
            }

            IsLocked = true;
            IsLockedYubikey = true;
            IsLockedGoogleAuthenticator = true;

            if (minimize)
            {
                UIManager.MinimizeApplication(UIManager.FrmMain, true);
            }

            // Also locks the current data source, which EnsureUnlocked later unlocks separately.
            ConnectionManager.DataSource.Lock();
        }

        public static void SaveApplicationLogon(string password)
        {
            // Stores only the MD5 hash. Passing IntegratedValue stores IntegratedFlag and so
            // selects Windows logon. The caches are cleared after saving so the new hash takes
            // effect.
            VersionStamp = SecurityManager.CalculateMD5(password);
            OptionManager.SaveOptions(false);
            canLockWithApplicationPassword = null;
            canLockWithWindowsPassword = null;
        }

        public static bool ValidateApplicationLogon(string password)
        {
            // The input is hashed and compared with the stored hash. NullToEmpty makes a null
            // value and an empty value compare equal.
            password = SecurityManager.CalculateMD5(password);

            string savedPass;
            ExtractLockInfo(out savedPass);

            return StringUtils.NullToEmpty(password) == StringUtils.NullToEmpty(savedPass);
        }

        public static bool ValidateIntegratedSecurity(string username, string password)
        {
            try
            {
                // Tries local machine accounts first. A false result or an exception there falls
                // through to the domain check, and a domain exception is logged and gives false.
                using (var context = new PrincipalContext(ContextType.Machine))
                {
                    bool validated = context.ValidateCredentials(username, password);

                    if (validated)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
            
            try
            {
                using (var context = new PrincipalContext(ContextType.Domain))
                {
                    return context.ValidateCredentials(username, password);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }
        }

        private static void ExtractLockInfo(out string password)
        {
            // Defaults to empty so every early return yields "no password".
            password = string.Empty;

            if (OptionManager.Options.DataSources.Length == 0)
            {
                return;
            }

            // Each call copies the first data source's stamp into the static VersionStamp, keeping
            // the two in step.
            VersionStamp = OptionManager.Options.DataSources[0].VersionStamp;

            if (string.IsNullOrEmpty(VersionStamp))
            {
                return;
            }

            password = VersionStamp;
        }

        private static bool ValidateApplicationPasswordLogon()
        {
            string pass;
            ExtractLockInfo(out pass);

            if (string.IsNullOrEmpty(pass))
            {
                // When no password is stored, this step passes without a prompt.
                return true;
            }

            // Marked locked before the dialog opens and left locked if the dialog is cancelled or
            // fails.
            IsLocked = true;
            UIManager.MessageShown = true;

            // The stored hash decides which dialog appears: a Windows credential login for
            // IntegratedFlag, otherwise the application password prompt.
            if (IsIntegratedSecurityPassword(pass))
            {
                using (var frm = new FrmIntegratedSecurityLogin())
                {
                    if (frm.ShowDialog(UIManager.FrmMainAsForm()) == DialogResult.OK)
                    {
                        return true;
                    }
                }
            }
            else
            {
                using (var frm = new FrmApplicationLogin(FrmApplicationLogin.ModeEnum.Logon))
                {
                    if (frm.ShowDialog(UIManager.FrmMainAsForm()) == DialogResult.OK)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static bool ValidateYubikeyLogon()
        {
            // When no Yubikey is configured, this step passes.
            if (string.IsNullOrEmpty(yubikey))
            {
                return true;
            }

            using (var frm = new FrmYubicoLogin())
            {
                UIManager.MessageShown = true;
                if (frm.ShowDialog(UIManager.FrmMainAsForm()) == DialogResult.OK)
                {
                    // The serial taken from the stored key and the key entered in the dialog are
                    // handed to YubicoValidator, and a rejection shows an error.
                    bool valid = YubicoValidator.Validate(YubicoValidator.ExtractSerial(yubikey), frm.Key);

                    if (!valid)
                    {
                        UIManager.ShowErrorMessage(MsgResources.UnableToValidateYourYubikey, false);
                    }

                    return valid;
                }
            }

            // Reached when the dialog is cancelled, which counts as a failure.
            return false;
        }

        private static bool ValidateGoogleAuthenticatorLogon()
        {
            // When no Google Authenticator secret is configured, this step passes.
            if (string.IsNullOrEmpty(googleAuthenticator))
            {
                return true;
            }

            using (var frm = new FrmGoogleAuthenticatorLogin())
            {
                UIManager.MessageShown = true;
                if (frm.ShowDialog(UIManager.FrmMainAsForm()) == DialogResult.OK)
                {
                    // The entered code is checked against the stored secret, and a mismatch shows
                    // an error message before returning false.
                    bool valid = GoogleAuthenticatorHelper.IsValid(googleAuthenticator, frm.Key, 1);

                    if (!valid)
                    {
                        UIManager.ShowErrorMessage(MsgResources.UnableToValidateYourGoogleAuthenticator, false);
                    }

                    return valid;
                }
            }

            return false;
        }
    }
}
