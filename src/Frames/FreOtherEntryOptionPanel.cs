/*
 * Options page for other entry types, with three enum combo boxes, four millisecond delays limited
 * to 0 through 600000, and a TeamViewer ID check box. The combo boxes cover the VNC application,
 * the FTP application and the browser for LogMeIn. DoInitializeComponent builds each caption label
 * and control into a scrolling top-down panel and must run before load or save.
 * LoadOptionInControls copies Option into the controls, clamping the delays.
 * SaveOptionFromControls writes them back and skips any combo box with no selection.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Options page of the other entry types.
    /// </summary>
    public class FreOtherEntryOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private ComboBox cboDefaultVNCApplication;
        private ComboBox cboDefaultFtpApplication;
        private ComboBox cboDefaultLogMeInApplication;
        private NumericUpDown nudLogMeInProcessTime;
        private CheckBox chkTeamViewerIsIDAutoFormated;
        private NumericUpDown nudKeePassDelay;
        private NumericUpDown nudVPNOpenedDelay;
        private NumericUpDown nudVPNExistingSessionWaitTime;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            this.cboDefaultVNCApplication.SelectedItem = option.DefaultVNCApplication;
            this.cboDefaultFtpApplication.SelectedItem = option.DefaultFtpApplication;
            this.cboDefaultLogMeInApplication.SelectedItem = option.DefaultLogMeInApplication;
            // Each delay is clamped into its control range before assignment, because
            // NumericUpDown.Value rejects values outside Minimum and Maximum. A stored 700000 ms
            // shows as 600000 and is later saved that way.
            this.nudLogMeInProcessTime.Value = Math.Max(this.nudLogMeInProcessTime.Minimum, Math.Min(this.nudLogMeInProcessTime.Maximum, option.LogMeInProcessTime));
            this.chkTeamViewerIsIDAutoFormated.Checked = option.TeamViewerIsIDAutoFormated;
            this.nudKeePassDelay.Value = Math.Max(this.nudKeePassDelay.Minimum, Math.Min(this.nudKeePassDelay.Maximum, option.KeePassDelay));
            this.nudVPNOpenedDelay.Value = Math.Max(this.nudVPNOpenedDelay.Minimum, Math.Min(this.nudVPNOpenedDelay.Maximum, option.VPNOpenedDelay));
            this.nudVPNExistingSessionWaitTime.Value = Math.Max(this.nudVPNExistingSessionWaitTime.Minimum, Math.Min(this.nudVPNExistingSessionWaitTime.Maximum, option.VPNExistingSessionWaitTime));
        }

        public override void SaveOptionFromControls(Option option)
        {
            // Each combo box holds boxed values of its own enum, so the cast unboxes them. The
            // null checks keep the stored setting when nothing is selected, since unboxing null
            // would throw.
            if (this.cboDefaultVNCApplication.SelectedItem != null)
            {
                option.DefaultVNCApplication = (VNCType)this.cboDefaultVNCApplication.SelectedItem;
            }

            if (this.cboDefaultFtpApplication.SelectedItem != null)
            {
                option.DefaultFtpApplication = (FtpApplication)this.cboDefaultFtpApplication.SelectedItem;
            }

            if (this.cboDefaultLogMeInApplication.SelectedItem != null)
            {
                option.DefaultLogMeInApplication = (WebBrowserApplication)this.cboDefaultLogMeInApplication.SelectedItem;
            }

            // The 600000 maximum fits in an int, so these casts cannot overflow. Any fraction is
            // truncated.
            option.LogMeInProcessTime = (int)this.nudLogMeInProcessTime.Value;
            option.TeamViewerIsIDAutoFormated = this.chkTeamViewerIsIDAutoFormated.Checked;
            option.KeePassDelay = (int)this.nudKeePassDelay.Value;
            option.VPNOpenedDelay = (int)this.nudVPNOpenedDelay.Value;
            option.VPNExistingSessionWaitTime = (int)this.nudVPNExistingSessionWaitTime.Value;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.cboDefaultVNCApplication = this.AddComboBox("Default VNC application", "cboDefaultVNCApplication", typeof(VNCType));
            this.cboDefaultFtpApplication = this.AddComboBox("Default FTP application", "cboDefaultFtpApplication", typeof(FtpApplication));
            this.cboDefaultLogMeInApplication = this.AddComboBox("LogMeIn web browser", "cboDefaultLogMeInApplication", typeof(WebBrowserApplication));
            this.nudLogMeInProcessTime = this.AddNumeric("LogMeIn process time (ms)", "nudLogMeInProcessTime", 0, 600000);
            this.chkTeamViewerIsIDAutoFormated = this.AddCheckBox("Format the TeamViewer ID", "chkTeamViewerIsIDAutoFormated");
            this.nudKeePassDelay = this.AddNumeric("KeePass delay (ms)", "nudKeePassDelay", 0, 600000);
            this.nudVPNOpenedDelay = this.AddNumeric("Delay after a VPN opens (ms)", "nudVPNOpenedDelay", 0, 600000);
            this.nudVPNExistingSessionWaitTime = this.AddNumeric("Wait for an existing VPN session (ms)", "nudVPNExistingSessionWaitTime", 0, 600000);
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreOtherEntryOptionPanel";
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
            // example, cboDefaultVNCApplication gives lblDefaultVNCApplication.
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        private ComboBox AddComboBox(string text, string name, Type enumType)
        {
            this.AddLabel(text, name);
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = name, Width = 250 };
            // Items follow Enum.GetValues order. With DropDownList the user can pick only one of
            // them.
            foreach (object value in Enum.GetValues(enumType))
            {
                comboBox.Items.Add(value);
            }

            this.pnlOptions.Controls.Add(comboBox);
            return comboBox;
        }

        private NumericUpDown AddNumeric(string text, string name, int minimum, int maximum)
        {
            // The label is added first, so it sits above its control in the top-down flow.
            this.AddLabel(text, name);
            var numeric = new NumericUpDown { Minimum = minimum, Maximum = maximum, Name = name, Width = 100 };
            this.pnlOptions.Controls.Add(numeric);
            return numeric;
        }

        #endregion Methods
    }
}
