/*
 * Shows a database server data source's server, database, authentication, cloud option and
 * timeouts in a read-only grid. DoInitializeComponent adds text rows and check box rows in display
 * order. The integrated security check box sits between the database row and the user row.
 * LoadDataSource copies each setting into its control after the base load, and turns the numeric
 * timeouts into text.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the settings of a SQL Server data source: the server, the database and the authentication.
    /// </summary>
    public class FreSQLServerDataSource : FreBaseDataSource
    {
        #region Fields

        private TableLayoutPanel tblSettings;
        private TextBox txtServer;
        private TextBox txtDatabase;
        private CheckBox chkIntegratedSecurity;
        private TextBox txtUser;
        private CheckBox chkSqlAzure;
        private TextBox txtTimeout;
        private TextBox txtCommandTimeout;

        #endregion

        #region Properties

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.SQLServer; }
        }

        #endregion

        #region Methods

        public override void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            base.LoadDataSource(dataSource);
            var source = dataSource as SQLServerConnectionDataSource;
            // A source of another type returns here and leaves every control unchanged.
            if (source == null)
            {
                return;
            }

            this.txtServer.Text = source.Server;
            this.txtDatabase.Text = source.Database;
            // Both check boxes ignore clicks, so they change only here.
            this.chkIntegratedSecurity.Checked = source.IntegratedSecurity;
            this.txtUser.Text = source.User;
            this.chkSqlAzure.Checked = source.SqlAzure;
            // The timeouts are numbers and are shown through ToString.
            this.txtTimeout.Text = source.Timeout.ToString();
            this.txtCommandTimeout.Text = source.CommandTimeout.ToString();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.txtServer = this.AddRow("Server", "txtServer");
            this.txtDatabase = this.AddRow("Database", "txtDatabase");
            this.chkIntegratedSecurity = this.AddCheckBox("Integrated security", "chkIntegratedSecurity");
            this.txtUser = this.AddRow("User name", "txtUser");
            this.chkSqlAzure = this.AddCheckBox("SQL Azure", "chkSqlAzure");
            this.txtTimeout = this.AddRow("Timeout", "txtTimeout");
            this.txtCommandTimeout = this.AddRow("Command timeout", "txtCommandTimeout");
            this.Controls.Add(this.tblSettings);
            this.Name = "FreSQLServerDataSource";
        }

        private TextBox AddRow(string caption, string name)
        {
            // The label name drops the three-character prefix, so txtDatabase gives lblDatabase.
            var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbl" + name.Substring(3), Text = caption };
            var textBox = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Name = name, ReadOnly = true };
            this.tblSettings.Controls.Add(label, 0, this.tblSettings.RowCount);
            this.tblSettings.Controls.Add(textBox, 1, this.tblSettings.RowCount);
            // Raised once per row, after both the label and the text box are added.
            this.tblSettings.RowCount++;
            return textBox;
        }

        private CheckBox AddCheckBox(string caption, string name)
        {
            // AutoCheck off keeps the shown value from being changed by a click.
            var checkBox = new CheckBox { AutoCheck = false, AutoSize = true, Name = name, Text = caption };
            // The check box takes only the value column and acts as its own caption.
            this.tblSettings.Controls.Add(checkBox, 1, this.tblSettings.RowCount);
            this.tblSettings.RowCount++;
            return checkBox;
        }

        #endregion
    }
}
