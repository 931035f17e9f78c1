/*
 * Builds the list of installed packages from the id and version in each .nuspec found under the
 * lib folder. LibDirectory resolves the install root from the ChocolateyInstall variable, falling
 * back to the common application data folder, and ReloadFromDir rescans the folder on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Daldevel.RemoteDesktopManager.Managers.Chocolatey
{
    /// <summary>
    /// Reads the packages installed on this computer from Chocolatey's lib folder, where each
    /// package keeps its .nuspec.
    /// </summary>
    public class ChocolateyLocalHelper
    {
        public static string LibDirectory
        {
            get
            {
                // The variable is read on each access, so a change takes effect on the next call.
                var install = Environment.GetEnvironmentVariable("ChocolateyInstall");
                if (string.IsNullOrEmpty(install))
                {
                    install = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "chocolatey");
                }
                return Path.Combine(install, "lib");
            }
        }

        /// <summary>
        /// The installed packages; with includeDependencies off, those only pulled in by another
        /// package (the *.install and *.portable parts) are left out.
        /// </summary>
        public List<ChocolateyPackage> ReloadFromDir(bool includeDependencies)
        {
            var packages = new List<ChocolateyPackage>();
            if (!Directory.Exists(LibDirectory))
            {
                // A missing lib folder yields an empty list, not an error.
                return packages;
            }

            // Recursive search: every .nuspec at any depth adds one entry, and entries are not
            // merged by id.
            foreach (var nuspec in Directory.GetFiles(LibDirectory, "*.nuspec", SearchOption.AllDirectories))
            {
                try
                {
                    var metadata = XDocument.Load(nuspec).Root;
                    // Elements are looked up in the root's own namespace, so nuspec files of any
                    // schema namespace match.
                    var ns = metadata.Name.Namespace;
                    var meta = metadata.Element(ns + "metadata");
                    var id = meta != null ? (string)meta.Element(ns + "id") : null;
                    if (string.IsNullOrEmpty(id) || (!includeDependencies && (id.EndsWith(".install", StringComparison.OrdinalIgnoreCase) || id.EndsWith(".portable", StringComparison.OrdinalIgnoreCase))))
                    {
                        // Files with no metadata or no id are skipped.
                        continue;
                    }
                    // InstalledVersion is null when the nuspec has no version element.
                    packages.Add(new ChocolateyPackage { Name = id, InstalledVersion = (string)meta.Element(ns + "version") });
                }
                catch (Exception e)
                {
                    // A malformed or unreadable file is logged, and the scan goes on.
                    LogManager.LogSilentError(e, true);
                }
            }
            return packages;
        }
    }
}
