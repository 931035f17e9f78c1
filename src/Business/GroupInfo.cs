/*
 * Wraps one GroupInfo table row as typed properties read and written by column name through the
 * DataRowWrapper helpers. Besides the current values it exposes the name as last accepted through
 * OriginalName, and FromDataRowView wraps a bound view's row.
 */
using System;
using System.Data;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class GroupInfo : DataRowWrapper
    {
        #region Constructors

        public GroupInfo(DataRow dataRow)
            : base(dataRow)
        {
        }

        public GroupInfo()
        {
        }

        #endregion Constructors

        #region Properties

        public DateTime CreationDate
        {
            get { return GetDateTimeField("CreationDate"); }
            set { SetDateTimeField("CreationDate", value); }
        }

        public Guid DataSourceID
        {
            get { return GetGuidField("DataSourceID"); }
            set { SetGuidField("DataSourceID", value); }
        }

        public string Description
        {
            get { return GetStringField("Description"); }
            set { SetStringField("Description", value); }
        }

        public Guid ID
        {
            get { return GetGuidField("ID"); }
            set { SetGuidField("ID", value); }
        }

        public string Name
        {
            get { return GetStringField("Name"); }
            set { SetStringField("Name", value); }
        }

        public override string TableName
        {
            get
            {
                return "GroupInfo";
            }
        }

        /// <summary>
        /// Name from the row's Original version, or null when the row has none, as with a row added
        /// and not yet accepted; comparing it with Name shows whether the name changed since the
        /// last accept.
        /// </summary>
        public string OriginalName
        {
            get
            {
                if (!HasVersion(DataRowVersion.Original))
                {
                    return null;
                }

                return GetStringField("Name", DataRowVersion.Original);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A null view gives null; otherwise the wrapper is built on the view's DataRow.
        /// </summary>
        public static GroupInfo FromDataRowView(DataRowView dataRowView)
        {
            if (dataRowView == null)
            {
                return null;
            }

            return new GroupInfo(dataRowView.Row);
        }

        #endregion Methods
    }
}
