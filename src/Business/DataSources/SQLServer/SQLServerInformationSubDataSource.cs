/*
 * Takes the server and database from the parent data source when that parent is a SQL Server
 * connection data source, and otherwise keeps the base class values.
 */
using System.Data.SqlClient;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources.SQLServer
{
    public class SQLServerInformationSubDataSource : InformationSubDataSource
    {
        /// <summary>
        /// Uses the parent's database so the information store follows the parent's connection
        /// settings.
        /// </summary>
        protected override string Database
        {
            get
            {
                if (Parent is SQLServerConnectionDataSource)
                {
                    return ((SQLServerConnectionDataSource)Parent).Database;
                }

                return base.Database;
            }
        }

        /// <summary>
        /// Same parent lookup as Database, falling back to the base value for other parent types.
        /// </summary>
        protected override string Server
        {
            get
            {
                if (Parent is SQLServerConnectionDataSource)
                {
                    return ((SQLServerConnectionDataSource)Parent).Server;
                }

                return base.Server;
            }
        }

        public SQLServerInformationSubDataSource()
            : base()
        {
        }
    }
}
