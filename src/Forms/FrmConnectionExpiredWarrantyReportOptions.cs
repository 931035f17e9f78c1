/*
 * Offers the expired and expiring choices for the warranty report as two check boxes, both checked
 * at start and exposed as bool properties. Every CheckedChanged reruns SetControlStates, so OK
 * cannot be pressed with nothing chosen.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Options of the report of expired warranties: whether it lists the expired ones, the expiring ones, or
    /// both. OK needs at least one of the two.
    /// </summary>
    public class FrmConnectionExpiredWarrantyReportOptions : FrmPromptBase
    {
        private CheckBox chkShowExpired;
        private CheckBox chkShowExpiring;

        public bool showExpired
        {
            get { return this.chkShowExpired.Checked; }
            set { this.chkShowExpired.Checked = value; }
        }

        public bool ShowExpiring
        {
            get { return this.chkShowExpiring.Checked; }
            set { this.chkShowExpiring.Checked = value; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.chkShowExpired = AddCheckBox("chkShowExpired", "Show expired");
            this.chkShowExpiring = AddCheckBox("chkShowExpiring", "Show expiring");
            this.chkShowExpired.Checked = true;
            this.chkShowExpiring.Checked = true;
            this.chkShowExpired.CheckedChanged += (sender, e) => this.SetControlStates();
            this.chkShowExpiring.CheckedChanged += (sender, e) => this.SetControlStates();
            ClientSize = new System.Drawing.Size(ClientSize.Width, 108);
            Name = "FrmConnectionExpiredWarrantyReportOptions";
            Text = "Expired Warranties Report";
        }

        private void SetControlStates()
        {
            // The handlers are attached only after both boxes are set to true, so this first runs
            // on the first change, not during setup.
            OkButton.Enabled = this.chkShowExpired.Checked || this.chkShowExpiring.Checked;
        }
    }
}
