/*
 * Keeps the application's options (Option) and option extension (OptionExtension) as static,
 * lazily created state. It loads them from the current option file, falling back to a backup file,
 * and saves them after first copying the valid current file to a backup. DoLoadOption, called by
 * both PreLoadOptions and LoadOptions, first runs EnsureOptionsExist to seed a missing current
 * file, then deserializes and migrates it. It then runs InitializeOptions and saves if that
 * reports changes. LoadOptions also loads the extension and pushes settings into other managers.
 * Machine-wide overrides are read from the HKLM registry once and cached.
 */
using System;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Win32;
using System.Linq;
using System.Net;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class OptionManager
    {

        /// <summary>
        /// Tri-state form of the IsDevelopmentComputer registry value: None when the value is
        /// absent, otherwise True or False.
        /// </summary>
        public enum IsDevelopmentComputerOverrideValue
        {
            None,
            True,
            False
        }

        /// <summary>
        /// Raised by InitializeOptions, with the Option object as sender, when there are no data
        /// sources. If there is any subscriber, the default SQLite data source is not added.
        /// </summary>
        public static event EventHandler OnInitializeOptions;

        /// <summary>
        /// A null value means the registry has not been read yet. After the first read, the value
        /// is kept for the rest of the process lifetime.
        /// </summary>
        private static bool? alwaysPromptForPassphraseOverride;
        private static bool? disableAutoUpdateOverride;
        private static bool? disableOnlineAccountOverride;
        private static OptionManager.IsDevelopmentComputerOverrideValue? isDevelopmentComputerOverride;
        /// <summary>
        /// Backing fields. The getters create a new instance on first access, so callers never get
        /// null.
        /// </summary>
        private static OptionExtension optionExtensionInternal;
        private static Option optionsInternal;

        public static bool AllowMultiInstance
        {
            get
            {
                // Reads the raw file text on every access instead of using Options, so this works
                // before any options are loaded. It returns false when the file is missing.
                if (!File.Exists(FileManager.CurrentOptionFileName))
                {
                    return false;
                }
                return FileUtils.ReadAllText(FileManager.CurrentOptionFileName).IndexOf("AllowMultiInstance=\"true\"") > 0;
            }
        }

        public static bool AlwaysPromptForPassphraseOverride
        {
            get
            {
                if (!alwaysPromptForPassphraseOverride.HasValue)
                {
                    // The first access reads HKLM and stores the result. Later accesses return the
                    // cached value without touching the registry.
                    alwaysPromptForPassphraseOverride = new bool?(OptionManager.GetAlwaysPromptForPassphraseOverride());
                }
                return alwaysPromptForPassphraseOverride.GetValueOrDefault();
            }
        }

        public static bool DisableAutoUpdateOverride
        {
            get
            {
                if (!disableAutoUpdateOverride.HasValue)
                {
                    disableAutoUpdateOverride = new bool?(OptionManager.GetDisableAutoUpdateOverride());
                }
                return disableAutoUpdateOverride.GetValueOrDefault();
            }
        }

        public static bool DisableOnlineAccountOverride
        {
            get
            {
                if (!disableOnlineAccountOverride.HasValue)
                {
                    disableOnlineAccountOverride = new bool?(OptionManager.GetDisableOnlineAccountOverride());
                }
                return disableOnlineAccountOverride.GetValueOrDefault();
            }
        }

        public static OptionManager.IsDevelopmentComputerOverrideValue IsDevelopmentComputerOverride
        {
            get
            {
                if (!isDevelopmentComputerOverride.HasValue)
                {
                    // Cached the same way as the boolean overrides. None is stored too, so an
                    // absent registry value is not looked up again.
                    isDevelopmentComputerOverride = new OptionManager.IsDevelopmentComputerOverrideValue?(OptionManager.GetIsDevelopmentComputerOverride());
                }
                return isDevelopmentComputerOverride.GetValueOrDefault();
            }
        }

        public static OptionExtension OptionExtension
        {
            get
            {
                if (OptionManager.optionExtensionInternal == null)
                {
                    OptionManager.optionExtensionInternal = new OptionExtension();
                }
                return OptionManager.optionExtensionInternal;
            }
            private set
            {
                OptionManager.optionExtensionInternal = value;
            }
        }

        public static Option Options
        {
            get
            {
                if (OptionManager.optionsInternal == null)
                {
                    OptionManager.optionsInternal = new Option();
                }
                return OptionManager.optionsInternal;
            }
            private set
            {
                OptionManager.optionsInternal = value;
            }
        }

        /// <summary>
        /// Set by DoLoadOption to the UTC last-write time of the current option file, captured
        /// before the file is deserialized.
        /// </summary>
        public static DateTime OriginalOptionFileNameDateTime { get; set; }

        private static string StandardOptionsFileName
        {
            get
            {
                // Every "Free" is removed and ".exe" becomes ".cfg". For example, AppFree.exe
                // under LocalApplicationSubDirectory becomes App.cfg. The path is then placed
                // under the local application data folder.
                string path1 = FileUtils.Combine(FileManager.LocalApplicationSubDirectory, 
                    ApplicationManager.Descriptor.ExecutableName).Replace("Free", string.Empty).Replace(".exe", ".cfg");
                return FileUtils.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), path1);
            }
        }

        /// <summary>
        /// A null import is ignored. Otherwise the options are replaced in memory, saved without
        /// force, and the application restarts.
        /// </summary>
        public static void ApplyImportedOptions(Option importedOptions)
        {
            if (importedOptions != null)
            {
                OptionManager.optionsInternal = importedOptions;
                OptionManager.SaveOptions(false);
                ApplicationManager.RestartApplication();
            }
        }

        public static void BackupCurrentOptionFileName()
        {
            // Overwrites any existing .bak copy.
            File.Copy(FileManager.CurrentOptionFileName, FileManager.CurrentOptionFileName + ".bak", true);
        }

        /// <summary>
        /// Returns null when the user cancels the dialog or the file fails to load. In the failure
        /// case the error is logged and a message is shown.
        /// </summary>
        public static Option GetImportOption()
        {
            string str = GuiHelper.OpenFile("Remote Desktop Manager Configuration Files (*.cfg)|*.cfg", true);
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            Option option = null;
            try
            {
                option = (Option)SerializationManager.LoadObjectFromFile(str, typeof(Option));
            }
            catch (Exception exception1)
            {
                LogManager.LogSilentError(exception1, true);
                UIManager.ShowErrorMessage(MsgResources.UnableToLoadOptionFile, false);
            }
            return option;
        }

        public static void LoadDefaultOption()
        {
            // A missing default file leaves the current Options unchanged.
            if (!File.Exists(FileManager.DefaultConfigurationFileName))
            {
                return;
            }
            try
            {
                OptionManager.Options = (Option)SerializationManager.LoadObjectFromFile(FileManager.DefaultConfigurationFileName, typeof(Option));
            }
            catch (InvalidOperationException exception)
            {
                LogManager.LogSilentError(exception, true);
            }
        }

        /// <summary>
        /// Options must be loaded before the language, style, lock and proxy settings below are
        /// read from them.
        /// </summary>
        public static void LoadOptions()
        {
            OptionManager.DoLoadOption();
            OptionManager.DoLoadOptionExtension();
            LocalizationManager.CurrentLanguage = OptionManager.Options.CurrentLanguage;
            UIManager.UseModernStyle = OptionManager.Options.UseModernStyle || ApplicationManager.IsVault;
            HorizontalPanel.UseModernStyle = UIManager.UseModernStyle;
            // Lock settings come only from the first data source. With no data sources,
            // LockManager is left as it was.
            if (OptionManager.Options.DataSources.Length > 0)
            {
                LockManager.Yubikey = OptionManager.Options.DataSources[0].Yubikey;
                LockManager.GoogleAuthenticator = OptionManager.Options.DataSources[0].GoogleAuthenticator;
            }
            try
            {
                // Any other ProxySettingType leaves WebRequest.DefaultWebProxy untouched. Proxy
                // errors are only logged, so loading continues.
                switch (OptionManager.Options.DefaultProxy.ProxySettingType)
                {
                    case ProxySettingType.Default:
                        WebRequest.DefaultWebProxy = ProxyManager.GetDefaultWebProxy();
                        break;
                    case ProxySettingType.Custom:
                        WebRequest.DefaultWebProxy = ProxyManager.GetCustomWebProxy();
                        break;
                }
            }
            catch (Exception exception)
            {
                LogManager.LogDebugError(exception);
            }
            if (OptionManager.Options.ForceShowSessionListAtStartup)
            {
                // Changes only the in-memory value. It reaches disk at the next save.
                OptionManager.Options.ShowSessionSectionPane = true;
            }
        }

        public static void LoadStandardOptions()
        {
            if (!File.Exists(OptionManager.StandardOptionsFileName))
            {
                return;
            }
            try
            {
                OptionManager.Options =
                    (Option)SerializationManager.LoadObjectFromFile(OptionManager.StandardOptionsFileName,
                                                                    typeof(Option));
                // The hash stored is that of the current option file, not of the standard file
                // that was just read.
                OptionManager.Options.DefaultMD5Hash = FileManager.GetFileMD5Hash(FileManager.CurrentOptionFileName);
            }
            catch (Exception exception)
            {
                LogManager.LogSilentError(exception, true);
            }
        }

        /// <summary>
        /// Lighter early load: only the main options and the language, followed by the trial check.
        /// The extension file and UI settings are not touched.
        /// </summary>
        public static void PreLoadOptions()
        {
            OptionManager.DoLoadOption();
            LocalizationManager.CurrentLanguage = OptionManager.Options.CurrentLanguage;
            RegistrationManager.CheckTrial();
        }

        public static void SaveAllOptions()
        {
            OptionManager.SaveOptions(false);
            OptionManager.SaveOptionExtension();
        }

        public static void SaveOptionExtension()
        {
            if (OptionManager.Options.CollapseOnClose)
            {
                // With CollapseOnClose, the remembered opened nodes are cleared so no
                // expanded-node state is saved.
                OptionManager.OptionExtension.OpenedNodeListByDataSource.Clear();
            }
            // Passes silent as true, so failures to save the extension never show a message.
            OptionManager.DoSaveOptionsObject(FileManager.CurrentOptionExtensionFileName,
                                              FileManager.BackupOptionExtensionFileName, OptionManager.OptionExtension,
                                              true);
        }

        public static void SaveOptions(bool forceSave = false)
        {
            // Unless forced, saving is skipped until the main form is ready. This also silences
            // the unforced SaveOptions calls made during loading and migration.
            if (!UIManager.MainFormReady && !forceSave)
            {
                return;
            }
            OptionManager.DoSaveOptionsObject(FileManager.CurrentOptionFileName, FileManager.BackupOptionFileName,
                                              OptionManager.Options, false);
        }

        public static void SetDataSourceToDefault(Guid datasourceID)
        {
            // Marks the matching data source as default and clears the flag on all others. An
            // unknown ID leaves none marked default.
            foreach (BaseConnectionDataSource dataSource in Options.DataSourceList)
            {
                if (dataSource.ID == datasourceID)
                {
                    dataSource.IsDefault = true;
                }
                else
                {
                    dataSource.IsDefault = false;
                }
            }
        }

        private static void DoLoadOption()
        {
            bool shouldSave = false;
            // Must run before the existence check below. It may copy a file into the current
            // location, or load and save default or standard options.
            OptionManager.EnsureOptionsExist();
            if (File.Exists(FileManager.CurrentOptionFileName))
            {
                OriginalOptionFileNameDateTime = File.GetLastWriteTimeUtc(FileManager.CurrentOptionFileName);
                try
                {
                    Options =
                        (Option)SerializationManager.LoadObjectFromFile(FileManager.CurrentOptionFileName,
                                                                        typeof(Option));
                    MigrateOptions(Options);
                }
                catch (Exception exception)
                {
                    LogManager.LogSilentError(exception, true);
                    // Any failure, whether in deserializing or in MigrateOptions, falls back to
                    // the backup file, or to a fresh Option.
                    OptionManager.LoadBackupOption();
                }
            }
            // Runs even when no option file exists, on whatever Options currently holds, so that
            // defaults are added. The options are saved only when it reports a change.
            if (InitializeOptions(Options))
            {
                shouldSave = true;
            }
            if (shouldSave)
            {
                OptionManager.SaveOptions(false);
            }
        }

        private static void DoLoadOptionExtension()
        {
            if (File.Exists(FileManager.CurrentOptionExtensionFileName))
            {
                try
                {
                    OptionExtension =
                        (OptionExtension)SerializationManager.LoadObjectFromFile(
                            FileManager.CurrentOptionExtensionFileName, typeof(OptionExtension));
                }
                catch (Exception exception)
                {
                    LogManager.LogSilentError(exception, true);
                    OptionManager.LoadBackupOptionExtension();
                }
            }
            // Runs whether or not the extension file exists, so the overrides string always comes
            // from the current OptionExtension.
            ConnectionOverrideManager.ConnectionLocalOverridesSaverString = OptionManager.OptionExtension.ConnectionLocalOverrides;
        }

        /// <summary>
        /// A null data object writes nothing. The existing file is copied to the backup only if it
        /// is valid; a copy failure is only logged. The data is then serialized.
        /// </summary>
        private static void DoSaveOptionsObject(string fileName, string backupFileName, object data, bool silent)
        {
            if (data == null)
            {
                return;
            }
            try
            {

                if (FileUtils.FileIsValid(fileName))
                {
                    try
                    {
                        File.Copy(fileName, backupFileName, true);
                    }
                    catch (Exception exception)
                    {
                        LogManager.LogDebugError(exception);
                    }
                }
                SerializationManager.SaveObjectToFile(fileName, data);
            }
            catch (UnauthorizedAccessException exception)
            {
                LogManager.LogDebugError(exception);
            }
            catch (IOException exception)
            {
                LogManager.LogSilentError(exception, true);
            }

            // A second attempt runs if the first write threw or left an invalid file. Only errors
            // from this attempt can show a message, and only when silent is false.
            if (!FileUtils.FileIsValid(fileName))
            {
                try
                {
                    SerializationManager.SaveObjectToFile(fileName, data);
                }
                catch (UnauthorizedAccessException exception)
                {
                    LogManager.LogDebugError(exception);
                    if (!silent)
                    {
                        UIManager.ShowValidationMessage(MsgResources.ErrorInSave);
                    }
                }
                catch (IOException exception)
                {
                    LogManager.LogDebugError(exception);
                    if (!silent)
                    {
                        UIManager.ShowValidationMessage(MsgResources.ErrorInSave);
                    }
                }
            }
        }

        private static void EnsureOptionsExist()
        {
            // Does nothing when the current option file exists. Otherwise it seeds one from the
            // other storage location, local or roaming, or from the root file, trying them in that
            // order.
            if (File.Exists(FileManager.CurrentOptionFileName))
            {
                return;
            }
            switch (FileManager.OptionSource)
            {
                case FileManager.OptionSourceEnum.LocalApplicationSettings:
                    {
                        if (File.Exists(FileManager.LocalRoamingOptionFileNameRaw))
                        {
                            // File.Copy without overwrite is fine here because the destination was
                            // just found missing.
                            File.Copy(FileManager.LocalRoamingOptionFileNameRaw, FileManager.CurrentOptionFileName);
                        }
                        else if (File.Exists(FileManager.RootOptionFileName))
                        {
                            File.Copy(FileManager.RootOptionFileName, FileManager.CurrentOptionFileName);
                        }
                        break;
                    }
                case FileManager.OptionSourceEnum.RoamingApplicationSettings:
                    {
                        if (File.Exists(FileManager.LocalOptionFileNameRaw))
                        {
                            File.Copy(FileManager.LocalOptionFileNameRaw, FileManager.CurrentOptionFileName);
                        }
                        else if (File.Exists(FileManager.RootOptionFileName))
                        {
                            File.Copy(FileManager.RootOptionFileName, FileManager.CurrentOptionFileName);
                        }
                        break;
                    }
            }

            // True only when the free-edition migration loaded and saved standard options. In that
            // case the default configuration is not applied.
            if (MigrateStandardOptions())
            {
                return;
            }

            // The default configuration is used only if nothing above created the current file.
            if (!File.Exists(FileManager.CurrentOptionFileName) && File.Exists(FileManager.DefaultConfigurationFileName))
            {
                OptionManager.LoadDefaultOption();
                // Records the hash of the default configuration it came from before saving.
                OptionManager.Options.DefaultMD5Hash = FileManager.GetFileMD5Hash(FileManager.DefaultConfigurationFileName);
                OptionManager.SaveOptions(false);
            }
        }

        private static bool GetAlwaysPromptForPassphraseOverride()
        {
            // Each override reads a named value under the install path key in HKLM.
            return RegistryUtils.GetBoolValue(Registry.LocalMachine, ApplicationManager.Descriptor.RegistryInstallPath, "AlwaysPromptForPassphrase");
        }

        private static bool GetDisableAutoUpdateOverride()
        {
            return RegistryUtils.GetBoolValue(Registry.LocalMachine, ApplicationManager.Descriptor.RegistryInstallPath, "DisableAutoUpdate");
        }

        private static bool GetDisableOnlineAccountOverride()
        {
            return RegistryUtils.GetBoolValue(Registry.LocalMachine, ApplicationManager.Descriptor.RegistryInstallPath, "DisableOnlineAccount");
        }

        private static OptionManager.IsDevelopmentComputerOverrideValue GetIsDevelopmentComputerOverride()
        {
            // Read as a nullable bool so that an absent value can be told apart from false.
            bool? nullableBoolValue = RegistryUtils.GetNullableBoolValue(Registry.LocalMachine, ApplicationManager.Descriptor.RegistryInstallPath, "IsDevelopmentComputer");
            if (!nullableBoolValue.HasValue)
            {
                return OptionManager.IsDevelopmentComputerOverrideValue.None;
            }
            bool? nullable1 = nullableBoolValue;
            // True only when the value is present and true. A value of false maps to False, and a
            // missing value has already returned None.
            if ((!nullable1.GetValueOrDefault() ? false : nullable1.HasValue))
            {
                return OptionManager.IsDevelopmentComputerOverrideValue.True;
            }
            return OptionManager.IsDevelopmentComputerOverrideValue.False;
        }

        /// <summary>
        /// Returns true when options changed and should be saved. Default application tools are
        /// added on every call, whatever the result.
        /// </summary>
        private static bool InitializeOptions(Option options)
        {
            ApplicationToolManager.AddDefaultApplicationTools();
            bool needSave = false;
            // An empty data source list is filled either by the OnInitializeOptions subscribers or
            // with a SQLite data source. That source uses Connections.db in the local application
            // directory and takes its name from resources.
            if (options.DataSourceList.Count == 0)
            {
                if (OptionManager.OnInitializeOptions != null)
                {
                    OptionManager.OnInitializeOptions(options, EventArgs.Empty);
                }
                else
                {
                    options.DataSourceList.Add(new SQLiteConnectionDataSource
                                                   {
                                                       Database = Path.Combine(FileManager.LocalApplicationDirectory,
                                                                               "Connections.db"),
                                                       Name = BusinessResources.LocalDataSource
                                                   });
                }
                needSave = true;
            }
            if (options.DeleteOnStartUp.Count > 0)
            {
                // Duplicates are removed and the list is cleared. Each file is then deleted, and
                // any failed path is added back to retry on the next start. needSave is true even
                // if every delete fails.
                var keyArray = options.DeleteOnStartUp.Distinct().ToArray();
                options.DeleteOnStartUp.Clear();
                foreach (string key in keyArray)
                {
                    try
                    {
                        File.Delete(key);
                    }
                    catch (Exception)
                    {
                        options.DeleteOnStartUp.Add(key);
                    }
                }
                needSave = true;
            }
            return needSave;
        }

        private static void LoadBackupOption()
        {
            try
            {
                // An invalid or missing backup, or any error while loading it, results in a new
                // empty Option.
                if (FileUtils.FileIsValid(FileManager.BackupOptionFileName))
                {
                    Options =
                        (Option)SerializationManager.LoadObjectFromFile(FileManager.BackupOptionFileName, typeof(Option));
                    MigrateOptions(Options);
                }
                else
                {
                    Options = new Option();
                }
            }
            catch (Exception exception)
            {
                LogManager.LogSilentError(exception, true);
                Options = new Option();
            }
        }

        private static void LoadBackupOptionExtension()
        {
            try
            {
                if (FileUtils.FileIsValid(FileManager.BackupOptionExtensionFileName))
                {
                    // Same fallback as for the main options, but the extension is not migrated.
                    OptionExtension =
                        (OptionExtension)SerializationManager.LoadObjectFromFile(FileManager.BackupOptionExtensionFileName,
                                                                                 typeof(OptionExtension));
                }
                else
                {
                    OptionExtension = new OptionExtension();
                }
            }
            catch (Exception exception)
            {
                LogManager.LogSilentError(exception, true);
                OptionExtension = new OptionExtension();
            }
        }

        /// <summary>
        /// Templates, data sources and flags are changed on the argument, but the registration
        /// checks read OptionManager.Options. These are the same object in both callers, because
        /// Options is assigned before the call.
        /// </summary>
        private static void MigrateOptions(Option options)
        {
            if (options == null)
            {
                return;
            }

            // Every template is forced to be local and not shared.
            foreach (var item in options.Templates)
            {
                item.SharedTemplate = false;
                item.LocalTemplate = true;
            }

            DataSourceManager.MigrateDataSources(options.DataSourceList);

            // A registration name of "TRIAL" is cleared in the enterprise edition.
            if (OptionManager.Options.RegistrationName == "TRIAL")
            {
                if (RegistrationManager.IsEnterpriseEdition)
                {
                    OptionManager.Options.RegistrationName = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(OptionManager.Options.RegistrationSerial))
            {
                // A serial rejected by License.IsInvalid is cleared.
                if (Business.Licenses.License.IsInvalid(OptionManager.Options.RegistrationSerial))
                {
                    OptionManager.Options.RegistrationSerial = string.Empty;
                }
            }

            // These two are reset on every load, whatever was saved.
            options.IncludeOnlyFavoriteOnlyInFilter = false;
            options.PersonalConnectionView = AllConnectionView.TreeView;
            // Values above 120 are reset to 1. For example, 300 becomes 1, while 120 is kept.
            if (options.BatchOpenWaitInterval > 120)
            {
                options.BatchOpenWaitInterval = 1;
            }
            // Each data source gets AfterDeserialized after all other migration steps.
            options.DataSourceList.ForEach(ds => { ds.AfterDeserialized(); });
        }

        private static void MigrateStandardDataSources()
        {
            // Iterates backwards because items are removed. Going forward would skip the element
            // after each removed one.
            for (int index = OptionManager.Options.DataSourceList.Count - 1; index >= 0; index--)
            {
                var dataSource = OptionManager.Options.DataSourceList[index];
                if (dataSource.IsEnterpriseDataSource)
                {
                    OptionManager.Options.DataSourceList.Remove(dataSource);
                }
                else
                {
                    // Enterprise data sources are dropped, and the rest are converted for the
                    // standard edition.
                    dataSource.MigrateStandardEdition();
                }
            }
        }

        private static bool MigrateStandardOptions()
        {
            // Applies only to the free edition, and only when the current option file is under the
            // local application directory and a standard options file exists.
            if (!RegistrationManager.IsFreeEdition)
            {
                return false;
            }
            if (!FileManager.CurrentOptionFileName.Contains(FileManager.LocalApplicationDirectory))
            {
                return false;
            }

            if (!File.Exists(OptionManager.StandardOptionsFileName))
            {
                return false;
            }

            // Loads the standard options, strips enterprise data sources, and then saves. The save
            // is skipped if the main form is not ready.
            OptionManager.LoadStandardOptions();

            MigrateStandardDataSources();

            OptionManager.SaveOptions(false);

            return true;
        }
    }
}
