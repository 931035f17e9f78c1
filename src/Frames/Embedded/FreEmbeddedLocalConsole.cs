/*
 * Manages server instances through RDMSManager, using a list view and a tool strip.
 * RefreshInstances rebuilds the list on Connect, after the deploy wizard closes with OK, after a
 * confirmed delete and after an upgrade. Each row keeps its instance in Tag, which
 * SelectedInstance reads. Users, roles, security groups and logs open on the selected instance
 * without refreshing the list.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms.RDMO;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Local console of the server instances installed on this computer's web server: lists
    /// them and deploys, upgrades or deletes one, manages its users, roles and security groups
    /// and shows its log.
    /// </summary>
    public class FreEmbeddedLocalConsole : FreEmbeddedView
    {
        #region Fields

        private ListView lvInstances;
        private ToolStrip tsCommands;

        #endregion

        #region Constructors

        public FreEmbeddedLocalConsole()
        {
            this.Text = "Server console";
        }

        #endregion

        #region Properties

        private RDMSServerInstance SelectedInstance
        {
            // Null when nothing is selected or the Tag is not an instance; each command that needs
            // a selection then does nothing.
            get { return this.lvInstances.SelectedItems.Count == 0 ? null : this.lvInstances.SelectedItems[0].Tag as RDMSServerInstance; }
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            this.RefreshInstances();
            return true;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lvInstances = new ListView { Dock = DockStyle.Fill, FullRowSelect = true, HideSelection = false, MultiSelect = false, Name = "lvInstances", View = View.Details };
            this.lvInstances.Columns.Add("Name", 180);
            this.lvInstances.Columns.Add("Web site", 150);
            this.lvInstances.Columns.Add("Application", 150);
            this.lvInstances.Columns.Add("Database", 220);
            this.tsCommands = new ToolStrip { Name = "tsCommands" };
            this.AddButton("butRefresh", "Refresh", this.RefreshInstances);
            this.AddButton("butNew", "New instance", this.DeployInstance);
            this.AddButton("butUpgrade", "Upgrade", () => this.WithSelection(instance => RDMSManager.Upgrade(instance), true));
            this.AddButton("butDelete", "Delete", this.DeleteInstance);
            this.tsCommands.Items.Add(new ToolStripSeparator());
            this.AddButton("butUsers", "Users", () => this.WithSelection(RDMSManager.ManageUsers, false));
            this.AddButton("butRoles", "Roles", () => this.WithSelection(RDMSManager.ManageRoles, false));
            this.AddButton("butSecurityGroups", "Security groups", () => this.WithSelection(RDMSManager.ManageSecurityGroups, false));
            this.AddButton("butLogs", "Logs", () => this.WithSelection(RDMSManager.ViewLogMessages, false));
            this.Controls.Add(this.lvInstances);
            this.Controls.Add(this.tsCommands);
            this.Name = "FreEmbeddedLocalConsole";
        }

        private void AddButton(string name, string text, MethodInvoker action)
        {
            var button = new ToolStripButton { Name = name, Text = text };
            button.Click += (sender, e) => action();
            this.tsCommands.Items.Add(button);
        }

        private void DeleteInstance()
        {
            RDMSServerInstance instance = this.SelectedInstance;
            // Deleting needs both a selection and a confirmed prompt; the list is refreshed only
            // after a delete.
            if (instance != null && UIManager.ShowConfirmationMessage(string.Format("Delete the instance {0}?", instance.Name)))
            {
                RDMSManager.DeleteServer(instance);
                this.RefreshInstances();
            }
        }

        private void DeployInstance()
        {
            using (FrmRDMSDeployWizard frm = new FrmRDMSDeployWizard())
            {
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    this.RefreshInstances();
                }
            }
        }

        private void RefreshInstances()
        {
            // BeginUpdate pauses redrawing while rows are replaced. EndUpdate sits in finally, so
            // it also runs after the early return or an exception.
            this.lvInstances.BeginUpdate();
            try
            {
                this.lvInstances.Items.Clear();
                RDMSServerInstance[] instances = RDMSManager.GetInstanceList();
                // A null instance list leaves the view empty.
                if (instances == null)
                {
                    return;
                }

                foreach (RDMSServerInstance instance in instances)
                {
                    // The database column joins the server and the database name: server SQL01
                    // with database Vault shows as "SQL01 / Vault".
                    var item = new ListViewItem(new[] { instance.Name, instance.WebSiteName, instance.WebApplicationName, string.Format("{0} / {1}", instance.DatabaseServer, instance.DatabaseName) });
                    item.Tag = instance;
                    this.lvInstances.Items.Add(item);
                }
            }
            finally
            {
                this.lvInstances.EndUpdate();
            }
        }

        /// <summary>
        /// Runs the action only when something is selected; among the callers, only Upgrade passes
        /// true to refresh the list afterwards.
        /// </summary>
        private void WithSelection(System.Action<RDMSServerInstance> action, bool refresh)
        {
            RDMSServerInstance instance = this.SelectedInstance;
            if (instance == null)
            {
                return;
            }

            action(instance);
            if (refresh)
            {
                this.RefreshInstances();
            }
        }

        #endregion
    }
}
