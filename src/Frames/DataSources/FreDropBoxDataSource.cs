/*
 * Shows the account, folder and file of one data source in a read-only grid. DoInitializeComponent
 * adds the rows through AddRow in top-to-bottom order. LoadDataSource fills them after the base
 * class has loaded the source.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the settings of a Dropbox data source: the account, the folder and the file.
    /// </summary>
    public class FreDropBoxDataSource : FreBaseDataSource
    {
        #region Fields

        private TableLayoutPanel tblSettings;
        private TextBox txtEmail;
        private TextBox txtDirectory;
        private TextBox txtFileName;

        #endregion

        #region Properties

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.DropBox; }
        }

        #endregion

        #region Methods

        public override void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            base.LoadDataSource(dataSource);
            var source = dataSource as DropBoxConnectionDataSource;
            // A source of another type leaves the boxes unchanged.
            if (source == null)
            {
                return;
            }

            this.txtEmail.Text = source.Email;
            this.txtDirectory.Text = source.Directory;
            this.txtFileName.Text = source.FileName;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.txtEmail = this.AddRow("E-mail", "txtEmail");
            this.txtDirectory = this.AddRow("Directory", "txtDirectory");
            this.txtFileName = this.AddRow("File name", "txtFileName");
            this.Controls.Add(this.tblSettings);
            this.Name = "FreDropBoxDataSource";
        }

        private TextBox AddRow(string caption, string name)
        {
            // The label name comes from the text box name minus its first three characters, so
            // txtEmail gives lblEmail.
            var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbl" + name.Substring(3), Text = caption };
            var textBox = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Name = name, ReadOnly = true };
            this.tblSettings.Controls.Add(label, 0, this.tblSettings.RowCount);
            this.tblSettings.Controls.Add(textBox, 1, this.tblSettings.RowCount);
            // Raised after both controls are added, so each call fills exactly one row.
            this.tblSettings.RowCount++;
            return textBox;
        }

        #endregion
    }
}
