/*
 * Builds a read-only grid of captions and values for one kind of data source and fills it from a
 * loaded data source. DoInitializeComponent lays out two columns and adds rows top to bottom,
 * mostly through AddRow. LoadDataSource then copies the settings into those controls, so it relies
 * on the grid already existing.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the settings of an online drive data source: the server, the account and the file.
    /// </summary>
    public class FreDaldevelOnlineDriveDataSource : FreBaseDataSource
    {
        #region Fields

        /// <summary>
        /// Sits in the value column with no caption and is disabled, so only LoadDataSource changes
        /// its state.
        /// </summary>
        private CheckBox chkUseDefaultCredentials;
        private TableLayoutPanel tblSettings;
        private TextBox txtFilename;
        private TextBox txtServer;
        private TextBox txtUserName;

        #endregion

        #region Properties

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.DOD; }
        }

        #endregion

        #region Methods

        public override void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            base.LoadDataSource(dataSource);
            var source = dataSource as DaldevelOnlineDriveConnectionDataSource;
            // Any other data source type leaves the fields as they were after the base call.
            if (source == null)
            {
                return;
            }

            this.txtServer.Text = source.Server;
            this.chkUseDefaultCredentials.Checked = source.UseDefaultDaldevelOnlineCredentials;
            this.txtUserName.Text = source.UserName;
            this.txtFilename.Text = source.FileName;
        }

        /// <summary>
        /// The check box goes in with RowCount++ inside the call, so it takes the current row and
        /// the next AddRow starts one row lower.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.txtServer = this.AddRow("Server", "txtServer");
            this.chkUseDefaultCredentials = new CheckBox { AutoSize = true, Enabled = false, Name = "chkUseDefaultCredentials", Text = "Use the default online credentials" };
            this.tblSettings.Controls.Add(this.chkUseDefaultCredentials, 1, this.tblSettings.RowCount++);
            this.txtUserName = this.AddRow("User name", "txtUserName");
            this.txtFilename = this.AddRow("File name", "txtFilename");
            this.Controls.Add(this.tblSettings);
            this.Name = "FreDaldevelOnlineDriveDataSource";
        }

        private TextBox AddRow(string caption, string name)
        {
            // The label name replaces the first three characters of the text box name, so
            // txtServer gives lblServer; a name shorter than three characters throws.
            var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbl" + name.Substring(3), Text = caption };
            var textBox = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Name = name, ReadOnly = true };
            this.tblSettings.Controls.Add(label, 0, this.tblSettings.RowCount);
            this.tblSettings.Controls.Add(textBox, 1, this.tblSettings.RowCount);
            // Incremented only after both controls are placed, so the label and the text box share
            // one row.
            this.tblSettings.RowCount++;
            return textBox;
        }

        #endregion
    }
}
