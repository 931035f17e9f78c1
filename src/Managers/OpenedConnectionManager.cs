/*
 * Tracks the connections the application opens through a list of ConnectionWatcher objects and
 * answers queries about them: open, embedded, undocked and jump sessions. AddOpenedConnection
 * registers a watcher and starts a five-second timer. Each tick runs UpdateOpenedConnections,
 * which removes closed watchers, logs the disconnection, may close an attached VPN, raises
 * after-disconnect events, updates the main form, and stops the timer once nothing is tracked. A
 * table maps each result ID to its connection ID. OpenedConnections builds a title-sorted snapshot
 * from the sessions reported by type descriptors and from connected embedded views.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using global::RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Timer = System.Windows.Forms.Timer;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class OpenedConnectionManager
    {
        /// <summary>
        /// Every tracked session. Entries are added by AddOpenedConnection and removed only by
        /// UpdateOpenedConnections, once their result reports closed.
        /// </summary>
        private static readonly List<ConnectionWatcher> connectionWatchers = new List<ConnectionWatcher>();
        /// <summary>
        /// Maps each result ID string to a connection ID string. Entries are written only in
        /// AddOpenedConnection.
        /// </summary>
        private static readonly Hashtable resultConnectionIDs = new Hashtable();

        private static readonly Timer watchConnectionTimer;

        static OpenedConnectionManager()
        {
            // This is a Windows Forms timer, so Tick runs on the UI thread every 5*1000 ms. It
            // stays disabled until a connection is added.
            watchConnectionTimer = new Timer();
            watchConnectionTimer.Tick += OnWatchConnectionTimer_Tick;
            watchConnectionTimer.Interval = 5*1000;
        }

        public static bool HasTrackedConnections
        {
            get
            {
                return connectionWatchers.Count > 0;
            }
        }

        public static Connection LastOpenConnection { get; private set; }

        public static OpenedConnection[] OpenedConnections
        {
            get
            {
                List<OpenedConnection> openedConnections = new List<OpenedConnection>();

                // External connections
                OpenedConnection[] openedExternal = new OpenedConnection[0];
                foreach (ConnectionTypeDescriptor descriptor in ConnectionTypeManager.Descriptors)
                {
                    // A failing descriptor is logged silently, so the remaining descriptors are
                    // still queried.
                    try
                    {
                        openedExternal = descriptor.GetOpenedConnections();
                    }
                    catch(Exception ex)
                    {
                        LogManager.LogSilentError(ex);
                    }

                    if (!ArrayUtils.IsNullOrEmpty(openedExternal))
                    {
                        openedConnections.AddRange(openedExternal);
                    }
                }

                // Embedded connections
                foreach (FrmEmbeddedContainer formEmbedded in EmbeddedViewManager.EmbeddedConnectionsConnected)
                {
                    Connection connection = formEmbedded.Connection;

                    // A view is listed only if it has a connection, reports connected and has a
                    // view context. The start time is taken from that view context.
                    if (connection != null && formEmbedded.IsConnected)
                    {
                        Frames.Embedded.FreEmbeddedView freEmbedded = formEmbedded.EmbeddedViewContext;

                        if (freEmbedded != null)
                        {
                            OpenedConnectionEmbedded openedConnection = new OpenedConnectionEmbedded(connection.ID, connection.ConnectionType, connection.ConnectionSubType, formEmbedded.Title, OpenedMode.Embedded, freEmbedded.StartTime, formEmbedded);
                            openedConnections.Add(openedConnection);
                        }
                    }
                }

                // Sorts titles by ordinal comparison and places null entries last. For example,
                // "b" sorts after "B" because ordinal comparison uses character codes.
                openedConnections.Sort((connection1, connection2) => (connection1 == null && connection2 == null) ? 0 : (connection1 == null) ? 1 : (connection2 == null) ? -1 : string.CompareOrdinal(connection1.Title, connection2.Title));

                return openedConnections.ToArray();
            }
        }

        public static void AddOpenedConnection(ConnectionWatcher connectionWatcher)
        {
            if (connectionWatcher == null)
            {
                return;
            }

            // The result of Clone(true, true) is kept as LastOpenConnection, and
            // ClearLastOpenConnection disposes it.
            Connection connection = connectionWatcher.ConnectionResult.Connection;
            LastOpenConnection = connection.Clone(true, true);
                
            // Lets GetConnectionFromResultID resolve this result later. A repeated result ID
            // overwrites the earlier entry.
            resultConnectionIDs[connectionWatcher.ConnectionResult.ID.ToString()] = connection.ID.ToString();
                
            connectionWatchers.Add(connectionWatcher);

            if (UIManager.FrmMain != null)
            {
                UIManager.FrmMain.UpdateConnectedConnection(connection.ID, connection.GroupMain, connection.RDP.RemoteApplicationProgram);
            }

            // Enabling the timer starts polling; UpdateOpenedConnections turns it off again once
            // the list is empty.
            watchConnectionTimer.Enabled = true;

            // Saves the set of open connections after the new one is registered.
            PlayListManager.SaveOpenedConnections();
        }

        public static void ClearLastOpenConnection()
        {
            // The property is cleared first, so it never returns the instance that is being
            // disposed.
            Connection connection = LastOpenConnection;

            LastOpenConnection = null;
            if (connection != null)
            {
                connection.Dispose();
            }
        }

        public static void Close(Guid connectionId)
        {
            // Jump sessions opened through this connection are closed first. If the user declines
            // the confirmation, the whole close is abandoned.
            if (!CloseJumpSessions(connectionId))
            {
                return;
            }

            Connection currentConnection = ConnectionManager.FindConnection(connectionId);
            // VPN connections are closed through VPNManager instead of through their watchers.
            if (currentConnection != null && currentConnection.ConnectionType == ConnectionType.VPN)
            {
                VPNManager.CloseVPN(currentConnection, true);
                return;
            }

            // Calls Close on every watcher for this connection ID. They are removed from the list
            // later, when an update sees IsClosed.
            connectionWatchers.Where(w => w.ConnectionResult.Connection.ID == connectionId).ForEach(w => { w.ConnectionResult.Close(); });
        }

        public static bool CloseJumpSessions(Guid parentID)
        {
            // An empty parent ID is treated as having nothing to close.
            if (parentID == Guid.Empty)
            {
                return true;
            }

            // Selects watchers whose result is a JumpedConnectionResult and whose jump command's
            // parent connection has this ID.
            var q = (from w in connectionWatchers where (w.ConnectionResult as JumpedConnectionResult) != null && w.ConnectionResult.Connection.JumpCommand.ParentConnection.ID == parentID select w).ToArray();
            if (q.Length == 0)
            {
                return true;
            }

            if (!UIManager.ShowConfirmationMessage("Closing this session will close all jump point sessions.\r\n\r\nContinue?"))
            {
                return false;
            }

            UIManager.ShowWaitProgress("Waiting for jump sessions to close...", 1000);

            try
            {
                int qCount = q.Count();
                q.ForEach(j => { j.ConnectionResult.Close(); });

                Stopwatch stopTracker = new Stopwatch();
                stopTracker.Start();
                // Pumps the message loop and polls every 100 ms until every jump session reports
                // closed or the time limit passes. For example, three sessions allow 2000 + 1000*3
                // = 5000 ms. The method returns true even when the limit is reached.
                while (q.Any(w => !w.ConnectionResult.IsClosed))
                {
                    if (stopTracker.ElapsedMilliseconds > 2000 + 1000 * qCount)
                    {
                        UIManager.HideWaitProgress();
                        break;
                    }

                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                stopTracker.Stop();

                return true;
            }
            finally
            {
                // Hides the wait display whether the loop finished, timed out or threw.
                UIManager.HideWaitProgress();
            }
        }

        public static bool CloseProcess(Process process)
        {
            try
            {
                // A null process counts as already closed.
                if (process == null)
                {
                    return true;
                }

                process.Refresh();
                // A process with no main window handle is killed. One with a window gets
                // CloseMainWindow, which sends a close message instead of ending the process at
                // once.
                if (!BusinessHelper.HasExited(process))
                {
                    if (process.MainWindowHandle == IntPtr.Zero)
                    {
                        process.Kill();
                    }
                    else
                    {
                        process.CloseMainWindow();
                    }
                }

                // Returns true when the process had already exited or was told to close. Any
                // exception is logged and gives false.
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);

                return false;
            }
        }

        public static ConnectionWatcher Find(Guid connectionID)
        {
            // Returns the first watcher for this connection ID, or null when none matches.
            return connectionWatchers.FirstOrDefault(w => w.ConnectionResult.Connection.ID == connectionID);
        }

        public static ConnectionWatcher FindByJumpID(Guid jumpID)
        {
            return connectionWatchers.FirstOrDefault(w => w.ConnectionResult.Connection.JumpCommand.ID == jumpID);
        }

        public static bool Focus(Guid id, string groupName)
        {
            foreach (ConnectionWatcher watcher in connectionWatchers)
            {
                // Both the ID and the main group must match, and only the first match is focused.
                if (watcher.ConnectionResult.Connection.ID == id && watcher.ConnectionResult.Connection.GroupMain == groupName)
                {
                    watcher.ConnectionResult.Focus();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null for an unknown result ID.
        /// </summary>
        public static string GetConnectionFromResultID(string resultID)
        {
            if (!resultConnectionIDs.ContainsKey(resultID))
            {
                return null;
            }

            return resultConnectionIDs[resultID] as string;
        }

        public static ConnectionWatcher[] GetJumpedSessions(Connection parentConnection)
        {
            // A null parent gives null, not an empty array, unlike
            // GetOpenedConnectionsFromConnections.
            if (parentConnection == null)
            {
                return null;
            }

            return connectionWatchers.Where(x => x.ConnectionResult as JumpedConnectionResult != null && x.ConnectionResult.Connection.JumpCommand.ParentConnection.ID == parentConnection.ID).ToArray();
        }

        public static ConnectionWatcher[] GetOpenedConnectionsFromConnections(Connection[] currentConnections, ConnectionType connectionType)
        {
            if (ArrayUtils.IsNullOrEmpty(currentConnections))
            {
                return new ConnectionWatcher[0];
            }

            List<ConnectionWatcher> openedConnections = new List<ConnectionWatcher>();
            // Each requested connection is checked against every watcher of the given type. A
            // connection open more than once yields several watchers, and a connection repeated in
            // the input yields its watchers again.
            foreach (Connection current in currentConnections)
            {
                foreach (ConnectionWatcher openedConnection in connectionWatchers)
                {
                    Connection curOpen = openedConnection.ConnectionResult.Connection;

                    if (curOpen.ConnectionType == connectionType && curOpen.ID == current.ID)
                    {
                        openedConnections.Add(openedConnection);
                    }
                }
            }

            return openedConnections.ToArray();
        }

        public static bool HasOpenedConnectionOnClose()
        {
            // Open sessions are reported only when the option to check on close is set. Both
            // embedded views and tracked watchers count.
            return OptionManager.Options.CheckOpenedConnectionOnClose && (EmbeddedViewManager.HasOpenedConnections || HasTrackedConnections);
        }

        public static bool IsOpened(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }
            // VPNs are not looked up among the watchers. They count as open only when adapter
            // detection is enabled and VPNManager reports them open.
            if (connection.ConnectionType == ConnectionType.VPN)
            {
                return connection.VPN.UseAdapterToDetectOpened && VPNManager.IsOpened(connection);
            }

            foreach (ConnectionWatcher watcher in connectionWatchers)
            {
                // The first watcher whose connection AreEquals this one decides the answer,
                // through IsRemoteApp with the requested remote app name. Later matches are not
                // checked.
                if (ConnectionManager.AreEquals(watcher.ConnectionResult.Connection, connection))
                {
                    return watcher.ConnectionResult.Connection.IsRemoteApp(connection.RemoteAppName);
                }
            }

            return false;
        }

        public static bool IsOpenedEmbedded(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            foreach (ConnectionWatcher watcher in connectionWatchers)
            {
                if (ConnectionManager.AreEquals(watcher.ConnectionResult.Connection, connection))
                {
                    return watcher.ConnectionResult.IsOpenedEmbedded;
                }
            }

            return false;
        }

        public static bool IsOpenedProcess(uint processID)
        {
            if (processID == 0)
            {
                return false;
            }

            foreach (ConnectionWatcher watcher in connectionWatchers)
            {
                // Only embedded results carry a process that is compared here.
                EmbededConnectionResult current = watcher.ConnectionResult as EmbededConnectionResult;

                if (current != null && current.Process != null && current.Process.Id == processID)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsUndocked(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            foreach (ConnectionWatcher watcher in connectionWatchers)
            {
                if (ConnectionManager.AreEquals(watcher.ConnectionResult.Connection, connection))
                {
                    // As in IsOpenedEmbedded, only the first matching watcher is consulted.
                    return watcher.ConnectionResult.IsUndocked;
                }
            }

            return false;
        }

        public static bool IsUndockedFullWorkAreaSize(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            foreach (ConnectionWatcher watcher in connectionWatchers)
            {
                if (ConnectionManager.AreEquals(watcher.ConnectionResult.Connection, connection))
                {
                    // Only the first matching watcher is consulted.
                    return watcher.ConnectionResult.IsUndockedFullWorkAreaScreen;
                }
            }

            return false;
        }

        public static void Terminate()
        {
            // A final update first handles sessions that have already closed. The watchers still
            // open are then logged as disconnections, with a close comment where the connection
            // asks for one.
            watchConnectionTimer.Enabled = false;

            UpdateOpenedConnections();

            foreach (ConnectionWatcher watcher in connectionWatchers)
            {
                string comment = null;

                if (watcher.ConnectionResult != null && watcher.ConnectionResult.Connection != null)
                {
                    comment = ProcessCloseComment(watcher.ConnectionResult.Connection, watcher.StartDate);
                }

                LogDisconnection(watcher, comment);
            }
        }

        public static void UpdateConnectionInfo(Connection connection)
        {
            foreach (ConnectionWatcher watcher in connectionWatchers)
            {
                // Only the first matching watcher is updated; its group, main group and name
                // follow the edited connection.
                if (ConnectionManager.AreEquals(watcher.ConnectionResult.Connection, connection))
                {
                    // Keep opened connection info in sync
                    watcher.ConnectionResult.Connection.Group = connection.Group;
                    watcher.ConnectionResult.Connection.GroupMain = connection.GroupMain;
                    watcher.ConnectionResult.Connection.Name = connection.Name;

                    break;
                }
            }
        }

        public static void UpdateOpenedConnections()
        {
            // The timer is paused because the update may show modal confirmation and comment
            // dialogs. It is re-enabled at the end only if watchers remain.
            watchConnectionTimer.Enabled = false;

            // Iterates over a copy, from the end, so that removing from connectionWatchers does
            // not disturb the loop.
            ConnectionWatcher[] arr = connectionWatchers.ToArray();

            for (int i = arr.Length - 1; i >= 0; i--)
            {
                if (arr.Length < i)
                {
                    break;
                }

                ConnectionWatcher watcher = arr[i];

                if (watcher == null)
                {
                    connectionWatchers.Remove(null);
                    continue;
                }

                if (watcher.ConnectionResult.IsClosed)
                {
                    connectionWatchers.Remove(watcher);

                    // Jump sessions are neither logged nor prompted for a close comment.
                    if ((watcher.ConnectionResult as JumpedConnectionResult) == null)
                    {
                        string comment = ProcessCloseComment(watcher.ConnectionResult.Connection, watcher.StartDate);
                        LogDisconnection(watcher, comment);
                    }

                    // An attached VPN that is still open is closed. In Confirm mode the user is
                    // asked first, and an accepted confirmation closes it with the emergency flag
                    // set.
                    if (watcher.ConnectionResult != null && watcher.VpnResult != null && watcher.VpnResult.Opened)
                    {
                        // Extra diagnostics are written only at Debug level. Reading HasExited can
                        // throw, so that read is wrapped.
                        if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                        {
                            LogManager.LogDebug("DEBUG - Closing VPN Result Type:" + watcher.ConnectionResult.GetType().Name, DebugLevel.Debug);
                            LogManager.LogDebug("DEBUG - Closing VPN IsClosed:" + watcher.ConnectionResult.IsClosed, DebugLevel.Debug);
                            if (watcher.ConnectionResult.Process == null)
                            {
                                LogManager.LogDebug("DEBUG - Closing VPN Process is null:true", DebugLevel.Debug);
                                LogManager.LogDebug("DEBUG - Closing VPN Process.HasExited:???", DebugLevel.Debug);
                            }
                            else
                            {
                                LogManager.LogDebug("DEBUG - Closing VPN Process is null:false", DebugLevel.Debug);
                                try
                                {
                                    LogManager.LogDebug("DEBUG - Closing VPN Process.HasExited:" + watcher.ConnectionResult.Process.HasExited, DebugLevel.Debug);
                                }
                                catch { }
                            }
                            LogManager.LogDebug("DEBUG - Closing VPN Stack: \r\n" + new StackTrace(), DebugLevel.Debug);
                        }

                        bool closeConfirmation = true;
                        bool emergency = false;
                        if (watcher.VpnResult.CloseMode == VPNCloseMode.Confirm)
                        {
                            closeConfirmation = UIManager.ShowConfirmationMessage(string.Format(MsgResources.ConfirmCloseVPN, watcher.VpnResult.Name));
                            if (closeConfirmation)
                            {
                                emergency = true;
                            }
                        }
                        if (closeConfirmation)
                        {
                            VPNManager.CloseVPN(watcher.VpnResult, emergency);
                        }
                    }
                    
                    if (watcher.ConnectionResult != null)
                    {
                        // The after-disconnect event runs for every closed session, jump sessions
                        // included.
                        EventManager.ExecuteOnAfterDisconnect(watcher.ConnectionResult.Connection);

                        // The main form hears of the disconnection only when IsOpened no longer
                        // reports the connection open. That check runs after this watcher has been
                        // removed.
                        if (UIManager.FrmMain != null && !IsOpened(watcher.ConnectionResult.Connection))
                        {
                            UIManager.FrmMain.UpdateDisconnectedConnection(watcher.ConnectionResult.Connection.ID, watcher.ConnectionResult.Connection.GroupMain, watcher.ConnectionResult.Connection.RemoteAppName);
                        }

                        // AfterClose runs only for sessions that were not opened embedded.
                        if (!watcher.ConnectionResult.IsOpenedEmbedded)
                        {
                            ConnectionTypeManager.AfterClose(watcher.ConnectionResult.Connection);
                        }
                    }
                }
            }

            // Polling resumes only while watchers remain. After the last one closes, the timer
            // stays off until AddOpenedConnection enables it again.
            watchConnectionTimer.Enabled = connectionWatchers.Count > 0;
        }

        private static void LogDisconnection(ConnectionWatcher connectionWatcher, string comment)
        {
            if (connectionWatcher == null || connectionWatcher.ConnectionResult == null)
            {
                return;
            }

            Connection connection = connectionWatcher.ConnectionResult.Connection;

            ConnectionLogCloseMode closeMode;

            // Embedded and external results ask the connection type different questions about
            // close-log support. Only OnDisconnect produces a log entry here.
            if (connectionWatcher.ConnectionResult as EmbededConnectionResult != null)
            {
                closeMode = ConnectionTypeManager.SupportLogCloseEmbedded(connectionWatcher.ConnectionResult.ConnectionType, connectionWatcher.ConnectionResult.ConnectionSubType);
            }
            else
            {
                closeMode = ConnectionTypeManager.SupportLogCloseExternal(connectionWatcher.ConnectionResult.ConnectionType, connectionWatcher.ConnectionResult.ConnectionSubType);
            }

            if (closeMode == ConnectionLogCloseMode.OnDisconnect)
            {
                // The entry holds the result ID, the data source ID, the comment and the result's
                // active time.
                LogManager.LogConnectionClosedInfo logConnectionClosedInfo = new LogManager.LogConnectionClosedInfo(connectionWatcher.ConnectionResult.ID.ToString(), connectionWatcher.ConnectionResult.DataSourceID.ToString(), connection, comment, connectionWatcher.ConnectionResult.ActiveTime);
                LogManager.LogConnectionClosed(logConnectionClosedInfo, false);
            }
        }

        private static void OnWatchConnectionTimer_Tick(object sender, EventArgs e)
        {
            UpdateOpenedConnections();
        }

        private static string ProcessCloseComment(Connection connection, DateTime startDate)
        {
            if (connection == null)
            {
                return null;
            }

            // The saved list of open connections is refreshed unless the application is closing.
            if (!ApplicationManager.IsClosing)
            {
                PlayListManager.SaveOpenedConnections();
            }
            // When the connection's events ask for it, a modal dialog collects a comment covering
            // the span from the start time to now. Cancelling returns null.
            if (connection.Events.CloseCommentPrompt)
            {
                using (FrmConnectionLogCloseConnectionComment frm = new FrmConnectionLogCloseConnectionComment())
                {
                    frm.LoadDataInControls(connection.NameFormatted, startDate, DateTime.Now);
                    frm.IsRequired = connection.Events.CloseCommentIsRequired;

                    if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                    {
                        return frm.Message;
                    }
                }
            }

            return null;
        }
    }
}
