/*
 * Runs work on thread-pool threads and marshals the results back to the main form's thread. The
 * public refresh and session methods each queue a delegate through Execute. That delegate fetches
 * data off the UI thread, then calls Invoke so the embedded frame loads the data on the form's
 * thread. Exceptions from queued work are logged silently and not passed on. Push batches actions
 * behind a WinForms timer that restarts on every call, and FetchConnections uses a static field to
 * make an overlapping refresh return early.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.XenServer;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using Daldevel.CitrixInterface;
using Daldevel.VMwareInterface;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ThreadManager
    {
        #region Members

        /// <summary>
        /// Actions waiting for the next pushTimer tick; Push appends to this list and the tick
        /// handler drains it.
        /// </summary>
        private static readonly List<Action> pushActions = new List<Action>();
        /// <summary>
        /// One timer shared by all pushed actions, so each new Push restarts the wait for every
        /// pending action, not just its own.
        /// </summary>
        private static readonly System.Windows.Forms.Timer pushTimer = new System.Windows.Forms.Timer();
        
        /// <summary>
        /// Holds the data source ID while FetchConnections runs; a non-null value makes a
        /// concurrent call return at once, and the finally block resets it to null.
        /// </summary>
        private static string backgroundRefreshDataSource;
        #endregion

        #region Constructors

        static ThreadManager()
        {
            pushTimer.Tick += pushTimer_Tick;
            // The default of 100 ms matches Push's default delay; Push overwrites the interval on
            // each call.
            pushTimer.Interval = 100;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Works like Execute but takes a WaitCallback; QueueUserWorkItem without a state argument
        /// passes null, so callback always receives null state. Exceptions are caught and logged so
        /// they don't escape onto the pool thread.
        /// </summary>
        public static void ExecuteInBackground(WaitCallback callback)
        {
            ThreadPool.QueueUserWorkItem(
                state =>
                {
                    try
                    {
                        callback.Invoke(state);
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogSilentError(ex);
                    }
                });
        }

        /// <summary>
        /// Runs invoker on the main form's thread when a form exists, otherwise on the caller's
        /// thread; Control.Invoke blocks the caller until the delegate finishes. A null invoker is
        /// ignored, and exceptions are logged through LogError.
        /// </summary>
        public static void Invoke(MethodInvoker invoker)
        {
            if (invoker == null) { return; }

            try
            {
                Form mainForm = null;

                if (UIManager.MainFormCreated)
                {
                    mainForm = UIManager.FrmMainAsForm();
                }

                // Before the main form exists, or when FrmMainAsForm returns null, there is no UI
                // thread to marshal to, so the delegate runs inline.
                if (mainForm == null)
                {
                    invoker();
                    return;
                }

                if (mainForm.InvokeRequired)
                {
                    // A disposed form can't marshal the call, so it is dropped without running
                    // invoker.
                    if (mainForm.IsDisposed) { return; }
                    mainForm.Invoke(invoker);
                }
                else
                {
                    invoker.Invoke();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }
        }

        public static void LogOffSession(Connection connection)
        {
            if (connection == null) { return; }

            // Called on the caller's thread before queuing, so it completes before the pool thread
            // reads Host, UserName and Domain.
            SessionToolManager.PrepareCredentials(connection);

            Execute(
                delegate
                {
                    RDPManager.LogOff(connection.Host, connection.UserName, connection.Domain);
                });
        }

        public static void LoginRDMO(bool force, RDMOLoginDialogSource dialogSource)
        {
            Execute(
                delegate
                {
                    DoLoginRDMO(force, dialogSource);
                });
        }

        /// <summary>
        /// Each call restarts the timer with its own delay, so all pending actions run together
        /// once delay ms pass without another Push. For example, Push(a) followed 50 ms later by
        /// Push(b, 500) runs a and b about 500 ms after the second call.
        /// </summary>
        public static void Push(Action action, int delay = 100)
        {
            pushActions.Add(action);
            pushTimer.Stop();
            pushTimer.Interval = delay;
            pushTimer.Start();
        }

        public static void RefreshConnections(bool checkOnline)
        {
            Execute(
                delegate
                {
                    FetchConnections(checkOnline);
                });
        }
        
        public static void RefreshHyperVVirtualMachines(string serverName, ConnectionOptions options, 
            FreEmbeddedHyperVVirtualMachines freEmbeddedHyperVVirtualMachines, 
            HyperVVersion hyperVVersion)
        {
            Execute(
                delegate
                {
                    // ToList enumerates the results on the pool thread, so the query work is
                    // finished before control passes to the UI thread.
                    List<HyperVVirtualMachine> virtualMachines =
                        HyperVManager.GetTargetComputers(serverName, options, hyperVVersion).ToList();

                    Invoke(
                        delegate
                        {
                            freEmbeddedHyperVVirtualMachines.LoadDataInControls(virtualMachines.ToArray());
                        });
                });
        }

        public static void RefreshTerminalServer(string server, FreEmbeddedTerminalSessions freEmbeddedTerminalSessions)
        {
            Execute(
                delegate
                {
                    TerminalServer terminalServer = TerminalServicesManager.GetSessions(server);

                    Invoke(
                        delegate
                        {
                            freEmbeddedTerminalSessions.LoadDataInControls(terminalServer);
                        });
                });
        }

        public static void RefreshVMwareHostSystem(
            Connection connection, FreEmbeddedVMwareVirtualMachines freEmbeddedVMwareVirtualMachines, string password = null)
        {
            Execute(
                delegate
                {
                    // Checked inside the queued delegate, so null arguments just end the work item
                    // with nothing loaded.
                    if (connection == null || freEmbeddedVMwareVirtualMachines == null) { return; }

                    try
                    {
                        // A null or empty password means the stored one is extracted from the
                        // connection; a caller-supplied password is used as given.
                        if (string.IsNullOrEmpty(password))
                        {
                            password = ConnectionManager.ExtractPassword(connection, true);
                        }

                        var vmwareHostSystem = VMwareManager.GetHostSystem(connection.Host, 
                            ConnectionManager.ExtractUserName(connection, true),
                            password);

                        // The error is logged, but the host system is still passed to the
                        // controls, and a null result is passed as well.
                        if (vmwareHostSystem != null && !string.IsNullOrEmpty(vmwareHostSystem.ErrorString))
                        {
                            LogManager.LogSilentError(vmwareHostSystem.ErrorString);
                        }

                        Invoke(
                            () =>
                                freEmbeddedVMwareVirtualMachines
                                    .LoadDataInControls(vmwareHostSystem));
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogSilentError(ex);
                    }
                });
        }

        public static void RefreshXenServerVirtualMachines(XenAPI.Session session, Connection connection,
            FreEmbeddedXenServerVirtualMachines freEmbeddedXenServerVirtualMachines)
        {
            Execute(
                () =>
                {
                    // Both start as null and are filled through ref by SafeGetData; whatever they
                    // hold afterwards, null included, goes to LoadDataInControls.
                    XenServerHost theHost = null;
                    XenAPI.Session theSession = null;

                    string usr = ConnectionManager.ExtractUserName(connection, false);
                    string pwd = ConnectionManager.ExtractPassword(connection, false);

                    string error;
                    XenServerManager.SafeGetData(connection.Host, connection.HostPort, usr, pwd, 
                        ref theSession, ref theHost, out error);

                    Invoke(
                        () =>
                        {
                            freEmbeddedXenServerVirtualMachines.LoadDataInControls(theSession, theHost);
                        });
                });
        }

        /// <summary>
        /// Runs on a pool thread: the login happens there, then SetControlStates is marshalled to
        /// the form's thread.
        /// </summary>
        private static void DoLoginRDMO(bool force, RDMOLoginDialogSource dialogSource)
        {
            RDMOManager.Login(force, true, dialogSource);
            Invoke(delegate { UIManager.FrmMain.SetControlStates(); });
        }

        /// <summary>
        /// Queues method on the thread pool; any exception it throws is logged silently and not
        /// rethrown, so callers get no failure signal.
        /// </summary>
        private static void Execute(MethodInvoker method)
        {
            ThreadPool.QueueUserWorkItem(
                state =>
                {
                    try
                    {
                        method.Invoke();
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogSilentError(ex);
                    }
                });
        }

        /// <summary>
        /// Reloads connections from the current data source. When LoadConnections returns true, it
        /// has the main form end its refresh view with checkOnline, on the UI thread.
        /// </summary>
        private static void FetchConnections(bool checkOnline)
        {
            MethodInvoker methodEndRefreshView = null;

            try
            {
                // Only a call that finds the field null proceeds; a call made while it is set
                // returns here, though its finally block still runs.
                if (backgroundRefreshDataSource == null)
                {
                    backgroundRefreshDataSource = ConnectionManager.DataSource.ID.ToString();
                }
                else
                {
                    return;
                }

                if (ConnectionManager.LoadConnections(ConnectionManager.DataSource))
                {
                    if (methodEndRefreshView == null)
                    {
                        methodEndRefreshView = delegate
                        {
                            UIManager.FrmMain.EndRefreshView(checkOnline);
                        };
                    }

                    Invoke(methodEndRefreshView);
                }
            }
            finally
            {
                backgroundRefreshDataSource = null;
            }
        }

        /// <summary>
        /// Copies and then clears the list before running anything, so an action that calls Push
        /// adds to the next batch instead of changing the list being iterated.
        /// </summary>
        private static void pushTimer_Tick(object sender, EventArgs e)
        {
            var pending = pushActions.ToArray();
            pushActions.Clear();
            foreach (var action in pending)
            {
                action();
            }
        }
        #endregion
    }
}
