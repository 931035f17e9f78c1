/*
 * Typed view of one LogMessage row, built on the DataRowWrapper column helpers. Integer columns
 * read DBNull as 0, the nullable Guid columns read it as null, and string columns read it as an
 * empty string. MessageTypeDescription turns the stored integer type into localized text.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Data;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class LogMessage : DataRowWrapper
    {
        /// <summary>
        /// Casts the stored integer to LogMessageType before lookup; a DBNull or deleted value
        /// reads as 0 and is looked up as that enum value.
        /// </summary>
        public string MessageTypeDescription
        {
            get
            {
                return LocalizationManager.GetEnumText((LogMessageType)MessageType);
            }
        }

        /// <summary>
        /// Wraps an existing row without running the AfterSetDataRow hook.
        /// </summary>
        public LogMessage(DataRow dataRow)
            : base(dataRow)
        {
        }
        /// <summary>
        /// Leaves the row unset; a DataRow must be assigned before any property is read or written.
        /// </summary>
        public LogMessage()
        {
        }

        /// <summary>
        /// Plain integer column; an unset or deleted value reads as 0.
        /// </summary>
        public int Category
        {
            get
            {
                return GetIntField("Category");
            }
            set
            {
                SetIntField("Category", value);
            }
        }

        public Guid? ContextID
        {
            get
            {
                return GetNullableGuidField("ContextID");
            }
            set
            {
                SetNullableGuidField("ContextID", value);
            }
        }

        /// <summary>
        /// Uses the non-nullable DateTime getter, so the column must hold a value; a deleted row
        /// reads as DateTime.MinValue.
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                return GetDateTimeField("CreationDate");
            }
            set
            {
                SetDateTimeField("CreationDate", value);
            }
        }

        /// <summary>
        /// A deleted row reads as Guid.Empty; other values go through StringUtils.ToGuid.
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

        public string Message
        {
            get
            {
                return GetStringField("Message");
            }
            set
            {
                SetStringField("Message", value);
            }
        }

        /// <summary>
        /// Stored as an integer, so any value can be set, including one with no matching
        /// LogMessageType member.
        /// </summary>
        public int MessageType
        {
            get
            {
                return GetIntField("MessageType");
            }
            set
            {
                SetIntField("MessageType", value);
            }
        }

        public string ServerName
        {
            get
            {
                return GetStringField("ServerName");
            }
            set
            {
                SetStringField("ServerName", value);
            }
        }

        public string Title
        {
            get
            {
                return GetStringField("Title");
            }
            set
            {
                SetStringField("Title", value);
            }
        }

        /// <summary>
        /// Null when unset or the row is deleted, and writing null stores DBNull.
        /// </summary>
        public Guid? UserID
        {
            get
            {
                return GetNullableGuidField("UserID");
            }
            set
            {
                SetNullableGuidField("UserID", value);
            }
        }

        /// <summary>
        /// A DBNull value reads as an empty string, while a deleted row reads as null.
        /// </summary>
        public string UserName
        {
            get
            {
                return GetStringField("UserName");
            }
            set
            {
                SetStringField("UserName", value);
            }
        }

        /// <summary>
        /// Fixed table name for this type, replacing the base class's empty string.
        /// </summary>
        public override string TableName
        {
            get
            {
                return "LogMessage";
            }
        }

        /// <summary>
        /// Maps a null view to null and otherwise wraps the view's underlying Row, so edits go to
        /// the same row the view shows.
        /// </summary>
        public static LogMessage FromDataRowView(DataRowView dataRowView)
        {
            if (dataRowView == null)
            {
                return null;
            }
            return new LogMessage(dataRowView.Row);
        }
    }
}
