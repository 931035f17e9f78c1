/*
 * Builds the vault's general options page in code: five check boxes and one text box in a
 * scrolling top-down flow panel. LoadOptionInControls copies the Option's values into them, and
 * SaveOptionFromControls copies them back. It has no numeric setting, so nothing needs clamping.
 * Both methods need DoInitializeComponent to have created the controls.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// General options page of the vault: instances, updates and the basic behaviour of the application.
    /// </summary>
    public class FreGeneralVaultOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        /// <summary>
        /// Receives the labels and controls in the order the Add helpers are called, and that order
        /// is the order on screen.
        /// </summary>
        private FlowLayoutPanel pnlOptions;
        private CheckBox chkAllowMultiInstance;
        private CheckBox chkCheckForUpdateAtStartup;
        private CheckBox chkCheckForUpdateIncludeBeta;
        private CheckBox chkDisableAnalytics;
        private CheckBox chkAlwaysOnTop;
        private TextBox txtDuplicateEntrySuffix;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Each control takes the Option value of the same name; there is no range to enforce here.
        /// </summary>
        public override void LoadOptionInControls(Option option)
        {
            this.chkAllowMultiInstance.Checked = option.AllowMultiInstance;
            this.chkCheckForUpdateAtStartup.Checked = option.CheckForUpdateAtStartup;
            this.chkCheckForUpdateIncludeBeta.Checked = option.CheckForUpdateIncludeBeta;
            this.chkDisableAnalytics.Checked = option.DisableAnalytics;
            this.chkAlwaysOnTop.Checked = option.AlwaysOnTop;
            this.txtDuplicateEntrySuffix.Text = option.DuplicateEntrySuffix;
        }

        public override void SaveOptionFromControls(Option option)
        {
            option.AllowMultiInstance = this.chkAllowMultiInstance.Checked;
            option.CheckForUpdateAtStartup = this.chkCheckForUpdateAtStartup.Checked;
            option.CheckForUpdateIncludeBeta = this.chkCheckForUpdateIncludeBeta.Checked;
            option.DisableAnalytics = this.chkDisableAnalytics.Checked;
            option.AlwaysOnTop = this.chkAlwaysOnTop.Checked;
            option.DuplicateEntrySuffix = this.txtDuplicateEntrySuffix.Text;
        }

        /// <summary>
        /// pnlOptions must be created before the Add calls, which append to it.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.chkAllowMultiInstance = this.AddCheckBox("Allow multiple instances", "chkAllowMultiInstance");
            this.chkCheckForUpdateAtStartup = this.AddCheckBox("Check for updates at startup", "chkCheckForUpdateAtStartup");
            this.chkCheckForUpdateIncludeBeta = this.AddCheckBox("Include beta versions in the update check", "chkCheckForUpdateIncludeBeta");
            this.chkDisableAnalytics = this.AddCheckBox("Disable anonymous usage statistics", "chkDisableAnalytics");
            this.chkAlwaysOnTop = this.AddCheckBox("Always on top", "chkAlwaysOnTop");
            this.txtDuplicateEntrySuffix = this.AddTextBox("Suffix of duplicated entries", "txtDuplicateEntrySuffix");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreGeneralVaultOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        private void AddLabel(string text, string name)
        {
            // The label name replaces the control name's three-character prefix with "lbl"; a name
            // under three characters makes Substring throw.
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        /// <summary>
        /// Adds the caption label, then a 400-pixel text box, and returns the text box for its
        /// field.
        /// </summary>
        private TextBox AddTextBox(string text, string name)
        {
            this.AddLabel(text, name);
            var textBox = new TextBox { Name = name, Width = 400 };
            this.pnlOptions.Controls.Add(textBox);
            return textBox;
        }

        #endregion Methods
    }
}
