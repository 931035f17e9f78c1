/*
 * Reads and writes connection-log, connection-history and server-log records in a SQLite database
 * by building parameterised SQL and passing it to the parent SQLiteConnectionDataSource, reached
 * through the DataSource property. The InsertLog overloads each fill the positional column list in
 * SQL_INSERT. LogConnectionClosed later updates a ConnectionLog row by ID, taken from its info's
 * ResultID, the same property the opened-connection insert writes as the row ID. Query methods
 * grow a predicate list and a parameter list in step, so placeholder order matches parameter
 * order. Most methods return null or do nothing while OfflineManager reports offline, and log
 * database exceptions silently instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// SQLite-specific log store that sits under a parent connection data source and turns the base
    /// class's log, history and server-log operations into SQL against the ConnectionLog,
    /// ConnectionHistory and LogMessage tables.
    /// </summary>
    public class SQLiteLogSubDataSource : DatabaseLogSubDataSource
    {

        /// <summary>
        /// Shared insert statement for every InsertLog overload. Its placeholders are positional
        /// "?" marks, so values bind by their place in the parameter array, not by name. Each
        /// overload's array must list its values in exactly this column order; adding, removing or
        /// reordering a column here means changing all five arrays the same way.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO ConnectionLog (
            [ID]
           ,[Username]
           ,[MachineName]
           ,[Message]
           ,[MessageType]
           ,[ConnectionName]
           ,[ConnectionTypeName]
           ,[ConnectionID]
           ,[StartDateTime]
           ,[EndDateTime]
           ,[StartDateTimeUTC]
           ,[EndDateTimeUTC]
           ,[GroupName]
           ,[CustomerID]
           ,[Comment]
           ,[LoggedUserName]
           ,[Prompt]
           ,[SecurityGroup]
           ,[Cost]
           ,[Data]
           ,[UserInfoID]
           ,[SupportClose]
           ,[CloseMode]
           ,[OpenMode]
           ,[HostName]
           ,[Application]
           ,[Version]
           ,[IsEmbedded]
)
 VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

        /// <summary>
        /// Availability of this log store follows the edition check alone; no database state is
        /// consulted.
        /// </summary>
        public override bool IsSupported
        {
            get { return RegistrationManager.IsEnterpriseEdition; }
        }

        /// <summary>
        /// Uses the same edition check as IsSupported, so history deletion is on or off together
        /// with the log store.
        /// </summary>
        public override bool IsVersionHistoryDeleteSupported
        {
            get { return RegistrationManager.IsEnterpriseEdition; }
        }

        /// <summary>
        /// History reading is gated by the same edition flag as the other two capability
        /// properties.
        /// </summary>
        public override bool IsVersionHistorySupported
        {
            get { return RegistrationManager.IsEnterpriseEdition; }
        }

        /// <summary>
        /// Every query goes through this property. It casts Parent with "as", so it yields null
        /// when the parent is not a SQLiteConnectionDataSource, and the member calls made on it in
        /// the methods below then fail.
        /// </summary>
        protected SQLiteConnectionDataSource DataSource
        {
            get { return this.Parent as SQLiteConnectionDataSource; }
        }

        /// <summary>
        /// Passing null for both keys selects the widest delete in InternalDeleteHistory: it purges
        /// history for connections marked deleted rather than for one connection.
        /// </summary>
        public override void DeleteHistory()
        {
            this.InternalDeleteHistory(null, null);
        }

        /// <summary>
        /// Narrows the delete to one connection's history rows; the history ID stays null, so no ID
        /// filter is added.
        /// </summary>
        public override void DeleteHistory(Guid connectionID)
        {
            this.InternalDeleteHistory(connectionID, null);
        }

        /// <summary>
        /// Both keys set, so the delete is limited to a single history row of a single connection.
        /// </summary>
        public override void DeleteHistory(Guid connectionID, int historyID)
        {
            this.InternalDeleteHistory(connectionID, historyID);
        }

        /// <summary>
        /// Returns at most 250 distinct group names, in whatever order SQLite yields them. Unlike
        /// the filtered queries, this one has no offline check and no try/catch, so errors from
        /// GetDataStrings reach the caller.
        /// </summary>
        public override string[] GetGroupNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT [GroupName] FROM ConnectionLog LIMIT 250", null);
        }

        /// <summary>
        /// Lists all history rows for one connection, including the HistoryType column so callers
        /// can tell entry kinds apart. Returns null when offline or when the query throws.
        /// </summary>
        public override DataTable GetHistory(Guid connectionID)
        {
            // Offline mode short-circuits before any parameter or database object is created.
            if (OfflineManager.IsOffline) return null;

            List<IDbDataParameter> pList = new List<IDbDataParameter>();
            pList.Add(this.DataSource.CreateParameter("@ConnectionID", connectionID));

            try
            {
                // The single "?" is bound to the one parameter in pList, so its name is not what
                // links it to the placeholder.
                return this.DataSource.GetData("select HistoryType, ID, ConnectionID, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName from ConnectionHistory where ConnectionID = ?", pList.ToArray());
            }
            catch (Exception ex)
            {
                // The error is logged without a user prompt, and null is returned; callers cannot
                // tell a failed query from the offline case.
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }


        /// <summary>
        /// Fetches the stored Data payload of one history entry and returns it decrypted. Both the
        /// history ID and the connection ID must match, so an ID taken from another connection's
        /// history yields nothing.
        /// </summary>
        public override string GetHistoryData(Guid connectionID, int historyID)
        {
            if (OfflineManager.IsOffline) return null;

            List<IDbDataParameter> pList = new List<IDbDataParameter>();
            // Parameters are added in the order of the placeholders below: ID first, then
            // ConnectionID; swapping these lines would bind the values to the wrong columns.
            pList.Add(this.DataSource.CreateParameter("@ID", historyID));
            pList.Add(this.DataSource.CreateParameter("@ConnectionID", connectionID));

            try
            {
                // ExecuteScalar returns the Data column of the first matching row, or a value that
                // converts to null or empty when nothing matches.
                string data = this.DataSource.ExecuteScalar<string>("select Data from ConnectionHistory where ID = ? and ConnectionID = ?", pList.ToArray());
                // An empty or missing payload returns null before decryption, so Decrypt is only
                // called with real content.
                if (string.IsNullOrEmpty(data)) return null;
                // Decryption is keyed by the parent data source and the connection ID, so the
                // payload can only be read back for the connection it was fetched with.
                return SecurityManager.Provider.Decrypt(this.Parent, connectionID, data);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }


        /// <summary>
        /// Returns history rows whose HistoryType is "D"; the row set also carries MetaData, which
        /// GetHistory does not select.
        /// </summary>
        public override DataTable GetHistoryDeleted()
        {
            if (OfflineManager.IsOffline) return null;

            List<IDbDataParameter> pList = new List<IDbDataParameter>();
            // The history type is passed as a parameter here, while InternalDeleteHistory writes
            // the same 'D' literal straight into its SQL.
            pList.Add(this.DataSource.CreateParameter("@HistoryType", "D"));

            try
            {
                return this.DataSource.GetData("select HistoryType, ID, ConnectionID, SecurityGroup, CustomerID, ConnectionType, ConnectionSubType, GroupName, Name, CreationDate, Description, ModifiedDate, ModifiedUsername, ModifiedLoggedUserName, MetaData from ConnectionHistory where HistoryType = ?", pList.ToArray());
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }
        /// <summary>
        /// Builds a filtered ConnectionLog query from the filter's set fields and returns matching
        /// rows newest first. Every set field adds one predicate and one parameter at the same
        /// moment, keeping the positional "?" marks and the parameter array aligned. A filter with
        /// no usable fields returns null rather than the whole table.
        /// </summary>
        public override DataTable GetLog(LogFilter filter)
        {

            if (OfflineManager.IsOffline)
            {
                return null;
            }

            List<string> predicates = new List<string>();
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Each block below adds its predicate and its parameter together; adding one without
            // the other would shift every later value onto the wrong placeholder.
            if (filter.ConnectionID != null)
            {
                predicates.Add("ConnectionID = ?");
                parameters.Add(this.DataSource.CreateParameter("@ConnectionID", filter.ConnectionID.Value));
            }

            if (filter.StartDate != null)
            {
                predicates.Add("StartDateTime >= ?");
                // Widening to start of day makes the lower bound inclusive of the whole start
                // date, whatever time of day the filter value carries.
                parameters.Add(this.DataSource.CreateParameter("@StartDateTime", DateUtils.GetStartOfDay(filter.StartDate.Value)));
            }

            if (filter.EndDate != null)
            {
                predicates.Add("StartDateTime <= ?");
                // Both local date bounds test StartDateTime; the end date limits when a session
                // began, not EndDateTime. GetEndOfDay stretches the bound over the whole end date.
                parameters.Add(this.DataSource.CreateParameter("@EndDateTime", DateUtils.GetEndOfDay(filter.EndDate.Value)));
            }

            if (filter.StartDateUTC != null)
            {
                predicates.Add("StartDateTimeUTC >= ?");
                // The UTC bounds repeat the local-date logic against StartDateTimeUTC, so a filter
                // may set local bounds, UTC bounds, or both.
                parameters.Add(this.DataSource.CreateParameter("@StartDateTimeUTC", DateUtils.GetStartOfDay(filter.StartDateUTC.Value)));
            }

            if (filter.EndDateUTC != null)
            {
                predicates.Add("StartDateTimeUTC <= ?");
                parameters.Add(this.DataSource.CreateParameter("@EndDateTimeUTC", DateUtils.GetEndOfDay(filter.EndDateUTC.Value)));
            }

            // Empty strings count as unset, so an empty user name adds no predicate instead of
            // matching rows with an empty user name.
            if (!string.IsNullOrEmpty(filter.UserName))
            {
                predicates.Add("UserName = ?");
                parameters.Add(this.DataSource.CreateParameter("@UserName", filter.UserName));
            }

            if (!string.IsNullOrEmpty(filter.MachineName))
            {
                predicates.Add("MachineName = ?");
                parameters.Add(this.DataSource.CreateParameter("@MachineName", filter.MachineName));
            }

            if (!string.IsNullOrEmpty(filter.LoggedUserName))
            {
                predicates.Add("LoggedUserName = ?");
                parameters.Add(this.DataSource.CreateParameter("@LoggedUserName", filter.LoggedUserName));
            }

            if (!string.IsNullOrEmpty(filter.GroupName))
            {
                predicates.Add("GroupName like ?");
                // Group name matches by prefix only: a filter of "Prod" becomes "Prod%" and
                // matches "Prod" and "Production" but not "Old Prod".
                parameters.Add(this.DataSource.CreateParameter("@GroupName", filter.GroupName + "%"));
            }

            if (!string.IsNullOrEmpty(filter.Message))
            {
                // Message, Comment and Prompt match anywhere in the text: "vpn" becomes "%vpn%".
                // Any % or _ the user types is passed through as a LIKE wildcard.
                predicates.Add("Message like ?");
                parameters.Add(this.DataSource.CreateParameter("@Message", "%" + filter.Message + "%"));
            }

            if (!string.IsNullOrEmpty(filter.Comment))
            {
                predicates.Add("Comment like ?");
                parameters.Add(this.DataSource.CreateParameter("@Comment", "%" + filter.Comment + "%"));
            }
            if (!string.IsNullOrEmpty(filter.Prompt))
            {
                predicates.Add("Prompt like ?");
                parameters.Add(this.DataSource.CreateParameter("@Prompt", "%" + filter.Prompt + "%"));
            }

            try
            {
                // With no predicates the method returns null instead of running an unfiltered
                // SELECT over the whole log.
                if (predicates.Count == 0)
                {
                    return null;
                }
                else
                {
                    // BuildPredicates combines the collected predicates into the WHERE clause. For
                    // example, ConnectionID set and Message "vpn" give two predicates and the
                    // parameters [ConnectionID, "%vpn%"] in that order.
                    return this.DataSource.GetData(string.Format("SELECT * From ConnectionLog WHERE {0} ORDER BY StartDateTime DESC", DatabaseConnectionDataSource.BuildPredicates(predicates))
                        , parameters.ToArray());
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }
        /// <summary>
        /// Same pattern as GetGroupNames: up to 250 distinct logged user names, no offline check,
        /// errors not caught here.
        /// </summary>
        public override string[] GetLoggedUserNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT [LoggedUserName] FROM ConnectionLog LIMIT 250", null);
        }
        /// <summary>
        /// Up to 250 distinct machine names from the log, with no filter or ordering.
        /// </summary>
        public override string[] GetMachineNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT [MachineName] FROM ConnectionLog LIMIT 250", null);
        }
        /// <summary>
        /// Finds open-connection entries for one connection that still look open: close supported,
        /// no end time, no manual end time, and started within the window set below. Rows come back
        /// newest first.
        /// </summary>
        public override DataTable GetOpenedConnectionInfo(Guid connectionID)
        {

            if (OfflineManager.IsOffline)
            {
                return null;
            }

            // The array order matches the placeholders: MessageType, ConnectionID, then
            // StartDateTime.
            IDbDataParameter[] parameters = 
            {
                this.DataSource.CreateParameter("@MessageType", (int)ConnectionLogMessage.OpenConnection),
                this.DataSource.CreateParameter("@ConnectionID", connectionID),
                this.DataSource.CreateParameter("@StartDateTime", DateUtils.GetStartOfDay(DateTime.Now.AddDays(-7)))
            };

            try
            {
                // The window is the start of the day seven days before now, and the comparison is
                // strict (>). Run at any time on a Friday, it keeps sessions started after
                // midnight opening the previous Friday. Older unclosed sessions are not returned.
                return
                this.DataSource.GetData("SELECT * From ConnectionLog WHERE SupportClose = 1 AND MessageType = ? AND ConnectionID = ? AND EndDateTime is null AND ManualEndDateTime is null AND StartDateTime > ? ORDER BY StartDateTime DESC",
                    parameters);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Same still-open test as GetOpenedConnectionInfo, but across all connections, so it has
        /// one parameter fewer.
        /// </summary>
        public override DataTable GetOpenedConnections()
        {

            if (OfflineManager.IsOffline)
            {
                return null;
            }

            IDbDataParameter[] parameters = 
            {
                this.DataSource.CreateParameter("@MessageType", (int)ConnectionLogMessage.OpenConnection),
                this.DataSource.CreateParameter("@StartDateTime", DateUtils.GetStartOfDay(DateTime.Now.AddDays(-7)))
            };
            try
            {
                // Only two placeholders remain, so the two-element array binds MessageType first
                // and the seven-day cutoff second.
                return this.DataSource.GetData("SELECT * From ConnectionLog WHERE SupportClose = 1 AND MessageType = ? AND EndDateTime is null AND ManualEndDateTime is null AND StartDateTime > ? ORDER BY StartDateTime DESC", parameters);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }


        /// <summary>
        /// Queries the LogMessage table with optional filters and returns all columns. Unlike the
        /// rest of this class, it uses named @-parameters, has no offline check and no try/catch,
        /// so database errors propagate to the caller.
        /// </summary>
        public override DataTable GetServerLogs(LogMessageCategory? category, LogMessageType? messageType, DateTime? fromDate, DateTime? toDate, string userName, string text)
        {
            List<string> predicates = new List<string>();
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Each optional filter adds a parenthesised predicate and a named parameter. Because
            // the names match the SQL, the order of this list matters less here than in the
            // positional queries.
            if (category != null)
            {
                predicates.Add("(category = @category)");
                var parameter = this.DataSource.CreateParameter("@category", SqlDbType.Int);
                parameter.Value = category.Value;
                parameters.Add(parameter);
            }

            if (messageType != null)
            {
                predicates.Add("(messageType = @messageType)");
                var parameter = this.DataSource.CreateParameter("@messageType", SqlDbType.Int);
                parameter.Value = messageType.Value;
                parameters.Add(parameter);
            }

            // The user name is matched with LIKE, so it may carry its own wildcards.
            if (!String.IsNullOrEmpty(userName))
            {
                predicates.Add("(UserName like @UserName)");
                var parameter = this.DataSource.CreateParameter("@UserName", SqlDbType.NVarChar);
                var s = userName;

                // Input with no % gets one added at each end: "bob" becomes "%bob%". Any input
                // already holding a % anywhere is used unchanged, so "bo%" stays a prefix match.
                if (!s.Contains("%"))
                {
                    if (!s.StartsWith("%"))
                        s = "%" + s;
                    if (!s.EndsWith("%"))
                        s = s + "%";
                }
                parameter.Value = s;
                parameters.Add(parameter);
            }

            // One parameter serves both the Message and the Title column, so a hit in either
            // column selects the row.
            if (!String.IsNullOrEmpty(text))
            {
                predicates.Add("(Message like @text or Title like @text)");
                var parameter = this.DataSource.CreateParameter("@text", SqlDbType.NVarChar);
                var s = text;

                // Uses the same wildcard rule as the user name: "disk" becomes "%disk%", while
                // input already holding a % is left as typed.
                if (!s.Contains("%"))
                {
                    if (!s.StartsWith("%"))
                        s = "%" + s;
                    if (!s.EndsWith("%"))
                        s = s + "%";
                }
                parameter.Value = s;
                parameters.Add(parameter);
            }

            // With both bounds set, BETWEEN is used and the end is pushed to the last millisecond
            // of toDate's day. A toDate at midnight becomes 23:59:59.999 of that same day, so the
            // whole day is included.
            if (fromDate != null)
            {
                if (toDate != null)
                {
                    predicates.Add("(CreationDate between @fromDate and @toDate)");
                    var parameter = this.DataSource.CreateParameter("@fromDate", SqlDbType.DateTime);
                    parameter.Value = fromDate.Value;

                    parameters.Add(parameter);
                    parameter = this.DataSource.CreateParameter("@toDate", SqlDbType.DateTime);
                    parameter.Value = toDate.Value.AddDays(1).AddMilliseconds(-1);
                    parameters.Add(parameter);
                }
                else
                {
                    // A lone start date is an open-ended lower bound, compared as given with no
                    // start-of-day adjustment.
                    predicates.Add("(CreationDate >= @fromDate)");
                    var parameter = this.DataSource.CreateParameter("@fromDate", SqlDbType.DateTime);
                    parameter.Value = fromDate.Value;
                    parameters.Add(parameter);
                }
            }
            else if (toDate != null)
            {
                // A lone end date is used exactly as given, without the extension to day's end
                // that the two-bound case applies. A midnight value therefore excludes the rest of
                // that day.
                predicates.Add("(CreationDate <= @toDate)");
                var parameter = this.DataSource.CreateParameter("@toDate", SqlDbType.DateTime);
                parameter.Value = toDate.Value;
                parameters.Add(parameter);
            }

            // With no filters the statement stays an unfiltered SELECT of the whole LogMessage
            // table.
            string sql = "SELECT * From LogMessage";
            if (predicates.Count > 0)
            {
                // The predicates are joined with " and " directly here: two filters give "SELECT *
                // From LogMessage where (category = @category) and (messageType = @messageType)".
                sql = string.Format("{0} where {1}", sql, predicates.Aggregate((current, next) => current + " and " + next));
            }

            return this.DataSource.GetData(sql, parameters.ToArray());
        }

        /// <summary>
        /// Up to 250 distinct Windows user names from ConnectionLog; like the other name lists, it
        /// is not offline-guarded or wrapped in try/catch.
        /// </summary>
        public override string[] GetUserNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT [UserName] FROM ConnectionLog LIMIT 250", null);
        }


        /// <summary>
        /// Completes an existing ConnectionLog row when a session ends, writing end times, close
        /// details and active time. The row is found by the GUID parsed from info.ResultID; a
        /// ResultID that is not a valid GUID string throws at parse time, before the try block.
        /// </summary>
        public override void LogConnectionClosed(LogManager.LogConnectionClosedInfo info)
        {

            if (OfflineManager.IsOffline) return;
            // A null info is ignored silently, so no row is touched.
            if (info == null) return;

            object manualEndDateTime = DBNull.Value;
            object manualClosedBy = DBNull.Value;
            // The manual-close columns get values only when CloseMode is not Default. Otherwise
            // they are written as DBNull, which clears any earlier values.
            if (info.CloseMode != LogConnectionClosedMode.Default)
            {
                manualEndDateTime = info.StartDateTime;
                manualClosedBy = SecurityManager.CurrentWindowsUserName;
            }

            // The array order follows the SET list and the final WHERE: seven column values, then
            // the ID.
            IDbDataParameter[] pList = 
            {
                this.DataSource.CreateParameter("@EndDateTime", info.EndDateTime),
                this.DataSource.CreateParameter("@EndDateTimeUTC", info.EndDateTimeUtc),
                this.DataSource.CreateParameter("@ManualEndDateTime", manualEndDateTime),
                this.DataSource.CreateParameter("@ManualClosedBy", manualClosedBy),
                this.DataSource.CreateParameter("@CloseMode", info.CloseMode),
                this.DataSource.CreateParameter("@ClosePrompt", info.ClosePrompt),
                this.DataSource.CreateParameter("@ActiveTime", info.ActiveTime),
                this.DataSource.CreateParameter("@ID", new Guid(info.ResultID))
            };

            try
            {
                // If no row has this ID, the UPDATE changes nothing and raises no error.
                this.DataSource.ExecuteNonQuery(@"UPDATE ConnectionLog SET 
  [EndDateTime] = ?, 
  [EndDateTimeUTC] = ?, 
  [ManualEndDateTime] = ?, 
  [ManualClosedBy] = ?, 
  [CloseMode] = ?,
  [ClosePrompt] = ?,
  [ActiveTime] = ?
WHERE [ID] = ?", pList);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// Writes the user-editable fields Status, Comment and ClosePrompt back to an existing log
        /// row identified by connectionLog.ID. Other columns are left as they were.
        /// </summary>
        public override void UpdateLog(ConnectionLog connectionLog)
        {

            if (OfflineManager.IsOffline) return;
            if (connectionLog == null) return;

            // The ID is placed last because it binds to the WHERE placeholder after the three SET
            // columns.
            IDbDataParameter[] pList = 
            {
                this.DataSource.CreateParameter("@Status", connectionLog.Status),
                this.DataSource.CreateParameter("@Comment", connectionLog.Comment),
                this.DataSource.CreateParameter("@ClosePrompt", connectionLog.ClosePrompt),
                this.DataSource.CreateParameter("@ID", connectionLog.ID)
            };

            try
            {
                this.DataSource.ExecuteNonQuery(@"UPDATE ConnectionLog SET 
  [Status] = ?, 
  [Comment] = ?, 
  [ClosePrompt] = ? 
WHERE [ID] = ?", pList);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// Inserts a generic log row whose message type is chosen by the caller. The row gets a
        /// fresh GUID as ID, so nothing can later update it through a ResultID. Start times come
        /// from info, and the end columns stay null.
        /// </summary>
        protected override void InsertLog(LogManager.LogConnectionInfo info, ConnectionLogMessage connectionLogMessage)
        {

            if (OfflineManager.IsOffline) return;
            if (info == null) return;

            // conn is dereferenced for name, type, ID, group and host below without a null check,
            // so info.Connection must be set.
            Connection conn = info.Connection;

            // The security group value is computed once and bound as the SecurityGroup column.
            object securityGroup = LogSubDataSource.GetSecurityGoup(conn);

            IDbDataParameter[] pList = 
            {
                this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
                this.DataSource.CreateParameter("@Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName)),
                this.DataSource.CreateParameter("@MachineName", SubDataSource.ToDBString(Environment.MachineName)),
                this.DataSource.CreateParameter("@Message", SubDataSource.ToDBString(info.Message)),
                this.DataSource.CreateParameter("@MessageType", connectionLogMessage),
                this.DataSource.CreateParameter("@ConnectionName", SubDataSource.ToDBString(conn.NameExpanded)),
                this.DataSource.CreateParameter("@ConnectionTypeName", SubDataSource.ToDBString(conn.ConnectionTypeName)),
                this.DataSource.CreateParameter("@ConnectionID", conn.ID),
                this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime),
                this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
                this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc),
                this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
                this.DataSource.CreateParameter("@GroupName", SubDataSource.ToDBString(conn.GroupMain)),
                this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                this.DataSource.CreateParameter("@Comment", SubDataSource.ToDBString(info.Comment)),
                this.DataSource.CreateParameter("@LoggedUserName", SubDataSource.ToDBString(SecurityManager.CurrentLoggedUserName)),
                this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                this.DataSource.CreateParameter("@SecurityGroup", securityGroup),
                this.DataSource.CreateParameter("@Cost", DBNull.Value),
                this.DataSource.CreateParameter("@Data", DBNull.Value),
                this.DataSource.CreateParameter("@UserInfoID", SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                this.DataSource.CreateParameter("@SupportClose", false),
                this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                this.DataSource.CreateParameter("@HostName", conn.HostExpanded),
                this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value)
            };

            try
            {
                // Uses the shared positional INSERT, so the 28 values above must stay in
                // SQL_INSERT's column order.
                this.DataSource.ExecuteNonQuery(SQL_INSERT, pList);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// Records a VPN-closed event as a complete row in one insert. Start and end columns are
        /// both stamped from the clock, with the UTC pair derived by converting the local time. The
        /// row ID is a new GUID.
        /// </summary>
        protected override void InsertLog(LogManager.LogVPNClosedInfo info)
        {

            if (OfflineManager.IsOffline) return;
            if (info == null) return;

            Connection conn = info.Connection;

            object securityGroup = LogSubDataSource.GetSecurityGoup(conn);

            IDbDataParameter[] pList = 
            {
                this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
                this.DataSource.CreateParameter("@Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName)),
                this.DataSource.CreateParameter("@MachineName", SubDataSource.ToDBString(Environment.MachineName)),
                this.DataSource.CreateParameter("@Message", SubDataSource.ToDBString(info.Message)),
                this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.CloseVPN),
                this.DataSource.CreateParameter("@ConnectionName", SubDataSource.ToDBString(conn.NameExpanded)),
                this.DataSource.CreateParameter("@ConnectionTypeName", SubDataSource.ToDBString(conn.ConnectionTypeName)),
                this.DataSource.CreateParameter("@ConnectionID", conn.ID),
                this.DataSource.CreateParameter("@StartDateTime", DateTime.Now),
                this.DataSource.CreateParameter("@EndDateTime", DateTime.Now),
                this.DataSource.CreateParameter("@StartDateTimeUTC", DateTime.Now.ToUniversalTime()),
                this.DataSource.CreateParameter("@EndDateTimeUTC", DateTime.Now.ToUniversalTime()),
                this.DataSource.CreateParameter("@GroupName", SubDataSource.ToDBString(conn.GroupMain)),
                this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                this.DataSource.CreateParameter("@Comment", SubDataSource.ToDBString(info.Comment)),
                this.DataSource.CreateParameter("@LoggedUserName", SubDataSource.ToDBString(SecurityManager.CurrentLoggedUserName)),
                this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                this.DataSource.CreateParameter("@SecurityGroup", securityGroup),
                this.DataSource.CreateParameter("@Cost", DBNull.Value),
                this.DataSource.CreateParameter("@Data", DBNull.Value),
                this.DataSource.CreateParameter("@UserInfoID", SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                this.DataSource.CreateParameter("@SupportClose", false),
                this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                this.DataSource.CreateParameter("@HostName", conn.HostExpanded),
                this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value)
            };

            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, pList);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// Records a VPN-opened event: start times come from the clock, end times stay null, and
        /// the message type is fixed to OpenVPN. The row ID is a new GUID.
        /// </summary>
        protected override void InsertLog(LogManager.LogVPNOpenedInfo info)
        {

            if (OfflineManager.IsOffline) return;
            if (info == null) return;

            Connection conn = info.Connection;

            object securityGroup = LogSubDataSource.GetSecurityGoup(conn);

            IDbDataParameter[] pList = 
            {
                this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
                this.DataSource.CreateParameter("@Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName)),
                this.DataSource.CreateParameter("@MachineName", SubDataSource.ToDBString(Environment.MachineName)),
                this.DataSource.CreateParameter("@Message", SubDataSource.ToDBString(info.Message)),
                this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.OpenVPN),
                this.DataSource.CreateParameter("@ConnectionName", SubDataSource.ToDBString(conn.Name)),
                this.DataSource.CreateParameter("@ConnectionTypeName", SubDataSource.ToDBString(conn.ConnectionTypeName)),
                this.DataSource.CreateParameter("@ConnectionID", conn.ID),
                this.DataSource.CreateParameter("@StartDateTime", DateTime.Now),
                this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
                this.DataSource.CreateParameter("@StartDateTimeUTC", DateTime.Now.ToUniversalTime()),
                this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
                this.DataSource.CreateParameter("@GroupName", SubDataSource.ToDBString(conn.GroupMain)),
                this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                this.DataSource.CreateParameter("@Comment", SubDataSource.ToDBString(info.Comment)),
                this.DataSource.CreateParameter("@LoggedUserName", SubDataSource.ToDBString(SecurityManager.CurrentLoggedUserName)),
                this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                this.DataSource.CreateParameter("@SecurityGroup", securityGroup),
                this.DataSource.CreateParameter("@Cost", DBNull.Value),
                this.DataSource.CreateParameter("@Data", DBNull.Value),
                this.DataSource.CreateParameter("@UserInfoID", SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                this.DataSource.CreateParameter("@SupportClose", false),
                this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                this.DataSource.CreateParameter("@HostName", conn.HostExpanded),
                this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value)
            };

            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, pList);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }


        /// <summary>
        /// Inserts the row for an opened connection. Its ID is info.ResultID, which lets
        /// LogConnectionClosed find and complete this row later. Prompt, SupportClose, OpenMode and
        /// IsEmbedded come from info instead of being left null. SupportClose is also what the
        /// still-open queries filter on.
        /// </summary>
        protected override void InsertLog(LogManager.LogConnectionOpenedInfo info)
        {

            if (OfflineManager.IsOffline) return;
            if (info == null) return;
            // This overload alone checks for a missing Connection and skips the insert; the other
            // overloads dereference conn directly.
            if (info.Connection == null) return;

            Connection conn = info.Connection;

            object securityGroup = LogSubDataSource.GetSecurityGoup(conn);

            // Start time is stamped from the clock at insert time, and the UTC column is derived
            // from that same local time. The open mode is stored as its integer value.
            IDbDataParameter[] pList = 
            {
                this.DataSource.CreateParameter("@ID", info.ResultID),
                this.DataSource.CreateParameter("@Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName)),
                this.DataSource.CreateParameter("@MachineName",  SubDataSource.ToDBString(Environment.MachineName)),
                this.DataSource.CreateParameter("@Message", SubDataSource.ToDBString(info.Message)),
                this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.OpenConnection),
                this.DataSource.CreateParameter("@ConnectionName", SubDataSource.ToDBString(conn.NameExpanded)),
                this.DataSource.CreateParameter("@ConnectionTypeName", SubDataSource.ToDBString(conn.ConnectionTypeName)),
                this.DataSource.CreateParameter("@ConnectionID", conn.ID),
                this.DataSource.CreateParameter("@StartDateTime", DateTime.Now),
                this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
                this.DataSource.CreateParameter("@StartDateTimeUTC", DateTime.Now.ToUniversalTime()),
                this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
                this.DataSource.CreateParameter("@GroupName", SubDataSource.ToDBString(conn.GroupMain)),
                this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                this.DataSource.CreateParameter("@Comment", SubDataSource.ToDBString(info.Comment)),
                this.DataSource.CreateParameter("@LoggedUserName", SubDataSource.ToDBString(SecurityManager.CurrentLoggedUserName)),
                this.DataSource.CreateParameter("@Prompt", SubDataSource.ToDBString(info.Prompt)),
                this.DataSource.CreateParameter("@SecurityGroup", securityGroup),
                this.DataSource.CreateParameter("@Cost", DBNull.Value),
                this.DataSource.CreateParameter("@Data", DBNull.Value),
                this.DataSource.CreateParameter("@UserInfoID", SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                this.DataSource.CreateParameter("@SupportClose", info.SupportClose),
                this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                this.DataSource.CreateParameter("@OpenMode", (int)info.OpenConnectionMode),
                this.DataSource.CreateParameter("@HostName", conn.HostExpanded),
                this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                this.DataSource.CreateParameter("@IsEmbedded", info.IsEmbedded)
            };

            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, pList);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// Logs a macro, script or tool run against a connection with a new GUID ID. Start times
        /// are taken from info, and the end columns stay null.
        /// </summary>
        protected override void InsertLog(LogManager.LogMacroScriptToolExecutionInfo info)
        {

            if (OfflineManager.IsOffline) return;
            if (info == null) return;

            Connection conn = info.Connection;

            object securityGroup = LogSubDataSource.GetSecurityGoup(conn);

            IDbDataParameter[] pList = 
            {
                this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
                this.DataSource.CreateParameter("@Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName)),
                this.DataSource.CreateParameter("@MachineName", SubDataSource.ToDBString(Environment.MachineName)),
                this.DataSource.CreateParameter("@Message", SubDataSource.ToDBString(info.Message)),
                this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.MacroScriptTool),
                this.DataSource.CreateParameter("@ConnectionName", SubDataSource.ToDBString(conn.NameExpanded)),
                this.DataSource.CreateParameter("@ConnectionTypeName", SubDataSource.ToDBString(conn.ConnectionTypeName)),
                this.DataSource.CreateParameter("@ConnectionID", conn.ID),
                this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime),
                this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
                this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc),
                this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
                this.DataSource.CreateParameter("@GroupName", SubDataSource.ToDBString(conn.GroupMain)),
                this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                this.DataSource.CreateParameter("@Comment", SubDataSource.ToDBString(info.Comment)),
                this.DataSource.CreateParameter("@LoggedUserName", SubDataSource.ToDBString(SecurityManager.CurrentLoggedUserName)),
                this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                this.DataSource.CreateParameter("@SecurityGroup", securityGroup),
                this.DataSource.CreateParameter("@Cost", DBNull.Value),
                this.DataSource.CreateParameter("@Data", DBNull.Value),
                this.DataSource.CreateParameter("@UserInfoID", SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                this.DataSource.CreateParameter("@SupportClose", false),
                this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                this.DataSource.CreateParameter("@HostName", conn.HostExpanded),
                this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value)
            };

            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, pList);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }


        #region Private methods

        /// <summary>
        /// Deletes ConnectionHistory rows inside one transaction. Both keys null: history of
        /// connections marked deleted is removed first, then the "D" rows themselves. Only
        /// connectionID: all history of that connection. Both set: a single row. Only historyID is
        /// possible too and adds just the ID predicate.
        /// </summary>
        void InternalDeleteHistory(Guid? connectionID, int? historyID)
        {
            if (OfflineManager.IsOffline) return;

            // A dedicated connection is opened here so both deletes share dbTransaction. Disposing
            // it at the end of the using block closes it whether or not Commit ran.
            using (IDbConnection dbConnection = DataSource.CreateDbConnection())
            {
                dbConnection.Open();

                IDbTransaction dbTransaction = dbConnection.BeginTransaction();

                try
                {
                    List<IDbDataParameter> pList = new List<IDbDataParameter>();

                    string sql = "delete from ConnectionHistory";
                    string append = " where ";

                    // The purge case puts the HistoryType filter on the main delete. The append
                    // string switches to " and " so any later predicate joins correctly.
                    if (connectionID == null && historyID == null)
                    {
                        sql += append;
                        sql += "HistoryType = 'D'";
                        append = " and ";

                        // delete records for deleted entries
                        try
                        {
                            // Runs first, while the "D" rows still exist, because its subquery
                            // finds the affected connections through them. Running it after the
                            // main delete would match nothing. Its failure is only logged, so the
                            // main delete still runs.
                            this.DataSource.ExecuteNonQuery("delete from ConnectionHistory where HistoryType != 'D' and ConnectionID in (select chD.ConnectionID from ConnectionHistory chD where chD.HistoryType = 'D')", dbTransaction);
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogSilentError(ex, true);
                        }
                    }

                    // The connection predicate reuses the append string, giving "delete from
                    // ConnectionHistory where ConnectionID = ?".
                    if (connectionID.HasValue)
                    {
                        sql += append;
                        sql += "ConnectionID = ?";
                        append = " and ";

                        pList.Add(this.DataSource.CreateParameter("@ConnectionID", connectionID.Value));
                    }

                    // The ID predicate comes after the connection predicate, matching the
                    // parameter order in pList. With both set, the SQL ends "where ConnectionID =
                    // ? and ID = ?".
                    if (historyID.HasValue)
                    {
                        sql += append;
                        sql += "ID = ?";

                        pList.Add(this.DataSource.CreateParameter("@ID", historyID.Value));
                    }

                    try
                    {
                        // Passing dbTransaction ties this delete to the same transaction as the
                        // earlier one.
                        this.DataSource.ExecuteNonQuery(sql, dbTransaction, pList.ToArray());
                        // Commit is reached only when the main delete returns normally; if it
                        // throws, the exception is logged here and Commit is skipped.
                        dbTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogSilentError(ex, true);
                    }
                }
                catch
                {
                    // Rollback is only attempted for exceptions that escape the inner handlers,
                    // such as one raised while building the parameters.
                    DatabaseConnectionDataSource.Rollback(dbTransaction);
                }
            }
        }

        #endregion

    }
}
