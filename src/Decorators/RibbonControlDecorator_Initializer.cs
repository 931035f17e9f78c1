/*
 * Builds and refreshes the Administration tab: settings, management and other groups, each a
 * column of large buttons bound to MainMenuManager items. The tab appears only when a data source
 * is loaded in the enterprise edition, and SetControlStatesAdminTabPage first derives each group's
 * visibility from the data source and then from whether any of its buttons' menu items are
 * visible.
 */
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business;


namespace Daldevel.RemoteDesktopManager.Decorators
{
    public partial class RibbonControlDecorator
    {
        #region Initializer
        /// <summary>
        /// User, security group and role management, all drawn large when space allows.
        /// </summary>
        private void InitializeAdminManagementPageGroup()
        {
            pnlAdminManagement = AddRibbonPageGroup("pnlAdminManagement");
            this.ButUsers = this.AddBarButtonItem(pnlAdminManagement, UIManager.MainMenuManager.MnuUsers, RibbonItemStyles.All);
            this.ButSecurityGroups = this.AddBarButtonItem(pnlAdminManagement, UIManager.MainMenuManager.MnuSecurityGroups, RibbonItemStyles.All);
            this.ButRoles = this.AddBarButtonItem(pnlAdminManagement, UIManager.MainMenuManager.MnuRoles, RibbonItemStyles.All);
        }

        /// <summary>
        /// Trash, reports, password change and global log deletion commands.
        /// </summary>
        private void InitializeAdminOtherPageGroup()
        {
            pnlAdminOther = AddRibbonPageGroup("pnlAdminOther");
            this.ButTrash = this.AddBarButtonItem(pnlAdminOther, UIManager.MainMenuManager.MnuViewDeleted, RibbonItemStyles.All);
            this.ButReports = this.AddBarButtonItem(pnlAdminOther, UIManager.MainMenuManager.MnuReports, RibbonItemStyles.All);
            this.ButChangeCurrentPassword = this.AddBarButtonItem(pnlAdminOther, UIManager.MainMenuManager.MnuChangeCurrentPassword, RibbonItemStyles.All);
            this.ButDeleteDataSourceLogs = this.AddBarButtonItem(pnlAdminOther, UIManager.MainMenuManager.MnuDeleteConnectionLogGlobal, RibbonItemStyles.All);
        }

        private void InitializeAdminSettingsPageGroup()
        {
            pnlAdminSettings = AddRibbonPageGroup("pnlAdminSettings");
            this.ButDatabaseSettings = this.AddBarButtonItem(pnlAdminSettings, UIManager.MainMenuManager.MnuDatabaseSettings, RibbonItemStyles.All);
            this.ButSecurityProvider = this.AddBarButtonItem(pnlAdminSettings, UIManager.MainMenuManager.MnuSecurityProvider, RibbonItemStyles.All);
            this.ButShowServerLog = this.AddBarButtonItem(pnlAdminSettings, UIManager.MainMenuManager.MnuShowServerLogs, RibbonItemStyles.All);
        }

        /// <summary>
        /// Groups are shown in the order settings, management, other, matching creation order;
        /// mnuAdmin is the page name passed to GetTranslation.
        /// </summary>
        private void InitializeAdminTabPage()
        {
            InitializeAdminSettingsPageGroup();
            InitializeAdminManagementPageGroup();
            InitializeAdminOtherPageGroup();
            tpAdmin = AddRibbonPage("mnuAdmin", pnlAdminSettings, pnlAdminManagement, pnlAdminOther);
        }

        #endregion

        #region Setter

        /// <summary>
        /// Called from SetControlStates after the generic menu sync. visible needs a data source
        /// whose Security is present and supported; the tab itself needs a data source and the
        /// enterprise edition.
        /// </summary>
        public void SetControlStatesAdminTabPage()
        {
            var visible = ConnectionManager.DataSource != null && ConnectionManager.DataSource.Security != null && ConnectionManager.DataSource.Security.IsSupported;

            this.tpAdmin.Visible = ConnectionManager.DataSource != null && RegistrationManager.IsEnterpriseEdition;

            pnlAdminSettings.Visible = visible;
            pnlAdminManagement.Visible = visible;
            pnlAdminOther.Visible = ConnectionManager.DataSource != null;

            // SetPanelVisibility then recomputes each group's Visible from its buttons alone,
            // replacing the three values just assigned: a group shows if any button's menu item is
            // visible, so pnlAdminOther shows when only the reports menu is visible.
            SetPanelVisibility(pnlAdminSettings);
            SetPanelVisibility(pnlAdminManagement);
            SetPanelVisibility(pnlAdminOther);            
        }

        #endregion

        #region Properties
        /// <summary>
        /// Public handles on the admin buttons, assigned in the initializers above.
        /// </summary>
        public BarButtonItem ButChangeCurrentPassword { get; private set; }
        public BarButtonItem ButDatabaseSettings { get; private set; }
        public BarButtonItem ButDeleteDataSourceLogs { get; private set; }
        public BarButtonItem ButReports { get; private set; }
        public BarButtonItem ButRoles { get; private set; }
        public BarButtonItem ButSecurityGroupReport { get; private set; }
        public BarButtonItem ButSecurityGroups { get; private set; }
        public BarButtonItem ButSecurityProvider { get; private set; }
        public BarButtonItem ButShowServerLog { get; private set; }
        public BarButtonItem ButTrash { get; private set; }
        public BarButtonItem ButUsers { get; private set; }
        #endregion
    }
}
