/*
 * Defines the default log sub data source: every capability flag is false, queries return null or
 * empty arrays, and maintenance calls do nothing, so derived classes override only what their
 * store supports. The public Log methods share one pattern. They return early while offline, and
 * most also return early on a null info. They then hand the info to a protected InsertLog
 * overload, choosing a ConnectionLogMessage where the info type is shared. The InsertLog overloads
 * are empty here, so nothing is recorded unless a derived class overrides them.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class LogSubDataSource : SubDataSource, ILogMessageManager
    {
        /// <summary>
        /// Callers can read these flags before calling the matching methods, whose base versions
        /// are no-ops or return false, null or empty.
        /// </summary>
        public virtual bool IsDeleteLogSupported { get { return false; } }
        public virtual bool IsSupported { get { return false; } }
        public virtual bool IsSupportedServerLog { get { return false; } }
        public virtual bool IsVersionHistoryDeleteSupported { get { return false; } }
        public virtual bool IsVersionHistorySupported { get { return false; } }

        public virtual bool BackupLogs(DeleteConnectionLogParameters parameter, DatabaseConnectionDataSource dataSource, string backupPath)
        {
            return false;
        }

        public virtual void DeleteHistory()
        {
        }

        public virtual void DeleteHistory(Guid connectionID)
        {
        }

        public virtual void DeleteHistory(Guid connectionID, int historyID)
        {
        }

        /// <summary>
        /// Returns false, meaning no rows were deleted, which matches IsDeleteLogSupported being
        /// false here.
        /// </summary>
        public virtual bool DeleteLogs(DeleteConnectionLogParameters parameter, DatabaseConnectionDataSource dataSource)
        {
            return false;
        }

        /// <summary>
        /// List lookups return an empty array rather than null, so callers can enumerate the result
        /// without a null check, while the DataTable and string lookups below return null.
        /// </summary>
        public virtual string[] GetGroupNames()
        {
            return new string[0];
        }

        public virtual DataTable GetHistory(Guid connectionID)
        {
            return null;
        }

        public virtual String GetHistoryData(Guid connectionID, int historyID)
        {
            return null;
        }

        public virtual DataTable GetHistoryDeleted()
        {
            return null;
        }

        public virtual DataTable GetLog(LogFilter filter)
        {
            return null;
        }

        public virtual string[] GetLoggedUserNames()
        {
            return new string[0];
        }

        public virtual string[] GetMachineNames()
        {
            return new string[0];
        }

        public virtual DataTable GetOpenedConnectionInfo(Guid connectionID)
        {
            return null;
        }

        public virtual DataTable GetOpenedConnections()
        {
            return null;
        }

        /// <summary>
        /// Each filter argument is nullable; the base ignores them all and returns null.
        /// </summary>
        public virtual DataTable GetServerLogs(LogMessageCategory? category, LogMessageType? messageType, DateTime? fromDate, DateTime? toDate, string userName, string text)
        {
            return null;
        }

        public virtual string[] GetUserNames()
        {
            return new string[0];
        }

        public virtual void LogAdministrationAudit(LogManager.LogAdministrationAuditInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;
            InsertLog(info);
        }

        /// <summary>
        /// The info type does not say which action happened, so each method passes a
        /// ConnectionLogMessage that tells InsertLog which entry to write.
        /// </summary>
        public virtual void LogConnectionAdded(LogManager.LogConnectionAddedInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;
            InsertLog(info, ConnectionLogMessage.AddConnection);
        }

        /// <summary>
        /// Closing a connection writes nothing in the base, unlike opening, which goes through
        /// InsertLog.
        /// </summary>
        public virtual void LogConnectionClosed(LogManager.LogConnectionClosedInfo log)
        {
        }

        public virtual void LogConnectionComment(LogManager.LogConnectionCommentInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;
            InsertLog(info, ConnectionLogMessage.Comment);
        }

        public virtual void LogConnectionDeleted(LogManager.LogConnectionDeletedInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;
            InsertLog(info, ConnectionLogMessage.DeleteConnection);
        }

        public virtual void LogConnectionEdited(LogManager.LogConnectionEditedInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;
            InsertLog(info, ConnectionLogMessage.EditConnection);
        }

        public virtual void LogConnectionExported(LogManager.LogConnectionExportedInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;
            InsertLog(info, ConnectionLogMessage.ExportedConnection);
        }

        /// <summary>
        /// Only the offline check guards this call and the next few, so info reaches InsertLog as
        /// given, including null.
        /// </summary>
        public virtual void LogConnectionInformation(LogManager.LogConnectionInformationInfo info)
        {
            if (OfflineManager.IsOffline)
                return;
            InsertLog(info, ConnectionLogMessage.Info);
        }

        public virtual void LogConnectionOpened(LogManager.LogConnectionOpenedInfo info)
        {
            if (OfflineManager.IsOffline)
                return;
            InsertLog(info);
        }

        /// <summary>
        /// Shortcut events reuse the AddConnection and DeleteConnection messages of ordinary
        /// connections, so their entries carry the same message value.
        /// </summary>
        public virtual void LogConnectionShortcutAdded(LogManager.LogConnectionShortcutAddedInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;
            InsertLog(info, ConnectionLogMessage.AddConnection);
        }

        public virtual void LogConnectionShortcutDeleted(LogManager.LogConnectionShortcutDeletedInfo info)
        {
            if (OfflineManager.IsOffline || info == null)
                return;
            InsertLog(info, ConnectionLogMessage.DeleteConnection);
        }

        public virtual void LogCredentialsSentToPlugin(LogManager.LogCredentialsSentToPluginInfo info)
        {
            if (OfflineManager.IsOffline)
                return;
            InsertLog(info, ConnectionLogMessage.CredentialsSentToPlugin);
        }

        public virtual void LogMacroScriptToolExecution(LogManager.LogMacroScriptToolExecutionInfo info)
        {
            if (OfflineManager.IsOffline)
                return;
            InsertLog(info);
        }

        public virtual void LogVPNClosed(LogManager.LogVPNClosedInfo info)
        {
            if (OfflineManager.IsOffline)
                return;
            InsertLog(info);
        }

        public virtual void LogVPNOpened(LogManager.LogVPNOpenedInfo info)
        {
            if (OfflineManager.IsOffline)
                return;
            InsertLog(info);
        }

        /// <summary>
        /// Does nothing here; a derived class must override it for updates to be stored.
        /// </summary>
        public virtual void UpdateLog(ConnectionLog connectionLog)
        {
        }

        /// <summary>
        /// Returns a value ready for a database parameter: DBNull.Value when connection is null or
        /// its SecurityGroup is Guid.Empty, otherwise the Guid as a string. For example, a
        /// connection with no security group yields DBNull.Value, so the column receives a database
        /// null.
        /// </summary>
        protected static object GetSecurityGoup(Connection connection)
        {
            if (connection == null)
                return DBNull.Value;
            object securityGroup = DBNull.Value;
            if (connection.SecurityGroup != Guid.Empty)
                securityGroup = connection.SecurityGroup.ToString();
            return securityGroup;
        }

        /// <summary>
        /// Each InsertLog overload is empty, so a call through the base class records nothing.
        /// </summary>
        protected virtual void InsertLog(LogManager.LogMacroScriptToolExecutionInfo info)
        {
        }

        protected virtual void InsertLog(LogManager.LogAdministrationAuditInfo info)
        {
        }

        /// <summary>
        /// This overload is shared by the connection events, and the message argument chosen by the
        /// caller separates added, edited, deleted, exported, comment, info and credential entries.
        /// </summary>
        protected virtual void InsertLog(LogManager.LogConnectionInfo info, ConnectionLogMessage connectionLogMessage)
        {
        }

        protected virtual void InsertLog(LogManager.LogVPNClosedInfo info)
        {
        }

        protected virtual void InsertLog(LogManager.LogVPNOpenedInfo info)
        {
        }

        protected virtual void InsertLog(LogManager.LogConnectionOpenedInfo info)
        {
        }
    }
}
