/*
 * Entry point for the vault edition. It sets up the vault's communication channel names, runs
 * ApplicationManager's first phase with a vault descriptor and lets console arguments end the run
 * early. If another instance already runs, control passes to that instance; otherwise it runs the
 * second phase and the main form's message loop. Any exception is logged, or shown when logging
 * fails, and gives exit code -1.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;


namespace Daldevel.RemoteDesktopManager
{
    public static class ProgramVault
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                // Must run before phase one, so the channel names are set before anything uses
                // them.
                InitializeVault();

                // A non-null result means phase one has finished the run, and its value becomes
                // the exit code.
                var exitCode = ApplicationManager.InitializePhaseOne(args, new PasswordVaultManagerDescriptor());
                if (exitCode != null)
                    return exitCode.Value;

                // Command-line handling can also end the run with its own exit code before any
                // window opens.
                exitCode = ConsoleManager.ProcessArguments(args);
                if (exitCode != null)
                    return exitCode.Value;

                // A false result hands the request to the running instance and returns that call's
                // result as the exit code.
                if (InstanceManager.CheckInstance(true) == false)
                {
                    return ApplicationManager.OpenOtherInstance(null);
                }
                else
                {
                    ApplicationManager.InitializePhaseTwo(args);

                    if (UIManager.FrmMain != null)
                    {
                        Application.Run(UIManager.FrmMain.ToForm());
                    }
                    else
                    {
                        LogManager.LogError("Unable to create the main form");
                    }
                    // Runs after the message loop ends, and also when no main form could be
                    // created.
                    ShortcutManager.Unhook(); 
                }
            }
            catch (Exception ex)
            {
                // The error dialog appears only when LogManager.LogError returns false.
                if (LogManager.LogError(ex) == false)
                {
                    Forms.FrmErrorMessage.ShowErrorMessage(ex, Forms.FrmErrorMessage.DefaultTitle);
                }

                ShortcutManager.Unhook(); 

                return -1;
            }

            return 0;
        }

        private static void InitializeVault()
        {
            int terminalServicesSessionID = TerminalServicesHelper.GetTerminalServicesSessionID;

            var sessionID = string.Empty;
            // A negative session ID leaves the suffix empty; otherwise the server channel name
            // gets the session number, e.g. session 2 gives "PVMChannel2", so each session has its
            // own channel name.
            if (terminalServicesSessionID >= 0)
                sessionID = terminalServicesSessionID.ToString();

            Managers.LocalizationManager.Resources.DirectMode = false;
            RemoteDesktopManagerCommunicator.ChannelClientName = "PVMClient";
            RemoteDesktopManagerCommunicator.ChannelServerName = "PVMChannel" + sessionID;
            RemoteDesktopManagerCommunicator.ChannelServerPath = "PVMRemoteObject";
        }
    }
}
