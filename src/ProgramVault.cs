/*
 * Starts the password vault desktop application. It sets the application descriptor and DPI
 * awareness, names the communicator channels, then runs two initialization phases with console
 * argument handling and a single-instance check between them. Finally it runs the main form's
 * message loop. Any exception is logged or shown, the shortcut and lock hooks are released, and -1
 * is returned; a normal run returns 0.
 */
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager
{
    public static class ProgramVault
    {
        #region Main

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // Initialize the application base
            try
            {
                ApplicationManager.Descriptor = new PasswordVaultManagerDescriptor();

                SystemUtils.SetDPIAware(OptionManager.IsDpiAwareEnabled);

                // Initialize the vault before the first phase
                InitializeVault();

                // Initialize first phase
                var exitCode = ApplicationManager.InitializePhaseOne(args);
                // A non-null exit code from phase one ends startup at once and becomes the process
                // exit code.
                if (exitCode != null)
                    return exitCode.Value;
                
                // Command-line arguments get the same early exit, so console-only runs never reach
                // the instance check.
                exitCode = ConsoleManager.ProcessArguments(args);
                if (exitCode != null)
                    return exitCode.Value;

                // Ensure single instance only
                if (!InstanceManager.CheckInstance(true))
                    return ApplicationManager.OpenOtherInstance(null);

                // Initialize second phase *only* if no other application instance is found
                ApplicationManager.InitializePhaseTwo(args);

                // Show the user interface
                if (UIManager.FrmMain != null)
                    System.Windows.Forms.Application.Run(UIManager.FrmMain.ToForm());
                else
                    LogManager.LogError("Unable to create the main form");

                // Application shutting down
                ShortcutManager.Unhook();
                LockManager.Unhook();

            }
            catch (System.Exception ex)
            {
                // The error dialog appears only when logging the exception reports failure.
                if (!LogManager.LogError(ex))
                    FrmErrorMessage.ShowErrorMessage(ex, FrmErrorMessage.DefaultTitle);

                // The try block's unhook calls are skipped when an exception is thrown, so the
                // hooks are released again here.
                ShortcutManager.Unhook();
                LockManager.Unhook();

                return -1;
            }

            return 0;
        }

        #endregion
        
        #region Command Line Execution Support

        private static void InitializeVault()
        {
            var sessionID = TerminalServicesHelper.GetTerminalServicesSessionID;

            // use session id to keep the channel name distinct per session
            var sessionSourceId = string.Empty;
            // A negative session ID leaves the suffix empty, so session 2 gives "PVMChannel2" and
            // -1 gives "PVMChannel".
            if(sessionID >= 0)
            {
                sessionSourceId = sessionID.ToString(CultureInfo.InvariantCulture);
            }

            RemoteDesktopManagerCommunicator.ChannelClientName = "PVMClient";
            RemoteDesktopManagerCommunicator.ChannelServerName = "PVMChannel" + sessionSourceId;
            RemoteDesktopManagerCommunicator.ChannelServerPath = "PVMRemoteObject";
        }

        #endregion
    }
}
