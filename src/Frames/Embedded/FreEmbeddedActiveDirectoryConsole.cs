/*
 * Lists an Active Directory domain's users, computers, groups and printers in four grids, one per
 * tab, loaded with the entry's console settings. Connect resolves the LDAP host and stores it in
 * ldapHost, which RefreshObjects and every user action read. Each toolbar action runs on the
 * selected user and then reloads all four lists.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Console of an Active Directory domain: its users, computers, groups and printers, each
    /// on a tab, as the entry's filters and search scope select them. The selected user can be
    /// enabled, disabled, unlocked or made to change password at the next logon.
    /// </summary>
    public class FreEmbeddedActiveDirectoryConsole : FreEmbeddedView
    {
        #region Fields

        /// <summary>
        /// The entry holds the filters, search scope and credentials read on each refresh.
        /// </summary>
        private readonly Connection connection;
        private DataGridView dgComputers;
        private DataGridView dgGroups;
        private DataGridView dgPrinters;
        private DataGridView dgUsers;
        /// <summary>
        /// Remains null until Connect succeeds. While it is null or empty, RefreshObjects does
        /// nothing.
        /// </summary>
        private string ldapHost;
        private TabControl tcObjects;
        private ToolStrip tsCommands;

        #endregion

        #region Constructors

        public FreEmbeddedActiveDirectoryConsole(Connection connection)
        {
            this.connection = connection;
        }

        #endregion

        #region Properties

        private ActiveDirectoryUser SelectedUser
        {
            // Null when no row is current or the row is not bound to a user, as when the list is
            // empty.
            get { return this.dgUsers.CurrentRow == null ? null : this.dgUsers.CurrentRow.DataBoundItem as ActiveDirectoryUser; }
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            this.ldapHost = ActiveDirectoryManager.GetADConsoleLDAPHost(this.connection);
            // An empty host makes Connect report failure without loading any grid.
            if (string.IsNullOrEmpty(this.ldapHost))
            {
                return false;
            }

            this.RefreshObjects();
            return true;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tcObjects = new TabControl { Dock = DockStyle.Fill, Name = "tcObjects" };
            this.dgUsers = this.AddTab("Users", "dgUsers");
            this.dgComputers = this.AddTab("Computers", "dgComputers");
            this.dgGroups = this.AddTab("Groups", "dgGroups");
            this.dgPrinters = this.AddTab("Printers", "dgPrinters");
            this.tsCommands = new ToolStrip { Name = "tsCommands" };
            this.AddButton("butRefresh", "Refresh", this.RefreshObjects);
            this.tsCommands.Items.Add(new ToolStripSeparator());
            this.AddButton("butEnable", "Enable", () => this.RunOnUser(ActiveDirectoryManager.EnableUser));
            this.AddButton("butDisable", "Disable", () => this.RunOnUser(ActiveDirectoryManager.DisableUser));
            this.AddButton("butUnlock", "Unlock", () => this.RunOnUser(ActiveDirectoryManager.UnlockUser));
            this.AddButton("butMustChangePassword", "Must change password", () => this.RunOnUser((name, host, credential) => ActiveDirectoryManager.ChangePasswordAtNextLogonStatus(name, true, host, credential)));
            this.Controls.Add(this.tcObjects);
            this.Controls.Add(this.tsCommands);
            this.Name = "FreEmbeddedActiveDirectoryConsole";
        }

        /// <summary>
        /// The lambda captures action, so each button runs its own command when clicked.
        /// </summary>
        private void AddButton(string name, string text, MethodInvoker action)
        {
            var button = new ToolStripButton { Name = name, Text = text };
            button.Click += (sender, e) => action();
            this.tsCommands.Items.Add(button);
        }

        /// <summary>
        /// Each grid is read-only and single-select, so SelectedUser sees at most one row.
        /// </summary>
        private DataGridView AddTab(string text, string name)
        {
            var grid = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, Dock = DockStyle.Fill, MultiSelect = false, Name = name, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            var page = new TabPage(text) { Name = "tab" + text };
            page.Controls.Add(grid);
            this.tcObjects.TabPages.Add(page);
            return grid;
        }

        private void RefreshObjects()
        {
            if (string.IsNullOrEmpty(this.ldapHost))
            {
                return;
            }

            // The filters and credentials are read again on every call, so edits to the entry's
            // settings apply at the next refresh.
            ActiveDirectoryConsoleConnection settings = this.connection.ActiveDirectoryConsole;
            var scope = ActiveDirectoryManager.ActiveDirectorySearchScopeToSearchScope(settings.SearchScope);
            string userName = settings.UserName;
            // The password is passed only with a user name. With no user name, both are null or
            // empty, and groups are queried without credentials at all.
            var password = string.IsNullOrEmpty(userName) ? null : Daldevel.Utils.StringUtils.ToSecureString(settings.Password);
            // All four lists load one after another on the calling thread, with the wait cursor
            // shown until the last one finishes.
            using (new WaitCursor())
            {
                this.dgUsers.DataSource = ActiveDirectoryManager.GetDomainUsers(this.ldapHost, new ActiveDirectoryFilter(settings.OrganisationalUnit, settings.OtherFilterUser), scope, userName, password);
                this.dgComputers.DataSource = ActiveDirectoryManager.GetDomainComputers(this.ldapHost, new ActiveDirectoryFilter(settings.ComputerType, settings.OrganisationalUnit, settings.OtherFilterComputer), scope, settings.ResolveIPAddress, userName, password);
                this.dgGroups.DataSource = ActiveDirectoryManager.GetDomainGroups(this.ldapHost, new ActiveDirectoryFilter(settings.OrganisationalUnit, settings.OtherFilterGroup), scope);
                this.dgPrinters.DataSource = ActiveDirectoryManager.GetDomainPrinters(this.ldapHost, new ActiveDirectoryFilter(settings.OrganisationalUnit, settings.OtherFilterPrinter), scope, userName, password);
            }
        }

        /// <summary>
        /// Runs action with the selected user's account name, the LDAP host and the console
        /// credential. It does nothing when no user is selected or no credential is returned.
        /// </summary>
        private void RunOnUser(System.Func<string, string, ActiveDirectoryManager.ActiveDirectoryCredential, bool> action)
        {
            ActiveDirectoryUser user = this.SelectedUser;
            if (user == null)
            {
                return;
            }

            ActiveDirectoryManager.ActiveDirectoryCredential credential = ActiveDirectoryManager.GetConsoleCredential(this.connection);
            if (credential == null)
            {
                return;
            }

            // A false return only shows an error naming the account; the lists are refreshed
            // either way.
            if (!action(user.AccountName, this.ldapHost, credential))
            {
                UIManager.ShowErrorMessage(string.Format("The action failed for {0}.", user.AccountName), false);
            }

            this.RefreshObjects();
        }

        #endregion
    }
}
