/*
 * Shows an object storage data source's access key ID, bucket and key name in a read-only grid.
 * DoInitializeComponent builds the three rows through AddRow in display order. LoadDataSource
 * fills them after the base load.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows the settings of an Amazon S3 data source: the access key, the bucket and the key name.
    /// </summary>
    public class FreS3DataSource : FreBaseDataSource
    {
        #region Fields

        private TableLayoutPanel tblSettings;
        private TextBox txtAccessKeyId;
        private TextBox txtBucketName;
        private TextBox txtKeyName;

        #endregion

        #region Properties

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.S3; }
        }

        #endregion

        #region Methods

        public override void LoadDataSource(BaseConnectionDataSource dataSource)
        {
            base.LoadDataSource(dataSource);
            var source = dataSource as S3ConnectionDataSource;
            // A source of another type leaves the boxes unchanged.
            if (source == null)
            {
                return;
            }

            this.txtAccessKeyId.Text = source.AccessKeyId;
            this.txtBucketName.Text = source.BucketName;
            this.txtKeyName.Text = source.KeyName;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.txtAccessKeyId = this.AddRow("Access key ID", "txtAccessKeyId");
            this.txtBucketName = this.AddRow("Bucket", "txtBucketName");
            this.txtKeyName = this.AddRow("Key name", "txtKeyName");
            this.Controls.Add(this.tblSettings);
            this.Name = "FreS3DataSource";
        }

        private TextBox AddRow(string caption, string name)
        {
            // The label name is lbl plus the text box name without its first three characters, so
            // txtBucketName gives lblBucketName.
            var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbl" + name.Substring(3), Text = caption };
            var textBox = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Name = name, ReadOnly = true };
            this.tblSettings.Controls.Add(label, 0, this.tblSettings.RowCount);
            this.tblSettings.Controls.Add(textBox, 1, this.tblSettings.RowCount);
            // Advanced only after both controls are in place, so each pair shares a row.
            this.tblSettings.RowCount++;
            return textBox;
        }

        #endregion
    }
}
