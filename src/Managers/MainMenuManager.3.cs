/*
 * Builds and refreshes the main window's menu bar. Apply places the top-level menus on a MenuStrip
 * and fills the Edit, Import and Export submenus from two SessionMenuManager instances.
 * SetControlStates recomputes Visible, Enabled and Checked on the menu items from global state:
 * application flavor (Remote Desktop Manager or Vault), license edition, the current data source's
 * capabilities, connection readiness, offline mode, online-account login and the current view
 * mode. Apply must run before the submenu items exist. SetControlStates should be called again
 * whenever any of that state changes. The static click handlers below open forms or delegate to
 * ActionManager, UIManager and EmbeddedViewManager.
 */
using DevExpress.XtraBars;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Decorators;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class MainMenuManager
    {
        /// <summary>
        /// Exposes the manager whose Menus Apply appends under MnuEdit; SetControlStates refreshes
        /// it before touching this class's own items.
        /// </summary>
        public SessionMenuManager EditMenuManager
        {
            get { return editMenuManager; }
        }

        /// <summary>
        /// Exposes the manager that supplies both the Import and Export submenu items; its
        /// SetControlStates also runs first in SetControlStates.
        /// </summary>
        public SessionMenuManager ImportExportMenuManager
        {
            get { return importExportMenuManager; }
        }

        /// <summary>
        /// Builds a new seven-element array on each read; the order of the array is the
        /// left-to-right order of the top-level menus once Apply adds them to a strip.
        /// </summary>
        public ToolStripItem[] Menus
        {
            get
            {
                return new ToolStripItem[]
                {
                    MnuFile,
                    MnuEdit,
                    MnuView,
                    MnuRefactoring,
					MnuTools,
                    MnuWindow,
                    MnuHelp
                };
            }
        }

        /// <summary>
        /// A null strip returns at once, so the Edit, Import and Export submenus are also left
        /// unfilled in that case.
        /// </summary>
        public void Apply(MenuStrip menuStrip)
        {
            if (menuStrip == null)
            {
                return;
            }
            // Top-level menus go on the strip first, then each submenu receives the items its
            // SessionMenuManager supplies.
            menuStrip.Items.AddRange(Menus);
            MnuEdit.DropDownItems.AddRange(editMenuManager.Menus);
            MnuImport.DropDownItems.AddRange(importExportMenuManager.ImportMenus);
            MnuExport.DropDownItems.AddRange(importExportMenuManager.ExportMenus);
        }

        /// <summary>
        /// Only the items listed here get a shortcut display string. The items fall into three
        /// groups: view modes and connection views, layout panes, and quick connect and refresh.
        /// </summary>
        public void AssignShortcuts()
        {
            ShortcutManager.AssignShortcutKeyDisplayString(MnuTiles);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuList);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuLargeImage);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuTreeView);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuDetails);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuOpenedConnection);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuMRUConnection);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuFavoriteConnection);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuPersonalConnection);
			
            ShortcutManager.AssignShortcutKeyDisplayString(MnuLayoutHeaderPane);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuLayoutDashboardPane);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuLayoutFooterPane);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuLayoutStatusBar);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuLayoutTabbedGroupPane);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuLayoutLeftPane);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuLayoutTabbedPane);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuLayoutTopPane);

            ShortcutManager.AssignShortcutKeyDisplayString(MnuQuickConnect);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuRefresh);
            ShortcutManager.AssignShortcutKeyDisplayString(MnuForceRefresh);
        }

        /// <summary>
        /// Every assignment reads live global state, so calling it again brings the menus back in
        /// line after a login, a data source change, going offline or a view switch.
        /// </summary>
        public void SetControlStates()
        {
            // The submenu managers are refreshed even when the main form is missing, because they
            // run before the guard below.
            EditMenuManager.SetControlStates();
            ImportExportMenuManager.SetControlStates();

            // The checks further down read UIManager.FrmMain.ConnectionView and pass FrmMain to
            // ConnectionControlStates, so nothing past this point can run without it.
            if (UIManager.FrmMain == null)
            {
                return;
            }

            // Refactoring is offered only to administrators on a paid edition; its individual
            // items are refined in the loop further down.
            MnuRefactoring.Visible = SecurityManager.IsAdministrator && !RegistrationManager.IsFreeEdition;

            // The Tools menu appears for both flavors, but most items inside it also require the
            // Remote Desktop Manager flavor and a paid edition.
            MnuTools.Visible = ApplicationManager.IsRemoteDesktopManager || ApplicationManager.IsVault;
            MnuPortGenerator.Visible = ApplicationManager.IsRemoteDesktopManager;
            MnuAdvancedSearch.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            // Pattern used throughout: Visible depends on flavor and edition, Enabled on
            // connection state. IsReady disables an item while offline, whereas IsReadyOrOffline
            // keeps it usable offline.
            MnuAdvancedSearch.Enabled = ConnectionManager.IsReady;
            MnuPlayListManager.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuPlayListManager.Enabled = ConnectionManager.IsReadyOrOffline;

            MnuMyAccountInfo.Visible = ApplicationManager.IsRemoteDesktopManager;

            MnuPMProUserSettingsManager.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuPMProUserSettingsManager.Enabled = ConnectionManager.IsReadyOrOffline;

            MnuPleasantPasswordServerAccount.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuPleasantPasswordServerAccount.Enabled = ConnectionManager.IsReadyOrOffline;

            MnuSecretServerAccount.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuSecretServerAccount.Enabled = ConnectionManager.IsReadyOrOffline;

			// Five conditions must all hold: Remote Desktop Manager flavor, paid edition, an
			// advanced data source, user override enabled, and data source settings that allow
			// user-specific settings.
			MnuUserSpecificSettingsManager.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition && ConnectionManager.IsAdvancedDataSource && ConnectionOverrideManager.ConnectionUserOverrideEnabled && ConnectionManager.DataSourceSettings.AllowUserSpecificSettings;
            MnuUserSpecificSettingsManager.Enabled = ConnectionManager.IsReadyOrOffline;

			MnuSshKeyGenerator.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuCertificateGenerator.Visible = !RegistrationManager.IsFreeEdition;
			MnuAddOnManager.Visible = true;
            MnuTranslationManager.Visible = true;
			// The local server console also requires Vista or later.
			MnuRDMS.Visible = ApplicationManager.IsRemoteDesktopManager && SystemUtils.IsWindowsVistaOrBetter && !RegistrationManager.IsFreeEdition;
            MnuChocolateyConsole.Visible = !RegistrationManager.IsFreeEdition;
            MnuSessionScriptToolManager.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuSessionScriptToolManager.Enabled = ConnectionManager.IsReady;
            MnuExtensionsManager.Visible = !RegistrationManager.IsFreeEdition;
            MnuExtensionsManager.Enabled = ConnectionManager.IsReady;
            MnuAnsiPlayer.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuAnsiPlayer.Enabled = ConnectionManager.IsReady;
            MnuPuttyManager.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuPuttyManager.Enabled = ConnectionManager.IsReady;

            sepTools1.Visible = ApplicationManager.IsRemoteDesktopManager;
            MnuOpenRemoteDesktop.Visible = ApplicationManager.IsRemoteDesktopManager;
            MnuPowerShellCmdLet.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            sepTools2.Visible = ApplicationManager.IsRemoteDesktopManager;
			sepTools4.Visible = ApplicationManager.IsRemoteDesktopManager;
			sepTools5.Visible = ApplicationManager.IsRemoteDesktopManager;
			// These three items split by OS. On a Windows 7 or later client only RemoteApp shows.
			// On a server, RemoteApp MMC and Remote Desktop Config show. On a pre-Windows 7 client
			// only Remote Desktop Config shows. All three also need the Remote Desktop Manager
			// flavor and a paid edition.
			MnuRemoteApp.Visible = ApplicationManager.IsRemoteDesktopManager && SystemUtils.IsWindows7OrBetter && !SystemUtils.IsServer && !RegistrationManager.IsFreeEdition;
			MnuRemoteAppMMC.Visible = ApplicationManager.IsRemoteDesktopManager && SystemUtils.IsServer && !RegistrationManager.IsFreeEdition;
			MnuRemoteDesktopConfig.Visible = ApplicationManager.IsRemoteDesktopManager && (SystemUtils.IsServer || !SystemUtils.IsWindows7OrBetter) && !RegistrationManager.IsFreeEdition;

            // The null test runs first, so PersonalConnectionManager.IsSupported is read only when
            // a data source exists.
            MnuPersonalConnection.Visible = DataSourceManager.DataSource != null && PersonalConnectionManager.IsSupported;
            MnuOpenedConnection.Visible = ApplicationManager.IsRemoteDesktopManager;
            // Short-circuiting on the null DataSource check keeps DataSource.Log from being
            // dereferenced when no data source is loaded.
            MnuOpenedConnectionLocal.Visible = ApplicationManager.IsRemoteDesktopManager && ConnectionManager.DataSource != null && ConnectionManager.DataSource.Log.IsSupported;
            MnuOpenedConnectionGlobal.Visible = ApplicationManager.IsRemoteDesktopManager && ConnectionManager.DataSource != null && ConnectionManager.DataSource.Log.IsSupported;
            MnuApplicationTools.Visible = ApplicationManager.IsRemoteDesktopManager;

			MnuRDMO.Visible = ApplicationManager.IsRemoteDesktopManager && !OptionManager.DisableOnlineAccountOverride;
			MnuRDMOBackup.Visible = ApplicationManager.IsRemoteDesktopManager && BackupManager.IsSupported;

            MnuImport.Visible = true;
            MnuImport.Enabled = ConnectionManager.IsReady;
            MnuExport.Visible = true;
            // Export stays available offline when OfflineManager.AllowExport permits it, unlike
            // Import, which needs a ready connection.
            MnuExport.Enabled = ConnectionManager.IsReady || OfflineManager.AllowExport;
            SepImportExport.Visible = true;

            MnuViewCredentials.Visible = (ApplicationManager.IsRemoteDesktopManager || ApplicationManager.IsVault) && !RegistrationManager.IsFreeEdition;
            MnuViewCredentials.Enabled = ConnectionManager.IsReady;
            MnuViewSessionScriptTools.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuViewSessionScriptTools.Enabled = ConnectionManager.IsReady;
            MnuViewVPNs.Visible = ApplicationManager.IsRemoteDesktopManager;
            MnuViewVPNs.Enabled = ConnectionManager.IsReady;
            MnuViewSyncs.Visible = ApplicationManager.IsRemoteDesktopManager && RegistrationManager.IsEnterpriseEdition;
            MnuViewSyncs.Enabled = ConnectionManager.IsReady;

            MnuFilterSearch.Enabled = ConnectionManager.IsReady;

            // Go Offline and Go Online are never visible together because they test IsOffline in
            // opposite ways. Go Offline also needs a ready connection. The separator remains
            // whenever offline mode is possible or the flavor is Remote Desktop Manager.
            bool offlineAvailable = OfflineManager.AllowOffline(OfflineMode.ReadOnly);
            MnuGoOffline.Visible = offlineAvailable && !OfflineManager.IsOffline && ConnectionManager.IsReady;
            MnuGoOnline.Visible = offlineAvailable && OfflineManager.IsOffline;
            sepOffline.Visible = offlineAvailable || ApplicationManager.IsRemoteDesktopManager;

            // Template items are hidden on the free edition and disabled until the connection is
            // ready; only the session-type templates also depend on flavor.
            MnuTemplates.Visible = !RegistrationManager.IsFreeEdition;
            MnuTemplates.Enabled = ConnectionManager.IsReady;
            MnuDefaultTemplates.Visible = !RegistrationManager.IsFreeEdition;
            MnuDefaultSessionTypeTemplates.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuDefaultSessionTypeTemplates.Enabled = ConnectionManager.IsReady;
            MnuDefaultCredentialTypeTemplates.Enabled = ConnectionManager.IsReady;
            MnuDefaultCredentialTypeTemplates.Visible = !RegistrationManager.IsFreeEdition;
            MnuDefaultGroupTypeTemplates.Enabled = ConnectionManager.IsReady;
            MnuDefaultGroupTypeTemplates.Visible = !RegistrationManager.IsFreeEdition;
            MnuDefaultContactTypeTemplates.Enabled = ConnectionManager.IsReady;
            MnuDefaultContactTypeTemplates.Visible = !RegistrationManager.IsFreeEdition;
            MnuDefaultDocumentTypeTemplates.Enabled = ConnectionManager.IsReady;
            MnuDefaultDocumentTypeTemplates.Visible = !RegistrationManager.IsFreeEdition;
            MnuMyDefaultCredentials.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuMyDefaultCredentials.Enabled = ConnectionManager.IsReady;
            MnuMyDefaultPrivateKey.Visible = ApplicationManager.IsRemoteDesktopManager && !RegistrationManager.IsFreeEdition;
            MnuMyDefaultPrivateKey.Enabled = ConnectionManager.IsReady;

            // One check mark per view mode. At most one of these six items is checked, and none is
            // checked when ViewMode holds a value outside this set.
            MnuAllConnection.Checked = UIManager.ViewMode == ViewMode.AllConnectionView;
            MnuPersonalConnection.Checked = UIManager.ViewMode == ViewMode.PersonalConnectionView;
            MnuOpenedConnection.Checked = UIManager.ViewMode == ViewMode.OpenedConnectionView;
            MnuFavoriteConnection.Checked = UIManager.ViewMode == ViewMode.FavoriteConnectionView;
            MnuMRUConnection.Checked = UIManager.ViewMode == ViewMode.MRUConnectionView;
            MnuApplicationTools.Checked = UIManager.ViewMode == ViewMode.ApplicationToolView;

            // These checks read the current connection view from the main form, which the earlier
            // null guard ensures exists.
            MnuDetails.Checked = UIManager.FrmMain.ConnectionView == AllConnectionView.Details;
            MnuList.Checked = UIManager.FrmMain.ConnectionView == AllConnectionView.List;
            MnuTiles.Checked = UIManager.FrmMain.ConnectionView == AllConnectionView.Tile;
            MnuTreeView.Checked = UIManager.FrmMain.ConnectionView == AllConnectionView.TreeView;
            MnuLargeImage.Checked = UIManager.FrmMain.ConnectionView == AllConnectionView.Large;

            MnuQuickConnect.Visible = ApplicationManager.IsRemoteDesktopManager && !ConnectionManager.DataSourceSettings.DisableQuickConnect;
            // Refresh only requires that a data source exists, not that it is ready, so it remains
            // usable while a connection is still being established.
            MnuRefresh.Enabled = !(ConnectionManager.DataSource == null);
            MnuForceRefresh.Enabled = !(ConnectionManager.DataSource == null);

            MnuLogOffDataSource.Enabled = ConnectionManager.IsReady;
            // Log Off follows the capability of the loaded data source; Enabled still requires a
            // ready connection.
            MnuLogOffDataSource.Visible = ConnectionManager.DataSource != null && ConnectionManager.DataSource.SupportLogOff;
            // Password management is tied specifically to the SQLite data source type.
            MnuManagePassword.Visible = ConnectionManager.DataSource is SQLiteConnectionDataSource;
            MnuManagePassword.Enabled = ConnectionManager.IsReady;
            MnuChangeMasterKey.Visible = ConnectionManager.DataSource != null && ConnectionManager.DataSource.SupportMasterKey;
            MnuChangeMasterKey.Enabled = ConnectionManager.IsReady;

            // Header and dashboard panes are always listed; the checks below mirror the saved
            // layout options rather than the live dock state.
            MnuLayoutHeaderPane.Visible = true;
            MnuLayoutDashboardPane.Visible = true;


            MnuLayoutFooterPane.Checked = OptionManager.Options.ShowFooterSectionPane;
            MnuLayoutHeaderPane.Checked = OptionManager.Options.ShowHeaderSectionPane;
            MnuLayoutDashboardPane.Checked = OptionManager.Options.ShowDashboardSectionPane;
            MnuLayoutLeftPane.Checked = OptionManager.Options.ShowSessionSectionPane;
            MnuLayoutTopPane.Checked = OptionManager.Options.ShowTopSectionPane;
            MnuLayoutTabbedPane.Checked = OptionManager.Options.ShowTabbedSectionPane;
            MnuLayoutTabbedGroupPane.Checked = OptionManager.Options.ShowTabbedGroupSectionPane;
            MnuLayoutTabbedGroupBar.Checked = OptionManager.Options.ShowTabbedGroupSectionBar;
            // The tabbed group bar exists only in the new UI, so it is hidden elsewhere even
            // though its check is still assigned.
            MnuLayoutTabbedGroupBar.Visible = UIManager.IsNewUI;

            // True only when the connection is ready, the data source supports logs and the user
            // may view global logs. Example: with that permission the global log item is enabled
            // (when online) and the local one is disabled; without it, the global item is hidden
            // and the local one is enabled.
            bool ViewConnectionLogGlobal = ConnectionManager.IsReady && ConnectionManager.DataSource != null && ConnectionManager.DataSource.Log.IsSupported && SecurityManager.CustomSecurity.CanViewGlobalLogs;
            MnuViewConnectionLogGlobal.Enabled = ViewConnectionLogGlobal && !OfflineManager.IsOffline;
            MnuViewConnectionLogGlobal.Visible = RegistrationManager.IsFreeEdition ? false : ViewConnectionLogGlobal;
            // Delete additionally needs the log provider reported by DataSourceManager to support
            // deletion; that check is reached only after the earlier conditions are true.
            MnuDeleteConnectionLogGlobal.Enabled = ViewConnectionLogGlobal && !OfflineManager.IsOffline && DataSourceManager.DataSource.Log.IsDeleteLogSupported;
            MnuDeleteConnectionLogGlobal.Visible = RegistrationManager.IsFreeEdition ? false : ViewConnectionLogGlobal;

            MnuViewConnectionLogLocal.Enabled = !ViewConnectionLogGlobal && ConnectionManager.IsReady;
            MnuViewConnectionLogLocal.Visible = !RegistrationManager.IsFreeEdition;
            bool showViewTodoGlobal = ConnectionManager.IsReady && ConnectionManager.DataSource != null && ConnectionManager.DataSource.Todo.IsSupported && !OfflineManager.IsOffline;
            MnuViewTodoGlobal.Enabled = showViewTodoGlobal;
            MnuViewTodoGlobal.Visible = RegistrationManager.IsFreeEdition ? false : showViewTodoGlobal;

            // Upgrading is disabled only for a licensed Enterprise edition. An Enterprise trial or
            // any other edition leaves the item enabled.
            MnuUpgradeVersion.Enabled = !RegistrationManager.IsEnterpriseEdition || RegistrationManager.IsTrial;

            // Requires a data source with a supported Security provider and no offline mode. Each
            // flag below starts from this value, so all of them are false offline.
            bool securityAvailable = ConnectionManager.DataSource != null && ConnectionManager.DataSource.Security != null && ConnectionManager.DataSource.Security.IsSupported && !OfflineManager.IsOffline;

            bool securityUser = securityAvailable && ConnectionManager.DataSource != null && ConnectionManager.DataSource.Security != null && ConnectionManager.DataSource.Security.IsUserSupported;
            // Security groups, unlike users and roles, also require the connection to be ready
            // before the menu item is visible.
            bool securityGroup = securityAvailable && ConnectionManager.DataSource != null && ConnectionManager.DataSource.Security != null && ConnectionManager.DataSource.Security.IsSecurityGroupSupported && ConnectionManager.IsReady;
            bool securityRole = securityAvailable && ConnectionManager.DataSource != null && ConnectionManager.DataSource.Security != null && ConnectionManager.DataSource.Security.IsRoleSupported;
            // Drives the View Deleted item and depends on version-history support in the data
            // source's log provider.
            bool showDeleteConnection = ConnectionManager.IsReady && ConnectionManager.DataSource != null && ConnectionManager.DataSource.Log.IsVersionHistorySupported && !OfflineManager.IsOffline;

            // The admin separator's visibility depends only on the data source being XML; its
            // Enabled is set later from securityAvailable.
            sepAdmin.Visible = ConnectionManager.DataSource is XmlConnectionDataSource;

            MnuPasswordAnalyzer.Enabled = ConnectionManager.IsReady && SecurityManager.IsAdministrator;
            MnuPasswordAnalyzer.Visible = !RegistrationManager.IsFreeEdition;

            // A single snapshot of the main form's state is shared by every refactoring action, so
            // all of them are judged against the same selection.
            ConnectionControlStates states = new ConnectionControlStates(UIManager.FrmMain);
            // Items that are not ToolStripAdvancedMenuItem, such as separators, are skipped. An
            // item with no RefactoringAction tag is disabled but keeps its visibility. A tagged
            // item asks its action for both states, and the connection readiness check is also
            // applied to Enabled.
            foreach (ToolStripItem item in MnuRefactoring.DropDownItems)
            {
                ToolStripAdvancedMenuItem amenu = item as ToolStripAdvancedMenuItem;

                if (amenu != null)
                {
                    RefactoringAction action = amenu.Tag as RefactoringAction;

                    if (action == null)
                    {
                        amenu.Enabled = false;
                    }
                    else
                    {
                        amenu.Enabled = ConnectionManager.IsReadyOrOffline && action.IsEnabled(states);
                        amenu.Visible = action.IsVisible(states);
                    }
                }
            }

            // The Admin menu requires Enterprise and a loaded data source. Its entries below are
            // mostly shown according to security capability and enabled only for administrators.
            MnuAdmin.Visible = ConnectionManager.DataSource != null && RegistrationManager.IsEnterpriseEdition;
            MnuAdmin.Enabled = ConnectionManager.IsReady;
            MnuUsers.Visible = securityUser;
            MnuUsers.Enabled = ConnectionManager.IsReady && securityAvailable && SecurityManager.IsAdministrator;
            MnuReports.Visible = true;
            MnuReports.Enabled = ConnectionManager.IsReady && SecurityManager.IsAdministrator;
            MnuShowServerLogs.Visible = ConnectionManager.DataSource != null && ConnectionManager.DataSource.Log.IsSupportedServerLog;
            MnuShowServerLogs.Enabled = ConnectionManager.IsReady && SecurityManager.IsAdministrator;


            MnuViewDeleted.Visible = showDeleteConnection && !RegistrationManager.IsFreeEdition;
            MnuViewDeleted.Enabled = ConnectionManager.IsReady && SecurityManager.IsAdministrator;
            MnuSecurityGroups.Visible = securityGroup;
            MnuSecurityGroups.Enabled = ConnectionManager.IsReady && SecurityManager.IsAdministrator;
            MnuRoles.Visible = securityRole;
            MnuRoles.Enabled = ConnectionManager.IsReady && securityAvailable && SecurityManager.IsAdministrator;

            sepAdmin.Enabled = securityAvailable;
            sepAdmin2.Enabled = securityAvailable;

            MnuSecurityProvider.Visible = securityAvailable  && !RegistrationManager.IsFreeEdition;
            MnuSecurityProvider.Enabled = ConnectionManager.IsReady && SecurityManager.IsAdministrator;
            MnuDatabaseSettings.Visible = securityAvailable && ConnectionManager.DataSource.IsDataSourceSettingsSupported;
            MnuDatabaseSettings.Enabled = ConnectionManager.IsReady && SecurityManager.IsAdministrator;
            // Visible reads the Enabled value left from the previous run, because the next line
            // recomputes Enabled. So an item that was enabled stays visible on this pass;
            // otherwise visibility follows securityUser.
            MnuChangeCurrentPassword.Visible = MnuChangeCurrentPassword.Enabled ? true : securityUser;
            // IsAdvancedDataSource is tested before Security.IsChangePasswordAllowed is read, and
            // offline mode blocks the change.
            MnuChangeCurrentPassword.Enabled = ConnectionManager.IsReady && ConnectionManager.DataSource != null && ConnectionManager.DataSource.IsAdvancedDataSource && ConnectionManager.DataSource.Security.IsChangePasswordAllowed && !OfflineManager.IsOffline;
            // The captions are reset from the resource strings on each refresh, which overwrites
            // any text set elsewhere.
            MnuUsers.Text = UIResources.mnuUsers;
            MnuSecurityGroups.Text = UIResources.mnuSecurityGroups;
            MnuViewDeleted.Text = UIResources.mnuViewDeleted;

            // Locking is offered only when LockManager reports it is possible.
            MnuLockApplication.Visible = LockManager.CanLockApplication;

            MnuMyDataSourceInfo.Visible = ConnectionManager.DataSource != null && ConnectionManager.DataSource.SupportDataSourceInfo;
            MnuMyDataSourceInfo.Enabled = ConnectionManager.IsReady;
            MnuMyAccountInfo.Visible = ConnectionManager.DataSource != null;
            MnuMyAccountInfo.Enabled = ConnectionManager.IsReady;

            // Login and logout are enabled in opposite ways on RDMOManager.IsLogged, so exactly
            // one of them is usable at a time.
            MnuRDMOLogin.Enabled = !RDMOManager.IsLogged;
            MnuRDMOLogout.Enabled = RDMOManager.IsLogged;
            MnuRDMOImportRegistration.Enabled = RDMOManager.IsLogged;
            MnuRDMOSerialVaultManager.Enabled = RDMOManager.IsLogged;
            MnuRDMOImportDataSources.Enabled = RDMOManager.IsLogged;

            // The custom installer entries are always shown. The manager needs a login, and the
            // packager needs Enterprise.
            MnuRDMOCustomInstallerViewSubscription.Visible = true;
            MnuRDMOCustomInstallerManager.Visible = true;
            MnuRDMOCustomInstallerPackager.Visible = true;
            MnuRDMOCustomInstallerViewSubscription.Enabled = true;
            MnuRDMOCustomInstallerManager.Enabled = RDMOManager.IsLogged;
            MnuRDMOCustomInstallerPackager.Enabled = RegistrationManager.IsEnterpriseEdition;

            MnuRDMOCreateAccount.Enabled = true;
            MnuRDMOEditAccount.Enabled = RDMOManager.IsLogged;
            MnuRDMOBackupLogin.Enabled = !RDMOManager.IsLogged;
            MnuRDMOBackupLogout.Enabled = RDMOManager.IsLogged;
            MnuRDMOBackupViewSubscription.Enabled = true;
            // Restore, execute and history each need a login plus a configured, non-expired
            // backup; the subscription view and account creation are always enabled.
            MnuRDMOBackupRestore.Enabled = RDMOManager.IsLogged && BackupManager.IsConfigured && !BackupManager.IsExpired;
            MnuRDMOBackupExecute.Enabled = RDMOManager.IsLogged && BackupManager.IsConfigured && !BackupManager.IsExpired;
            MnuRDMOBackupViewHistory.Enabled = RDMOManager.IsLogged && BackupManager.IsConfigured && !BackupManager.IsExpired;

			// The agent item is hidden in the Vault flavor and in the free edition.
			MnuRDMAgent.Visible = !ApplicationManager.IsVault && !RegistrationManager.IsFreeEdition;

            MnuResetLayout.Visible = UIManager.IsNewUI;
        }

        /// <summary>
        /// In the new UI, if the root navigation dock panel is set to auto-hide, this slides it out
        /// and returns true. Otherwise it leaves the layout unchanged and returns false.
        /// </summary>
        private static bool EnsureNavigationPaneVisible()
        {
            if (UIManager.IsNewUI && DecoratorManager.DockingControlDecorator.DockRootNavigation.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide)
            {
                DecoratorManager.DockingControlDecorator.DockRootNavigation.ShowSliding();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the group dashboard's source only when the main form exists, the embedded
        /// dashboard has focus and shows a group, and either group details are hidden or
        /// onlyGroupDetails is true. Otherwise it returns the main form. Example: with a focused
        /// dashboard showing group details, false yields the main form and true yields the
        /// dashboard source.
        /// </summary>
        private static IConnectionSource GetSource(bool onlyGroupDetails)
        {
            if (UIManager.MainFormCreated)
            {
                if (EmbeddedViewManager.FreEmbeddedDashboard != null && EmbeddedViewManager.FreEmbeddedDashboard.ContainsFocus && EmbeddedViewManager.FreEmbeddedDashboard.IsGroupVisible)
                {
                    if (!EmbeddedViewManager.FreEmbeddedDashboard.FreGroupDashBoard.ShowGroupDetails || onlyGroupDetails)
                    {
                        return EmbeddedViewManager.FreEmbeddedDashboard.FreGroupDashBoard.Source;
                    }
                }
            }
            return UIManager.FrmMain;
        }

        /// <summary>
        /// Handlers are static and read all state through global managers, so they do not depend on
        /// a MainMenuManager instance.
        /// </summary>
        private static void MnuCertificateGenerator_Click(object sender, EventArgs e)
        {
            ActionManager.CreateCertificate();
        }

        private static void MnuChocolateyConsole_Click(object sender, EventArgs e)
        {
            // ValidateEnterprise acts as a gate: when it returns false, the console is not opened.
            if (!RegistrationManager.ValidateEnterprise()) { return; }
            // The console opens embedded in the main window with the Chocolatey icon instead of as
            // a separate dialog.
            EmbeddedViewManager.OpenEmbeddedForm(null, new FrmChocolateyConsole(), Resources.RibbonChocolateySmall);
        }

        /// <summary>
        /// Shown modeless; the form is not disposed here, so its lifetime ends when the user closes
        /// it.
        /// </summary>
        private static void MnuPasswordGenerator_Click(object sender, EventArgs e)
        {
            FrmPasswordGenerator form = new FrmPasswordGenerator();
            form.Show();
        }

        private static void MnuPortGenerator_Click(object sender, EventArgs e)
        {
            FrmPortGenerator form = new FrmPortGenerator();
            form.Show();
        }

        /// <summary>
        /// The license check comes first, so a user without a valid license is not asked about
        /// elevation.
        /// </summary>
        private static void MnuRDMS_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise()) { return; }
            if (!UIManager.CheckElevatedPrivilege()) { return; }
            EmbeddedViewManager.FocusRDMSLocalConsole(true);
        }

        private static void MnuRemoteAppMMC_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise()) { return; }
            if (!UIManager.CheckElevatedPrivilege()) { return; }
            // Builds a command-line connection on the fly to host the RemoteApp snap-in as an
            // embedded session. It runs 64-bit, elevated and through shell execute, and the path
            // uses the %systemroot% variable rather than a fixed drive.
            Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.CommandLine, false);
            connection.Name = "RemoteApp";
            connection.CommandLine = "%systemroot%\\system32\\remoteprograms.msc";
            connection.OpenEmbedded = true;
            connection.Cmd.Run64BitsMode = true;
            connection.Cmd.RunAsAdministrator = true;
            connection.Cmd.UseShellExecute = true;
            ConnectionManager.OpenConnection(connection, OpenConnectionMode.Embedded);
        }

        private static void MnuRemoteApp_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise()) { return; }
            EmbeddedViewManager.OpenEmbeddedForm(null, new FrmRemoteAppManagerConsole(), null);
        }

        /// <summary>
        /// On Windows 7 and later the ",,5" argument opens System Properties at a specific page;
        /// earlier systems open the dialog on its default page.
        /// </summary>
        private static void MnuRemoteDesktopConfig_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise()) { return; }
            if (SystemUtils.IsWindows7OrBetter)
            {
                BusinessHelper.RunCommandLine("control sysdm.cpl,,5", true);
            }
            else
            {
                BusinessHelper.RunCommandLine("control sysdm.cpl", true);
            }
        }

        /// <summary>
        /// Opened modeless like the other generators, with no license gate.
        /// </summary>
        private static void MnuSshKeyGenerator_Click(object sender, EventArgs e)
        {
            FrmSSHKeyGenerator form = new FrmSSHKeyGenerator();
            form.Show();
        }

        /// <summary>
        /// Lists the session tool entries in the shared connection viewer after the Enterprise
        /// check passes.
        /// </summary>
        private static void MnuViewSessionScriptTools_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise()) { return; }
            ViewConnections(ConnectionContent.SessionTool, Resources.DashboardSessionToolLarge, UIResources.FrmViewSessionScriptTools_Title);
        }

        /// <summary>
        /// Returns silently when security management is unavailable. The dialog opens modally at
        /// the requested tab, and afterwards connections are refreshed with both flags set,
        /// whatever the user did in the dialog.
        /// </summary>
        private static void ShowSecurityManagement(int tabIndex)
        {
            if (!SecurityManager.HasSecurityManagement())
            {
                return;
            }

            using (FrmSecurityManagement form = new FrmSecurityManagement(tabIndex))
            {
                form.Initialize(SecurityManager.DefaultManager);
                form.ShowDialog(UIManager.OwnerForm);

                ActionManager.RefreshConnections(true, true);
            }
        }

        /// <summary>
        /// Shared helper for the list viewers: it loads the requested content type with its image
        /// and title, shows the list modally, then refreshes connections once the dialog closes.
        /// </summary>
        private static void ViewConnections(ConnectionContent connectionContent, Bitmap image, string title)
        {
            using (FrmViewConnections form = new FrmViewConnections())
            {
                form.LoadConnectionList(connectionContent, image, title);
                form.ShowDialog(UIManager.OwnerForm);
                ActionManager.RefreshConnections();
            }
        }

        private static void mnuAbout_Click(object sender, EventArgs e)
        {
            ActionManager.ShowAbout();
        }

        /// <summary>
        /// Modal and disposed by the using block once it closes.
        /// </summary>
        private static void mnuAddOnManager_Click(object sender, EventArgs e)
        {
            using (FrmAddOnManager form = new FrmAddOnManager())
            {
                form.ShowDialog(UIManager.OwnerForm);
            }
        }

        private static void mnuAdvancedSearch_Click(object sender, EventArgs e)
        {
            ActionManager.ShowAdvancedSearch();
        }

        /// <summary>
        /// Changing ViewMode is what SetControlStates reads to move the check mark between the view
        /// items.
        /// </summary>
        private static void mnuAllConnection_Click(object sender, EventArgs e)
        {
            UIManager.ViewMode = ViewMode.AllConnectionView;
        }

        private static void mnuApplicationTools_Click(object sender, EventArgs e)
        {
            UIManager.ViewMode = ViewMode.ApplicationToolView;
        }

		/// <summary>
		/// Acts directly on the main form's MDI children and has no new-UI special case, unlike
		/// Cascade.
		/// </summary>
		private static void mnuArrangeIcons_Click(object sender, EventArgs e)
        {
            UIManager.FrmMain.LayoutMdi(System.Windows.Forms.MdiLayout.ArrangeIcons);
        }

        /// <summary>
        /// In the new UI the header pane option is switched off and the layout refreshed before
        /// cascading; the option change is saved, so the header stays hidden afterwards.
        /// </summary>
        private static void mnuCascade_Click(object sender, EventArgs e)
        {
            if (UIManager.IsNewUI)
            {
                OptionManager.Options.ShowHeaderSectionPane = false;
                UIManager.LayoutChanged();
            }
            UIManager.FrmMain.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
        }

        private static void mnuChangeDataSource_Click(object sender, EventArgs e)
        {
            ActionManager.ChangeCurrentDatasource();
        }

        private static void mnuChangeHistory_Click(object sender, EventArgs e)
        {
            ActionManager.ShowChangeHistory();
        }

        /// <summary>
        /// HasSecurityManagement is tested first, so DataSource.Security is read only when security
        /// management is available.
        /// </summary>
        private static void mnuChangePassword_Click(object sender, EventArgs e)
        {
            if (!SecurityManager.HasSecurityManagement() || !ConnectionManager.DataSource.Security.IsChangePasswordAllowed) { return; }

            using (FrmChangePassword form = new FrmChangePassword())
            {
                form.ShowDialog(UIManager.OwnerForm);
            }
        }
    }
}
