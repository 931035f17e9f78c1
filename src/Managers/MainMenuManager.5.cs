/*
 * Builds the File menu of the main menu manager. One method fills the File drop-down and its
 * nested account, Admin and Default Templates drop-downs with item fields that already exist. It
 * then gives each item a control name, a caption from the UIResources class, a set of images and,
 * for most leaf items, a Click handler. An item can carry several images: a pair for the ordinary
 * menu plus Ribbon, Dashboard and sometimes QuickBar slots, so one object serves each of those
 * displays. The item fields must be constructed before InitFileMenus runs, because it only fills
 * them in and never creates them.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using System.Collections.Generic;
using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Managers
{
    using Daldevel.RemoteDesktopManager.Properties;

    public partial class MainMenuManager
    {
        #region Private Methods

        /// <summary>
        /// Wires up every File-menu item in one pass. The handlers are attached with +=, so calling
        /// this method a second time on the same items would subscribe each handler again, and one
        /// click would then run it twice. It therefore has to run only once for a given set of
        /// items.
        /// </summary>
        void InitFileMenus()
        {
            // AddRange keeps array order, so this list is the top-to-bottom order of the File
            // drop-down, and sepOffline, SepAdmin, SepImportExport and SepOptions split it into
            // groups. The items are added before their properties are set. This works because the
            // collection holds references to the same objects that are configured below.
            MnuFile.DropDownItems.AddRange(new ToolStripItem[] {
                MnuGoOffline,
                MnuGoOnline,
                MnuLockApplication,
                MnuMyDataSourceInfo,
                MnuRDMO,
                MnuRDMOBackup,
                sepOffline,
                MnuLogOffDataSource,
                MnuRefresh,
                MnuDataSources,
                MnuChangeMasterKey,
                MnuManagePassword,
                MnuAdmin,
                SepAdmin,
                MnuImport,
                MnuExport,
                SepImportExport,
                MnuMyAccountInfo,
                MnuDefaultTemplates,
                MnuTemplates,
                MnuOptions,
                SepOptions,
                MnuExit
            });

            // Name is the key used by ToolStripItemCollection lookups such as Find or the string
            // indexer. Those lookups ignore case, so the mixed mnu and Mnu spelling in this method
            // does not change which item a key finds.
            MnuFile.Name = "mnuFile";
            // Captions come from the UIResources class, so changing the wording means editing that
            // resource and not this code.
            MnuFile.Text = UIResources.mnuFile;

            // Image and LargeImage are the ordinary small and large menu pictures. The Ribbon and
            // Dashboard properties are separate slots: the ribbon pair reuses the same pictures,
            // and the dashboard pair takes its own.
            MnuGoOffline.Image = Resources.RibbonGoOfflineSmall;
            MnuGoOffline.LargeImage = Resources.RibbonGoOfflineLarge;
            MnuGoOffline.RibbonSmallImage = Resources.RibbonGoOfflineSmall;
            MnuGoOffline.RibbonLargeImage = Resources.RibbonGoOfflineLarge;
            MnuGoOffline.DashboardSmallImage = Resources.DashboardGoOfflineSmall;
            MnuGoOffline.DashboardLargeImage = Resources.DashboardGoOfflineLarge;
            MnuGoOffline.Name = "MnuGoOffline";
            MnuGoOffline.Text = UIResources.mnuGoOffline;
            MnuGoOffline.Click += new EventHandler(mnuGoOffline_Click);
    
            // The Go Offline and Go Online items are both in the File list, and neither gets a
            // Visible or Enabled setting here, so which one the user can use is not decided in
            // this method.
            MnuGoOnline.Image = Resources.RibbonGoOnlineSmall;
            MnuGoOnline.LargeImage = Resources.RibbonGoOnlineLarge;
            MnuGoOnline.RibbonSmallImage = Resources.RibbonGoOnlineSmall;
            MnuGoOnline.RibbonLargeImage = Resources.RibbonGoOnlineLarge;
            MnuGoOnline.DashboardSmallImage = Resources.DashboardGoOnlineSmall;
            MnuGoOnline.DashboardLargeImage = Resources.DashboardGoOnlineLarge;
            MnuGoOnline.Name = "MnuGoOnline";
            MnuGoOnline.Text = UIResources.mnuGoOnline;
            MnuGoOnline.Click += new EventHandler(mnuGoOnline_Click);

            // Only the lock, refresh and force-refresh items receive a QuickBarSmallImage in this
            // method. Any other item keeps whatever that property already held.
            MnuLockApplication.Image = Resources.RibbonLockSmall;
            MnuLockApplication.LargeImage = Resources.RibbonLockLarge;
            MnuLockApplication.RibbonSmallImage = Resources.RibbonLockSmall;
            MnuLockApplication.RibbonLargeImage = Resources.RibbonLockLarge;
            MnuLockApplication.DashboardSmallImage = Resources.DashboardLockSmall;
            MnuLockApplication.DashboardLargeImage = Resources.DashboardLockLarge;
            MnuLockApplication.QuickBarSmallImage = Resources.QuickBarLockSmall;
            MnuLockApplication.Name = "MnuLockApplication";
            MnuLockApplication.Text = UIResources.mnuLockApplication;
            MnuLockApplication.Click += new EventHandler(mnuLockApplication_Click);

            // The ordinary menu pair uses the generic information pictures, while the Ribbon and
            // Dashboard slots use pictures specific to data-source information.
            MnuMyDataSourceInfo.Image = Resources.InformationSmall;
            MnuMyDataSourceInfo.LargeImage = Resources.InformationLarge;
            MnuMyDataSourceInfo.RibbonSmallImage = Resources.RibbonMyDataSourceInfoSmall;
            MnuMyDataSourceInfo.RibbonLargeImage = Resources.RibbonMyDataSourceInfoLarge;
            MnuMyDataSourceInfo.DashboardSmallImage = Resources.DashboardMyDataSourceInfoSmall;
            MnuMyDataSourceInfo.DashboardLargeImage = Resources.DashboardMyDataSourceInfoLarge;
            MnuMyDataSourceInfo.Name = "MnuMyDataSourceInfo";
            MnuMyDataSourceInfo.Text = UIResources.mnuMyDataSourceInfo;
            MnuMyDataSourceInfo.Click += new EventHandler(mnuMyDataSourceInfo_Click);

			// MnuMyAccountInfo gets no Click handler. It is the parent of the account sub-menu
			// filled below, so choosing it opens that list instead of running an action.
			MnuMyAccountInfo.Image = Resources.RibbonMyAccountInfoSmall;
			MnuMyAccountInfo.LargeImage = Resources.RibbonMyAccountInfoLarge;
			MnuMyAccountInfo.RibbonSmallImage = Resources.RibbonMyAccountInfoSmall;
			MnuMyAccountInfo.RibbonLargeImage = Resources.RibbonMyAccountInfoLarge;
			MnuMyAccountInfo.DashboardSmallImage = Resources.DashboardMyAccountInfoSmall;
			MnuMyAccountInfo.DashboardLargeImage = Resources.DashboardMyAccountInfoLarge;
			MnuMyAccountInfo.Name = "MnuMyDataSourceInfo";
			MnuMyAccountInfo.Text = UIResources.mnuMyAccountInfo;
			// Sub-menu order is the two personal defaults, then user-specific settings, then
			// SepMyAccountInfo, then MnuPMProUserSettingsManager and the two server-account items.
			// The blank line inside the array has no effect.
			MnuMyAccountInfo.DropDownItems.AddRange(new ToolStripItem[] {
                MnuMyDefaultCredentials,
                MnuMyDefaultPrivateKey,
                MnuUserSpecificSettingsManager,
                SepMyAccountInfo,
				MnuPMProUserSettingsManager,

                MnuPleasantPasswordServerAccount,
                MnuSecretServerAccount
			});

			// Separators get only a Name, with no caption, image or handler.
			sepOffline.Name = "sepOffline";

            // Log off sets only the ordinary image pair, so its Ribbon and Dashboard slots are
            // left as they were.
            MnuLogOffDataSource.Image = Resources.RibbonLogOffSmall;
            MnuLogOffDataSource.LargeImage = Resources.RibbonLogOffLarge;
            MnuLogOffDataSource.Name = "mnuLogOffDataSource";
            MnuLogOffDataSource.Text = UIResources.mnuLogOffDataSource;
            MnuLogOffDataSource.Click += new EventHandler(mnuLogOffDataSource_Click);
           
            // Refresh fills all seven image slots, and force refresh below uses exactly the same
            // pictures.
            MnuRefresh.Image = Resources.RibbonRefreshSmall;
            MnuRefresh.LargeImage = Resources.RibbonRefreshLarge;
            MnuRefresh.RibbonSmallImage = Resources.RibbonRefreshSmall;
            MnuRefresh.RibbonLargeImage = Resources.RibbonRefreshLarge;
            MnuRefresh.DashboardSmallImage = Resources.DashboardRefreshSmall;
            MnuRefresh.DashboardLargeImage = Resources.DashboardRefreshLarge;
            MnuRefresh.QuickBarSmallImage = Resources.QuickBarRefreshSmall;
            MnuRefresh.Name = "mnuRefresh";
            MnuRefresh.Text = UIResources.mnuRefresh;
            MnuRefresh.Click += new EventHandler(mnuRefresh_Click);

            // MnuForceRefresh is not in the File list built above. This method only gives it
            // images, a name, a caption and a Click handler, and it shares every picture with
            // MnuRefresh, so the two look identical on each surface.
            MnuForceRefresh.Image = Resources.RibbonRefreshSmall;
            MnuForceRefresh.LargeImage = Resources.RibbonRefreshLarge;
            MnuForceRefresh.RibbonSmallImage = Resources.RibbonRefreshSmall;
            MnuForceRefresh.RibbonLargeImage = Resources.RibbonRefreshLarge;
            MnuForceRefresh.DashboardSmallImage = Resources.DashboardRefreshSmall;
            MnuForceRefresh.DashboardLargeImage = Resources.DashboardRefreshLarge;
            MnuForceRefresh.QuickBarSmallImage = Resources.QuickBarRefreshSmall;
            MnuForceRefresh.Name = "mnuForceRefresh";
            MnuForceRefresh.Text = UIResources.mnuForceRefresh;
            MnuForceRefresh.Click += new EventHandler(mnuForceRefresh_Click);

            #region Data Sources (With Credentials)

            // Data sources, change master key and manage password make up this region. Their
            // position in the menu still comes only from the File list at the top, not from the
            // region.
            MnuDataSources.Image = Resources.RibbonDataSourcesSmall;
            MnuDataSources.LargeImage = Resources.RibbonDataSourcesLarge;
            MnuDataSources.RibbonSmallImage = Resources.RibbonDataSourcesSmall;
            MnuDataSources.RibbonLargeImage = Resources.RibbonDataSourcesLarge;
            MnuDataSources.DashboardSmallImage = Resources.DashboardDataSourcesSmall;
            MnuDataSources.DashboardLargeImage = Resources.DashboardDataSourcesLarge;
            MnuDataSources.Name = "MnuDataSources";
            MnuDataSources.Text = UIResources.mnuDataSources;
            MnuDataSources.Click += new EventHandler(mnuDataSources_Click);


            // Change master key, manage password and change current password all reuse the
            // change-password ribbon pictures and the reset-password dashboard pictures. On those
            // surfaces they can be told apart only by caption.
            MnuChangeMasterKey.Image = Resources.RibbonChangePasswordSmall;
            MnuChangeMasterKey.LargeImage = Resources.RibbonChangePasswordLarge;
            MnuChangeMasterKey.RibbonSmallImage = Resources.RibbonChangePasswordSmall;
            MnuChangeMasterKey.RibbonLargeImage = Resources.RibbonChangePasswordLarge;
            MnuChangeMasterKey.DashboardSmallImage = Resources.DashboardResetPasswordSmall;
            MnuChangeMasterKey.DashboardLargeImage = Resources.DashboardResetPasswordLarge;
            MnuChangeMasterKey.Name = "mnuChangeMasterKey";
            MnuChangeMasterKey.Text = UIResources.mnuChangeMasterKey;
            MnuChangeMasterKey.Click += new EventHandler(MnuChangeMasterKey_Click);


            MnuManagePassword.Image = Resources.RibbonChangePasswordSmall;
            MnuManagePassword.LargeImage = Resources.RibbonChangePasswordLarge;
            MnuManagePassword.RibbonSmallImage = Resources.RibbonChangePasswordSmall;
            MnuManagePassword.RibbonLargeImage = Resources.RibbonChangePasswordLarge;
            MnuManagePassword.DashboardSmallImage = Resources.DashboardResetPasswordSmall;
            MnuManagePassword.DashboardLargeImage = Resources.DashboardResetPasswordLarge;
            MnuManagePassword.Name = "MnuManagePassword";
            MnuManagePassword.Text = UIResources.mnuManagePassword;
            MnuManagePassword.Click += new EventHandler(MnuManagePassword_Click);


            #endregion

            #region Admin menu

            // Admin sub-menu order is users, security groups and roles, then sepAdmin2, then
            // provider, database settings and server logs. After sepAdmin come deleted items, the
            // global connection-log delete, reports and change current password.
            MnuAdmin.DropDownItems.AddRange(new ToolStripItem[] {
                
                MnuUsers,
                MnuSecurityGroups,
                MnuRoles,
                sepAdmin2,
                MnuSecurityProvider,
                MnuDatabaseSettings,
                MnuShowServerLogs,
                sepAdmin,
                MnuViewDeleted,
                MnuDeleteConnectionLogGlobal,
                MnuReports,
                MnuChangeCurrentPassword
            });

            // Like MnuFile, MnuAdmin gets a name and caption but no images or Click handler here;
            // it only opens the sub-menu above.
            MnuAdmin.Name = "mnuAdmin";
            MnuAdmin.Text = UIResources.mnuAdmin;

            MnuUsers.Image = Resources.RibbonUsersSmall;
            MnuUsers.LargeImage = Resources.RibbonUsersLarge;
            MnuUsers.RibbonSmallImage = Resources.RibbonUsersSmall;
            MnuUsers.RibbonLargeImage = Resources.RibbonUsersLarge;
            MnuUsers.DashboardSmallImage = Resources.DashboardUsersSmall;
            MnuUsers.DashboardLargeImage = Resources.DashboardUsersLarge;
            MnuUsers.Name = "MnuUsers";
            MnuUsers.Text = UIResources.mnuUsers;
            MnuUsers.Click += new EventHandler(mnuUsers_Click);

            // Reports sets ribbon pictures but no dashboard pictures, so its dashboard slots keep
            // their previous values.
            MnuReports.Image = Resources.RibbonReportsSmall;
            MnuReports.LargeImage = Resources.RibbonReportsLarge;
            MnuReports.RibbonSmallImage = Resources.RibbonReportsSmall;
            MnuReports.RibbonLargeImage = Resources.RibbonReportsLarge;
            MnuReports.Name = "MnuReports";
            MnuReports.Text = UIResources.mnuReports;
            MnuReports.Click += new EventHandler(mnuReports_Click);


            // Server logs sets only the ordinary image pair, leaving the ribbon and dashboard
            // slots untouched.
            MnuShowServerLogs.Image = Resources.RibbonServerLogSmall;
            MnuShowServerLogs.LargeImage = Resources.RibbonServerLogLarge;
            MnuShowServerLogs.Name = "MnuShowServerLogs";
            MnuShowServerLogs.Text = UIResources.mnuShowServerLogs;
            MnuShowServerLogs.Click += new EventHandler(mnuShowServerLogs_Click);


            // The deleted-items entry is the first item after sepAdmin in the Admin sub-menu.
            // Unlike reports, it also fills the dashboard pair.
            MnuViewDeleted.Image = Resources.RibbonTrashSmall;
            MnuViewDeleted.LargeImage = Resources.RibbonTrashLarge;
            MnuViewDeleted.RibbonSmallImage = Resources.RibbonTrashSmall;
            MnuViewDeleted.RibbonLargeImage = Resources.RibbonTrashLarge;
            MnuViewDeleted.DashboardSmallImage = Resources.DashboardTrashSmall;
            MnuViewDeleted.DashboardLargeImage = Resources.DashboardTrashLarge;
            MnuViewDeleted.Name = "MnuViewDeleted";
            MnuViewDeleted.Text = UIResources.mnuViewDeleted;
            MnuViewDeleted.Click += new EventHandler(mnuViewDeleted_Click);

            MnuSecurityGroups.Image = Resources.RibbonSecurityGroupSmall;
            MnuSecurityGroups.LargeImage = Resources.RibbonSecurityGroupLarge;
            MnuSecurityGroups.RibbonSmallImage = Resources.RibbonSecurityGroupSmall;
            MnuSecurityGroups.RibbonLargeImage = Resources.RibbonSecurityGroupLarge;
            MnuSecurityGroups.DashboardSmallImage = Resources.DashboardSecurityGroupsSmall;
            MnuSecurityGroups.DashboardLargeImage = Resources.DashboardSecurityGroupsLarge;
            MnuSecurityGroups.Name = "MnuSecurityGroups";
            MnuSecurityGroups.Text = UIResources.mnuSecurityGroups;
            MnuSecurityGroups.Click += new EventHandler(mnuSecurityGroups_Click);

            MnuRoles.Image = Resources.RibbonRolesSmall;
            MnuRoles.LargeImage = Resources.RibbonRolesLarge;
            MnuRoles.RibbonSmallImage = Resources.RibbonRolesSmall;
            MnuRoles.RibbonLargeImage = Resources.RibbonRolesLarge;
            MnuRoles.DashboardSmallImage = Resources.DashboardRolesSmall;
            MnuRoles.DashboardLargeImage = Resources.DashboardRolesLarge;
            MnuRoles.Name = "MnuRoles";
            MnuRoles.Text = UIResources.mnuRoles;
            MnuRoles.Click += new EventHandler(mnuRoles_Click);


            // The database-settings item uses data-source-settings pictures in every slot it sets.
            MnuDatabaseSettings.Image = Resources.RibbonDataSourceSettingsSmall;
            MnuDatabaseSettings.LargeImage = Resources.RibbonDataSourceSettingsLarge;
            MnuDatabaseSettings.RibbonSmallImage = Resources.RibbonDataSourceSettingsSmall;
            MnuDatabaseSettings.RibbonLargeImage = Resources.RibbonDataSourceSettingsLarge;
            MnuDatabaseSettings.DashboardSmallImage = Resources.DashboardDataSourceSettingsSmall;
            MnuDatabaseSettings.DashboardLargeImage = Resources.DashboardDataSourceSettingsLarge;
            MnuDatabaseSettings.Name = "MnuDatabaseSettings";
            MnuDatabaseSettings.Text = UIResources.mnuDatabaseSettings;
            MnuDatabaseSettings.Click += new EventHandler(mnuDatabaseSettings_Click);


            // Security provider comes right after sepAdmin2 and leads the group holding provider,
            // database settings and server logs.
            MnuSecurityProvider.Image = Resources.RibbonSecurityProviderSmall;
            MnuSecurityProvider.LargeImage = Resources.RibbonSecurityProviderLarge;
            MnuSecurityProvider.RibbonSmallImage = Resources.RibbonSecurityProviderSmall;
            MnuSecurityProvider.RibbonLargeImage = Resources.RibbonSecurityProviderLarge;
            MnuSecurityProvider.DashboardSmallImage = Resources.DashboardSecurityProviderSmall;
            MnuSecurityProvider.DashboardLargeImage = Resources.DashboardSecurityProviderLarge;
            MnuSecurityProvider.Name = "MnuSecurityProvider";
            MnuSecurityProvider.Text = UIResources.mnuSecurityProvider;
            MnuSecurityProvider.Click += new EventHandler(mnuSecurityProvider_Click);

            // sepAdmin is the separator inside the Admin sub-menu, between the server-log item and
            // the deleted-items item.
            sepAdmin.Name = "sepAdmin";

            // This is the last entry of the Admin sub-menu. Its handler is
            // mnuChangePassword_Click, whose name differs from the item's, so trace clicks by that
            // handler name.
            MnuChangeCurrentPassword.Image = Resources.RibbonChangePasswordSmall;
            MnuChangeCurrentPassword.LargeImage = Resources.RibbonChangePasswordLarge;
            MnuChangeCurrentPassword.RibbonSmallImage = Resources.RibbonChangePasswordSmall;
            MnuChangeCurrentPassword.RibbonLargeImage = Resources.RibbonChangePasswordLarge;
            MnuChangeCurrentPassword.DashboardSmallImage = Resources.DashboardResetPasswordSmall;
            MnuChangeCurrentPassword.DashboardLargeImage = Resources.DashboardResetPasswordLarge;
            MnuChangeCurrentPassword.Name = "mnuChangeCurrentPassword";
            MnuChangeCurrentPassword.Text = UIResources.mnuChangeCurrentPassword;
            MnuChangeCurrentPassword.Click += new EventHandler(mnuChangePassword_Click);


            // SepAdmin, with a capital S, is the File-level separator right after MnuAdmin. It is
            // a different field from sepAdmin in the Admin sub-menu; the two names differ only in
            // the case of the first letter.
            SepAdmin.Name = "toolStripSeparator5";


            #endregion

            MnuImport.DropDownItems.AddRange(new ToolStripItem[] { });

            // Import and Export get images, names and captions, but this method attaches no Click
            // handler to either.
            MnuImport.Image = Resources.RibbonImportSmall;
            MnuImport.LargeImage = Resources.RibbonImportLarge;
            MnuImport.RibbonSmallImage = Resources.RibbonImportSmall;
            MnuImport.RibbonLargeImage = Resources.RibbonImportLarge;
            MnuImport.DashboardSmallImage = Resources.DashboardImportSmall;
            MnuImport.DashboardLargeImage = Resources.DashboardImportLarge;
            MnuImport.Name = "mnuImport";
            MnuImport.Text = UIResources.mnuImport;


            MnuExport.Image = Resources.RibbonExportSmall;
            MnuExport.LargeImage = Resources.RibbonExportLarge;
            MnuExport.RibbonSmallImage = Resources.RibbonExportSmall;
            MnuExport.RibbonLargeImage = Resources.RibbonExportLarge;
            MnuExport.DashboardSmallImage = Resources.DashboardExportSmall;
            MnuExport.DashboardLargeImage = Resources.DashboardExportLarge;
            MnuExport.Name = "mnuExport";
            MnuExport.Text = UIResources.mnuExport;

            toolStripSeparator13.Name = "toolStripSeparator13";

            // SepImportExport separates Import and Export from the account, templates and options
            // group that follows.
            SepImportExport.Name = "toolStripSeparator11";

            // Options is the last entry before SepOptions and Exit at the bottom of the File list.
            MnuOptions.Image = Resources.RibbonOptionsSmall;
            MnuOptions.LargeImage = Resources.RibbonOptionsLarge;
            MnuOptions.RibbonSmallImage = Resources.RibbonOptionsSmall;
            MnuOptions.RibbonLargeImage = Resources.RibbonOptionsLarge;
            MnuOptions.DashboardSmallImage = Resources.DashboardOptionsSmall;
            MnuOptions.DashboardLargeImage = Resources.DashboardOptionsLarge;
            MnuOptions.Name = "mnuOptions";
            MnuOptions.Text = UIResources.mnuOptions;
            MnuOptions.Click += new EventHandler(mnuOptions_Click);


            // MnuPlayListManager is configured here but is not placed in any of the drop-down
            // lists this method builds. It gets ribbon pictures but no dashboard ones.
            MnuPlayListManager.Image = Resources.RibbonPlayListSmall;
            MnuPlayListManager.LargeImage = Resources.RibbonPlayListLarge;
            MnuPlayListManager.RibbonLargeImage = Resources.RibbonPlayListLarge;
            MnuPlayListManager.RibbonSmallImage = Resources.RibbonPlayListSmall;
            MnuPlayListManager.Name = "mnuPlayListManager";
            MnuPlayListManager.Text = UIResources.mnuPlayListManager;
            MnuPlayListManager.Click += new EventHandler(mnuPlayListManager_Click);


			// This item and the next two belong to the account sub-menu. They set only the
			// ordinary image pair, and none of them gets Ribbon or Dashboard pictures here.
			MnuPMProUserSettingsManager.Image = Resources.CredentialPMProSmall;
			MnuPMProUserSettingsManager.LargeImage = Resources.CredentialPMProLarge;
			MnuPMProUserSettingsManager.Name = "mnuPMProUserSettingsManager";
			MnuPMProUserSettingsManager.Text = UIResources.mnuPMProUserSettingsManager;
			MnuPMProUserSettingsManager.Click += new EventHandler(mnuPMProUserSettingsManager_Click);

            MnuPleasantPasswordServerAccount.Image = Resources.CredentialPleasantPasswordServerSmall;
            MnuPleasantPasswordServerAccount.LargeImage = Resources.CredentialPleasantPasswordServerLarge;
            MnuPleasantPasswordServerAccount.Name = "mnuPleasantPasswordServerAccount";
            MnuPleasantPasswordServerAccount.Text = UIResources.mnuPleasantPasswordServer;
            MnuPleasantPasswordServerAccount.Click += new EventHandler(mnuPleasantPasswordServerAccount_Click);

            MnuSecretServerAccount.Image = Resources.CredentialSecretServerSmall;
            MnuSecretServerAccount.LargeImage = Resources.CredentialSecretServerLarge;
            MnuSecretServerAccount.Name = "mnuSecretServerAccount";
            MnuSecretServerAccount.Text = UIResources.mnuSecretServer;
            MnuSecretServerAccount.Click += new EventHandler(mnuSecretServerAccount_Click);


            // User-specific settings is the third entry of the account sub-menu, just before
            // SepMyAccountInfo.
            MnuUserSpecificSettingsManager.Image = Resources.RibbonUserSpecificSmall;
            MnuUserSpecificSettingsManager.LargeImage = Resources.RibbonUserSpecificLarge;
            MnuUserSpecificSettingsManager.RibbonSmallImage = Resources.RibbonUserSpecificSmall;
            MnuUserSpecificSettingsManager.RibbonLargeImage = Resources.RibbonUserSpecificLarge;
            MnuUserSpecificSettingsManager.Name = "mnuUserSpecificSettingsManager";
            MnuUserSpecificSettingsManager.Text = UIResources.mnuUserSpecificSettingsList;
            MnuUserSpecificSettingsManager.Click += new EventHandler(mnuUserSpecificSettingsManager_Click);

            // Templates runs mnuTemplates_Click directly, while the default-type templates are
            // reached through the MnuDefaultTemplates sub-menu.
            MnuTemplates.Image = Resources.RibbonTemplateSmall;
            MnuTemplates.LargeImage = Resources.RibbonTemplateLarge;
            MnuTemplates.RibbonSmallImage = Resources.RibbonTemplateSmall;
            MnuTemplates.RibbonLargeImage = Resources.RibbonTemplateLarge;
            MnuTemplates.DashboardSmallImage = Resources.DashboardTemplateSmall;
            MnuTemplates.DashboardLargeImage = Resources.DashboardTemplateLarge;
            MnuTemplates.Name = "mnuTemplates";
            MnuTemplates.Text = UIResources.mnuTemplates;
            MnuTemplates.Click += new EventHandler(mnuTemplates_Click);

            // MnuDefaultTemplates is a parent only: it receives a name, ribbon pictures and a
            // caption but no Click handler. Setting Name before the images has no effect on the
            // result.
            MnuDefaultTemplates.Name = "mnuDefaultTemplates";

            MnuDefaultTemplates.Image = Resources.RibbonDefaultSettingsSmall;
            MnuDefaultTemplates.LargeImage = Resources.RibbonDefaultSettingsLarge;
            MnuDefaultTemplates.RibbonSmallImage = Resources.RibbonDefaultSettingsSmall;
            MnuDefaultTemplates.RibbonLargeImage = Resources.RibbonDefaultSettingsLarge;
            MnuDefaultTemplates.Text = UIResources.mnuDefaultTemplates;

            // There are five default-template entries, one each for session, credential, group,
            // contact and document, in that order.
            MnuDefaultTemplates.DropDownItems.AddRange(new ToolStripItem[] { 
                    MnuDefaultSessionTypeTemplates,
                    MnuDefaultCredentialTypeTemplates,
                    MnuDefaultGroupTypeTemplates,
                    MnuDefaultContactTypeTemplates,
                    MnuDefaultDocumentTypeTemplates
                });

            // Each default-template entry takes its menu caption from UIResources but its
            // TextRibbon from a BusinessResources string (Session, Credentials, GroupFolder,
            // Contact or Document). All five share the same template-type pictures.
            MnuDefaultSessionTypeTemplates.Image = Resources.TemplateDefaultTypeSmall;
            MnuDefaultSessionTypeTemplates.LargeImage = Resources.TemplateDefaultTypeLarge;
            MnuDefaultSessionTypeTemplates.Name = "mnuDefaultSessionTypeTemplates";
            MnuDefaultSessionTypeTemplates.Text = UIResources.mnuDefaultSessionTypeTemplates;
            MnuDefaultSessionTypeTemplates.TextRibbon = BusinessResources.Session;
            MnuDefaultSessionTypeTemplates.Click += new EventHandler(mnuDefaultSessionTypeTemplates_Click);

            MnuDefaultCredentialTypeTemplates.Image = Resources.TemplateDefaultTypeSmall;
            MnuDefaultCredentialTypeTemplates.LargeImage = Resources.TemplateDefaultTypeLarge;
            MnuDefaultCredentialTypeTemplates.Name = "mnuDefaultCredentialTypeTemplates";
            MnuDefaultCredentialTypeTemplates.Text = UIResources.mnuDefaultCredentialTypeTemplates;
            MnuDefaultCredentialTypeTemplates.TextRibbon = BusinessResources.Credentials;
            MnuDefaultCredentialTypeTemplates.Click += new EventHandler(mnuDefaultCredentialTypeTemplates_Click);




            MnuDefaultGroupTypeTemplates.Image = Resources.TemplateDefaultTypeSmall;
            MnuDefaultGroupTypeTemplates.LargeImage = Resources.TemplateDefaultTypeLarge;
            MnuDefaultGroupTypeTemplates.Name = "MnuDefaultGroupTypeTemplates";
            MnuDefaultGroupTypeTemplates.Text = UIResources.mnuDefaultGroupTypeTemplates;
            MnuDefaultGroupTypeTemplates.TextRibbon = BusinessResources.GroupFolder;
            MnuDefaultGroupTypeTemplates.Click += new EventHandler(mnuDefaultGroupTypeTemplates_Click);

            MnuDefaultContactTypeTemplates.Image = Resources.TemplateDefaultTypeSmall;
            MnuDefaultContactTypeTemplates.LargeImage = Resources.TemplateDefaultTypeLarge;
            MnuDefaultContactTypeTemplates.Name = "MnuDefaultContactTypeTemplates";
            MnuDefaultContactTypeTemplates.Text = UIResources.mnuDefaultContactTypeTemplates;
            MnuDefaultContactTypeTemplates.TextRibbon = BusinessResources.Contact;
            MnuDefaultContactTypeTemplates.Click += new EventHandler(mnuDefaultContactTypeTemplates_Click);

            MnuDefaultDocumentTypeTemplates.Image = Resources.TemplateDefaultTypeSmall;
            MnuDefaultDocumentTypeTemplates.LargeImage = Resources.TemplateDefaultTypeLarge;
            MnuDefaultDocumentTypeTemplates.Name = "MnuDefaultDocumentTypeTemplates";
            MnuDefaultDocumentTypeTemplates.Text = UIResources.mnuDefaultDocumentTypeTemplates;
            MnuDefaultDocumentTypeTemplates.TextRibbon = BusinessResources.Document;
            MnuDefaultDocumentTypeTemplates.Click += new EventHandler(mnuDefaultDocumentTypeTemplates_Click);

            // The personal default credentials and private key are the first two entries of the
            // account sub-menu. Their Name values leave out the My part of the field names.
            MnuMyDefaultCredentials.Image = Resources.RibbonMyPersonalCredentialsSmall;
            MnuMyDefaultCredentials.LargeImage = Resources.RibbonMyPersonalCredentialsLarge;
            MnuMyDefaultCredentials.Name = "mnuDefaultCredentials";
            MnuMyDefaultCredentials.Text = UIResources.mnuDefaultCredentials;
            MnuMyDefaultCredentials.Click += new EventHandler(mnuMyDefaultCredentials_Click);

            MnuMyDefaultPrivateKey.Image = Resources.RibbonMyPersonalPrivateKeySmall;
            MnuMyDefaultPrivateKey.LargeImage = Resources.RibbonMyPersonalPrivateKeyLarge;
            MnuMyDefaultPrivateKey.Name = "mnuDefaultPrivateKey";
            MnuMyDefaultPrivateKey.Text = UIResources.mnuDefaultPrivateKey;
            MnuMyDefaultPrivateKey.Click += new EventHandler(mnuMyDefaultPrivateKey_Click);
            
            // SepOptions is the last separator, placed between Options and Exit.
            SepOptions.Name = "toolStripSeparator3";


			// Exit is the final File item and fills the ordinary, Ribbon and Dashboard image
			// pairs, like most other top-level entries.
			MnuExit.Image = Resources.RibbonExitSmall;
            MnuExit.LargeImage = Resources.RibbonExitLarge;
            MnuExit.RibbonSmallImage = Resources.RibbonExitSmall;
            MnuExit.RibbonLargeImage = Resources.RibbonExitLarge;
            MnuExit.DashboardSmallImage = Resources.DashboardExitSmall;
            MnuExit.DashboardLargeImage = Resources.DashboardExitLarge;
            MnuExit.Name = "mnuExit";
            MnuExit.Text = UIResources.mnuExit;
            MnuExit.Click += new EventHandler(mnuExit_Click);
        }

        #endregion
    }
}
