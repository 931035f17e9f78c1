/*
 * Copies the title bar options between an Option object and a column of two check boxes and a text
 * box. DoInitializeComponent builds the column, and a text box gets its caption label from
 * AddTextBox. LoadOptionInControls and SaveOptionFromControls move the same three properties in
 * opposite directions.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Title bar options page.
    /// </summary>
    public class FreTitleBarOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private CheckBox chkShowTabTitleInApplicationBar;
        private CheckBox chkShowTabTitleGroupInApplicationBar;
        private TextBox txtApplicationNameOverride;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            this.chkShowTabTitleInApplicationBar.Checked = option.ShowTabTitleInApplicationBar;
            this.chkShowTabTitleGroupInApplicationBar.Checked = option.ShowTabTitleGroupInApplicationBar;
            // The override is shown and saved as plain text with no trimming, so leading or
            // trailing spaces are kept.
            this.txtApplicationNameOverride.Text = option.ApplicationNameOverride;
        }

        public override void SaveOptionFromControls(Option option)
        {
            option.ShowTabTitleInApplicationBar = this.chkShowTabTitleInApplicationBar.Checked;
            option.ShowTabTitleGroupInApplicationBar = this.chkShowTabTitleGroupInApplicationBar.Checked;
            option.ApplicationNameOverride = this.txtApplicationNameOverride.Text;
        }

        /// <summary>
        /// The base setup runs first, and pnlOptions is created before the helpers that add to it.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.chkShowTabTitleInApplicationBar = this.AddCheckBox("Show the tab title in the application title bar", "chkShowTabTitleInApplicationBar");
            this.chkShowTabTitleGroupInApplicationBar = this.AddCheckBox("Show the group of the tab in the application title bar", "chkShowTabTitleGroupInApplicationBar");
            this.txtApplicationNameOverride = this.AddTextBox("Application name", "txtApplicationNameOverride");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreTitleBarOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        /// <summary>
        /// The label name swaps the three-character prefix for "lbl", so
        /// "txtApplicationNameOverride" becomes "lblApplicationNameOverride".
        /// </summary>
        private void AddLabel(string text, string name)
        {
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        /// <summary>
        /// Adds the caption label first so that it appears directly above the 400-pixel text box in
        /// the top-down column.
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
