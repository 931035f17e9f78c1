/*
 * Finds where external applications are installed and saves the user's choice in the options.
 * Paths collects descriptors from connection type descriptors and add-ons on every read, and Find
 * scans that list by Name. GetPaths reads the stored value either from a named options property
 * through reflection or from the custom installation path list, and falls back to the first
 * existing default directory. EnsureConfigured checks each stored or default directory with
 * CheckFileNameIsValid and, failing that, can prompt the user and persist the answer through Save,
 * SetPath and SetExecutableOverride. File system checks run inside Wow64RedirectionDisabler
 * scopes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.AddOn;
using static Daldevel.RemoteDesktopManager.Business.Options.Option;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class InstallationPathManager
    {
        /// <summary>
        /// RegisterInstallationPaths uses the application and file name constants for its first
        /// entry; the other entries are given literal strings.
        /// </summary>
        public const string APPLICATION_THINSTUFF_FILE_NAME = "tstsc.exe";
        public const string APPLICATION_THINSTUFF_NAME = "Thinstuff TSX Connection Client";
        public const string CHOCLATEY_APPLICATION_FILE_NAME = "chocolatey.bat";
        public const string CHOCLATEY_APPLICATION_NAME = "Chocolatey";
        public const string CHOCLATEY_APPLICATION_PATH = "%ChocolateyInstall%\\bin";
        public const string CHOCLATEY_APPLICATION_PATH_2 = "C:\\Chocolatey\\bin";

        public const string PROCESS_THINSTUFF_NAME = "tstsc";
        public const string SKYPE_APPLICATION_FILE_NAME = "skype.exe";
        public const string SKYPE_APPLICATION_NAME = "Skype";

        /// <summary>
        /// Rebuilt on each get, with descriptor entries first and add-on entries after. Duplicate
        /// names are kept, so Find returns the first match in that order.
        /// </summary>
        public static InstallationPathInfo[] Paths
        {
            get
            {
                var paths = new List<InstallationPathInfo>();
                foreach (IConnectionTypeDescriptor connectionTypeDescriptor in ApplicationManager.ConnectionTypeDescriptors)
                {
                    foreach (var path in connectionTypeDescriptor.InstallationPathInfos)
                    {
                        paths.Add(path);
                    }
                }
                foreach (var path in AddOnManager.InstallationPathInfos)
                {
                    paths.Add(path);
                }
                return paths.ToArray();
            }
        }

        /// <summary>
        /// Checks against the check files and any stored override, with no extra custom override.
        /// </summary>
        public static bool CheckFileNameIsValid(string basePath, InstallationPathInfo installationPathInfo)
        {
            return CheckFileNameIsValid(basePath, installationPathInfo, null);
        }

        /// <summary>
        /// The stored override for the entry's Name takes precedence over customExecutableOverride;
        /// when a stored override exists, its File.Exists result is final and the argument is never
        /// looked at.
        /// </summary>
        public static bool CheckFileNameIsValid(string basePath, InstallationPathInfo installationPathInfo, string customExecutableOverride)
        {
            // Every existence check below runs while the disabler is in scope.
            using (new Wow64RedirectionDisabler(100))
            {
                basePath = VariableManager.ExpandVariables(basePath);

                // With no check files declared, any base path counts as valid, so the caller's
                // directory test is the only check.
                if (ArrayUtils.IsNullOrEmpty(installationPathInfo.CheckFileNames))
                {
                    return true;
                }

                // The first hit wins. For example, with CheckFileNames {"a.exe","b.exe"} and only
                // b.exe under the base path, the second iteration returns true.
                foreach (var checkFileName in installationPathInfo.CheckFileNames)
                {
                    // When basePath is empty, CombinePath returns the bare file name, so
                    // File.Exists resolves it against the current directory.
                    string fullPath = CombinePath(basePath, checkFileName);
                    if (File.Exists(fullPath))
                    {
                        return true;
                    }
                }

                // Checked only after every declared check file was missing.
                string executableOverride = GetExecutableOverride(installationPathInfo.Name);
                if (!String.IsNullOrEmpty(executableOverride))
                {
                    return File.Exists(CombinePath(basePath, executableOverride));
                }

                if (!String.IsNullOrEmpty(customExecutableOverride))
                {
                    return File.Exists(CombinePath(basePath, customExecutableOverride));
                }

                return false;
            }
        }

        /// <summary>
        /// Prompts the user when no valid installation is found.
        /// </summary>
        public static bool EnsureConfigured(string name)
        {
            return EnsureConfigured(name, true);
        }

        /// <summary>
        /// Returns false for an unknown name, even when prompt is true. A non-empty stored path
        /// that fails its check does not fall back to the defaults; only an empty entry tries them.
        /// A successful dialog returns true without checking the chosen path again.
        /// </summary>
        public static bool EnsureConfigured(string name, bool prompt)
        {
            InstallationPathInfo installationPathInfo;

            using (new Wow64RedirectionDisabler(100))
            {
                // Find rebuilds the whole descriptor list, including add-ons, on every call.
                installationPathInfo = Find(name);
                if (installationPathInfo == null)
                {
                    return false;
                }

                // PathValue does no expansion and no default fallback, which is why each entry is
                // expanded and trimmed here.
                foreach (string path in installationPathInfo.PathValue)
                {
                    // NullToEmpty keeps a null entry on the empty branch instead of passing null
                    // into expansion.
                    string currentPath = FileUtils.TrimIllegalPathChars(VariableManager.ExpandVariables(StringUtils.NullToEmpty(path)));
                    if (!String.IsNullOrEmpty(currentPath))
                    {
                        if (Directory.Exists(currentPath) && CheckFileNameIsValid(currentPath, installationPathInfo))
                        {
                            return true;
                        }
                    }
                    else if (installationPathInfo.DefaultPaths != null)
                    {
                        // An empty stored entry, such as the {""} given when nothing is saved,
                        // leads here, and each default path is expanded and checked in order.
                        foreach (string defaultPath in installationPathInfo.DefaultPaths)
                        {
                            string expandedDefaultPath = FileUtils.TrimIllegalPathChars(VariableManager.ExpandVariables(defaultPath));
                            if (Directory.Exists(expandedDefaultPath) && CheckFileNameIsValid(expandedDefaultPath, installationPathInfo))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            if (prompt)
            {
                // The dialog runs after the disabler scope has ended, and it gets the info found
                // above.
                using (FrmInstallationPathOption frm = new FrmInstallationPathOption(installationPathInfo))
                {
                    if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                    {
                        // Save ends with a SaveOptions call inside SetExecutableOverride; this
                        // call saves again once both the path and the override are set.
                        Save(installationPathInfo, frm.Path, frm.ExecutableOverride);
                        OptionManager.SaveOptions(false);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Linear scan of a freshly built Paths array; returns the first entry with an equal Name,
        /// or null.
        /// </summary>
        public static InstallationPathInfo Find(string name)
        {
            foreach (var installationPathInfo in Paths)
            {
                if (installationPathInfo.Name == name)
                {
                    return installationPathInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the Path of the first override whose Name matches exactly, or null when there is
        /// none.
        /// </summary>
        public static string GetExecutableOverride(string applicationName)
        {
            foreach (CustomInstallationPath option in OptionManager.Options.ExecutableOverrideArray)
            {
                if (option.Name == applicationName)
                {
                    return option.Path;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null for an unknown name and String.Empty for an empty result. When there is one
        /// path, or select is false, it returns the first path. Otherwise the user picks from a
        /// list, and a cancelled dialog gives String.Empty.
        /// </summary>
        public static string GetPath(string name, bool fullPath = true, bool withDefault = true, bool select = false)
        {
            var info = Find(name);
            if (info == null)
            {
                return null;
            }

            var paths = GetPaths(info, fullPath, withDefault);
            if (paths.Length == 0)
            {
                return String.Empty;
            }

            if (paths.Length == 1 || !select)
            {
                return paths[0];
            }

            // Unlike the prompt in EnsureConfigured, this dialog is shown without an owner form.
            using (var frm = new FrmSelectInstallationPathFromList(paths))
            {
                if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return String.Empty;
                }

                // The selected row's first column holds the chosen path.
                return frm.CurrentRow[0].ToString();
            }
        }

        /// <summary>
        /// Name-based entry point; null when no descriptor has this name.
        /// </summary>
        public static string[] GetPaths(string name, bool fullPath, bool withDefault)
        {
            var info = Find(name);
            if (info == null)
            {
                return null;
            }

            return GetPaths(info, fullPath, withDefault);
        }

        /// <summary>
        /// Returns null only for a null info; every other path returns at least one element,
        /// possibly "". A default directory is returned as found and never goes through SplitPath,
        /// so fullPath has no effect on it.
        /// </summary>
        public static string[] GetPaths(InstallationPathInfo installationPathInfo, bool fullPath, bool withDefault)
        {
            using (new Wow64RedirectionDisabler(100))
            {
                if (installationPathInfo == null)
                {
                    return null;
                }

                // A null OptionPropertyName means the path lives in the custom installation path
                // list and not in an options property.
                if (installationPathInfo.OptionPropertyName == null)
                {
                    // Custom path
                    foreach (var customInstallationPath in OptionManager.Options.CustomInstallationPathArray)
                    {
                        // Only the first entry with a matching Name is used; the loop returns on
                        // it in both branches.
                        if (customInstallationPath.Name != installationPathInfo.Name)
                        {
                            continue;
                        }

                        if (String.IsNullOrEmpty(customInstallationPath.Path))
                        {
                            if (withDefault && installationPathInfo.DefaultPaths != null)
                            {
                                // Default paths here are tested with Directory.Exists without
                                // variable expansion, unlike the options property branch below.
                                var firstPath = installationPathInfo.DefaultPaths.FirstOrDefault(p => Directory.Exists(p));
                                if (!String.IsNullOrEmpty(firstPath))
                                {
                                    return new[] { firstPath };
                                }
                            }

                            // No stored path and no existing default gives a single empty string
                            // rather than an empty array.
                            return new[] { String.Empty };
                        }
                        else
                        {
                            return SplitPath(customInstallationPath.Path, fullPath);
                        }
                    }

                    // Reached when no custom entry carries this Name at all, and applies the same
                    // default fallback.
                    if (withDefault && installationPathInfo.DefaultPaths != null)
                    {
                        var firstPath = installationPathInfo.DefaultPaths.FirstOrDefault(p => Directory.Exists(p));
                        if (!String.IsNullOrEmpty(firstPath))
                        {
                            return new[] { firstPath };
                        }
                    }

                    return new[] { String.Empty };
                }

                // Option property
                var value = ReflectionUtils.GetPropertyValue(OptionManager.Options, installationPathInfo.OptionPropertyName) as string;
                // A property that is missing, not a string or empty all end up here, because the
                // as-cast yields null for a non-string value.
                if (String.IsNullOrEmpty(value))
                {
                    if (withDefault && installationPathInfo.DefaultPaths != null)
                    {
                        // Each default is expanded before the existence test, so a default that
                        // holds an environment variable can match here.
                        var firstPath = installationPathInfo.DefaultPaths.Select(VariableManager.ExpandVariables).FirstOrDefault(p => Directory.Exists(p));
                        if (!String.IsNullOrEmpty(firstPath))
                        {
                            return new[] { firstPath };
                        }
                    }

                    return new[] { String.Empty };
                }

                // For example, a value "C:\A;%X%\B" with fullPath true gives two entries, the
                // second with %X% expanded and made absolute.
                return SplitPath(value, fullPath);
            }
        }

        /// <summary>
        /// Builds a new list of the five built-in entries on every call, and runs the registry
        /// lookups for default paths each time.
        /// </summary>
        public static IEnumerable<InstallationPathInfo> RegisterInstallationPaths()
        {
            var paths = new List<InstallationPathInfo>();

            // Thinstuff TSX
            paths.Add(new InstallationPathInfo(
                   String.Empty,
                   InstallationPathManager.APPLICATION_THINSTUFF_NAME,
                   ConnectionType.RDPConfigured,
                   "TSXClientInstallationPath",
                   @"C:\Program Files\Thinstuff\TSX Remote Desktop Connection",
                   InstallationPathManager.APPLICATION_THINSTUFF_FILE_NAME,
                   BusinessResources.TstscInstallationPathLabel, "",
                   "http://www.thinstuff.com/downloads-support/downloads/",
                   Resources.TsxSmall,
                   Resources.TsxLarge));

            // Cisco VPN
            var registryLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Cisco Systems\VPN Client");
            // The default path comes from a registry lookup that is also given a location built
            // under the Program Files folder.
            paths.Add(new InstallationPathInfo(
                String.Empty,
                "Cisco VPN Client",
                ConnectionType.VPN,
                "CiscoVPNClientInstallationPath",
                BusinessHelper.GetRegistryInstallPath("Cisco Systems VPN Client", registryLocation), // Default path
                "vpnclient.exe", // Executable
                LocalizationManager.Resources.CiscoVPNInstallationPathLabel,
                "VPN",
                "http://www.cisco.com/en/US/products/sw/secursw/ps2308/", // URl
                Resources.CiscoSmall,
                Resources.CiscoLarge                
            ));

            // SonicWall Global VPN Client
            var sonicWallVpnClientDefaultPath = BusinessHelper.GetRegistryInstallServicePath("SWGVCSvc");

            // When the service-based registry lookup gives nothing, a second lookup with a null
            // second argument is tried. The result may still be null or empty.
            if (String.IsNullOrEmpty(sonicWallVpnClientDefaultPath))
            {
                sonicWallVpnClientDefaultPath = BusinessHelper.GetRegistryInstallPath("SonicWall", null);
            }

            // The array constructor does not filter empty values, so a null or empty lookup result
            // stays as the single DefaultPaths element; GetPaths then finds no existing directory
            // for it.
            paths.Add(new InstallationPathInfo(
                String.Empty,
                "SonicWall Global VPN Client",
                ConnectionType.SonicWallVPN,
                "SonicVPNClientInstallationPath",
                new[] { sonicWallVpnClientDefaultPath }, // Default path
                new[] { "SWGVpnClient.exe", "SWGVC.exe" }, // Executables
                LocalizationManager.Resources.SonicWallVPNInstallationPathLabel,
                "VPN",
                "http://help.mysonicwall.com/Applications/vpnclient/", // URl
                Resources.SonicWallSmall,
                Resources.SonicWallLarge,
                false,
                false
                ));

            // Skype
            var skypeDefaultPath = FileUtils.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Skype");
            // Uses the overload with a package name, so DisableWow64 and SupportExecutableOverride
            // are false; the default path is the registry result with a "Phone" subfolder
            // appended.
            paths.Add(new InstallationPathInfo(
                String.Empty,
                "Skype",
                ConnectionType.Computer,
                "SkypeInstallationPath",
                FileUtils.Combine(BusinessHelper.GetRegistryInstallPath("Skype", skypeDefaultPath), "Phone"), // Default path
                "skype.exe", // Executable
                BusinessResources.SkypeInstallationPathLabel,
                "",
                "http://www.skype.com", // URl
                Resources.ApplicationSkypeSmall,
                Resources.ApplicationSkypeLarge,
                "skype"));
            
            // Two candidate defaults: the first holds an environment variable, which GetPaths
            // expands only in its options property branch.
            paths.Add(new InstallationPathInfo(
                String.Empty,
                "Chocolatey",
                ConnectionType.Computer,
                "ChocolateyInstallationPath",
                new [] { "%ChocolateyInstall%\\bin", "C:\\Chocolatey\\bin" }, // Default path
                new[] { "chocolatey.bat" },
                BusinessResources.ChocolateyInstallationPathLabel,
                "",
                "http://chocolatey.org/", // URl
                Resources.ApplicationChocolateySmall,
                Resources.ApplicationChocolateyLarge,
                false,
                false));

            return paths;
        }

        /// <summary>
        /// A null info is ignored. The path is written first and the override second, and the
        /// override step ends by saving the options.
        /// </summary>
        public static void Save(InstallationPathInfo installationPathInfo, string path, string executableOverride)
        {
            if (installationPathInfo == null)
            {
                return;
            }

            SetPath(installationPathInfo, path);
            SetExecutableOverride(installationPathInfo, executableOverride);
        }

        /// <summary>
        /// Splits on ';' and keeps empty segments, so "a;;b" gives three entries with "" in the
        /// middle, and null gives {""}. With fullPath, each non-empty segment is expanded, trimmed
        /// of illegal characters and made absolute in place; a segment that trims to nothing
        /// becomes "".
        /// </summary>
        public static string[] SplitPath(string path, bool fullPath)
        {
            string[] paths = StringUtils.NullToEmpty(path).Split(';');
            if (fullPath)
            {
                for (int i = 0; i < paths.Length; i++)
                {
                    if (!String.IsNullOrEmpty(paths[i]))
                    {
                        string currentPath = FileUtils.TrimIllegalPathChars(VariableManager.ExpandVariables(paths[i]));
                        if (String.IsNullOrEmpty(currentPath))
                        {
                            paths[i] = String.Empty;
                        }
                        else
                        {
                            paths[i] = GetFullPath(currentPath);
                        }
                    }
                }
            }
            return paths;
        }

        /// <summary>
        /// When one side is empty, the other is returned unchanged; when both are empty,
        /// checkFileName itself is returned, which may be "" or null.
        /// </summary>
        private static string CombinePath(string basePath, string checkFileName)
        {
            if (String.IsNullOrEmpty(basePath))
            {
                return checkFileName;
            }

            if (String.IsNullOrEmpty(checkFileName))
            {
                return basePath;
            }

            return FileUtils.Combine(basePath, checkFileName);
        }

        /// <summary>
        /// Path.GetFullPath throws on malformed input, and the catch-all returns the value
        /// unchanged so that one bad segment does not abort SplitPath.
        /// </summary>
        private static string GetFullPath(string value)
        {
            try
            {
                return Path.GetFullPath(value);
            }
            catch
            {
                return value;
            }
        }

        /// <summary>
        /// An empty value removes only the first override with a matching name. A non-empty value
        /// updates that override or adds a new one. Options are saved in every case, even when
        /// nothing was removed.
        /// </summary>
        private static void SetExecutableOverride(InstallationPathInfo installationPathInfo, string value)
        {
            if (installationPathInfo == null)
            {
                return;
            }

            if (String.IsNullOrEmpty(value))
            {
                // The index found in ExecutableOverrideArray is used to remove from
                // ExecutableOverrideList, so the two must hold the same entries in the same order.
                for (int i = 0; i < OptionManager.Options.ExecutableOverrideArray.Length; i++)
                {
                    CustomInstallationPath option = OptionManager.Options.ExecutableOverrideArray[i];
                    if (option.Name == installationPathInfo.Name)
                    {
                        OptionManager.Options.ExecutableOverrideList.RemoveAt(i);
                        break;
                    }
                }
            }
            else
            {
                CustomInstallationPath option = null;

                foreach (CustomInstallationPath o in OptionManager.Options.ExecutableOverrideArray)
                {
                    if (o.Name == installationPathInfo.Name)
                    {
                        option = o;
                        break;
                    }
                }

                if (option == null)
                {
                    option = new CustomInstallationPath();
                    option.Name = installationPathInfo.Name;
                    OptionManager.Options.ExecutableOverrideList.Add(option);
                }
                option.Path = value;
            }

            OptionManager.SaveOptions(false);
        }

        /// <summary>
        /// Updates the first custom entry with this Name, or appends a new one, storing the path as
        /// given, even when empty. Options are not saved here, so the caller must save them.
        /// </summary>
        private static void SetPath(InstallationPathInfo installationPathInfo, string path)
        {
            if (installationPathInfo == null)
            {
                return;
            }

            if (installationPathInfo.OptionPropertyName == null)
            {
                foreach (var customInstallationPath in OptionManager.Options.CustomInstallationPathArray)
                {
                    if (customInstallationPath.Name != installationPathInfo.Name)
                    {
                        continue;
                    }

                    customInstallationPath.Path = path;
                    return;
                }

                OptionManager.Options.CustomInstallationPathList.Add(new CustomInstallationPath() { Name = installationPathInfo.Name, Path = path });
                return;
            }

            // OptionPropertyName must name a writable property on the options object that accepts
            // a string.
            ReflectionUtils.SetPropertyValue(OptionManager.Options, installationPathInfo.OptionPropertyName, path);
        }
    }
}
