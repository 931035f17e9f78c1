/*
 * Shows the host, user and remote file of one data source in a read-only grid.
 * DoInitializeComponent builds the rows through AddRow, and LoadDataSource copies the matching
 * settings into them after the base load.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the settings of an FTP data source: the server, the user and the remote file.
    /// </summary>
    public class FreFtpDataSource : FreBaseDataSource
    {
        #region Fields

        private TableLayoutPanel tblSettings;
        private TextBox txtHost;
        private TextBox txtUserName;
        private TextBox txtFilename;

        #endregion

        #region Properties

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.Ftp; }
        }

        #endregion

        #region Methods

        public override void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            base.LoadDataSource(dataSource);
            var source = dataSource as FtpConnectionDataSource;
            // Other data source types return here and leave the boxes as they were.
            if (source == null)
            {
                return;
            }

            // The Host row shows the source's Path property.
            this.txtHost.Text = source.Path;
            this.txtUserName.Text = source.UserName;
            this.txtFilename.Text = source.Filename;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.txtHost = this.AddRow("Host", "txtHost");
            this.txtUserName = this.AddRow("User name", "txtUserName");
            this.txtFilename = this.AddRow("File name", "txtFilename");
            this.Controls.Add(this.tblSettings);
            this.Name = "FreFtpDataSource";
        }

        private TextBox AddRow(string caption, string name)
        {
            // txtHost gives the label name lblHost, because the first three characters are
            // dropped.
            var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbl" + name.Substring(3), Text = caption };
            var textBox = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Name = name, ReadOnly = true };
            this.tblSettings.Controls.Add(label, 0, this.tblSettings.RowCount);
            this.tblSettings.Controls.Add(textBox, 1, this.tblSettings.RowCount);
            // Moved on only after both controls are placed, so label and value stay on one row.
            this.tblSettings.RowCount++;
            return textBox;
        }

        #endregion
    }
}
