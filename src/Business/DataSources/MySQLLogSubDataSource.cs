/*
 * Writes connection-log rows to a MySQL database and reads them back, and reads or deletes
 * connection history, for the DatabaseLogSubDataSource base. Each InsertLog overload turns one
 * kind of log info into a ConnectionLog row through the shared SQL_INSERT statement.
 * LogConnectionClosed and UpdateLog later change a row found by its ID; the opened-connection
 * insert stores info.ResultID as that ID so the close update can find the same row. Every database
 * call goes through the DataSource property, the Parent cast to MySQLConnectionDataSource. Most
 * methods do nothing or return null while OfflineManager.IsOffline is set, and most catch database
 * errors, pass them to LogManager.LogSilentError and carry on.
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
    /// MySQL implementation of the log sub data source; it relies on Parent being a
    /// MySQLConnectionDataSource for every query it runs.
    /// </summary>
    public class MySQLLogSubDataSource : DatabaseLogSubDataSource
    {
        /// <summary>
        /// Reports this log store as usable, along with the version-history flags below.
        /// </summary>
        public override bool IsSupported { get { return true; } }
        /// <summary>
        /// The "as" cast gives null when Parent is another kind of data source, and then every
        /// this.DataSource call in this class would throw a NullReferenceException.
        /// </summary>
        protected MySQLConnectionDataSource DataSource { get { return Parent as MySQLConnectionDataSource; } }
        /// <summary>
        /// Together with the next flag, this tells callers that GetHistory, GetHistoryData and the
        /// DeleteHistory overloads are backed by the ConnectionHistory table.
        /// </summary>
        public override bool IsVersionHistorySupported { get { return true; } }
        public override bool IsVersionHistoryDeleteSupported { get { return true; } }

        /// <summary>
        /// Shared insert for all InsertLog overloads, with 28 columns filled through positional ?
        /// placeholders. Each overload builds its parameter array in exactly this column order, so
        /// adding, removing or moving a column means changing every array the same way.
        /// </summary>
        const string SQL_INSERT = @"INSERT INTO ConnectionLog (
            `ID`
           ,`Username`
           ,`MachineName`
           ,`Message`
           ,`MessageType`
           ,`ConnectionName`
           ,`ConnectionTypeName`
           ,`ConnectionID`
           ,`StartDateTime`
           ,`EndDateTime`
           ,`StartDateTimeUTC`
           ,`EndDateTimeUTC`
           ,`GroupName`
           ,`CustomerID`
           ,`Comment`
           ,`LoggedUserName`
           ,`Prompt`
           ,`SecurityGroup`
           ,`Cost`
           ,`Data`
           ,`UserInfoID`
           ,`SupportClose`
           ,`CloseMode`
           ,`OpenMode`
           ,`HostName`
           ,`Application`
           ,`Version`
           ,`IsEmbedded`
)
 VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

     
        /// <summary>
        /// Logs a general connection event whose message type the caller chooses. Each call gets a
        /// fresh Guid as the row ID, so this row can't later be found by LogConnectionClosed. End
        /// times stay null.
        /// </summary>
        protected override void InsertLog(LogManager.LogConnectionInfo info, ConnectionLogMessage connectionLogMessage)
        {

            // Nothing is written while offline or when info is null. The method returns silently
            // instead of throwing.
            if (OfflineManager.IsOffline || info == null)
                return;
            var connection = info.Connection;
            // The security group value comes from the base class helper and is stored as-is in the
            // SecurityGroup column.
            var secGroup = GetSecurityGoup(info.Connection);
            // The order here must match the column list in SQL_INSERT. The "@Name" strings only
            // label the parameters; the ? placeholders in the SQL are filled one by one in array
            // order.
            var inParams = new IDbDataParameter[]
				{
                    this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
					this.DataSource.CreateParameter("@Username", SecurityManager.CurrentWindowsUserName.ToDBString()),
					this.DataSource.CreateParameter("@MachineName", System.Environment.MachineName.ToDBString()),
					this.DataSource.CreateParameter("@Message", info.Message.ToDBString()),
					this.DataSource.CreateParameter("@MessageType", connectionLogMessage),
					this.DataSource.CreateParameter("@ConnectionName", connection.NameExpanded.ToDBString()),
					this.DataSource.CreateParameter("@ConnectionTypeName", connection.ConnectionTypeName.ToDBString()),
					this.DataSource.CreateParameter("@ConnectionID", connection.ID),
					this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime),
					this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
					this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc),
					this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
                    this.DataSource.CreateParameter("@GroupName", connection.GroupMain.ToDBString()),
                    this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                    this.DataSource.CreateParameter("@Comment", info.Comment.ToDBString()),
                    this.DataSource.CreateParameter("@LoggedUserName", SecurityManager.CurrentLoggedUserName.ToDBString()),
                    this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                    this.DataSource.CreateParameter("@SecurityGroup", secGroup),
                    this.DataSource.CreateParameter("@Cost", DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", SecurityManager.UserInfoID.ToDBString()),
                    this.DataSource.CreateParameter("@SupportClose", false),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                    this.DataSource.CreateParameter("@HostName", connection.HostExpanded),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value)
				};
            // A failed insert is logged silently and swallowed, so a logging problem never
            // interrupts the operation being logged.
            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, inParams);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// Logs an administration audit entry that belongs to no connection, so the connection,
        /// group, host and security group columns are written as null.
        /// </summary>
        protected override void InsertLog(LogManager.LogAdministrationAuditInfo info)
        {
            // Same offline and null guard as the other inserts.
            if (OfflineManager.IsOffline || info == null)
                return;

			// The message gets the item name appended in brackets. For example, Message "Deleted"
			// and Name "Server1" store "Deleted [Server1]". The message type comes from
			// info.LogMessage instead of a fixed value.
			var inParams = new IDbDataParameter[]
				{
                    this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
					this.DataSource.CreateParameter("@Username", SecurityManager.CurrentWindowsUserName.ToDBString()),
					this.DataSource.CreateParameter("@MachineName", System.Environment.MachineName.ToDBString()),
					this.DataSource.CreateParameter("@Message", (info.Message + " [" + info.Name + "]").ToDBString()),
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
                    this.DataSource.CreateParameter("@Comment", info.Comment.ToDBString()),
                    this.DataSource.CreateParameter("@LoggedUserName", SecurityManager.CurrentLoggedUserName.ToDBString()),
                    this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                    this.DataSource.CreateParameter("@SecurityGroup", DBNull.Value),
                    this.DataSource.CreateParameter("@Cost", DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", SecurityManager.UserInfoID.ToDBString()),
                    this.DataSource.CreateParameter("@SupportClose", false),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                    this.DataSource.CreateParameter("@HostName", DBNull.Value),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value)
				};
            // Errors are logged and swallowed as in the other inserts.
            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, inParams);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
		}

        /// <summary>
        /// Logs a VPN being opened with the fixed OpenVPN message type. The start time is taken
        /// from the clock at insert time, not from info.
        /// </summary>
        protected override void InsertLog(LogManager.LogVPNOpenedInfo info)
        {
            // No row is written when offline or when info is null.
            if (OfflineManager.IsOffline || info == null)
                return;

            // The connection fields below are read from info.Connection and its security group.
            var connection = info.Connection;
            var secGroup = GetSecurityGoup(info.Connection);
			// Start times come from DateTime.Now at insert time. End times stay null because this
			// row only marks the opening.
			var inParams = new IDbDataParameter[]
				{
                    this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
					this.DataSource.CreateParameter("@Username", SecurityManager.CurrentWindowsUserName.ToDBString()),
					this.DataSource.CreateParameter("@MachineName", System.Environment.MachineName.ToDBString()),
					this.DataSource.CreateParameter("@Message", info.Message.ToDBString()),
					this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.OpenVPN),
					this.DataSource.CreateParameter("@ConnectionName", connection.NameExpanded.ToDBString()),
					this.DataSource.CreateParameter("@ConnectionTypeName", connection.ConnectionTypeName.ToDBString()),
					this.DataSource.CreateParameter("@ConnectionID", connection.ID),
					this.DataSource.CreateParameter("@StartDateTime", DateTime.Now),
					this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
					this.DataSource.CreateParameter("@StartDateTimeUTC", DateTime.Now.ToUniversalTime()),
					this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
					this.DataSource.CreateParameter("@GroupName", connection.GroupMain.ToDBString()),
                    this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
				    this.DataSource.CreateParameter("@Comment", info.Comment.ToDBString()),
                    this.DataSource.CreateParameter("@LoggedUserName", SecurityManager.CurrentLoggedUserName.ToDBString()),
                    this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                    this.DataSource.CreateParameter("@SecurityGroup", secGroup),
                    this.DataSource.CreateParameter("@Cost", DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", SecurityManager.UserInfoID.ToDBString()),
                    this.DataSource.CreateParameter("@SupportClose", false),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                    this.DataSource.CreateParameter("@HostName", connection.HostExpanded),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value)
				};
            // Insert errors are logged and swallowed.
            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, inParams);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
		}

        /// <summary>
        /// Logs a VPN being closed as a separate row with the CloseVPN type; it does not update the
        /// matching open row.
        /// </summary>
        protected override void InsertLog(LogManager.LogVPNClosedInfo info)
        {
            // Guarded against offline mode and a null info like the other inserts.
            if (OfflineManager.IsOffline || info == null)
                return;

			// Connection data and security group are gathered the same way as for the VPN-opened
			// row.
			var connection = info.Connection;
			var secGroup = GetSecurityGoup(info.Connection);

			// Start and end are both set to the current time, so the row records the closing
			// moment. Each DateTime.Now is read separately, so the values can differ by a few
			// ticks.
			var inParams = new IDbDataParameter[]
				{
                    this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
					this.DataSource.CreateParameter("@Username", SecurityManager.CurrentWindowsUserName.ToDBString()),
					this.DataSource.CreateParameter("@MachineName", System.Environment.MachineName.ToDBString()),
					this.DataSource.CreateParameter("@Message", info.Message.ToDBString()),
					this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.CloseVPN),
					this.DataSource.CreateParameter("@ConnectionName", connection.NameExpanded.ToDBString()),
					this.DataSource.CreateParameter("@ConnectionTypeName", connection.ConnectionTypeName.ToDBString()),
					this.DataSource.CreateParameter("@ConnectionID", connection.ID),
					this.DataSource.CreateParameter("@StartDateTime", DateTime.Now),
					this.DataSource.CreateParameter("@EndDateTime", DateTime.Now),
					this.DataSource.CreateParameter("@StartDateTimeUTC", DateTime.Now.ToUniversalTime()),
					this.DataSource.CreateParameter("@EndDateTimeUTC", DateTime.Now.ToUniversalTime()),
					this.DataSource.CreateParameter("@GroupName", connection.GroupMain.ToDBString()),
                    this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
				    this.DataSource.CreateParameter("@Comment", info.Comment.ToDBString()),
                    this.DataSource.CreateParameter("@LoggedUserName", SecurityManager.CurrentLoggedUserName.ToDBString()),
                    this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                    this.DataSource.CreateParameter("@SecurityGroup", secGroup),
                    this.DataSource.CreateParameter("@Cost", DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", SecurityManager.UserInfoID.ToDBString()),
                    this.DataSource.CreateParameter("@SupportClose", false),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                    this.DataSource.CreateParameter("@HostName", connection.HostExpanded),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value)
				};
            // Errors are logged and swallowed.
            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, inParams);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
		}

        /// <summary>
        /// Logs a macro, script or tool run against a connection with the fixed MacroScriptTool
        /// type, using the start times carried in info.
        /// </summary>
        protected override void InsertLog(LogManager.LogMacroScriptToolExecutionInfo info)
        {
            // Skipped when offline or when info is null.
            if (OfflineManager.IsOffline || info == null)
                return;

            // Connection fields and security group are taken from the connection the tool ran on.
            var connection = info.Connection;
            var secGroup = GetSecurityGoup(info.Connection);

            // Same column order as SQL_INSERT; only the message type and the info-supplied start
            // times differ from the general connection insert.
            var inParams = new IDbDataParameter[]
				{
                    this.DataSource.CreateParameter("@ID", Guid.NewGuid()),
					this.DataSource.CreateParameter("@Username", SecurityManager.CurrentWindowsUserName.ToDBString()),
					this.DataSource.CreateParameter("@MachineName", System.Environment.MachineName.ToDBString()),
					this.DataSource.CreateParameter("@Message", info.Message.ToDBString()),
					this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.MacroScriptTool),
					this.DataSource.CreateParameter("@ConnectionName", connection.NameExpanded.ToDBString()),
					this.DataSource.CreateParameter("@ConnectionTypeName", connection.ConnectionTypeName.ToDBString()),
					this.DataSource.CreateParameter("@ConnectionID", connection.ID),
					this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime),
					this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
					this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc),
					this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
					this.DataSource.CreateParameter("@GroupName", connection.GroupMain.ToDBString()),
                    this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
                    this.DataSource.CreateParameter("@Comment", info.Comment.ToDBString()),
                    this.DataSource.CreateParameter("@LoggedUserName", SecurityManager.CurrentLoggedUserName.ToDBString()),
                    this.DataSource.CreateParameter("@Prompt", DBNull.Value),
                    this.DataSource.CreateParameter("@SecurityGroup", secGroup),
                    this.DataSource.CreateParameter("@Cost", DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", SecurityManager.UserInfoID.ToDBString()),
                    this.DataSource.CreateParameter("@SupportClose", false),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", DBNull.Value),
                    this.DataSource.CreateParameter("@HostName", connection.HostExpanded),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value)
				};
            // Insert failures are logged silently.
            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, inParams);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// Logs a connection being opened. It is the only insert that uses a caller-supplied ID
        /// (info.ResultID) instead of a new Guid, so LogConnectionClosed can later update this same
        /// row by that ID.
        /// </summary>
        protected override void InsertLog(LogManager.LogConnectionOpenedInfo info)
        {
            // When offline or info is null, nothing is inserted, so a later close with the same
            // ResultID finds no row to update.
            if (OfflineManager.IsOffline || info == null)
                return;

            // Connection details and security group are taken from the connection being opened.
            var connection = info.Connection;
			var secGroup = GetSecurityGoup(info.Connection);

			// Besides the usual fields, this row stores Prompt, SupportClose, OpenMode (the enum
			// cast to int) and IsEmbedded. Only rows with SupportClose true are returned by
			// GetOpenedConnections and GetOpenedConnectionInfo.
			var inParams = new IDbDataParameter[]
				{
                    this.DataSource.CreateParameter("@ID", info.ResultID),
					this.DataSource.CreateParameter("@Username", SecurityManager.CurrentWindowsUserName.ToDBString()),
					this.DataSource.CreateParameter("@MachineName", System.Environment.MachineName.ToDBString()),
					this.DataSource.CreateParameter("@Message", info.Message.ToDBString()),
					this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.OpenConnection),
					this.DataSource.CreateParameter("@ConnectionName", connection.NameExpanded.ToDBString()),
					this.DataSource.CreateParameter("@ConnectionTypeName", connection.ConnectionTypeName.ToDBString()),
					this.DataSource.CreateParameter("@ConnectionID", connection.ID),
					this.DataSource.CreateParameter("@StartDateTime", DateTime.Now),
					this.DataSource.CreateParameter("@EndDateTime", DBNull.Value),
					this.DataSource.CreateParameter("@StartDateTimeUTC", DateTime.Now.ToUniversalTime()),
					this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value),
					this.DataSource.CreateParameter("@GroupName", connection.GroupMain.ToDBString()),
                    this.DataSource.CreateParameter("@CustomerID", DBNull.Value),
				    this.DataSource.CreateParameter("@Comment", info.Comment.ToDBString()),
                    this.DataSource.CreateParameter("@LoggedUserName", SecurityManager.CurrentLoggedUserName.ToDBString()),
                    this.DataSource.CreateParameter("@Prompt", info.Prompt.ToDBString()),
                    this.DataSource.CreateParameter("@SecurityGroup", secGroup),
                    this.DataSource.CreateParameter("@Cost", DBNull.Value),
                    this.DataSource.CreateParameter("@Data", DBNull.Value),
                    this.DataSource.CreateParameter("@UserInfoID", SecurityManager.UserInfoID.ToDBString()),
                    this.DataSource.CreateParameter("@SupportClose", info.SupportClose),
                    this.DataSource.CreateParameter("@CloseMode", DBNull.Value),
                    this.DataSource.CreateParameter("@OpenMode", (int)info.OpenConnectionMode),
                    this.DataSource.CreateParameter("@HostName", connection.HostExpanded),
                    this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName),
                    this.DataSource.CreateParameter("@Version", ApplicationManager.Version),
                    this.DataSource.CreateParameter("@IsEmbedded", info.IsEmbedded)
				};
            // Insert failures are logged and swallowed.
            try
            {
                this.DataSource.ExecuteNonQuery(SQL_INSERT, inParams);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
		}

        /// <summary>
        /// Returns the ConnectionLog rows that match the filter, newest StartDateTime first. It
        /// returns null when offline, when no filter field is set, or when the query fails.
        /// </summary>
        public override DataTable GetLog(LogFilter filter)
        {
            // Offline gives null rather than an empty table, so callers must handle null.
            if (OfflineManager.IsOffline)
                return null;
			// Each clause and its parameter are added in the same branch, which keeps the list of
			// ? placeholders and the parameter list in the same order.
			var whereClauses = new List<string>();
			var inParams = new List<IDbDataParameter>();

            if (filter.ConnectionID != null)
			{
                whereClauses.Add("ConnectionID = ?");
                inParams.Add(this.DataSource.CreateParameter("@ConnectionID", filter.ConnectionID.Value));
			}

            // Both the start and end date filters compare against the row's StartDateTime. A row
            // counts when it started inside the range, whatever its EndDateTime.
            if (filter.StartDate != null)
            {
                whereClauses.Add("StartDateTime >= ?");
                // The bound goes through DateUtils.GetStartOfDay, and the end bound below through
                // GetEndOfDay, before comparison.
                inParams.Add(this.DataSource.CreateParameter("@StartDateTime", DateUtils.GetStartOfDay(filter.StartDate.Value)));
            }
            if (filter.EndDate != null)
            {
                whereClauses.Add("StartDateTime <= ?");
                inParams.Add(this.DataSource.CreateParameter("@EndDateTime", DateUtils.GetEndOfDay(filter.EndDate.Value)));
            }
            // The UTC date filters work the same way but compare against StartDateTimeUTC.
            if (filter.StartDateUTC != null)
            {
                whereClauses.Add("StartDateTimeUTC >= ?");
                inParams.Add(this.DataSource.CreateParameter("@StartDateTimeUTC", DateUtils.GetStartOfDay(filter.StartDateUTC.Value)));
            }
            if (filter.EndDateUTC != null)
            {
                whereClauses.Add("StartDateTimeUTC <= ?");
                inParams.Add(this.DataSource.CreateParameter("@EndDateTimeUTC", DateUtils.GetEndOfDay(filter.EndDateUTC.Value)));
            }
                
            // User, machine and logged-user filters use exact equality; empty or null strings are
            // ignored.
            if (!string.IsNullOrEmpty(filter.UserName))
            {
                whereClauses.Add("UserName = ?");
                inParams.Add(this.DataSource.CreateParameter("@UserName", filter.UserName));
            }

            if (!string.IsNullOrEmpty(filter.MachineName))
            {
                whereClauses.Add("MachineName = ?");
                inParams.Add(this.DataSource.CreateParameter("@MachineName", filter.MachineName));
            }

            if (!string.IsNullOrEmpty(filter.LoggedUserName))
            {
                whereClauses.Add("LoggedUserName = ?");
                inParams.Add(this.DataSource.CreateParameter("@LoggedUserName", filter.LoggedUserName));
            }

            // GroupName is a prefix match. For example, "Servers" becomes "Servers%" and also
            // matches "Servers\Web".
            if (!string.IsNullOrEmpty(filter.GroupName))
            {
                whereClauses.Add("GroupName like ?");
                inParams.Add(this.DataSource.CreateParameter("@GroupName", filter.GroupName + "%"));
            }

            // Message, Comment and Prompt are substring matches: the value is wrapped in % on both
            // sides.
            if (!string.IsNullOrEmpty(filter.Message))
            {
                whereClauses.Add("Message like ?");
                inParams.Add(this.DataSource.CreateParameter("@Message", "%" + filter.Message + "%"));
            }

            if (!string.IsNullOrEmpty(filter.Comment))
            {
                whereClauses.Add("Comment like ?");
                inParams.Add(this.DataSource.CreateParameter("@Comment", "%" + filter.Comment + "%"));
            }

			if (!string.IsNullOrEmpty(filter.Prompt))
			{
                whereClauses.Add("Prompt like ?");
                inParams.Add(this.DataSource.CreateParameter("@Prompt", "%" + filter.Prompt + "%"));
			}

            try
            {
                // With no clause there is no query at all, so an empty filter never returns the
                // whole table.
                if (whereClauses.Count == 0)
                    return null;
			// BuildPredicates joins the clauses into the WHERE text, and the parameters are passed
			// in the order the clauses were added.
			return this.DataSource.GetData(String.Format("SELECT * From ConnectionLog WHERE {0} ORDER BY StartDateTime DESC", DatabaseConnectionDataSource.BuildPredicates(whereClauses)), inParams.ToArray());
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Finds connection-open rows that can still be closed: SupportClose set, no EndDateTime
        /// and no ManualEndDateTime. Results are newest first; null is returned when offline or on
        /// error.
        /// </summary>
        public override DataTable GetOpenedConnections()
        {
            if (OfflineManager.IsOffline)
                return null;
			// The cutoff is GetStartOfDay of now minus seven days. If today is day 10, rows that
			// started on day 3 or earlier (depending on the time of day GetStartOfDay returns) are
			// left out even if they were never closed. The parameter order matches the two ?
			// placeholders: message type, then start date.
			var inParams = new IDbDataParameter[]
				{
                   this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.OpenConnection),
                   this.DataSource.CreateParameter("@StartDateTime", DateUtils.GetStartOfDay(DateTime.Now.AddDays(-7))),
                };
            try
            {
                return this.DataSource.GetData("SELECT * From ConnectionLog WHERE SupportClose = 1 AND MessageType = ? AND EndDateTime is null AND ManualEndDateTime is null AND StartDateTime > ? ORDER BY StartDateTime DESC", inParams);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Same as GetOpenedConnections but limited to one connection ID.
        /// </summary>
        public override DataTable GetOpenedConnectionInfo(Guid connectionID)
        {
            if (OfflineManager.IsOffline)
                return null;
            // Parameters follow the ? order in the SQL: message type, connection ID, then the
            // seven-day cutoff.
            var inParams = new IDbDataParameter[]
				{
                   this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.OpenConnection),
                   this.DataSource.CreateParameter("@ConnectionID", connectionID),
                   this.DataSource.CreateParameter("@StartDateTime", DateUtils.GetStartOfDay(DateTime.Now.AddDays(-7))),
                };
            try
            {
                return this.DataSource.GetData("SELECT * From ConnectionLog WHERE SupportClose = 1 AND MessageType = ? AND ConnectionID = ? AND EndDateTime is null AND ManualEndDateTime is null AND StartDateTime > ? ORDER BY StartDateTime DESC", inParams);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Marks the row written by the connection-opened insert as closed, finding it by
        /// info.ResultID. Setting EndDateTime also removes the row from the opened-connection
        /// queries.
        /// </summary>
        public override void LogConnectionClosed(LogManager.LogConnectionClosedInfo info)
        {
            // Skipped when offline or when info is null.
            if (OfflineManager.IsOffline || info == null)
                return;

            // For a Default close, the manual columns stay null. Any other close mode records the
            // caller's EndDateTime as ManualEndDateTime and the current Windows user as
            // ManualClosedBy.
            object manualEndDateTime = DBNull.Value;
            object manualClosedBy = DBNull.Value;

            if (info.CloseMode != LogConnectionClosedMode.Default)
            {
                manualEndDateTime = info.EndDateTime;
                manualClosedBy = SecurityManager.CurrentWindowsUserName;
            }
            
            // EndDateTime is always the current time, separate from any manual end time above. The
            // ID parameter is last because WHERE `ID` = ? is the last placeholder in the UPDATE.
            var inParams = new IDbDataParameter[]
				{
                    this.DataSource.CreateParameter("@EndDateTime", DateTime.Now),
                    this.DataSource.CreateParameter("@EndDateTimeUTC", DateTime.Now.ToUniversalTime()),
                    this.DataSource.CreateParameter("@ManualEndDateTime", manualEndDateTime),
                    this.DataSource.CreateParameter("@ManualClosedBy", manualClosedBy),
                    this.DataSource.CreateParameter("@CloseMode", info.CloseMode),
                    this.DataSource.CreateParameter("@ClosePrompt", info.ClosePrompt),
                    this.DataSource.CreateParameter("@ActiveTime", info.ActiveTime),
                    this.DataSource.CreateParameter("@ID", new Guid(info.ResultID)),
				};
            // Update failures are logged and swallowed. An ID that matches no row updates nothing
            // and raises no error.
            try
            {
                this.DataSource.ExecuteNonQuery(@"UPDATE ConnectionLog SET 
  `EndDateTime` = ?, 
  `EndDateTimeUTC` = ?, 
  `ManualEndDateTime` = ?, 
  `ManualClosedBy` = ?, 
  `CloseMode` = ?,
  `ClosePrompt` = ?,
  `ActiveTime` = ?
WHERE `ID` = ?", inParams);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// Changes Status, Comment and ClosePrompt on an existing log row found by its ID. Nothing
        /// is done when offline or when connectionLog is null.
        /// </summary>
        public override void UpdateLog(ConnectionLog connectionLog)
        {
            if (OfflineManager.IsOffline || connectionLog == null)
                return;

           
            // The parameter order follows the placeholders: the three SET values, then ID for the
            // WHERE clause.
            var inParams = new IDbDataParameter[]
				{
                    this.DataSource.CreateParameter("@Status", connectionLog.Status),
                    this.DataSource.CreateParameter("@Comment", connectionLog.Comment),
                    this.DataSource.CreateParameter("@ClosePrompt", connectionLog.ClosePrompt),
                    this.DataSource.CreateParameter("@ID", connectionLog.ID),
				};
            // Errors are logged silently.
            try
            {
                this.DataSource.ExecuteNonQuery(@"UPDATE ConnectionLog SET 
  `Status` = ?, 
  `Comment` = ?, 
  `ClosePrompt` = ? 
WHERE `ID` = ?", inParams);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// Returns up to 250 distinct group names for filter choices. Unlike most methods here,
        /// this and the next three have no offline check and no try/catch, so a failing query
        /// reaches the caller.
        /// </summary>
        public override string[] GetGroupNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT `GroupName` FROM ConnectionLog LIMIT 250;");
        }

        /// <summary>
        /// Up to 250 distinct machine names, with the same lack of error handling as GetGroupNames.
        /// </summary>
        public override string[] GetMachineNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT `MachineName` FROM ConnectionLog LIMIT 250;");
        }

        /// <summary>
        /// Up to 250 distinct Windows user names from the log.
        /// </summary>
        public override string[] GetUserNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT `UserName` FROM ConnectionLog LIMIT 250;");
        }

        /// <summary>
        /// Up to 250 distinct logged-in application user names from the log.
        /// </summary>
        public override string[] GetLoggedUserNames()
        {
            return this.DataSource.GetDataStrings("SELECT DISTINCT `LoggedUserName` FROM ConnectionLog LIMIT 250;");
        }

        /// <summary>
        /// Passing both arguments as null makes InternalDeleteHistory purge every row tied to
        /// deleted connections.
        /// </summary>
        public override void DeleteHistory()
        {
            this.InternalDeleteHistory(null, null);
        }

        /// <summary>
        /// Deletes all history rows for one connection.
        /// </summary>
        public override void DeleteHistory(Guid connectionID)
        {
            this.InternalDeleteHistory(connectionID, null);
        }

        /// <summary>
        /// Deletes a single history entry; the connection ID is also required to match.
        /// </summary>
        public override void DeleteHistory(Guid connectionID, int historyID)
        {
            this.InternalDeleteHistory(connectionID, historyID);
        }

        /// <summary>
        /// Builds and runs the history DELETE inside one transaction on a connection opened here.
        /// The null pattern of the arguments decides the WHERE clause: both null means HistoryType
        /// = 'D'; a connection ID alone means `ConnectionID` = ?; both set means `ConnectionID` = ?
        /// and `ID` = ?.
        /// </summary>
        private void InternalDeleteHistory(Guid? connectionID, int? historyID)
        {
            // Offline mode skips deletion entirely.
            if (OfflineManager.IsOffline)
                return;
            using (var connection = this.DataSource.CreateDbConnection())
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        string sql = "delete from `ConnectionHistory`";
                        // The predicate string starts as " where " and switches to " and " after
                        // the first condition, so conditions can be appended in any combination.
                        string predicate = " where ";

                        // A full purge removes the history of every deleted connection: first the
                        // non-'D' rows of connections that have a 'D' row, then the 'D' rows
                        // themselves. The join step must run first because it finds its targets
                        // through the 'D' rows the second statement deletes.
                        if (connectionID == null && historyID == null)
                        {
                            sql += predicate;
                            sql += "HistoryType = 'D'";
                            predicate = " and ";

                            // A failure here is logged and swallowed, so the 'D' rows are still
                            // deleted and the transaction still commits.
                            try
                            {
                                this.DataSource.ExecuteNonQuery("delete ch from `ConnectionHistory` ch inner join `ConnectionHistory` chD on ch.`ConnectionID` = chD.`ConnectionID` where chD.`HistoryType` = 'D' and ch.`HistoryType` != 'D'", transaction);
                            }
                            catch (Exception ex)
                            {
                                LogManager.LogSilentError(ex, true);
                            }
                        }

                        // Parameters are added in the same order their ? placeholders are appended
                        // to the SQL.
                        var parameter = new List<IDbDataParameter>();

                        if (connectionID != null)
                        {
                            sql += predicate;
                            sql += "`ConnectionID` = ?";
                            predicate = " and ";

                            parameter.Add(this.DataSource.CreateParameter("@ConnectionID", connectionID.Value));
                        }

                        if (historyID != null)
                        {
                            sql += predicate;
                            sql += "`ID` = ?";

                            parameter.Add(this.DataSource.CreateParameter("@ID", historyID.Value));
                        }

                        // This failure is also only logged, so the transaction commits whatever
                        // the first statement did.
                        try
                        {
                            this.DataSource.ExecuteNonQuery(sql, transaction, parameter.ToArray());
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogSilentError(ex, true);
                        }
                        transaction.Commit();
                    }
                    catch
                    {
                        // Reached only if something outside the inner try blocks throws, such as
                        // Commit; the transaction is rolled back through the shared helper.
                        DatabaseConnectionDataSource.Rollback(transaction);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the history entries of one connection without the Data column. Use GetHistoryData
        /// to fetch and decrypt a single entry's data. Returns null when offline or on error.
        /// </summary>
        public override DataTable GetHistory(Guid connectionID)
        {
            if (OfflineManager.IsOffline)
                return null;

			var inParams = new List<IDbDataParameter>
			{
			this.DataSource.CreateParameter("@ConnectionID", connectionID),
			};
            try
            {
                return this.DataSource.GetData("select `HistoryType`, `ID`, `ConnectionID`, `SecurityGroup`, `CustomerID`, `ConnectionType`, `ConnectionSubType`, `GroupName`, `Name`, `CreationDate`, `Description`, `ModifiedDate`, `ModifiedUsername`, `ModifiedLoggedUserName` from `ConnectionHistory` where `ConnectionID` = ?", inParams.ToArray());

            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
				
        }

        /// <summary>
        /// Lists history rows with HistoryType 'D' across all connections, including MetaData,
        /// which GetHistory does not select.
        /// </summary>
        public override DataTable GetHistoryDeleted()
        {
            if (OfflineManager.IsOffline)
                return null;

            // The 'D' type is passed as a parameter here, whereas InternalDeleteHistory writes it
            // directly into its SQL.
            var inParams = new List<IDbDataParameter>
			{
			    this.DataSource.CreateParameter("@HistoryType", "D"),
			};
            try
            {
                return this.DataSource.GetData("select `HistoryType`, `ID`, `ConnectionID`, `SecurityGroup`, `CustomerID`, `ConnectionType`, `ConnectionSubType`, `GroupName`, `Name`, `CreationDate`, `Description`, `ModifiedDate`, `ModifiedUsername`, `ModifiedLoggedUserName`, `MetaData` from `ConnectionHistory` where `HistoryType` = ?", inParams.ToArray());

            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }

        }

        /// <summary>
        /// Reads one history entry's Data and decrypts it with SecurityManager.Provider, keyed by
        /// the parent data source and the connection ID. Returns null when offline, when the value
        /// is null or empty, or on any error.
        /// </summary>
        public override string GetHistoryData(Guid connectionID, int historyID)
        {
            if (OfflineManager.IsOffline)
                return null;

            // The parameter order matches the query: ID first, then ConnectionID.
            var inParams = new List<IDbDataParameter>
			{
			this.DataSource.CreateParameter("@ID", historyID),
            this.DataSource.CreateParameter("@ConnectionID", connectionID),
			};

            try
            {
                var data = this.DataSource.ExecuteScalar<string>("select `Data` from `ConnectionHistory` where `ID` = ? and `ConnectionID` = ?", inParams.ToArray());
                // Empty or missing data returns null without calling Decrypt.
                if (string.IsNullOrEmpty(data))
                    return null;
                return SecurityManager.Provider.Decrypt(this.Parent, connectionID, data);
            }
            catch (Exception ex)
            {
                // Decryption errors land here too, so callers get null and the error is only
                // logged.
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Searches the LogMessage table by using named @ parameters with explicit MySQL types,
        /// unlike the positional ? queries above. There is no offline check and no try/catch, so a
        /// query error reaches the caller. With no filters, the whole table is returned.
        /// </summary>
        public override DataTable GetServerLogs(LogMessageCategory? category, LogMessageType? messageType, DateTime? fromDate, DateTime? toDate, string userName, string text)
        {
            var filters = new List<string>();
            var parameters = new List<IDbDataParameter>();
            
            // Category and message type are bound as Int32 parameters set to the enum values.
            if (category.HasValue)
            {
                filters.Add("(`category` = @category)");
                var categoryP = this.DataSource.CreateParameter("@category", MySql.Data.MySqlClient.MySqlDbType.Int32);
                categoryP.Value = category.Value;
                parameters.Add(categoryP);
            }

            if (messageType.HasValue)
            {
                filters.Add("(`messageType` = @messageType)");
                var messageTypeP = this.DataSource.CreateParameter("@messageType", MySql.Data.MySqlClient.MySqlDbType.Int32);
                messageTypeP.Value = messageType.Value;
                parameters.Add(messageTypeP);
            }

            // When the user name has no %, it is wrapped into a substring match, for example "bob"
            // becomes "%bob%". A value that already contains % anywhere, such as "bo%", is used
            // unchanged, so the caller controls the pattern.
            if (!string.IsNullOrEmpty(userName))
            {
                filters.Add("(`UserName` like @UserName)");
                var userNameP = this.DataSource.CreateParameter("@UserName", MySql.Data.MySqlClient.MySqlDbType.VarChar, 100);
                var val = userName;
                if (!val.Contains("%"))
                {
                    if (!val.StartsWith("%"))
                    {
                        val = "%" + val;
                    }
                    if (!val.EndsWith("%"))
                    {
                        val = val + "%";
                    }
                }

                userNameP.Value = val;
                parameters.Add(userNameP);
            }

            if (!string.IsNullOrEmpty(text))
            {
                // One @text parameter is matched against both Message and Title, so a row is kept
                // when either contains the text.
                filters.Add("(`Message` like @text or `Title` like @text)");
                var textP = this.DataSource.CreateParameter("@text", MySql.Data.MySqlClient.MySqlDbType.VarChar, 1000);
                var val = text;
                // Text gets the same % wrapping rule as the user name.
                if (!val.Contains("%"))
                {
                    if (!val.StartsWith("%"))
                    {
                        val = "%" + val;
                    }
                    if (!val.EndsWith("%"))
                    {
                        val = val + "%";
                    }
                }

                textP.Value = val;
                parameters.Add(textP);
            }

            // With both dates set, the upper bound is moved to one millisecond before the next
            // day. For example, a toDate at midnight of day D becomes 23:59:59.999 of D, which
            // makes the whole day inclusive.
            if (fromDate.HasValue)
            {
                if (toDate.HasValue)
                {
                    filters.Add("(`CreationDate` between @fromDate and @toDate)");
                    var fromDateP = this.DataSource.CreateParameter("@fromDate", MySql.Data.MySqlClient.MySqlDbType.DateTime);
                    fromDateP.Value = fromDate.Value;
                    parameters.Add(fromDateP);
                    fromDateP = this.DataSource.CreateParameter("@toDate", MySql.Data.MySqlClient.MySqlDbType.DateTime);
                    fromDateP.Value = toDate.Value.AddDays(1).AddMilliseconds(-1);
                    parameters.Add(fromDateP);
                }
                else
                {
                    // With only fromDate set, the filter is an open-ended >= comparison.
                    filters.Add("(`CreationDate` >= @fromDate)");
                    var fromDateP = this.DataSource.CreateParameter("@fromDate", MySql.Data.MySqlClient.MySqlDbType.DateTime);
                    fromDateP.Value = fromDate.Value;
                    parameters.Add(fromDateP);
                }
            }
            else
            {
                // With only toDate set, the value is used without the whole-day extension, so a
                // midnight toDate excludes later times on that day.
                if (toDate.HasValue)
                {
                    filters.Add("(`CreationDate` <= @toDate)");
                    var toDateP = this.DataSource.CreateParameter("@toDate", MySql.Data.MySqlClient.MySqlDbType.DateTime, -1);
                    toDateP.Value = toDate.Value;
                    parameters.Add(toDateP);
                }
            }

            string sql = "SELECT * From `LogMessage`";
            // Aggregate throws on an empty sequence, so the join only runs when at least one
            // filter exists. For example, "(a)" and "(b)" become "(a) and (b)".
            if (filters.Count > 0)
            {
                sql = string.Format("{0} where {1}", sql, filters.Aggregate((string current, string next) => current + " and " + next));
            }

            return this.DataSource.GetData(sql, parameters.ToArray());
        }

    }
}
