/*
 * Edits the tree view settings of an Option. DoInitializeComponent builds one scrolling column of
 * labelled numeric fields and check boxes, LoadOptionInControls copies the option's values into
 * them, and SaveOptionFromControls writes them back. The controls live in fields that stay null
 * until DoInitializeComponent has run, so loading and saving only work after it has been called.
 * Each setting appears in both methods, so adding one means adding a field, a control in
 * DoInitializeComponent and a line in each method.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Tree view options page.
    /// </summary>
    public class FreTreeViewOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        /// <summary>
        /// Holds every control of the page. It is created first in DoInitializeComponent because
        /// the Add helpers put their controls into it.
        /// </summary>
        private FlowLayoutPanel pnlOptions;
        private NumericUpDown nudTreeViewItemHeight;
        private NumericUpDown nudTreeViewItemIndent;
        private CheckBox chkShowRootLines;
        private CheckBox chkTreeViewFullRowSelect;
        private CheckBox chkUseBoldFontInTreeView;
        private CheckBox chkShowTreeViewGroupLast;
        private CheckBox chkCollapseRoot;
        private CheckBox chkCollapseOnClose;
        private CheckBox chkCollapseOnOpenEmbedded;
        private CheckBox chkExpandSelectionTreeView;
        private CheckBox chkAllowTreeViewcolumnSorting;
        private CheckBox chkUseDefaultSort;
        private CheckBox chkDisableDragAndDrop;
        private CheckBox chkLoadSubConnectionInTreeView;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            // The stored value is clamped into the control's range because NumericUpDown.Value
            // throws when given a value outside Minimum..Maximum. For example, a stored height of
            // 10 gives Min(100, 10) = 10, then Max(16, 10) = 16.
            this.nudTreeViewItemHeight.Value = Math.Max(this.nudTreeViewItemHeight.Minimum, Math.Min(this.nudTreeViewItemHeight.Maximum, option.TreeViewItemHeight));
            this.nudTreeViewItemIndent.Value = Math.Max(this.nudTreeViewItemIndent.Minimum, Math.Min(this.nudTreeViewItemIndent.Maximum, option.TreeViewItemIndent));
            this.chkShowRootLines.Checked = option.ShowRootLines;
            this.chkTreeViewFullRowSelect.Checked = option.TreeViewFullRowSelect;
            this.chkUseBoldFontInTreeView.Checked = option.UseBoldFontInTreeView;
            this.chkShowTreeViewGroupLast.Checked = option.ShowTreeViewGroupLast;
            this.chkCollapseRoot.Checked = option.CollapseRoot;
            this.chkCollapseOnClose.Checked = option.CollapseOnClose;
            this.chkCollapseOnOpenEmbedded.Checked = option.CollapseOnOpenEmbedded;
            this.chkExpandSelectionTreeView.Checked = option.ExpandSelectionTreeView;
            this.chkAllowTreeViewcolumnSorting.Checked = option.AllowTreeViewcolumnSorting;
            this.chkUseDefaultSort.Checked = option.UseDefaultSort;
            this.chkDisableDragAndDrop.Checked = option.DisableDragAndDrop;
            this.chkLoadSubConnectionInTreeView.Checked = option.LoadSubConnectionInTreeView;
        }

        public override void SaveOptionFromControls(Option option)
        {
            // The control keeps its value within Minimum..Maximum (16 to 100 here), so the cast to
            // int always fits.
            option.TreeViewItemHeight = (int)this.nudTreeViewItemHeight.Value;
            option.TreeViewItemIndent = (int)this.nudTreeViewItemIndent.Value;
            option.ShowRootLines = this.chkShowRootLines.Checked;
            option.TreeViewFullRowSelect = this.chkTreeViewFullRowSelect.Checked;
            option.UseBoldFontInTreeView = this.chkUseBoldFontInTreeView.Checked;
            option.ShowTreeViewGroupLast = this.chkShowTreeViewGroupLast.Checked;
            option.CollapseRoot = this.chkCollapseRoot.Checked;
            option.CollapseOnClose = this.chkCollapseOnClose.Checked;
            option.CollapseOnOpenEmbedded = this.chkCollapseOnOpenEmbedded.Checked;
            option.ExpandSelectionTreeView = this.chkExpandSelectionTreeView.Checked;
            option.AllowTreeViewcolumnSorting = this.chkAllowTreeViewcolumnSorting.Checked;
            option.UseDefaultSort = this.chkUseDefaultSort.Checked;
            option.DisableDragAndDrop = this.chkDisableDragAndDrop.Checked;
            option.LoadSubConnectionInTreeView = this.chkLoadSubConnectionInTreeView.Checked;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.nudTreeViewItemHeight = this.AddNumeric("Item height", "nudTreeViewItemHeight", 16, 100);
            this.nudTreeViewItemIndent = this.AddNumeric("Item indent", "nudTreeViewItemIndent", 0, 100);
            this.chkShowRootLines = this.AddCheckBox("Show the root lines", "chkShowRootLines");
            this.chkTreeViewFullRowSelect = this.AddCheckBox("Full row select", "chkTreeViewFullRowSelect");
            this.chkUseBoldFontInTreeView = this.AddCheckBox("Bold font", "chkUseBoldFontInTreeView");
            this.chkShowTreeViewGroupLast = this.AddCheckBox("Show the groups last", "chkShowTreeViewGroupLast");
            this.chkCollapseRoot = this.AddCheckBox("Collapse the root", "chkCollapseRoot");
            this.chkCollapseOnClose = this.AddCheckBox("Collapse on close", "chkCollapseOnClose");
            this.chkCollapseOnOpenEmbedded = this.AddCheckBox("Collapse when an embedded session opens", "chkCollapseOnOpenEmbedded");
            this.chkExpandSelectionTreeView = this.AddCheckBox("Expand the selection", "chkExpandSelectionTreeView");
            this.chkAllowTreeViewcolumnSorting = this.AddCheckBox("Allow sorting by column", "chkAllowTreeViewcolumnSorting");
            this.chkUseDefaultSort = this.AddCheckBox("Use the default sort", "chkUseDefaultSort");
            this.chkDisableDragAndDrop = this.AddCheckBox("Disable drag and drop", "chkDisableDragAndDrop");
            this.chkLoadSubConnectionInTreeView = this.AddCheckBox("Show the sub connections", "chkLoadSubConnectionInTreeView");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreTreeViewOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        private void AddLabel(string text, string name)
        {
            // The label's name replaces the first three characters of the control's name with lbl,
            // so nudTreeViewItemIndent gives lblTreeViewItemIndent. A name shorter than three
            // characters makes Substring throw.
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        private NumericUpDown AddNumeric(string text, string name, int minimum, int maximum)
        {
            // The label is added before the numeric field so that it sits directly above it in the
            // top-down flow.
            this.AddLabel(text, name);
            var numeric = new NumericUpDown { Minimum = minimum, Maximum = maximum, Name = name, Width = 100 };
            this.pnlOptions.Controls.Add(numeric);
            return numeric;
        }

        #endregion Methods
    }
}
