/*
 * Starts the application. First-phase setup and console argument handling each can end the run
 * with their own exit code. When this is not the first instance, control passes to the one already
 * running. Otherwise setup finishes and the main form's message loop runs.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager
{
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                var exitCode = ApplicationManager.InitializePhaseOne(args, new RemoteDesktopManagerDescriptor());
                if (exitCode != null)
                    return exitCode.Value;

                exitCode = ConsoleManager.ProcessArguments(args);
                if (exitCode != null)
                    return exitCode.Value;

                // The result of OpenOtherInstance becomes this process's exit code.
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
                    // Reached after the message loop ends or when no main form was created.
                    ShortcutManager.Unhook();
                }
            }
            catch (Exception ex)
            {
                // The error dialog appears only when logging the exception reports failure; the
                // process then exits with -1.
                if (LogManager.LogError(ex) == false)
                {
                    Forms.FrmErrorMessage.ShowErrorMessage(ex, Forms.FrmErrorMessage.DefaultTitle);
                }

                ShortcutManager.Unhook();
                return -1;
            }

            return 0;
        }
    }
}
