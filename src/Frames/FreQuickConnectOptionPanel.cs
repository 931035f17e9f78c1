/*
 * Options page for the quick connect list: its maximum size, a prefix and three on/off settings.
 * LoadOptionInControls and SaveOptionFromControls copy the same five Option fields in opposite
 * directions. DoInitializeComponent stacks the controls in a top-down flow panel, with a caption
 * placed before each numeric or text control.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Quick connect options page.
    /// </summary>
    public class FreQuickConnectOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private NumericUpDown nudQuickConnectMaxItem;
        private TextBox txtQuickConnectPrefix;
        private CheckBox chkQuickConnectSorted;
        private CheckBox chkAutoSelectQuickConnectText;
        private CheckBox chkClearQuickConnectOnExit;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            // The stored maximum is clamped to the control's own range of 0 to 100, since a
            // NumericUpDown rejects values outside it. For example, 250 shows as 100 and -3 as 0,
            // and saving then writes the clamped value back.
            this.nudQuickConnectMaxItem.Value = Math.Max(this.nudQuickConnectMaxItem.Minimum, Math.Min(this.nudQuickConnectMaxItem.Maximum, option.QuickConnectMaxItem));
            this.txtQuickConnectPrefix.Text = option.QuickConnectPrefix;
            this.chkQuickConnectSorted.Checked = option.QuickConnectSorted;
            this.chkAutoSelectQuickConnectText.Checked = option.AutoSelectQuickConnectText;
            this.chkClearQuickConnectOnExit.Checked = option.ClearQuickConnectOnExit;
        }

        public override void SaveOptionFromControls(Option option)
        {
            option.QuickConnectMaxItem = (int)this.nudQuickConnectMaxItem.Value;
            option.QuickConnectPrefix = this.txtQuickConnectPrefix.Text;
            option.QuickConnectSorted = this.chkQuickConnectSorted.Checked;
            option.AutoSelectQuickConnectText = this.chkAutoSelectQuickConnectText.Checked;
            option.ClearQuickConnectOnExit = this.chkClearQuickConnectOnExit.Checked;
        }

        /// <summary>
        /// pnlOptions is created before the helpers run, because they add their controls to it in
        /// call order.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.nudQuickConnectMaxItem = this.AddNumeric("Maximum number of quick connect items", "nudQuickConnectMaxItem", 0, 100);
            this.txtQuickConnectPrefix = this.AddTextBox("Quick connect prefix", "txtQuickConnectPrefix");
            this.chkQuickConnectSorted = this.AddCheckBox("Sort the quick connect list", "chkQuickConnectSorted");
            this.chkAutoSelectQuickConnectText = this.AddCheckBox("Select the quick connect text on focus", "chkAutoSelectQuickConnectText");
            this.chkClearQuickConnectOnExit = this.AddCheckBox("Clear the quick connect list on exit", "chkClearQuickConnectOnExit");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreQuickConnectOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        private void AddLabel(string text, string name)
        {
            // The caption's name swaps the three-letter prefix for "lbl", so
            // "nudQuickConnectMaxItem" gives "lblQuickConnectMaxItem".
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        private NumericUpDown AddNumeric(string text, string name, int minimum, int maximum)
        {
            this.AddLabel(text, name);
            // The bounds set here are the ones LoadOptionInControls clamps against, so changing
            // them changes which stored values survive a load and save.
            var numeric = new NumericUpDown { Minimum = minimum, Maximum = maximum, Name = name, Width = 100 };
            this.pnlOptions.Controls.Add(numeric);
            return numeric;
        }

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
