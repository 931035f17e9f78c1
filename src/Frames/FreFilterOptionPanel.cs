/*
 * Builds an options page of filter settings in code and moves their values between its controls
 * and an Option object. DoInitializeComponent creates a scrolling top-down flow panel, then calls
 * the Add helpers, which each append a caption label and a control, so the order of those calls is
 * the order on screen. LoadOptionInControls copies the Option into the controls, clamping numbers
 * into each spinner's range first. SaveOptionFromControls copies the controls back into the
 * Option. Both need DoInitializeComponent to have run, because they use the control fields it
 * fills.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Filter options page: where the filter looks and how it behaves.
    /// </summary>
    public class FreFilterOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        /// <summary>
        /// Container for every label and control of the page; each Add helper appends to it, so it
        /// must exist before any of them runs.
        /// </summary>
        private FlowLayoutPanel pnlOptions;
        private ComboBox cboFilterLocation;
        private NumericUpDown nudFilterInterval;
        private NumericUpDown nudFilterMaxItem;
        private CheckBox chkCaseSensitiveFilter;
        private CheckBox chkClearFilterOnOpenConnection;
        private CheckBox chkCollapseOnClearFilter;
        private CheckBox chkIncludeHostInFilter;
        private CheckBox chkIncludeDescriptionInFilter;
        private CheckBox chkIncludeGroupInFilter;
        private CheckBox chkIncludeUserNameInFilter;
        private CheckBox chkIncludeDomainInFilter;
        private CheckBox chkIncludeKeywordInFilter;
        private CheckBox chkIncludeTypeInFilter;
        private CheckBox chkIncludeCustomInFilter;
        private CheckBox chkIncludeInformationNotesInFilter;
        private CheckBox chkIncludeSubConnectionsInFilter;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            // The enum value is matched against the boxed enum values that AddComboBox put into
            // the list.
            this.cboFilterLocation.SelectedItem = option.FilterLocation;
            // Setting NumericUpDown.Value outside Minimum..Maximum throws, so the stored interval
            // is clamped first: a stored 20000 shows as 10000 and -5 shows as 0, and saving then
            // writes the clamped value back.
            this.nudFilterInterval.Value = Math.Max(this.nudFilterInterval.Minimum, Math.Min(this.nudFilterInterval.Maximum, option.FilterInterval));
            this.nudFilterMaxItem.Value = Math.Max(this.nudFilterMaxItem.Minimum, Math.Min(this.nudFilterMaxItem.Maximum, option.FilterMaxItem));
            this.chkCaseSensitiveFilter.Checked = option.CaseSensitiveFilter;
            this.chkClearFilterOnOpenConnection.Checked = option.ClearFilterOnOpenConnection;
            this.chkCollapseOnClearFilter.Checked = option.CollapseOnClearFilter;
            this.chkIncludeHostInFilter.Checked = option.IncludeHostInFilter;
            this.chkIncludeDescriptionInFilter.Checked = option.IncludeDescriptionInFilter;
            this.chkIncludeGroupInFilter.Checked = option.IncludeGroupInFilter;
            this.chkIncludeUserNameInFilter.Checked = option.IncludeUserNameInFilter;
            this.chkIncludeDomainInFilter.Checked = option.IncludeDomainInFilter;
            this.chkIncludeKeywordInFilter.Checked = option.IncludeKeywordInFilter;
            this.chkIncludeTypeInFilter.Checked = option.IncludeTypeInFilter;
            this.chkIncludeCustomInFilter.Checked = option.IncludeCustomInFilter;
            this.chkIncludeInformationNotesInFilter.Checked = option.IncludeInformationNotesInFilter;
            this.chkIncludeSubConnectionsInFilter.Checked = option.IncludeSubConnectionsInFilter;
        }

        public override void SaveOptionFromControls(Option option)
        {
            // With no selection the stored location is kept, because unboxing a null SelectedItem
            // to the enum would throw.
            if (this.cboFilterLocation.SelectedItem != null)
            {
                option.FilterLocation = (FilterLocation)this.cboFilterLocation.SelectedItem;
            }

            // The spinner bounds (0..10000 here, 0..100 on the next line) fit in an int, so these
            // casts cannot overflow.
            option.FilterInterval = (int)this.nudFilterInterval.Value;
            option.FilterMaxItem = (int)this.nudFilterMaxItem.Value;
            option.CaseSensitiveFilter = this.chkCaseSensitiveFilter.Checked;
            option.ClearFilterOnOpenConnection = this.chkClearFilterOnOpenConnection.Checked;
            option.CollapseOnClearFilter = this.chkCollapseOnClearFilter.Checked;
            option.IncludeHostInFilter = this.chkIncludeHostInFilter.Checked;
            option.IncludeDescriptionInFilter = this.chkIncludeDescriptionInFilter.Checked;
            option.IncludeGroupInFilter = this.chkIncludeGroupInFilter.Checked;
            option.IncludeUserNameInFilter = this.chkIncludeUserNameInFilter.Checked;
            option.IncludeDomainInFilter = this.chkIncludeDomainInFilter.Checked;
            option.IncludeKeywordInFilter = this.chkIncludeKeywordInFilter.Checked;
            option.IncludeTypeInFilter = this.chkIncludeTypeInFilter.Checked;
            option.IncludeCustomInFilter = this.chkIncludeCustomInFilter.Checked;
            option.IncludeInformationNotesInFilter = this.chkIncludeInformationNotesInFilter.Checked;
            option.IncludeSubConnectionsInFilter = this.chkIncludeSubConnectionsInFilter.Checked;
        }

        /// <summary>
        /// pnlOptions is created before any Add call because they all append to it, and it is added
        /// to the page's Controls only once it is filled.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.cboFilterLocation = this.AddComboBox("Filter location", "cboFilterLocation", typeof(FilterLocation));
            this.nudFilterInterval = this.AddNumeric("Filter delay (ms)", "nudFilterInterval", 0, 10000);
            this.nudFilterMaxItem = this.AddNumeric("Maximum number of filters kept", "nudFilterMaxItem", 0, 100);
            this.chkCaseSensitiveFilter = this.AddCheckBox("Case sensitive", "chkCaseSensitiveFilter");
            this.chkClearFilterOnOpenConnection = this.AddCheckBox("Clear the filter when a session opens", "chkClearFilterOnOpenConnection");
            this.chkCollapseOnClearFilter = this.AddCheckBox("Collapse when the filter is cleared", "chkCollapseOnClearFilter");
            this.chkIncludeHostInFilter = this.AddCheckBox("Include the host", "chkIncludeHostInFilter");
            this.chkIncludeDescriptionInFilter = this.AddCheckBox("Include the description", "chkIncludeDescriptionInFilter");
            this.chkIncludeGroupInFilter = this.AddCheckBox("Include the group", "chkIncludeGroupInFilter");
            this.chkIncludeUserNameInFilter = this.AddCheckBox("Include the user name", "chkIncludeUserNameInFilter");
            this.chkIncludeDomainInFilter = this.AddCheckBox("Include the domain", "chkIncludeDomainInFilter");
            this.chkIncludeKeywordInFilter = this.AddCheckBox("Include the keywords", "chkIncludeKeywordInFilter");
            this.chkIncludeTypeInFilter = this.AddCheckBox("Include the type", "chkIncludeTypeInFilter");
            this.chkIncludeCustomInFilter = this.AddCheckBox("Include the custom fields", "chkIncludeCustomInFilter");
            this.chkIncludeInformationNotesInFilter = this.AddCheckBox("Include the information notes", "chkIncludeInformationNotesInFilter");
            this.chkIncludeSubConnectionsInFilter = this.AddCheckBox("Include the sub connections", "chkIncludeSubConnectionsInFilter");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreFilterOptionPanel";
        }

        /// <summary>
        /// Creates a self-sizing check box, appends it to pnlOptions and returns it so the caller
        /// can keep it in a field.
        /// </summary>
        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        private void AddLabel(string text, string name)
        {
            // The label name is the control name with its first three characters swapped for
            // "lbl", so "nudFilterInterval" gives "lblFilterInterval"; a name shorter than three
            // characters makes Substring throw.
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        /// <summary>
        /// Adds the caption label, then a drop-down list that offers every value of enumType;
        /// DropDownList means the user can only pick a listed value, never type one.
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

        /// <summary>
        /// The bounds given here are the same ones LoadOptionInControls clamps against.
        /// </summary>
        private NumericUpDown AddNumeric(string text, string name, int minimum, int maximum)
        {
            this.AddLabel(text, name);
            var numeric = new NumericUpDown { Minimum = minimum, Maximum = maximum, Name = name, Width = 100 };
            this.pnlOptions.Controls.Add(numeric);
            return numeric;
        }

        #endregion Methods
    }
}
