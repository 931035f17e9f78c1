/*
 * Finds, starts and queries a separate password vault application for the remote desktop manager.
 * EnsureIsPresent probes the vault through a proxy call and only launches the executable when that
 * probe fails and the option requiring the vault is on. It then waits on a modal dialog until the
 * user confirms or cancels. GetEntries and GetName go through EnsureIsPresent before reading the
 * vault's item list, so a lookup may start the application. The static process handle and
 * PVMStartedLocally flag hold a locally started instance so that StopPVM can later kill it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Daldevel.Utils;
using System.IO;
using System.Security.Cryptography;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Manager for communication with PasswordVaultManager application
    /// </summary>
    public static class PVMManager
    {

        #region Enum

        /// <summary>
        /// Outcome of EnsureIsPresent; UserAbort means the user cancelled the waiting dialog, kept
        /// apart from NotRunning, which covers a missing executable, a failed configuration or a
        /// launch exception.
        /// </summary>
        public enum PasswordVaultManagerStatus
        {
            Running = 0,
            NotRunning = 1,
            UserAbort = 2,
        }

        #endregion

        #region Classe

        public class PVMInfo
        {
            public PVMInfo(string id, string name, string userName)
            {
                this.ID = id;
                this.Name = name;
                this.UserName = userName;
            }

            public string ID { get; set; }

            public string Name { get; set; }

            public string UserName { get; set; }
        }

        #endregion

        #region Field

        /// <summary>
        /// Handle of the last process launched by EnsureIsPresent, kept after the method returns so
        /// StopPVM can kill it; stays null if the vault was already reachable.
        /// </summary>
        private static Process passwordVaultManagerProcess = null;

        #endregion

        #region Property

        /// <summary>
        /// Set to true only when the waiting dialog returns OK after a local launch, and reset only
        /// when StopPVM actually kills the process.
        /// </summary>
        public static bool PVMStartedLocally { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Make sure the PasswordVaultManager is running
        /// </summary>
        public static PVMManager.PasswordVaultManagerStatus EnsureIsPresent()
        {        
            // A successful probe or a disabled option both count as Running, so callers skip the
            // launch without learning whether the vault is really available.
            if (PVMManager.IsActive() || !OptionManager.Options.EnsurePasswordVaultManagerPresent)
            {
                return PVMManager.PasswordVaultManagerStatus.Running;
            }

            string passwordVaultManagerPath = InstallationPathManager.GetPath(PasswordVaultManagerCredentialResolverConnectionTypeDescriptor.ApplicationName, true, true, false);
            string passwordVaultManagerFullPath = FileUtils.Combine(passwordVaultManagerPath, PasswordVaultManagerCredentialResolverConnectionTypeDescriptor.ApplicationFileName);

            // Configuration is requested only when the resolved path is empty; a configured path
            // whose executable is missing skips this and returns NotRunning below.
            if (!System.IO.File.Exists(passwordVaultManagerFullPath) && string.IsNullOrEmpty(passwordVaultManagerPath))
            {
                if (!InstallationPathManager.EnsureConfigured(PasswordVaultManagerCredentialResolverConnectionTypeDescriptor.ApplicationName, true))
                {
                    return PVMManager.PasswordVaultManagerStatus.NotRunning;
                }
                else
                {
                    // After the user configures the installation, the path is resolved again so
                    // the existence check below uses the new location.
                    passwordVaultManagerPath = InstallationPathManager.GetPath(PasswordVaultManagerCredentialResolverConnectionTypeDescriptor.ApplicationName, true, true, false);
                    passwordVaultManagerFullPath = FileUtils.Combine(passwordVaultManagerPath, PasswordVaultManagerCredentialResolverConnectionTypeDescriptor.ApplicationFileName);
                }
            }

            // if it is not running, we start the PVM
            if (!System.IO.File.Exists(passwordVaultManagerFullPath))
            {
                return PVMManager.PasswordVaultManagerStatus.NotRunning;
            }

            try
            {
                passwordVaultManagerProcess = Process.Start(passwordVaultManagerFullPath);

                using (FrmWaitingForPasswordVaultManager frm = new FrmWaitingForPasswordVaultManager())
                {
                    // Blocks until the dialog closes; OK is treated as confirmation that the vault
                    // is ready.
                    DialogResult dr = frm.ShowDialog(UIManager.OwnerForm);

                    if (dr == DialogResult.OK)
                    {
                        PVMStartedLocally = true;

                        return PVMManager.PasswordVaultManagerStatus.Running;
                    }
                    else
                    {
                        // user decide to abort the process
                        if (passwordVaultManagerProcess != null && !BusinessHelper.HasExited(PVMManager.passwordVaultManagerProcess))
                        {
                            // On cancel, the just-started process is killed if still alive, so no
                            // orphan instance remains; PVMStartedLocally stays unchanged.
                            passwordVaultManagerProcess.Kill();                            
                        }

                        return PVMManager.PasswordVaultManagerStatus.UserAbort;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);

                return PVMManager.PasswordVaultManagerStatus.NotRunning;
            }
        }

        public static PVMManager.PVMInfo[] GetEntries()
        {
            // The status is ignored; if the vault is still unreachable, the proxy call below
            // throws and is handled by the catch blocks.
            PVMManager.EnsureIsPresent();

            List<PVMInfo> items = new List<PVMInfo>();

            try
            {
                string entries = PasswordVaultManagerCredentialCommunicator.Proxy.GetItems();

                if (!string.IsNullOrEmpty(entries))
                {
                    // The proxy returns one item per CRLF-separated line; blank lines are dropped.
                    string[] multiples = entries.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (var item in multiples)
                    {
                        // An escaped "@@||@@" inside a field is swapped for a placeholder so the
                        // pipe split does not cut it. For "abc|user@@||@@x|Srv", the split gives
                        // "abc", "user@@$$@@x" and "Srv", and the second field is restored to
                        // "user@@||@@x".
                        string modifiedValue = item.Replace("@@||@@", "@@$$@@");

                        var names = modifiedValue.Split('|');

                        string userName = string.Empty;

                        if (names.Length > 0) 
                        {
                            string uuid = names[0];

                            if (names.Length > 1)
                            {
                                userName = names[1].Replace("@@$$@@", "@@||@@");                                
                            }

                            string name = string.Empty;

                            if (names.Length > 2)
                            {
                                name = names[2];
                            }

                            // Fields missing from a short line stay as empty strings rather than
                            // causing an error.
                            items.Add(new PVMInfo(uuid, userName, name));
                        }
                    }
                }          
            }
            catch (System.Runtime.Remoting.RemotingException ex)
            {
                LogManager.LogDebugError(ex);
                // A remoting failure is reported to the user as a database that is not open; any
                // other exception is only logged. Either way the entries collected so far, often
                // none, are returned.
                UIManager.ShowErrorMessage(MsgResources.UnableToCommunicateWithPassswordVaultManagerPleaseVerifyDatabaseIsOpened, false);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }

            return items.ToArray();
        }

        /// <summary>
        /// Get the name from a uuid
        /// </summary>
        /// <param name="uuid">UUID</param>
        /// <returns>Name of the password inside the PasswordVaultManager</returns>
        public static string GetName(string uuid)
        {
            // Returns null for a null or empty id and when no entry matches.
            if (string.IsNullOrEmpty(uuid))
            {
                return null;
            }

            // Re-reads the whole list from the vault on each call, which can trigger a launch
            // through EnsureIsPresent.
            PVMManager.PVMInfo[] items = PVMManager.GetEntries();

            foreach (var item in items)
            {
                // Ids are compared case-insensitively by upper-casing both sides; the first match
                // wins.
                if (item.ID.ToUpper() == uuid.ToUpper())
                {
                    return PVMManager.Normalize(item.Name);
                }
            }

            return null;
        }

        /// <summary>
        /// Check if the PasswordVaultManager is running
        /// </summary>
        public static bool IsActive()
        {
            try
            {
                // The result is discarded; the call serves only as a reachability probe, and any
                // exception means not active.
                PasswordVaultManagerCredentialCommunicator.Proxy.GetItems();

                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return false;
            }
        }

        /// <summary>
        /// Normal name from PasswordVaultManager, same as KeePass so we can use the KeePass parser
        /// </summary>
        public static string Normalize(string value)
        {
            // do the same than KeePass
            return KeePassManager.Normalize(value);
        }

        public static void StopPVM()
        {
            // Only a process started by EnsureIsPresent can be stopped; a vault that was already
            // running is never touched.
            if (passwordVaultManagerProcess != null && !BusinessHelper.HasExited(passwordVaultManagerProcess))
            {
                passwordVaultManagerProcess.Kill();
                PVMStartedLocally = false;
            }
        }

        #endregion
    }
}
