/*
 * Wraps one row of the ConnectionLog table and exposes its columns as typed properties, each read
 * and written by column name through the DataRowWrapper field helpers. Beside the stored columns
 * it derives Duration and two display strings from the start, end and active-time values.
 * FromDataRowView turns a bound DataRowView into a wrapper around that view's row.
 */
using System;
using System.Data;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The strings passed to the Get and Set helpers must match the table's column names exactly;
    /// renaming a property leaves the mapping alone, but changing a string here points that
    /// property at another column.
    /// </summary>
    public class ConnectionLog : DataRowWrapper
    {
        #region Constructors

        /// <summary>
        /// Wraps an existing row, for example the one FromDataRowView takes from a DataRowView.
        /// </summary>
        public ConnectionLog(DataRow dataRow)
            : base(dataRow)
        {
        }

        /// <summary>
        /// Leaves row setup to the base class's parameterless constructor.
        /// </summary>
        public ConnectionLog()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Whole seconds from StartDateTime to EndDateTime, or 0 while EndDateTime is null.
        /// Example: a start of 10:00:00 and an end of 10:01:30.9 give 90.9 seconds, and the int
        /// cast truncates that to 90. A null start falls back to DateTime.MinValue through
        /// GetValueOrDefault, so the difference then runs from year 1.
        /// </summary>
        public int Duration
        {
            get
            {
                if (!this.EndDateTime.HasValue)
                {
                    return 0;
                }

                return (int)(this.EndDateTime.Value - this.StartDateTime.GetValueOrDefault()).TotalSeconds;
            }
        }

        /// <summary>
        /// Reading current values of a Deleted DataRow throws in ADO.NET, so a deleted row gets an
        /// empty string before StartDateTime or EndDateTime is read; otherwise FormatManager builds
        /// the text from both nullable times.
        /// </summary>
        public string DurationText
        {
            get
            {
                if (this.DataRow.RowState == DataRowState.Deleted)
                {
                    return String.Empty;
                }

                return FormatManager.GetDurationText(this.StartDateTime, this.EndDateTime);
            }
        }

        /// <summary>
        /// Same deleted-row guard as DurationText, plus an empty string when ActiveTime is null, so
        /// FormatTimeSpan is only ever given a value.
        /// </summary>
        public string ActiveTimeText
        {
            get
            {
                if (this.DataRow.RowState == DataRowState.Deleted)
                {
                    return String.Empty;
                }

                if (!this.ActiveTime.HasValue)
                {
                    return String.Empty;
                }

                return FormatManager.FormatTimeSpan(this.ActiveTime.Value);
            }
        }

        /// <summary>
        /// Nullable int column; null means no active time was stored, which ActiveTimeText shows as
        /// empty text.
        /// </summary>
        public int? ActiveTime
        {
            get { return GetNullableIntField("ActiveTime"); }
            set { SetNullableIntField("ActiveTime", value); }
        }

        public int? ActivityDuration
        {
            get { return GetNullableIntField("ActivityDuration"); }
            set { SetNullableIntField("ActivityDuration", value); }
        }

        public int? CloseMode
        {
            get { return GetNullableIntField("CloseMode"); }
            set { SetNullableIntField("CloseMode", value); }
        }

        public string ClosePrompt
        {
            get { return GetStringField("ClosePrompt"); }
            set { SetStringField("ClosePrompt", value); }
        }

        public string Application
        {
            get { return GetStringField("Application"); }
            set { SetStringField("Application", value); }
        }

        public string Version
        {
            get { return GetStringField("Version"); }
            set { SetStringField("Version", value); }
        }

        public string Comment
        {
            get { return GetStringField("Comment"); }
            set { SetStringField("Comment", value); }
        }

        public Guid? ConnectionID
        {
            get { return GetNullableGuidField("ConnectionID"); }
            set { SetNullableGuidField("ConnectionID", value); }
        }

        public string ConnectionName
        {
            get { return GetStringField("ConnectionName"); }
            set { SetStringField("ConnectionName", value); }
        }

        public string ConnectionTypeName
        {
            get { return GetStringField("ConnectionTypeName"); }
            set { SetStringField("ConnectionTypeName", value); }
        }

        public decimal? Cost
        {
            get { return GetNullableDecimalField("Cost"); }
            set { SetNullableDecimalField("Cost", value); }
        }

        public DateTime CreationDate
        {
            get { return GetDateTimeField("CreationDate"); }
            set { SetDateTimeField("CreationDate", value); }
        }

        public Guid? CustomerID
        {
            get { return GetNullableGuidField("CustomerID"); }
            set { SetNullableGuidField("CustomerID", value); }
        }

        public string Data
        {
            get { return GetStringField("Data"); }
            set { SetStringField("Data", value); }
        }

        public Guid DataSourceID
        {
            get { return GetGuidField("DataSourceID"); }
            set { SetGuidField("DataSourceID", value); }
        }

        /// <summary>
        /// Local end time; Duration and DurationText read this and StartDateTime, not the UTC
        /// columns.
        /// </summary>
        public DateTime? EndDateTime
        {
            get { return GetNullableDateTimeField("EndDateTime"); }
            set { SetNullableDateTimeField("EndDateTime", value); }
        }

        /// <summary>
        /// Stored in its own column; nothing in this class converts between it and EndDateTime.
        /// </summary>
        public DateTime? EndDateTimeUTC
        {
            get { return GetNullableDateTimeField("EndDateTimeUTC"); }
            set { SetNullableDateTimeField("EndDateTimeUTC", value); }
        }

        public string GroupName
        {
            get { return GetStringField("GroupName"); }
            set { SetStringField("GroupName", value); }
        }

        public string HostName
        {
            get { return GetStringField("HostName"); }
            set { SetStringField("HostName", value); }
        }

        /// <summary>
        /// Non-nullable Guid key read with GetGuidField, unlike nullable Guid columns such as
        /// ConnectionID and CustomerID.
        /// </summary>
        public Guid ID
        {
            get { return GetGuidField("ID"); }
            set { SetGuidField("ID", value); }
        }

        public bool? IsEmbedded
        {
            get { return GetNullableBoolField("IsEmbedded"); }
            set { SetNullableBoolField("IsEmbedded", value); }
        }

        public string LoggedUserName
        {
            get { return GetStringField("LoggedUserName"); }
            set { SetStringField("LoggedUserName", value); }
        }

        public string MachineName
        {
            get { return GetStringField("MachineName"); }
            set { SetStringField("MachineName", value); }
        }

        public string ManualClosedBy
        {
            get { return GetStringField("ManualClosedBy"); }
            set { SetStringField("ManualClosedBy", value); }
        }

        /// <summary>
        /// Kept apart from EndDateTime; Duration does not read it.
        /// </summary>
        public DateTime? ManualEndDateTime
        {
            get { return GetNullableDateTimeField("ManualEndDateTime"); }
            set { SetNullableDateTimeField("ManualEndDateTime", value); }
        }

        public string Message
        {
            get { return GetStringField("Message"); }
            set { SetStringField("Message", value); }
        }

        public int? MessageType
        {
            get { return GetNullableIntField("MessageType"); }
            set { SetNullableIntField("MessageType", value); }
        }

        public int? OpenMode
        {
            get { return GetNullableIntField("OpenMode"); }
            set { SetNullableIntField("OpenMode", value); }
        }

        public string Prompt
        {
            get { return GetStringField("Prompt"); }
            set { SetStringField("Prompt", value); }
        }

        public Guid? SecurityGroup
        {
            get { return GetNullableGuidField("SecurityGroup"); }
            set { SetNullableGuidField("SecurityGroup", value); }
        }

        public DateTime? StartDateTime
        {
            get { return GetNullableDateTimeField("StartDateTime"); }
            set { SetNullableDateTimeField("StartDateTime", value); }
        }

        public DateTime? StartDateTimeUTC
        {
            get { return GetNullableDateTimeField("StartDateTimeUTC"); }
            set { SetNullableDateTimeField("StartDateTimeUTC", value); }
        }

        public string Status
        {
            get { return GetStringField("Status"); }
            set { SetStringField("Status", value); }
        }

        public bool? SupportClose
        {
            get { return GetNullableBoolField("SupportClose"); }
            set { SetNullableBoolField("SupportClose", value); }
        }

        public Guid? UserInfoID
        {
            get { return GetNullableGuidField("UserInfoID"); }
            set { SetNullableGuidField("UserInfoID", value); }
        }

        public string Username
        {
            get { return GetStringField("Username"); }
            set { SetStringField("Username", value); }
        }

        /// <summary>
        /// Names the table this wrapper maps to for the base class.
        /// </summary>
        public override string TableName
        {
            get
            {
                return "ConnectionLog";
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns null for a null view instead of throwing; otherwise wraps dataRowView.Row, the
        /// DataRow behind the view.
        /// </summary>
        public static ConnectionLog FromDataRowView(DataRowView dataRowView)
        {
            if (dataRowView == null)
            {
                return null;
            }

            return new ConnectionLog(dataRowView.Row);
        }

        #endregion Methods
    }
}
