/*
 * Describes where one external application is installed and how to recognise it: its lookup name,
 * group, connection type, candidate default directories, the file names whose presence confirms an
 * install, its images and the options property that stores the chosen path. The three constructors
 * all end in the array-based one, so every instance is built the same way. Path and PathValue are
 * not stored; each read calls InstallationPathManager.GetPaths with this instance, so the result
 * follows the current options and disk state.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class InstallationPathInfo
    {
        /// <summary>
        /// Arrays are stored as passed, and null is accepted for either one; the manager tests
        /// CheckFileNames with ArrayUtils.IsNullOrEmpty and DefaultPaths against null before use.
        /// </summary>
        public InstallationPathInfo(string description, string name, ConnectionType connectionType, string optionPropertyName, string[] defaultPaths, string[] checkFileNames, string title, string groupName, string downloadUrl, Image smallImage, Image largeImage,bool disableWow64, bool supportExecutableOverride, string chocolateyName = null) 
		{
			this.Description = description;
			this.Name = name;
			this.ConnectionType = connectionType;
			this.DefaultPaths = defaultPaths;
			this.OptionPropertyName = optionPropertyName;
			this.Title = title;
			this.Group = groupName;
			this.LargeImage = largeImage;
			this.SmallImage = smallImage;
		    this.DownloadUrl = downloadUrl;
            this.DisableWow64 = disableWow64;
		    this.SupportExecutableOverride = supportExecutableOverride;
            this.CheckFileNames = checkFileNames;
		    this.ChocolateyName = chocolateyName;
        }

        /// <summary>
        /// A null or empty single path or file name becomes an empty array rather than an array
        /// holding one empty string. For example, defaultPath "" gives DefaultPaths {}, so no empty
        /// directory is probed.
        /// </summary>
        public InstallationPathInfo(string description, string name, ConnectionType connectionType, string optionPropertyName, string defaultPath, string checkFileName, string title, string groupName, string downloadUrl, Image smallImage, Image largeImage, bool disableWow64, bool supportExecutableOverride, string chocolateyName = null)
            : this(description, name, connectionType, optionPropertyName, string.IsNullOrEmpty(defaultPath) ? new string[] { } : new[] { defaultPath }, string.IsNullOrEmpty(checkFileName) ? new string[] { } : new[] { checkFileName }, title, groupName, downloadUrl, smallImage, largeImage, disableWow64, supportExecutableOverride, chocolateyName)
        { }

        /// <summary>
        /// Same as the single-path overload, with DisableWow64 and SupportExecutableOverride both
        /// false.
        /// </summary>
        public InstallationPathInfo(string description, string name, ConnectionType connectionType, string optionPropertyName, string defaultPath, string checkFileName, string title, string groupName, string downloadUrl, Image smallImage, Image largeImage, string chocolateyName = null)
            : this(description, name, connectionType, optionPropertyName, string.IsNullOrEmpty(defaultPath) ? new string[] { } : new[] { defaultPath }, string.IsNullOrEmpty(checkFileName) ? new string[] { } : new[] { checkFileName }, title, groupName, downloadUrl, smallImage, largeImage, false, false, chocolateyName)
        { }

        /// <summary>
        /// Lookup key for Find, executable overrides and custom path entries; all of them compare
        /// it with ==, so the match is exact and case-sensitive.
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        public string Group
        {
            get;
            private set;
        }

        public string Title
        {
            get;
            private set;
        }

        public ConnectionType ConnectionType
        {
            get;
            private set;
        }

        public string Description
        {
            get;
            private set;
        }

        public string[] DefaultPaths
        {
            get;
            private set;
        }

        /// <summary>
        /// When null, the manager reads and writes the path through the custom installation path
        /// list keyed by Name instead of through a named options property.
        /// </summary>
        public string OptionPropertyName
        {
            get;
            private set;
        }

        public Image SmallImage
        {
            get;
            private set;
        }

        public Image LargeImage
        {
            get;
            private set;
        }

        public string DownloadUrl { get; private set; }

        public string ChocolateyName { get; private set; }

        public bool DisableWow64 { get; private set; }

        /// <summary>
        /// Unlike the other properties, this one has a public setter, so it can be changed after
        /// construction.
        /// </summary>
        public bool SupportExecutableOverride { get; set; }

        public string[] CheckFileNames { get; private set; }

        /// <summary>
        /// Stored segments, unexpanded, with the first existing default directory used when nothing
        /// is stored.
        /// </summary>
        public string[] Path { get { return InstallationPathManager.GetPaths(this, false, true); } }

        /// <summary>
        /// Stored segments only, with no default fallback; gives {""} when nothing is stored, and
        /// EnsureConfigured relies on that empty entry to reach the default paths.
        /// </summary>
        public string[] PathValue { get { return InstallationPathManager.GetPaths(this, false, false); } }
    }
}
