/*
 * Shows the production and staging deployments in two read-only fields, with the OK button
 * relabelled Swap. Setting From or To stores the deployment and writes its description into the
 * matching field. The fields exist by then because DoInitializeComponent runs from the FrmBase
 * constructor.
 */
using Daldevel.AzureManagement;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Confirms the swap of the virtual IP between the production and the staging deployments
    /// of a hosted service.
    /// </summary>
    public class FrmAzureSwapVip : FrmPromptBase
    {
        private Deployment from;
        private Deployment to;
        private TextBox txtFrom;
        private TextBox txtTo;

        public Deployment From
        {
            get { return this.from; }
            set
            {
                this.from = value;
                // Assigning null empties the field, because Describe returns an empty string for
                // it.
                this.txtFrom.Text = Describe(value);
            }
        }

        public Deployment To
        {
            get { return this.to; }
            set
            {
                this.to = value;
                this.txtTo.Text = Describe(value);
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtFrom = AddTextField("txtFrom", "Production");
            this.txtTo = AddTextField("txtTo", "Staging");
            this.txtFrom.ReadOnly = true;
            this.txtTo.ReadOnly = true;
            OkButton.Text = "Swap";
            Name = "FrmAzureSwapVip";
            Text = "Swap VIP";
        }

        private static string Describe(Deployment deployment)
        {
            if (deployment == null)
            {
                return string.Empty;
            }

            // For example, label "Web" and name "prod1" give "Web (prod1)", and an empty label
            // gives just "prod1".
            return string.IsNullOrEmpty(deployment.Label) ? deployment.Name : string.Format("{0} ({1})", deployment.Label, deployment.Name);
        }
    }
}
