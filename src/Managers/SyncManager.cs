/*
 * Registers the sync descriptors and runs sync connections that import new connections into the
 * current data source. A sync runs in a Task that calls the matching descriptor's Sync to fill a
 * shared SyncConnectionResult. ProcessResult then adds the gathered connections in one data source
 * batch. Synchronize runs one connection on demand and reports the outcome. SynchronizeAll chains
 * every entry of SyncConnections in order and reports nothing. Tick starts SynchronizeAll once per
 * Reset.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class SyncManager
    {
        /// <summary>
        /// Filled once by the static constructor through Load; Find scans it in insertion order and
        /// returns the first match.
        /// </summary>
        private static List<SyncTypeDescriptor> descriptors;

        /// <summary>
        /// Set by Tick before SynchronizeAll runs, so automatic sync happens at most once until
        /// Reset clears it.
        /// </summary>
        private static bool synched;
        private static int tickCount;

        static SyncManager()
        {
            descriptors = new List<SyncTypeDescriptor>();
            SyncConnections = new List<Connection>();
            Load();
        }

        public static SyncTypeDescriptor[] Descriptors
        {
            // ToArray returns a new array, so callers cannot change the registered list through
            // it.
            get { return descriptors.ToArray(); }
        }
        
        public static List<Connection> SyncConnections { get; private set; }

        public static SyncTypeDescriptor Find(Connection connection)
        {
            // Only Sync connections have a descriptor. This overload reads the subtype from
            // connection.Document, while DoSynchronize passes connection.Sync.ConnectionSubType to
            // the other overload.
            if (connection == null || connection.ConnectionType != ConnectionType.Sync)
                return null;

            foreach (var descriptor in descriptors)
            {
                if (descriptor.ConnectionType != connection.Sync.SyncType)
                    continue;

                // Null subtypes count as empty and the comparison ignores case, so a descriptor
                // with no subtype matches a connection whose subtype is null or "".
                if (StringUtils.NullToEmpty(descriptor.SubType).ToUpper() != StringUtils.NullToEmpty(connection.Document.ConnectionSubType).ToUpper())
                    continue;

                return descriptor;
            }

            return null;
        }

        public static SyncTypeDescriptor Find(SyncConnectionType connectionType, string connectionSubType)
        {
            foreach (var descriptor in descriptors)
            {
                if (descriptor.ConnectionType != connectionType)
                    continue;

                if (StringUtils.NullToEmpty(descriptor.SubType).ToUpper() != StringUtils.NullToEmpty(connectionSubType).ToUpper())
                    continue;

                return descriptor;
            }

            return null;
        }

        public static string GetTypeID(SyncConnectionType connectionType, string connectionSubType)
        {
            // A null or empty subtype gives "Sync" plus the enum name; otherwise the subtype is
            // appended with no separator.
            if (string.IsNullOrEmpty(connectionSubType))
                return "Sync" + connectionType;

            return "Sync" + connectionType + connectionSubType;
        }

        public static SyncConnectionLog ProcessResult(SyncConnectionResult result)
        {
            // Nothing is imported unless every counted task reported completion and at least one
            // action was produced.
            if (result.TaskCount != result.CompletedTaskCount || result.Actions.Length == 0)
                return null;

            // Results gathered for a data source other than the current one are dropped.
            if (result.DataSourceId != DataSourceManager.DataSourceId)
                return null;

            var log = new SyncConnectionLog();

            ThreadManager.Invoke(() =>
            {
                DataSourceManager.DataSource.BeginBatch();

                // EndBatch sits in finally so the batch is closed even if adding a connection
                // throws; the view refresh comes after the batch closes.
                try
                {
                    foreach (var action in result.Actions)
                    {
                        foreach (var connection in action.NewConnections)
                        {
                            // Each added connection is logged against the action's source and also
                            // collected in the returned log.
                            ConnectionManager.AddConnection(DataSourceManager.DataSource, connection, false);

                            string msg = "Sync - Added " + connection.NameExpanded;

                            LogManager.LogConnectionInformation(action.Source, msg);
                            log.AddMessage(msg);
                        }
                    }
                }
                finally
                {
                    DataSourceManager.DataSource.EndBatch();
                }

                UIManager.RefreshView(false, false);
            });

            return log;
        }

        public static void Reset()
        {
            synched = false;
        }

        public static void Synchronize(Connection connection)
        {
            var syncs = SyncConnections;

            if (syncs.Count == 0)
                return;

            // All three guards must pass; otherwise the call returns silently with no progress
            // shown.
            if (!SecurityManager.IsAdministrator)
                return;
            
            if (!RegistrationManager.IsEnterpriseEdition || OfflineManager.IsOffline)
                return;

            UIManager.ShowWaitProgress("Synchronizing");

            // A result sized for one task, matching the single DoSynchronize call below.
            var result = new SyncConnectionResult(1);

            var task = new Task(() =>
            {
                // force is true, so this runs even when the connection's AutomaticSync is off.
                DoSynchronize(result, connection, true);
            });

            // The continuation runs whether the task finished or failed; it always hides the
            // progress first.
            task.ContinueWith(t =>
            {

                UIManager.HideWaitProgress();

                var log = ProcessResult(result);

                if (log == null)
                    return;

                // An empty log message means nothing was added, so a fixed notice is shown instead
                // of the result form.
                if (string.IsNullOrEmpty(log.Message))
                {
                    UIManager.ShowMessage(MsgResources.NoNewComputerFound);
                    return;
                }

                UIManager.DoShowMessage(() =>
                {
                    // Silent sync connections still import but skip the result dialog.
                    if (connection.Sync.IsSilent)
                        return;

                    using (var frm = new FrmSyncResult(log.Message))
                    {
						frm.ShowDialog();
					}
                });
            });

            task.Start();
        }

        public static void SynchronizeAll()
        {
            var syncs = SyncConnections;

            if (syncs.Count == 0)
                return;

            if (!SecurityManager.IsAdministrator)
                return;

            if (!RegistrationManager.IsEnterpriseEdition || OfflineManager.IsOffline)
                return;

            // The result is sized to the whole list. All passes share this one object, and later
            // tasks see what earlier ones wrote.
            var result = new SyncConnectionResult(syncs.Count);

            var task = new Task(() =>
            {
                DoSynchronize(result, syncs[0], false);
            });

            var nextTask = task;
            
            // Each continuation starts after the previous one ends, even a failed one, so the
            // syncs run one at a time in list order. sync is declared inside the loop, so each
            // lambda captures its own connection.
            for (int i = 1; i < syncs.Count; i++)
            {
                var sync = syncs[i];
                
                nextTask = nextTask.ContinueWith(newTask =>
                {
                    DoSynchronize(result, sync, false);
                });
            }

            // ProcessResult imports the connections, but its returned log is discarded and no
            // message is shown.
            nextTask.ContinueWith(newTask =>
            {
                return ProcessResult(result);
            });

            task.Start();
        }

        public static void Tick()
        {
            tickCount++;

            // A check happens on every 31st call: from 0 the counter reaches 31, passes the test
            // and is reset to 0.
            if (tickCount > 30)
            {
                tickCount = 0;

                if (!synched)
                {
                    synched = true;
                    SynchronizeAll();
                }
            }
        }

        private static void DoSynchronize(SyncConnectionResult result, Connection connection, bool force)
        {
            if (connection == null)
                return;

            // Unforced runs, as from SynchronizeAll, skip connections without AutomaticSync.
            if (!force && !connection.Sync.AutomaticSync)
                return;
            
            // No registered descriptor for the type and subtype means the connection is skipped
            // without error.
            var descriptor = Find(connection.Sync.SyncType, connection.Sync.ConnectionSubType);

            if (descriptor == null)
                return;

            descriptor.Sync(result, connection);            
        }

        private static void Load()
        {
            descriptors.Add(new ActiveDirectorySyncDescriptor());
            descriptors.Add(new CsvSyncDescriptor());
        }
    }
}
