using System;
using System.Data;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// A source of the server's log messages, filtered by category, type, period, user and text.
    /// </summary>
    public interface ILogMessageManager
    {
        DataTable GetServerLogs(LogMessageCategory? category, LogMessageType? messageType, DateTime? fromDate, DateTime? toDate, string userName, string text);
    }
}
