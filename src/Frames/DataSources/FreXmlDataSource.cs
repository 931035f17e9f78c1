/*
 * Shows an XML data source's file name and its auto-refresh flag in a read-only two-column table.
 * DoInitializeComponent adds a text row and a check-box row in that order and stores both
 * controls. LoadDataSource then copies the source's values into them, so it needs the controls to
 * exist first.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the settings of an XML data source: the file and whether it is refreshed when it changes.
    /// </summary>
    public class FreXmlDataSource : FreBaseDataSource
    {
        #region Fields

        private TableLayoutPanel tblSettings;
        private TextBox txtFileName;
        private CheckBox chkAutoRefresh;

        #endregion

        #region Properties

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.Xml; }
        }

        #endregion

        #region Methods

        public override void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            base.LoadDataSource(dataSource);
            var source = dataSource as XmlConnectionDataSource;
            // A source that is not an XML source leaves both controls as they were.
            if (source == null)
            {
                return;
            }

            this.txtFileName.Text = source.FileName;
            this.chkAutoRefresh.Checked = source.AutoRefresh;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.txtFileName = this.AddRow("File name", "txtFileName");
            this.chkAutoRefresh = this.AddCheckBox("Auto refresh", "chkAutoRefresh");
            this.Controls.Add(this.tblSettings);
            this.Name = "FreXmlDataSource";
        }

        /// <summary>
        /// Puts a label in column 0 and a read-only text box in column 1 of the current RowCount
        /// row, then increments RowCount. The label is named by replacing the first three
        /// characters, so "txtFileName" becomes "lblFileName".
        /// </summary>
        private TextBox AddRow(string caption, string name)
        {
            var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbl" + name.Substring(3), Text = caption };
            var textBox = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Name = name, ReadOnly = true };
            this.tblSettings.Controls.Add(label, 0, this.tblSettings.RowCount);
            this.tblSettings.Controls.Add(textBox, 1, this.tblSettings.RowCount);
            this.tblSettings.RowCount++;
            return textBox;
        }

        /// <summary>
        /// The check box sits in column 1 of a new row with column 0 left empty. AutoCheck false
        /// stops user clicks from changing it, so it only reflects the loaded value.
        /// </summary>
        private CheckBox AddCheckBox(string caption, string name)
        {
            var checkBox = new CheckBox { AutoCheck = false, AutoSize = true, Name = name, Text = caption };
            this.tblSettings.Controls.Add(checkBox, 1, this.tblSettings.RowCount);
            this.tblSettings.RowCount++;
            return checkBox;
        }

        #endregion
    }
}
