/*
 * Shows a server data source's server and user name, and whether the user is prompted for the name
 * and password. DoInitializeComponent fills a two-column grid row by row: two text rows through
 * AddRow, then two check box rows through AddCheckBox. LoadDataSource writes the settings into
 * those controls once the base class has loaded the source.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the settings of a server data source: the server and the user.
    /// </summary>
    public class FreRDMSDataSource : FreBaseDataSource
    {
        #region Fields

        private TableLayoutPanel tblSettings;
        private TextBox txtServer;
        private TextBox txtUserName;
        private CheckBox chkPromptForUserName;
        private CheckBox chkPromptForPassword;

        #endregion

        #region Properties

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.RDMS; }
        }

        #endregion

        #region Methods

        public override void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            base.LoadDataSource(dataSource);
            var source = dataSource as RDMSConnectionDataSource;
            // Other source types return early and leave the controls as they were.
            if (source == null)
            {
                return;
            }

            this.txtServer.Text = source.Server;
            this.txtUserName.Text = source.UserName;
            this.chkPromptForUserName.Checked = source.PromptForUserName;
            this.chkPromptForPassword.Checked = source.PromptForPassword;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.txtServer = this.AddRow("Server", "txtServer");
            this.txtUserName = this.AddRow("User name", "txtUserName");
            this.chkPromptForUserName = this.AddCheckBox("Prompt for the user name", "chkPromptForUserName");
            this.chkPromptForPassword = this.AddCheckBox("Prompt for the password", "chkPromptForPassword");
            this.Controls.Add(this.tblSettings);
            this.Name = "FreRDMSDataSource";
        }

        private TextBox AddRow(string caption, string name)
        {
            // txtServer gives lblServer: the first three characters of the name are replaced by
            // lbl.
            var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbl" + name.Substring(3), Text = caption };
            var textBox = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Name = name, ReadOnly = true };
            this.tblSettings.Controls.Add(label, 0, this.tblSettings.RowCount);
            this.tblSettings.Controls.Add(textBox, 1, this.tblSettings.RowCount);
            // Advanced once per row, after both controls are placed.
            this.tblSettings.RowCount++;
            return textBox;
        }

        private CheckBox AddCheckBox(string caption, string name)
        {
            // Clicks do not toggle it, so it always shows what LoadDataSource set.
            var checkBox = new CheckBox { AutoCheck = false, AutoSize = true, Name = name, Text = caption };
            this.tblSettings.Controls.Add(checkBox, 1, this.tblSettings.RowCount);
            this.tblSettings.RowCount++;
            return checkBox;
        }

        #endregion
    }
}
