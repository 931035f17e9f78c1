/*
 * Wraps one UserGroupInfo table row, holding UserInfoID and GroupInfoID references, add, edit and
 * delete flags and a Settings string, all exposed as typed properties read and written by column
 * name through the DataRowWrapper helpers.
 */
using System;
using System.Data;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class UserGroupInfo : DataRowWrapper
    {
        #region Constructors

        public UserGroupInfo(DataRow dataRow)
            : base(dataRow)
        {
        }

        public UserGroupInfo()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// CanAdd, CanDelete and CanEdit are non-nullable bool columns, each read and written by
        /// its own column name.
        /// </summary>
        public bool CanAdd
        {
            get { return GetBoolField("CanAdd"); }
            set { SetBoolField("CanAdd", value); }
        }

        public bool CanDelete
        {
            get { return GetBoolField("CanDelete"); }
            set { SetBoolField("CanDelete", value); }
        }

        public bool CanEdit
        {
            get { return GetBoolField("CanEdit"); }
            set { SetBoolField("CanEdit", value); }
        }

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

        /// <summary>
        /// Nullable Guid, unlike the required ID and DataSourceID; null means no group is set.
        /// </summary>
        public Guid? GroupInfoID
        {
            get { return GetNullableGuidField("GroupInfoID"); }
            set { SetNullableGuidField("GroupInfoID", value); }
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

        /// <summary>
        /// Nullable Guid; null means no user is set.
        /// </summary>
        public Guid? UserInfoID
        {
            get { return GetNullableGuidField("UserInfoID"); }
            set { SetNullableGuidField("UserInfoID", value); }
        }

        public override string TableName
        {
            get
            {
                return "UserGroupInfo";
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A null view gives null; otherwise the wrapper is built on the view's DataRow.
        /// </summary>
        public static UserGroupInfo FromDataRowView(DataRowView dataRowView)
        {
            if (dataRowView == null)
            {
                return null;
            }

            return new UserGroupInfo(dataRowView.Row);
        }

        #endregion Methods
    }
}
