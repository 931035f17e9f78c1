/*
 * Opens 1Password keychains for credential connections and lets the user pick an entry from one.
 * Database passphrases typed at a prompt are kept in a static in-memory cache keyed by database
 * name, so later opens of the same database in this process skip the prompt.
 * SelectOnePasswordEntry gets a keychain through the connection-based GetKeyChain, shows a
 * selection dialog, and looks up the chosen item by UUID. Failures are logged and result in null,
 * sometimes with a message to the user.
 */
#region

using System;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using OnePasswordManagement;
using Daldevel.Utils;

#endregion

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class OnePasswordManager
    {
        public enum OnePasswordStatus
        {
            Running,
            NotInstalled,
            NotRunning,
            UserAbort,
            WrongVersion
        }

        /// <summary>
        /// Lives for the whole process and is keyed by the database name exactly as given.
        /// </summary>
        private static readonly Dictionary<string, SecureString> OnePasswordCredentialCache = new Dictionary<string, SecureString>();

        public static KeychainItem SelectOnePasswordEntry(CredentialsConnection credentialConnection)
        {
            Keychain keyChain = null;

            if (!string.IsNullOrEmpty(credentialConnection.OnePasswordDatabase))
            {
                try
                {
                    keyChain = GetKeyChain(credentialConnection);
                }
                catch (ArgumentException exception)
                {
                    if (exception.ParamName == "folder")
                    {
                        LogManager.LogSilentError(exception, true);
                        UIManager.ShowMessage(MsgResources.UnableToOpenOnePasswordDataFolder);
                        return null;
                    }
                }
                catch (Exception exception)
                {
                    LogManager.LogSilentError(exception, true);
                    return null;
                }
            }

            // This also covers a blank database name and a cancelled passphrase prompt, since both
            // leave keyChain null.
            if (keyChain == null)
            {
                LogManager.LogSilentError("Unable to get KeyChain");
                return null;
            }

            var uuid = string.Empty;

            using (var frm = new FrmSelectOnePasswordEntry(keyChain, credentialConnection.OnePasswordDatabase))
            {
                // When the dialog is not confirmed, uuid stays empty and is still passed to
                // TryGetItem.
                frm.ShowDialog();

                if (frm.DialogResult == DialogResult.OK)
                {
                    uuid = frm.OnePasswordUuid;
                }
            }

            KeychainItem entry;
            var result = keyChain.TryGetItem(uuid, out entry);

            if (!result)
            {
                LogManager.LogSilentError("Unable to find credential in 1Password : " + credentialConnection.OnePasswordName);

                UIManager.ShowMessage(MsgResources.UnableToLoadOnePasswordEntryHasItBeenDeleted);

                return null;
            }

            return entry;
        }

        public static void AddDatabasePassword(string databaseName, SecureString password)
        {
            // A later passphrase for the same database replaces the cached one.
            if (OnePasswordCredentialCache.ContainsKey(databaseName))
            {
                OnePasswordCredentialCache[databaseName] = password;
            }
            else
            {
                OnePasswordCredentialCache.Add(databaseName, password);
            }
        }

        /// <summary>
        /// Gets the database password from the cache
        /// </summary>
        public static SecureString GetDatabasePassword(string databaseName)
        {
            return OnePasswordCredentialCache.ContainsKey(databaseName) ? OnePasswordCredentialCache[databaseName] : null;
        }

        public static Keychain GetKeyChain(string databaseName, string password)
        {
            // Only this overload expands variables in the path; the other overloads pass the name
            // through unchanged.
            var dbPath = VariableManager.ExpandVariables(databaseName); //1Password files could contain macro

            return new Keychain(dbPath, password);
        }

        public static Keychain GetKeyChain(string databaseName)
        {
            // A cached passphrase opens the keychain without prompting.
            if (HasDatabasePassword(databaseName))
            {
                return new Keychain(databaseName, StringUtils.SecureStringToString(OnePasswordCredentialCache[databaseName]));
            }

            using (var frm = new FrmOnePasswordPassphrase(databaseName))
            {
                frm.ShowDialog();

                if (frm.DialogResult == DialogResult.OK)
                {
                    // The passphrase is cached before the keychain is opened, so a passphrase that
                    // fails to open it stays cached.
                    AddDatabasePassword(databaseName, StringUtils.ToSecureString(frm.Passphrase));

                    return new Keychain(databaseName, frm.Passphrase);
                }
            }

            // Returns null when the prompt is cancelled.
            return null;
        }

        public static Keychain GetKeyChain(CredentialsConnection credentialsConnection)
        {
            if (string.IsNullOrEmpty(credentialsConnection.OnePasswordDatabase))
                return null;

            // Prompting goes through the cache-aware overload, so "always prompt" only shows the
            // prompt when no passphrase for this database is cached yet. A stored password is used
            // directly and never added to the cache.
            if (credentialsConnection.OnePasswordAlwaysPromptForPassword || string.IsNullOrEmpty(credentialsConnection.OnePasswordDatabasePassword))
            {
                return GetKeyChain(credentialsConnection.OnePasswordDatabase);
            }

            return new Keychain(credentialsConnection.OnePasswordDatabase, credentialsConnection.OnePasswordDatabasePassword);
        }

        public static bool HasDatabasePassword(string databaseName)
        {
            return OnePasswordCredentialCache.ContainsKey(databaseName);
        }
    }
}
