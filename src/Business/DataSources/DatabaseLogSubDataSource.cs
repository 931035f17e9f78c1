/*
 * Deletes and backs up connection log rows up to a cutoff date for database-backed data sources,
 * and reports log deletion as supported. Both operations return false at once while offline.
 * Otherwise they open a connection from the data source, format the cutoff in a fixed
 * invariant-culture pattern and run a query with the same CreationDate <= ? filter, so a backup
 * taken before a delete with the same parameters holds the rows that the delete removes.
 */
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class DatabaseLogSubDataSource : LogSubDataSource
    {
        public override bool IsDeleteLogSupported { get { return true; } }

        public override bool BackupLogs(DeleteConnectionLogParameters parameter, DatabaseConnectionDataSource dataSource, string backupPath)
        {
            if (OfflineManager.IsOffline)
                return false;
            using (IDbConnection connection = dataSource.CreateDbConnection())
            {
                connection.Open();
                // The date is passed as text in yyyy-MM-dd HH:mm:ss form with the invariant
                // culture, so the value does not depend on the user's regional settings.
                IDbDataParameter[] dbCommandParameters = new IDbDataParameter[] 
                { 
                    dataSource.CreateParameter("@CreationDate", parameter.Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)),
                };
                DataTable dataTable = dataSource.GetData("SELECT * FROM ConnectionLog WHERE ConnectionLog.CreationDate <= ?", dbCommandParameters);
                // WriteXml(string) creates or overwrites the file at backupPath with the selected
                // rows.
                dataTable.WriteXml(backupPath);
                return true;
            }
        }

        public override bool DeleteLogs(DeleteConnectionLogParameters parameter, DatabaseConnectionDataSource dataSource)
        {
            if (OfflineManager.IsOffline)
                return false;
            using (IDbConnection connection = dataSource.CreateDbConnection())
            {
                connection.Open();
                IDbDataParameter[] dbCommandParameters = new IDbDataParameter[] 
                { 
                    dataSource.CreateParameter("@CreationDate", parameter.Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)),
                };
                dataSource.ExecuteNonQuery("DELETE FROM ConnectionLog WHERE ConnectionLog.CreationDate <= ?", dbCommandParameters);
                return true;
            }
        }
    }
}
