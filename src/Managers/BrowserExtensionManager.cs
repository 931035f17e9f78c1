/*
 * Reports whether the application's browser extensions are installed and whether they are older
 * than the newest version published online. Each path, ID, name and help link is chosen between
 * the RDM_ and PVM_ constants by ApplicationManager.IsRemoteDesktopManager. Installed versions are
 * read from disk in one of three ways: the name of a folder under the extension directory, the
 * em:version element of install.rdf inside a zip package, or a DLL's file version. All three pass
 * through GetVersion. Published versions and URLs come from lines of a web page that is fetched
 * once and cached in externalAddOnInfos, and are looked up by a "Name.Version=" or "Name.Url="
 * prefix. Most lookups log exceptions and return null or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using ICSharpCode.SharpZipLib.Zip;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Manage web browser extension plugin
    /// </summary>
    public static class BrowserExtensionManager
    {
        #region Constants

        /// <summary>
        /// Both paths contain environment variables that VariableManager.ExpandVariables resolves
        /// each time the properties below are read.
        /// </summary>
        private const string DEFAULT_CHROME_EXTENSION_PATH = "%LocalAppData%\\Google\\Chrome\\User Data\\Default\\Extensions";
        private const string DEFAULT_FIREFOX_EXTENSION_PATH = "%APPDATA%\\Mozilla\\Firefox\\Profiles";

        private const string PVM_CHROME_EXTENSION_ID = "pmomlmgpnhamhnaflajghflmghnojjem";
        /// <summary>
        /// The *_EXTENSION_NAME values also serve as keys in the downloaded product info lines,
        /// matched as the name followed by ".Version=" or ".Url=".
        /// </summary>
        private const string PVM_CHROME_EXTENSION_NAME = "PVMChrome";
        private const string PVM_CHROME_HELP = "http://help.vaultapp.example/index.html?dataentry_autofill_chromeextension.htm";
        /// <summary>
        /// The *_DEFAULT_IE_EXTENSION_PATH values begin with a backslash and are appended to the
        /// Program Files folder that ProgramFilesx86 returns.
        /// </summary>
        private const string PVM_DEFAULT_IE_EXTENSION_PATH = "\\Daldevel\\Password Vault Manager For IE\\PasswordVaultManagerForIE.dll";
        private const string PVM_EXTERNAL_ADDON_MENU = "http://vaultapp.example/Home/ExternalAddOns";
        private const string PVM_FIREFOX_EXTENSION_ID = "{E72014FC-6121-4354-9C39-F226BD331E52}";
        private const string PVM_FIREFOX_EXTENSION_NAME = "PVMFirefox";
        private const string PVM_FIREFOX_HELP = "http://help.vaultapp.example/index.html?dataentry_autofill_firefoxextension.htm";
        private const string PVM_IE_EXTENSION_NAME = "PVMIE";
        private const string PVM_IE_HELP = "http://help.vaultapp.example/index.html?dataentry_autofill_ieextension.htm";

        private const string RDM_CHROME_EXTENSION_ID = "oakpnnaknlicjghpchokjoelhfjnmhcd";
        private const string RDM_CHROME_EXTENSION_NAME = "RDMChrome";
        private const string RDM_CHROME_HELP = "http://help.desktopapp.example/index.html?dataentry_autofill_chromeextension.htm";
        private const string RDM_DEFAULT_IE_EXTENSION_PATH = "\\Daldevel\\Remote Desktop Manager For IE\\RemoteDesktopManagerForIE.dll";
        private const string RDM_EXTERNAL_ADDON_MENU = "http://desktopapp.example/Home/ExternalAddOns";
        private const string RDM_FIREFOX_EXTENSION_ID = "{ec8030f7-c20a-464f-9b0e-13a3a9e97384}";
        private const string RDM_FIREFOX_EXTENSION_NAME = "RDMFirefox";
        private const string RDM_FIREFOX_HELP = "http://help.desktopapp.example/index.html?dataentry_autofill_firefoxextension.htm";
        private const string RDM_IE_EXTENSION_NAME = "RDMIE";
        private const string RDM_IE_HELP = "http://help.desktopapp.example/index.html?dataentry_autofill_ieextension.htm";

        #endregion

        #region Fields

        /// <summary>
        /// Cache for ExternalAddOnLines. Because GetExternalAddOnLines returns an empty array
        /// rather than null on failure, a failed download is cached too and the page is not fetched
        /// again; no shown code resets it.
        /// </summary>
        private static string[] externalAddOnInfos;

        #endregion

        #region Properties

        public static string BrowserExtensionWebMenu => ApplicationManager.IsRemoteDesktopManager ?  RDM_EXTERNAL_ADDON_MENU : PVM_EXTERNAL_ADDON_MENU;

        /// <summary>
        /// Extension folder named by the extension ID; GetChromeExtensionVersionInstalled reads a
        /// version number from the name of one of its subfolders.
        /// </summary>
        public static string ChromeExtensionFullDir => FileUtils.Combine(VariableManager.ExpandVariables(DEFAULT_CHROME_EXTENSION_PATH), (ApplicationManager.IsRemoteDesktopManager ? RDM_CHROME_EXTENSION_ID : PVM_CHROME_EXTENSION_ID));

        public static string ChromeExtensionName => ApplicationManager.IsRemoteDesktopManager ? RDM_CHROME_EXTENSION_NAME : PVM_CHROME_EXTENSION_NAME;

        public static string ChromeHelpUrl => ApplicationManager.IsRemoteDesktopManager ? RDM_CHROME_HELP : PVM_CHROME_HELP;

        /// <summary>
        /// The first read triggers the web download in GetExternalAddOnLines; later reads return
        /// the cached array.
        /// </summary>
        public static string[] ExternalAddOnLines
        {
            get
            {
                if (externalAddOnInfos == null)
                    externalAddOnInfos = GetExternalAddOnLines();

                return externalAddOnInfos;
            }
        }

        public static string FirefoxExtensionDefaultDir => VariableManager.ExpandVariables(DEFAULT_FIREFOX_EXTENSION_PATH);


        public static string FirefoxExtensionName => ApplicationManager.IsRemoteDesktopManager ? RDM_FIREFOX_EXTENSION_NAME : PVM_FIREFOX_EXTENSION_NAME;


        public static string FirefoxHelpUrl => ApplicationManager.IsRemoteDesktopManager ? RDM_FIREFOX_HELP : PVM_FIREFOX_HELP;

        
        /// <summary>
        /// ProgramFilesx86 picks the 32-bit Program Files folder on 64-bit Windows, so the DLL is
        /// looked for there.
        /// </summary>
        public static string IEExtensionDefaultFullPath => FileUtils.Combine(ProgramFilesx86(), VariableManager.ExpandVariables(ApplicationManager.IsRemoteDesktopManager ? RDM_DEFAULT_IE_EXTENSION_PATH : PVM_DEFAULT_IE_EXTENSION_PATH));

        public static string IEExtensionName => (ApplicationManager.IsRemoteDesktopManager ? RDM_IE_EXTENSION_NAME : PVM_IE_EXTENSION_NAME);

        public static string IEHelpUrl => ApplicationManager.IsRemoteDesktopManager ? RDM_IE_HELP : PVM_IE_HELP;

        #endregion

        #region Methods

        public static ExtensionStatus ChromePluginState()
        {
            if (!IsChromeExtensionInstalled())
            {
                return ExtensionStatus.NotInstalled;
            }

            //Check if the chrome extension install is last version
            var newestInstall = GetChromeExtensionVersionInstalled();
            if (newestInstall == null)
            {
                return ExtensionStatus.NotInstalled;
            }

            var newestOnline = GetLastExtensionVersion((ApplicationManager.IsRemoteDesktopManager ? RDM_CHROME_EXTENSION_NAME : PVM_CHROME_EXTENSION_NAME));
            if (newestOnline == null)
            {
                return ExtensionStatus.Installed;
            }

            return newestInstall < newestOnline ? ExtensionStatus.OutOfDate : ExtensionStatus.Installed;
        }

        /// <summary>
        /// Scans the profile folders matching "*.default" under the profile root. Returns the path
        /// of the first one whose extensions folder contains the extension entry, or null when the
        /// root is missing, nothing matches, or enumeration throws.
        /// </summary>
        public static string FirefoxExtensionFullPath()
        {
            try
            {
                if (!System.IO.Directory.Exists(FirefoxExtensionDefaultDir))
                {
                    return null;
                }

                var profileDirs = System.IO.Directory.EnumerateDirectories(FirefoxExtensionDefaultDir, "*.default");

                foreach (var profileDir in profileDirs)
                {
                    var extensionFilePath = FileUtils.Combine(profileDir, "extensions");
                    extensionFilePath = FileUtils.Combine(extensionFilePath, ApplicationManager.IsRemoteDesktopManager ? RDM_FIREFOX_EXTENSION_ID : PVM_FIREFOX_EXTENSION_ID + ".xpi");
     
                    if (System.IO.File.Exists(extensionFilePath))
                    {
                        return extensionFilePath;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }

            return null;
        }

        /// <summary>
        /// Unlike the other two state methods there is no separate installed check, because a
        /// missing file or an unreadable version already gives null here and therefore
        /// NotInstalled.
        /// </summary>
        public static ExtensionStatus FirefoxPluginState()
        {
            // Plugin not installed
            var newestInstall = GetFirefoxExtensionVersionInstalled();
            if (newestInstall == null)
            {
                return ExtensionStatus.NotInstalled;
            }

            var newestOnline = GetLastExtensionVersion((ApplicationManager.IsRemoteDesktopManager ? RDM_FIREFOX_EXTENSION_NAME : PVM_FIREFOX_EXTENSION_NAME));
            if (newestOnline == null)
            {
                return ExtensionStatus.Installed;
            }

            return newestInstall < newestOnline ? ExtensionStatus.OutOfDate : ExtensionStatus.Installed;
        }

        public static Version GetChromeExtensionVersionInstalled()
        {
            try
            {
                if (!IsChromeExtensionInstalled())
                {
                    return null;
                }
                var subDirs = System.IO.Directory.EnumerateDirectories(ChromeExtensionFullDir);

                foreach (var path in subDirs)
                {
                    var version = System.IO.Path.GetFileName(path);
                    return GetVersion(version);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }

            return null;
        }

       
        /// <summary>
        /// Matches the upper-cased prefix "name.Url=" against each cached line without regard to
        /// case. Returns the rest of the first matching line in its original case, or an empty
        /// string when the list is empty or no line matches.
        /// </summary>
        public static string GetExternalAddOnUrl(string name)
        {
            if (ArrayUtils.IsNullOrEmpty(ExternalAddOnLines))
            {
                return string.Empty;
            }

            var startWith = string.Format("{0}.Url=", name).ToUpper();
            foreach (var line in ExternalAddOnLines)
            {
                if (line.ToUpper().StartsWith(startWith))
                {
                    return line.Substring(startWith.Length);
                }
            }

            return string.Empty;
        }

        
        public static Version GetFirefoxExtensionVersionInstalled()
        {
            try
            {
                var file = FirefoxExtensionFullPath();
                if (string.IsNullOrEmpty(file))
                {
                    return null;
                }

                // The file found by FirefoxExtensionFullPath is opened as a zip archive, and
                // install.rdf inside it is read as text.
                var installRDFFile = ZipHelper.GetFileInZipFile(file, "install.rdf");
                if (string.IsNullOrEmpty(installRDFFile))
                {
                    return null;
                }

                // 12 is the length of "<em:version>", so index points at the first character of
                // the value and length runs up to the closing tag. Example:
                // "<em:version>2.1.0</em:version>" yields the text 2.1.0.
                var index = installRDFFile.IndexOf("<em:version>", StringComparison.Ordinal) + 12;
                var length = installRDFFile.IndexOf("</em:version>", StringComparison.Ordinal) - index;

                // A length below 1 means the value is empty or no closing tag follows the value
                // start.
                if (index < 0 || length < 1)
                {
                    return null;
                }

                var version = installRDFFile.Substring(index, length);
                return GetVersion(version);
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }

            return null;
        }

        public static Version GetIEExtensionVersionInstalled()
        {
            try
            {
                if (!IsIEExtensionInstalled())
                {
                    return null;
                }

                // The version text comes from the DLL's file version through
                // FileUtils.GetFileVersion.
                return GetVersion(FileUtils.GetFileVersion(IEExtensionDefaultFullPath));
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }

            return null;
        }

        /// <summary>
        /// Uses the same prefix lookup as GetExternalAddOnUrl with "name.Version=". Returns null
        /// when the list is empty, no line matches, or GetVersion cannot parse the value.
        /// </summary>
        public static Version GetLastExtensionVersion(string name)
        {
            if (ArrayUtils.IsNullOrEmpty(ExternalAddOnLines))
            {
                return null;
            }

            var startWith = string.Format("{0}.Version=", name).ToUpper();
            foreach (var line in ExternalAddOnLines)
            {
                if (line.ToUpper().StartsWith(startWith))
                {
                    return GetVersion(line.Substring(startWith.Length));
                }
            }

            return null;
        }

        /// <summary>
        /// Makes the same decision as ChromePluginState, based on whether the DLL exists and on its
        /// file version.
        /// </summary>
        public static ExtensionStatus IEPluginState()
        {
            if (!IsIEExtensionInstalled())
            {
                return ExtensionStatus.NotInstalled;
            }

            //Check if the IE extension install is last version
            var newestInstall = GetIEExtensionVersionInstalled();
            if (newestInstall == null)
            {
                return ExtensionStatus.NotInstalled;
            }


            var newestOnline = GetLastExtensionVersion((ApplicationManager.IsRemoteDesktopManager ? RDM_IE_EXTENSION_NAME : PVM_IE_EXTENSION_NAME));
            if (newestOnline == null)
            {
                return ExtensionStatus.Installed;
            }

            return newestInstall < newestOnline ? ExtensionStatus.OutOfDate : ExtensionStatus.Installed;
        }

        public static bool IsChromeExtensionInstalled()
        {
            try
            {
                return System.IO.Directory.Exists(ChromeExtensionFullDir);
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return false;
            }
        }

        public static bool IsIEExtensionInstalled()
        {
            try
            {
                return System.IO.File.Exists(IEExtensionDefaultFullPath);
            }
            catch (Exception e)
            {
                LogManager.LogDebugError(e);
                return false;
            }
        }

        /// <summary>
        /// Downloads the product info page and splits it into lines by turning each CRLF into "|"
        /// and then splitting on "|". A "|" inside a line therefore splits it as well, and a lone
        /// LF stays inside its line. Errors and empty content give an empty array, never null.
        /// </summary>
        private static string[] GetExternalAddOnLines()
        {
            try
            {
                var s = StreamUtils.ReadFileContentFromWeb("http://desktopapp.example/productInfo.htm");
                if (string.IsNullOrEmpty(s))
                {
                    return new string[0];
                }
                var tab = s.Replace("\r\n", "|").Split(new[] { '|' });
                return ArrayUtils.IsNullOrEmpty(tab) ? new string[0] : tab;
            }
            catch(Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return new string[0];
            }
        }

        private static Version GetVersion(string version)
        {
            try
            {
                if (string.IsNullOrEmpty(version))
                {
                    return null;
                }

                if (version.Contains("_"))
                {
                    version = version.Remove(version.IndexOf("_", StringComparison.Ordinal)).Trim();
                }
                if (version.Length == 5)
                {
                    version = version + ".0"; //maybe 3.3 we need to add 3.3.0
                }
                return new Version(version);
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e, true);
                LogManager.LogSilentError("getVersion with version =\"" + version + "\"");
                return null;
            }
        }

        /// <summary>
        /// A 64-bit process (IntPtr.Size is 8), or a 32-bit process on 64-bit Windows where
        /// PROCESSOR_ARCHITEW6432 is set, reads ProgramFiles(x86); a 32-bit process on 32-bit
        /// Windows reads ProgramFiles.
        /// </summary>
        private static string ProgramFilesx86()
        {
            if ((8 == IntPtr.Size) || (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }
        #endregion
    }
}
