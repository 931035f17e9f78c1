/*
 * Describes the remote-desktop edition. It mostly relies on the base defaults: .rdm extension and
 * filter, port 19443, license strings and most web addresses. Its own overrides cover images,
 * names, edition-suffixed paths and a few web pages. The main form depends on the user's OldUI
 * option, and every connection type is accepted. SetFileAssociation registers .rdm with the shell.
 */
using System;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
namespace Daldevel.RemoteDesktopManager
{
    public class RemoteDesktopManagerDescriptor : ApplicationDescriptor
    {
        #region Constants

        private const string APPLICATION_NAME = "Remote Desktop Manager";
        private const string BASE_OPTION_FILE_NAME = "RemoteDesktopManager";
        private const string LOCAL_APPLICATION_SUB_DIRECTORY = @"Daldevel\RemoteDesktopManager";
        private const string MANIFEST_ENTERPRISE = @"Daldevel.RemoteDesktopManager.RDMEnterprise.png";
        private const string MANIFEST_FREE = @"Daldevel.RemoteDesktopManager.RDMFree.png";
        private const string MANIFEST_STANDARD = @"Daldevel.RemoteDesktopManager.RDMStandard.png";
        private const string REGISTRY_INSTALL_PATH = @"SOFTWARE\RemoteDesktopManager";

        #endregion

        #region Properties

        public override System.Drawing.Image Application48x48 { get { return Resources.Application48x48; } }
        public override System.Drawing.Icon ApplicationIcon { get { return Resources.Application; } }
        public override System.Drawing.Image ApplicationLarge { get { return Resources.ApplicationLarge; } }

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
     
        public override System.Drawing.Image ApplicationSmall { get { return Resources.ApplicationSmall; } }
        public override string ApplicationTag { get { return "RDM"; } }
        public override ApplicationType ApplicationType { get { return ApplicationType.RemoteDesktopManager; } }

        /// <summary>
        /// The empty or "Free" suffix from GetEditionTag() picks the edition's beta change-history
        /// page, which TrackingManager tags with the update-check campaign.
        /// </summary>
        public override string ChangeHistoryUpdateBetaUrl
        {
            get
            {
                return TrackingManager.CreateUrl(string.Format(@"http://app-one.example/data/Rdm{0}ChangeHistoryBetaUpdate.htm", GetEditionTag()), TrackingManager.CampaignCheckUpdate);
            }
        }

        public override string ChangeHistoryUpdateUrl
        {
            get
            {
                return TrackingManager.CreateUrl(string.Format(@"http://app-one.example/data/Rdm{0}ChangeHistoryUpdate.htm", GetEditionTag()), TrackingManager.CampaignCheckUpdate);
            }
        }

        public override string ExecutableName { get { return this.GetEditionTag(BASE_OPTION_FILE_NAME) + ".exe"; } }
        public override Type FrmAboutType { get { return typeof (FrmAbout); } }
       
        /// <summary>
        /// Reads OptionManager.Options on every call, so options must be loaded before the main
        /// form type is requested.
        /// </summary>
        public override Type FrmMainType
        {
            get
            {
                if (OptionManager.Options.OldUI)
                {
                    // The docking form leaves IsNewUI untouched, so it stays false.
                    return typeof(FrmMainDockable);
                }
                else
                {
                    IsNewUI = true;
                    return typeof(FrmMainRibbon);
                }
            }
            
        }

        public override Type FrmOptionType { get { return typeof(FrmOptionList); } }
        public override Type FrmSplashScreenType { get { return typeof (FrmSplashScreen); } }
        /// <summary>
        /// Lets this edition import files in its own format, the vault's .pvm format and XML.
        /// </summary>
        public override string ImportFilter { get { return "Supported Import Files (*.rdm, *.pvm, *.xml)|*.rdm;*.pvm;*.xml"; } }
        public override string LocalApplicationSubDirectory { get { return this.GetEditionTag(LOCAL_APPLICATION_SUB_DIRECTORY); } }
        public override string ManifestEnterpriseImage { get { return MANIFEST_ENTERPRISE; } }
        public override string ManifestFreeImage { get { return MANIFEST_FREE; } }
        public override string ManifestStandardImage { get { return MANIFEST_STANDARD; } }
        /// <summary>
        /// In the free edition this base name gets the "Free" suffix, and every option file name
        /// derived from it follows.
        /// </summary>
        public override string OptionBaseFileName { get { return this.GetEditionTag(BASE_OPTION_FILE_NAME); } }
        public override string RegistryInstallPath { get { return this.GetEditionTag(REGISTRY_INSTALL_PATH); } }
        public override string WebSiteChangeHistory { get { return @"http://app-one.example/Home/ChangeHistory"; } }
        public override string WebSiteFeatures { get { return @"http://app-one.example/Home/Features"; } }
        public override string WebSiteFollowUs { get { return @"http://app-one.example/Home/FollowUs"; } }
        public override string WebSiteHelp { get { return @"http://help.app-one.example/gettingstarted_whatisremotedesktopmanager.htm"; } }

        #endregion

        #region Methods

        /// <summary>
        /// No connection type is excluded in this edition.
        /// </summary>
        public override bool IsValidConnectionType(ConnectionType connectionType)
        {
            return true;
        }

        public override void SetFileAssociation()
        {
            try
            {
                var doIt = new Daldevel.RemoteDesktopManager.Business.FileAssociationHelper.FileAssociationCommand("Open", string.Format(@"{0} %1", FileManager.ExecutablePath));
                var commands = new Daldevel.RemoteDesktopManager.Business.FileAssociationHelper.FileAssociationCommand[] { doIt };
                // Registers the literal ".rdm" rather than DefaultExtension, so overriding the
                // extension would not change this association. Failures are only logged at debug
                // level.
                Daldevel.RemoteDesktopManager.Business.FileAssociationHelper.Create(".rdm", "RDM Files", "application/remotedesktopmanager", "Remote Desktop Manager Files", FileManager.ExecutablePath, 0, commands);
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        #endregion
    }
}
