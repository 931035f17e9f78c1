/*
 * Finds, registers and installs the application's add-ons, and gives loaded add-ons a way to call
 * back into the application. Load sets up AddOnServices, registers the built-in add-ons and
 * applies per-user staging. It then scans DLLs in the local and application directories, creating
 * each public concrete add-on type by reflection and routing it to the matching Register overload,
 * which records an AddOnDescriptor through ValidateAddOn. Installing downloads the zip named by a
 * catalog entry and extracts it into one of four staging folders under LocalAddOnsPath. The
 * per-user folders are applied during Load; the admin folders are applied to the application
 * directory by CheckForAddOnsAdmin, whose failures end the process with codes that
 * StartRdmAdminAndWaitForCompletion turns into messages. The catalog is cached in addOnInfos and
 * loaded lazily from an XML file, which is downloaded again when the remote file's size changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// All state is static and shared by every caller for the life of the process: the descriptor
    /// list, the installation path list and the cached catalog.
    /// </summary>
    public static class AddOnManager
    {
        /// <summary>
        /// Remote catalog archive. Its file name, with the extension changed to .xml, also names
        /// both local catalog copies returned by CurrentAddOnsFilename and DefaultAddOnsFilename.
        /// </summary>
        private const string AddOnsInfosUrl = "http://addons.example/data/Addoninfo50.zip";

        /// <summary>
        /// Case-insensitive substrings for IsIntegratedAddOn: a DLL whose file name contains any of
        /// them is treated as a library, not an add-on, and Load never loads it. For example a file
        /// named Foo.Interop.Bar.dll is skipped because it contains "Interop.".
        /// </summary>
        private static readonly string[] ignoreContains = { "AxInterop.", "DevExpress.", "Interop.", "LogicNP.", "Microsoft.", "Newtonsoft.", "Rebex.", "RemoteDesktopManager.", "XmlSerializer.", "Se7enSoft." };

        /// <summary>
        /// File-name suffixes that IsIntegratedAddOn compares case-insensitively with EndsWith.
        /// Matching DLLs are skipped during the scan, which also keeps the add-ons registered
        /// through RegisterIntegrated from loading a second time from disk. Because the match is a
        /// suffix, an entry such as "Office.dll" also excludes any name ending in it, e.g.
        /// "MyOffice.dll".
        /// </summary>
        private static readonly string[] ignoreEndsWith = {
                                                              "Affirma.ThreeSharp.dll", "AWS.Extensions.dll", "AWSSDK.dll",
                                                              "AWS.SessionProvider.dll", "AWS.TraceListener.dll", "AzureStorageExplorerAddOn.dll",
                                                              "CIMFramework.dll", "CIMFrameworkUntyped.dll", "CookComputing.XmlRpcV2.dll",
                                                              "Daldevel.AzureManagement.dll", "Daldevel.dll", "Daldevel.Utils.dll",
                                                              "Daldevel.VMwareManagement.dll", "DiffPlex.dll", "DotNetWSManClient.dll",
                                                              "DropNet.dll", "GongShell.dll", "GongShell.dll", "HLAPI.dll", "HpRGSAddOn.dll",
                                                              "ICSharpCode.SharpZipLib.dll", "ICSharpCode.SharpZipLib.dll", "Itenso.dll",
                                                              "IWSManClient.dll", "Lapointe.PowerShell.MamlGenerator.dll",
                                                              "Manageability Stack.dll", "Mjollnir.Live.dll", "MySql.Data.dll",
                                                              "MySQLDataSourceAddOn.dll", "OfficeAddOn.dll", "PDFAddOn.dll",
                                                              "RestSharp.dll", "scvncctrl.dll", "SerialDataEntryAddOn.dll",
                                                              "Skybound.Gecko.dll", "Skybound.Gecko.dll", "System.Data.SQLite.dll",
                                                              "System.Data.SqlServerCe.dll", "System.Data.SqlServerCe.dll", "System.Threading.dll",
                                                              "TextAddOn.dll", "TheGreenBowVPNAddOn.dll", "UltraVncAx.dll",
                                                              "UnZip32.dll", "VisioAddOn.dll", "VmrcAddOn.dll",
                                                              "VMware.Vim.dll", "VncSharp.dll", "WASP.dll",
                                                              "WindowsExplorerAddOn.dll", "XenServer.dll", "Zip32.dll",
                                                              "FastColoredTextBox.dll", "Cyotek.Windows.Forms.ImageBox.dll",
                                                              "Daldevel.Crypto.dll", "OnePasswordManagement.dll", "LastPassManagement.dll",
                                                              "Office.dll", "PassMan.Client.dll", "Password Generator.dll", "PasswordGenerator.dll",
                                                              "RemoteDesktopManagerPlugin.dll", "EO.WebBrowser.dll"
                                                          };

        /// <summary>
        /// Every add-on accepted by ValidateAddOn, whether built-in or loaded from disk.
        /// IsAlreadyRegistered searches this list to reject a second add-on with the same ID and
        /// type.
        /// </summary>
        private static readonly List<AddOnDescriptor> addOnDescriptors = new List<AddOnDescriptor>();

        /// <summary>
        /// Filled by AddOnServiceProvider.RegisterInstallationPath and keyed by Name; registering a
        /// name that is already present does nothing.
        /// </summary>
        private static readonly List<InstallationPathInfo> installationPathInfoList = new List<InstallationPathInfo>();

        /// <summary>
        /// Cached catalog. Null means it has not been loaded yet or RefreshAddOnInfos has cleared
        /// it, and the next read of AddOnInfos loads it again.
        /// </summary>
        private static AddOnInfo[] addOnInfos;

        public static AddOnDescriptor[] AddOnDescriptors
        {
            // Returns a new array on each call, so changing the returned array does not change the
            // registered list.
            get { return addOnDescriptors.ToArray(); }
        }

        public static AddOnInfo[] AddOnInfos
        {
            get
            {
                // The first read calls GetAddOnInfos, which may copy files and contact the web
                // through CheckForAddOnsUpdate, so this first access can be slow. Later reads
                // return the cached array until RefreshAddOnInfos clears it.
                if (addOnInfos == null)
                {
                    addOnInfos = GetAddOnInfos();
                }

                return addOnInfos;
            }
        }

        public static string CurrentAddOnsFilename
        {
            get
            {
                // Per-user catalog path: the archive's file name with an .xml extension, placed in
                // the local application directory. CheckForAddOnsUpdate writes this file and
                // GetAddOnInfos reads it.
                return Path.ChangeExtension(FileUtils.Combine(FileManager.LocalApplicationDirectory, Path.GetFileName(AddOnsInfosUrl)), ".xml");
            }
        }

        public static string DefaultAddOnsFilename
        {
            // Catalog shipped in the application directory. GetAddOnInfos copies it to
            // CurrentAddOnsFilename only when no per-user copy exists yet.
            get { return Path.ChangeExtension(FileUtils.Combine(FileManager.ApplicationDirectory, Path.GetFileName(AddOnsInfosUrl)), ".xml"); }
        }

        public static InstallationPathInfo[] InstallationPathInfos
        {
            get { return installationPathInfoList.ToArray(); }
        }

        /// <summary>
        /// True when elevated work is pending: any file or subfolder in either admin staging
        /// folder, or any file in the per-user New or ToDelete folders whose name also exists in
        /// the application directory. CheckForAddOnsAdmin processes all of these cases.
        /// </summary>
        public static bool IsAdminFiles
        {
            get
            {
                try
                {
                    // Both admin staging folders are created first because Directory.GetFiles
                    // below throws DirectoryNotFoundException for a path that does not exist.
                    FileUtils.CreateDirectory(ToAddAdminAddOnPath, false);
                    FileUtils.CreateDirectory(ToDeleteAdminAddOnPath, false);
                    var directories1 = GetDirectories(ToAddAdminAddOnPath);
                    var directories2 = GetDirectories(ToDeleteAdminAddOnPath);
                    return Directory.GetFiles(ToAddAdminAddOnPath, "*.*").Length > 0
                    || Directory.GetFiles(ToDeleteAdminAddOnPath, "*.*").Length > 0
                    || IsConflictedFileAdminExists(ToAddAddOnPath)
                    || IsConflictedFileAdminExists(ToDeleteAddOnPath)
                        || directories1.Length > 0
                        || directories2.Length > 0;
                }
                catch (UnauthorizedAccessException exception)
                {
                    // Denied access to the staging folders is logged at debug level and reported
                    // as no pending admin work, not rethrown.
                    LogManager.LogDebugError(exception);
                    return false;
                }
            }
        }

        public static bool IsAdminParam
        {
            get
            {
                var environmentCommandLineArgs = Environment.GetCommandLineArgs();
                // Matches any command-line argument equal to ADMIN, ignoring case. This detects
                // the argument that StartRdmAdminAndWaitForCompletion passes when it relaunches
                // the executable.
                return environmentCommandLineArgs.Any(arg => arg.ToUpper() == "ADMIN");
            }
        }

        public static string LocalAddOnsPath
        {
            // Root of the four staging folders below. New and ToDelete hold per-user changes that
            // Load applies; NewAdmin and ToDeleteAdmin hold changes to the application directory.
            get { return FileUtils.Combine(FileManager.LocalApplicationDirectory, "AddOns"); }
        }

        public static string ToAddAddOnPath
        {
            get
            {
                var localAddOnPath = LocalAddOnsPath;
                // Per-user install staging. AddStandardAddOns copies each top-level file here into
                // the local application directory.
                return FileUtils.Combine(localAddOnPath, "New");
            }
        }

        public static string ToAddAdminAddOnPath
        {
            get
            {
                var localAddOnPath = LocalAddOnsPath;
                // Admin install staging. AddAdminAddOns moves its files, and the files of its
                // direct subfolders, into the application directory.
                return FileUtils.Combine(localAddOnPath, "NewAdmin");
            }
        }

        public static string ToDeleteAddOnPath
        {
            get
            {
                var localAddOnPath = LocalAddOnsPath;
                // Per-user removal staging. The file names found here tell DeleteStandardAddOns
                // which local copies to remove.
                return FileUtils.Combine(localAddOnPath, "ToDelete");
            }
        }

        public static string ToDeleteAdminAddOnPath
        {
            get
            {
                var localAddOnPath = LocalAddOnsPath;
                // Admin removal staging. DeleteAdminAddOns, called with deleteSource true, removes
                // the matching files from the application directory and then removes the staged
                // files.
                return FileUtils.Combine(localAddOnPath, "ToDeleteAdmin");
            }
        }

        /// <summary>
        /// Resolves a display name in three steps: a registered connection type whose SubType
        /// equals the ID, then the catalog entry for the parsed GUID, then the input itself. For
        /// example "abc" with no matching subtype fails the GUID parse and is returned unchanged.
        /// Null or empty input is returned as is.
        /// </summary>
        public static string AddOnName(string addOnID)
        {
            if (string.IsNullOrEmpty(addOnID))
            {
                return addOnID;
            }

            var subType = ConnectionTypeManager.Descriptors.Where(d => d.SubType == addOnID).Select(d => d.Name).FirstOrDefault();

            if (!string.IsNullOrEmpty(subType))
            {
                return subType;
            }

            try
            {
                // A valid GUID that has no catalog entry yields null from the Guid overload, not
                // the original text.
                return AddOnName(new Guid(addOnID));
            }
            catch
            {
                return addOnID;
            }
        }

        public static string AddOnName(Guid addOnID)
        {
            // Null when no catalog entry has this ID.
            return AddOnInfos.Where(a => a.AddOnID == addOnID).Select(a => a.Name).FirstOrDefault();
        }

        public static void AskForMissingAddOns(string[] missingAddons)
        {
            using (var form = new FrmMissingAddOnInstaller(missingAddons))
            {
                // The restart prompt appears only after the dialog returns OK, because &&
                // short-circuits on Cancel. The application restarts only when the user also
                // confirms that prompt.
                if (form.ShowDialog(UIManager.OwnerForm) == DialogResult.OK && UIManager.ShowOKCancelConfirmationMessage(Properties.MsgResources.TheApplicationNeedToRestartToApplyChanges))
                {
                    ApplicationManager.RestartApplication();
                }
            }
        }

        /// <summary>
        /// Applies all admin staging to the application directory, in this order. First, NewAdmin
        /// files are moved in. Next, application-directory files that share a name with anything
        /// staged in New or ToDelete are deleted, while those staged files are kept for the
        /// per-user pass in CheckForAddOnsStandard. Last, ToDeleteAdmin entries are deleted from
        /// the application directory and from staging. A failure ends the process with exit code 1,
        /// 2 or 3.
        /// </summary>
        public static void CheckForAddOnsAdmin()
        {
            AddAdminAddOns(ToAddAdminAddOnPath);
            DeleteAdminAddOns(ToAddAddOnPath, false);
            DeleteAdminAddOns(ToDeleteAddOnPath, false);
            DeleteAdminAddOns(ToDeleteAdminAddOnPath, true);
        }

        /// <summary>
        /// Uses the remote file size as a change marker, so the catalog is downloaded only when
        /// that size differs from the one saved in options. For example, a stored 10240 and a
        /// remote 10240 means no download; a remote 10300 means download, save as XML, then store
        /// 10300. A size of 0 is treated as unavailable and ends the check.
        /// </summary>
        public static void CheckForAddOnsUpdate()
        {
            if (!AspNetUtils.IsInternetConnected)
            {
                return;
            }

            var lastSize = WebBrowserManager.GetWebFileSize(AddOnsInfosUrl);

            if (lastSize == 0)
            {
                return;
            }

            if (lastSize != OptionManager.Options.LastSizeOfAddOnInfos)
            {
                // A null result leaves both the catalog file and the stored size unchanged, so the
                // next check tries again.
                var addOnInfoArray = BusinessHelper.GetArrayFromWeb<AddOnInfo>(AddOnsInfosUrl);

                if (addOnInfoArray == null)
                {
                    return;
                }

                SerializationManager.SaveObjectToFile(CurrentAddOnsFilename, addOnInfoArray);
                // The size is recorded only after the new catalog has been written, so the stored
                // value describes the file on disk.
                OptionManager.Options.LastSizeOfAddOnInfos = lastSize;
                OptionManager.SaveOptions(false);
            }
        }

        public static bool CheckForDuplicateAddOn(string dllAddOnName)
        {
            // True only when the same file name exists in both the application directory and the
            // local application directory. In that case GetFiles keeps only the local copy.
            return File.Exists(FileUtils.Combine(FileManager.ApplicationDirectory, dllAddOnName))
                   && File.Exists(FileUtils.Combine(FileManager.LocalApplicationDirectory, dllAddOnName));
        }

        public static AddOnInfo GetAddOnInfo(Guid addOnID)
        {
            // Returns the first catalog entry with this ID, or null.
            return AddOnInfos.FirstOrDefault(addOnInfo => addOnInfo.AddOnID == addOnID);
        }

        public static AddOnInfo GetAddOnInfo(string languageID)
        {
            // Looks up the catalog by LanguageID with an exact, case-sensitive match; null when
            // nothing matches.
            return AddOnInfos.FirstOrDefault(addOnInfo => addOnInfo.LanguageID == languageID);
        }

        /// <summary>
        /// Compares IDs as lowercase strings, so addOnID matches only in the default GUID text form
        /// (hyphens, no braces). Returns an empty string when no entry matches. addOnID must not be
        /// null once the catalog has entries, because ToLower is called on it.
        /// </summary>
        public static string GetBinairiesUrl(string addOnID)
        {
            foreach (var addOnInfo in AddOnInfos)
            {
                if (addOnInfo.AddOnID.ToString().ToLower() == addOnID.ToLower())
                {
                    return addOnInfo.BinairiesUrl;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup as GetBinairiesUrl but returns LastVersion, with an empty string when no
        /// entry matches.
        /// </summary>
        public static string GetLastVersion(string addOnID)
        {
            foreach (var addOnInfo in AddOnInfos)
            {
                if (addOnInfo.AddOnID.ToString().ToLower() == addOnID.ToLower())
                {
                    return addOnInfo.LastVersion;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// A null connection gives null. When no registered connection type matches, the
        /// connection's subtype is reported as the missing ID only if it is a GUID; otherwise the
        /// result is an empty array. When a type matches, its descriptor decides which add-on IDs
        /// are missing.
        /// </summary>
        public static string[] GetMissingAddOnID(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            var descriptor = ConnectionTypeManager.Find(connection);

            if (descriptor == null)
            {
                if (StringUtils.IsGuid(connection.ConnectionSubType))
                {
                    return new[] { connection.ConnectionSubType };
                }

                return new string[0];
            }

            return descriptor.GetMissingAddOnID(connection);
        }

        /// <summary>
        /// Gathers missing IDs across all connections, keeping only IDs that are non-empty, not yet
        /// collected, valid GUIDs and present in the catalog. The result therefore lists only
        /// add-ons that InstallAddOn can look up. A null list gives an empty array.
        /// </summary>
        public static string[] GetMissingAddOns(IEnumerable<Connection> connectionList)
        {
            if (connectionList == null)
            {
                return new string[0];
            }

            var addOnIds = new List<string>();

            foreach (var connection in connectionList)
            {
                var addonIDs = GetMissingAddOnID(connection);
                if (addonIDs != null)
                {
                    foreach (var addonID in addonIDs)
                    {
                        if (!string.IsNullOrEmpty(addonID))
                        {
                            var missingID = addonID;

                            // The duplicate check ignores case, so upper- and lower-case text of
                            // one GUID counts once.
                            if (!addOnIds.Exists(s => s.ToUpper() == missingID.ToUpper()))
                            {
                                Guid id;

                                // An ID that is not a GUID is logged at debug level and skipped,
                                // so the scan carries on with the next ID.
                                try
                                {
                                    id = new Guid(addonID);
                                }
                                catch (FormatException exception)
                                {
                                    LogManager.LogDebugError(exception);
                                    continue;
                                }

                                var addOnInfo = GetAddOnInfo(id);

                                if (addOnInfo != null)
                                {
                                    addOnIds.Add(addonID);
                                }
                            }
                        }
                    }
                }
            }

            return addOnIds.ToArray();
        }

        /// <summary>
        /// Downloads the zip named by the catalog entry's BinairiesUrl into the local application
        /// directory, then extracts it into a staging folder. AutoInstall entries go to the
        /// per-user New or ToDelete folder, which the next Load applies; other entries go to the
        /// admin folders. Returns false for an unknown ID, a URL without a file name, or a failed
        /// download or extraction; each failure is logged and shown. Nothing takes effect until the
        /// staging folders are processed.
        /// </summary>
        public static bool InstallAddOn(Guid addOnID, bool uninstall)
        {
            var addOnInfo = GetAddOnInfo(addOnID);

            if (addOnInfo == null)
            {
                return false;
            }

            string filename;

            using (new WaitCursor())
            {
                Cursor.Current = Cursors.WaitCursor;
                // The URL's file name becomes the local download name. For example a URL ending in
                // /Foo.zip is saved as Foo.zip in the local application directory, replacing any
                // earlier download with that name.
                filename = Path.GetFileName(addOnInfo.BinairiesUrl);

                if (string.IsNullOrEmpty(filename))
                {
                    return false;
                }

                var fullFilename = FileUtils.Combine(FileManager.LocalApplicationDirectory, filename);

                try
                {
                    var wclient = new WebClient();
                    wclient.DownloadFile(addOnInfo.BinairiesUrl, fullFilename);
                    // Tracking runs only after a successful download. Because it sits inside the
                    // same try, an exception from it is reported as a failed download.
                    TrackingManager.TrackAddOnDownload(addOnInfo);
                }
                catch (Exception exception)
                {
                    LogManager.LogSilentError(exception, true);
                    UIManager.ShowErrorMessage(string.Format(Properties.MsgResources.UnableToRetrieveX, filename), false);
                    return false;
                }

                try
                {
                    string addOnPath;

                    if (addOnInfo.AutoInstall)
                    {
                        // Uninstalling still downloads and extracts the package: the extracted
                        // file names are what the delete passes match against installed files.
                        if (uninstall)
                        {
                            addOnPath = ToDeleteAddOnPath;
                        }
                        else
                        {
                            addOnPath = ToAddAddOnPath;
                        }
                    }
                    else
                    {
                        if (uninstall)
                        {
                            addOnPath = ToDeleteAdminAddOnPath;
                        }
                        else
                        {
                            addOnPath = ToAddAdminAddOnPath;
                        }
                    }

                    ZipHelper.UnzipFile(fullFilename, addOnPath);
                }
                catch (Exception exception)
                {
                    LogManager.LogSilentError(exception, true);
                    UIManager.ShowErrorMessage(string.Format(Properties.MsgResources.UnableToExtractFilesFromX, filename), false);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same download-and-extract flow as InstallAddOn, but found by LanguageID and always
        /// staged in the admin folders, whatever AutoInstall says.
        /// </summary>
        public static bool InstallLanguageAddOn(string languageID, bool uninstall)
        {
            var addOnInfo = GetAddOnInfo(languageID);

            if (addOnInfo == null)
            {
                return false;
            }

            string filename;
            using (new WaitCursor())
            {
                filename = Path.GetFileName(addOnInfo.BinairiesUrl);

                if (string.IsNullOrEmpty(filename))
                {
                    return false;
                }

                var fullFilename = FileUtils.Combine(FileManager.LocalApplicationDirectory, filename);

                try
                {
                    var wclient = new WebClient();
                    wclient.DownloadFile(addOnInfo.BinairiesUrl, fullFilename);
                    TrackingManager.TrackAddOnDownload(addOnInfo);
                }
                catch (Exception exception)
                {
                    LogManager.LogSilentError(exception, true);
                    UIManager.ShowErrorMessage(string.Format(Properties.MsgResources.UnableToRetrieveX, filename), false);
                    return false;
                }

                try
                {
                    string addOnPath;
                    if (uninstall)
                    {
                        addOnPath = ToDeleteAdminAddOnPath;
                    }
                    else
                    {
                        addOnPath = ToAddAdminAddOnPath;
                    }

                    ZipHelper.UnzipFile(fullFilename, addOnPath);
                }
                catch (Exception exception)
                {
                    LogManager.LogSilentError(exception, true);
                    UIManager.ShowErrorMessage(string.Format(Properties.MsgResources.UnableToExtractFilesFromX, filename), false);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only AddOn-type connections can be missing; the result is true when no registered
        /// connection type matches the connection. Unlike GetMissingAddOnID, this does not consult
        /// the catalog.
        /// </summary>
        public static bool IsMissingAddOn(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            if (connection.ConnectionType != ConnectionType.AddOn)
            {
                return false;
            }

            return ConnectionTypeManager.Find(connection) == null;
        }

        /// <summary>
        /// Tags are a comma-separated list. The entry applies when tags are empty, or when any
        /// trimmed tag equals the application's tag, ignoring case. For example, with application
        /// tag "Free", " free , Pro" matches and "Pro" does not.
        /// </summary>
        public static bool IsSupportedApplication(string tags)
        {
            if (string.IsNullOrEmpty(tags))
            {
                return true;
            }

            var parts = tags.Split(',');

            if (ArrayUtils.IsNullOrEmpty(parts))
            {
                return true;
            }

            return parts.Any(value => value.Trim().ToUpper() == ApplicationManager.Descriptor.ApplicationTag.ToUpper());
        }

        /// <summary>
        /// Must run before add-ons are used. AddOnServices is initialised before any add-on
        /// instance is created below; then the built-in add-ons register, per-user staging is
        /// applied, and the DLLs on disk are scanned.
        /// </summary>
        public static void Load()
        {
            AddOnServices.Init(new AddOnServiceProvider());

            // Preloaded AddOn

            RegisterIntegrated(new TextAddOn());
            // Each built-in add-on registers with a null file name and isAddOn false.
            // LoadAddOnListInAboutView skips descriptors without a file name, so built-ins do not
            // appear in that list.
            RegisterIntegrated(new WindowsExplorerAddOn());
            RegisterIntegrated(new global::RemoteDesktopManager.AddOn.TheGreenBowVPNAddOn.TheGreenBowVPNAddOn());
            RegisterIntegrated(new global::RemoteDesktopManager.AddOn.OfficeAddOn.ImportOfficeAddOn());
            RegisterIntegrated(new global::RemoteDesktopManager.AddOn.OfficeAddOn.OfficeAddOn());
            RegisterIntegrated(new global::RemoteDesktopManager.AddOn.PDFAddOn.PDFAddOn());
            RegisterIntegrated(new global::RemoteDesktopManager.AddOn.VisioAddOn.VisioAddOn());
            RegisterIntegrated(new global::RemoteDesktopManager.AddOn.AzureStorageExplorerAddOn.AzureStorageExplorerAddOn());
            RegisterIntegrated(new global::RemoteDesktopManager.AddOn.VmrcAddon.VMwareVmrcAddOn());

            // Per-user staging is applied before the scan, so DLLs staged in New are loaded, and
            // DLLs staged in ToDelete are left out, in this same Load.
            CheckForAddOnsStandard();
            var files = GetFiles();

            foreach (var fileName in files)
            {
                try
                {
                    var isFound = false;

                    // Bundled libraries, built-ins and files matched by IsMigratedAddOn are
                    // skipped before loading.
                    if (IsIntegratedAddOn(fileName) || IsMigratedAddOn(fileName))
                    {
                        continue;
                    }

                    // Assembly.LoadFile loads from this exact path. A DLL that is not a .NET
                    // assembly throws BadImageFormatException, which the catch below handles.
                    var assembly = Assembly.LoadFile(fileName);

                    // One class may implement several add-on interfaces; each matching interface
                    // creates its own instance and registers it separately.
                    // Activator.CreateInstance needs a public parameterless constructor; if it
                    // throws, the remaining types in this file are skipped by the catch below.
                    foreach (Type type in assembly.GetTypes())
                    {
                        if (type.IsClass && type.IsPublic && !type.IsAbstract)
                        {
                            if (typeof(ISessionAddOn).IsAssignableFrom(type))
                            {
                                var addOn = Activator.CreateInstance(type) as ISessionAddOn;
                                Register(fileName, addOn, true);
                                isFound = true;
                            }
                            if (typeof(IVPNAddOn).IsAssignableFrom(type))
                            {
                                var addOn = Activator.CreateInstance(type) as IVPNAddOn;
                                Register(fileName, addOn, true);
                                isFound = true;
                            }
                            if (typeof(IDataEntryAddOn).IsAssignableFrom(type))
                            {
                                var addOn = Activator.CreateInstance(type) as IDataEntryAddOn;
                                Register(fileName, addOn, true);
                                isFound = true;
                            }
                            if (typeof(ISessionImportAddOn).IsAssignableFrom(type))
                            {
                                var addOn = Activator.CreateInstance(type) as ISessionImportAddOn;
                                Register(fileName, addOn, true);
                                isFound = true;
                            }
                            if (typeof(ISessionToolAddOn).IsAssignableFrom(type))
                            {
                                var addOn = Activator.CreateInstance(type) as ISessionToolAddOn;
                                Register(fileName, addOn, true);
                                isFound = true;
                            }
                            if (typeof(IApplicationToolAddOn).IsAssignableFrom(type))
                            {
                                var addOn = Activator.CreateInstance(type) as IApplicationToolAddOn;
                                Register(fileName, addOn, true);
                                isFound = true;
                            }
                            if (typeof(ISessionDataSourceAddOn).IsAssignableFrom(type))
                            {
                                var addOn = Activator.CreateInstance(type) as ISessionDataSourceAddOn;
                                Register(fileName, addOn, true);
                                isFound = true;
                            }
                        }
                    }

                    // A DLL with no add-on type is reported in a message box only on a development
                    // computer when not running under PowerShell; anywhere else it is ignored
                    // without notice.
                    if (!isFound && SystemManager.IsDevelopmentComputer && !PowerShellManager.IsPowerShell)
                    {
                        UIManager.MessageShown = true;
                        MessageBox.Show(fileName);
                    }
                }
                catch (Exception exception)
                {
                    if (SystemManager.IsDevelopmentComputer && !PowerShellManager.IsPowerShell)
                    {
                        MessageBox.Show(exception.Message + Environment.NewLine + fileName);
                    }

                    // BadImageFormatException, raised for native DLLs in the scanned folders, is
                    // not logged. Any other failure is logged silently, and the loop continues
                    // with the next file.
                    if (!(exception is BadImageFormatException))
                    {
                        LogManager.LogSilentError(exception, true);
                    }
                }
            }
        }

        /// <summary>
        /// Lists only add-ons loaded from a file and having a non-empty ID. Each row's image is
        /// appended to the shared image list and given index Count - 1; for example, with 3 images
        /// already present, the new one gets index 3. The image list must therefore only grow while
        /// rows are added.
        /// </summary>
        public static void LoadAddOnListInAboutView(ListViewXP listView, ImageList imageList)
        {
            foreach (var descriptor in AddOnDescriptors)
            {
                if (string.IsNullOrEmpty(descriptor.FileName) || descriptor.AddOnID == Guid.Empty)
                {
                    continue;
                }

                var listViewItem = new ListViewItem(descriptor.Name);
                listViewItem.SubItems.Add(descriptor.Version);
                listViewItem.SubItems.Add(Path.GetFileName(descriptor.FileName));
                listViewItem.SubItems.Add(ToString(descriptor.AddOnType));
                imageList.Images.Add(descriptor.Image);
                listViewItem.ImageIndex = imageList.Images.Count - 1;
                listView.Items.Add(listViewItem);
            }
        }

        public static void RefreshAddOnInfos()
        {
            // Clears the cache only. The reload, including the web check, happens on the next read
            // of AddOnInfos.
            addOnInfos = null;
        }

        /// <summary>
        /// The descriptor is recorded by ValidateAddOn before the embedded/external check. A
        /// session add-on that supports neither mode still appears in AddOnDescriptors but is not
        /// registered as a connection type.
        /// </summary>
        public static void Register(string addOnFileName, ISessionAddOn sessionAddOn, bool isAddOn)
        {
            if (!ValidateAddOn(sessionAddOn, addOnFileName, AddOnType.SessionAddOn))
            {
                return;
            }

            if (!sessionAddOn.SupportEmbedded && !sessionAddOn.SupportExternal)
            {
                return;
            }

            ConnectionTypeManager.RegisterAddOn(sessionAddOn, isAddOn);
        }

        /// <summary>
        /// Every Register overload follows the same pattern. ValidateAddOn records the descriptor
        /// and rejects null or a duplicate ID and type pair; then the add-on goes to the manager
        /// for its kind, together with isAddOn, which is false for built-ins.
        /// </summary>
        public static void Register(string addOnFileName, ISessionDataSourceAddOn sessionDataSourceAddOn, bool isAddOn)
        {
            if (!ValidateAddOn(sessionDataSourceAddOn, addOnFileName, AddOnType.SessionDataSourceAddOn))
            {
                return;
            }

            DataSourceTypeManager.RegisterAddOn(sessionDataSourceAddOn, isAddOn);
        }

        public static void Register(string addOnFileName, IVPNAddOn vpnAddOn, bool isAddOn)
        {
            if (!ValidateAddOn(vpnAddOn, addOnFileName, AddOnType.VpnAddOn))
            {
                return;
            }

            VPNManager.RegisterAddOn(vpnAddOn, isAddOn);
        }

        public static void Register(string addOnFileName, ISessionToolAddOn sessionToolAddOn,
            bool isAddOn)
        {
            if (!ValidateAddOn(sessionToolAddOn, addOnFileName, AddOnType.SessionToolAddOn))
            {
                return;
            }

            // Unlike the other overloads, isAddOn is not passed on to the session tool manager.
            SessionToolManager.RegisterAddOn(sessionToolAddOn);
        }

        public static void Register(string addOnFileName, IApplicationToolAddOn applicationToolAddOn,
            bool isAddOn)
        {
            if (!ValidateAddOn(applicationToolAddOn, addOnFileName, AddOnType.ApplicationToolAddOn))
            {
                return;
            }

            ApplicationToolManager.RegisterAddOn(applicationToolAddOn, isAddOn);
        }

        public static void Register(string addOnFileName, IDataEntryAddOn dataEntryAddOn, bool isAddOn)
        {
            if (!ValidateAddOn(dataEntryAddOn, addOnFileName, AddOnType.DataEntryAddOn))
            {
                return;
            }

            DataEntryConnectionTypeManager.RegisterAddOn(dataEntryAddOn, isAddOn);
        }

        public static void Register(string addOnFileName, ISessionImportAddOn sessionImportAddOn, bool isAddOn)
        {
            if (!ValidateAddOn(sessionImportAddOn, addOnFileName, AddOnType.ImportAddOn))
            {
                return;
            }

            ImportExportManager.RegisterAddOn(sessionImportAddOn, isAddOn);
        }

        public static void RegisterIntegrated(ISessionImportAddOn importAddOn)
        {
            // Integrated overloads pass a null file name, so the descriptor's FileName is null.
            Register(null, importAddOn, false);
        }

        public static void RegisterIntegrated(IVPNAddOn2 vpnAddOn)
        {
            Register(null, vpnAddOn, false);
        }

        public static void RegisterIntegrated(ISessionAddOn sessionAddOn)
        {
            Register(null, sessionAddOn, false);
        }

        public static void RegisterIntegrated(IDataEntryAddOn dataEntryAddOn)
        {
            Register(null, dataEntryAddOn, false);
        }

        /// <summary>
        /// Relaunches the executable elevated, with the shell verb runas (which needs
        /// UseShellExecute) and the ADMIN argument, and waits up to 20 seconds. Exit codes 1, 2 and
        /// 3 are the Environment.Exit codes used by TransferFile, AddAdminAddOns and DeleteFile.
        /// Any other code, or a process still running after the wait, shows nothing.
        /// </summary>
        public static void StartRdmAdminAndWaitForCompletion()
        {
            try
            {
                var process = Process.Start(new ProcessStartInfo(FileManager.ExecutablePath)
                {
                    UseShellExecute = true,
                    Verb = "runas",
                    Arguments = "ADMIN",
                });

                // Process.Start can return null when no new process is started, for example when
                // the shell hands the request to an existing process.
                if (process == null)
                {
                    LogManager.LogSilentError("StartRdmAdminAndWaitForCompletion process failed to start " + FileManager.ExecutablePath);
                    return;
                }

                process.WaitForExit(20000);
                // Refresh updates the cached process information before HasExited and ExitCode are
                // read.
                process.Refresh();

                if (BusinessHelper.HasExited(process))
                {
                    switch (process.ExitCode)
                    {
                        case 1:
                            UIManager.ShowErrorMessage(Properties.MsgResources.AddOnInstallationInApplicationFolderFailed, false);
                            break;
                        case 2:
                            UIManager.ShowErrorMessage(Properties.MsgResources.LocalApplicationDirectorySeemsToBeReadOnly, false);
                            break;
                        case 3:
                            UIManager.ShowErrorMessage(Properties.MsgResources.AddOnUninstallationInApplicationFolderFailed, false);
                            break;
                    }
                }
            }
            catch (Win32Exception exception)
            {
                // With runas, a Win32Exception covers the user declining the elevation prompt; the
                // user is then told that administrator rights are needed.
                LogManager.LogSilentError(exception, true);
                UIManager.ShowErrorMessage(Properties.MsgResources.YouNeedAdministratorRightsToInstallTheRequestedAddOnPlease, false);
            }
        }

        public static string ToString(AddOnType addOnType)
        {
            // Localised label for the add-on type; any type not listed here returns an empty
            // string.
            switch (addOnType)
            {
                case AddOnType.SessionAddOn:
                    return Properties.BusinessResources.AddOnTypeSession;
                case AddOnType.VpnAddOn:
                    return Properties.BusinessResources.AddOnTypeVPN;
                case AddOnType.ImportAddOn:
                    return Properties.BusinessResources.AddOnTypeImport;
                case AddOnType.SessionToolAddOn:
                    return Properties.BusinessResources.AddOnTypeSessionTool;
                case AddOnType.ApplicationToolAddOn:
                    return Properties.BusinessResources.AddOnTypeApplicationTool;
                case AddOnType.SessionDataSourceAddOn:
                    return Properties.BusinessResources.AddOnTypeDataSource;
                case AddOnType.DataEntryAddOn:
                    return Properties.BusinessResources.AddOnTypeDataEntry;
            }

            return string.Empty;
        }

        /// <summary>
        /// The MissingAddOnDirective option decides what happens. DoNothing skips all work unless
        /// forceShow is set; AlwaysAsk, or forceShow, opens the installer dialog; AutoInstall, when
        /// not forced, installs every missing add-on without asking and then offers a restart.
        /// Nothing happens when nothing is missing or when running under PowerShell.
        /// </summary>
        public static void VerifyMissingAddons(IEnumerable<Connection> connectionList, bool forceShow = false)
        {
            if (!forceShow && OptionManager.Options.MissingAddOnDirective == MissingAddOnDirective.DoNothing)
            {
                return;
            }

            if (connectionList == null)
            {
                return;
            }

            var missingAddons = GetMissingAddOns(connectionList);

            if (missingAddons.Length == 0 || PowerShellManager.IsPowerShell)
            {
                return;
            }

            if (forceShow || OptionManager.Options.MissingAddOnDirective == MissingAddOnDirective.AlwaysAsk)
            {
                AskForMissingAddOns(missingAddons);
            }

            if (!forceShow && OptionManager.Options.MissingAddOnDirective == MissingAddOnDirective.AutoInstall)
            {
                foreach (var addonID in missingAddons)
                {
                    if (!string.IsNullOrEmpty(addonID))
                    {
                        // Each ID has already been parsed as a GUID in GetMissingAddOns, so new
                        // Guid does not throw here.
                        InstallAddOn(new Guid(addonID), false);
                    }
                }

                // The text depends on the count: exactly one missing ID gives the singular
                // message, two or more the plural.
                var message = missingAddons.Length == 1
                ? Properties.MsgResources.AddOnInstalledAutomaticalyApplicationNeedRestart
                : Properties.MsgResources.AddOnsInstalledAutomaticalyApplicationNeedRestart;

                if (UIManager.ShowOKCancelConfirmationMessage(message))
                {
                    ApplicationManager.RestartApplication();
                }
            }
        }

        /// <summary>
        /// Moves staged admin files into the application directory: top-level files go to its root,
        /// and files in each subfolder go to a subfolder of the same name there. After each
        /// top-level move, any copy with the same name in the local application directory is
        /// deleted, because GetFiles prefers local copies and would otherwise load the old one. If
        /// that deletion fails, the process exits with code 2.
        /// </summary>
        private static void AddAdminAddOns(string addOnPath)
        {
            FileUtils.CreateDirectory(addOnPath);
            string[] files;
            files = Directory.GetFiles(addOnPath, "*.*");

            foreach (var fileName in files)
            {
                if (File.Exists(fileName))
                {
                    // TransferFile exits the process with code 1 if the move fails, so the local
                    // cleanup below runs only after a successful move.
                    TransferFile(fileName, string.Empty);
                    var fileNameOnly = Path.GetFileName(fileName);

                    if (string.IsNullOrEmpty(fileNameOnly))
                    {
                        continue;
                    }

                    var destinationFileName = FileUtils.Combine(FileManager.LocalApplicationDirectory, fileNameOnly);

                    try
                    {
                        if (File.Exists(destinationFileName))
                        {
                            FileUtils.SetFileReadOnly(destinationFileName, false);
                            File.Delete(destinationFileName);
                        }
                    }
                    catch (Exception exception)
                    {
                        LogManager.LogSilentError(exception, true);
                        Environment.Exit(2);
                    }
                }
            }

            var directories = Directory.GetDirectories(addOnPath);

            foreach (var directory in directories)
            {
                var directoryNameOnly = Path.GetFileName(directory);

                if (string.IsNullOrEmpty(directoryNameOnly))
                {
                    continue;
                }

                files = Directory.GetFiles(directory, "*.*");

                foreach (var fileName in files)
                {
                    TransferFile(fileName, directoryNameOnly);
                }

                try
                {
                    // Directory.Delete without recursion throws if the folder still holds
                    // anything; that failure is only logged.
                    System.IO.Directory.Delete(directory);
                }
                catch (Exception exception)
                {
                    LogManager.LogSilentError(exception, true);
                }
            }
        }

        /// <summary>
        /// Per-user install: each top-level file in New is copied over any existing file in the
        /// local application directory and then deleted from staging; subfolders are not processed.
        /// Copy and delete each have their own try, so a failure in either is logged and does not
        /// stop the other step or the loop.
        /// </summary>
        private static void AddStandardAddOns(string addOnPath)
        {
            FileUtils.CreateDirectory(addOnPath);
            string[] files;
            files = Directory.GetFiles(addOnPath, "*.*");

            foreach (var fileName in files)
            {
                if (File.Exists(fileName))
                {
                    var fileNameOnly = Path.GetFileName(fileName);

                    if (string.IsNullOrEmpty(fileNameOnly))
                    {
                        continue;
                    }

                    var destinationFileName = FileUtils.Combine(FileManager.LocalApplicationDirectory, fileNameOnly);

                    try
                    {
                        System.IO.File.Copy(fileName, destinationFileName, true);
                    }
                    catch (Exception exception)
                    {
                        LogManager.LogSilentError(exception, true);
                    }

                    try
                    {
                        System.IO.File.Delete(fileName);
                    }
                    catch (Exception exception)
                    {
                        LogManager.LogSilentError(exception, true);
                    }
                }
            }
        }

        private static void CheckForAddOnsStandard()
        {
            // Run by Load. Installs from New happen before removals from ToDelete, so a file
            // staged in both ends up removed from the local application directory.
            AddStandardAddOns(ToAddAddOnPath);
            DeleteStandardAddOns(ToDeleteAddOnPath);
        }

        /// <summary>
        /// For every staged file, at the top level or one folder deep, deletes the file with the
        /// same relative name from the application directory. deleteSource decides whether the
        /// staged file is deleted too. Staged subfolders are then removed when empty, and failures
        /// to remove them are ignored.
        /// </summary>
        private static void DeleteAdminAddOns(string addOnPath, bool deleteSource)
        {
            FileUtils.CreateDirectory(addOnPath);
            var files = Directory.GetFiles(addOnPath, "*.*");

            foreach (var fileName in files)
            {
                DeleteFile(fileName, string.Empty, deleteSource);
            }

            var directories = Directory.GetDirectories(addOnPath);

            foreach (var directory in directories)
            {
                var directoryNameOnly = Path.GetFileName(directory);

                if (string.IsNullOrEmpty(directoryNameOnly))
                {
                    continue;
                }

                files = Directory.GetFiles(directory, "*.*");

                foreach (var fileName in files)
                {
                    DeleteFile(fileName, directoryNameOnly, deleteSource);
                }

                try
                {
                    System.IO.Directory.Delete(directory);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Removal counterpart of TransferFile. The target is the same file name in the application
        /// directory root, or in a subfolder of the same name when targetDirectory is set; that
        /// subfolder is created so the path exists, then removed again if it is empty. Any failure
        /// deleting the target or the staged file ends the process with exit code 3.
        /// </summary>
        private static void DeleteFile(string fileName, string targetDirectory, bool deleteSource)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            var fileNameOnly = Path.GetFileName(fileName);

            if (string.IsNullOrEmpty(fileNameOnly))
            {
                return;
            }

            var directoryName = string.Empty;
            string destinationFileName;

            if (string.IsNullOrEmpty(targetDirectory))
            {
                destinationFileName = FileUtils.Combine(FileManager.ApplicationDirectory, fileNameOnly);
            }
            else
            {
                directoryName = FileUtils.Combine(FileManager.ApplicationDirectory, targetDirectory);
                FileUtils.CreateDirectory(directoryName);
                destinationFileName = FileUtils.Combine(directoryName, fileNameOnly);
            }

            try
            {
                // The read-only flag is cleared first because File.Delete fails on a read-only
                // file. File.Delete itself does not throw when the file does not exist.
                FileUtils.SetFileReadOnly(destinationFileName, false);
                File.Delete(destinationFileName);

                if (!string.IsNullOrEmpty(directoryName))
                {
                    try
                    {
                        System.IO.Directory.Delete(directoryName);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (deleteSource)
                {
                    FileUtils.SetFileReadOnly(fileName, false);
                    File.Delete(fileName);
                }

                // The empty subfolder of the same name in the local application directory is
                // removed as well. Directory.Delete throws for a folder that is missing or not
                // empty, and that is ignored.
                if (!string.IsNullOrEmpty(targetDirectory))
                {
                    var localDirectory = FileUtils.Combine(FileManager.LocalApplicationDirectory, targetDirectory);
                    try
                    {
                        System.IO.Directory.Delete(localDirectory);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.LogSilentError(exception, true);
                Environment.Exit(3);
            }
        }

        /// <summary>
        /// For each top-level file in ToDelete, deletes the file with the same name from the local
        /// application directory, then the staged file. The first failure shows a message asking
        /// the user to delete the file manually and ends the loop, leaving later staged files for
        /// the next Load.
        /// </summary>
        private static void DeleteStandardAddOns(string addOnPath)
        {
            FileUtils.CreateDirectory(addOnPath);
            string[] files;
            files = Directory.GetFiles(addOnPath, "*.*");

            foreach (var fileName in files)
            {
                if (File.Exists(fileName))
                {
                    var fileNameOnly = Path.GetFileName(fileName);

                    if (string.IsNullOrEmpty(fileNameOnly))
                    {
                        continue;
                    }

                    var destinationFileName = FileUtils.Combine(FileManager.LocalApplicationDirectory, fileNameOnly);

                    try
                    {
                        // The local copy is deleted before the staged file, so if that deletion
                        // fails the staged entry remains for the next attempt.
                        File.Delete(destinationFileName);
                        File.Delete(fileName);
                    }
                    catch (Exception exception)
                    {
                        LogManager.LogSilentError(exception, true);
                        UIManager.ShowErrorMessage(string.Format(Properties.MsgResources.UnableToDeleteXYPleaseDoItManualy, destinationFileName, Environment.NewLine), false);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Seeds the per-user catalog from the shipped default when it is missing, refreshes it
        /// from the web, then deserialises it and keeps the entries that suit this application.
        /// Returns an empty array rather than null when no file exists or deserialisation yields
        /// null.
        /// </summary>
        private static AddOnInfo[] GetAddOnInfos()
        {
            if (!File.Exists(CurrentAddOnsFilename))
            {
                if (File.Exists(DefaultAddOnsFilename))
                {
                    FileUtils.CreateDirectory(Path.GetDirectoryName(CurrentAddOnsFilename));
                    File.Copy(DefaultAddOnsFilename, CurrentAddOnsFilename, true);
                }
            }

            // Runs even right after seeding, so a remote catalog whose size differs from the
            // stored size overwrites the copied default.
            CheckForAddOnsUpdate();

            if (!File.Exists(CurrentAddOnsFilename))
            {
                return new AddOnInfo[0];
            }

            var addOnInfos = (AddOnInfo[])SerializationManager.LoadObjectFromFile(CurrentAddOnsFilename, typeof(AddOnInfo[]));

            if (addOnInfos == null)
            {
                return new AddOnInfo[0];
            }

            // For example, an entry tagged only for another application is dropped, while an
            // untagged entry is kept.
            return addOnInfos.Where(addOnInfo => IsSupportedApplication(addOnInfo.ApplicationTag)).ToArray();
        }

        private static string[] GetDirectories(string path)
        {
            // Returns an empty array instead of throwing for a missing path.
            if (!Directory.Exists(path))
            {
                return new string[0];
            }

            return Directory.GetDirectories(path);
        }

        /// <summary>
        /// Candidate add-on DLLs: every DLL in the local application directory, plus each DLL in
        /// the application directory whose file name, ignoring case, is not already among the local
        /// ones. For example, local X.dll with application X.dll and Y.dll gives the local X.dll
        /// and the application Y.dll. In design mode nothing is returned, so no add-ons load.
        /// </summary>
        private static IEnumerable<string> GetFiles()
        {
            if (ApplicationManager.InDesign)
            {
                return new string[0];
            }

            var files = Directory.GetFiles(FileManager.LocalApplicationDirectory, "*.dll");
            var result = new List<string>(files.Where(File.Exists));
            files = Directory.GetFiles(FileManager.ApplicationDirectory, "*.dll");

            foreach (var file in files)
            {
                var fileNameOnly = Path.GetFileName(file);

                if (string.IsNullOrEmpty(fileNameOnly))
                {
                    continue;
                }

                var exists = false;

                foreach (var localFile in result)
                {
                    var localFileNameOnly = Path.GetFileName(localFile);

                    if (!string.IsNullOrEmpty(localFileNameOnly) && localFileNameOnly.ToUpper() == fileNameOnly.ToUpper())
                    {
                        exists = true;
                    }
                }

                if (File.Exists(file) && !exists)
                {
                    result.Add(file);
                }
            }

            return result.ToArray();
        }

        private static bool IsAlreadyRegistered(Guid addOnID, AddOnType addOnType)
        {
            // Duplicates are judged on the ID and type pair, so one add-on ID may register once
            // under each AddOnType. This allows a class implementing several interfaces to
            // register under each of them.
            return addOnDescriptors.Any(addOnInfo => addOnInfo.AddOnID == addOnID && addOnInfo.AddOnType == addOnType);
        }

        /// <summary>
        /// True when any top-level file staged in addOnPath has a file with the same name in the
        /// application directory, which only CheckForAddOnsAdmin removes. The folder is created
        /// first so GetFiles does not throw on a missing path.
        /// </summary>
        private static bool IsConflictedFileAdminExists(string addOnPath)
        {
            FileUtils.CreateDirectory(addOnPath);
            var files = Directory.GetFiles(addOnPath);

            foreach (var fileName in files)
            {
                if (File.Exists(fileName))
                {
                    var fileNameOnly = Path.GetFileName(fileName);

                    if (string.IsNullOrEmpty(fileNameOnly))
                    {
                        continue;
                    }

                    var destinationFileName = FileUtils.Combine(FileManager.ApplicationDirectory, fileNameOnly);

                    if (File.Exists(destinationFileName))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static bool IsIntegratedAddOn(string fileName)
        {
            // Only the file name is tested: the suffix list first, then the substring list, both
            // ignoring case. For example, C:\x\Interop.Foo.dll is skipped through the "Interop."
            // substring.
            fileName = StringUtils.NullToEmpty(Path.GetFileName(fileName));

            var found = ignoreEndsWith.Any(a => fileName.EndsWith(a, StringComparison.InvariantCultureIgnoreCase));

            if (found)
            {
                return true;
            }

            return ignoreContains.Any(a => fileName.ToUpper().Contains(a.ToUpper()));
        }

        private static bool IsMigratedAddOn(string addOn)
        {
            // Tests the end of the full path, ignoring case, against the one suffix checked here;
            // a match is excluded from loading in Load.
            if (addOn.ToUpper().EndsWith("FIREFOXADDON.DLL"))
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Moves a staged file into the application directory root, or into a subfolder of the same
        /// name, overwriting any existing file. The read-only flag is cleared on the target before
        /// the copy and on the source before the delete. After a move into a subfolder, the empty
        /// subfolder of the same name in the local application directory is removed when possible.
        /// Any copy or delete failure ends the process with exit code 1.
        /// </summary>
        private static void TransferFile(string fileName, string targetDirectory)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            var fileNameOnly = Path.GetFileName(fileName);

            if (string.IsNullOrEmpty(fileNameOnly))
            {
                return;
            }

            string destinationFileName;

            if (string.IsNullOrEmpty(targetDirectory))
            {
                destinationFileName = FileUtils.Combine(FileManager.ApplicationDirectory, fileNameOnly);
            }
            else
            {
                destinationFileName = FileUtils.Combine(FileManager.ApplicationDirectory, targetDirectory);
                FileUtils.CreateDirectory(destinationFileName);
                destinationFileName = FileUtils.Combine(destinationFileName, fileNameOnly);
            }

            try
            {
                FileUtils.SetFileReadOnly(destinationFileName, false);
                System.IO.File.Copy(fileName, destinationFileName, true);
                FileUtils.SetFileReadOnly(fileName, false);
                System.IO.File.Delete(fileName);

                if (!string.IsNullOrEmpty(targetDirectory))
                {
                    var localDirectory = FileUtils.Combine(FileManager.LocalApplicationDirectory, targetDirectory);
                    try
                    {
                        System.IO.Directory.Delete(localDirectory);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.LogSilentError(exception, true);
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Shared check for every Register overload. It rejects null, and it rejects a duplicate ID
        /// and type pair after showing an error. Otherwise it records a descriptor with the file's
        /// version and the add-on's small image, using the default add-on image when that is null.
        /// The descriptor is added before the calling overload hands the add-on to its manager.
        /// </summary>
        private static bool ValidateAddOn(IAddOn addOn, string addOnFileName, AddOnType addOnType)
        {
            if (addOn == null)
            {
                return false;
            }

            if (IsAlreadyRegistered(addOn.AddOnID, addOnType))
            {
                UIManager.ShowErrorMessage(string.Format(Properties.MsgResources.DuplicateAddOnID, addOn.Name, addOn.AddOnID), false);
                return false;
            }

            var image = addOn.SmallImage;

            if (image == null)
            {
                image = Properties.Resources.AddOnSmall;
            }

            addOnDescriptors.Add(new AddOnDescriptor(addOnFileName, addOn.Name, FileUtils.GetFileVersion(addOnFileName), image, addOn.AddOnID, addOnType));

            return true;
        }

        /// <summary>
        /// Read-only record of one registration, used by the about list; private setters mean only
        /// the constructor assigns values.
        /// </summary>
        public class AddOnDescriptor
        {
            public AddOnDescriptor(string fileName, string name, string version, Image image, Guid addOnID, AddOnType addOnType)
            {
                FileName = fileName;
                Name = name;
                Version = version;
                Image = image;
                AddOnID = addOnID;
                AddOnType = addOnType;
            }

            public Guid AddOnID { get; private set; }

            public AddOnType AddOnType { get; private set; }

            public string FileName { get; private set; }

            public Image Image { get; private set; }

            public string Name { get; private set; }

            public string Version { get; private set; }

            public override string ToString()
            {
                // For example, Name "Text" with FileName C:\a\Text.dll gives "Text (Text.dll)".
                // For built-ins the file name is null, which concatenates as empty, giving "Text
                // ()".
                return Name + " (" + Path.GetFileName(FileName) + ")";
            }
        }

        /// <summary>
        /// Passed to AddOnServices.Init in Load. Most members forward directly to an application
        /// manager; the only instance state is the lazily created proxy.
        /// </summary>
        public class AddOnServiceProvider : IAddOnServices6
        {
            private RemoteDesktopManagerProxy proxy;

            public string ApplicationExecutingLocation
            {
                get { return SystemManager.AssemblyExecutingLocation; }
            }

            public Icon ApplicationIcon
            {
                get { return UIManager.ApplicationIcon; }
            }

            public string ApplicationName
            {
                get { return UIManager.DefaultFormTitle; }
            }

            public string ApplicationVersion
            {
                get { return SystemManager.AssemblyVersion; }
            }

            public string CurrentGroup
            {
                get { return UIManager.FrmMain.CurrentGroup; }
            }

            public Font DefaultFont
            {
                get { return FontManager.DefaultFont; }
            }

            public bool DisableLocalPassword
            {
                get
                {
                    // With no data-source settings loaded, both DisableLocalPassword and
                    // DisableSharedPassword report true.
                    if (ConnectionManager.DataSourceSettings == null)
                    {
                        return true;
                    }

                    return ConnectionManager.DataSourceSettings.DisableLocalPassword;
                }
            }

            public bool DisableSharedPassword
            {
                get
                {
                    if (ConnectionManager.DataSourceSettings == null)
                    {
                        return true;
                    }

                    return ConnectionManager.DataSourceSettings.DisableSharedPassword;
                }
            }

            public bool IsEnterprise
            {
                get { return RegistrationManager.IsEnterpriseEdition; }
            }

            public IRemoteDesktopManagerProxy Proxy
            {
                get
                {
                    // Created on first read and reused afterwards by this provider instance.
                    if (proxy == null)
                    {
                        proxy = new RemoteDesktopManagerProxy();
                    }

                    return proxy;
                }
            }

            public string TempDirectory
            {
                get { return FileManager.TempDirectory; }
            }

            public void Close(IEmbeddedSessionUserControl embeddedSessionUserControl)
            {
                // A null control is ignored.
                if (embeddedSessionUserControl == null)
                {
                    return;
                }

                EmbeddedViewManager.Close(embeddedSessionUserControl);
            }

            /// <summary>
            /// Works only for sessions that are Connection instances; anything else yields null. It
            /// builds a temporary web-browser connection from the configuration, opens it embedded,
            /// and returns the frame when it implements IEmbeddedSessionUserControl, otherwise
            /// null.
            /// </summary>
            public IEmbeddedSessionUserControl ConnectEmbeddedWebConnection(WebConnectionAddOnConfiguration configuration, ISession2 session)
            {
                var connection = session as Connection;

                if (connection == null)
                {
                    return null;
                }

                var connectionWeb = PrepareWebConnection(configuration, session, connection);
                connectionWeb.DisplayMode = ConnectionDisplayMode.Embedded;
                var web = new EmbeddedWebBrowserConnector();

                var result = new EmbededConnectionResult(ConnectionType.WebBrowser, connectionWeb, OpenConnectionMode.Default);

                return web.CreateEmbeddedFrame(result) as IEmbeddedSessionUserControl;
            }

            /// <summary>
            /// Opens the derived web connection through the normal connection path. Both return
            /// paths give null, including after a successful open.
            /// </summary>
            public ExternalConnectionAddOnResult ConnectExternalWebConnection(WebConnectionAddOnConfiguration configuration, ISession2 session)
            {
                var connection = session as Connection;

                if (connection == null)
                {
                    return null;
                }

                var connectionWeb = PrepareWebConnection(configuration, session, connection);
                ConnectionManager.OpenConnection(connectionWeb, OpenConnectionMode.Default);
                return null;
            }

            public ISessionDataEntry CreateDataEntry(string name, DataEntryConnectionKind kind)
            {
                // Returns a new data-entry connection named name, with kind added to it.
                var dataEntry = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, true);
                dataEntry.Name = name;
                dataEntry.ConnectionType = ConnectionType.DataEntry;
                dataEntry.AddDataEntryKind(kind);
                return dataEntry;
            }

            public IEmbeddedSessionUserControl CreateEmbeddedFrameFromProcess(EmbeddedFrameProcessParameter embeddedFrameProcessParameter)
            {
                return new FreEmbeddedProcess(null, embeddedFrameProcessParameter);
            }

            /// <summary>
            /// ConnectionKind is cast directly to ConnectionType, so the two enums must share
            /// numeric values. The host is assigned only when it is non-empty, leaving whatever
            /// value the connection was created with otherwise.
            /// </summary>
            public ISessionDataEntry CreateNewConnection(string name, string host, string group, string template, ConnectionKind kind)
            {
                var dataEntry = ConnectionManager.CreateNewConnection(group, template, (ConnectionType)kind);
                dataEntry.Name = name;

                if (!string.IsNullOrEmpty(host))
                {
                    dataEntry.HostWithPort = host;
                }

                return dataEntry;
            }

            public ISession CreateSession(string name, string host, ConnectionKind kind)
            {
                // Created as an RDPConfigured instance, then given the requested kind and host.
                var session = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, true);
                session.Name = name;
                session.Kind = kind;
                session.HostWithPort = host;
                return session;
            }

            public ISession CreateSession(string xml)
            {
                // The as-cast yields null when the deserialised object is not a Connection.
                return SerializationManager.LoadObjectFromString(xml, typeof(Connection), false) as Connection;
            }

            public string Decrypt(string encryptedValue, string addOnID)
            {
                // The key is Key() followed by the add-on ID, so each add-on ID encrypts and
                // decrypts with its own key. Changing Key() or the ID leaves earlier encrypted
                // values unreadable with the new key.
                return SecurityManager.DecryptBasic(encryptedValue, Key() + addOnID);
            }

            public string Encrypt(string value, string addOnID)
            {
                return SecurityManager.EncryptBasic(value, Key() + addOnID);
            }

            public bool EnsureConfiguredInstallationPath(string applicationName)
            {
                return InstallationPathManager.EnsureConfigured(applicationName);
            }

            public string ExpandVariables(string value)
            {
                return VariableManager.ExpandVariables(value);
            }

            public object GetApplicationSetting(string containerName, string propertyName)
            {
                return OptionManager.Options.GetProperty(containerName, propertyName);
            }

            public string GetGlobalAddOnSettings(Guid addOnID)
            {
                return OptionManager.Options.GetGlobalAddOnSettings(addOnID);
            }

            public string GetInstallationPath(string applicationName)
            {
                return InstallationPathManager.GetPath(applicationName, true);
            }

            /// <summary>
            /// Falls back to the same name prefixed with "Ribbon": for example "Save", then
            /// "RibbonSave". The second lookup's result is returned as it is.
            /// </summary>
            public Image GetResourceImage(string imageName)
            {
                var image = ImageManager.GetImage(imageName);

                if (image == null)
                {
                    image = ImageManager.GetImage("Ribbon" + imageName);
                }

                return image;
            }

            /// <summary>
            /// Searches the UI, message and business resources in that order and takes the first
            /// non-empty value. The resource name itself is returned when none of them has it.
            /// </summary>
            public string GetResourceString(string resourceName)
            {
                var data = Properties.UIResources.ResourceManager.GetString(resourceName);

                if (!string.IsNullOrEmpty(data))
                {
                    return data;
                }

                data = Properties.MsgResources.ResourceManager.GetString(resourceName);

                if (!string.IsNullOrEmpty(data))
                {
                    return data;
                }

                data = Properties.BusinessResources.ResourceManager.GetString(resourceName);

                if (!string.IsNullOrEmpty(data))
                {
                    return data;
                }

                return resourceName;
            }

            public void HideWaitProgress()
            {
                UIManager.HideWaitProgress();
            }

            public string HtmlExportProtectedData(string data, string password)
            {
                // Emits a span with a fresh GUID as its id and the AES-encrypted data as its
                // title, plus a link that calls the script function decryptText with that id. A
                // new GUID on each call keeps ids distinct within one export.
                return string.Format("<span id=\"{0}\" title=\"{1}\"><a class=\"encrypted\" href=\"javascript:decryptText('{0}')\">******</a></span>", 
                    Guid.NewGuid().ToString(), EncryptionUtils.GibberishAesEncrypt(data, password));
            }

            public bool IsWindowPresent(string name, string filter = null)
            {
                return WindowManager.IsWindowPresent(name, filter);
            }

            public void LogDebug(string message)
            {
                LogManager.LogDebug(message);
            }

            public void LogDebugError(Exception exception)
            {
                LogManager.LogDebugError(exception);
            }

            public void LogError(Exception exception)
            {
                LogManager.LogError(exception);
            }

            public void LogError(string errorMessage)
            {
                LogManager.LogError(errorMessage);
            }

            public void LogInfo(string message)
            {
                LogManager.LogInfo(message);
            }

            public void LogSessionClose(Guid externalConnectionAddResultId)
            {
                // Logged as a manual close, keyed by the GUID's text.
                LogManager.LogConnectionClosedManual(externalConnectionAddResultId.ToString());
            }

            public void LogSilentError(Exception exception)
            {
                LogManager.LogSilentError(exception, true);
            }

            /// <summary>
            /// Fills in run-as credentials only for a Connection whose run-as credential source is
            /// not None; otherwise startInfo is left unchanged. UseShellExecute is set to false
            /// because ProcessStartInfo uses credentials only when the shell is not used.
            /// </summary>
            public void PrepareRunAs(ProcessStartInfo startInfo, ISession session)
            {
                if (startInfo == null)
                {
                    return;
                }

                var connection = session as Connection;

                if (connection == null)
                {
                    return;
                }

                if (connection.RunAsConnection.CredentialSource == RunAsCredentialSource.None)
                {
                    return;
                }

                startInfo.Domain = connection.RunAsConnection.Domain;
                startInfo.UserName = connection.RunAsConnection.UserName;
                startInfo.Password = StringUtils.ToSecureString(connection.RunAsConnection.Password);
                startInfo.LoadUserProfile = true;
                startInfo.UseShellExecute = false;
            }

            public void RegisterInstallationPath(string description, string name, string defaultPath, string[] checkFileNames, string title, string group, string downloadUrl, Image smallImage, Image largeImage)
            {
                // All overloads lead to the last one. An empty single default path becomes null
                // rather than an array holding an empty string, and the final parameter defaults
                // to null.
                RegisterInstallationPath(description, name, string.IsNullOrEmpty(defaultPath) ? null : new[] { defaultPath }, checkFileNames, title, group, downloadUrl, smallImage, largeImage);
            }

            public void RegisterInstallationPath(string description, string name, string[] defaultPaths, string[] checkFileNames, string title, string group, string downloadUrl, Image smallImage, Image largeImage)
            {
                RegisterInstallationPath(description, name, defaultPaths, checkFileNames, title, group, downloadUrl, smallImage, largeImage, null);
            }

            public void RegisterInstallationPath(string description, string name, string[] defaultPaths, string[] checkFileNames, string title, string group, string downloadUrl, Image smallImage, Image largeImage, string chocolatey)
            {
                // The first registration of a name wins; later registrations with the same name
                // are ignored.
                if (installationPathInfoList.Any(installationPathInfo => installationPathInfo.Name == name))
                {
                    return;
                }
                // Entries are registered as ConnectionType.AddOn with both boolean flags false.
                installationPathInfoList.Add(new InstallationPathInfo(description, name, ConnectionType.AddOn, null, defaultPaths, checkFileNames, title, group, downloadUrl, smallImage, largeImage, false, false, chocolatey));
            }

            public bool SaveApplicationSetting(string containerName, string propertyName, object value)
            {
                // Options are saved to disk only when SetProperty reports success.
                var result = OptionManager.Options.SetProperty(containerName, propertyName, value);

                if (result)
                {
                    OptionManager.SaveOptions(false);
                }

                return result;
            }

            public bool SaveGlobalAddOnSettings(Guid addOnID, string data)
            {
                // Same pattern as SaveApplicationSetting: options are saved only when the add-on
                // settings were stored.
                var result = OptionManager.Options.SaveGlobalAddOnSettings(addOnID, data);

                if (result)
                {
                    OptionManager.SaveOptions(false);
                }

                return result;
            }

            public void SendKey(string sequence, int delay)
            {
                // Every add-on call passes the fixed third argument 50 along with the caller's
                // sequence and delay.
                SendKeyManager.Send(sequence, delay, 50);
            }

            public void ShowAsteriskMessage(string message)
            {
                UIManager.ShowAsteriskMessage(message);
            }

            public bool ShowConfirmationMessage(string message)
            {
                return UIManager.ShowConfirmationMessage(message);
            }

            public bool ShowErrorMessage(string message)
            {
                return UIManager.ShowErrorMessage(message, false);
            }

            public void ShowLogFile(string text, string fileName, bool scrollToEnd, bool canClear)
            {
                ActionManager.ShowLogFile(text, fileName, scrollToEnd, canClear);
            }

            public void ShowMessage(string message)
            {
                UIManager.ShowMessage(message);
            }

            public void ShowRequiredInstall(string message, string url, string applicationName, Image image)
            {
                UIManager.ShowRequiredInstall(message, url, image);
            }

            public void ShowValidationMessage(string message)
            {
                UIManager.ShowValidationMessage(message);
            }

            public void ShowValidationMessage(string message, Control control)
            {
                UIManager.ShowValidationMessage(message, control);
            }

            public void ShowWaitProgress(string text)
            {
                UIManager.ShowWaitProgress(text);
            }

            public void ShowWaitProgress(string text, int delay)
            {
                UIManager.ShowWaitProgress(text, delay);
            }

            public void ShowWaitProgress(int value, int maxValue, string text)
            {
                UIManager.ShowWaitProgress(value, maxValue, text);
            }

            public void ShowWaitVPN(int delay)
            {
                VPNManager.ShowWaitVPN(delay);
            }

            public void ShowWarningMessage(string message)
            {
                UIManager.ShowWarningMessage(message);
            }

            public DialogResult ShowYesNoQuestionMessage(string message)
            {
                return UIManager.ShowYesNoQuestionMessage(message);
            }

            public DialogResult ShowYesNoQuestionMessage(string message, MessageBoxDefaultButton defaultButton)
            {
                return UIManager.ShowYesNoQuestionMessage(message, defaultButton);
            }

            public void Sleep(int sleepTime)
            {
                UIManager.Sleep(sleepTime);
            }

            public void Sleep(int sleepTime, string message)
            {
                UIManager.Sleep(sleepTime);
            }

            private static string Key()
            {
                // !!! don't change this key on free version because it break encrypted value for Add-On

                return "{ADDON-ENCRYPTION-KEY-PLACEHOLDER}";
            }

            /// <summary>
            /// Builds a new web-browser connection. The URL and form control IDs come from the
            /// configuration, the name from the session, and the image, credentials and credential
            /// links from the original connection. AutoFillLogin is switched on together with the
            /// control IDs.
            /// </summary>
            private static Connection PrepareWebConnection(WebConnectionAddOnConfiguration configuration, ISession2 session, Connection original)
            {
                var connectionWeb = new Connection();
                connectionWeb.Name = session.Name;
                connectionWeb.ConnectionType = ConnectionType.WebBrowser;
                connectionWeb.Web.AutoFillLogin = true;
                connectionWeb.Image = original.Image;
                // When the original has no stored image, its large image is converted to bytes and
                // used instead.
                if (connectionWeb.Image == null)
                {
                    connectionWeb.Image = ImageManager.GetImageBytes(ImageManager.GetLargeImage(original));
                }
                connectionWeb.Web.UserNameControlId = configuration.UserNameControlId;
                connectionWeb.Web.DomainControlId = configuration.DomainControlId;
                connectionWeb.Web.PasswordControlId = configuration.PasswordControlId;
                connectionWeb.Web.SubmitControlId = configuration.SubmitControlId;
                connectionWeb.WebBrowserUrl = configuration.Host;
                connectionWeb.HostUserName = original.HostUserName;
                connectionWeb.HostDomain = original.HostDomain;
                connectionWeb.HostPassword = original.HostPassword;

                connectionWeb.CredentialConnectionID = original.CredentialConnectionID;
                connectionWeb.PersonalConnectionID = original.PersonalConnectionID;
                connectionWeb.CredentialConnectionGroup = original.CredentialConnectionGroup;
                connectionWeb.CredentialDynamicValue = original.CredentialDynamicValue;

                return connectionWeb;
            }
        }
    }
}
