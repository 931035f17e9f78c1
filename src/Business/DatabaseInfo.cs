/*
 * Wraps one DatabaseInfo table row, exposing its columns as typed properties read and written by
 * name through the DataRowWrapper helpers, with FromDataRowView to wrap a bound view's row.
 */
using System;
using System.Data;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DatabaseInfo : DataRowWrapper
    {
        #region Constructors

        public DatabaseInfo(DataRow dataRow)
            : base(dataRow)
        {
        }

        public DatabaseInfo()
        {
        }

        #endregion Constructors

        #region Properties

        public string ConnectionCacheID
        {
            get { return GetStringField("ConnectionCacheID"); }
            set { SetStringField("ConnectionCacheID", value); }
        }

        /// <summary>
        /// Non-nullable int column, read with GetIntField.
        /// </summary>
        public int DatabaseVersion
        {
            get { return GetIntField("DatabaseVersion"); }
            set { SetIntField("DatabaseVersion", value); }
        }

        public Guid ID
        {
            get { return GetGuidField("ID"); }
            set { SetGuidField("ID", value); }
        }

        public string Settings
        {
            get { return GetStringField("Settings"); }
            set { SetStringField("Settings", value); }
        }

        public override string TableName
        {
            get
            {
                return "DatabaseInfo";
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A null view gives null; otherwise the wrapper is built on the view's underlying DataRow.
        /// </summary>
        public static DatabaseInfo FromDataRowView(DataRowView dataRowView)
        {
            if (dataRowView == null)
            {
                return null;
            }

            return new DatabaseInfo(dataRowView.Row);
        }

        #endregion Methods
    }
}
