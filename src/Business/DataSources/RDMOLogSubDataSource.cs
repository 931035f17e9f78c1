/*
 * Stores and reads connection logs and entry version history through the proxy of the parent
 * online data source. Each log insert builds an RDMOLogEntry from the logged connection and the
 * current Windows user and machine, then passes it to AddLogEntry, which drops it unless
 * connection logs are allowed. Most reads and writes return null or do nothing while
 * OfflineManager reports offline. The name-list queries and GetOpenedConnections call the proxy
 * without that check. Only history data, which is decrypted, and the log filter, which is copied
 * into the server's filter type, are transformed rather than passed straight through.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using System;
using System.Data;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class RDMOLogSubDataSource : DatabaseLogSubDataSource
    {
        #region Properties

        /// <summary>
        /// Excluded from XML serialization, so it is not saved with the data source and must be set
        /// at run time; it alone decides IsSupported.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool DataSourceAllowConnectionLogs { get; set; }

        /// <summary>
        /// Deleting log entries is reported as unsupported, while the history deletions below are
        /// still sent to the server.
        /// </summary>
        public override bool IsDeleteLogSupported
        {
            get
            {
                return false;
            }
        }

        public override bool IsSupported
        {
            get
            {
                return DataSourceAllowConnectionLogs;
            }
        }

        public override bool IsVersionHistorySupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Null when the parent is not an RDMOConnectionDataSource; the proxy calls below use it
        /// without a check, so this class needs such a parent.
        /// </summary>
        protected RDMOConnectionDataSource DataSource
        {
            get
            {
                return Parent as RDMOConnectionDataSource;
            }
        }

        #endregion Properties
        #region Methods

        /// <summary>
        /// All three overloads go through InternalDeleteHistory and leave unspecified IDs null; for
        /// example, DeleteHistory(id) sends (id, null) and DeleteHistory() sends (null, null).
        /// </summary>
        public override void DeleteHistory()
        {
            InternalDeleteHistory();
        }

        public override void DeleteHistory(Guid connectionID)
        {
            InternalDeleteHistory(connectionID);
        }

        public override void DeleteHistory(Guid connectionID, int historyID)
        {
            InternalDeleteHistory(connectionID, historyID);
        }

        public override string[] GetGroupNames()
        {
            return DataSource.Proxy.GetGroupNames();
        }

        public override DataTable GetHistory(Guid connectionID)
        {
            if (OfflineManager.IsOffline)
                return null;

            return DataSource.Proxy.GetHistory(connectionID);
        }

        /// <summary>
        /// The stored history data is decrypted with the security provider for the parent data
        /// source and this connection. Null or empty data returns null without calling the
        /// decrypter.
        /// </summary>
        public override string GetHistoryData(Guid connectionID, int historyID)
        {
            if (OfflineManager.IsOffline)
                return null;

            var data = DataSource.Proxy.GetHistoryData(connectionID, historyID);

            if (string.IsNullOrEmpty(data))
                return null;

            return SecurityManager.Provider.Decrypt(Parent, connectionID, data);
        }

        public override DataTable GetHistoryDeleted()
        {
            if (OfflineManager.IsOffline)
                return null;
            
            return DataSource.Proxy.GetHistoryDeleted();
        }

        public override DataTable GetLog(LogFilter filter)
        {
            if (OfflineManager.IsOffline)
                return null;

            // The generic filter is copied field by field into the server's filter type, keeping
            // both the local and UTC date bounds.
            RDMOLogFilter rdmo = new RDMOLogFilter();
            rdmo.ConnectionId = filter.ConnectionID;

            rdmo.StartDate = filter.StartDate;
            rdmo.EndDate = filter.EndDate;
            rdmo.StartDateUTC = filter.StartDateUTC;
            rdmo.EndDateUTC = filter.EndDateUTC;

            rdmo.LoggedUserName = filter.LoggedUserName;
            rdmo.MachineName = filter.MachineName;
            rdmo.UserName = filter.UserName;
            rdmo.GroupName = filter.GroupName;
            rdmo.Message = filter.Message;
            rdmo.Comment = filter.Comment;
            rdmo.Prompt = filter.Prompt;

            var entries = DataSource.Proxy.GetLogEntries(rdmo);
            // An empty table is returned when the server sends no entries or an empty payload, so
            // callers get null only when offline.
            var table = new DataTable();

            if (entries != null && !string.IsNullOrEmpty(entries.Data))
            {
                // The entries arrive as an XML string, which ReadXml loads into the new table.
                table.ReadXml(new StringReader(entries.Data));
            }

            return table;
        }

        public override string[] GetLoggedUserNames()
        {
            return DataSource.Proxy.GetLoggedUserNames();
        }

        public override string[] GetMachineNames()
        {
            return DataSource.Proxy.GetMachineNames();
        }

        public override DataTable GetOpenedConnectionInfo(Guid connectionID)
        {
            if (OfflineManager.IsOffline)
                return null;

            return DataSource.Proxy.GetOpenedConnectionInfo(connectionID);
        }

        public override DataTable GetOpenedConnections()
        {
            return DataSource.Proxy.GetOpenedConnections();
        }

        public override string[] GetUserNames()
        {
            return DataSource.Proxy.GetUserNames();
        }

        /// <summary>
        /// Closing updates the existing server entry whose ID is ResultID parsed as a GUID; a
        /// ResultID that is not a GUID string makes the Guid constructor throw.
        /// </summary>
        public override void LogConnectionClosed(LogManager.LogConnectionClosedInfo info)
        {
            if (OfflineManager.IsOffline)
                return;

            if (info == null)
                return;

            DateTime? endDate = info.EndDateTime;

            // An info without an end time is closed at the current local time.
            if (endDate == null)
                endDate = DateTime.Now;

            DataSource.Proxy.UpdateLogEntry4Safe(new Guid(info.ResultID), endDate.Value, info.ClosePrompt);
        }

        /// <summary>
        /// Unlike the other writes, this has no offline check; the update is skipped only when
        /// logging is off or the log is null, and RDMOBusinessHelper converts it to the server's
        /// entry type.
        /// </summary>
        public override void UpdateLog(ConnectionLog connectionLog)
        {
            if (IsSupported == false || connectionLog == null)
                return;

            RDMOLogEntry entry = RDMOBusinessHelper.ToRDMOLogEntry(connectionLog);
            DataSource.Proxy.UpdateLogEntry3Safe(entry);
        }

        /// <summary>
        /// Records a VPN close with a fresh ID. End time, prompt and the open, close and embedded
        /// fields are left null, because this event carries none of them.
        /// </summary>
        protected override void InsertLog(Daldevel.RemoteDesktopManager.Managers.LogManager.LogVPNClosedInfo info)
        {
            if (OfflineManager.IsOffline)
                return;

            if (info == null)
                return;

            if (IsSupported == false)
                return;

            var connection = info.Connection;

            // The "as string" cast leaves the security group null when the looked-up value is not
            // a string.
            string groupGuid = LogSubDataSource.GetSecurityGoup(connection) as string;

            RDMOLogEntry entry = new RDMOLogEntry();

            entry.ID = Guid.NewGuid();
            entry.UserName = SecurityManager.CurrentWindowsUserName;
            entry.MachineName = Environment.MachineName;
            entry.Message = info.Message;
            entry.MessageType = RDMOConnectionLogMessage.CloseVPN;
            entry.ConnectionName = connection.Name;
            entry.ConnectionTypeName = connection.ConnectionTypeName;
            entry.ConnectionID = connection.ID;
            entry.Comment = info.Comment;
            entry.StartDateTime = info.StartDateTime;
            entry.EndDateTime = null;
            entry.GroupName = connection.GroupMain;
            entry.Prompt = null;
            entry.SecurityGoup = groupGuid;
            entry.SupportClose = null;
            entry.CloseMode = null;
            entry.OpenMode = null;
            entry.HostName = connection.Host;
            entry.IsEmbedded = null;

            AddLogEntry(entry);
        }

        /// <summary>
        /// Builds the same entry as the VPN close but with the OpenVPN type; there is no
        /// IsSupported check here because AddLogEntry applies it.
        /// </summary>
        protected override void InsertLog(Daldevel.RemoteDesktopManager.Managers.LogManager.LogVPNOpenedInfo info)
        {
            if (OfflineManager.IsOffline)
                return;

            if (info == null)
                return;

            var connection = info.Connection;

            string groupGuid = LogSubDataSource.GetSecurityGoup(connection) as string;

            RDMOLogEntry entry = new RDMOLogEntry();

            entry.ID = Guid.NewGuid();
            entry.UserName = SecurityManager.CurrentWindowsUserName;
            entry.MachineName = Environment.MachineName;
            entry.Message = info.Message;
            entry.MessageType = RDMOConnectionLogMessage.OpenVPN;
            entry.ConnectionName = connection.Name;
            entry.ConnectionTypeName = connection.ConnectionTypeName;
            entry.ConnectionID = connection.ID;
            entry.Comment = info.Comment;
            entry.StartDateTime = info.StartDateTime;
            entry.EndDateTime = null;
            entry.GroupName = connection.GroupMain;
            entry.Prompt = null;
            entry.SecurityGoup = groupGuid;
            entry.SupportClose = null;
            entry.CloseMode = null;
            entry.OpenMode = null;
            entry.HostName = connection.Host;
            entry.IsEmbedded = null;
            
            AddLogEntry(entry);
        }

        protected override void InsertLog(Daldevel.RemoteDesktopManager.Managers.LogManager.LogConnectionInfo info, ConnectionLogMessage connectionLogMessage)
        {
            if (OfflineManager.IsOffline)
                return;

            var connection = info.Connection;

            string groupGuid = LogSubDataSource.GetSecurityGoup(connection) as string;
            RDMOLogEntry entry = new RDMOLogEntry();

            entry.ID = Guid.NewGuid();
            entry.UserName = SecurityManager.CurrentWindowsUserName;
            entry.MachineName = Environment.MachineName;
            entry.Message = info.Message;
            // The local message enum is cast straight to the server's enum, so the two enums must
            // keep the same numeric values.
            entry.MessageType = (RDMOConnectionLogMessage)connectionLogMessage;
            entry.ConnectionName = connection.Name;
            entry.ConnectionTypeName = connection.ConnectionTypeName;
            entry.ConnectionID = connection.ID;
            entry.Comment = info.Comment;
            entry.StartDateTime = info.StartDateTime;
            entry.EndDateTime = null;
            entry.GroupName = connection.GroupMain;
            entry.Prompt = null;
            entry.SecurityGoup = groupGuid;
            entry.SupportClose = false;
            entry.CloseMode = null;
            entry.OpenMode = null;
            entry.HostName = connection.Host;
            entry.IsEmbedded = null;

            AddLogEntry(entry);
        }

        /// <summary>
        /// Records a macro or script tool run against the connection, marked as not closable
        /// through SupportClose false.
        /// </summary>
        protected override void InsertLog(Daldevel.RemoteDesktopManager.Managers.LogManager.LogMacroScriptToolExecutionInfo info)
        {
            if (OfflineManager.IsOffline)
                return;

            if (info == null)
                return;

            var connection = info.Connection;

            string groupGuid = LogSubDataSource.GetSecurityGoup(connection) as string;
            RDMOLogEntry entry = new RDMOLogEntry();

            entry.ID = Guid.NewGuid();
            entry.UserName = SecurityManager.CurrentWindowsUserName;
            entry.MachineName = Environment.MachineName;
            entry.Message = info.Message;
            entry.MessageType = RDMOConnectionLogMessage.MacroScriptTool;
            entry.ConnectionName = connection.Name;
            entry.ConnectionTypeName = connection.ConnectionTypeName;
            entry.ConnectionID = connection.ID;
            entry.StartDateTime = info.StartDateTime;
            entry.EndDateTime = null;
            entry.GroupName = connection.GroupMain;
            entry.Comment = info.Comment;
            entry.Prompt = null;
            entry.SecurityGoup = groupGuid;
            entry.SupportClose = false;
            entry.CloseMode = null;
            entry.OpenMode = null;
            entry.HostName = connection.Host;
            entry.IsEmbedded = null;

            AddLogEntry(entry);
        }

        /// <summary>
        /// Connection opens are the only entries that carry the prompt, the open mode, SupportClose
        /// and the embedded flag from the caller.
        /// </summary>
        protected override void InsertLog(Daldevel.RemoteDesktopManager.Managers.LogManager.LogConnectionOpenedInfo info)
        {
            if (OfflineManager.IsOffline)
                return;

            if (info == null)
                return;

            var connection = info.Connection;

            string groupGuid = LogSubDataSource.GetSecurityGoup(connection) as string; ;

            RDMOLogEntry entry = new RDMOLogEntry();

            // Uses the caller's ResultID when one is given, so the caller can refer to this entry
            // later; otherwise a new GUID is generated.
            if (info.ResultID == null)
                entry.ID = Guid.NewGuid();
            else
                entry.ID = info.ResultID.Value;

            entry.UserName = SecurityManager.CurrentWindowsUserName;
            entry.MachineName = Environment.MachineName;
            entry.Message = info.Message;
            entry.MessageType = RDMOConnectionLogMessage.OpenConnection;
            entry.ConnectionName = connection.Name;
            entry.ConnectionTypeName = connection.ConnectionTypeName;
            entry.ConnectionID = connection.ID;
            entry.StartDateTime = info.StartDateTime;
            entry.EndDateTime = null;
            entry.GroupName = connection.GroupMain;
            entry.Prompt = info.Prompt;
            entry.SecurityGoup = groupGuid;
            entry.SupportClose = info.SupportClose;
            entry.CloseMode = null;
            // The open mode enum is stored as its integer value.
            entry.OpenMode = (int)info.OpenConnectionMode;
            entry.HostName = connection.Host;
            entry.IsEmbedded = info.IsEmbedded;
             
            AddLogEntry(entry);
        }

        /// <summary>
        /// Common gate for every insert: nothing reaches the server unless connection logs are
        /// allowed.
        /// </summary>
        private void AddLogEntry(RDMOLogEntry logEntry)
        {
            if (IsSupported == false)
                return;

            DataSource.Proxy.AddLogEntrySafe(logEntry);
        }

        /// <summary>
        /// Offline deletions are dropped, not kept for later; null IDs are passed to the server
        /// unchanged.
        /// </summary>
        private void InternalDeleteHistory(Guid? connectionID = null, int? historyID = null)
        {
            if (OfflineManager.IsOffline)
                return;

            DataSource.Proxy.DeleteHistory(connectionID, historyID);
        }

        #endregion Methods
    }
}
