/*
 * Copies a smaller set of the taskbar and tray icon options between an Option object and a
 * scrolling column of controls. It covers the two visibility choices, the minimize settings, and
 * the data sources, Restore and Maximize tray items. DoInitializeComponent builds the column
 * through the same kind of helpers as the full taskbar page. LoadOptionInControls and
 * SaveOptionFromControls move the values in opposite directions, and properties with no control
 * here are left untouched.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Tray icon and taskbar options page of the vault.
    /// </summary>
    public class FreTaskbarVaultOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        /// <summary>
        /// Holds every control of the page in one top-down column that scrolls when it grows taller
        /// than the page.
        /// </summary>
        private FlowLayoutPanel pnlOptions;
        private ComboBox cboTaskbarVisibility;
        private ComboBox cboTrayiconVisibility;
        private CheckBox chkMinimizeOnClose;
        private CheckBox chkStartMinimized;
        private CheckBox chkTrayiconIncludeDataSources;
        private CheckBox chkTrayiconIncludeRestore;
        private CheckBox chkTrayiconIncludeMaximize;

        #endregion Fields

        #region Methods

        /// <summary>
        /// A boxed UIElementVisibility is matched against the boxed enum values that AddComboBox
        /// put in the list.
        /// </summary>
        public override void LoadOptionInControls(Option option)
        {
            this.cboTaskbarVisibility.SelectedItem = option.TaskbarVisibility;
            this.cboTrayiconVisibility.SelectedItem = option.TrayiconVisibility;
            this.chkMinimizeOnClose.Checked = option.MinimizeOnClose;
            this.chkStartMinimized.Checked = option.StartMinimized;
            this.chkTrayiconIncludeDataSources.Checked = option.TrayiconIncludeDataSources;
            this.chkTrayiconIncludeRestore.Checked = option.TrayiconIncludeRestore;
            this.chkTrayiconIncludeMaximize.Checked = option.TrayiconIncludeMaximize;
        }

        public override void SaveOptionFromControls(Option option)
        {
            // Both visibility values are written back only when an item is selected, because
            // casting a null SelectedItem to the enum would throw.
            if (this.cboTaskbarVisibility.SelectedItem != null)
            {
                option.TaskbarVisibility = (UIElementVisibility)this.cboTaskbarVisibility.SelectedItem;
            }

            if (this.cboTrayiconVisibility.SelectedItem != null)
            {
                option.TrayiconVisibility = (UIElementVisibility)this.cboTrayiconVisibility.SelectedItem;
            }

            // Check box values are copied every time; other tray options on the Option object are
            // not touched.
            option.MinimizeOnClose = this.chkMinimizeOnClose.Checked;
            option.StartMinimized = this.chkStartMinimized.Checked;
            option.TrayiconIncludeDataSources = this.chkTrayiconIncludeDataSources.Checked;
            option.TrayiconIncludeRestore = this.chkTrayiconIncludeRestore.Checked;
            option.TrayiconIncludeMaximize = this.chkTrayiconIncludeMaximize.Checked;
        }

        /// <summary>
        /// The base setup runs before the panel is created, and the panel must exist before the Add
        /// helpers run because they add their controls to it.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.cboTaskbarVisibility = this.AddComboBox("Taskbar", "cboTaskbarVisibility", typeof(UIElementVisibility));
            this.cboTrayiconVisibility = this.AddComboBox("Tray icon", "cboTrayiconVisibility", typeof(UIElementVisibility));
            this.chkMinimizeOnClose = this.AddCheckBox("Minimize on close", "chkMinimizeOnClose");
            this.chkStartMinimized = this.AddCheckBox("Start minimized", "chkStartMinimized");
            this.chkTrayiconIncludeDataSources = this.AddCheckBox("Include the data sources", "chkTrayiconIncludeDataSources");
            this.chkTrayiconIncludeRestore = this.AddCheckBox("Include Restore", "chkTrayiconIncludeRestore");
            this.chkTrayiconIncludeMaximize = this.AddCheckBox("Include Maximize", "chkTrayiconIncludeMaximize");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreTaskbarVaultOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        /// <summary>
        /// Makes the label name from the control name by replacing its three-character prefix with
        /// "lbl", so "cboTrayiconVisibility" becomes "lblTrayiconVisibility".
        /// </summary>
        private void AddLabel(string text, string name)
        {
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        /// <summary>
        /// Adds the caption label and then a drop-down list holding every value of enumType. The
        /// label sits directly above its list in the column.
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
