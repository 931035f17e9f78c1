/*
 * Stores and reads connection log entries, connection history and server log messages in a SQL
 * Server database. All database access goes through the DataSource property, which is the Parent
 * data source cast to SQLServerConnectionDataSource. Most methods return null or do nothing when
 * OfflineManager reports offline, and catch database errors, log them silently and return null.
 * The InsertLog overloads all write through one shared INSERT statement. The row written when a
 * connection opens is keyed by the caller's ResultID. LogConnectionClosed later updates that same
 * row, and the open-connection queries find rows that have not yet been closed. History deletions
 * all pass through InternalDeleteHistory, which runs inside a single transaction.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.Utils;

    /// <summary>
    /// Connection-log sub data source for SQL Server. It depends on the base
    /// DatabaseLogSubDataSource for GetSecurityGoup and ToDBString, and on its Parent being a
    /// SQLServerConnectionDataSource.
    /// </summary>
    public class SQLServerLogSubDataSource : DatabaseLogSubDataSource
    {
        /// <summary>
        /// Shared INSERT for every InsertLog overload. It names 28 ConnectionLog columns and uses
        /// positional ? markers. Each overload's parameter array lists its values in exactly this
        /// column order, so adding, removing or moving a column here means editing all six arrays
        /// the same way.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO ConnectionLog (\r\n            [ID]\r\n           ,[Username]\r\n           ,[MachineName]\r\n           ,[Message]\r\n           ,[MessageType]\r\n           ,[ConnectionName]\r\n           ,[ConnectionTypeName]\r\n           ,[ConnectionID]\r\n           ,[StartDateTime]\r\n           ,[EndDateTime]\r\n           ,[StartDateTimeUTC]\r\n           ,[EndDateTimeUTC]\r\n           ,[GroupName]\r\n           ,[CustomerID]\r\n           ,[Comment]\r\n           ,[LoggedUserName]\r\n           ,[Prompt]\r\n           ,[SecurityGroup]\r\n           ,[Cost]\r\n           ,[Data]\r\n           ,[UserInfoID]\r\n           ,[SupportClose]\r\n           ,[CloseMode]\r\n           ,[OpenMode]\r\n           ,[HostName]\r\n           ,[Application]\r\n           ,[Version]\r\n           ,[IsEmbedded]\r\n)\r\n VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

        /// <summary>
        /// This source always reports itself as supported, with no check against the database or
        /// its schema.
        /// </summary>
        public override bool IsSupported => true;

        /// <summary>
        /// History deletion is advertised unconditionally and is carried out by
        /// InternalDeleteHistory.
        /// </summary>
        public override bool IsVersionHistoryDeleteSupported => true;

        public override bool IsVersionHistorySupported => true;

        /// <summary>
        /// Typed view of Parent. The "as" cast yields null when Parent is another kind of data
        /// source, and every member below would then throw a NullReferenceException on first use.
        /// </summary>
        protected SQLServerConnectionDataSource DataSource
        {
            get { return Parent as SQLServerConnectionDataSource; }
        }

        /// <summary>
        /// Passing no connection and no history ID purges history rows marked deleted (HistoryType
        /// 'D'), together with the other history rows of those same connections.
        /// </summary>
        public override void DeleteHistory()
        {
            this.InternalDeleteHistory(null, null);
        }

        /// <summary>
        /// Removes every history row of one connection, whatever its HistoryType.
        /// </summary>
        public override void DeleteHistory(Guid connectionID)
        {
            this.InternalDeleteHistory(connectionID, null);
        }

        /// <summary>
        /// Removes the single history row that matches both the connection ID and the history ID.
        /// </summary>
        public override void DeleteHistory(Guid connectionID, int historyID)
        {
            this.InternalDeleteHistory(connectionID, historyID);
        }

        /// <summary>
        /// Returns at most 250 distinct group names. With no ORDER BY, which 250 come back is left
        /// to the server. Unlike the other readers, there is no offline check and no catch here.
        /// </summary>
        public override string[] GetGroupNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT TOP 250 [GroupName] FROM ConnectionLog");
        }

        /// <summary>
        /// Returns the history rows of one connection without the Data and MetaData columns. It
        /// returns null both when offline and when the query fails, so callers cannot tell an error
        /// from "offline".
        /// </summary>
        public override DataTable GetHistory(Guid connectionID)
        {
            if (OfflineManager.IsOffline)
                return null;

            var parms = new List<IDbDataParameter>();
            parms.Add(this.DataSource.CreateParameter("@ConnectionID", connectionID));

            try
            {
                // The single ? marker is bound to the @ConnectionID parameter.
                return this.DataSource.GetData("select HistoryType, ID, ConnectionID, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName from ConnectionHistory where ConnectionID = ?",
                    parms.ToArray());
            }
            catch (Exception ex)
            {
                // Errors are logged without surfacing to the user, and the method then returns
                // null.
                LogManager.LogSilentError(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches one history row's stored Data and returns it decrypted with the parent data
        /// source and the connection ID. It returns null when offline, when no value is stored, or
        /// when the query or the decryption throws.
        /// </summary>
        public override string GetHistoryData(Guid connectionID, int historyID)
        {
            if (OfflineManager.IsOffline)
                return null;

            var parms = new List<IDbDataParameter>();
            parms.Add(this.DataSource.CreateParameter("@ID", historyID));
            parms.Add(this.DataSource.CreateParameter("@ConnectionID", connectionID));

            try
            {
                // The parameters are added ID first and then ConnectionID, matching the order of
                // the two ? markers in this query.
                var encryptedData = this.DataSource.ExecuteScalar<string>("select Data from ConnectionHistory where ID = ? and ConnectionID = ?",
                    parms.ToArray());
                // A missing or empty Data value is returned as null without calling the decryptor.
                if (string.IsNullOrEmpty(encryptedData))
                    return null;

                // Decryption takes the connection ID as well as the parent source, so the
                // ciphertext is read in the context of its own connection.
                return SecurityManager.Provider.Decrypt(this.Parent, connectionID, encryptedData);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return null;
            }
        }

        /// <summary>
        /// Lists history rows of type 'D' across all connections. It also selects MetaData, which
        /// GetHistory leaves out.
        /// </summary>
        public override DataTable GetHistoryDeleted()
        {
            if (OfflineManager.IsOffline)
                return null;

            var parms = new List<IDbDataParameter>();
            parms.Add(this.DataSource.CreateParameter("@HistoryType", "D"));

            try
            {
                return this.DataSource.GetData("select HistoryType, ID, ConnectionID, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName, MetaData from ConnectionHistory where HistoryType = ?",
                    parms.ToArray());
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds a WHERE clause from whichever filter fields are set. Each condition added to the
        /// list is paired with exactly one parameter, in the same order, so the ? markers and the
        /// parameters stay aligned.
        /// </summary>
        public override DataTable GetLog(LogFilter filter)
        {
            if (OfflineManager.IsOffline)
                return null;

            var conditions = new List<string>();
            var parms = new List<IDbDataParameter>();

            // Each nullable filter value adds a condition only when it is set. The string filters
            // below are skipped when null or empty.
            if (filter.ConnectionID != null)
            {
                conditions.Add("ConnectionID = ?");
                parms.Add(this.DataSource.CreateParameter("@ConnectionID", filter.ConnectionID.Value));
            }

            // The date bounds pass through GetStartOfDay and GetEndOfDay. Both the local and the
            // UTC ranges test StartDateTime or StartDateTimeUTC, so a range selects entries by
            // when they started, not by when they ended.
            if (filter.StartDate != null)
            {
                conditions.Add("StartDateTime >= ?");
                parms.Add(this.DataSource.CreateParameter("@StartDateTime", filter.StartDate.Value.GetStartOfDay()));
            }

            if (filter.EndDate != null)
            {
                conditions.Add("StartDateTime <= ?");
                parms.Add(this.DataSource.CreateParameter("@EndDateTime", filter.EndDate.Value.GetEndOfDay()));
            }

            if (filter.StartDateUTC != null)
            {
                conditions.Add("StartDateTimeUTC >= ?");
                parms.Add(this.DataSource.CreateParameter("@StartDateTimeUTC", filter.StartDateUTC.Value.GetStartOfDay()));
            }

            if (filter.EndDateUTC != null)
            {
                conditions.Add("StartDateTimeUTC <= ?");
                parms.Add(this.DataSource.CreateParameter("@EndDateTimeUTC", filter.EndDateUTC.Value.GetEndOfDay()));
            }

            // UserName, MachineName and LoggedUserName must match exactly, with no wildcard added.
            if (!string.IsNullOrEmpty(filter.UserName))
            {
                conditions.Add("UserName = ?");
                parms.Add(this.DataSource.CreateParameter("@UserName", filter.UserName));
            }

            if (!string.IsNullOrEmpty(filter.MachineName))
            {
                conditions.Add("MachineName = ?");
                parms.Add(this.DataSource.CreateParameter("@MachineName", filter.MachineName));
            }

            if (!string.IsNullOrEmpty(filter.LoggedUserName))
            {
                conditions.Add("LoggedUserName = ?");
                parms.Add(this.DataSource.CreateParameter("@LoggedUserName", filter.LoggedUserName));
            }

            // GroupName is a prefix match. For example, "Prod" becomes "Prod%" and matches
            // "Production" but not "MyProd".
            if (!string.IsNullOrEmpty(filter.GroupName))
            {
                conditions.Add("GroupName like ?");
                parms.Add(this.DataSource.CreateParameter("@GroupName", filter.GroupName + "%"));
            }

            // Message, Comment and Prompt are substring matches. For example, "fail" becomes
            // "%fail%". Any % or _ typed by the user is also treated by LIKE as a wildcard.
            if (!string.IsNullOrEmpty(filter.Message))
            {
                conditions.Add("Message like ?");
                parms.Add(this.DataSource.CreateParameter("@Message", "%" + filter.Message + "%"));
            }
            if (!string.IsNullOrEmpty(filter.Comment))
            {
                conditions.Add("Comment like ?");
                parms.Add(this.DataSource.CreateParameter("@Comment", "%" + filter.Comment + "%"));
            }
            if (!string.IsNullOrEmpty(filter.Prompt))
            {
                conditions.Add("Prompt like ?");
                parms.Add(this.DataSource.CreateParameter("@Prompt", "%" + filter.Prompt + "%"));
            }

            try
            {
                // A filter with no fields set returns null rather than the whole ConnectionLog
                // table.
                if (conditions.Count == 0)
                    return null;

                // Conditions are combined through BuildPredicates, and the newest entries come
                // first.
                return this.DataSource.GetData("SELECT * From ConnectionLog WHERE " + DatabaseConnectionDataSource.BuildPredicates(conditions) + " ORDER BY StartDateTime DESC", parms.ToArray());
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return null;
            }
        }

        public override string[] GetLoggedUserNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT TOP 250 [LoggedUserName] FROM ConnectionLog");
        }

        public override string[] GetMachineNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT TOP 250 [MachineName] FROM ConnectionLog");
        }

        /// <summary>
        /// Finds this connection's open-connection entries that can still be closed. These are rows
        /// with SupportClose = 1 and neither EndDateTime nor ManualEndDateTime set, started after
        /// the start of the day seven days ago. Entries older than that window are never reported
        /// as open.
        /// </summary>
        public override DataTable GetOpenedConnectionInfo(Guid connectionID)
        {
            if (OfflineManager.IsOffline)
                return null;

            // The array order (MessageType, ConnectionID, StartDateTime) follows the order of the
            // ? markers in the query.
            var parms = new[]
                {
                    this.DataSource.CreateParameter("@MessageType", (int)ConnectionLogMessage.OpenConnection),
                    this.DataSource.CreateParameter("@ConnectionID", connectionID),
                    this.DataSource.CreateParameter("@StartDateTime", DateTime.Now.AddDays(-7).GetStartOfDay()),
                };

            try
            {
                return this.DataSource.GetData("SELECT * From ConnectionLog WHERE SupportClose = 1 AND MessageType = ? AND ConnectionID = ? AND EndDateTime is null AND ManualEndDateTime is null AND StartDateTime > ? ORDER BY StartDateTime DESC", parms); ;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return null;
            }
        }

        /// <summary>
        /// Same as GetOpenedConnectionInfo but for all connections. The parameter array therefore
        /// drops ConnectionID, leaving MessageType and then StartDateTime.
        /// </summary>
        public override DataTable GetOpenedConnections()
        {
            if (OfflineManager.IsOffline)
                return null;

            var parms = new[]
                {
                    this.DataSource.CreateParameter("@MessageType", (int)ConnectionLogMessage.OpenConnection),
                    this.DataSource.CreateParameter("@StartDateTime", DateTime.Now.AddDays(-7).GetStartOfDay())
                };

            try
            {
                // Rows leave this result once LogConnectionClosed sets their EndDateTime, or their
                // ManualEndDateTime for a non-default close mode. Rows inserted by the other
                // InsertLog overloads have SupportClose false and never appear here.
                return this.DataSource.GetData("SELECT * From ConnectionLog WHERE SupportClose = 1 AND MessageType = ? AND EndDateTime is null AND ManualEndDateTime is null AND StartDateTime > ? ORDER BY StartDateTime DESC", parms); ;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return null;
            }
        }

        /// <summary>
        /// Queries the LogMessage table with optional filters. Unlike the ConnectionLog readers, it
        /// uses named @ parameters instead of ?, and it has no offline check or catch, so database
        /// errors reach the caller.
        /// </summary>
        public override DataTable GetServerLogs(LogMessageCategory? category, LogMessageType? messageType, DateTime? fromDate, DateTime? toDate, string userName, string text)
        {
            var conditions = new List<string>();
            var parms = new List<IDbDataParameter>();

            // Category and message type are bound as Int parameters holding the enum values.
            if (category != null)
            {
                conditions.Add($"(category = @category)");
                var parm = this.DataSource.CreateParameter("@category", SqlDbType.Int);
                parm.Value = category.Value;
                parms.Add(parm);
            }

            if (messageType != null)
            {
                conditions.Add($"(messageType = @messageType)");
                var parm = this.DataSource.CreateParameter("@messageType", SqlDbType.Int);
                parm.Value = messageType.Value;
                parms.Add(parm);
            }

            // When the user name contains no %, it is wrapped on both sides for a substring match:
            // "bob" becomes "%bob%". When it already contains a %, it is used unchanged, so "bob%"
            // stays a prefix match.
            if (!string.IsNullOrEmpty(userName))
            {
                conditions.Add($"(UserName like @UserName)");
                var parm = this.DataSource.CreateParameter("@UserName", SqlDbType.NVarChar, 100);
                var val = userName;
                if (!val.Contains("%"))
                {
                    if (!val.StartsWith("%"))
                        val = "%" + val;
                    if (!val.EndsWith("%"))
                        val = val + "%";
                }
                parm.Value = val;
                parms.Add(parm);
            }

            if (!string.IsNullOrEmpty(text))
            {
                // One @text parameter is referenced twice, so the text can match either Message or
                // Title. It is wrapped with % by the same rule as the user name.
                conditions.Add($"(Message like @text or Title like @text)");
                var parm = this.DataSource.CreateParameter("@text", SqlDbType.NVarChar, 1000);
                var val = text;
                if (!val.Contains("%"))
                {
                    if (!val.StartsWith("%"))
                        val = "%" + val;
                    if (!val.EndsWith("%"))
                        val = val + "%";
                }
                parm.Value = val;
                parms.Add(parm);
            }

            // With both dates set, BETWEEN is used, and the upper bound is toDate plus one day
            // minus one millisecond. A toDate at midnight therefore reaches one millisecond before
            // the following midnight, covering that whole day.
            if (fromDate != null)
            {
                if (toDate != null)
                {
                    conditions.Add($"(CreationDate between @fromDate and @toDate)");
                    var parm = this.DataSource.CreateParameter("@fromDate", SqlDbType.DateTime);
                    parm.Value = fromDate.Value;
                    parms.Add(parm);

                    parm = this.DataSource.CreateParameter("@toDate", SqlDbType.DateTime);
                    parm.Value = toDate.Value.AddDays(1).AddMilliseconds(-1);
                    parms.Add(parm);
                }
                else
                {
                    conditions.Add($"(CreationDate >= @fromDate)");
                    var parm = this.DataSource.CreateParameter("@fromDate", SqlDbType.DateTime);
                    parm.Value = fromDate.Value;
                    parms.Add(parm);
                }
            }
            else if (toDate != null)
            {
                conditions.Add($"(CreationDate <= @toDate)");
                // With only toDate set, no day extension is applied. A toDate at midnight
                // therefore excludes later entries from that same day.
                var parm = this.DataSource.CreateParameter("@toDate", SqlDbType.DateTime, -1);
                parm.Value = toDate.Value;
                parms.Add(parm);
            }

            string sql = "SELECT * From LogMessage";
            // Conditions are joined with " and ". For example, a category and a text filter give
            // "(category = @category) and (Message like @text or Title like @text)". With no
            // conditions, the whole table is returned.
            if (conditions.Count > 0)
                sql = $"{sql} where {conditions.Aggregate((current, next) => current + " and " + next)}";

            return this.DataSource.GetData(sql, parms.ToArray());
        }

        /// <summary>
        /// Returns at most 250 distinct Windows user names from ConnectionLog, in unspecified
        /// order, with no offline check or catch.
        /// </summary>
        public override string[] GetUserNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT TOP 250 [UserName] FROM ConnectionLog");
        }

        /// <summary>
        /// Marks a previously logged open-connection row as closed. The row is found by
        /// info.ResultID, the same value InsertLog(LogConnectionOpenedInfo) used as the row ID.
        /// </summary>
        public override void LogConnectionClosed(LogManager.LogConnectionClosedInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;

            // Both manual-close columns default to database NULL and are filled only for
            // non-default close modes.
            Object manualEndDateTime = DBNull.Value;
            Object manualClosedBy = DBNull.Value;

            // For any close mode other than Default, ManualEndDateTime receives info.StartDateTime
            // and ManualClosedBy receives the current Windows user name.
            if (info.CloseMode != LogConnectionClosedMode.Default)
            {
                manualEndDateTime = info.StartDateTime;
                manualClosedBy = SecurityManager.CurrentWindowsUserName;
            }

            // The array order (EndDateTime, EndDateTimeUTC, ManualEndDateTime, ManualClosedBy,
            // CloseMode, ClosePrompt, ActiveTime, ID) matches the SET list followed by the WHERE
            // marker.
            var parms = new[]
                {
                    this.DataSource.CreateParameter("@EndDateTime", info.EndDateTime),
                    this.DataSource.CreateParameter("@EndDateTimeUTC",info.EndDateTimeUtc),
                    this.DataSource.CreateParameter("@ManualEndDateTime", manualEndDateTime),
                    this.DataSource.CreateParameter("@ManualClosedBy", manualClosedBy),
                    this.DataSource.CreateParameter("@CloseMode", info.CloseMode),
                    this.DataSource.CreateParameter("@ClosePrompt", info.ClosePrompt),
                    this.DataSource.CreateParameter("@ActiveTime", info.ActiveTime),
                    this.DataSource.CreateParameter("@ID", info.ResultID),
                };

            try
            {
                // If no row has this ID, the UPDATE changes nothing and no error is raised.
                this.DataSource.ExecuteNonQuery(@"UPDATE ConnectionLog SET 
  [EndDateTime] = ?, 
  [EndDateTimeUTC] = ?, 
  [ManualEndDateTime] = ?, 
  [ManualClosedBy] = ?, 
  [CloseMode] = ?,
  [ClosePrompt] = ?,
  [ActiveTime] = ?
WHERE [ID] = ?", parms); ;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return;
            }
        }

        /// <summary>
        /// Updates only Status, Comment, Prompt and ClosePrompt of an existing log row found by
        /// connectionLog.ID. A null argument, or being offline, is ignored.
        /// </summary>
        public override void UpdateLog(ConnectionLog connectionLog)
        {
            if (OfflineManager.IsOffline || connectionLog == null)
                return;

            // The ID comes last because its ? is the one in the WHERE clause, after the four SET
            // markers.
            var parms = new[]
                {
                    this.DataSource.CreateParameter("@Status", connectionLog.Status),
                    this.DataSource.CreateParameter("@Comment", connectionLog.Comment),
                    this.DataSource.CreateParameter("@Prompt", connectionLog.Prompt),
                    this.DataSource.CreateParameter("@ClosePrompt", connectionLog.ClosePrompt),
                    this.DataSource.CreateParameter("@ID", connectionLog.ID),
                };

            try
            {
                this.DataSource.ExecuteNonQuery(@"UPDATE ConnectionLog SET 
  [Status] = ?, 
  [Comment] = ?, 
  [Prompt] = ?, 
  [ClosePrompt] = ? 
WHERE [ID] = ?", parms); ;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return;
            }
        }

        /// <summary>
        /// Logs a macro/script/tool run against a connection as a new row with a fresh GUID and
        /// type MacroScriptTool. The start times come from info, and both end times are left NULL.
        /// </summary>
        protected override void InsertLog(LogManager.LogMacroScriptToolExecutionInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;

            var connection = info.Connection;

            // The security group is resolved from the connection by the base class and stored with
            // the row.
            var securityGroup = GetSecurityGoup(connection);

            // SupportClose is false, so this row is never listed by the open-connection queries.
            // CloseMode, OpenMode, Prompt, Cost, Data, CustomerID and IsEmbedded are stored as
            // NULL.
            var parms = new[]
                {
                    this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
                    this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName)),
                    this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName)),
                    this.DataSource.CreateParameter("@Message", ToDBString(info.Message)),
                    this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.MacroScriptTool),
                    this.DataSource.CreateParameter("@ConnectionName", ToDBString(connection.NameExpanded)),
                    this.DataSource.CreateParameter("@ConnectionTypeName", ToDBString(connection.ConnectionTypeName)),
                    this.DataSource.CreateParameter("@ConnectionID", connection.ID),
                    this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime),
                    this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
                    this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc),
                    this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
                    this.DataSource.CreateParameter("@GroupName", ToDBString(connection.GroupMain)),
                    this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                    this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)),
                    this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)),
                    this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                    this.DataSource.CreateParameter("@SecurityGroup", securityGroup),
                    this.DataSource.CreateParameter("@Cost",  DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)),
                    this.DataSource.CreateParameter("@SupportClose", false),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                    this.DataSource.CreateParameter("@HostName", connection.HostExpanded),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value),
                };

            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, parms); ;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return;
            }
        }

        /// <summary>
        /// Logs an administration audit event that is not tied to any connection. All connection,
        /// group, host and security-group columns are stored as NULL, and the message type comes
        /// from info.LogMessage.
        /// </summary>
        protected override void InsertLog(LogManager.LogAdministrationAuditInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;

            // The message combines the text and the affected name. For example, Message "Deleted"
            // with Name "Srv1" is stored as "Deleted [Srv1]".
            var parms = new[]
                {
                    this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
                    this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName)),
                    this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName)),
                    this.DataSource.CreateParameter("@Message", ToDBString(info.Message + " [" + info.Name + "]")),
                    this.DataSource.CreateParameter("@MessageType", info.LogMessage),
                    this.DataSource.CreateParameter("@ConnectionName", DBNull.Value),
                    this.DataSource.CreateParameter("@ConnectionTypeName", DBNull.Value),
                    this.DataSource.CreateParameter("@ConnectionID", DBNull.Value),
                    this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime),
                    this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
                    this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc),
                    this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
                    this.DataSource.CreateParameter("@GroupName", DBNull.Value),
                    this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                    this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)),
                    this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)),
                    this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                    this.DataSource.CreateParameter("@SecurityGroup", DBNull.Value),
                    this.DataSource.CreateParameter("@Cost", DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)),
                    this.DataSource.CreateParameter("@SupportClose", false),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                    this.DataSource.CreateParameter("@HostName", DBNull.Value),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value),
                };

            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, parms); ;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return;
            }
        }

        /// <summary>
        /// Logs a connection event under the message type chosen by the caller, with a fresh GUID
        /// as row ID. The start times come from info, and the end times are left NULL.
        /// </summary>
        protected override void InsertLog(LogManager.LogConnectionInfo info, ConnectionLogMessage connectionLogMessage)
        {
            if (OfflineManager.IsOffline || info == null)
                return;

            var connection = info.Connection;

            var securityGroup = GetSecurityGoup(connection);

            // This array matches the macro/script/tool one except for MessageType, which is the
            // caller's connectionLogMessage.
            var parms = new[]
                {
                    this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
                    this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName)),
                    this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName)),
                    this.DataSource.CreateParameter("@Message", ToDBString(info.Message)),
                    this.DataSource.CreateParameter("@MessageType", connectionLogMessage),
                    this.DataSource.CreateParameter("@ConnectionName", ToDBString(connection.NameExpanded)),
                    this.DataSource.CreateParameter("@ConnectionTypeName", ToDBString(connection.ConnectionTypeName)),
                    this.DataSource.CreateParameter("@ConnectionID", connection.ID),
                    this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime),
                    this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
                    this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc),
                    this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
                    this.DataSource.CreateParameter("@GroupName", ToDBString(connection.GroupMain)),
                    this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                    this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)),
                    this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)),
                    this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                    this.DataSource.CreateParameter("@SecurityGroup", securityGroup),
                    this.DataSource.CreateParameter("@Cost", DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)),
                    this.DataSource.CreateParameter("@SupportClose", false),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                    this.DataSource.CreateParameter("@HostName", connection.HostExpanded),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value),
                };

            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, parms); ;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return;
            }
        }

        /// <summary>
        /// Logs a VPN close as a single already-finished row of type CloseVPN. The start and end
        /// times are all taken from the clock when the call runs rather than from info, and each
        /// DateTime.Now is read separately.
        /// </summary>
        protected override void InsertLog(LogManager.LogVPNClosedInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;

            var connection = info.Connection;

            var securityGroup = GetSecurityGoup(connection);

            var parms = new[]
                {
                    this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
                    this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName)),
                    this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName)),
                    this.DataSource.CreateParameter("@Message", ToDBString(info.Message)),
                    this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.CloseVPN),
                    this.DataSource.CreateParameter("@ConnectionName", ToDBString(connection.NameExpanded)),
                    this.DataSource.CreateParameter("@ConnectionTypeName", ToDBString(connection.ConnectionTypeName)),
                    this.DataSource.CreateParameter("@ConnectionID", connection.ID),
                    this.DataSource.CreateParameter("@StartDateTime", DateTime.Now),
                    this.DataSource.CreateParameter("@EndDateTime", DateTime.Now),
                    this.DataSource.CreateParameter("@StartDateTimeUTC", DateTime.Now.ToUniversalTime()),
                    this.DataSource.CreateParameter("@EndDateTimeUTC", DateTime.Now.ToUniversalTime()),
                    this.DataSource.CreateParameter("@GroupName", ToDBString(connection.GroupMain)),
                    this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                    this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)),
                    this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)),
                    this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                    this.DataSource.CreateParameter("@SecurityGroup", securityGroup),
                    this.DataSource.CreateParameter("@Cost", DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)),
                    this.DataSource.CreateParameter("@SupportClose", false),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                    this.DataSource.CreateParameter("@HostName", connection.HostExpanded),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value),
                };

            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, parms); ;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return;
            }

        }

        /// <summary>
        /// Logs a VPN open as a row of type OpenVPN, stamped with the current local and UTC time,
        /// with the end times NULL and SupportClose false.
        /// </summary>
        protected override void InsertLog(LogManager.LogVPNOpenedInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;

            var connection = info.Connection;

            var securityGroup = GetSecurityGoup(connection);

            var parms = new[]
                {
                    this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
                    this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName)),
                    this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName)),
                    this.DataSource.CreateParameter("@Message", ToDBString(info.Message)),
                    this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.OpenVPN),
                    this.DataSource.CreateParameter("@ConnectionName", ToDBString(connection.NameExpanded)),
                    this.DataSource.CreateParameter("@ConnectionTypeName", ToDBString(connection.ConnectionTypeName)),
                    this.DataSource.CreateParameter("@ConnectionID", connection.ID),
                    this.DataSource.CreateParameter("@StartDateTime", DateTime.Now),
                    this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
                    this.DataSource.CreateParameter("@StartDateTimeUTC", DateTime.Now.ToUniversalTime()),
                    this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
                    this.DataSource.CreateParameter("@GroupName", ToDBString(connection.GroupMain)),
                    this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                    this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)),
                    this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)),
                    this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                    this.DataSource.CreateParameter("@SecurityGroup", securityGroup),
                    this.DataSource.CreateParameter("@Cost", DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)),
                    this.DataSource.CreateParameter("@SupportClose", false),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                    this.DataSource.CreateParameter("@HostName", connection.HostExpanded),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value),
                };

            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, parms); ;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return;
            }
        }

        /// <summary>
        /// Writes the row that represents an opened connection. It is the only overload that keeps
        /// SupportClose, OpenMode, IsEmbedded and Prompt from its input, and the only one that
        /// skips a null Connection instead of dereferencing it.
        /// </summary>
        protected override void InsertLog(LogManager.LogConnectionOpenedInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;

            if (info.Connection == null)
                return;

            var connection = info.Connection;

            var securityGroup = GetSecurityGoup(connection);

            // The row ID is info.ResultID rather than a new GUID, so LogConnectionClosed can later
            // update this exact row. When SupportClose is true and the row stays unclosed, it is
            // returned by GetOpenedConnections for up to the seven-day window.
            var parms = new[]
                {
                    this.DataSource.CreateParameter("@ID", info.ResultID),
                    this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName)),
                    this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName)),
                    this.DataSource.CreateParameter("@Message", ToDBString(info.Message)),
                    this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.OpenConnection),
                    this.DataSource.CreateParameter("@ConnectionName", ToDBString(connection.NameExpanded)),
                    this.DataSource.CreateParameter("@ConnectionTypeName", ToDBString(connection.ConnectionTypeName)),
                    this.DataSource.CreateParameter("@ConnectionID", connection.ID),
                    this.DataSource.CreateParameter("@StartDateTime", DateTime.Now),
                    this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
                    this.DataSource.CreateParameter("@StartDateTimeUTC", DateTime.Now.ToUniversalTime()),
                    this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
                    this.DataSource.CreateParameter("@GroupName", ToDBString(connection.GroupMain)),
                    this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                    this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)),
                    this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)),
                    this.DataSource.CreateParameter("@Prompt", ToDBString(info.Prompt)),
                    this.DataSource.CreateParameter("@SecurityGroup", securityGroup),
                    this.DataSource.CreateParameter("@Cost", DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)),
                    this.DataSource.CreateParameter("@SupportClose", info.SupportClose),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", (int)info.OpenConnectionMode),
                    this.DataSource.CreateParameter("@HostName", connection.HostExpanded),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", info.IsEmbedded),
                };

            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, parms); ;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return;
            }
        }

        /// <summary>
        /// Deletes ConnectionHistory rows in one transaction. (null, null) purges type 'D' rows and
        /// the other rows of the same connections. (id, null) gives "where ConnectionID = ?". (id,
        /// hid) gives "where ConnectionID = ? and ID = ?". A history ID without a connection ID
        /// gives "where ID = ?".
        /// </summary>
        private void InternalDeleteHistory(Guid? connectionID, int? historyID)
        {
            if (OfflineManager.IsOffline)
                return;

            var paramList = new List<IDbDataParameter>();

            // The query starts with no WHERE, and each active filter appends separator plus its
            // condition.
            string query = "delete from ConnectionHistory";

            // The first condition is prefixed with " where " and any later one with " and ". The
            // historyID branch is the last condition, so it does not update separator.
            string separator = " where ";
            // The connection is opened here and disposed by the using block, whether the
            // transaction commits or rolls back.
            using (IDbConnection cnx = DataSource.CreateDbConnection())
            {
                cnx.Open();
                var transaction = cnx.BeginTransaction();

                try
                {
                    // In full-purge mode, the non-'D' rows of every connection that has a 'D' row
                    // are deleted first. The later main query then removes the 'D' rows
                    // themselves. The self-join needs this order, because once the 'D' rows are
                    // gone it would match nothing.
                    if (connectionID == null && historyID == null)
                    {
                        query = query + separator;
                        query = query + "HistoryType = 'D'";
                        separator = " and ";

                        try
                        {
                            // A failure of this preparatory delete is logged and skipped, and the
                            // main delete still runs in the same transaction.
                            DataSource.ExecuteNonQuery("delete ch from ConnectionHistory ch inner join ConnectionHistory chD on ch.ConnectionID = chD.ConnectionID where ch.HistoryType != 'D' and chD.HistoryType = 'D'", transaction);
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogSilentError(ex);
                        }
                    }

                    if (connectionID != null)
                    {
                        query = query + separator;
                        query = query + "ConnectionID = ?";
                        separator = " and ";
                        // Parameters are appended in the same order as their ? markers:
                        // ConnectionID before ID.
                        paramList.Add(this.DataSource.CreateParameter("@ConnectionID", connectionID.Value));
                    }

                    if (historyID != null)
                    {
                        query = query + separator;
                        query = query + "ID = ?";
                        paramList.Add(this.DataSource.CreateParameter("@ID", historyID.Value));
                    }

                    // Giving ConnectionCacheID a new random value in the same transaction ties
                    // that change to the delete, so both commit together or both roll back.
                    this.DataSource.ExecuteNonQuery("UPDATE DatabaseInfo SET ConnectionCacheID = NewID()", transaction);

                    // The delete uses the transaction and the positional parameters gathered
                    // above. Full-purge mode passes an empty array, since its condition is a
                    // literal.
                    this.DataSource.ExecuteNonQuery(query, transaction, paramList.ToArray());
                    transaction.Commit();
                }
                catch(Exception ex)
                {
                    // Any failure rolls back both the cache-ID change and the delete, and is
                    // logged at debug level rather than silently. Nothing is rethrown, so callers
                    // cannot see whether the deletion took place.
                    DatabaseConnectionDataSource.Rollback(transaction);
                    LogManager.LogDebugError(ex);
                }
            }
            
        }
    }
}
