using System;
using System.Data;

namespace Daldevel.RemoteDesktopManager.Business.DataObjects
{
    public class Todo : DataRowWrapper
    {
        /// <summary>
        /// Wraps an existing row; the AfterSetDataRow hook is not run on this path.
        /// </summary>
        public Todo(DataRow dataRow)
            : base(dataRow)
        {
        }

        /// <summary>
        /// Sets UserInfoID through the base setter, which writes straight into the wrapped row.
        /// </summary>
        public Todo()
        {
            UserInfoID = Guid.Empty;
        }

        /// <summary>
        /// Returns null when the row is deleted or the column holds DBNull, and writing null stores
        /// DBNull.
        /// </summary>
        public Guid? ConnectionID
        {
            get
            {
                return GetNullableGuidField("ConnectionID");
            }
            set
            {
                SetNullableGuidField("ConnectionID", value);
            }
        }

        public DateTime? CreationDate
        {
            get
            {
                return GetNullableDateTimeField("CreationDate");
            }
            set
            {
                SetNullableDateTimeField("CreationDate", value);
            }
        }

        /// <summary>
        /// GetStringField calls ToString on the cell, so a DBNull Data value reads as an empty
        /// string rather than null.
        /// </summary>
        public string Data
        {
            get
            {
                return GetStringField("Data");
            }
            set
            {
                SetStringField("Data", value);
            }
        }

        public DateTime? DueDate
        {
            get
            {
                return GetNullableDateTimeField("DueDate");
            }
            set
            {
                SetNullableDateTimeField("DueDate", value);
            }
        }

        /// <summary>
        /// Non-nullable: a deleted row reads as Guid.Empty, and any other value is converted by
        /// StringUtils.ToGuid.
        /// </summary>
        public Guid ID
        {
            get
            {
                return GetGuidField("ID");
            }
            set
            {
                SetGuidField("ID", value);
            }
        }

        public DateTime? ModifiedDate
        {
            get
            {
                return GetNullableDateTimeField("ModifiedDate");
            }
            set
            {
                SetNullableDateTimeField("ModifiedDate", value);
            }
        }

        public string Name
        {
            get
            {
                return GetStringField("Name");
            }
            set
            {
                SetStringField("Name", value);
            }
        }

        public Guid? PrimaryTodoUsersID
        {
            get
            {
                return GetNullableGuidField("PrimaryTodoUsersID");
            }
            set
            {
                SetNullableGuidField("PrimaryTodoUsersID", value);
            }
        }

        /// <summary>
        /// Null when unset or deleted, otherwise the cell converted with Convert.ToInt32.
        /// </summary>
        public int? Priority
        {
            get
            {
                return GetNullableIntField("Priority");
            }
            set
            {
                SetNullableIntField("Priority", value);
            }
        }

        public override string TableName
        {
            get
            {
                return "Todo";
            }
        }

        public Guid UserInfoID
        {
            get
            {
                return GetGuidField("UserInfoID");
            }
            set
            {
                SetGuidField("UserInfoID", value);
            }
        }

        /// <summary>
        /// Maps a null row to null instead of creating a wrapper around nothing, so callers can
        /// pass a lookup result straight in.
        /// </summary>
        public static Todo FromDataRow(DataRow dataRow)
        {
            if (dataRow == null)
            {
                return null;
            }
            return new Todo(dataRow);
        }
    }
}
