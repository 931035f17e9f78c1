namespace Daldevel.RemoteDesktopManager.Business.DataObjects
{
    using System;
    using System.Data;
    using System.Xml.Serialization;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;

    public class TodoUsers : DataRowWrapper
    {
        #region constructors

        public TodoUsers(DataRow dataRow)
            : base(dataRow)
        {
        }

        public TodoUsers()
        {
            // Gives a new entry a defined ID column value before any other data is filled in.
            TodoUsersID = Guid.Empty;
        }

        #endregion constructors

        #region properties

        public Guid? TodoUsersConnectionID
        {
            get { return GetNullableGuidField("TodoUsersConnectionID"); }
            set { SetNullableGuidField("TodoUsersConnectionID", value); }
        }

        public Guid? TodoUsersTodoID
        {
            get { return GetNullableGuidField("TodoUsersTodoID"); }
            set { SetNullableGuidField("TodoUsersTodoID", value); }
        }

        public Guid? TodoUsersUserInfoID
        {
            get { return GetNullableGuidField("TodoUsersUserInfoID"); }
            set { SetNullableGuidField("TodoUsersUserInfoID", value); }
        }

        public DateTime? TodoUsersCreationDate
        {
            get { return GetNullableDateTimeField("TodoUsersCreationDate"); }
            set { SetNullableDateTimeField("TodoUsersCreationDate", value); }
        }

        public String TodoUsersComment
        {
            get { return GetStringField("TodoUsersComment"); }
            set { SetStringField("TodoUsersComment", value); }
        }

        public Guid TodoUsersID
        {
            get { return GetGuidField("TodoUsersID"); }
            set { SetGuidField("TodoUsersID", value); }
        }

        public DateTime? TodoUsersModifiedDate
        {
            get { return GetNullableDateTimeField("TodoUsersModifiedDate"); }
            set { SetNullableDateTimeField("TodoUsersModifiedDate", value); }
        }

        public TodoStatus TodoUsersStatusValue
        {
            get { return (TodoStatus)TodoUsersStatus; }
            set { TodoUsersStatus = (int)value; }
        }

        public Int32 TodoUsersStatus
        {
            get { return GetIntField("TodoUsersStatus"); }
            set { SetIntField("TodoUsersStatus", value); }
        }

        #endregion properties

        #region inherited

        /// <summary>
        /// Reports this wrapper's table name to the DataRowWrapper base.
        /// </summary>
        public override String TableName
        {
            get { return "TodoUsers"; }
        }

        #endregion

        #region static

        public static TodoUsers FromDataRow(DataRow dataRow)
        {
            // A null row gives null instead of a wrapper around nothing.
            if (dataRow == null)
            {
                return null;
            }

            return new TodoUsers(dataRow);
        }

        #endregion static
    }
}
