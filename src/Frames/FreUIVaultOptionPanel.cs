/*
 * Copies the vault's interface option flags and its wait-progress mode between an Option object
 * and controls stacked in one top-down flow panel. DoInitializeComponent builds the panel and its
 * controls, so it has to run before LoadOptionInControls or SaveOptionFromControls, which read
 * those fields. Load copies each option value into its control, and Save writes each one back. The
 * combo box holds the boxed values of WaitProgressMode, so setting SelectedItem to an option value
 * finds the matching item by value.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// User interface options page of the vault.
    /// </summary>
    public class FreUIVaultOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private CheckBox chkShowSplashscreen;
        private CheckBox chkLargeFont;
        private CheckBox chkHideDetailsPanel;
        private CheckBox chkHideVersionLabel;
        private CheckBox chkDisableRibbon;
        /// <summary>
        /// Holds every WaitProgressMode value; its DropDownList style means SelectedItem is either
        /// one of those values or null.
        /// </summary>
        private ComboBox cboWaitProgressMode;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            this.chkShowSplashscreen.Checked = option.ShowSplashscreen;
            this.chkLargeFont.Checked = option.LargeFont;
            this.chkHideDetailsPanel.Checked = option.HideDetailsPanel;
            this.chkHideVersionLabel.Checked = option.HideVersionLabel;
            this.chkDisableRibbon.Checked = option.DisableRibbon;
            this.cboWaitProgressMode.SelectedItem = option.WaitProgressMode;
        }

        public override void SaveOptionFromControls(Option option)
        {
            option.ShowSplashscreen = this.chkShowSplashscreen.Checked;
            option.LargeFont = this.chkLargeFont.Checked;
            option.HideDetailsPanel = this.chkHideDetailsPanel.Checked;
            option.HideVersionLabel = this.chkHideVersionLabel.Checked;
            option.DisableRibbon = this.chkDisableRibbon.Checked;

            // With no item selected, the option keeps its current mode, because casting a null
            // SelectedItem to the enum would throw.
            if (this.cboWaitProgressMode.SelectedItem != null)
            {
                option.WaitProgressMode = (WaitProgressMode)this.cboWaitProgressMode.SelectedItem;
            }
        }

        /// <summary>
        /// The flow panel must exist before the Add helpers run, because they add to it; controls
        /// show top to bottom in creation order.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.chkShowSplashscreen = this.AddCheckBox("Show the splash screen", "chkShowSplashscreen");
            this.chkLargeFont = this.AddCheckBox("Large font", "chkLargeFont");
            this.chkHideDetailsPanel = this.AddCheckBox("Hide the details panel", "chkHideDetailsPanel");
            this.chkHideVersionLabel = this.AddCheckBox("Hide the version label", "chkHideVersionLabel");
            this.chkDisableRibbon = this.AddCheckBox("Disable the ribbon", "chkDisableRibbon");
            this.cboWaitProgressMode = this.AddComboBox("Wait progress", "cboWaitProgressMode", typeof(WaitProgressMode));
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreUIVaultOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        private void AddLabel(string text, string name)
        {
            // The label name is the control name with its three-letter prefix swapped, so
            // "cboWaitProgressMode" becomes "lblWaitProgressMode"; a name shorter than three
            // characters throws.
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        private ComboBox AddComboBox(string text, string name, Type enumType)
        {
            // The label is added first so it sits directly above its combo box in the top-down
            // flow.
            this.AddLabel(text, name);
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = name, Width = 250 };
            // Items are added in the order Enum.GetValues returns them, which is the ascending
            // order of the underlying values.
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
