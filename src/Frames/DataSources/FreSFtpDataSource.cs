/*
 * Shows the host, port, user and remote file of a secure FTP data source in a read-only grid.
 * DoInitializeComponent adds the four rows through AddRow. LoadDataSource fills them after the
 * base load: the file name comes from the source itself, and the other three come from its nested
 * FtpConnection object.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the settings of an SFTP data source: the server, the user and the remote file.
    /// </summary>
    public class FreSFtpDataSource : FreBaseDataSource
    {
        #region Fields

        private TableLayoutPanel tblSettings;
        private TextBox txtHost;
        private TextBox txtPort;
        private TextBox txtUserName;
        private TextBox txtFilename;

        #endregion

        #region Properties

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.Sftp; }
        }

        #endregion

        #region Methods

        public override void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            base.LoadDataSource(dataSource);
            var source = dataSource as SFTPConnectionDataSource;
            // Other source types return here and leave the boxes unchanged.
            if (source == null)
            {
                return;
            }

            // FtpConnection is read three times without a check, so it must be set on any source
            // that reaches this point.
            this.txtHost.Text = source.FtpConnection.Host;
            this.txtPort.Text = source.FtpConnection.Port.ToString();
            this.txtUserName.Text = source.FtpConnection.UserName;
            this.txtFilename.Text = source.Filename;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.txtHost = this.AddRow("Host", "txtHost");
            this.txtPort = this.AddRow("Port", "txtPort");
            this.txtUserName = this.AddRow("User name", "txtUserName");
            this.txtFilename = this.AddRow("File name", "txtFilename");
            this.Controls.Add(this.tblSettings);
            this.Name = "FreSFtpDataSource";
        }

        private TextBox AddRow(string caption, string name)
        {
            // For example, txtPort gives the label name lblPort.
            var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbl" + name.Substring(3), Text = caption };
            var textBox = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Name = name, ReadOnly = true };
            this.tblSettings.Controls.Add(label, 0, this.tblSettings.RowCount);
            this.tblSettings.Controls.Add(textBox, 1, this.tblSettings.RowCount);
            // Advanced after both controls are placed, so label and value share a row.
            this.tblSettings.RowCount++;
            return textBox;
        }

        #endregion
    }
}
