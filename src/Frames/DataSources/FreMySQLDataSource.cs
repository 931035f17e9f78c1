/*
 * Shows the connection settings of a database data source in a read-only grid: host, port,
 * database, user, integrated security and two timeouts. DoInitializeComponent builds the rows
 * through AddRow and AddCheckBox in display order. LoadDataSource fills them after the base load.
 * The reported DataSourceType comes from a field that callers can change through
 * SetDataSourceType, so one frame can stand for more than one type.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the settings of a MySQL or MariaDB data source: the server, the database and the user.
    /// </summary>
    public class FreMySQLDataSource : FreBaseDataSource
    {
        #region Fields

        /// <summary>
        /// Starts as MySQL and is changed only by SetDataSourceType.
        /// </summary>
        private DataSourceType dataSourceType = DataSourceType.MySQL;
        private TableLayoutPanel tblSettings;
        private TextBox txtHost;
        private TextBox txtPort;
        private TextBox txtDatabase;
        private TextBox txtUser;
        private CheckBox chkIntegratedSecurity;
        private TextBox txtTimeout;
        private TextBox txtCommandTimeout;

        #endregion

        #region Properties

        public override DataSourceType DataSourceType
        {
            // Reports whatever type was last set, not one fixed value.
            get { return this.dataSourceType; }
        }

        #endregion

        #region Methods

        public override void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            base.LoadDataSource(dataSource);
            var source = dataSource as MySQLConnectionDataSource;
            if (source == null)
            {
                return;
            }

            this.txtHost.Text = source.Host;
            // Port and both timeouts are numbers, so they are turned into text for the boxes.
            this.txtPort.Text = source.Port.ToString();
            this.txtDatabase.Text = source.Database;
            this.txtUser.Text = source.User;
            this.chkIntegratedSecurity.Checked = source.IntegratedSecurity;
            this.txtTimeout.Text = source.Timeout.ToString();
            this.txtCommandTimeout.Text = source.CommandTimeout.ToString();
        }

        /// <summary>
        /// MariaDB data sources share this frame: the type tells which one it shows.
        /// </summary>
        public void SetDataSourceType(DataSourceType type)
        {
            // Any value is accepted, so the caller must pass a type that this frame can show.
            this.dataSourceType = type;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.txtHost = this.AddRow("Host", "txtHost");
            this.txtPort = this.AddRow("Port", "txtPort");
            this.txtDatabase = this.AddRow("Database", "txtDatabase");
            this.txtUser = this.AddRow("User name", "txtUser");
            this.chkIntegratedSecurity = this.AddCheckBox("Integrated security", "chkIntegratedSecurity");
            this.txtTimeout = this.AddRow("Timeout", "txtTimeout");
            this.txtCommandTimeout = this.AddRow("Command timeout", "txtCommandTimeout");
            this.Controls.Add(this.tblSettings);
            this.Name = "FreMySQLDataSource";
        }

        private TextBox AddRow(string caption, string name)
        {
            var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbl" + name.Substring(3), Text = caption };
            var textBox = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Name = name, ReadOnly = true };
            this.tblSettings.Controls.Add(label, 0, this.tblSettings.RowCount);
            this.tblSettings.Controls.Add(textBox, 1, this.tblSettings.RowCount);
            this.tblSettings.RowCount++;
            return textBox;
        }

        private CheckBox AddCheckBox(string caption, string name)
        {
            // AutoCheck off means a click does not toggle it; only LoadDataSource sets Checked.
            var checkBox = new CheckBox { AutoCheck = false, AutoSize = true, Name = name, Text = caption };
            // Placed in the value column with no label, since the check box carries its own
            // caption.
            this.tblSettings.Controls.Add(checkBox, 1, this.tblSettings.RowCount);
            this.tblSettings.RowCount++;
            return checkBox;
        }

        #endregion
    }
}
