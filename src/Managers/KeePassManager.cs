/*
 * Connects to an external KeePass process through a plugin that it reaches via a remoting proxy.
 * It checks whether the plugin is installed and current, finds and version-checks the KeePass
 * executable, starts it and waits on a dialog. It then queries entries or selects a database
 * through the proxy. Installing the plugin is split in two: part A downloads the archive, writes a
 * two-line temp file and relaunches this executable elevated with the "KEEPASS" argument. Part B
 * reads that file and unzips, using exit codes 1 and 2 that StartRdmAdminKeePass turns into error
 * messages. Shared state is the cached plugin status, the one-time out-of-date prompt flag and the
 * last started KeePass process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using System.Diagnostics;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class KeePassManager
    {
        /// <summary>
        /// Outcomes of EnsureKeePassIsPresent; UserAbort is also returned when KeePass is valid but
        /// startProcess is false.
        /// </summary>
        public enum KeePassStatus
        {
            Running,
            NotRunning,
            UserAbort,
            WrongVersion
        }

        /// <summary>
        /// Add-on identifier used to ask AddOnManager for both the plugin download URL and its
        /// latest published version.
        /// </summary>
        const string KeePassPluginId = "390bdaab-f29b-4849-811a-fd8f590b785e";
        /// <summary>
        /// Set on each start by EnsureKeePassIsPresent so the process can be killed if the waiting
        /// dialog does not end with OK.
        /// </summary>
        private static Process keePassProcess;
        /// <summary>
        /// Read only to append the KeePass folder to the error messages shown by
        /// StartRdmAdminKeePass.
        /// </summary>
        static string InstallationPath
        {
            get
            {
                return InstallationPathManager.GetPath(KeePassCredentialResolverConnectionTypeDescriptor.ApplicationName, true);
            }
        }

        /// <summary>
        /// Checks run in order and each can return early: plugin state, the option switch, a live
        /// proxy answer, locating the executable, its version, and finally starting KeePass and
        /// waiting.
        /// </summary>
        public static KeePassStatus EnsureKeePassIsPresent(bool usingDefaultDatabase, bool startProcess = true)
        {
            // Get KeePass status
            if (KeePassPluginState() == KeePassPluginStatus.NotInstalled)
            {
                // A missing plugin means there is nothing to talk to, so KeePass is never started;
                // note that KeePassPluginState may first prompt to update an outdated plugin.
                return KeePassStatus.NotRunning;
            }

            // With the option off, Running is reported without any check, so later proxy calls are
            // left to fail and report on their own.
            if (!OptionManager.Options.EnsureKeePassPresent)
            {
                return KeePassStatus.Running;
            }

            if (IsActive(usingDefaultDatabase))
            {
                return KeePassStatus.Running;
            }

            // The path may come back empty when not configured; only then, and only if the
            // executable is also missing, is the user asked to configure it.
            var path = InstallationPathManager.GetPath(KeePassCredentialResolverConnectionTypeDescriptor.ApplicationName, true, true, false);
            var install = FileUtils.Combine(path, KeePassCredentialResolverConnectionTypeDescriptor.ApplicationFileName);
            // If a path exists but the executable is not in it, no prompt is shown and the check
            // below returns NotRunning.
            if (!File.Exists(install) && string.IsNullOrEmpty(path)) 
            {
                // KeePassPlugin might be installed somewhere else (portable plugin or alternative app dir)
                if (!InstallationPathManager.EnsureConfigured(KeePassCredentialResolverConnectionTypeDescriptor.ApplicationName, true)) return KeePassStatus.NotRunning;
                path = InstallationPathManager.GetPath(KeePassCredentialResolverConnectionTypeDescriptor.ApplicationName, true, true, false);
                install = FileUtils.Combine(path, KeePassCredentialResolverConnectionTypeDescriptor.ApplicationFileName);
            }

            if (!File.Exists(install))
            {
                return KeePassStatus.NotRunning;
            }

			// if version of KeePass can't be retrieved (maybe anit-virus prevent us from getting the version, it's the only reason I can think of currently),
			// then we don't know if it's the good version, so it's better to warn user than using a wrong version of KeePass.
			var version = FileUtils.GetFileVersion(install);
            if (string.IsNullOrEmpty(version) || getVersion(version) == new Version("0.0.0.0")) {
				UIManager.ShowErrorMessage(MsgResources.UnableToRetrieveKeePassVersion);
				return KeePassStatus.WrongVersion;
			}
			else
			{
				if (getVersion(version) < new Version("2.0.0.0"))
				{
					return KeePassStatus.WrongVersion;
				}
			}

            // We do not want to try to start KeePass. Just warn for the plugin. We are probably loading the local datatsource view
            if (!startProcess)
            {
                return KeePassStatus.UserAbort;
            }

            // Start KeePass
            try
            {
                // Process.Start can return null, which is why the kill below checks for null
                // first.
                keePassProcess = Process.Start(install);
                using (var frmWaitingForKeePass = new FrmWaitingForKeePass(usingDefaultDatabase))
                {
                    // The dialog is modal over the owner form; only an OK result counts as
                    // Running, and anything else is treated as the user giving up.
                    var dialogResult = frmWaitingForKeePass.ShowDialog(UIManager.OwnerForm);
                    if (dialogResult == DialogResult.OK)
                    {
                        return KeePassStatus.Running;
                    }
                    else
                    {
						// Kill KeePass process to avoid the "Jump to opened database" if user retry to open a KeePass entry and relaunch RDM.
						if (keePassProcess != null && !BusinessHelper.HasExited(keePassProcess)) keePassProcess.Kill();
                        return KeePassStatus.UserAbort;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while starting the process or showing the dialog is logged at debug
                // level and reported as NotRunning.
                LogManager.LogDebugError(ex);
                return KeePassStatus.NotRunning;
            }
        }

        /// <summary>
        /// Returns uuid/title pairs from the plugin; the array is empty, never null, whenever
        /// KeePass is not running, selection fails or the call throws.
        /// </summary>
        public static KeyValuePair<string, string>[] GetEntries(string databasePath)
        {
            // Ensure KeePass is present
            var status = EnsureKeePassIsPresent(string.IsNullOrEmpty(databasePath));
            var list = new List<KeyValuePair<string, string>>();
            if (status != KeePassStatus.Running) return list.ToArray();

            if (!string.IsNullOrEmpty(databasePath))
            {
                // SelectDatasource repeats the presence check with usingDefaultDatabase false
                // before asking the plugin to open this file.
                if (!SelectDatasource(databasePath)) return list.ToArray();
            }

            // Call KeePass plugin
            try
            {
                // The reply is one entry per CRLF-separated line, each written as the uuid, a
                // pipe, then the title.
                var groupList = RemoteDesktopManagerCredentialCommunicator.Proxy.GetItems();
                if (!string.IsNullOrEmpty(groupList))
                {
                    var group = groupList.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var subgroup in group)
                    {
                        // Example: "abc|Web|Mail" splits into three parts; the uuid is "abc" and
                        // the loop rejoins the title as "Web|Mail". A line of just "abc" gives an
                        // empty title.
                        var entry = subgroup.Split('|');
                        var title = string.Empty;

                        if (entry.Length > 0)
                        {
                            var uuid = entry[0];
                            if (entry.Length > 1)
                            {
                                title = entry[1];
                            }
                            for (int i = 2; i < entry.Length; i++)
                            {
                                title = title + "|" + entry[i]; //if | in title
                            }

                            list.Add(new KeyValuePair<string, string>(uuid, title));
                        }
                    }
                }
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                // A remoting failure usually means no database is open in KeePass; entries already
                // collected before an exception are still returned.
                UIManager.ShowErrorMessage(MsgResources.UnableToCommunicateWithKeePassPleaseVerifyDatabaseIsOpened);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Returns null when the folder is not configured, the plugin file is absent or has no
        /// version; an unparsable version yields 0.0.0.0.
        /// </summary>
        public static Version GetInstalledKeePassPluginVersion()
        {
            // We always keep the KeePassPlugin in the same directory than the KeePass executable to allow comunication
            // Otherwise we will have to deal with .Net Remoting loading the assembly from a second location and failing to call it.
            if (!InstallationPathManager.EnsureConfigured(KeePassCredentialResolverConnectionTypeDescriptor.ApplicationName)) return null;
            var keepassDir = InstallationPathManager.GetPath(KeePassCredentialResolverConnectionTypeDescriptor.ApplicationName);

            string plugin = FileUtils.Combine(keepassDir, KeePassCredentialResolverConnectionTypeDescriptor.KeePassPlugin);
            if (File.Exists(plugin))
            {
                var version = FileUtils.GetFileVersion(plugin);
                if (string.IsNullOrEmpty(version)) return null;
                return getVersion(version);
            }
            return null;
        }

        /// <summary>
        /// An empty database path passes the existence check as the default database; the uuid
        /// match ignores case and the title is passed through Normalize.
        /// </summary>
        public static string GetName(string databasePath, string uuid)
        {
            if (!KeePassDatabaseExists(databasePath))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindKeePassDatabase);
                return null;
            }

            if (string.IsNullOrEmpty(uuid)) return null;

            KeyValuePair<string, string>[] entries = GetEntries(databasePath);
            foreach (KeyValuePair<string, string> entry in entries)
            {
                if (entry.Key.ToUpper() == uuid.ToUpper())
                {
                    return Normalize(entry.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// Cleared once the user declines the update prompt, so an outdated plugin is asked about
        /// at most once per process.
        /// </summary>
        static bool firstTimeOutOfDate = true;
        /// <summary>
        /// Cache for KeePassPluginState; Undefined forces a fresh check, and
        /// InstallKeePassPluginPartA resets it so a new install is re-read.
        /// </summary>
        static KeePassPluginStatus lastKeePassPluginStatus = KeePassPluginStatus.Undefined;
        /// <summary>
        /// Returns true only if the download, temp file write and elevated relaunch all succeed;
        /// update skips the overwrite question.
        /// </summary>
        public static bool InstallKeePassPluginPartA(bool update = false)
        {
            lastKeePassPluginStatus = KeePassPluginStatus.Undefined;
            // We always keep the KeePassPlugin in the same directory than the KeePass executable to allow comunication
            // Otherwise we will have to deal with .Net Remoting loading the assembly from a second location and failing to call it.
            var keepassDir = InstallationPathManager.GetPath(KeePassCredentialResolverConnectionTypeDescriptor.ApplicationName);

            string connector = FileUtils.Combine(keepassDir, KeePassCredentialResolverConnectionTypeDescriptor.KeePassConnector);
            string plugin = FileUtils.Combine(keepassDir, KeePassCredentialResolverConnectionTypeDescriptor.KeePassPlugin);
            // Both the connector and the plugin must be present to count as installed, matching
            // KeePassPluginState.
            if (File.Exists(connector) && File.Exists(plugin) && !update)
            {
                if (!UIManager.ShowConfirmationMessage(MsgResources.ThePluginIsAlreadyInstalledDoYouWantToOverwriteIt))
                {
                    return false;
                }
            }

            var url = AddOnManager.GetBinairiesUrl(KeePassPluginId);

            if (string.IsNullOrEmpty(url))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToRetrieveThePluginInformation);
                return false;
            }

            // The archive keeps the last segment of the URL as its name inside the temp directory.
            var zipExe = Path.GetFileName(url);
            if (string.IsNullOrEmpty(zipExe)) return false;
            zipExe = Path.Combine(FileManager.TempDirectory, zipExe);

            try
            {
                var webClient = new WebClient();
                webClient.DownloadFile(url, zipExe);
                // Tracked only after the download succeeded.
                TrackingManager.TrackKeePassPluginDownload();
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToRetrieveX, url));
                return false;
            }

            try
            {
                // Line order matters: InstallKeePassPluginPartB reads the KeePass folder from the
                // first line and the archive path from the second.
                string tmpIni = Path.Combine(FileManager.TempDirectory, "keePassTmpIni");
                File.WriteAllLines(tmpIni, new string[] { keepassDir, zipExe });
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                UIManager.ShowErrorMessage(MsgResources.UnableToWriteTempFile);
                return false;
            }

            // The install result is whatever the elevated run reports through its exit code.
            return StartRdmAdminKeePass();
        }

        /// <summary>
        /// Returns true only when unzipping succeeds; otherwise it ends the whole process with code
        /// 1 for a failed unzip or 2 for any exception, such as a missing temp file.
        /// </summary>
        public static bool InstallKeePassPluginPartB()
        {
            try
            {
                string tmpIni = Path.Combine(FileManager.TempDirectory, "keePassTmpIni");
                string[] data = File.ReadAllLines(tmpIni);
                string keepassDir = data[0];
                string zipExe = data[1];
                if (ZipHelper.UnzipFile(zipExe, keepassDir)) return true;
                Environment.Exit(1);
            }
            catch (Exception)
            {
                Environment.Exit(2);
            }
            return false;
        }

        /// <summary>
        /// Any non-null reply from the proxy counts as active; an exception, such as no plugin
        /// listening, is logged and counts as inactive.
        /// </summary>
        public static bool IsActive(bool usingDefaultDatabase)
        {
            try
            {
                string databasePath = string.Empty;
                // The plugin receives an empty string for the default database and null otherwise.
                if (!usingDefaultDatabase) databasePath = null;
                
                // We don't want to set KeePass database unless we open it without default DB.
                // Use IsActive to see if plugin is active without modifying what's open
                string status = RemoteDesktopManagerCredentialCommunicator.Proxy.GetItemData(databasePath);
                if (status == null) return false;
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return false;
            }
        }

        /// <summary>
        /// Reports Installed, OutOfDate or NotInstalled, caching the answer; it may show an update
        /// prompt and run the update.
        /// </summary>
        public static KeePassPluginStatus KeePassPluginState()
        {
            // Returning the cached status avoids rereading file versions and prompting again on
            // each call.
            if (lastKeePassPluginStatus != KeePassPluginStatus.Undefined) return lastKeePassPluginStatus;

            if (!InstallationPathManager.EnsureConfigured(KeePassCredentialResolverConnectionTypeDescriptor.ApplicationName))
            {
                lastKeePassPluginStatus = KeePassPluginStatus.NotInstalled;
                return KeePassPluginStatus.NotInstalled;
            }

            var keepassDir = InstallationPathManager.GetPath(KeePassCredentialResolverConnectionTypeDescriptor.ApplicationName);

            string connector = FileUtils.Combine(keepassDir, KeePassCredentialResolverConnectionTypeDescriptor.KeePassConnector);
            string plugin = FileUtils.Combine(keepassDir, KeePassCredentialResolverConnectionTypeDescriptor.KeePassPlugin);
            if (File.Exists(connector) && File.Exists(plugin))
            {
                var pluginVersionInstalled = FileUtils.GetFileVersion(plugin);
                var versionToInstall = AddOnManager.GetLastVersion(KeePassPluginId);

                // A plugin file with no readable version is treated as not installed.
                if (string.IsNullOrEmpty(pluginVersionInstalled))
                {
                    lastKeePassPluginStatus = KeePassPluginStatus.NotInstalled;
                    return KeePassPluginStatus.NotInstalled;
                }

                // Without a known latest version nothing can be compared, so the plugin is taken
                // as installed.
                if (string.IsNullOrEmpty(versionToInstall))
                {
                    lastKeePassPluginStatus = KeePassPluginStatus.Installed;
                    return KeePassPluginStatus.Installed;
                }

                if (getVersion(pluginVersionInstalled) < getVersion(versionToInstall))
                {
                    // The flag is tested first, so after the user has declined once the question
                    // is no longer shown.
                    if (firstTimeOutOfDate && UIManager.ShowYesNoQuestionMessage(UIResources.lblKeePassPluginOutOfDate + Environment.NewLine + MsgResources.DoYouWantToUpdateItNow) == DialogResult.Yes)
                    {
                        // The update path runs InstallKeePassPluginPartA, which resets the cache;
                        // the status set here replaces it.
                        if (!UpdateKeepassPlugin())
                        {
                            lastKeePassPluginStatus = KeePassPluginStatus.OutOfDate;
                            return KeePassPluginStatus.OutOfDate;
                        }
                        else
                        {
                            lastKeePassPluginStatus = KeePassPluginStatus.Installed;
                            return KeePassPluginStatus.Installed;
                        }
                    }
                    firstTimeOutOfDate = false;
                    lastKeePassPluginStatus = KeePassPluginStatus.OutOfDate;
                    return KeePassPluginStatus.OutOfDate;
                }

                lastKeePassPluginStatus = KeePassPluginStatus.Installed;
                return KeePassPluginStatus.Installed;
            }
            
            lastKeePassPluginStatus = KeePassPluginStatus.NotInstalled;
            return KeePassPluginStatus.NotInstalled;
        }

        /// <summary>
        /// Turns the plugin's escape token back into a backslash; null and empty values are
        /// returned unchanged.
        /// </summary>
        public static string Normalize(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Replace("@@||@@", "\\");
        }

        /// <summary>
        /// Returns the uuid picked in the selection dialog, or null if the database file is missing
        /// or the dialog is cancelled.
        /// </summary>
        public static string SelectKeePassEntry(string keePassFilename, string filter = null)
        {
            if (!KeePassDatabaseExists(keePassFilename))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindKeePassDatabase);
                return null;
            }

            using (var frmSelectKeepassEntry = new FrmSelectKeePassEntry(filter))
            {
                frmSelectKeepassEntry.DatabasePath = keePassFilename;
                if (frmSelectKeepassEntry.ShowDialog() == DialogResult.OK)
                {
                    return frmSelectKeepassEntry.KeepassUuid;
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        /// Relaunches this executable through the shell with the "runas" verb so Windows asks for
        /// elevation, passing "KEEPASS" as the argument.
        /// </summary>
        public static bool StartRdmAdminKeePass()
        {
            bool returnValue = true;

            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo(FileManager.ExecutablePath);
                processStartInfo.UseShellExecute = true;
                processStartInfo.Verb = "runas";
                processStartInfo.Arguments = "KEEPASS";

                Process process = Process.Start(processStartInfo);

                if (process != null)
                {
                    // Waits at most 20 seconds; a process still running after that gives false
                    // with no message.
                    process.WaitForExit(20000); //wait for RDM.Exe command to finish
                    process.Refresh();
                    if (!BusinessHelper.HasExited(process)) return false;
                    // Codes 1 and 2 match those set by InstallKeePassPluginPartB; any other code,
                    // including 0, keeps the result true.
                    switch (process.ExitCode)
                    {
                        case 1:
                            UIManager.ShowErrorMessage(MsgResources.KeePassPluginInstallationFailed + "\r\n\r\n" + KeePassManager.InstallationPath);
                            returnValue = false;
                            break;
                        case 2:
                            UIManager.ShowErrorMessage(MsgResources.TheKeePassApplicationDirectorySeemsToBeReadOnlyPleaseClose + "\r\n\r\n" + KeePassManager.InstallationPath);
                            returnValue = false;
                            break;
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Process.Start throws this exception, for example, when the user refuses the
                // elevation prompt.
                returnValue = false;

                UIManager.ShowErrorMessage(MsgResources.YouNeedAdministratorRightsToInstallKeePassPluginContactYour + "\r\n\r\n" + KeePassManager.InstallationPath);
            }
            return returnValue;
        }

        /// <summary>
        /// Null or empty counts as present because it stands for the default database.
        /// </summary>
        private static bool KeePassDatabaseExists(string keePassFilename)
        {
            if (string.IsNullOrEmpty(keePassFilename)) return true;
            return File.Exists(keePassFilename);
        }

        /// <summary>
        /// True for an empty path or when the plugin returns a non-empty answer; false when KeePass
        /// is not running or the call fails.
        /// </summary>
        private static bool SelectDatasource(string databasePath)
        {
            // No need to change databasePath database selection
            if (string.IsNullOrEmpty(databasePath)) return true;

            // Ensure KeePass is present
            if (EnsureKeePassIsPresent(false) != KeePassStatus.Running) return false;
            try
            {
                var result = RemoteDesktopManagerCredentialCommunicator.Proxy.SelectDatasource(databasePath);
                return !string.IsNullOrEmpty(result);
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToCommunicateWithKeePassPleaseVerifyDatabaseIsOpened);
            }
			catch (Exception ex)
			{
				LogManager.LogSilentError(ex);
			}
			return false;
        }

        /// <summary>
        /// Asks for the KeePass folder if needed, then reinstalls through InstallKeePassPluginPartA
        /// without the overwrite question.
        /// </summary>
        private static bool UpdateKeepassPlugin()
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(KeePassCredentialResolverConnectionTypeDescriptor.ApplicationName))
                return false;
            if (InstallKeePassPluginPartA(update: true))
            {
                UIManager.ShowMessage(MsgResources.PluginHasBeenInstalledSuccessfully);
				return true;
            }
            return false;
        }

		private static Version getVersion(string version)
		{
			try
			{
				return new Version(version);
			}
			catch (Exception ex)
			{
				LogManager.LogSilentError(ex);
				LogManager.LogSilentError("getVersion with version =\"" + version + "\"");
				return new Version("0.0.0.0");
			}
		}
    }
}
