/*
 * Lazily resolves the Database that a sub data source works against. On first read it takes the
 * parent's database, or the default data source's database when there is no parent, and caches the
 * result. The field is NonSerialized, so a deserialized instance resolves it again. The setter
 * replaces the cached value directly.
 */
using System;
using System.Data.Common;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
   [Serializable]
    public partial class SubDataSource
    {
        [NonSerialized]
        private Database database = null;

        public Database Database
        {
            get
            {
                if (database == null)
                {
                    if (this.Parent != null)
                    {
                        database = this.Parent.Database;
                    }
                    else
                    {
                        database = DataSourceManager.GetDatasourceByKey(DataSourceManager.DefaultKey).Database;
                    }

                    return database;
                }
                return database;
            }
            set { database = value; }
        }

    }
}
