/*
 * Lists the names of data sources that have an online backup in a one-column table handed to
 * FrmSelectFromList, and returns the chosen name. The public constructor builds the table and
 * chains to the private one, so the base class and this form share the same table instance.
 * LoadDataSources clears and refills that shared table.
 */
using System.Data;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    /// <summary>
    /// Picks one of the data source names that have an online backup.
    /// </summary>
    public class FrmRDMOSelectBackupDataSource : FrmSelectFromList
    {
        private readonly DataTable table;

        public FrmRDMOSelectBackupDataSource()
            : this(CreateTable())
        {
        }

        private FrmRDMOSelectBackupDataSource(DataTable table)
            : base("Online Backup", "Select the backup data source", null, table)
        {
            this.table = table;
        }

        public string SelectedDataSource
        {
            get
            {
                DataRow row = this.CurrentRow;
                // Returns an empty string, not null, when no row is current.
                return row == null ? string.Empty : (string)row["Name"];
            }
        }

        public void LoadDataSources()
        {
            this.table.Rows.Clear();
            foreach (string name in RDMOManager.GetBackupDataSources())
            {
                this.table.Rows.Add(name);
            }
        }

        private static DataTable CreateTable()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Name", typeof(string));
            return dataTable;
        }
    }
}
