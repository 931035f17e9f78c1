/*
 * Copies the web browser options between an Option object and controls stacked in one top-down
 * flow panel: two enum combo boxes (browser application and Firefox engine) and three flags.
 * DoInitializeComponent creates the panel before the controls and must run before Load or Save
 * touch them. LoadOptionInControls selects each combo item by its enum value, and
 * SaveOptionFromControls writes the values back. It skips a combo box that has nothing selected.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Web browser options page.
    /// </summary>
    public class FreWebEntryOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        /// <summary>
        /// Lists every WebBrowserApplication value; as a DropDownList it can only hold a listed
        /// value or nothing.
        /// </summary>
        private ComboBox cboDefaultWebBrowserApplication;
        /// <summary>
        /// Lists every WebBrowserSubApplication value in the same way.
        /// </summary>
        private ComboBox cboDefaultFirefoxEngine;
        private CheckBox chkUseOldWebBrowserEngine;
        private CheckBox chkWebBrowserScriptErrorsSuppressed;
        private CheckBox chkDisableHttpLinker;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            this.cboDefaultWebBrowserApplication.SelectedItem = option.DefaultWebBrowserApplication;
            this.cboDefaultFirefoxEngine.SelectedItem = option.DefaultFirefoxEngine;
            this.chkUseOldWebBrowserEngine.Checked = option.UseOldWebBrowserEngine;
            this.chkWebBrowserScriptErrorsSuppressed.Checked = option.WebBrowserScriptErrorsSuppressed;
            this.chkDisableHttpLinker.Checked = option.DisableHttpLinker;
        }

        public override void SaveOptionFromControls(Option option)
        {
            // If nothing is selected, the option keeps its stored browser instead of unboxing
            // null, which would throw.
            if (this.cboDefaultWebBrowserApplication.SelectedItem != null)
            {
                option.DefaultWebBrowserApplication = (WebBrowserApplication)this.cboDefaultWebBrowserApplication.SelectedItem;
            }

            // Has the same guard for the engine, so an unselected box leaves DefaultFirefoxEngine
            // unchanged.
            if (this.cboDefaultFirefoxEngine.SelectedItem != null)
            {
                option.DefaultFirefoxEngine = (WebBrowserSubApplication)this.cboDefaultFirefoxEngine.SelectedItem;
            }

            option.UseOldWebBrowserEngine = this.chkUseOldWebBrowserEngine.Checked;
            option.WebBrowserScriptErrorsSuppressed = this.chkWebBrowserScriptErrorsSuppressed.Checked;
            option.DisableHttpLinker = this.chkDisableHttpLinker.Checked;
        }

        /// <summary>
        /// The panel is created first because the Add helpers add to it; the two combo boxes come
        /// out above the three check boxes.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.cboDefaultWebBrowserApplication = this.AddComboBox("Default web browser", "cboDefaultWebBrowserApplication", typeof(WebBrowserApplication));
            this.cboDefaultFirefoxEngine = this.AddComboBox("Firefox engine", "cboDefaultFirefoxEngine", typeof(WebBrowserSubApplication));
            this.chkUseOldWebBrowserEngine = this.AddCheckBox("Use the old web browser engine", "chkUseOldWebBrowserEngine");
            this.chkWebBrowserScriptErrorsSuppressed = this.AddCheckBox("Suppress the script errors", "chkWebBrowserScriptErrorsSuppressed");
            this.chkDisableHttpLinker = this.AddCheckBox("Disable the http linker", "chkDisableHttpLinker");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreWebEntryOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        private void AddLabel(string text, string name)
        {
            // The label name swaps the control's three-letter prefix, so "cboDefaultFirefoxEngine"
            // becomes "lblDefaultFirefoxEngine"; a name shorter than three characters throws.
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        private ComboBox AddComboBox(string text, string name, Type enumType)
        {
            // The label goes in first so it sits directly above its combo box.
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
