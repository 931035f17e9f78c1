/*
 * A prompt with eight checkboxes, all checked at the start, and two radio buttons. Together they
 * choose the report's sections, whether empty sections and fields are skipped, and which entries
 * are reported. Callers read the results only through the read-only properties.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Options of the entry information report: the sections to print, whether empty sections
    /// and fields are skipped, and which entries are reported. ReportEntrySelection is null for
    /// all the entries of the data source.
    /// </summary>
    public class FrmEntryInformationReportOptions : FrmPromptBase
    {
        private CheckBox chkShowComputer;
        private CheckBox chkShowContact;
        private CheckBox chkShowCustomFields;
        private CheckBox chkShowNotes;
        private CheckBox chkShowPurchase;
        private CheckBox chkShowStatistics;
        private CheckBox chkSkipEmptyFields;
        private CheckBox chkSkipEmptyTabs;
        private RadioButton rbAllEntries;
        private RadioButton rbSelectedEntries;

        /// <summary>
        /// Yields SelectedEntriesInNavigationPane when that radio button is checked. It yields null
        /// when "All entries" is chosen, and the caller treats null as every entry.
        /// </summary>
        public ReportEntrySelectionType? ReportEntrySelection
        {
            get { return this.rbSelectedEntries.Checked ? ReportEntrySelectionType.SelectedEntriesInNavigationPane : (ReportEntrySelectionType?)null; }
        }

        public bool ShowComputer
        {
            get { return this.chkShowComputer.Checked; }
        }

        public bool ShowContact
        {
            get { return this.chkShowContact.Checked; }
        }

        public bool ShowCustomFields
        {
            get { return this.chkShowCustomFields.Checked; }
        }

        public bool ShowNotes
        {
            get { return this.chkShowNotes.Checked; }
        }

        public bool ShowPurchase
        {
            get { return this.chkShowPurchase.Checked; }
        }

        public bool ShowStatistics
        {
            get { return this.chkShowStatistics.Checked; }
        }

        public bool SkipEmptyFields
        {
            get { return this.chkSkipEmptyFields.Checked; }
        }

        public bool SkipEmptyTabs
        {
            get { return this.chkSkipEmptyTabs.Checked; }
        }

        /// <summary>
        /// The radio buttons go below the last checkbox. For example, if chkSkipEmptyFields.Bottom
        /// is 200, then top is 212, "Selected entries" sits at 212, "All entries" at 236, and the
        /// client height becomes 212 + 24 + 76 = 312. The client width is left unchanged.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.chkShowComputer = this.AddCheckedBox("chkShowComputer", "Computer");
            this.chkShowContact = this.AddCheckedBox("chkShowContact", "Contact");
            this.chkShowCustomFields = this.AddCheckedBox("chkShowCustomFields", "Custom fields");
            this.chkShowNotes = this.AddCheckedBox("chkShowNotes", "Notes");
            this.chkShowPurchase = this.AddCheckedBox("chkShowPurchase", "Purchase");
            this.chkShowStatistics = this.AddCheckedBox("chkShowStatistics", "Statistics");
            this.chkSkipEmptyTabs = this.AddCheckedBox("chkSkipEmptyTabs", "Skip empty sections");
            this.chkSkipEmptyFields = this.AddCheckedBox("chkSkipEmptyFields", "Skip empty fields");

            int top = this.chkSkipEmptyFields.Bottom + 12;
            this.rbSelectedEntries = new RadioButton { AutoSize = true, Checked = true, Location = new Point(this.chkSkipEmptyFields.Left, top), Name = "rbSelectedEntries", Text = "Selected entries in the navigation pane" };
            this.rbAllEntries = new RadioButton { AutoSize = true, Location = new Point(this.chkSkipEmptyFields.Left, top + 24), Name = "rbAllEntries", Text = "All entries" };
            Controls.Add(this.rbSelectedEntries);
            Controls.Add(this.rbAllEntries);
            ClientSize = new Size(ClientSize.Width, top + 24 + 76);
            Name = "FrmEntryInformationReportOptions";
            Text = "Entry Information Report";
        }

        /// <summary>
        /// Adds a checkbox through the base AddCheckBox and ticks it, so every option starts out
        /// enabled.
        /// </summary>
        private CheckBox AddCheckedBox(string name, string text)
        {
            CheckBox checkBox = AddCheckBox(name, text);
            checkBox.Checked = true;
            return checkBox;
        }
    }
}
