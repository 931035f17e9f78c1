/*
 * Options page for SSH/Telnet: two enum drop-downs for the PuTTY application and color scheme,
 * plus three check boxes. Combo items are the boxed enum values themselves, so loading selects by
 * value and saving casts the selection straight back. DoInitializeComponent builds the controls
 * into one top-down panel before any load or save.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// SSH and Telnet options page.
    /// </summary>
    public class FreSSHTelnetEntryOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private ComboBox cboDefaultPuttyApplication;
        private ComboBox cboTerminalColorScheme;
        private CheckBox chkAutoRegisterSSHFingerprint;
        private CheckBox chkUseOldPuttyIntegration;
        private CheckBox chkUsePuttySendKey;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Assigning the option's enum value works because the items are boxed values of the same
        /// enum types, which compare equal by value.
        /// </summary>
        public override void LoadOptionInControls(Option option)
        {
            this.cboDefaultPuttyApplication.SelectedItem = option.DefaultPuttyApplication;
            this.cboTerminalColorScheme.SelectedItem = option.TerminalColorScheme;
            this.chkAutoRegisterSSHFingerprint.Checked = option.AutoRegisterSSHFingerprint;
            this.chkUseOldPuttyIntegration.Checked = option.UseOldPuttyIntegration;
            this.chkUsePuttySendKey.Checked = option.UsePuttySendKey;
        }

        /// <summary>
        /// With no selection, the stored application and scheme stay unchanged rather than being
        /// reset.
        /// </summary>
        public override void SaveOptionFromControls(Option option)
        {
            if (this.cboDefaultPuttyApplication.SelectedItem != null)
            {
                // The cast holds only because AddComboBox filled this box from
                // typeof(PuttyApplication).
                option.DefaultPuttyApplication = (PuttyApplication)this.cboDefaultPuttyApplication.SelectedItem;
            }

            if (this.cboTerminalColorScheme.SelectedItem != null)
            {
                option.TerminalColorScheme = (TelnetColorScheme)this.cboTerminalColorScheme.SelectedItem;
            }

            option.AutoRegisterSSHFingerprint = this.chkAutoRegisterSSHFingerprint.Checked;
            option.UseOldPuttyIntegration = this.chkUseOldPuttyIntegration.Checked;
            option.UsePuttySendKey = this.chkUsePuttySendKey.Checked;
        }

        /// <summary>
        /// Each combo is preceded by its caption label, and the flow order here fixes the screen
        /// order.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.cboDefaultPuttyApplication = this.AddComboBox("Default application", "cboDefaultPuttyApplication", typeof(PuttyApplication));
            this.cboTerminalColorScheme = this.AddComboBox("Color scheme", "cboTerminalColorScheme", typeof(TelnetColorScheme));
            this.chkAutoRegisterSSHFingerprint = this.AddCheckBox("Register the SSH fingerprint automatically", "chkAutoRegisterSSHFingerprint");
            this.chkUseOldPuttyIntegration = this.AddCheckBox("Use the old PuTTY integration", "chkUseOldPuttyIntegration");
            this.chkUsePuttySendKey = this.AddCheckBox("Send keys to PuTTY", "chkUsePuttySendKey");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreSSHTelnetEntryOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        /// <summary>
        /// "cboColor" would become "lblColor": the first three characters of name are replaced.
        /// </summary>
        private void AddLabel(string text, string name)
        {
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        /// <summary>
        /// The label goes in first so it sits above the combo. DropDownList forbids free text, so
        /// the selection is always one of the Enum.GetValues entries or null.
        /// </summary>
        private ComboBox AddComboBox(string text, string name, Type enumType)
        {
            this.AddLabel(text, name);
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = name, Width = 250 };
            foreach (object value in Enum.GetValues(enumType))
            {
                comboBox.Items.Add(value);
            }

            this.pnlOptions.Controls.Add(comboBox);
            return comboBox;
        }

        #endregion Methods
    }
}
