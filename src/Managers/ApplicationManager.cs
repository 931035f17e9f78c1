/*
 * Handles application startup, shutdown and restart, and holds the state they share. Startup has
 * two phases. InitializePhaseOne returns an exit code when the process should stop early, or null
 * to continue. InitializePhaseTwo then shows the splash screen on its own thread and brings up the
 * UI and the proxy. The splash form passes to that thread through a static field. The thread keeps
 * polling until the UI reports it is ready. Dispose removes the temp directory, clears connector
 * credentials, stops the proxy and forces any pending backup.
 */
using Daldevel.RemoteDesktopManager.Business;
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using RemoteDesktopManager;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;


namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ApplicationManager
    {
        #region Fields

        /// <summary>
        /// Backing field for Descriptor. It is filled lazily with a default descriptor when read
        /// while null, and replaced by InitializePhaseOne.
        /// </summary>
        private static ApplicationDescriptor descriptor;
        /// <summary>
        /// The splash form that ShowSplashScreenThreaded hands to OnShowSplashScreen, which shows
        /// and closes it on the splash thread.
        /// </summary>
        private static Form splashScreen;
        private static Thread splashScreenThread;
        /// <summary>
        /// Set only at the end of a complete InitializePhaseOne. Before that it holds DateTime's
        /// default, so RunningSinceText would measure from year 1.
        /// </summary>
        private static DateTime startDateTime;

        #endregion

        #region Constructors

        static ApplicationManager()
        {
            // Stays true until InitializePhaseOne runs, so code used without startup, such as in a
            // designer, can tell it is not in a running application.
            InDesign = true; // true by default, will be forced to false when calling initialization
        }

        #endregion

        #region Properties

        public static string ApplicationName { get { return Descriptor.ApplicationName; } }

        /// <summary>
        /// Builds a new array on every read, in this order: connection types, application tools,
        /// session tools, then credential types. Callers can change the array without touching the
        /// managers' lists.
        /// </summary>
        public static IConnectionTypeDescriptor[] ConnectionTypeDescriptors
        {
            get
            {
                var connectionTypesDescriptors = new List<IConnectionTypeDescriptor>();
                connectionTypesDescriptors.AddRange(ConnectionTypeManager.Descriptors);
                connectionTypesDescriptors.AddRange(ApplicationToolConnectionTypeManager.Descriptors);
                connectionTypesDescriptors.AddRange(SessionToolConnectionTypeManager.Descriptors);
                connectionTypesDescriptors.AddRange(CredentialTypeManager.Descriptors);
                return connectionTypesDescriptors.ToArray();
            }
        }

        /// <summary>
        /// The getter never returns null: if it is set to null, the next read creates a new default
        /// descriptor.
        /// </summary>
        public static ApplicationDescriptor Descriptor
        {
            get
            {
                if (descriptor == null)
                    descriptor = new RemoteDesktopManagerDescriptor();
                return descriptor;
            }
            set { descriptor = value; }
        }

        public static bool InDesign { get; private set; }
        public static bool Is64Bit { get { return !SystemUtils.RunningInX86; } }
        public static bool IsAgent { get { return Descriptor.ApplicationType == ApplicationType.Agent; } }
        public static bool IsClosing { get; set; }
        public static bool IsRemoteDesktopManager { get { return Descriptor.ApplicationType == ApplicationType.RemoteDesktopManager; } }
        public static bool IsVault { get { return Descriptor != null && Descriptor.ApplicationType == ApplicationType.Vault; } }

        public static string MemoryUsageText { get { return string.Format(UIResources.lblMemoryUsageValue, BusinessHelper.CurrentMemoryUsage, BusinessResources.MB); } }

        public static bool Restarting { get; private set; }
        /// <summary>
        /// The duration is measured from StartDateTime to now. For example, a start at 10:00 read
        /// at 12:30 formats a 2 h 30 min span.
        /// </summary>
        public static string RunningSinceText { get { return string.Format(UIResources.lblRunningSinceValue, FormatManager.FormatTimeSpan(DateTime.Now - StartDateTime)); } }
        public static DateTime StartDateTime { get { return startDateTime; } }

        public static string Version => SystemManager.AssemblyVersion;

        #endregion

        #region Methods

        /// <summary>
        /// The temp directory is deleted first and the pending backup is forced last, after
        /// credentials are cleared and the proxy is stopped.
        /// </summary>
        public static void Dispose()
        {
            FileUtils.DeleteDirectory(FileManager.TempDirectory, true, true, true, false, new string[0], new string[0]);

            RemoteDesktopConnector.ClearCredentials();
            RemoteDesktopManagerProxy.Stop();

            BackupManager.ForcePendingBackup();
        }

        /// <summary>
        /// Returns 0 when an admin parameter was handled, 0 or -1 when arguments were forwarded to
        /// another instance, and null when startup should go on to InitializePhaseTwo.
        /// </summary>
        public static int? InitializePhaseOne(string[] args, ApplicationDescriptor applicationDescriptor)
        {
            InDesign = false;
            Descriptor = applicationDescriptor;

            var domain = AppDomain.CurrentDomain;
            // The resolver is hooked before any later call needs a dependency, so assemblies in
            // the application directory can be found from the very first step.
            domain.AssemblyResolve += CurrentDomainOnAssemblyResolve;
            // Makes relative paths resolve against the executable's folder. NullToEmpty covers
            // GetDirectoryName returning null.
            Directory.SetCurrentDirectory(StringUtils.NullToEmpty(Path.GetDirectoryName(FileManager.ExecutablePath)));

            // WinForms accepts SetUnhandledExceptionMode and SetCompatibleTextRenderingDefault
            // only before the first window is created, so both run ahead of any UI work.
            SetExceptionMode();
            Application.SetCompatibleTextRenderingDefault(false);
            InitializeSSLSupport();

            // Logging is started before the admin branch so that work, and everything after it,
            // can log.
            LogManager.Initialize();

            // Admin Parameters check are done before anything else.
            if (AddOnManager.IsAdminParam)
            {
                AddOnManager.CheckForAddOnsAdmin();
                // Admin runs end the process here, before localization, options and the instance
                // check.
                return 0;
            }

            // Check if need to connect with Admin privileges using Files
            if (AddOnManager.IsAdminFiles && !PowerShellManager.IsPowerShell)
                AddOnManager.StartRdmAdminAndWaitForCompletion();

            LocalizationManager.Initialize();  

            if (!OptionManager.AllowMultiInstance)
            {
                InstanceManager.OneInstance = true;
                InstanceManager.InstanceName = ApplicationName;

                // Arguments are forwarded only when no arguments were passed, the host is not
                // PowerShell, and CheckInstance reports that another instance already owns the
                // name.
                if (ArrayUtils.IsNullOrEmpty(args) && !PowerShellManager.IsPowerShell && !InstanceManager.CheckInstance(true))
                {
                    // Not the first instance and no arguments are passed, opening other instance
                    return OpenOtherInstance(args);
                }
            }

            OptionManager.LoadOptions();
            RegistrationManager.CheckTrial();
            
            UIManager.InitializeDefaultTexts(applicationDescriptor.ApplicationName);
            UpdateManager.Initialize(applicationDescriptor.UpdateProgramVersion, applicationDescriptor.UpdateProgramUrl, applicationDescriptor.UpdateProgramExe);
            // Reached only when no early return happened, so a process that exits early never
            // records a start time.
            startDateTime = DateTime.Now;

            return null;
        }

        public static void InitializePhaseTwo(string[] args)
        {
            if (!PowerShellManager.IsPowerShell)
                ShowSplashScreenThreaded(UIManager.CreateSplashScreenForm());

            UIManager.Initialize();

            if (!PowerShellManager.IsPowerShell)
            {
                // The proxy and the shortcut hook are skipped under PowerShell.
                // VirtualChannelManager is started in both cases.
                RemoteDesktopManagerProxy.Start();
                ShortcutManager.Hook();
            }

            VirtualChannelManager.Initialize();
        }

        /// <summary>
        /// Shows the message only on a development computer and does nothing anywhere else.
        /// </summary>
        public static void LogDev(string message)
        {
            if (!SystemManager.IsDevelopmentComputer)
                return;

            UIManager.ShowMessage(message);
        }

        /// <summary>
        /// Returns 0 after handing the arguments to the running instance, or -1 after logging if
        /// any step throws.
        /// </summary>
        public static int OpenOtherInstance(string[] args)
        {
            try
            {
                if (ArrayUtils.IsNullOrEmpty(args))
                    LogManager.LogDebug("Another instance found", DebugLevel.Debug);
                else
                    LogManager.LogDebug("Another instance found, opening with parameters", DebugLevel.Debug);

                for (int i = 0; i < args.Length; i++)
                    LogManager.LogDebug($"OpenOtherInstance args[{i}] : {args[i]}", DebugLevel.ChannelListener);

                // Pumps pending messages and pauses 100 ms before contacting the running instance.
                Application.DoEvents();
                Thread.Sleep(100);
                RemoteDesktopManagerCommunicator.Open(args);

                LogManager.LogDebug("RemoteDesktopManagerCommunicator.Open(args);", DebugLevel.ChannelListener);
                return 0;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return -1;
            }
        }

        public static void RestartApplication()
        {
            // ForceClose returning false means closing was refused, so no new process is started.
            if (!ActionManager.ForceClose(false, false, true))
                return;

            try
            {
                // Set before the new process starts, so code that runs during Application.Exit can
                // see that this is a restart.
                Restarting = true;
                ProcessStartInfo info = Process.GetCurrentProcess().StartInfo;
                info.FileName = Application.ExecutablePath;
                // Reuses this process's StartInfo with the executable path and a fixed restart
                // argument, replacing any earlier arguments.
                info.Arguments = "/Restarting";

                // Start new instance of RDM
                Process.Start(info);
                Application.Exit();
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        /// <summary>
        /// Shows the splash synchronously on the calling thread. It is briefly TopMost, then
        /// released, and kept up for 15 × 100 ms, about 1.5 s, while messages are pumped. It is
        /// then closed and disposed.
        /// </summary>
        public static void ShowSplashScreen(Form frmSplashScreen)
        {
            if (OptionManager.Options.ShowSplashscreen && !UIManager.StartMinimised)
            {
                using (frmSplashScreen)
                {
                    frmSplashScreen.TopMost = true;
                    frmSplashScreen.Show();

                    try
                    {
                        frmSplashScreen.TopMost = false;

                        for (int i = 0; i < 15; i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                    }
                    finally
                    {
                        frmSplashScreen.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when the splash option is on and the application is not starting minimised.
        /// The form is stored for OnShowSplashScreen before the thread starts.
        /// </summary>
        public static void ShowSplashScreenThreaded(Form frmSplashScreen)
        {
            if (PowerShellManager.IsPowerShell)
                return;

            if (OptionManager.Options.ShowSplashscreen && !UIManager.StartMinimised)
            {
                splashScreen = frmSplashScreen;
                splashScreenThread = new Thread(OnShowSplashScreen);
                // A background thread does not keep the process alive if the main thread exits.
                // STA is required for a WinForms form.
                splashScreenThread.IsBackground = true;
                splashScreenThread.SetApartmentState(ApartmentState.STA);
                splashScreenThread.Start();
            }
        }

        #endregion

        private static Assembly CurrentDomainOnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            //try to locate the assembly locally
            var file = Path.Combine(FileManager.ApplicationDirectory, new AssemblyName(args.Name).Name + ".dll");
            // This check runs before the name lists, so a local file with a listed name is loaded
            // from disk.
            if (File.Exists(file))
            {
                Assembly loadFile = Assembly.LoadFile(file);
                return loadFile;
            }

            // MSFT ResGen issue https://connect.microsoft.com/VisualStudio/feedback/details/798984
            // The serializer assembly that [XmlSerializerAssembly] names is not built: resolving
            // nothing lets XmlSerializer generate the serializers itself.
            if (args.Name.Contains("RemoteDesktopManager.Core.resources") || args.Name.Contains("RemoteDesktopManager.PowerShell.resources") || args.Name.Contains(".XmlSerializers"))
            {
                // Missing resource message shouldn't happen anymore using static resx resources. 
                // (In override resources won't happen, only in core resources)
                return null;
            }
            else if (args.Name.Contains("RemoteDesktopManager.Core") || args.Name.Contains("RemoteDesktopManager.Proxies")
                || args.Name.Contains("Daldevel.AzureManagement") || args.Name.Contains("Microsoft.WindowsAzure.StorageClient")
                || args.Name.Contains("Interop.") || args.Name.Contains("AxInterop.") || args.Name.Contains("NewtonSoft.Json.Net35") 
                || args.Name.Contains("GongShell") || args.Name.Contains("Affirma.") || args.Name.Contains("VncSharp.") ||
                    args.Name.Contains("ICSharpCode.SharpZipLib") || args.Name.Contains("DropNet"))
                return typeof(ApplicationManager).Assembly;
            else if (args.Name.Contains("VMware.Vim") && args.Name.Contains("5.0.0.0"))
                return Assembly.LoadWithPartialName("VMware.Vim");

            // Returning null lets the runtime report the load failure as usual.
            return null;
        }

        private static void InitializeSSLSupport()
        {
            // ServicePointManager holds one process-wide callback, so it applies to every request
            // made through it.
            ServicePointManager.ServerCertificateValidationCallback = OnServerCertificateValidationCallback;
        }

        private static bool OnServerCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            // A certificate is accepted only when no SSL policy error is reported.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Runs on the splash thread and pumps that thread's messages every 100 ms until UIManager
        /// is ready or has shown a message. The form is closed on the same thread that showed it.
        /// </summary>
        private static void OnShowSplashScreen()
        {
            splashScreen.Show();
            try
            {
                Application.DoEvents();
                while (!UIManager.Ready && !UIManager.MessageShown)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
            }
            finally
            {
                splashScreen.Close();
            }
        }

        /// <summary>
        /// Exceptions are swallowed, because this mode can no longer be changed once windows exist.
        /// </summary>
        private static void SetExceptionMode()
        {
            try
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException, true);
            }
            catch { }
        }
    }
}
