/*
 * Tracks one opened session: its type, connection, open mode, owning data source and the external
 * Process, if any. IsClosed combines a close flag that can only be raised with a live check of the
 * process, so a result with no process always counts as closed. Close goes through the overridable
 * DoClose, which asks OpenedConnectionManager to end the process and, on success, runs the
 * connection type's after-close hook. Subclasses override DoClose, Focus, IsClosed and the
 * embedded/undocked flags.
 */
using System;
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    public class ConnectionResult
    {
        /// <summary>
        /// Static, so the tracking failure is logged once for all instances rather than once per
        /// result.
        /// </summary>
        private static bool unableToTrackProcessState;
        private bool hasClosed;

        /// <summary>
        /// The shorter constructors chain down, supplying a null sub-type and then a fresh Guid.
        /// </summary>
        public ConnectionResult(ConnectionType connectionType, Connection connection, OpenConnectionMode openConnectionMode, Process process)
            : this(connectionType, null, connection, openConnectionMode, process)
        { }

        public ConnectionResult(ConnectionType connectionType, string connectionSubType, Connection connection, OpenConnectionMode openConnectionMode, Process process)
            : this(Guid.NewGuid(), connectionType, connectionSubType, connection, openConnectionMode, process)
        { }

        public ConnectionResult(Guid id, ConnectionType connectionType, string connectionSubType, Connection connection, OpenConnectionMode openConnectionMode, Process process)
        {
            Process = process;
            ConnectionType = connectionType;
            ConnectionSubType = connectionSubType;
            Connection = connection;

            ID = id;
            OpenConnectionMode = openConnectionMode;
            // Taken from the data source current at construction, so it keeps the source that was
            // active when the session opened.
            DataSourceID = ConnectionManager.DataSource.ID;
        }

        public int? ActiveTime { get; set; }

        public Connection Connection { get; protected set; }

        public string ConnectionSubType { get; protected set; }

        public ConnectionType ConnectionType { get; protected set; }

        public Guid DataSourceID { get; protected set; }

        public Guid ID { get; private set; }

        public virtual bool IsClosed
        {
            get { return hasClosed || ProcessExited(Process); }
            // The setter can only raise the flag: e.g. setting true then false still reads closed.
            set { hasClosed = value || hasClosed; }
        }

        public virtual bool IsOpenedEmbedded { get { return false; } }

        public virtual bool IsUndocked { get { return false; } }

        public virtual bool IsUndockedFullWorkAreaScreen { get { return false; } }

        public OpenConnectionMode OpenConnectionMode { get; private set; }

        public Process Process { get; protected set; }

        public void AfterConnect()
        {
            if (Connection != null)
            {
                ConnectionTypeManager.AfterConnect(Connection);
            }
        }

        public void Close()
        {
            DoClose();
        }

        public virtual void Focus()
        {
            if (Process == null)
            {
                return;
            }

            // Refresh discards cached process data so the exit state and MainWindowHandle read
            // below are current.
            Process.Refresh();

            if (!BusinessHelper.HasExited(Process))
            {
                try
                {
                    // Focus failures are only logged at debug level, never shown.
                    WindowUtils.ForceForegroundWindow(Process.MainWindowHandle);
                }
                catch (Exception ex)
                {
                    LogManager.LogDebugError(ex);
                }
            }
        }

        public void NewID()
        {
            ID = Guid.NewGuid();
        }

        protected virtual void DoClose()
        {
            try
            {
                // hasClosed is set only when CloseProcess reports success; an exception is logged
                // and leaves the flag unchanged.
                if (OpenedConnectionManager.CloseProcess(Process))
                {
                    NotifyAfterClose();
                    hasClosed = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        protected void NotifyAfterClose()
        {
            if (Connection != null)
            {
                ConnectionTypeManager.AfterClose(Connection);
            }
        }



        protected bool ProcessExited(Process process)
        {
            if (process == null)
            {
                return true;
            }

            process.Refresh();

            try
            {
                return BusinessHelper.HasExited(process);
            }
            catch (Exception)
            {
                // When the exit state cannot be read, the process is treated as exited; only the
                // first such failure is logged.
                if (!unableToTrackProcessState)
                {
                    unableToTrackProcessState = true;
                    LogManager.LogInfo("Unable to track process state!");
                }
                return true;
            }
        }
    }
}
