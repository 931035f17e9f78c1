/*
 * Each assignment of DataSet discards the current tabs and fills the tab control with one
 * read-only grid per table; assigning null leaves it empty. DoInitializeComponent creates the tab
 * control the setter relies on, so it must have run first.
 */
using System.Data;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms.Dialogs
{
    /// <summary>
    /// Shows every table of a data set, one tab each, in a read-only grid.
    /// </summary>
    public class FrmDataSetInspector : FrmBase
    {
        private DataSet dataSet;
        private TabControl tabControl;

        public DataSet DataSet
        {
            get { return this.dataSet; }
            set
            {
                this.dataSet = value;
                this.tabControl.TabPages.Clear();
                if (value == null)
                {
                    return;
                }

                foreach (DataTable table in value.Tables)
                {
                    var grid = new DataGridView();
                    grid.Dock = DockStyle.Fill;
                    grid.ReadOnly = true;
                    grid.AllowUserToAddRows = false;
                    grid.AllowUserToDeleteRows = false;
                    grid.DataSource = table;

                    // A table without a name gets the caption "Table", so several unnamed tables
                    // share that caption.
                    var page = new TabPage(string.IsNullOrEmpty(table.TableName) ? "Table" : table.TableName);
                    page.Controls.Add(grid);
                    this.tabControl.TabPages.Add(page);
                }
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.tabControl = new TabControl();
            this.tabControl.Dock = DockStyle.Fill;
            this.Controls.Add(this.tabControl);

            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Name = "FrmDataSetInspector";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Data Set Inspector";
        }
    }
}
