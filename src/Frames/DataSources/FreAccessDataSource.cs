/*
 * Displays the file name and password-prompt flag of an Access data source in a two-row table
 * whose controls cannot be edited.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the settings of a Microsoft Access data source: the database file and the password prompt.
    /// </summary>
    public class FreAccessDataSource : FreBaseDataSource
    {
        #region Fields

        private CheckBox chkAlwaysAskForPassword;
        private TableLayoutPanel tblSettings;
        private TextBox txtFilename;

        #endregion

        #region Properties

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.Access; }
        }

        #endregion

        #region Methods

        public override void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            base.LoadDataSource(dataSource);
            var source = dataSource as AccessConnectionDataSource;
            // Other data source types are still stored by the base, but the controls keep their
            // previous values.
            if (source == null)
            {
                return;
            }

            this.txtFilename.Text = source.DBConnectionFileName;
            this.chkAlwaysAskForPassword.Checked = source.AlwaysAskForPassword;
        }

        /// <summary>
        /// The file name box is read-only and the check box is disabled, so the settings are shown
        /// but never edited here.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblSettings.Controls.Add(new Label { AutoSize = true, Anchor = AnchorStyles.Left, Name = "lblFilename", Text = "File name" }, 0, 0);
            this.txtFilename = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Name = "txtFilename", ReadOnly = true };
            this.tblSettings.Controls.Add(this.txtFilename, 1, 0);
            this.chkAlwaysAskForPassword = new CheckBox { AutoSize = true, Enabled = false, Name = "chkAlwaysAskForPassword", Text = "Always ask for the password" };
            this.tblSettings.Controls.Add(this.chkAlwaysAskForPassword, 1, 1);
            this.tblSettings.RowCount = 2;
            this.Controls.Add(this.tblSettings);
            this.Name = "FreAccessDataSource";
        }

        #endregion
    }
}
