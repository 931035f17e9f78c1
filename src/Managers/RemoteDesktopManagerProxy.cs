/*
 * Exposes the running application to other local processes over a .NET Remoting IPC channel and
 * passes their requests to the UI. Start registers a named server channel and publishes a listener
 * type at a well-known path, and Stop unregisters it so Start can run again. The instance methods
 * are the calls that reach the application from outside. Open and CloseConnections store their
 * arguments in the shared static runParameters, then queue DoRun through ThreadManager. DoRun
 * brings the main form forward and replays those arguments through ConsoleManager.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    using Daldevel.RemoteDesktopManager.Forms;
    using Daldevel.Utils;
    using System;
    using System.Collections;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Ipc;
    using System.Security.Principal;
    using System.Windows.Forms;

    public class RemoteDesktopManagerProxy : IRemoteDesktopManagerProxy
    {
        /// <summary>
        /// Non-null while the channel is registered; it is also the guard that makes Start return
        /// at once until Stop clears it.
        /// </summary>
        private static IpcChannel ipcChannel;
        public static bool IsStarted { get; private set; }
        /// <summary>
        /// Handed from a remote call to DoRun: set just before DoRun is queued, and read and
        /// cleared by DoRun.
        /// </summary>
        private static string[] runParameters;

        /// <summary>
        /// Calls from other processes route their form work through ThreadManager.Invoke here.
        /// </summary>
        public static void Execute(MethodInvoker action)
        {
            ThreadManager.Invoke(action);
        }

        private static Form FrmMain
        {
            get
            {
                var handle = UIManager.FrmMain;
                // Yields null when UIManager has no main form.
                return handle == null ? null : handle.ToForm();
            }
        }

        private static IMainForm MainForm
        {
            get
            {
                var handle = UIManager.FrmMain;
                return handle;
            }
        }

        public static void Start()
        {
            Start(typeof (RemoteDesktopManagerListener));
        }

        public static void Start(Type listener)
        {
            if (ipcChannel != null)
            {
                return;
            }

            try
            {
                LogManager.LogDebug("Starting channel...", DebugLevel.ChannelListener);
                LogManager.LogDebug("ChannelServerName: " + RemoteDesktopManagerCommunicator.ChannelServerName, DebugLevel.ChannelListener);
                LogManager.LogDebug("ChannelClientName: " + RemoteDesktopManagerCommunicator.ChannelClientName, DebugLevel.ChannelListener);
                LogManager.LogDebug("ChannelServerPath: " + RemoteDesktopManagerCommunicator.ChannelServerPath, DebugLevel.ChannelListener);

                // portName names the channel clients connect to. With exclusiveAddressUse,
                // registration fails if that name is already taken, and the catch below logs the
                // failure.
                IDictionary channelProperties = new Hashtable();
                channelProperties["portName"] = RemoteDesktopManagerCommunicator.ChannelServerName;
                channelProperties["exclusiveAddressUse"] = true;
                // Setting authorizedGroup to the current account name limits connections to that
                // account. The identity is disposed as soon as its name is read.
                using (var currentIdentity = WindowsIdentity.GetCurrent())
                {
                    channelProperties["authorizedGroup"] = currentIdentity.Name;
                }

                // At the Low filter level, the binary formatter restricts which types it will
                // deserialize from incoming messages.
                var serverSinkProvider = new BinaryServerFormatterSinkProvider
                {
                    TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low
                };

                ipcChannel = new IpcChannel(channelProperties, null, serverSinkProvider);

                ChannelServices.RegisterChannel(ipcChannel, false);

                // In SingleCall mode, a fresh listener object serves each incoming call, so
                // nothing carries over in instance fields; data crosses calls through statics such
                // as runParameters.
                RemotingConfiguration.RegisterWellKnownServiceType(listener, RemoteDesktopManagerCommunicator.ChannelServerPath, WellKnownObjectMode.SingleCall);

                IsStarted = true;
                LogManager.LogDebug("...channel started", DebugLevel.ChannelListener);
            }
            catch (Exception ex)
            {
                // The failure is logged without stopping the application, and IsStarted stays
                // false.
                LogManager.LogSilentError(ex, true);
            }
        }

        public static void Stop()
        {
            if (ipcChannel == null)
            {
                return;
            }

            // Clearing the field after unregistering lets a later Start register the channel
            // again.
            ChannelServices.UnregisterChannel(ipcChannel);
            ipcChannel = null;
            IsStarted = false;
        }

        public void CloseConnections(string[] parameters)
        {
            LogManager.LogDebug("CloseConnections(string[] parameters)", DebugLevel.ChannelListener);
            for (int i = 0; i < parameters.Length; i++)
            {
                LogManager.LogDebug(string.Format("parameters[{0}] : {1}", i, parameters[i]), DebugLevel.ChannelListener);
            }
            
            // Takes the same path as Open(string[]): the arguments are stored and DoRun replays
            // them.
            runParameters = parameters;
            Execute(DoRun);
        }

        public void Open()
        {
            // No arguments are stored here, so unless some are still pending, DoRun only brings
            // the main window forward.
            Execute(DoRun);
        }

        public void Open(string[] parameters)
        {
            LogManager.LogDebug("Open(string[] parameters)", DebugLevel.ChannelListener);
            for (int i = 0; i < parameters.Length; i++)
            {
                LogManager.LogDebug(string.Format("parameters[{0}] : {1}", i, parameters[i]), DebugLevel.ChannelListener);
            }

            runParameters = parameters;
            Execute(DoRun);
        }

        public void RefreshConnections()
        {
            ThreadManager.Invoke(UIManager.RefreshView);
        }

        public void RefreshDataSources()
        {
            ThreadManager.Invoke(
                () =>
                {
                    OptionManager.LoadOptions();
                    UIManager.FrmMain.RefreshDataSources();
                });
        }

        private static void DoRun()
        {
            if (runParameters != null)
            {
                LogManager.LogDebug("DoRun parameters received: " + runParameters.Length, DebugLevel.Debug);
            }

            // The form stays topmost while the steps below run so it comes up over other windows.
            // The finally block resets this even if a step throws.
            FrmMain.TopMost = true;

            try
            {
                if (OptionManager.Options.ForceRestoreWithDesktopShortcut)
                {
                    if (UIManager.IsMinimized)
                    {
                        UIManager.RestoreApplication(MainForm, false);    
                    }
                    
                    WindowUtils.ForceForegroundWindow(FrmMain.Handle);
                }

                // Null or empty arguments skip the console run, so the call only restores and
                // raises the window.
                if (!ArrayUtils.IsNullOrEmpty(runParameters))
                {
                    // ConsoleManager is reset before each run of the arguments, and
                    // AutoOpenManager.Process follows the run.
                    ConsoleManager.Reset();
                    ConsoleManager.Run(runParameters);
                    AutoOpenManager.Process();
                }

                // Cleared so that a later parameterless Open does not replay these arguments.
                runParameters = null;
            }
            finally
            {
                FrmMain.TopMost = false;
            }
        }
    }
}
