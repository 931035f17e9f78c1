/*
 * Shows, in a read-only grid, the log rows that the current data source returns for one entry,
 * filtered by the entry's ID.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// The log of an entry (openings, closings, comments) read from the data source.
    /// </summary>
    public class FreConnectionLogList : FreBase
    {
        #region Fields

        private DataGridView dgLogs;

        #endregion Fields

        #region Methods

        public void LoadConnectionInControls(Connection connection)
        {
            BaseConnectionDataSource dataSource = ConnectionManager.DataSource;
            // With no entry, no data source, no log, or a log that is not supported, the grid is
            // emptied rather than left showing the previous entry's rows.
            if (connection == null || dataSource == null || dataSource.Log == null || !dataSource.Log.IsSupported)
            {
                this.dgLogs.DataSource = null;
                return;
            }

            this.dgLogs.DataSource = dataSource.Log.GetLog(new LogFilter { ConnectionID = connection.ID });
        }

        protected override void DoInitializeComponent()
        {
            this.dgLogs = new DataGridView();
            SuspendLayout();
            this.dgLogs.AllowUserToAddRows = false;
            this.dgLogs.AllowUserToDeleteRows = false;
            this.dgLogs.Dock = DockStyle.Fill;
            this.dgLogs.Name = "dgLogs";
            this.dgLogs.ReadOnly = true;
            Controls.Add(this.dgLogs);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
