/*
 * Builds every file and folder path of the program from three roots: the folder the executable
 * runs from, a per-user application-data folder under the local or the roaming profile, and the
 * system temporary folder, with names supplied by the application descriptor. Most folder getters
 * pass through EnsureDirectory, so reading them creates the folder on disk as a side effect. All
 * option paths hang off CurrentOptionDirectory, which asks OptionSource on each read and so
 * follows whichever option file exists at that moment. Helpers for backslash group paths,
 * executable lookup, MIME types, MD5 hashes and cleanup of old temporary files sit beside the
 * paths, along with a cached default layout stream.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraBars.Docking;
using Microsoft.Win32;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The program's folders and file names: options, layouts, logs, offline data, templates and
    /// temporary files, each under the folder of the running application (main program or vault).
    /// </summary>
    public static class FileManager
    {
        #region Constants

        private const string DEFAULT_CONFIGURATION_FILE_NAME = "Default.cfg";
        /// <summary>
        /// Groups are always split on a backslash, whatever the platform separator;
        /// GetDirectoryName and GetFileName use it, and the clipboard's regrouping depends on
        /// GetDirectoryName.
        /// </summary>
        private const string GROUP_SEPARATOR = @"\";
        /// <summary>
        /// Only files with this extension are listed by GetOfflineDataFileNames; the offline ".db"
        /// and ".usr" files of a data source do not match it.
        /// </summary>
        private const string OFFLINE_DATA_EXTENSION = ".off";

        #endregion

        #region Enums

        /// <summary>
        /// The profile folder that holds the options; OptionSource picks one of these two.
        /// </summary>
        public enum OptionSourceEnum
        {
            LocalApplicationSettings,
            RoamingApplicationSettings
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set when the type is initialized; ProcessFileToDelete deletes only temporary files last
        /// written before it, so files written during this run are kept.
        /// </summary>
        private static readonly DateTime startDateTime = DateTime.Now;
        /// <summary>
        /// Filled lazily by GetDefaultLayout and reset by SaveDefaultLayout; every caller gets this
        /// same stream object.
        /// </summary>
        private static MemoryStream defaultLayout;

        /// <summary>
        /// Fallback for GetMIMEType when the registry gives no content type; keys are lower-case
        /// with the leading dot, as that method looks them up.
        /// </summary>
        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>
        {
            { ".bmp", "image/bmp" },
            { ".css", "text/css" },
            { ".csv", "text/csv" },
            { ".doc", "application/msword" },
            { ".gif", "image/gif" },
            { ".htm", "text/html" },
            { ".html", "text/html" },
            { ".jpeg", "image/jpeg" },
            { ".jpg", "image/jpeg" },
            { ".js", "application/javascript" },
            { ".json", "application/json" },
            { ".pdf", "application/pdf" },
            { ".png", "image/png" },
            { ".rtf", "application/rtf" },
            { ".txt", "text/plain" },
            { ".xls", "application/vnd.ms-excel" },
            { ".xml", "text/xml" },
            { ".zip", "application/zip" }
        };

        #endregion

        #region Properties

        public static string ApplicationDirectory
        {
            // BaseDirectory normally ends with a separator; trimming it lets Path.Combine and the
            // other getters add exactly one.
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
        }

        public static string BackupBeforeImportOptionFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Descriptor.OptionBaseFileName + ".BeforeImport.cfg"); }
        }

        public static string BackupOptionExtensionFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Descriptor.OptionBaseFileName + ".ext.bkp"); }
        }

        public static string BackupOptionFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Descriptor.OptionBaseFileName + ".cfg.bkp"); }
        }

        public static string ConnectionLogFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Consts.CONNECTIONS_LOG_FILE_NAME); }
        }

        public static string CurrentOptionDirectory
        {
            get
            {
                // Re-evaluated on every read, and the chosen folder is created if it is missing.
                return EnsureDirectory(OptionSource == OptionSourceEnum.RoamingApplicationSettings ? RoamingApplicationDirectory : LocalApplicationDirectory);
            }
        }

        public static string CurrentOptionExtensionFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Descriptor.OptionExtensionFileName); }
        }

        public static string CurrentOptionFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Descriptor.OptionFileName); }
        }

        public static string CurrentOptionLayoutFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Descriptor.OptionLayoutFileName); }
        }

        public static string CurrentOptionQuickToolbarFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Descriptor.OptionQuickToolbarFileName); }
        }

        public static string CurrentPlayListDirectory
        {
            // The PlayLists subfolder is created on first read.
            get { return EnsureDirectory(Path.Combine(CurrentOptionDirectory, "PlayLists")); }
        }

        public static string DataSourceDefaultDirectory
        {
            get { return CurrentOptionDirectory; }
        }

        public static string DbLogFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Descriptor.OptionBaseFileName + "Log.db"); }
        }

        /// <summary>
        /// The configuration a custom installer drops beside the executable.
        /// </summary>
        public static string DefaultConfigurationFileName
        {
            get { return Path.Combine(ApplicationDirectory, DEFAULT_CONFIGURATION_FILE_NAME); }
        }

        public static string DefaultLayoutFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Descriptor.DefaultLayoutFileName); }
        }

        public static string DefaultTypeTemplateDirectory
        {
            // The Templates subfolder is created on first read.
            get { return EnsureDirectory(Path.Combine(CurrentOptionDirectory, "Templates")); }
        }

        public static string ExecutablePath
        {
            get
            {
                var assembly = Assembly.GetEntryAssembly();
                // GetEntryAssembly can be null when the process was not started by a managed
                // executable, hence the Windows Forms fallback.
                return assembly != null ? assembly.Location : Application.ExecutablePath;
            }
        }

        public static string ExtensionsDirectory
        {
            // Extensions stay under the local profile even when the options roam.
            get { return EnsureDirectory(Path.Combine(LocalApplicationDirectory, "Extensions")); }
        }

        public static string LocalApplicationDirectory
        {
            get { return EnsureDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), LocalApplicationSubDirectory)); }
        }

        public static string LocalApplicationSubDirectory
        {
            // Turns backslashes in the descriptor's subfolder into the platform separator.
            get { return ToLocalPath(Descriptor.LocalApplicationSubDirectory); }
        }

        public static string LocalOptionFileNameRaw
        {
            // Unlike LocalApplicationDirectory, this creates no folder, so OptionSource can probe
            // the disk without side effects.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), LocalApplicationSubDirectory, Descriptor.OptionFileName); }
        }

        public static string LocalRoamingOptionFileNameRaw
        {
            // The roaming counterpart, also without creating a folder.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), LocalApplicationSubDirectory, Descriptor.OptionFileName); }
        }

        public static string LogDebugFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Descriptor.OptionBaseFileName + ".Debug.log"); }
        }

        public static string LogFileName
        {
            get { return Path.Combine(CurrentOptionDirectory, Descriptor.OptionBaseFileName + ".log"); }
        }

        public static string OfflineDataDirectory
        {
            // Not created here; GetOfflineDataFileNames checks that it exists before listing it.
            get { return Path.Combine(LocalApplicationDirectory, "Offline"); }
        }

        /// <summary>
        /// The options are kept in the roaming profile only when a roaming option file is there
        /// and no local one is.
        /// </summary>
        public static OptionSourceEnum OptionSource
        {
            get
            {
                // Cases: only the roaming file exists gives roaming; both exist, or neither, gives
                // local.
                if (!File.Exists(LocalOptionFileNameRaw) && File.Exists(LocalRoamingOptionFileNameRaw))
                {
                    return OptionSourceEnum.RoamingApplicationSettings;
                }
                return OptionSourceEnum.LocalApplicationSettings;
            }
        }

        public static string RootOptionFileName
        {
            get { return Path.Combine(ApplicationDirectory, Descriptor.OptionFileName); }
        }

        /// <summary>
        /// Ends with a directory separator so that callers can append a file name.
        /// </summary>
        public static string TempDirectory
        {
            // TempDirectory is created if missing; ProcessFileToDelete lists and cleans it.
            get { return EnsureDirectory(Path.Combine(Path.GetTempPath(), Descriptor.ApplicationNameNoSpace)) + Path.DirectorySeparatorChar; }
        }

        private static ApplicationDescriptor Descriptor
        {
            get { return ApplicationManager.Descriptor; }
        }

        private static string RoamingApplicationDirectory
        {
            // Not created here; CurrentOptionDirectory wraps it in EnsureDirectory.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), LocalApplicationSubDirectory); }
        }

        #endregion

        #region Methods

        public static void BrowseFolder(string folder)
        {
            // A missing or empty folder is ignored without any message.
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return;
            }
            // Shell execution opens the folder in the system's file browser instead of trying to
            // run it.
            Process.Start(new ProcessStartInfo(folder) { UseShellExecute = true });
        }

        /// <summary>
        /// The executable of an outside program: the user's override, else the configured
        /// installation path, else the bare file name (found through the PATH).
        /// </summary>
        public static string GetApplicationExecutable(string applicationName, string executableFileName)
        {
            // A per-program executable override wins over any configured installation path.
            var executable = InstallationPathManager.GetExecutableOverride(applicationName);
            if (!string.IsNullOrEmpty(executable))
            {
                return executable;
            }

            var path = InstallationPathManager.GetPath(applicationName, true, true, false);
            if (string.IsNullOrEmpty(path))
            {
                // No configured path: the bare file name is searched beside the executable, then
                // in the PATH.
                return GetExecutablePath(executableFileName);
            }
            // The configured path may be a folder or the executable itself; a folder gets the file
            // name appended, anything else is returned as it stands, existing or not.
            if (Directory.Exists(path))
            {
                return Path.Combine(path, executableFileName);
            }
            return path;
        }

        public static string GetDataSourceDirectory(BaseConnectionDataSource dataSource)
        {
            // Each data source gets its own folder, named after its ID, under DataSources in the
            // local profile.
            return EnsureDirectory(Path.Combine(LocalApplicationDirectory, "DataSources", dataSource.ID.ToString()));
        }

        /// <summary>
        /// The layout saved when the panes were first built, or null when there is none.
        /// </summary>
        public static Stream GetDefaultLayout()
        {
            // The file is read only once; when it is absent the result is null and the next call
            // checks again.
            if (defaultLayout == null && File.Exists(DefaultLayoutFileName))
            {
                defaultLayout = new MemoryStream(File.ReadAllBytes(DefaultLayoutFileName));
            }
            return defaultLayout;
        }

        /// <summary>
        /// The parent part of a backslash-separated path such as a group: "A\B\C" gives "A\B".
        /// </summary>
        public static string GetDirectoryName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            // Example: "A" has no separator, so its parent is the empty string; the clipboard
            // regrouping then strips nothing from the path.
            int index = path.LastIndexOf(GROUP_SEPARATOR, StringComparison.Ordinal);
            return index < 0 ? string.Empty : path.Substring(0, index);
        }

        /// <summary>
        /// A program name without a folder, looked up beside the executable, then in the PATH.
        /// </summary>
        public static string GetExecutablePath(string fileName)
        {
            var candidate = Path.Combine(ApplicationDirectory, fileName);
            if (File.Exists(candidate))
            {
                return candidate;
            }

            // Entries are split on the platform's path separator; quotes around an entry are
            // trimmed, and an entry that Path.Combine rejects as invalid is skipped.
            var paths = (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator);
            foreach (var directory in paths)
            {
                try
                {
                    candidate = Path.Combine(directory.Trim('"'), fileName);
                    if (File.Exists(candidate))
                    {
                        return candidate;
                    }
                }
                catch (ArgumentException)
                {
                }
            }
            // Nothing found: the bare name is returned so that a later process start can still
            // resolve it.
            return fileName;
        }

        public static string GetFileMD5Hash(string fileName)
        {
            // Both the hash object and the file stream are disposed even if hashing throws; a
            // missing file throws to the caller.
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(fileName))
            {
                var builder = new StringBuilder();
                foreach (var b in md5.ComputeHash(stream))
                {
                    // Two lower-case hex digits per byte, so an MD5 hash gives 32 characters.
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// The last part of a backslash-separated path such as a group: "A\B\C" gives "C".
        /// </summary>
        public static string GetFileName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            int index = path.LastIndexOf(GROUP_SEPARATOR, StringComparison.Ordinal);
            // Example: "A" gives "A", and "A\" gives the empty string.
            return index < 0 ? path : path.Substring(index + 1);
        }

        /// <summary>
        /// Expands environment variables; a relative name is taken from the application folder.
        /// </summary>
        public static string GetFullPath(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }
            // Example: "%TEMP%\a.txt" is expanded first; "tools\a.exe" is then taken from the
            // application folder.
            fileName = Environment.ExpandEnvironmentVariables(fileName);
            // Names starting with two backslashes (network shares) are kept as they are, like
            // rooted paths.
            if (!Path.IsPathRooted(fileName) && !fileName.StartsWith(@"\\"))
            {
                fileName = Path.Combine(ApplicationDirectory, fileName);
            }
            // Resolves "." and ".." segments into one absolute path.
            return Path.GetFullPath(fileName);
        }

        public static string GetMIMEType(string fileName)
        {
            var extension = Path.GetExtension(fileName);
            if (string.IsNullOrEmpty(extension))
            {
                return "application/unknown";
            }
            // Lower-cased so that ".PDF" matches both the registry key and the table.
            extension = extension.ToLowerInvariant();

            try
            {
                // The registry's content type comes first; any error while reading it is swallowed
                // and the table is used.
                using (var key = Registry.ClassesRoot.OpenSubKey(extension))
                {
                    var contentType = key != null ? key.GetValue("Content Type") as string : null;
                    if (!string.IsNullOrEmpty(contentType))
                    {
                        return contentType;
                    }
                }
            }
            catch (Exception)
            {
            }

            string mimeType;
            return MimeTypes.TryGetValue(extension, out mimeType) ? mimeType : "application/unknown";
        }

        /// <summary>
        /// The operations saved while offline, oldest first (their names start with the time).
        /// </summary>
        public static string[] GetOfflineDataFileNames()
        {
            if (!Directory.Exists(OfflineDataDirectory))
            {
                return new string[0];
            }
            var files = Directory.GetFiles(OfflineDataDirectory, "*" + OFFLINE_DATA_EXTENSION);
            // Ordinal, case-insensitive sorting of the full names gives the processing order.
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            return files;
        }

        public static string GetOfflineFileName(BaseConnectionDataSource dataSource)
        {
            // The ".db" extension keeps this file out of GetOfflineDataFileNames' listing.
            return Path.Combine(LocalApplicationDirectory, string.Format("Offline{0}.db", dataSource.ID));
        }

        public static string GetOfflineUserInfoFileName(BaseConnectionDataSource dataSource)
        {
            return Path.Combine(LocalApplicationDirectory, string.Format("Offline{0}.usr", dataSource.ID));
        }

        public static bool IsPVMFile(string fileName)
        {
            return HasExtension(fileName, ".pvm");
        }

        public static bool IsRDMFile(string fileName)
        {
            return HasExtension(fileName, ".rdm");
        }

        public static bool IsRDPConfigurationFile(string fileName)
        {
            return HasExtension(fileName, ".rdp");
        }

        public static bool IsVNCConfigurationFile(string fileName)
        {
            return HasExtension(fileName, ".vnc");
        }

        /// <summary>
        /// Deletes the temporary files (embedded scripts, downloads) left by earlier runs.
        /// </summary>
        public static void ProcessFileToDelete()
        {
            try
            {
                foreach (var file in Directory.GetFiles(TempDirectory))
                {
                    try
                    {
                        // Only files older than this run's start are deleted.
                        if (File.GetLastWriteTime(file) < startDateTime)
                        {
                            File.Delete(file);
                        }
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                }
            }
            catch (Exception e)
            {
                // A failure to list the folder is logged silently and does not stop the caller.
                LogManager.LogSilentError(e, true);
            }
        }

        /// <summary>
        /// Makes a name usable as a file name on Windows: every forbidden character becomes '_'.
        /// </summary>
        public static string ReplaceInvalidChars(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }
            // The Windows-forbidden characters are added explicitly because
            // GetInvalidFileNameChars differs between platforms; control characters are replaced
            // too. Example: "a:b?.txt" becomes "a_b_.txt".
            var invalid = new HashSet<char>(Path.GetInvalidFileNameChars());
            foreach (var c in "\\/:*?\"<>|")
            {
                invalid.Add(c);
            }
            var builder = new StringBuilder(fileName.Length);
            foreach (var c in fileName)
            {
                builder.Append(invalid.Contains(c) || c < ' ' ? '_' : c);
            }
            return builder.ToString();
        }

        public static void SaveDefaultLayout(DockManager dockManager)
        {
            // The cache is cleared after writing so that the next GetDefaultLayout reads the new
            // file.
            dockManager.SaveLayoutToXml(DefaultLayoutFileName);
            defaultLayout = null;
        }

        /// <summary>
        /// True when the program's file exists; otherwise tells the user it is not installed.
        /// </summary>
        public static bool ValidateInstalledApplication(string applicationName, string executable)
        {
            if (!string.IsNullOrEmpty(executable) && File.Exists(executable))
            {
                return true;
            }
            // The message names the executable path when one was given, otherwise the application
            // name.
            UIManager.ShowErrorMessage(string.Format(MsgResources.FileNotFound, string.IsNullOrEmpty(executable) ? applicationName : executable));
            return false;
        }

        private static string EnsureDirectory(string directory)
        {
            if (!Directory.Exists(directory))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(directory);
            }
            return directory;
        }

        private static bool HasExtension(string fileName, string extension)
        {
            // GetExtension keeps the leading dot and the comparison ignores case, so "Server.RDP"
            // counts as ".rdp".
            return !string.IsNullOrEmpty(fileName) && string.Equals(Path.GetExtension(fileName), extension, StringComparison.OrdinalIgnoreCase);
        }

        private static string ToLocalPath(string path)
        {
            // On Windows this changes nothing; elsewhere backslashes become the platform
            // separator.
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        #endregion
    }
}
