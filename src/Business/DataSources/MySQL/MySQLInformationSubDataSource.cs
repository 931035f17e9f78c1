/*
 * Fills the information view for MySQL-based data sources, taking the schema and host from a MySQL
 * parent and labeling them as schema and host instead of the base labels.
 */
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Business.DataSources.MySQL
{
    public class MySQLInformationSubDataSource : InformationSubDataSource
    {
        protected override string Database
        {
            get
            {
                // Checking the parent type covers MariaDB too, since that data source derives from
                // MySQLConnectionDataSource.
                if (Parent is MySQLConnectionDataSource)
                {
                    return ((MySQLConnectionDataSource)Parent).Database;
                }
                return base.Database;
            }
        }

        protected override string DatabaseLabel
        {
            get { return UIResources.lblSchema; }
        }

        protected override string Server
        {
            get {
                if (Parent is MySQLConnectionDataSource)
                {
                    return ((MySQLConnectionDataSource)Parent).Host;
                }
                return base.Database;
            }
        }

        protected override string ServerLabel
        {
            get { return UIResources.lblHost; }
        }
    }
}
