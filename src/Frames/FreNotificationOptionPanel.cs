/*
 * Notification options page with four day counts, each limited to 0 through 365 by its
 * NumericUpDown, and one check box for the typing macro balloon. DoInitializeComponent builds each
 * caption label and control into a scrolling top-down panel and must run before load or save.
 * LoadOptionInControls clamps the stored counts into the control ranges. SaveOptionFromControls
 * writes every control back to Option.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Notification options page: how many days ahead expiring items are announced.
    /// </summary>
    public class FreNotificationOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private NumericUpDown nudNotificationExpiringDays;
        private NumericUpDown nudNotificationExpiringPassportDays;
        private NumericUpDown nudNotificationExpiringSoftwareRenewalDays;
        private NumericUpDown nudNotificationExpiringWarrantyDays;
        private CheckBox chkDisableExecuteTypingMacroBalloon;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            // Clamping comes first because NumericUpDown.Value throws ArgumentOutOfRangeException
            // outside Minimum through Maximum. A stored 400 shows as 365 and a stored -5 as 0, and
            // a later save persists the clamped value.
            this.nudNotificationExpiringDays.Value = Math.Max(this.nudNotificationExpiringDays.Minimum, Math.Min(this.nudNotificationExpiringDays.Maximum, option.NotificationExpiringDays));
            this.nudNotificationExpiringPassportDays.Value = Math.Max(this.nudNotificationExpiringPassportDays.Minimum, Math.Min(this.nudNotificationExpiringPassportDays.Maximum, option.NotificationExpiringPassportDays));
            this.nudNotificationExpiringSoftwareRenewalDays.Value = Math.Max(this.nudNotificationExpiringSoftwareRenewalDays.Minimum, Math.Min(this.nudNotificationExpiringSoftwareRenewalDays.Maximum, option.NotificationExpiringSoftwareRenewalDays));
            this.nudNotificationExpiringWarrantyDays.Value = Math.Max(this.nudNotificationExpiringWarrantyDays.Minimum, Math.Min(this.nudNotificationExpiringWarrantyDays.Maximum, option.NotificationExpiringWarrantyDays));
            this.chkDisableExecuteTypingMacroBalloon.Checked = option.DisableExecuteTypingMacroBalloon;
        }

        public override void SaveOptionFromControls(Option option)
        {
            // Values lie within 0 through 365, so the int casts cannot overflow. The explicit
            // conversion drops any fraction.
            option.NotificationExpiringDays = (int)this.nudNotificationExpiringDays.Value;
            option.NotificationExpiringPassportDays = (int)this.nudNotificationExpiringPassportDays.Value;
            option.NotificationExpiringSoftwareRenewalDays = (int)this.nudNotificationExpiringSoftwareRenewalDays.Value;
            option.NotificationExpiringWarrantyDays = (int)this.nudNotificationExpiringWarrantyDays.Value;
            option.DisableExecuteTypingMacroBalloon = this.chkDisableExecuteTypingMacroBalloon.Checked;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.nudNotificationExpiringDays = this.AddNumeric("Days before an entry expires", "nudNotificationExpiringDays", 0, 365);
            this.nudNotificationExpiringPassportDays = this.AddNumeric("Days before a passport expires", "nudNotificationExpiringPassportDays", 0, 365);
            this.nudNotificationExpiringSoftwareRenewalDays = this.AddNumeric("Days before a software renewal expires", "nudNotificationExpiringSoftwareRenewalDays", 0, 365);
            this.nudNotificationExpiringWarrantyDays = this.AddNumeric("Days before a warranty expires", "nudNotificationExpiringWarrantyDays", 0, 365);
            this.chkDisableExecuteTypingMacroBalloon = this.AddCheckBox("Disable the typing macro balloon", "chkDisableExecuteTypingMacroBalloon");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreNotificationOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        private void AddLabel(string text, string name)
        {
            // The label name is lbl plus the control name without its three-character prefix. For
            // example, nudNotificationExpiringDays gives lblNotificationExpiringDays.
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        private NumericUpDown AddNumeric(string text, string name, int minimum, int maximum)
        {
            // The label is added before the numeric box, so the caption sits above it in the
            // top-down flow.
            this.AddLabel(text, name);
            var numeric = new NumericUpDown { Minimum = minimum, Maximum = maximum, Name = name, Width = 100 };
            this.pnlOptions.Controls.Add(numeric);
            return numeric;
        }

        #endregion Methods
    }
}
