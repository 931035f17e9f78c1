/*
 * Describes the password-vault edition. It overrides the base descriptor with its own .pvm
 * extension and filter, images, license strings, tracking values, web addresses and port. Option
 * files, the executable name, the local folder and the registry key all pass through
 * GetEditionTag, so a free install keeps its own copies. It limits entries to credential,
 * data-entry and group types and always opens the ribbon main form. Members it does not override,
 * such as the forum and translation addresses, keep the base values.
 */
using System;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager
{
    public class PasswordVaultManagerDescriptor: ApplicationDescriptor
    {
        #region Constants

        private const string APPLICATION_NAME = "Password Vault Manager";
        private const string BASE_OPTION_FILE_NAME = "PasswordVaultManager";
        private const string DEFAULT_EXTENSION = ".pvm";
        private const string LICENSE_PRODUCT_NAME = "PVM:Password Vault Manager";
        private const string LICENSE_PRODUCT_VERSION = "1.0";
        private const string LOCAL_APPLICATION_SUB_DIRECTORY = @"Daldevel\PasswordVaultManager";
        private const string MANIFEST_ENTERPRISE = @"Daldevel.RemoteDesktopManager.PVMEnterprise.png";
        private const string MANIFEST_FREE = @"Daldevel.RemoteDesktopManager.PVMFree.png";
        private const string MANIFEST_STANDARD = @"Daldevel.RemoteDesktopManager.PVMStandard.png";
        private const string PVM_FILTER = "Data Files (*.pvm)|*.pvm";
        private const string REGISTRY_INSTALL_PATH = @"SOFTWARE\PasswordVaultManager";
        private const string WAITPROGRESS_EXECUTABLE = "WaitProgressPVM.exe";

        #endregion

        #region Properties

        public override System.Drawing.Image Application48x48 { get { return Resources.ApplicationVault48x48; } }
        public override System.Drawing.Icon ApplicationIcon { get { return Resources.ApplicationPasswordVault; } }
        public override System.Drawing.Image ApplicationLarge { get { return Resources.ApplicationVaultLarge; } }

        /// <summary>
        /// Checked on every read, so the " Free" suffix follows RegistrationManager's current
        /// state.
        /// </summary>
        public override string ApplicationName 
        {
            get
            {
                if (RegistrationManager.IsFreeEdition)
                {
                    return APPLICATION_NAME + " Free";
                }

                return APPLICATION_NAME;
            }
        }
        public override System.Drawing.Image ApplicationSmall { get { return Resources.ApplicationVaultSmall; } }
        public override string ApplicationTag { get { return "PVM"; } }
        public override ApplicationType ApplicationType { get { return ApplicationType.Vault; } }

        /// <summary>
        /// GetEditionTag() with no argument adds either nothing or "Free" to the file name, so free
        /// installs check a separate change-history page; TrackingManager then adds the
        /// update-check campaign to the address.
        /// </summary>
        public override string ChangeHistoryUpdateBetaUrl
        {
            get
            {
                return TrackingManager.CreateUrl(string.Format(@"http://app-one.example/data/Pvm{0}ChangeHistoryBetaUpdate.htm", GetEditionTag()), TrackingManager.CampaignCheckUpdate);
            }
        }

        public override string ChangeHistoryUpdateUrl
        {
            get
            {
                return TrackingManager.CreateUrl(string.Format(@"http://app-one.example/data/Pvm{0}ChangeHistoryUpdate.htm", GetEditionTag()), TrackingManager.CampaignCheckUpdate);
            }
        }

        public override string DefaultExtension { get { return DEFAULT_EXTENSION; } }

        public override string DefaultFilter { get { return PVM_FILTER; } }

        /// <summary>
        /// Gives the base name plus ".exe", with "Free" before the extension in the free edition.
        /// </summary>
        public override string ExecutableName { get { return this.GetEditionTag(BASE_OPTION_FILE_NAME) + ".exe"; } }
        public override Type FrmAboutType { get { return typeof(FrmAbout); } }

        /// <summary>
        /// Reading this getter sets IsNewUI as a side effect. Code that checks IsNewUI gets the
        /// right answer only after this type has been requested.
        /// </summary>
        public override Type FrmMainType
        {
            get
            {
                IsNewUI = true;

                return typeof(FrmMainRibbonVault);
            }
        }

        public override Type FrmOptionType { get { return typeof(FrmOptionList); } }
        public override Type FrmSplashScreenType { get { return typeof(FrmSplashScreen); } }
        public override System.Drawing.Image Header { get { return global::Daldevel.RemoteDesktopManager.Properties.Resources.Header; } }
        /// <summary>
        /// Differs from the base 19443, so this edition's browser linker listens on its own port.
        /// </summary>
        public override int HttpBrowserLinkerPort { get { return 19444; } }

        public override string ImportFilter { get { return "Supported Import Files (*.pvm, *.xml)|*.pvm; *.xml"; } }

        /// <summary>
        /// Only credential, data-entry and group entries are accepted here; every other connection
        /// type is rejected.
        /// </summary>
        public override bool IsValidConnectionType(ConnectionType connectionType)
        {
            return connectionType == ConnectionType.Credential || connectionType == ConnectionType.DataEntry || connectionType == ConnectionType.Group;
        }
        public override string LicenseProductName { get { return LICENSE_PRODUCT_NAME; } }
        public override string LicenseProductVersion { get { return LICENSE_PRODUCT_VERSION; } }
        /// <summary>
        /// The free edition gets its own local folder, e.g. "Daldevel\PasswordVaultManagerFree".
        /// </summary>
        public override string LocalApplicationSubDirectory { get { return this.GetEditionTag(LOCAL_APPLICATION_SUB_DIRECTORY); } }
        public override string ManifestEnterpriseImage { get { return MANIFEST_ENTERPRISE; } }
        public override string ManifestFreeImage { get { return MANIFEST_FREE; } }
        public override string ManifestStandardImage { get { return MANIFEST_STANDARD; } }
        /// <summary>
        /// The edition suffix reaches the .cfg, .lyt, .ext and .qtb names through the base helpers,
        /// so free and paid installs never share option files.
        /// </summary>
        public override string OptionBaseFileName { get { return this.GetEditionTag(BASE_OPTION_FILE_NAME); } }
        /// <summary>
        /// Used by SetRegistry; the free edition writes its install path under a separate key.
        /// </summary>
        public override string RegistryInstallPath { get { return this.GetEditionTag(REGISTRY_INSTALL_PATH); } }
        public override string TrackingCode { get { return "pvm"; } }
        public override string TrackingWebSite { get { return "app-two.example"; } }
        public override System.Drawing.Image TrayNotifierBackground { get { return global::Daldevel.RemoteDesktopManager.Properties.Resources.TrayNotifierPVM; } }

        /// <summary>
        /// Uses its own executable file name but the same embedded resource name as the base.
        /// </summary>
        public override string WaitProgressExecutable { get { return WAITPROGRESS_EXECUTABLE; } }
        public override string WaitProgressResourceName { get { return @"Daldevel.RemoteDesktopManager.Resources.WaitProgress.exe"; } }
        public override string WebSiteBuy { get { return @"http://app-two.example/Buy/Store"; } }
        public override string WebSiteChangeHistory { get { return @"http://app-two.example/Home/ChangeHistory"; } }
        public override string WebSiteDownload { get { return @"http://app-two.example/Home/Download"; } }
        public override string WebSiteDownloadFree { get { return @"http://free.app-two.example"; } }
        public override string WebSiteFeatures { get { return @"http://app-two.example/Home/Features"; } }
        public override string WebSiteFollowUs { get { return @"http://app-two.example/Home/FollowUs"; } }
        public override string WebSiteFollowUsBlog { get { return @"http://blog.vendor.example"; } }
        public override string WebSiteFollowUsFacebook { get { return @"http://facebook.app-two.example"; } }
        public override string WebSiteFollowUsGooglePlus { get { return @"http://plus.app-two.example"; } }
        public override string WebSiteFollowUsLinkedIn { get { return @"http://linkedin.app-two.example"; } }
        public override string WebSiteFollowUsTwitter { get { return @"http://twitter.app-two.example"; } }
        public override string WebSiteFollowUsYoutube { get { return @"http://youtube.app-two.example"; } }
        public override string WebSiteHelp { get { return @"http://help.app-two.example/gettingstarted_whatispasswordvaultmanager.htm"; } }
        public override string WebSiteHome { get { return @"http://app-two.example"; } }
        public override string WebSiteTrial { get { return @"http://app-two.example/Home/Trial"; } }
        public override string WebSiteWhatsNew { get { return @"http://app-two.example/Home/WhatsNew"; } }
        #endregion

        #region Methods

        public override void SetFileAssociation()
        {
            try
            {
                // Builds the shell "Open" verb that starts this executable with the opened file as
                // its %1 argument.
                var doIt = new Daldevel.RemoteDesktopManager.Business.FileAssociationHelper.FileAssociationCommand("Open", string.Format(@"{0} %1", FileManager.ExecutablePath));
                var commands = new Daldevel.RemoteDesktopManager.Business.FileAssociationHelper.FileAssociationCommand[] { doIt };
                // Registers the .pvm extension with a MIME type, a description and icon index 0 of
                // the executable; any failure is only logged at debug level.
                Daldevel.RemoteDesktopManager.Business.FileAssociationHelper.Create(DEFAULT_EXTENSION, "PVM Files", "application/passwordvaultmanager", "Password Vault Manager Files", FileManager.ExecutablePath, 0, commands);
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        #endregion
    }
}
