/*
 * Holds the settings that differ between the program's editions: display names, images, file
 * extensions and filters, option file names, registry paths, form types and web addresses.
 * Concrete descriptors override the abstract members and any virtual defaults they need, and the
 * rest of the program reads them through this base type. Many names pass through GetEditionTag,
 * which adds a "Free" suffix when RegistrationManager reports the free edition. This keeps free
 * and paid installs on separate option files, folders, registry keys and update entries.
 * SetRegistry and SetFileAssociation are the only members that change machine state.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Microsoft.Win32;
using System.IO;
using System.Drawing;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Base for the per-edition descriptors; holds no instance state except IsNewUI, so nearly
    /// every value is computed again on each read.
    /// </summary>
    public abstract class ApplicationDescriptor
    {
        #region Constants

        private const string DEFAULT_EXTENSION = ".rdm";
        private const string RDM_FILTER = "Connections Files (*.rdm)|*.rdm";
        private const string WAITPROGRESS_EXECUTABLE = "WaitProgress.exe";
        private const string LICENSE_PRODUCT_NAME = "Remote Desktop Manager";
        private const string LICENSE_PRODUCT_VERSION = "5.0";

        #endregion

        #region Constructors

        protected ApplicationDescriptor()
        {

        }

        #endregion

        #region Properties

        public abstract Image Application48x48 { get; }
        public abstract Icon ApplicationIcon { get; }
        public abstract Image ApplicationLarge { get; }
        public abstract string ApplicationName { get; }
        /// <summary>
        /// Removes only space characters, so a name such as "My App" becomes "MyApp"; other
        /// separators are kept.
        /// </summary>
        public string ApplicationNameNoSpace { get { return ApplicationName.Replace(" ", string.Empty); } }
        public abstract Image ApplicationSmall { get; }
        public abstract string ApplicationTag { get; }
        public abstract ApplicationType ApplicationType { get; }
        public abstract string ChangeHistoryUpdateBetaUrl { get; }
        public abstract string ChangeHistoryUpdateUrl { get; }
        /// <summary>
        /// Virtual so a descriptor with its own data file format can replace both the extension and
        /// the matching dialog filter; keep the two in step.
        /// </summary>
        public virtual string DefaultExtension { get { return DEFAULT_EXTENSION; } }
        public virtual string DefaultFilter { get { return RDM_FILTER; } }
        public string DefaultLayoutFileName { get { return this.OptionBaseFileName + "Default" + SystemManager.AssemblyVersion.Replace(".", string.Empty) + ".lyt"; } }
        public abstract string ExecutableName { get; }
        public abstract Type FrmAboutType { get; }
        public abstract Type FrmMainType { get; }
        public abstract Type FrmOptionType { get; }
        public abstract Type FrmSplashScreenType { get; }
        public virtual Image Header { get { return Resources.Header; } }
        /// <summary>
        /// Default port for the browser linker; the vault descriptor overrides it with 19444, so
        /// the two descriptors never share a port.
        /// </summary>
        public virtual int HttpBrowserLinkerPort { get { return 19443; } }
        public abstract string ImportFilter { get; }
        /// <summary>
        /// Set to true only by a subclass, as a side effect of reading FrmMainType, so it reads
        /// false until that getter has chosen the ribbon form.
        /// </summary>
        public bool IsNewUI { get; protected set; }
        public abstract bool IsValidConnectionType(ConnectionType connectionType);
        public virtual string LicenseProductName { get { return LICENSE_PRODUCT_NAME; } }
        public virtual string LicenseProductVersion { get { return LICENSE_PRODUCT_VERSION; } }
        public abstract string LocalApplicationSubDirectory { get; }
        public abstract string ManifestEnterpriseImage { get; }
        public abstract string ManifestFreeImage { get; }
        public abstract string ManifestStandardImage { get; }
        public abstract string OptionBaseFileName { get; }
        /// <summary>
        /// The .ext, .cfg, .lyt and .qtb names all derive from OptionBaseFileName, so an edition
        /// suffix added there reaches all four files.
        /// </summary>
        public string OptionExtensionFileName { get { return this.OptionBaseFileName + ".ext"; } }
        public string OptionFileName { get { return this.OptionBaseFileName + ".cfg"; } }
        public string OptionLayoutFileName { get { return this.OptionBaseFileName + ".lyt"; } }
        public string OptionQuickToolbarFileName { get { return this.OptionBaseFileName + ".qtb"; } }
        /// <summary>
        /// Null here makes SetRegistry return at once, so a descriptor writes no install path
        /// unless it overrides this.
        /// </summary>
        public virtual string RegistryInstallPath { get { return null; } }
        public string Tag { get { return ApplicationTag; } }
        public virtual string TrackingCode { get { return "rdm"; } }
        public virtual string TrackingWebSite { get { return "app-one.example"; } }
        public virtual Image TrayNotifierBackground { get { return Resources.TrayNotifier; } }
        /// <summary>
        /// Builds a format template with a {0} placeholder for the caller, e.g. tag "RDM" gives
        /// "RDM{0}.Exe=", or "RDMFree{0}.Exe=" in the free edition; the Url and Version templates
        /// below follow the same pattern.
        /// </summary>
        public string UpdateProgramExe { get { return this.GetEditionTag(ApplicationTag) + "{0}.Exe="; } }
        public string UpdateProgramUrl { get { return this.GetEditionTag(ApplicationTag) + "{0}.Url="; } }
        public string UpdateProgramVersion { get { return this.GetEditionTag(ApplicationTag) + "{0}.Version="; } }
        public virtual string WaitProgressExecutable { get { return WAITPROGRESS_EXECUTABLE; } }
        public virtual string WaitProgressResourceName { get { return @"Daldevel.RemoteDesktopManager.Resources.WaitProgress.exe"; } }
        public virtual string WebSiteBuy { get { return @"http://app-one.example/Buy/Store"; } }
        public virtual string WebSiteChangeHistory { get { return null; } }
        public virtual string WebSiteDownload { get { return @"http://app-one.example/Home/Download"; } }
        public virtual string WebSiteDownloadFree { get { return @"http://free.app-one.example"; } }
        public virtual string WebSiteFeatures { get { return null; } }
        public virtual string WebSiteFollowUs { get { return null; } }
        public virtual string WebSiteFollowUsBlog { get { return @"http://blog.vendor.example"; } }
        public virtual string WebSiteFollowUsFacebook { get { return @"http://facebook.app-one.example"; } }
        public virtual string WebSiteFollowUsGooglePlus { get { return @"http://plus.app-one.example"; } }
        public virtual string WebSiteFollowUsLinkedIn { get { return @"http://linkedin.app-one.example"; } }
        public virtual string WebSiteFollowUsSpiceworks { get { return @"http://spice.vendor.example"; } }
        public virtual string WebSiteFollowUsTwitter { get { return @"http://twitter.app-one.example"; } }
        public virtual string WebSiteFollowUsYoutube { get { return @"http://youtube.app-one.example"; } }
        public virtual string WebSiteForum { get { return @"http://forum.vendor.example"; } }
        public virtual string WebSiteHelp { get { return null; } }
        public virtual string WebSiteHome { get { return @"http://app-one.example"; } }
        public virtual string WebSiteTranslationContribute { get { return @"http://app-one.example/Home/Contribute"; } }
        public virtual string WebSiteTranslationManager { get { return @"http://translate.app-one.example/Sneunama.application"; } }
        public virtual string WebSiteTrial { get { return @"http://app-one.example/Home/Trial"; } }
        public virtual string WebSiteWhatsNew { get { return @"http://app-one.example/Home/WhatsNew"; } }

        #endregion

        #region Methods

        /// <summary>
        /// Only the free edition changes the value: it goes through StringUtils.NullToEmpty and
        /// RemoveTraillingSlash, then gets "Free" appended. Paid editions get the value back
        /// unchanged. Called with no argument, it gives the bare suffix to insert into URL and file
        /// name formats.
        /// </summary>
        protected string GetEditionTag(string value = "")
        {
            if (RegistrationManager.IsFreeEdition)
            {
                return StringUtils.RemoveTraillingSlash(StringUtils.NullToEmpty(value)) + "Free";
            }

            return value;
        }

        /// <summary>
        /// No-op by default; descriptors that own a file extension override it to register that
        /// extension with the shell.
        /// </summary>
        public virtual void SetFileAssociation() { }

        /// <summary>
        /// Keeps the default value under the HKLM install key pointing at the folder that holds the
        /// running executable.
        /// </summary>
        public void SetRegistry()
        {
            if (string.IsNullOrEmpty(this.RegistryInstallPath))
            {
                return;
            }

            try
            {
                // Passing null as the value name targets the key's default value; the same null is
                // used for the write below.
                string nativeRegistryInstallPath = RegistryUtils.GetStringValue(Registry.LocalMachine, RegistryInstallPath, null);
                string appDirectory = Path.GetDirectoryName(Path.GetFullPath(FileManager.ExecutablePath));

                // Writes only when the stored path differs, ignoring case, so a matching entry
                // causes no registry write.
                if (StringUtils.AreCaseInsensitiveEquals(nativeRegistryInstallPath, appDirectory) == false)
                {
                    RegistryUtils.SetStringValue(Registry.LocalMachine, RegistryInstallPath, null, appDirectory);
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a missing key or denied access to HKLM, is only logged at
                // debug level, so startup goes on without the entry.
                LogManager.LogDebugError(ex);
            }

        }
        #endregion
    }
}
