/*
 * Connects the program's logging and version-history calls to a remote server through the parent
 * RDMSConnectionDataSource, using either its Proxy object or its Proxy* helper methods. Read
 * methods return null while OfflineManager reports offline mode. Write methods skip their work in
 * that mode. Every InsertLog overload fills an RDMOLogEntry from its info object and the current
 * Windows user and machine, then sends it through AddLogEntry. Connection-based entries also take
 * the name, type, ID, main group and host from the connection, and the security group from
 * LogSubDataSource.GetSecurityGoup. GetLog and GetHistoryData turn server payloads back into local
 * shapes: XML becomes a DataTable, and an encrypted blob becomes plain text.
 */
using System;
using System.Data;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.RDMSProxy;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class RDMSLogSubDataSource : DatabaseLogSubDataSource
    {
        public override bool IsDeleteLogSupported
        {
            get { return false; }
        }        

        public override bool IsSupported
        {
            get { return true; }
        }

        public override bool IsSupportedServerLog
        {
            get { return true; }
        }

        public override bool IsVersionHistoryDeleteSupported
        {
            get { return true; }
        }

        public override bool IsVersionHistorySupported
        {
            get { return true; }
        }

        /// <summary>
        /// The parent cast to the server data source; this is null when the parent is some other
        /// kind of data source. Every server call in this class goes through it.
        /// </summary>
        protected RDMSConnectionDataSource DataSource
        {
            get { return Parent as RDMSConnectionDataSource; }
        }

        /// <summary>
        /// Each DeleteHistory overload sends InternalDeleteHistory null for whichever of connection
        /// ID and history ID it does not narrow by.
        /// </summary>
        public override void DeleteHistory()
        {
            this.InternalDeleteHistory(null, null);
        }

        public override void DeleteHistory(Guid connectionID)
        {
            this.InternalDeleteHistory(connectionID, null);
        }

        public override void DeleteHistory(Guid connectionID, int historyID)
        {
            this.InternalDeleteHistory(connectionID, historyID);
        }       

        public override string[] GetGroupNames()
        {
            return DataSource.ProxyGetGroupNames();
        }

        public override DataTable GetHistory(Guid connectionID)
        {
            if (OfflineManager.IsOffline)
                return null;

            return DataSource.Proxy.GetHistory(connectionID);
        }        

        /// <summary>
        /// The server returns the history payload encrypted. It is decrypted with the parent data
        /// source and the connection ID through SecurityManager.Provider, so the same pair must be
        /// used here as when it was stored. A null or empty blob returns null without calling the
        /// decryptor.
        /// </summary>
        public override string GetHistoryData(Guid connectionID, int historyID)
        {
            if (OfflineManager.IsOffline)
                return null;

            var blob = DataSource.Proxy.GetHistoryData(connectionID, historyID);
            if (string.IsNullOrEmpty(blob))
                return null;

            return SecurityManager.Provider.Decrypt(this.Parent, connectionID, blob);
        }

        public override DataTable GetHistoryDeleted()
        {
            if (OfflineManager.IsOffline)
                return null;
            
            return DataSource.Proxy.GetHistoryDeleted();
        }

        /// <summary>
        /// Copies each LogFilter field one by one onto the server's RDMOLogFilter type, so any new
        /// filter field has to be added here too or the server will never see it.
        /// </summary>
        public override DataTable GetLog(LogFilter filter)
        {
            if (OfflineManager.IsOffline)
                return null;

            RDMOLogFilter mFilter = new RDMOLogFilter();
            mFilter.ConnectionId = filter.ConnectionID;
            mFilter.StartDate = filter.StartDate;
            mFilter.EndDate = filter.EndDate;
            mFilter.StartDateUTC = filter.StartDateUTC;
            mFilter.EndDateUTC = filter.EndDateUTC;
            mFilter.LoggedUserName = filter.LoggedUserName;
            mFilter.MachineName = filter.MachineName;
            mFilter.UserName = filter.UserName;
            mFilter.GroupName = filter.GroupName;
            mFilter.Message = filter.Message;
            mFilter.Comment = filter.Comment;
            mFilter.Prompt = filter.Prompt;

            // The server returns the rows as serialized XML in entries.Data, which ReadXml loads
            // into a new table. When the server returns no entries or empty data, the caller gets
            // an empty DataTable rather than null; null is returned only in offline mode.
            RDMOLogEntries entries = DataSource.Proxy.GetLogEntries(mFilter);
            DataTable dataTable = new DataTable();
            
            if (entries != null && !string.IsNullOrEmpty(entries.Data))
                dataTable.ReadXml(new StringReader(entries.Data));

            return dataTable;
        }

        public override string[] GetLoggedUserNames()
        {
            return DataSource.ProxyGetLoggedUserNames();
        }

        public override string[] GetMachineNames()
        {
            return DataSource.ProxyGetMachineNames();
        }

        public override DataTable GetOpenedConnectionInfo(Guid connectionID)
        {
            if (OfflineManager.IsOffline)
                return null;

            return DataSource.ProxyGetOpenedConnectionInfo(connectionID);
        }

        public override DataTable GetOpenedConnections()
        {
            return DataSource.ProxyGetOpenedConnections();
        }       

        /// <summary>
        /// The nullable enums are sent as nullable ints. A null category or message type stays
        /// null. A set value becomes its underlying number; for example, a category whose value is
        /// 3 is sent as 3.
        /// </summary>
        public override DataTable GetServerLogs(LogMessageCategory? category, LogMessageType? messageType, DateTime? fromDate, DateTime? toDate, string userName, string text)
        {
            int? categoryId = null;
            int? messageTypeId = null;

            if (category != null)
                categoryId = (int)category;

            if (messageType != null)
                messageTypeId = (int)messageType;

            return DataSource.Proxy.GetLogMessages(categoryId, messageTypeId, fromDate, toDate, userName, text);
        }

        public override string[] GetUserNames()
        {
            return DataSource.ProxyGetUserNames();
        }

        /// <summary>
        /// Closes a log entry on the server by its result ID. info.ResultID is parsed with new
        /// Guid(string), which throws FormatException if the text is not a valid GUID. A missing
        /// end time is filled with local DateTime.Now at the moment of the call.
        /// </summary>
        public override void LogConnectionClosed(LogManager.LogConnectionClosedInfo info)
        {            
            if (OfflineManager.IsOffline || info == null)
                return;

			var endTime = info.EndDateTime;
			if (endTime == null)
				endTime = DateTime.Now;

			this.DataSource.ProxyUpdateLogEntryEnd(new Guid(info.ResultID), endTime.Value, info.ClosePrompt);
        }

        public override void UpdateLog(ConnectionLog connectionLog)
        {
            if (!IsSupported || connectionLog == null)
                return;

            RDMOLogEntry logEntry = connectionLog.ToRDMOLogEntry();
            DataSource.ProxyUpdateLogEntry(logEntry);
        }
        
        protected override void InsertLog(LogManager.LogAdministrationAuditInfo info)
        {
            if (OfflineManager.IsOffline || info == null || !DataSource.IsServerVersionGreaterThan("2.2.2.0"))
                return;

            RDMOLogEntry logEntry = new RDMOLogEntry();
            logEntry.ID = Guid.NewGuid();
            logEntry.UserName = SecurityManager.CurrentWindowsUserName;
            logEntry.MachineName = System.Environment.MachineName;
            logEntry.Message = info.Message;
            // LogMessage is cast straight to the server enum, which relies on the two enums
            // sharing the same numeric values.
            logEntry.MessageType = (RDMOConnectionLogMessage)info.LogMessage;
            logEntry.ConnectionName = String.Empty;
            logEntry.ConnectionTypeName = String.Empty;
            logEntry.ConnectionID = Guid.Empty;
            logEntry.Comment = info.Comment;
            logEntry.StartDateTime = info.StartDateTime;
            logEntry.EndDateTime = null;
            logEntry.GroupName = String.Empty;
            logEntry.Prompt = null;
            logEntry.SecurityGoup = String.Empty;
            logEntry.SupportClose = null;
            logEntry.CloseMode = null;
            logEntry.OpenMode = null;
            logEntry.HostName = String.Empty;
            logEntry.IsEmbedded = null;

            this.AddLogEntry(logEntry);
        }

        /// <summary>
        /// VPN close entries record only a start time. EndDateTime is null, and SupportClose,
        /// CloseMode and OpenMode are left null.
        /// </summary>
        protected override void InsertLog(LogManager.LogVPNClosedInfo info)
        {
            if (OfflineManager.IsOffline || info == null || !IsSupported)
                return;

            Connection connection = info.Connection;
            // The security group comes back as an object; the as-cast turns any non-string value
            // into null rather than throwing.
            string securityGoup = LogSubDataSource.GetSecurityGoup(connection) as string;

            RDMOLogEntry logEntry = new RDMOLogEntry();
            logEntry.ID = Guid.NewGuid();
            logEntry.UserName = SecurityManager.CurrentWindowsUserName;
            logEntry.MachineName = System.Environment.MachineName;
            logEntry.Message = info.Message;
            logEntry.MessageType = RDMOConnectionLogMessage.CloseVPN;
            logEntry.ConnectionName = connection.Name;
            logEntry.ConnectionTypeName = connection.ConnectionTypeName;
            logEntry.ConnectionID = connection.ID;
            logEntry.Comment = info.Comment;
            logEntry.StartDateTime = info.StartDateTime;
            logEntry.EndDateTime = null;
            logEntry.GroupName = connection.GroupMain;
            logEntry.Prompt = null;
            logEntry.SecurityGoup = securityGoup;
            logEntry.SupportClose = null;
            logEntry.CloseMode = null;
            logEntry.OpenMode = null;
            logEntry.HostName = connection.Host;
            logEntry.IsEmbedded = null;

            this.AddLogEntry(logEntry);            
        }

        /// <summary>
        /// This mirrors the VPN-closed overload apart from the OpenVPN message type.
        /// </summary>
        protected override void InsertLog(LogManager.LogVPNOpenedInfo info)
        {            
            if (OfflineManager.IsOffline || info == null)
                return;

            Connection connection = info.Connection;
            string securityGoup = LogSubDataSource.GetSecurityGoup(connection) as string;

            RDMOLogEntry logEntry = new RDMOLogEntry();
            logEntry.ID = Guid.NewGuid();
            logEntry.UserName = SecurityManager.CurrentWindowsUserName;
            logEntry.MachineName = System.Environment.MachineName;
            logEntry.Message = info.Message;
            logEntry.MessageType = RDMOConnectionLogMessage.OpenVPN;
            logEntry.ConnectionName = connection.Name;
            logEntry.ConnectionTypeName = connection.ConnectionTypeName;
            logEntry.ConnectionID = connection.ID;
            logEntry.Comment = info.Comment;
            logEntry.StartDateTime = info.StartDateTime;
            logEntry.EndDateTime = null;
            logEntry.GroupName = connection.GroupMain;
            logEntry.Prompt = null;
            logEntry.SecurityGoup = securityGoup;
            logEntry.SupportClose = null;
            logEntry.CloseMode = null;
            logEntry.OpenMode = null;
            logEntry.HostName = connection.Host;
            logEntry.IsEmbedded = null;

            this.AddLogEntry(logEntry);
        }
        
        /// <summary>
        /// This is the generic connection entry: the message type is passed in by the caller and
        /// cast to the server enum by numeric value. SupportClose is set to false rather than null.
        /// </summary>
        protected override void InsertLog(LogManager.LogConnectionInfo info, ConnectionLogMessage connectionLogMessage)
        {            
            if (OfflineManager.IsOffline)
                return;

            // info is dereferenced here with no null or offline-independent guard, so the caller
            // must pass a non-null info whose Connection is also non-null.
            Connection connection = info.Connection;
            string securityGoup = LogSubDataSource.GetSecurityGoup(connection) as string;

            RDMOLogEntry logEntry = new RDMOLogEntry();
            logEntry.ID = Guid.NewGuid();
            logEntry.UserName = SecurityManager.CurrentWindowsUserName;
            logEntry.MachineName = System.Environment.MachineName;
            logEntry.Message = info.Message;
            logEntry.MessageType = (RDMOConnectionLogMessage)connectionLogMessage;
            logEntry.ConnectionName = connection.Name;
            logEntry.ConnectionTypeName = connection.ConnectionTypeName;
            logEntry.ConnectionID = connection.ID;
            logEntry.StartDateTime = info.StartDateTime;
            logEntry.EndDateTime = null;
            logEntry.Comment = info.Comment;
            logEntry.GroupName = connection.GroupMain;
            logEntry.Prompt = null;
            logEntry.SecurityGoup = securityGoup;
            logEntry.SupportClose = false;
            logEntry.CloseMode = null;
            logEntry.OpenMode = null;
            logEntry.HostName = connection.Host;
            logEntry.IsEmbedded = null;

            this.AddLogEntry(logEntry);
        }        

        /// <summary>
        /// Macro, script or tool runs are logged against their connection with SupportClose set to
        /// false.
        /// </summary>
        protected override void InsertLog(LogManager.LogMacroScriptToolExecutionInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;

            Connection connection = info.Connection;
            string securityGoup = LogSubDataSource.GetSecurityGoup(connection) as string;

            RDMOLogEntry logEntry = new RDMOLogEntry();
            logEntry.ID = Guid.NewGuid();
            logEntry.UserName = SecurityManager.CurrentWindowsUserName;
            logEntry.MachineName = System.Environment.MachineName;
            logEntry.Message = info.Message;
            logEntry.MessageType = RDMOConnectionLogMessage.MacroScriptTool;
            logEntry.ConnectionName = connection.Name;
            logEntry.ConnectionTypeName = connection.ConnectionTypeName;
            logEntry.ConnectionID = connection.ID;
            logEntry.StartDateTime = info.StartDateTime;
            logEntry.EndDateTime = null;
            logEntry.GroupName = connection.GroupMain;
            logEntry.Comment = info.Comment;
            logEntry.Prompt = null;
            logEntry.SecurityGoup = securityGoup;
            logEntry.SupportClose = false;
            logEntry.CloseMode = null;
            logEntry.OpenMode = null;
            logEntry.HostName = connection.Host;
            logEntry.IsEmbedded = null;

            this.AddLogEntry(logEntry);
        }

        /// <summary>
        /// Opened-connection entries carry the most detail: prompt, whether close is supported, the
        /// open mode as an int, and whether the session is embedded.
        /// </summary>
        protected override void InsertLog(LogManager.LogConnectionOpenedInfo info)
        {            
            if (OfflineManager.IsOffline || info == null)
                return;

            Connection connection = info.Connection;
            string securityGoup = LogSubDataSource.GetSecurityGoup(connection) as string;

            RDMOLogEntry logEntry = new RDMOLogEntry();
            // When the caller supplies a ResultID it becomes the entry ID, which lets
            // LogConnectionClosed later target this same entry by that GUID. Without one, a fresh
            // GUID is generated.
            logEntry.ID = info.ResultID == null ? Guid.NewGuid() : info.ResultID.Value;
            logEntry.UserName = SecurityManager.CurrentWindowsUserName;
            logEntry.MachineName = System.Environment.MachineName;
            logEntry.Message = info.Message;
            logEntry.MessageType = RDMOConnectionLogMessage.OpenConnection;
            logEntry.ConnectionName = connection.Name;
            logEntry.ConnectionTypeName = connection.ConnectionTypeName;
            logEntry.ConnectionID = connection.ID;
            logEntry.StartDateTime = info.StartDateTime;
            logEntry.EndDateTime = null;
            logEntry.Comment = info.Comment;
            logEntry.GroupName = connection.GroupMain;
            logEntry.Prompt = info.Prompt;
            logEntry.SecurityGoup = securityGoup;
            logEntry.SupportClose = info.SupportClose;
            logEntry.CloseMode = null;
            logEntry.OpenMode = (int)info.OpenConnectionMode;
            logEntry.HostName = connection.Host;
            logEntry.IsEmbedded = info.IsEmbedded;

            this.AddLogEntry(logEntry);
        }        
      
        /// <summary>
        /// The single exit point through which every InsertLog overload sends its entry to the
        /// server.
        /// </summary>
        private void AddLogEntry(RDMOLogEntry logEntry)
        {
            if (!IsSupported)
                return;

            DataSource.ProxyAddLogEntry(logEntry);
        }

        /// <summary>
        /// The offline check here covers all three DeleteHistory overloads. The server receives the
        /// nullable IDs unchanged.
        /// </summary>
        private void InternalDeleteHistory(Guid? connectionID, int? historyID)
        {
            if (OfflineManager.IsOffline)
                return;

            DataSource.Proxy.DeleteHistory(connectionID, historyID);
        }
    }
}
