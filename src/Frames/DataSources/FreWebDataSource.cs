/*
 * Shows a web data source's file name, domain and user name in read-only text boxes.
 * DoInitializeComponent builds a two-column table with one AddRow call per setting, and
 * LoadDataSource copies the source's values into the boxes it created.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the settings of a web data source: the file address and the user.
    /// </summary>
    public class FreWebDataSource : FreBaseDataSource
    {
        #region Fields

        private TableLayoutPanel tblSettings;
        private TextBox txtFileName;
        private TextBox txtDomain;
        private TextBox txtUserName;

        #endregion

        #region Properties

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.Web; }
        }

        #endregion

        #region Methods

        public override void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            base.LoadDataSource(dataSource);
            var source = dataSource as WebConnectionDataSource;
            // For any other source type only the base part is loaded, and the boxes keep their
            // previous text.
            if (source == null)
            {
                return;
            }

            this.txtFileName.Text = source.FileName;
            this.txtDomain.Text = source.Domain;
            this.txtUserName.Text = source.UserName;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.txtFileName = this.AddRow("File name", "txtFileName");
            this.txtDomain = this.AddRow("Domain", "txtDomain");
            this.txtUserName = this.AddRow("User name", "txtUserName");
            this.Controls.Add(this.tblSettings);
            this.Name = "FreWebDataSource";
        }

        /// <summary>
        /// Each call fills the row numbered by RowCount, with the label in column 0 and the
        /// read-only box in column 1, then advances RowCount. The label name replaces the first
        /// three characters: "txtDomain" gives "lblDomain".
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

        #endregion
    }
}
