/*
 * Lists EC2 instances in a grid and runs actions on the selected row through AwsManager. Every AWS
 * call gets its keys from the entry's Aws settings and its endpoint from the region box, by way of
 * CreateCallInfo. Connect, the Refresh button and any region change reload the grid. Start, Stop,
 * Reboot and Terminate call the manager, show any error it reports and then reload. Add entry and
 * Quick connect only hand the selected instance over.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Amazon;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Aws;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Lists the EC2 instances of an AWS account in the chosen region; the selected instance can
    /// be started, stopped, rebooted or terminated, added as an entry or opened directly.
    /// </summary>
    public class FreEmbeddedAws : FreEmbeddedView
    {
        #region Fields

        private ToolStripComboBox cboRegion;
        private DataGridView dgInstances;
        private ToolStrip tsCommands;

        #endregion

        #region Constructors

        public FreEmbeddedAws(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Properties

        private AwsInstance SelectedInstance
        {
            // Null when the grid has no current row or its bound item is not an AwsInstance; each
            // command checks for null and then does nothing.
            get { return this.dgInstances.CurrentRow == null ? null : this.dgInstances.CurrentRow.DataBoundItem as AwsInstance; }
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            this.RefreshInstances();
            return true;
        }

        /// <summary>
        /// The region handler is attached only after the default region is selected, so building
        /// the view makes no AWS call. Columns bind by property name because they are not
        /// generated.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.dgInstances = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false, Dock = DockStyle.Fill, MultiSelect = false, Name = "dgInstances", ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            this.AddColumn("Name", "Name");
            this.AddColumn("InstanceId", "Instance");
            this.AddColumn("InstanceType", "Type");
            this.AddColumn("StateName", "State");
            this.AddColumn("Platform", "Platform");
            this.AddColumn("PublicDnsName", "Public DNS");
            this.AddColumn("IpAddress", "IP address");
            this.cboRegion = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "cboRegion" };
            this.cboRegion.Items.AddRange(RegionEndpoint.EnumerableAllRegions.Select(region => (object)region.SystemName).ToArray());
            this.cboRegion.SelectedItem = RegionEndpoint.USEast1.SystemName;
            this.cboRegion.SelectedIndexChanged += (sender, e) => this.RefreshInstances();
            this.tsCommands = new ToolStrip { Name = "tsCommands" };
            this.tsCommands.Items.Add(this.cboRegion);
            this.AddButton("butRefresh", "Refresh", this.RefreshInstances);
            this.tsCommands.Items.Add(new ToolStripSeparator());
            this.AddButton("butStart", "Start", () => this.Run(AwsManager.StartInstance));
            this.AddButton("butStop", "Stop", () => this.Run(AwsManager.StopInstance));
            this.AddButton("butReboot", "Reboot", () => this.Run(AwsManager.RebootInstance));
            this.AddButton("butTerminate", "Terminate", this.Terminate);
            this.tsCommands.Items.Add(new ToolStripSeparator());
            this.AddButton("butAddEntry", "Add entry", () => this.WithSelection(AwsManager.CreateConnection));
            this.AddButton("butQuickConnect", "Quick connect", () => this.WithSelection(AwsManager.QuickConnect));
            this.Controls.Add(this.dgInstances);
            this.Controls.Add(this.tsCommands);
            this.Name = "FreEmbeddedAws";
        }

        private void AddButton(string name, string text, MethodInvoker action)
        {
            var button = new ToolStripButton { Name = name, Text = text };
            button.Click += (sender, e) => action();
            this.tsCommands.Items.Add(button);
        }

        private void AddColumn(string property, string header)
        {
            this.dgInstances.Columns.Add(new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, DataPropertyName = property, HeaderText = header, Name = "col" + property });
        }

        /// <summary>
        /// New call settings are built for each request, so a region change applies to the next
        /// call. The box holds system names, such as the default us-east-1, which are turned back
        /// into an endpoint here.
        /// </summary>
        private AwsManager.AwsApiCallInfo CreateCallInfo()
        {
            AwsConnection aws = this.Connection.Aws;
            return new AwsManager.AwsApiCallInfo
            {
                AccessKeyId = aws.AccessKeyId,
                SecretAccessKey = aws.SecretAccessKey,
                Endpoint = RegionEndpoint.GetBySystemName((string)this.cboRegion.SelectedItem)
            };
        }

        /// <summary>
        /// Returns without touching the grid when there is no entry. The result is bound even when
        /// the call reported an error, and the error is shown after binding.
        /// </summary>
        private void RefreshInstances()
        {
            if (this.Connection == null)
            {
                return;
            }

            AwsManager.AwsErrorInfo errorInfo;
            List<AwsInstance> instances;
            using (new WaitCursor())
            {
                instances = AwsManager.GetRunningInstancesWrapped(this.CreateCallInfo(), out errorInfo);
            }

            this.dgInstances.DataSource = instances;
            ShowError(errorInfo);
        }

        /// <summary>
        /// Refreshes after every action, so the State column shows what the call left behind, even
        /// after an error.
        /// </summary>
        private void Run(RunInstanceAction action)
        {
            AwsInstance instance = this.SelectedInstance;
            if (instance == null)
            {
                return;
            }

            AwsManager.AwsErrorInfo errorInfo;
            action(this.CreateCallInfo(), instance.InstanceId, out errorInfo);
            ShowError(errorInfo);
            this.RefreshInstances();
        }

        private static void ShowError(AwsManager.AwsErrorInfo errorInfo)
        {
            if (errorInfo != null)
            {
                UIManager.ShowErrorMessage(errorInfo.Message, false);
            }
        }

        private void Terminate()
        {
            AwsInstance instance = this.SelectedInstance;
            // Asks first; only Yes runs the terminate action, which then refreshes like the other
            // commands.
            if (instance != null && MessageBox.Show(this, string.Format("Terminate the instance {0}?", instance.NameOrDnsName), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                this.Run(AwsManager.TerminateInstance);
            }
        }

        private void WithSelection(System.Action<AwsInstance> action)
        {
            AwsInstance instance = this.SelectedInstance;
            if (instance != null)
            {
                action(instance);
            }
        }

        #endregion

        /// <summary>
        /// Signature shared by the start, stop, reboot and terminate calls of AwsManager, so Run
        /// can take any of them.
        /// </summary>
        private delegate bool RunInstanceAction(AwsManager.AwsApiCallInfo awsApiCallInfo, string instanceId, out AwsManager.AwsErrorInfo awsErrorInfo);
    }
}
