/*
 * Options page for settings shared by all entries: seven check boxes and three numeric fields
 * stacked top-down in a scrolling flow panel. LoadOptionInControls copies each Option value into
 * its control, and SaveOptionFromControls copies them back. AddNumeric builds each numeric field
 * with its label placed just before it.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Options page common to every entry type.
    /// </summary>
    public class FreEntryOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private CheckBox chkDefaultOpenEmbedded;
        private CheckBox chkAllowMultipleConnectionPerSession;
        private CheckBox chkAutoCloseTabOnDisconnect;
        private CheckBox chkCheckForServerAvailability;
        private CheckBox chkRefreshBeforeEdit;
        private CheckBox chkReconnectOnDoubleClick;
        private CheckBox chkMultiOpenConnectionWarning;
        private NumericUpDown nudMultiOpenConnectionWarningCount;
        private NumericUpDown nudBatchOpenWaitInterval;
        private NumericUpDown nudEmbeddedDelay;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            // Every field is set without a null check, so option must not be null.
            this.chkDefaultOpenEmbedded.Checked = option.DefaultOpenEmbedded;
            this.chkAllowMultipleConnectionPerSession.Checked = option.AllowMultipleConnectionPerSession;
            this.chkAutoCloseTabOnDisconnect.Checked = option.AutoCloseTabOnDisconnect;
            this.chkCheckForServerAvailability.Checked = option.CheckForServerAvailability;
            this.chkRefreshBeforeEdit.Checked = option.RefreshBeforeEdit;
            this.chkReconnectOnDoubleClick.Checked = option.ReconnectOnDoubleClick;
            this.chkMultiOpenConnectionWarning.Checked = option.MultiOpenConnectionWarning;
            // Values are clamped into the control's range before assignment, since NumericUpDown
            // throws ArgumentOutOfRangeException for a value outside Minimum to Maximum. For
            // example, a stored count of 5000 shows as 1000, and -3 shows as 0.
            this.nudMultiOpenConnectionWarningCount.Value = Math.Max(this.nudMultiOpenConnectionWarningCount.Minimum, Math.Min(this.nudMultiOpenConnectionWarningCount.Maximum, option.MultiOpenConnectionWarningCount));
            this.nudBatchOpenWaitInterval.Value = Math.Max(this.nudBatchOpenWaitInterval.Minimum, Math.Min(this.nudBatchOpenWaitInterval.Maximum, option.BatchOpenWaitInterval));
            this.nudEmbeddedDelay.Value = Math.Max(this.nudEmbeddedDelay.Minimum, Math.Min(this.nudEmbeddedDelay.Maximum, option.EmbeddedDelay));
        }

        public override void SaveOptionFromControls(Option option)
        {
            option.DefaultOpenEmbedded = this.chkDefaultOpenEmbedded.Checked;
            option.AllowMultipleConnectionPerSession = this.chkAllowMultipleConnectionPerSession.Checked;
            option.AutoCloseTabOnDisconnect = this.chkAutoCloseTabOnDisconnect.Checked;
            option.CheckForServerAvailability = this.chkCheckForServerAvailability.Checked;
            option.RefreshBeforeEdit = this.chkRefreshBeforeEdit.Checked;
            option.ReconnectOnDoubleClick = this.chkReconnectOnDoubleClick.Checked;
            option.MultiOpenConnectionWarning = this.chkMultiOpenConnectionWarning.Checked;
            // Because loading clamped the value, saving writes the clamped one, so a stored 5000
            // becomes 1000 once the page is saved.
            option.MultiOpenConnectionWarningCount = (int)this.nudMultiOpenConnectionWarningCount.Value;
            option.BatchOpenWaitInterval = (int)this.nudBatchOpenWaitInterval.Value;
            option.EmbeddedDelay = (int)this.nudEmbeddedDelay.Value;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.chkDefaultOpenEmbedded = this.AddCheckBox("Open embedded by default", "chkDefaultOpenEmbedded");
            this.chkAllowMultipleConnectionPerSession = this.AddCheckBox("Allow several connections per session", "chkAllowMultipleConnectionPerSession");
            this.chkAutoCloseTabOnDisconnect = this.AddCheckBox("Close the tab on disconnect", "chkAutoCloseTabOnDisconnect");
            this.chkCheckForServerAvailability = this.AddCheckBox("Check that the server is available", "chkCheckForServerAvailability");
            this.chkRefreshBeforeEdit = this.AddCheckBox("Refresh before edit", "chkRefreshBeforeEdit");
            this.chkReconnectOnDoubleClick = this.AddCheckBox("Reconnect on double click", "chkReconnectOnDoubleClick");
            this.chkMultiOpenConnectionWarning = this.AddCheckBox("Warn when many sessions are opened at once", "chkMultiOpenConnectionWarning");
            this.nudMultiOpenConnectionWarningCount = this.AddNumeric("Sessions opened at once before the warning", "nudMultiOpenConnectionWarningCount", 0, 1000);
            this.nudBatchOpenWaitInterval = this.AddNumeric("Wait between sessions opened in batch (ms)", "nudBatchOpenWaitInterval", 0, 60000);
            this.nudEmbeddedDelay = this.AddNumeric("Embedded delay (ms)", "nudEmbeddedDelay", 0, 60000);
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreEntryOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            // AutoSize lets the flow panel size each box to its text.
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        private void AddLabel(string text, string name)
        {
            // The label name replaces the first three characters of the field name with lbl; for
            // example, nudEmbeddedDelay gives lblEmbeddedDelay. A name shorter than three
            // characters makes Substring throw.
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        private NumericUpDown AddNumeric(string text, string name, int minimum, int maximum)
        {
            // The label is added before the field so that, in the top-down flow, it sits just
            // above it.
            this.AddLabel(text, name);
            var numeric = new NumericUpDown { Minimum = minimum, Maximum = maximum, Name = name, Width = 100 };
            this.pnlOptions.Controls.Add(numeric);
            return numeric;
        }

        #endregion Methods
    }
}
