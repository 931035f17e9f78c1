/*
 * Records audit and diagnostic events. Entry, VPN, macro and administration events become records
 * that go to a plain-text connection log, the current data source's log, an offline queue, or, for
 * jump entries, a message sent over a virtual channel. Most entry methods run in the same order:
 * write the local text line, check that data-source logging is allowed, skip personal entries,
 * then write to the data source or queue offline. Error, info, debug and silent-error methods
 * write timestamped lines to log files and/or a local log store, depending on options. Grid
 * helpers reformat log rows by a chosen date kind and add computed text columns. Initialize hooks
 * the global exception handlers, and the nested Actions class shows dialogs that view or edit
 * stored log records.
 */
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The class is static and keeps no state of its own. Every option, data source and offline
    /// flag is read from other managers on each call, so a changed option or data source affects
    /// the next call.
    /// </summary>
    public static class LogManager
    {

        /// <summary>
        /// Base record for every audit event. It holds the data source id and a start time taken
        /// when the object is built. Subclass constructors set the message text and, for closing
        /// events, the end times.
        /// </summary>
        public class LogAuditInfo
        {
            public LogAuditInfo(string dataSourceId)
            {
                DataSourceID = dataSourceId;
                // Both start times are taken when the object is created. Anything that needs a
                // different start, such as a record rebuilt from a jump message, must overwrite
                // them afterwards.
                StartDateTime = DateTime.Now;
                StartDateTimeUtc = DateTime.Now.ToUniversalTime();
            }

            /// <summary>
            /// Chains to the id-only constructor, so the start times are stamped before Message is
            /// assigned.
            /// </summary>
            public LogAuditInfo(string dataSourceId, string message)
                : this(dataSourceId)
            {
                Message = message;
            }

            public string Comment { get; set; }

            public string DataSourceID { get; private set; }

            /// <summary>
            /// The end times stay null until something fills them. The close and VPN-close
            /// constructors stamp them, and the jump conversions copy them across.
            /// </summary>
            public DateTime? EndDateTime { get; set; }

            public DateTime? EndDateTimeUtc { get; set; }

            public bool IsOffline { get; set; }

            /// <summary>
            /// The protected setter lets only constructors in this hierarchy set the text, and the
            /// most derived constructor runs last and wins. For example,
            /// LogConnectionShortcutAddedInfo first gets "New entry added" from its base, then
            /// replaces it with "New entry shortcut added".
            /// </summary>
            public string Message { get; protected set; }

            public DateTime StartDateTime { get; set; }

            public DateTime StartDateTimeUtc { get; set; }
        }

        /// <summary>
        /// Audit record for user, security group and role changes. It carries the name of the
        /// affected object and the kind of change, and the message text is derived from that kind
        /// unless the caller supplies one.
        /// </summary>
        public class LogAdministrationAuditInfo : LogAuditInfo
        {
            public LogAdministrationAuditInfo(string dataSourceId, ConnectionLogMessage logMessage, string name, string message = null)
                : base(dataSourceId)
            {
                // Only null selects the built-in text. Any other value, including an empty string,
                // is stored as given. LogUserAdded passes its details here, so a user-added record
                // that has details stores them instead of "User added".
                if (message == null)
                {
                    Message = GetMessage(logMessage);
                }
                else
                {
                    Message = message;
                }

                Name = name;
                LogMessage = logMessage;
            }

            public ConnectionLogMessage LogMessage { get; protected set; }

            public string Name { get; private set; }

            /// <summary>
            /// Maps the nine administration kinds to fixed English text. Any other
            /// ConnectionLogMessage value yields an empty string rather than an exception.
            /// </summary>
            private static string GetMessage(ConnectionLogMessage logMessage)
            {
                switch (logMessage)
                {
                    case ConnectionLogMessage.UserAdded:
                        return "User added";
                    case ConnectionLogMessage.UserDeleted:
                        return "User deleted";
                    case ConnectionLogMessage.UserEdited:
                        return "User edited";
                    case ConnectionLogMessage.SecurityGroupAdded:
                        return "Security group added";
                    case ConnectionLogMessage.SecurityGroupDeleted:
                        return "Security group deleted";
                    case ConnectionLogMessage.SecurityGroupEdited:
                        return "Security group edited";
                    case ConnectionLogMessage.RoleAdded:
                        return "Role added";
                    case ConnectionLogMessage.RoleDeleted:
                        return "Role deleted";
                    case ConnectionLogMessage.RoleEdited:
                        return "Role edited";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Base for records about a single entry. Connection can be null, for example when a jump
        /// message names a connection that is no longer being watched, so code that reads it checks
        /// for null first.
        /// </summary>
        public class LogConnectionInfo : LogAuditInfo
        {
            public LogConnectionInfo(Connection connection, string dataSourceId)
                : base(dataSourceId)
            {
                Connection = connection;
            }

            public LogConnectionInfo(Connection connection, string dataSourceId, string message)
                : this(connection, dataSourceId)
            {
                Message = message;
            }

            public Connection Connection { get; private set; }

        }

        /// <summary>
        /// Also the base of the exported and shortcut-added records. Those pass through "New entry
        /// added" before their own constructors replace it.
        /// </summary>
        public class LogConnectionAddedInfo : LogConnectionInfo
        {
            public LogConnectionAddedInfo(Connection connection, string dataSourceId)
                : base(connection, dataSourceId)
            {
                Message = "New entry added";
            }
        }

        public class LogConnectionClosedInfo : LogConnectionInfo
        {
            /// <summary>
            /// The comment argument is stored as ClosePrompt, not as the inherited Comment. The end
            /// times are stamped here, so a close record always has an end time even when the
            /// caller supplies none.
            /// </summary>
            public LogConnectionClosedInfo(string resultId, string dataSourceId, Connection connection, string comment, int? activeTime)
                : base(connection, dataSourceId)
            {
                ResultID = resultId;
                ClosePrompt = comment;
                ActiveTime = activeTime;

                // Two separate clock reads are used, so the local and UTC end times can differ by
                // the time between the calls.
                EndDateTime = DateTime.Now;
                EndDateTimeUtc = DateTime.UtcNow;
            }

            public int? ActiveTime { get; set; }
            /// <summary>
            /// Left at the enum's default value unless a caller sets it. LogConnectionClosedManual
            /// sets it to Manual.
            /// </summary>
            public LogConnectionClosedMode CloseMode { get; set; }
            public string ClosePrompt { get; private set; }

            public string ResultID { get; private set; }

            /// <summary>
            /// Rebuilds a close record from a received jump message. The connection is recovered
            /// through OpenedConnectionManager by connection id and is null when there is no
            /// watcher or the watcher has no result. A null message gives a null record.
            /// </summary>
            public static LogConnectionClosedInfo FromJumpMessageLogInformation(JumpMessage.LogInformation logInformation)
            {
                if (logInformation == null)
                {
                    return null;
                }

                ConnectionWatcher watcher = OpenedConnectionManager.Find(logInformation.ConnectionID);

                Connection connection = watcher != null && watcher.ConnectionResult != null ? watcher.ConnectionResult.Connection : null;

                // The constructor stamps the end times with the current time. The checks below
                // replace them with the sender's times when those are present, so a missing sender
                // time falls back to the moment of rebuilding.
                LogConnectionClosedInfo logInfo = new LogConnectionClosedInfo(logInformation.ResultID, logInformation.DataSourceID, connection, logInformation.ClosePrompt, logInformation.ActiveTime);

                if (logInformation.EndDateTime != null)
                {
                    logInfo.EndDateTime = logInformation.EndDateTime.Value;
                }

                if (logInformation.EndDateTimeUtc != null)
                {
                    logInfo.EndDateTimeUtc = logInformation.EndDateTimeUtc.Value;
                }

                return logInfo;
            }

            /// <summary>
            /// Converts the record to the form that LogConnectionClosed sends over the virtual
            /// channel. Without a connection, both ids become Guid.Empty and DataSourceID becomes
            /// null. DataSourceID is read from the connection's jump command, not from this
            /// record's own DataSourceID.
            /// </summary>
            public JumpMessage.LogInformation ToJumpMessageLogInformation()
            {
                Connection connection = Connection;

                // The connection's JumpCommand is read without a null check, so any entry with a
                // connection is expected to carry one. The parent id falls back to Guid.Empty when
                // the command has no parent connection.
                Guid parentConnectionId = connection != null && connection.JumpCommand.ParentConnection != null ? connection.JumpCommand.ParentConnection.ID : Guid.Empty;
                Guid connectionId = connection != null ? connection.ID : Guid.Empty;

                return new JumpMessage.LogInformation
                {
                    ConnectionID = connectionId,
                    DataSourceID = connection != null ? connection.JumpCommand.DataSourceID : null,
                    ParentConnectionID = parentConnectionId,
                    ResultID = ResultID,
                    ClosePrompt = ClosePrompt,
                    ActiveTime = ActiveTime,
                    EndDateTime  = EndDateTime,
                    EndDateTimeUtc = EndDateTimeUtc,
                    JumpLogType = JumpLogType.Close,
                };
            }
        }

        public class LogConnectionCommentInfo : LogConnectionInfo
        {
            public LogConnectionCommentInfo(Connection connection, string dataSourceId, string comment)
                : base(connection, dataSourceId)
            {
                Message = comment;
            }
        }

        public class LogConnectionDeletedInfo : LogConnectionInfo
        {
            public LogConnectionDeletedInfo(Connection connection, string dataSourceId)
                : base(connection, dataSourceId)
            {
                Message = "Entry deleted";
            }
        }

        public class LogConnectionEditedInfo : LogConnectionInfo
        {
            public LogConnectionEditedInfo(Connection connection, string dataSourceId)
                : base(connection, dataSourceId)
            {
                Message = "Entry edited";
            }
        }

        public class LogConnectionExportedInfo : LogConnectionAddedInfo
        {
            public LogConnectionExportedInfo(Connection connection, string dataSourceId, LogConnectionExportedFormat format)
                : base(connection, dataSourceId)
            {
                Message = "Exported entry (" + format + ")";
            }
        }

        public class LogConnectionInformationInfo : LogConnectionInfo
        {
            public LogConnectionInformationInfo(Connection connection, string dataSourceId, string message)
                : base(connection, dataSourceId)
            {
                Message = message;
            }
        }

        /// <summary>
        /// Record for an opened or viewed entry. ResultID is a nullable Guid here, while the close
        /// record keeps its result id as a string. The jump conversions below translate between the
        /// string and the Guid.
        /// </summary>
        public class LogConnectionOpenedInfo : LogConnectionInfo
        {
            public LogConnectionOpenedInfo(Connection connection, string dataSourceId, string message, Guid? resultId)
                : base(connection, dataSourceId)
            {
                ResultID = resultId;
                Message = message;
            }

            public bool IsEmbedded { get; set; }

            public OpenConnectionMode OpenConnectionMode { get; set; }

            public string Prompt { get; set; }

            public Guid? ResultID { get; private set; }

            /// <summary>
            /// LogConnectionViewed sets this to false for view-only records. Otherwise it comes
            /// from the caller or from the jump message.
            /// </summary>
            public bool SupportClose { get; set; }

            /// <summary>
            /// Rebuilds an open record from a jump message. The connection is looked up by id the
            /// same way as for close records. A null or empty ResultID becomes null, and any other
            /// text is parsed by the Guid constructor, which throws FormatException on malformed
            /// text.
            /// </summary>
            public static LogConnectionOpenedInfo FromJumpMessageLogInformation(JumpMessage.LogInformation logInformation)
            {
                if (logInformation == null)
                {
                    return null;
                }

                ConnectionWatcher watcher = OpenedConnectionManager.Find(logInformation.ConnectionID);

                Connection connection = watcher != null && watcher.ConnectionResult != null ? watcher.ConnectionResult.Connection : null;

                // The end times are copied directly, nulls included. The start times below replace
                // the constructor's stamp only when present, so a message without a start time
                // keeps the time of rebuilding.
                LogConnectionOpenedInfo logInfo = new LogConnectionOpenedInfo(connection, logInformation.DataSourceID, logInformation.Message, string.IsNullOrEmpty(logInformation.ResultID) ? (Guid?)null : new Guid(logInformation.ResultID))
                {
                    Comment = logInformation.Comment,
                    EndDateTime = logInformation.EndDateTime,
                    EndDateTimeUtc = logInformation.EndDateTimeUtc,
                    IsEmbedded = logInformation.IsEmbedded,
                    OpenConnectionMode = logInformation.OpenConnectionMode,
                    Prompt = logInformation.Prompt,
                    SupportClose = logInformation.SupportClose
                };

                if (logInformation.StartDateTime != null)
                {
                    logInfo.StartDateTime = logInformation.StartDateTime.Value;
                }

                if (logInformation.StartDateTimeUtc != null)
                {
                    logInfo.StartDateTimeUtc = logInformation.StartDateTimeUtc.Value;
                }

                return logInfo;
            }

            /// <summary>
            /// Counterpart of FromJumpMessageLogInformation. JumpLogType.Open marks the message as
            /// an open record, as Close does in the close record's conversion.
            /// </summary>
            public JumpMessage.LogInformation ToJumpMessageLogInformation()
            {
                Connection connection = Connection;

                Guid parentConnectionId = connection != null && connection.JumpCommand.ParentConnection != null ? connection.JumpCommand.ParentConnection.ID : Guid.Empty;
                Guid connectionId = connection != null ? connection.ID : Guid.Empty;

                return new JumpMessage.LogInformation
                {
                    ConnectionID = connectionId,
                    ParentConnectionID = parentConnectionId,
                    DataSourceID = connection != null ? connection.JumpCommand.DataSourceID : null,
                    Comment = Comment,
                    EndDateTime = EndDateTime,
                    StartDateTime = StartDateTime,
                    StartDateTimeUtc = StartDateTimeUtc,
                    EndDateTimeUtc = EndDateTimeUtc,
                    IsEmbedded = IsEmbedded,
                    Message = Message,
                    OpenConnectionMode = OpenConnectionMode,
                    Prompt = Prompt,
                    ResultID = ResultID.HasValue && ResultID != Guid.Empty ? ResultID.ToString() : null,
                    SupportClose = SupportClose,
                    JumpLogType = JumpLogType.Open
                };
            }
        }

        public class LogConnectionShortcutAddedInfo : LogConnectionAddedInfo
        {
            public LogConnectionShortcutAddedInfo(Connection connection, string dataSourceId)
                : base(connection, dataSourceId)
            {
                Message = "New entry shortcut added";
            }
        }

        /// <summary>
        /// Derives from the deleted record, so its base message "Entry deleted" is replaced here.
        /// </summary>
        public class LogConnectionShortcutDeletedInfo : LogConnectionDeletedInfo
        {
            public LogConnectionShortcutDeletedInfo(Connection connection, string dataSourceId)
                : base(connection, dataSourceId)
            {
                Message = "Entry shortcut deleted";
            }
        }

        public class LogCredentialsSentToPluginInfo : LogConnectionInfo
        {
            public LogCredentialsSentToPluginInfo(Connection connection, string dataSourceId)
                : base(connection, dataSourceId)
            {
                Message = "Credentials sent to plugin";
            }
        }

        /// <summary>
        /// Message and Comment stay separate. The third LogMacroScriptToolExecution overload passes
        /// a caller comment, and the first leaves it null.
        /// </summary>
        public class LogMacroScriptToolExecutionInfo : LogConnectionInfo
        {
            public LogMacroScriptToolExecutionInfo(Connection connection, string dataSourceId, string message, string comment = null)
                : base(connection, dataSourceId)
            {
                Message = message;
                Comment = comment;
            }
        }

        /// <summary>
        /// Like the connection close record, this stamps both end times when it is constructed.
        /// </summary>
        public class LogVPNClosedInfo : LogConnectionInfo
        {
            public LogVPNClosedInfo(Connection connection, string dataSourceId)
                : base(connection, dataSourceId)
            {
                Message = "Close VPN";
                EndDateTime = DateTime.Now;
                EndDateTimeUtc = DateTime.UtcNow;
            }
        }

        public class LogVPNOpenedInfo : LogConnectionInfo
        {
            public LogVPNOpenedInfo(Connection connection, string dataSourceId)
                : base(connection, dataSourceId)
            {
                Message = "Open VPN";
            }
        }

        /// <summary>
        /// Gate checked by most entry and VPN methods before any data-source write. It requires the
        /// enterprise edition and a log that the current data source supports. It is evaluated on
        /// every access, so it follows edition or data-source changes.
        /// </summary>
        private static bool CanLogInDataSource
        {
            get
            {
                return RegistrationManager.IsEnterpriseEdition && ConnectionManager.DataSource.Log.IsSupported;
            }
        }

        /// <summary>
        /// Adds the computed text columns to a freshly loaded log table. DataTable.Columns.Add
        /// throws DuplicateNameException when a column name already exists, so each table must go
        /// through this only once, and it must not already contain a Duration column.
        /// </summary>
        public static void ApplyLogsCustomFields(DataTable dataTable)
        {
            ApplyDuration(dataTable);
            ApplyActiveTimeText(dataTable);
        }

        /// <summary>
        /// Returns false without calling the data source when there is no data source or the
        /// current user is not an administrator. Unlike DeleteConnectionLogs, it does not check
        /// IsDeleteLogSupported before calling BackupLogs.
        /// </summary>
        public static bool BackupConnectionLogs(DatabaseConnectionDataSource dataSource, DeleteConnectionLogParameters parameters, string backupPath)
        {
            if (dataSource == null || !SecurityManager.IsAdministrator)
            {
                return false;
            }

            return dataSource.Log.BackupLogs(parameters, dataSource, backupPath);
        }

        /// <summary>
        /// CellFormatting handler for a standard WinForms grid bound to log rows. Columns are
        /// matched by their control name (colStartDateTime and so on), while CustomDrawCellLogs
        /// matches by FieldName.
        /// </summary>
        public static void CellFormattingLogs(DataGridView dataGridView, DataGridViewCellFormattingEventArgs e, ConnectionLogGridDateKind connectionLogGridDateKind)
        {
            // Every string cell has CRLF pairs replaced by spaces so that multi-line messages stay
            // on one row. A lone "\n" is left as it is.
            if (e.Value is string)
            {
                e.Value = e.Value.ToString().Replace("\r\n", " ");
            }

            if (dataGridView.Columns[e.ColumnIndex].Name == "colStartDateTime" || dataGridView.Columns[e.ColumnIndex].Name == "colEndDateTime" || dataGridView.Columns[e.ColumnIndex].Name == "colActiveTime" || dataGridView.Columns[e.ColumnIndex].Name == "colDuration")
            {
                // If the grid row is not bound to a DataRowView, the method stops here. The string
                // flattening above still applies, but the date and time columns keep their raw
                // values.
                DataRowView row = dataGridView.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (row == null)
                {
                    return;
                }

                // A ConnectionLog wrapper is built from the bound DataRow for every formatted cell
                // in these four columns.
                ConnectionLog connectionLog = new ConnectionLog(row.Row);

                ConnectionLogGridDateKind dateKind = connectionLogGridDateKind;

                if (dataGridView.Columns[e.ColumnIndex].Name == "colStartDateTime")
                {
                    // OriginalTime shows the local time stored with the record, and UtcToLocalTime
                    // converts the stored UTC time to this machine's zone. Utc shows the UTC value
                    // unchanged, and Custom leaves e.Value alone so that the column's own format
                    // applies.
                    switch (dateKind)
                    {
                        case ConnectionLogGridDateKind.OriginalTime:
                            e.Value = connectionLog.StartDateTime;
                            break;
                        case ConnectionLogGridDateKind.UtcToLocalTime:
                            e.Value = DateUtils.ConvertUtcToLocalTime(connectionLog.StartDateTimeUTC);
                            break;
                        case ConnectionLogGridDateKind.Utc:
                            e.Value = connectionLog.StartDateTimeUTC;
                            break;
                        case ConnectionLogGridDateKind.Custom:
                            //let the original event do the format
                            break;
                    }
                }

                if (dataGridView.Columns[e.ColumnIndex].Name == "colEndDateTime")
                {
                    switch (dateKind)
                    {
                        case ConnectionLogGridDateKind.OriginalTime:
                            e.Value = connectionLog.EndDateTime;
                            break;
                        case ConnectionLogGridDateKind.UtcToLocalTime:
                            e.Value = DateUtils.ConvertUtcToLocalTime(connectionLog.EndDateTimeUTC);
                            break;
                        case ConnectionLogGridDateKind.Utc:
                            e.Value = connectionLog.EndDateTimeUTC;
                            break;
                        case ConnectionLogGridDateKind.Custom:
                            //let the original event do the format
                            break;
                    }
                }

                // The active-time and duration columns always show the text forms from
                // ConnectionLog, whatever the date kind.
                if (dataGridView.Columns[e.ColumnIndex].Name == "colActiveTime")
                {
                    e.Value = connectionLog.ActiveTimeText;
                }

                if (dataGridView.Columns[e.ColumnIndex].Name == "colDuration")
                {
                    e.Value = connectionLog.DurationText;
                }
            }
        }

        /// <summary>
        /// Custom-draw handler for the DevExpress grid, the counterpart of CellFormattingLogs. It
        /// changes only DisplayText and never the cell value. The grid rows here are expected to be
        /// ConnectionLog objects rather than DataRows, and any other row type leaves the date
        /// columns with their default text.
        /// </summary>
        public static void CustomDrawCellLogs(ColumnView columnView, RowCellCustomDrawEventArgs e, ConnectionLogGridDateKind connectionLogGridDateKind)
        {
            if (e.CellValue is string)
            {
                e.DisplayText = ((string)e.CellValue).Replace("\r\n", " ");
            }

            if (e.Column.FieldName == "StartDateTime" || e.Column.FieldName == "EndDateTime" || e.Column.FieldName == "ActiveTime" || e.Column.FieldName == "Duration")
            {
                ConnectionLog row = columnView.GetRow(e.RowHandle) as ConnectionLog;

                if (row == null)
                {
                    return;
                }

                ConnectionLogGridDateKind dateKind = connectionLogGridDateKind;

                if (e.Column.FieldName == "StartDateTime")
                {
                    switch (dateKind)
                    {
                        case ConnectionLogGridDateKind.OriginalTime:
                            // Dates become text through the default ToString of the current
                            // culture. Unlike the WinForms path, which hands a DateTime value to
                            // the grid, no column format is applied here.
                            e.DisplayText = row.StartDateTime.ToString();
                            break;
                        case ConnectionLogGridDateKind.UtcToLocalTime:
                            e.DisplayText = DateUtils.ConvertUtcToLocalTime(row.StartDateTimeUTC).ToString();
                            break;
                        case ConnectionLogGridDateKind.Utc:
                            e.DisplayText = row.StartDateTimeUTC.ToString();
                            break;
                        case ConnectionLogGridDateKind.Custom:
                            //let the original event do the format
                            break;
                    }
                }

                if (e.Column.FieldName == "EndDateTime")
                {
                    switch (dateKind)
                    {
                        case ConnectionLogGridDateKind.OriginalTime:
                            e.DisplayText = row.EndDateTime.ToString();
                            break;
                        case ConnectionLogGridDateKind.UtcToLocalTime:
                            e.DisplayText = DateUtils.ConvertUtcToLocalTime(row.EndDateTimeUTC).ToString();
                            break;
                        case ConnectionLogGridDateKind.Utc:
                            e.DisplayText = row.EndDateTimeUTC.ToString();
                            break;
                        case ConnectionLogGridDateKind.Custom:
                            //let the original event do the format
                            break;
                    }
                }

                if (e.Column.FieldName == "ActiveTime")
                {
                    e.DisplayText = row.ActiveTimeText;
                }

                if (e.Column.FieldName == "Duration")
                {
                    e.DisplayText = row.DurationText;
                }
            }
        }

        /// <summary>
        /// Requires a data source, a log that supports deletion, and an administrator. Any failed
        /// check returns false before DeleteLogs is called.
        /// </summary>
        public static bool DeleteConnectionLogs(DatabaseConnectionDataSource dataSource, DeleteConnectionLogParameters parameters)
        {
            if (dataSource == null || !dataSource.Log.IsDeleteLogSupported || !SecurityManager.IsAdministrator)
            {
                return false;
            }

            return dataSource.Log.DeleteLogs(parameters, dataSource);
        }

        /// <summary>
        /// Returns the text form of one log field under a given date kind. A null or DBNull cell
        /// returns an empty string before any date handling.
        /// </summary>
        public static string GetLogPropertyToString(DataRow row, string dataPropertyName, ConnectionLogGridDateKind dateKind)
        {
            if (row[dataPropertyName] == null || row[dataPropertyName] == DBNull.Value)
            {
                return string.Empty;
            }

            // Under the Custom date kind, neither switch assigns dateTime, so the method falls
            // through to the raw cell text. For example, StartDateTime with Custom returns
            // row["StartDateTime"].ToString() with line breaks flattened.
            if (dataPropertyName == "StartDateTime" || dataPropertyName == "EndDateTime" || dataPropertyName == "ActiveTime" || dataPropertyName == "Duration")
            {
                ConnectionLog connectionLog = new ConnectionLog(row);

                if (dataPropertyName == "StartDateTime")
                {
                    DateTime? dateTime = null;

                    switch (dateKind)
                    {
                        case ConnectionLogGridDateKind.OriginalTime:
                            dateTime = connectionLog.StartDateTime;
                            break;
                        case ConnectionLogGridDateKind.UtcToLocalTime:
                            dateTime = DateUtils.ConvertUtcToLocalTime(connectionLog.StartDateTimeUTC);
                            break;
                        case ConnectionLogGridDateKind.Utc:
                            dateTime = connectionLog.StartDateTimeUTC;
                            break;
                    }

                    // A conversion that yields null also falls through to the raw cell text at the
                    // end of the method.
                    if (dateTime.HasValue)
                    {
                        return dateTime.ToString();
                    }
                }

                if (dataPropertyName == "EndDateTime")
                {
                    DateTime? dateTime = null;

                    switch (dateKind)
                    {
                        case ConnectionLogGridDateKind.OriginalTime:
                            dateTime = connectionLog.EndDateTime;
                            break;
                        case ConnectionLogGridDateKind.UtcToLocalTime:
                            dateTime = DateUtils.ConvertUtcToLocalTime(connectionLog.EndDateTimeUTC);
                            break;
                        case ConnectionLogGridDateKind.Utc:
                            dateTime = connectionLog.EndDateTimeUTC;
                            break;
                    }

                    if (dateTime.HasValue)
                    {
                        return dateTime.ToString();
                    }
                }

                // ActiveTime and Duration always return the ConnectionLog text forms and never the
                // raw numbers.
                if (dataPropertyName == "ActiveTime")
                {
                    return connectionLog.ActiveTimeText;
                }

                if (dataPropertyName == "Duration")
                {
                    return connectionLog.DurationText;
                }
            }

            // Every other column returns the raw cell text with CRLF pairs replaced by spaces, the
            // same flattening the grid handlers apply.
            return row[dataPropertyName].ToString().Replace("\r\n", " ");
        }

        /// <summary>
        /// Builds the body of a support message. A header is placed before the content, and the
        /// details are appended after a separator line only when they are non-empty.
        /// </summary>
        public static string GetSupportMessageContent(string content, string details = null)
        {
            string dataSourceType = string.Empty;
            if (ConnectionManager.DataSource != null)
            {
                dataSourceType = ConnectionManager.DataSource.DataSourceType.ToString();
            }

            // The header lists the data source type (empty without a data source), then the
            // architecture line (only when SystemManager reports one), culture, OS, running time,
            // memory use and the localized open-connection count. A blank line then separates the
            // header from the content.
            string newContent = "Data source type: " + dataSourceType + "\r\n" + (string.IsNullOrEmpty(SystemManager.RunningArchitectureBit) ? string.Empty : ("Running architecture: " + SystemManager.RunningArchitectureBit + "\r\n")) + "Culture: " + Application.CurrentCulture.Name + "\r\nOS: " + SystemUtils.OSInfo + "\r\n" + ApplicationManager.RunningSinceText + "\r\n" + ApplicationManager.MemoryUsageText + "\r\n" + UIResources.lblOpenedConnectionCount + ": " + EmbeddedViewManager.ConnectionCount + "\r\n\r\n" + content;

            if (!string.IsNullOrEmpty(details))
            {
                newContent = newContent + "============================\r\n\r\n" + details;
            }

            return newContent;
        }

        /// <summary>
        /// CatchException sends UI-thread exceptions to Application.ThreadException
        /// (OnThreadException) instead of ending the process. WinForms throws
        /// InvalidOperationException if this mode is set after a window has been created, so
        /// Initialize must run early in startup.
        /// </summary>
        public static void Initialize()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException, true);

            // Exceptions on non-UI threads reach CurrentDomainUnhandledException, which can only
            // log them; the runtime still ends the process after that event.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            Application.ThreadException += OnThreadException;
        }

        /// <summary>
        /// A null connection is ignored entirely. The local line formats the connection object
        /// itself rather than connection.Name, unlike the delete and edit methods.
        /// </summary>
        public static void LogConnectionAdded(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            WriteLocalLog(string.Format("Added '{0}' ({1})", connection, GetTypeName(connection)));

            // Personal entries are written only to the local text log, never to the shared
            // data-source log.
            if (!CanLogInDataSource || PersonalConnectionManager.IsPersonalConnection(connection))
            {
                return;
            }

            // The added, edited, deleted, exported and shortcut methods call the data source
            // directly, with no offline check and no try/catch. Exceptions reach the caller and
            // nothing is queued, unlike the opened, closed and information paths.
            ConnectionManager.DataSource.Log.LogConnectionAdded(new LogConnectionAddedInfo(connection, ConnectionManager.DataSourceID));
        }

        /// <summary>
        /// The record is sent over a virtual channel for jump entries that support logging, and
        /// otherwise written to the data source or the offline queue. Passing forceLog as true
        /// skips the forwarding and writes to the data source.
        /// </summary>
        public static void LogConnectionClosed(LogConnectionClosedInfo logConnectionClosedInfo, bool forceLog = false)
        {
            // Connection can be null, for example for a record rebuilt from a jump message whose
            // watcher was not found. In that case there is no local line and no forwarding, and
            // the record goes straight to data-source logging.
            Connection connection = logConnectionClosedInfo.Connection;

            if (connection != null)
            {
                WriteLocalLog(string.Format("Disconnected from '{0}' ({1})", connection.Name, GetTypeName(connection)));

                if (!forceLog && connection.JumpCommand.IsJump && connection.JumpCommand.LogIsSupported)
                {
                    // The message carries the jump command's LocalDateTimeUtc together with the
                    // current UTC time taken when it is sent.
                    JumpMessage jumpMessage = new JumpMessage
                    {
                        Type = JumpMessageType.Log,
                        LogInfo = logConnectionClosedInfo.ToJumpMessageLogInformation(),
                        JumpID = connection.JumpCommand.ID,
                        LocalDateTimeUtc = connection.JumpCommand.LocalDateTimeUtc,
                        ServerUtcDateTime = DateTime.UtcNow
                    };

                    VirtualChannelManager.SendMessage("RDMLog", jumpMessage);

                    // A forwarded close stops here, so from this side it never reaches the data
                    // source or the offline queue.
                    return;
                }
            }

            if (!CanLogInDataSource)
            {
                return;
            }

            // The data source is chosen by the record's own DataSourceID, not the current one.
            // That id must be GUID text, because the Guid constructor throws on null or malformed
            // input.
            BaseConnectionDataSource dataSource = ConnectionManager.FindDataSource(new Guid(logConnectionClosedInfo.DataSourceID));

            // An unknown data source id drops the record silently. It is not queued offline.
            if (dataSource != null)
            {
                try
                {
                    // Offline mode queues the record. An exception from the data-source write also
                    // queues it through the catch below, but an exception thrown by OfflineManager
                    // inside the catch reaches the caller.
                    if (OfflineManager.IsOffline)
                    {
                        OfflineManager.LogConnectionClosed(logConnectionClosedInfo);
                        return;
                    }

                    dataSource.Log.LogConnectionClosed(logConnectionClosedInfo);
                }
                catch
                {
                    OfflineManager.LogConnectionClosed(logConnectionClosedInfo);
                }
            }
        }

        /// <summary>
        /// Closes a log record by hand from its result id. The connection is found through the
        /// opened-connection manager and may be null. The current data source id is used, the
        /// prompt and active time are left null, and CloseMode is set to Manual. Because it goes
        /// through LogConnectionClosed, the close is still forwarded when the found entry is a jump
        /// entry.
        /// </summary>
        public static void LogConnectionClosedManual(string externalConnectionAddResultId)
        {
            string id = OpenedConnectionManager.GetConnectionFromResultID(externalConnectionAddResultId);

            Connection connection = ConnectionManager.FindConnection(id);

            LogConnectionClosed(new LogConnectionClosedInfo(externalConnectionAddResultId, ConnectionManager.DataSource.ID.ToString(), connection, null, null) { CloseMode = LogConnectionClosedMode.Manual });
        }

        public static void LogConnectionDeleted(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            WriteLocalLog(string.Format("Deleted '{0}' ({1})", connection.Name, GetTypeName(connection)));

            if (!CanLogInDataSource || PersonalConnectionManager.IsPersonalConnection(connection))
            {
                return;
            }

            ConnectionManager.DataSource.Log.LogConnectionDeleted(new LogConnectionDeletedInfo(connection, ConnectionManager.DataSourceID));
        }

        public static void LogConnectionEdited(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            WriteLocalLog(string.Format("Edited '{0}' ({1})", connection.Name, GetTypeName(connection)));

            if (!CanLogInDataSource || PersonalConnectionManager.IsPersonalConnection(connection))
            {
                return;
            }

            ConnectionManager.DataSource.Log.LogConnectionEdited(new LogConnectionEditedInfo(connection, ConnectionManager.DataSourceID));
        }

        /// <summary>
        /// The local line adds the entry's main group in brackets. The data-source record uses the
        /// text "Exported entry (format)" with the enum name of the format.
        /// </summary>
        public static void LogConnectionExported(Connection connection, LogConnectionExportedFormat format)
        {
            if (connection == null)
            {
                return;
            }

            string logMessage = string.Format("Exported entry '{0}' ({1}) [{2}]", connection, GetTypeName(connection), connection.GroupMain);

            WriteLocalLog(logMessage);

            if (!CanLogInDataSource || PersonalConnectionManager.IsPersonalConnection(connection))
            {
                return;
            }

            ConnectionManager.DataSource.Log.LogConnectionExported(new LogConnectionExportedInfo(connection, ConnectionManager.DataSourceID, format));
        }

        /// <summary>
        /// Unlike most entry methods, there is no personal-entry check here, so information about
        /// personal entries can reach the data-source log. Failures fall back to the offline queue.
        /// </summary>
        public static void LogConnectionInformation(Connection connection, string message)
        {
            if (connection == null)
            {
                return;
            }

            WriteLocalLog(string.Format("Info '{0}': {1}", connection.Name, message));

            if (!CanLogInDataSource)
            {
                return;
            }

            try
            {
                if (OfflineManager.IsOffline)
                {
                    OfflineManager.LogConnectionInformation(connection, ConnectionManager.DataSourceID, message);
                    return;
                }

                ConnectionManager.DataSource.Log.LogConnectionInformation(new LogConnectionInformationInfo(connection, ConnectionManager.DataSourceID, message));
            }
            catch
            {
                OfflineManager.LogConnectionInformation(connection, ConnectionManager.DataSourceID, message);
            }
        }

        /// <summary>
        /// Same flow as LogConnectionClosed, with two differences: the write goes to the current
        /// data source and not one looked up by id, and personal entries are skipped. An unknown
        /// data source is therefore not a case here.
        /// </summary>
        public static void LogConnectionOpened(LogConnectionOpenedInfo logConnectionOpenedInfo, bool forceLog = false)
        {
            Connection connection = logConnectionOpenedInfo.Connection;

            if (connection != null)
            {
                WriteLocalLog(string.Format("Connecting to '{0}' ({1})", connection.Name, GetTypeName(connection)));

                if (!forceLog && connection.JumpCommand.IsJump && connection.JumpCommand.LogIsSupported)
                {
                    JumpMessage jumpMessage = new JumpMessage
                    {
                        Type = JumpMessageType.Log,
                        LogInfo = logConnectionOpenedInfo.ToJumpMessageLogInformation(),
                        JumpID = connection.JumpCommand.ID,
                        LocalDateTimeUtc = connection.JumpCommand.LocalDateTimeUtc,
                        ServerUtcDateTime = DateTime.UtcNow
                    };

                    VirtualChannelManager.SendMessage("RDMLog", jumpMessage);

                    return;
                }
            }

            // This check also runs when Connection is null, as for records rebuilt from jump
            // messages, so IsPersonalConnection is given null in that case.
            if (!CanLogInDataSource || PersonalConnectionManager.IsPersonalConnection(connection))
            {
                return;
            }

            try
            {
                if (OfflineManager.IsOffline)
                {
                    OfflineManager.LogConnectionOpened(logConnectionOpenedInfo);
                    return;
                }

                ConnectionManager.DataSource.Log.LogConnectionOpened(logConnectionOpenedInfo);
            }
            catch
            {
                OfflineManager.LogConnectionOpened(logConnectionOpenedInfo);
            }
        }

        /// <summary>
        /// The local line includes the main group, as the export line does. The data-source write
        /// has no offline fallback.
        /// </summary>
        public static void LogConnectionShortcutAdded(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            string logMessage = string.Format("Added shortcut '{0}' ({1}) [{2}]", connection, GetTypeName(connection), connection.GroupMain);

            WriteLocalLog(logMessage);

            if (!CanLogInDataSource || PersonalConnectionManager.IsPersonalConnection(connection))
            {
                return;
            }

            ConnectionManager.DataSource.Log.LogConnectionShortcutAdded(new LogConnectionShortcutAddedInfo(connection, ConnectionManager.DataSourceID));
        }

        public static void LogConnectionShortcutDeleted(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            WriteLocalLog(string.Format("Deleted Shortcut '{0}' ({1}) [{2}]", connection.Name, GetTypeName(connection), connection.GroupMain));

            if (!CanLogInDataSource || PersonalConnectionManager.IsPersonalConnection(connection))
            {
                return;
            }

            ConnectionManager.DataSource.Log.LogConnectionShortcutDeleted(new LogConnectionShortcutDeletedInfo(connection, ConnectionManager.DataSourceID));
        }

        /// <summary>
        /// A view is logged as an open record, with a fresh result id and SupportClose set to
        /// false. There is no personal-entry check, and failures are queued offline.
        /// </summary>
        public static void LogConnectionViewed(Connection connection, string message, string prompt = null)
        {
            if (connection == null)
            {
                return;
            }

            WriteLocalLog(string.Format("Viewed entry '{0}' ({1})", connection.Name, GetTypeName(connection)));

            if (!CanLogInDataSource)
            {
                return;
            }

            // Guid.NewGuid gives every view its own result id, so two views of the same entry
            // produce distinct records.
            LogConnectionOpenedInfo info = new LogConnectionOpenedInfo(connection, ConnectionManager.DataSourceID, message, Guid.NewGuid());
            info.SupportClose = false;
            info.Prompt = prompt;

            try
            {
                if (OfflineManager.IsOffline)
                {
                    OfflineManager.LogConnectionOpened(info);
                    return;
                }

                ConnectionManager.DataSource.Log.LogConnectionOpened(info);
            }
            catch
            {
                OfflineManager.LogConnectionOpened(info);
            }
        }

        /// <summary>
        /// Besides the usual entry path, the same text goes to the main log through LogInfo when
        /// the HttpBrowserLinker debug level is enabled. There is no personal-entry check before
        /// the data-source write.
        /// </summary>
        public static void LogCredentialsSentToPlugin(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            string message = string.Format("Credential '{0}' ({1}) sent to plugin", connection.Name, GetTypeName(connection));

            WriteLocalLog(message);

            if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker))
            {
                LogInfo(message);
            }

            if (!CanLogInDataSource)
            {
                return;
            }

            LogCredentialsSentToPluginInfo info = new LogCredentialsSentToPluginInfo(connection, ConnectionManager.DataSourceID);

            try
            {
                if (OfflineManager.IsOffline)
                {
                    OfflineManager.LogCredentialsSentToPlugin(info);
                    return;
                }

                ConnectionManager.DataSource.Log.LogCredentialsSentToPlugin(info);
            }
            catch
            {
                OfflineManager.LogCredentialsSentToPlugin(info);
            }
        }

        /// <summary>
        /// When the level is enabled, a DEBUG line goes to the debug log file, and the raw message
        /// goes to ProfileManager twice, through LogDebug and Log. When it is disabled, only the
        /// ProfileManager and StopWatch levels still reach ProfileManager.Log, and every other
        /// level is dropped.
        /// </summary>
        public static void LogDebug(string message, DebugLevel level = DebugLevel.Debug)
        {
            if (OptionManager.Options.IsDebugLevel(level))
            {
                var logMessage = String.Format("[{0} {1}]DEBUG {2}\r\n", FormatManager.FormatDate(DateTime.Now, false), FormatManager.FormatTime(DateTime.Now, true), message);

                WriteToFile(FileManager.LogDebugFileName, logMessage);
                ProfileManager.LogDebug(message);
                ProfileManager.Log(message);
            }
            else if (level == DebugLevel.ProfileManager || level == DebugLevel.StopWatch)
            {
                ProfileManager.Log(message);
            }
        }

        /// <summary>
        /// Logs only while the Debug level or profiling is on. It goes through LogSilentError with
        /// handleError true, so ErrorManager can absorb the exception before anything is written.
        /// </summary>
        public static void LogDebugError(Exception exception)
        {
            if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug) || ProfileManager.IsEnabled)
            {
                LogSilentError(exception);
            }
        }

        /// <summary>
        /// Returns true when ErrorManager handled the exception, which lets OnThreadException skip
        /// its dialog. A null exception returns true at once.
        /// </summary>
        public static bool LogError(Exception e)
        {
            if (e == null)
            {
                return true;
            }

            // The text starts with the exception's full ToString. For a SqlException, one block
            // per SqlError is added, each with an 8-space indent, a 30-star banner, the message,
            // and the procedure name when present.
            StringBuilder sqlException = new StringBuilder(e.ToString());
            sqlException.AppendLine();

            SqlException sqlE = e as SqlException;
            string tab = new string(' ', 8);
            if (sqlE != null)
            {
                var stars = new string('*', 30);
                // A SqlException with two errors adds two blocks. Errors without a procedure name
                // get only the banner and message lines.
                foreach (SqlError error in sqlE.Errors)
                {
                    sqlException.AppendFormat("{0}{1}   SqlError   {1}", tab, stars);
                    sqlException.AppendLine();
                    sqlException.AppendFormat("{0}Message:{1}", tab, error.Message);
                    sqlException.AppendLine();
                    if (!string.IsNullOrEmpty(error.Procedure))
                    {
                        sqlException.AppendFormat("{0}Procedure:{1}", tab, error.Procedure);
                        sqlException.AppendLine();
                    }
                }
            }

            string errorString = sqlException.ToString();

            // With stack traces disabled, the whole text, SQL error blocks included, is replaced
            // by e.Message alone.
            if (OptionManager.Options.DisableStackTrace)
            {
                errorString = e.Message;
            }

            // The error is written before ErrorManager is asked, so handled errors still appear in
            // the log. LogSilentError does the opposite and skips logging when the error is
            // handled.
            LogError(errorString);

            if (ErrorManager.HandleError(e))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Null or empty text is ignored. The header puts the version after the timestamp and then,
        /// on 64-bit runs only, a space and the running architecture, giving "[date time - version
        /// arch]ERROR text".
        /// </summary>
        public static void LogError(string error)
        {
            if (string.IsNullOrEmpty(error))
                return;

            string runningArchi = string.Empty;

            if (ApplicationManager.Is64Bit)
            {
                runningArchi = " " + SystemManager.RunningArchitectureBit;
            }

            var logMessage = String.Format("[{0} {1} - {3}{4}]ERROR {2}\r\n", FormatManager.FormatDate(DateTime.Now, false), FormatManager.FormatTime(DateTime.Now, true), error, ApplicationManager.Version, runningArchi);
            try
            {
                // The destination follows LocalLogRecord. File writes to the file only, Database
                // writes to the local log store only, and Disabled writes to both. Any other value
                // writes nowhere.
                if (OptionManager.Options.LocalLogRecord == LocalLogRecordType.Disabled || OptionManager.Options.LocalLogRecord == LocalLogRecordType.File)
                {
                    WriteToFile(FileManager.LogFileName, logMessage);
                }
                if (OptionManager.Options.LocalLogRecord == LocalLogRecordType.Disabled || OptionManager.Options.LocalLogRecord == LocalLogRecordType.Database)
                {
                    LocalLogManager.InsertLog(LocalLogType.Error, error);
                }
            }
            catch (Exception ex)
            {
                // Failures while writing are swallowed. Only on a development computer are they
                // shown in a dialog. WriteToFile already swallows its own errors, so what arrives
                // here comes from LocalLogManager.InsertLog.
                if (SystemManager.IsDevelopmentComputer)
                {
                    UIManager.ShowErrorMessage(ex.ToString(), false);
                }
            }
        }

        /// <summary>
        /// The group, role and user audit methods use DataSourceManager.DataSourceId, not
        /// ConnectionManager.DataSourceID. They write no local line, make no edition or offline
        /// check, and let data-source exceptions reach the caller.
        /// </summary>
        public static void LogGroupAdded(GroupInfo groupInfo)
        {
            if (groupInfo == null)
            {
                return;
            }

            LogAdministrationAuditInfo info = new LogAdministrationAuditInfo(DataSourceManager.DataSourceId, ConnectionLogMessage.SecurityGroupAdded, groupInfo.Name);

            ConnectionManager.DataSource.Log.LogAdministrationAudit(info);
        }

        public static void LogGroupDeleted(GroupInfo groupInfo)
        {
            if (groupInfo == null)
            {
                return;
            }

            LogAdministrationAuditInfo info = new LogAdministrationAuditInfo(DataSourceManager.DataSourceId, ConnectionLogMessage.SecurityGroupDeleted, groupInfo.Name);

            ConnectionManager.DataSource.Log.LogAdministrationAudit(info);
        }

        public static void LogGroupEdited(GroupInfo groupInfo)
        {
            if (groupInfo == null)
            {
                return;
            }

            LogAdministrationAuditInfo info = new LogAdministrationAuditInfo(DataSourceManager.DataSourceId, ConnectionLogMessage.SecurityGroupEdited, groupInfo.Name);

            ConnectionManager.DataSource.Log.LogAdministrationAudit(info);
        }

        /// <summary>
        /// Uses the same destination rules as LogError, but adds no version header and has no
        /// try/catch, so an exception from LocalLogManager.InsertLog reaches the caller.
        /// </summary>
        public static void LogInfo(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            var logMessage = String.Format("[{0} {1}]INFO {2}\r\n", FormatManager.FormatDate(DateTime.Now, false), FormatManager.FormatTime(DateTime.Now, true), message);
            if (OptionManager.Options.LocalLogRecord == LocalLogRecordType.Disabled || OptionManager.Options.LocalLogRecord == LocalLogRecordType.File)
            {
                WriteToFile(FileManager.LogFileName, logMessage);
            }
            if (OptionManager.Options.LocalLogRecord == LocalLogRecordType.Disabled || OptionManager.Options.LocalLogRecord == LocalLogRecordType.Database)
            {
                LocalLogManager.InsertLog(LocalLogType.Info, message);
            }
        }

        /// <summary>
        /// A parameterless Win32Exception reads the last Win32 error code of the thread. This must
        /// therefore be called right after the failing native call, before any other call can
        /// overwrite that code.
        /// </summary>
        public static void LogLastWin32Exception(DebugLevel level = DebugLevel.Debug)
        {
            if (OptionManager.Options.IsDebugLevel(level))
            {
                LogDebug(new Win32Exception().Message, level);
            }
        }

        /// <summary>
        /// The message names the script entry and gets an agent suffix when viaAgent is set. The
        /// local line also names the target entry. The data-source write is delegated to the info
        /// overload, which handles the offline fallback.
        /// </summary>
        public static void LogMacroScriptToolExecution(Connection connection, Connection scriptConnection, bool viaAgent = false)
        {
            if (connection == null)
            {
                return;
            }

            if (scriptConnection == null)
            {
                return;
            }

            // For a script entry named "Restart" with viaAgent false, the message is
            // "Macro/Script/Tool [Restart] executed", and the local line adds " on " and the
            // target's formatted name.
            string message = string.Format("Macro/Script/Tool [{0}] executed{1}", scriptConnection.Name, viaAgent ? " via RDMAgent" : string.Empty);

            WriteLocalLog(string.Format("{0} on {1}", message, connection.NameFormatted));

            if (!CanLogInDataSource)
            {
                return;
            }

            LogMacroScriptToolExecution(new LogMacroScriptToolExecutionInfo(connection, ConnectionManager.DataSourceID, message));
        }

        /// <summary>
        /// There is no CanLogInDataSource check here. Callers that pass an info object directly
        /// skip the edition and log-support gate that the other overloads apply.
        /// </summary>
        public static void LogMacroScriptToolExecution(LogMacroScriptToolExecutionInfo logMacroScriptToolExecutionInfo)
        {
            if (logMacroScriptToolExecutionInfo == null)
            {
                return;
            }

            try
            {
                if (OfflineManager.IsOffline)
                {
                    OfflineManager.LogMacroScriptToolExecution(logMacroScriptToolExecutionInfo);
                    return;
                }

                ConnectionManager.DataSource.Log.LogMacroScriptToolExecution(logMacroScriptToolExecutionInfo);
            }
            catch
            {
                OfflineManager.LogMacroScriptToolExecution(logMacroScriptToolExecutionInfo);
            }
        }

        /// <summary>
        /// Takes a free-form message and comment instead of a script entry. The local line uses its
        /// own prefix and the formatted name, and the comment reaches only the data-source record.
        /// </summary>
        public static void LogMacroScriptToolExecution(Connection connection, string message, string comment)
        {
            if (connection == null)
            {
                return;
            }

            WriteLocalLog(string.Format("Macor/Script/Tool '{0}' : {1}", connection.NameFormatted, message));

            if (!CanLogInDataSource)
            {
                return;
            }

            LogMacroScriptToolExecutionInfo logInfo = new LogMacroScriptToolExecutionInfo(connection, ConnectionManager.DataSourceID, message, comment);
            try
            {
                if (OfflineManager.IsOffline)
                {
                    OfflineManager.LogMacroScriptToolExecution(logInfo);
                    return;
                }

                ConnectionManager.DataSource.Log.LogMacroScriptToolExecution(logInfo);
            }
            catch
            {
                OfflineManager.LogMacroScriptToolExecution(logInfo);
            }
        }

        public static void LogRoleAdded(RoleInfo roleInfo)
        {
            if (roleInfo == null)
            {
                return;
            }

            LogAdministrationAuditInfo info = new LogAdministrationAuditInfo(DataSourceManager.DataSourceId, ConnectionLogMessage.RoleAdded, roleInfo.Name);

            ConnectionManager.DataSource.Log.LogAdministrationAudit(info);
        }

        public static void LogRoleDeleted(RoleInfo roleInfo)
        {
            if (roleInfo == null)
            {
                return;
            }

            LogAdministrationAuditInfo info = new LogAdministrationAuditInfo(DataSourceManager.DataSourceId, ConnectionLogMessage.RoleDeleted, roleInfo.Name);

            ConnectionManager.DataSource.Log.LogAdministrationAudit(info);
        }

        public static void LogRoleEdited(RoleInfo roleInfo)
        {
            if (roleInfo == null)
            {
                return;
            }

            LogAdministrationAuditInfo info = new LogAdministrationAuditInfo(DataSourceManager.DataSourceId, ConnectionLogMessage.RoleEdited, roleInfo.Name);

            ConnectionManager.DataSource.Log.LogAdministrationAudit(info);
        }

        /// <summary>
        /// When handleError is true, ErrorManager is asked first, and a handled exception is not
        /// logged at all. Passing false always logs.
        /// </summary>
        public static void LogSilentError(Exception e, bool handleError = true)
        {
            if (e == null)
            {
                return;
            }

            if (handleError && ErrorManager.HandleError(e))
            {
                return;
            }

            string error = e.ToString();

            if (OptionManager.Options.DisableStackTrace)
            {
                error = e.Message;
            }

            LogSilentError(error);
        }

        /// <summary>
        /// ProfileManager receives the "Silent: " line before the empty check, so even an empty
        /// message is profiled. The file and local-store rules match LogError, with an ERROR SILENT
        /// tag.
        /// </summary>
        public static void LogSilentError(string message)
        {
            ProfileManager.Log("Silent: " + message);

            if (string.IsNullOrEmpty(message))
                return;

            var logMessage = string.Format("[{0} {1}]ERROR SILENT {2}\r\n", FormatManager.FormatDate(DateTime.Now, false), FormatManager.FormatTime(DateTime.Now, true), message);

            if (OptionManager.Options.LocalLogRecord == LocalLogRecordType.Disabled || OptionManager.Options.LocalLogRecord == LocalLogRecordType.File)
            {
                WriteToFile(FileManager.LogFileName, logMessage);
            }

            if (OptionManager.Options.LocalLogRecord == LocalLogRecordType.Disabled || OptionManager.Options.LocalLogRecord == LocalLogRecordType.Database)
            {
                LocalLogManager.InsertLog(LocalLogType.ErrorSilent, message);
            }

            // With profiling on and ShowLogSilent off, there is no popup even on a development
            // computer. With profiling off, a popup appears when ShowLogSilent is set or on a
            // development computer.
            if (ProfileManager.IsEnabled && !OptionManager.Options.IsDebugLevel(DebugLevel.ShowLogSilent))
            {
                return;
            }

            if (OptionManager.Options.IsDebugLevel(DebugLevel.ShowLogSilent) || SystemManager.IsDevelopmentComputer)
            {
                UIManager.ShowErrorMessage(MsgResources.LogErrorSilent + message, false);
            }
        }

        /// <summary>
        /// The bracketed script detail is added only when logInfo is non-empty, for example
        /// "&lt;type&gt; Terminal script executed on &lt;name&gt;" without it. When data-source
        /// logging is allowed, the same text goes to LogInfo, which writes the main local log, not
        /// the data-source log.
        /// </summary>
        public static void LogTerminalScriptExecution(Connection connection, TerminalScriptType terminalScriptType, string logInfo)
        {
            if (connection == null)
            {
                return;
            }

            string message;

            if (!string.IsNullOrEmpty(logInfo))
            {
                message = string.Format("{0} Terminal script [{1}] executed on {2}", terminalScriptType, logInfo, connection.NameFormatted);
            }
            else
            {
                message = string.Format("{0} Terminal script executed on {1}", terminalScriptType, connection.NameFormatted);
            }

            WriteLocalLog(message);

            if (!CanLogInDataSource)
            {
                return;
            }

            LogInfo(message);
        }

        /// <summary>
        /// A non-null details argument replaces the built-in "User added" text through the message
        /// parameter of LogAdministrationAuditInfo.
        /// </summary>
        public static void LogUserAdded(UserInfo userInfo, string details = null)
        {
            if (userInfo == null)
            {
                return;
            }

            LogAdministrationAuditInfo info = new LogAdministrationAuditInfo(DataSourceManager.DataSourceId, ConnectionLogMessage.UserAdded, userInfo.Name, details);

            ConnectionManager.DataSource.Log.LogAdministrationAudit(info);
        }

        public static void LogUserDeleted(UserInfo userInfo)
        {
            if (userInfo == null)
            {
                return;
            }

            LogAdministrationAuditInfo info = new LogAdministrationAuditInfo(DataSourceManager.DataSourceId, ConnectionLogMessage.UserDeleted, userInfo.Name);

            ConnectionManager.DataSource.Log.LogAdministrationAudit(info);
        }

        public static void LogUserEdited(UserInfo userInfo)
        {
            if (userInfo == null)
            {
                return;
            }

            LogAdministrationAuditInfo info = new LogAdministrationAuditInfo(DataSourceManager.DataSourceId, ConnectionLogMessage.UserEdited, userInfo.Name);

            ConnectionManager.DataSource.Log.LogAdministrationAudit(info);
        }

        /// <summary>
        /// Writes its file line itself under the same LogConnection == File condition that
        /// WriteLocalLog uses. The entry is optional, and without it the name suffix is empty.
        /// </summary>
        public static void LogVPNClosed(Connection connection, VPNConnection vpnConnection)
        {
            string connectionName = string.Empty;
            if (connection != null)
            {
                connectionName = string.Format(" ({0})", connection.Name);
            }
            if (OptionManager.Options.LogConnection == LogConnectionType.File)
            {
                var logMessage = String.Format("[{0} {1}] VPN disconnected {2}{3}\r\n", FormatManager.FormatDate(DateTime.Now, false), FormatManager.FormatTime(DateTime.Now, true), vpnConnection.VPNName, connectionName);
                WriteToFile(FileManager.ConnectionLogFileName, logMessage);
            }

            if (!CanLogInDataSource)
            {
                return;
            }

            LogVPNClosed(new LogVPNClosedInfo(connection, ConnectionManager.DataSourceID));
        }

        /// <summary>
        /// Queues offline when offline mode is on or when the data-source write throws. A null info
        /// is ignored.
        /// </summary>
        public static void LogVPNClosed(LogVPNClosedInfo logVPNClosedInfo)
        {
            if (logVPNClosedInfo == null)
            {
                return;
            }

            try
            {
                if (OfflineManager.IsOffline)
                {
                    OfflineManager.LogVPNClosed(logVPNClosedInfo);
                    return;
                }

                ConnectionManager.DataSource.Log.LogVPNClosed(logVPNClosedInfo);
            }
            catch
            {
                OfflineManager.LogVPNClosed(logVPNClosedInfo);
            }
        }

        /// <summary>
        /// The file line reads connection.Name and connection.VPN.VPNName, so when file logging is
        /// on a non-null connection with VPN settings is required.
        /// </summary>
        public static void LogVPNOpened(Connection connection)
        {
            if (OptionManager.Options.LogConnection == LogConnectionType.File)
            {
                var logMessage = String.Format("[{0} {1}] VPN connected {2} ({3})\r\n", FormatManager.FormatDate(DateTime.Now, false), FormatManager.FormatTime(DateTime.Now, true), connection.Name, connection.VPN.VPNName);
                WriteToFile(FileManager.ConnectionLogFileName, logMessage);
            }

            if (!CanLogInDataSource)
            {
                return;
            }

            LogVPNOpened(new LogVPNOpenedInfo(connection, ConnectionManager.DataSourceID));
        }

        /// <summary>
        /// Same offline-or-fallback flow as the LogVPNClosed overload, but without a null check on
        /// the info.
        /// </summary>
        public static void LogVPNOpened(LogVPNOpenedInfo logVpnOpenedInfo)
        {
            try
            {
                if (OfflineManager.IsOffline)
                {
                    OfflineManager.LogVPNOpened(logVpnOpenedInfo);
                    return;
                }

                ConnectionManager.DataSource.Log.LogVPNOpened(logVpnOpenedInfo);
            }
            catch
            {
                OfflineManager.LogVPNOpened(logVpnOpenedInfo);
            }
        }

        /// <summary>
        /// File.AppendAllText creates the file when it is missing. Every exception is swallowed, so
        /// logging never throws from here, and a missing folder or a locked file simply loses the
        /// line.
        /// </summary>
        public static void WriteToFile(string fileName, string text)
        {
            try
            {
                File.AppendAllText(fileName, text);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The table must already have an ActiveTime column. Its "Export" extended property is set
        /// to name the new ActiveTimeText column, and Add throws if that property already exists.
        /// </summary>
        private static void ApplyActiveTimeText(DataTable dataTable)
        {
            if (dataTable == null)
            {
                return;
            }

            DataColumn durationText = dataTable.Columns.Add("ActiveTimeText", typeof(string));
            dataTable.Columns["ActiveTime"].ExtendedProperties.Add("Export", "ActiveTimeText");

            foreach (DataRow row in dataTable.Rows)
            {
                // Rows marked Deleted are skipped because reading their current values throws
                // DeletedRowInaccessibleException.
                if (row.RowState != DataRowState.Deleted)
                {
                    ConnectionLog connectionLog = new ConnectionLog(row);
                    row[durationText] = connectionLog.ActiveTimeText;
                }
            }
        }

        /// <summary>
        /// Adds both a text column and an integer Duration column filled from ConnectionLog. The
        /// "Export" property on the new Duration column names DurationText.
        /// </summary>
        private static void ApplyDuration(DataTable dataTable)
        {
            if (dataTable == null)
            {
                return;
            }

            DataColumn durationText = dataTable.Columns.Add("DurationText", typeof(string));
            DataColumn duration = dataTable.Columns.Add("Duration", typeof(int));
            duration.ExtendedProperties.Add("Export", "DurationText");

            foreach (DataRow row in dataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    ConnectionLog connectionLog = new ConnectionLog(row);
                    row[durationText] = connectionLog.DurationText;
                    row[duration] = connectionLog.Duration;
                }
            }
        }

        /// <summary>
        /// ExceptionObject is not always an Exception. When it is not, the cast gives null and
        /// LogError returns at once. Every error inside is swallowed because the process is already
        /// failing.
        /// </summary>
        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception ex = e.ExceptionObject as Exception;
                LogError(ex);
            }
            catch
            {
                //do not do anything...
            }
        }

        private static string GetTypeName(Connection connection)
        {
            return ConnectionTypeManager.GetTypeName(connection);
        }

        /// <summary>
        /// UI-thread exceptions are handled in order. Disposed-icon errors go only to the debug
        /// log, filtered exceptions are dropped, and the rest are logged. If ErrorManager handles
        /// the exception or the app switches to offline mode, nothing is shown; otherwise the error
        /// dialog appears.
        /// </summary>
        private static void OnThreadException(object sender, ThreadExceptionEventArgs t)
        {
            try
            {
                // The disposed-icon case is recognised from the message text "Object name:
                // 'Icon'.". It is logged through LogDebug, so it is recorded only when the Debug
                // level is enabled.
                if (t.Exception is ObjectDisposedException && t.Exception.Message.Contains(@"Object name: 'Icon'."))
                {
                    string newMessage = t.Exception.ToString();

                    if (OptionManager.Options.DisableStackTrace)
                    {
                        newMessage = t.Exception.Message;
                    }

                    LogDebug(newMessage);
                    return;
                }

                // Two kinds of UI thread exceptions are dropped without logging: the DataGridView
                // reentrant SetCurrentCellAddressCore error, and any exception whose stack trace
                // has no frame containing "Daldevel". The match is a plain substring test on the
                // stack trace text, so renaming the namespace changes which exceptions get
                // reported.
                if (t.Exception is InvalidOperationException && t.Exception.Message.Contains(@"Operation is not valid because it results in a reentrant call to the SetCurrentCellAddressCore function.") ||
                    !t.Exception.StackTrace.Contains(@"Daldevel")) //do not show exceptions that do not come from RDM code
                {
                    return;
                }

                // LogError writes the error and then returns ErrorManager's verdict. A true
                // verdict means the exception is already dealt with and no dialog is needed.
                if (LogError(t.Exception))
                {
                    return;
                }

                // A true result from GoOfflineFromException means the exception led to offline
                // mode, so the error dialog is skipped.
                if (OfflineManager.GoOfflineFromException())
                {
                    return;
                }

                FrmErrorMessage.ShowErrorMessage(t.Exception, FrmErrorMessage.DefaultTitle);
            }
            catch (Exception ex)
            {
                // Application.Exit sits in finally, so the application still shuts down even when
                // showing the fatal message throws.
                try
                {
                    UIManager.ShowErrorMessage(string.Format(MsgResources.FatalError, ex, ex.StackTrace), false);
                }
                finally
                {
                    Application.Exit();
                }
                //if anything goes wrong exit the application
            }
        }

        /// <summary>
        /// Writes to the connection log file only when LogConnection is File. This option is
        /// separate from LocalLogRecord, which governs the error and info logs.
        /// </summary>
        private static void WriteLocalLog(string log)
        {
            if (OptionManager.Options.LogConnection != LogConnectionType.File)
            {
                return;
            }

            var logMessage = string.Format("[{0} {1}] {2}\r\n", FormatManager.FormatDate(DateTime.Now, false), FormatManager.FormatTime(DateTime.Now, true), log);

            WriteToFile(FileManager.ConnectionLogFileName, logMessage);
        }

        /// <summary>
        /// UI commands on a selected log record. Each edit opens a modal dialog owned by
        /// UIManager.OwnerForm, and only when the dialog returns OK is the text copied back and
        /// UpdateLog called on the current data source. Cancelling leaves the record unchanged.
        /// </summary>
        public static class Actions
        {
            /// <summary>
            /// Unlike EditLogEntryComment and FlagAsClosed, this edit is not blocked in offline
            /// mode.
            /// </summary>
            public static void EditLogClosePrompt(ConnectionLog connectionLog)
            {
                if (connectionLog == null)
                {
                    return;
                }

                using (FrmConnectionLogCloseConnectionComment frmLogComment = new FrmConnectionLogCloseConnectionComment())
                {
                    frmLogComment.LoadDataInControls(connectionLog.ConnectionName, connectionLog.StartDateTime, connectionLog.EndDateTime);

                    frmLogComment.Message = connectionLog.ClosePrompt;

                    if (frmLogComment.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                    {
                        connectionLog.ClosePrompt = frmLogComment.Message;
                        ConnectionManager.DataSource.Log.UpdateLog(connectionLog);
                    }
                }
            }

            /// <summary>
            /// Does nothing while offline, so comments can be edited only with a live data source.
            /// </summary>
            public static void EditLogEntryComment(ConnectionLog connectionLog)
            {
                if (connectionLog == null || OfflineManager.IsOffline)
                {
                    return;
                }

                using (FrmConnectionLogNote frmLogComment = new FrmConnectionLogNote())
                {
                    frmLogComment.Message = connectionLog.Comment;

                    if (frmLogComment.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                    {
                        connectionLog.Comment = frmLogComment.Message;
                        ConnectionManager.DataSource.Log.UpdateLog(connectionLog);
                    }
                }
            }

            /// <summary>
            /// The edited text goes to the record's open prompt, and the change is saved with
            /// UpdateLog only on OK.
            /// </summary>
            public static void EditLogOpenPrompt(ConnectionLog connectionLog)
            {
                if (connectionLog == null)
                {
                    return;
                }

                using (FrmConnectionLogOpenConnectionComment frmLogComment = new FrmConnectionLogOpenConnectionComment())
                {
                    frmLogComment.ConnectionName = connectionLog.ConnectionName;
                    frmLogComment.Message = connectionLog.Prompt;

                    if (frmLogComment.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                    {
                        connectionLog.Prompt = frmLogComment.Message;
                        ConnectionManager.DataSource.Log.UpdateLog(connectionLog);
                    }
                }
            }

            /// <summary>
            /// The record's own ID is passed as the result id of a manual close. It is ignored
            /// while offline.
            /// </summary>
            public static void FlagAsClosed(ConnectionLog connectionLog)
            {
                if (connectionLog == null || OfflineManager.IsOffline)
                {
                    return;
                }

                LogManager.LogConnectionClosedManual(connectionLog.ID.ToString());
            }

            /// <summary>
            /// A read-only view of the close prompt. The dialog result is ignored and nothing is
            /// saved.
            /// </summary>
            public static void ViewLogClosePrompt(ConnectionLog connectionLog)
            {
                if (connectionLog == null)
                {
                    return;
                }

                using (FrmConnectionLogCloseConnectionComment frmLogComment = new FrmConnectionLogCloseConnectionComment())
                {
                    frmLogComment.LoadDataInControls(connectionLog.ConnectionName, connectionLog.StartDateTime, connectionLog.EndDateTime);

                    frmLogComment.Message = connectionLog.ClosePrompt;
                    frmLogComment.ReadOnly();
                    frmLogComment.ShowDialog(UIManager.OwnerForm);
                }
            }

            /// <summary>
            /// Shows the whole record in a modal dialog. The dialog is disposed when the using
            /// block ends.
            /// </summary>
            public static void ViewLogEntry(ConnectionLog connectionLog)
            {
                if (connectionLog == null)
                {
                    return;
                }

                using (FrmConnectionLogEntry frmLogEntry = new FrmConnectionLogEntry(connectionLog))
                {
                    frmLogEntry.ShowDialog(UIManager.OwnerForm);
                }
            }

            /// <summary>
            /// A read-only view of the open prompt, shown with the entry's name. Nothing is written
            /// back.
            /// </summary>
            public static void ViewLogOpenPrompt(ConnectionLog connectionLog)
            {
                if (connectionLog == null)
                {
                    return;
                }

                using (FrmConnectionLogOpenConnectionComment frmLogComment = new FrmConnectionLogOpenConnectionComment())
                {
                    frmLogComment.Message = connectionLog.Prompt;
                    frmLogComment.ReadOnly();
                    frmLogComment.ConnectionName = connectionLog.ConnectionName;
                    frmLogComment.ShowDialog(UIManager.OwnerForm);
                }
            }
        }
    }
}
