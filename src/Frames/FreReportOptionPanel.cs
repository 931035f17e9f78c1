/*
 * Settings page that shows and edits which expired and expiring item kinds, plus the status
 * message, go into the expiration report. Each check box maps one-to-one to a boolean on Option:
 * LoadOptionInControls copies the values into the boxes and SaveOptionFromControls copies them
 * back. DoInitializeComponent must run before either of these, because it creates the panel and
 * every box they read and write.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Reports options page: what the expiration report includes.
    /// </summary>
    public class FreReportOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        /// <summary>
        /// Top-down, non-wrapping, scrolling container; boxes appear in the order AddCheckBox is
        /// called.
        /// </summary>
        private FlowLayoutPanel pnlOptions;
        private CheckBox chkIncludeExpiredEntryInReport;
        private CheckBox chkIncludeExpiringEntryInReport;
        private CheckBox chkIncludeExpiredPassportInReport;
        private CheckBox chkIncludeExpiringPassportInReport;
        private CheckBox chkIncludeExpiredSoftwareRenewalInReport;
        private CheckBox chkIncludeExpiringSoftwareRenewalInReport;
        private CheckBox chkIncludeExpiredWarrantyInReport;
        private CheckBox chkIncludeExpiringWarrantyInReport;
        private CheckBox chkIncludeStatusMessageInReport;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Pure copy with no validation, so loading then saving without user changes leaves every
        /// flag as it was.
        /// </summary>
        public override void LoadOptionInControls(Option option)
        {
            this.chkIncludeExpiredEntryInReport.Checked = option.IncludeExpiredEntryInReport;
            this.chkIncludeExpiringEntryInReport.Checked = option.IncludeExpiringEntryInReport;
            this.chkIncludeExpiredPassportInReport.Checked = option.IncludeExpiredPassportInReport;
            this.chkIncludeExpiringPassportInReport.Checked = option.IncludeExpiringPassportInReport;
            this.chkIncludeExpiredSoftwareRenewalInReport.Checked = option.IncludeExpiredSoftwareRenewalInReport;
            this.chkIncludeExpiringSoftwareRenewalInReport.Checked = option.IncludeExpiringSoftwareRenewalInReport;
            this.chkIncludeExpiredWarrantyInReport.Checked = option.IncludeExpiredWarrantyInReport;
            this.chkIncludeExpiringWarrantyInReport.Checked = option.IncludeExpiringWarrantyInReport;
            this.chkIncludeStatusMessageInReport.Checked = option.IncludeStatusMessageInReport;
        }

        /// <summary>
        /// Writes all nine flags unconditionally; a box the user never touched still overwrites the
        /// option with its current state.
        /// </summary>
        public override void SaveOptionFromControls(Option option)
        {
            option.IncludeExpiredEntryInReport = this.chkIncludeExpiredEntryInReport.Checked;
            option.IncludeExpiringEntryInReport = this.chkIncludeExpiringEntryInReport.Checked;
            option.IncludeExpiredPassportInReport = this.chkIncludeExpiredPassportInReport.Checked;
            option.IncludeExpiringPassportInReport = this.chkIncludeExpiringPassportInReport.Checked;
            option.IncludeExpiredSoftwareRenewalInReport = this.chkIncludeExpiredSoftwareRenewalInReport.Checked;
            option.IncludeExpiringSoftwareRenewalInReport = this.chkIncludeExpiringSoftwareRenewalInReport.Checked;
            option.IncludeExpiredWarrantyInReport = this.chkIncludeExpiredWarrantyInReport.Checked;
            option.IncludeExpiringWarrantyInReport = this.chkIncludeExpiringWarrantyInReport.Checked;
            option.IncludeStatusMessageInReport = this.chkIncludeStatusMessageInReport.Checked;
        }

        /// <summary>
        /// pnlOptions has to exist before the first AddCheckBox call, since that helper adds into
        /// it; the call order below is the on-screen order.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.chkIncludeExpiredEntryInReport = this.AddCheckBox("Include the expired entries", "chkIncludeExpiredEntryInReport");
            this.chkIncludeExpiringEntryInReport = this.AddCheckBox("Include the expiring entries", "chkIncludeExpiringEntryInReport");
            this.chkIncludeExpiredPassportInReport = this.AddCheckBox("Include the expired passports", "chkIncludeExpiredPassportInReport");
            this.chkIncludeExpiringPassportInReport = this.AddCheckBox("Include the expiring passports", "chkIncludeExpiringPassportInReport");
            this.chkIncludeExpiredSoftwareRenewalInReport = this.AddCheckBox("Include the expired software renewals", "chkIncludeExpiredSoftwareRenewalInReport");
            this.chkIncludeExpiringSoftwareRenewalInReport = this.AddCheckBox("Include the expiring software renewals", "chkIncludeExpiringSoftwareRenewalInReport");
            this.chkIncludeExpiredWarrantyInReport = this.AddCheckBox("Include the expired warranties", "chkIncludeExpiredWarrantyInReport");
            this.chkIncludeExpiringWarrantyInReport = this.AddCheckBox("Include the expiring warranties", "chkIncludeExpiringWarrantyInReport");
            this.chkIncludeStatusMessageInReport = this.AddCheckBox("Include the status message", "chkIncludeStatusMessageInReport");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreReportOptionPanel";
        }

        /// <summary>
        /// Adds the box to pnlOptions as a side effect and returns it so the caller can keep it in
        /// its field.
        /// </summary>
        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        #endregion Methods
    }
}
