/*
 * Enforces a single running copy of the application through a named system mutex, and can restore
 * and raise the windows of other processes with the same process name. CheckInstance acts only
 * when InstanceName is set and OneInstance is true, and it keeps the mutex in a static field, so
 * ownership lasts as long as the process.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class InstanceManager
    {
        public static string InstanceName { get; set; }
        public static bool OneInstance { get; set; }

        /// <summary>
        /// Once set, CheckInstance returns true at once on later calls without checking again.
        /// </summary>
        private static Mutex mutex = null;

        public static void BringToFront()
        {
            Process current = SystemManager.Process;

            foreach (Process item in Process.GetProcesses())
            {
                // Skips the current process so that only other copies are raised.
                if (item.Id != current.Id)
                {
                    if (item.ProcessName == current.ProcessName)
                    {
                        if (WindowUtils.IsMinimized(item.MainWindowHandle))
                        {
                            WinAPI.ShowWindow(item.MainWindowHandle, WinAPI.WindowShowStyle.Restore);
                        }

                        WinAPI.SetForegroundWindow(item.MainWindowHandle);
                    }
                }
            }
            return;
        }

        public static bool CheckInstance()
        {
            return CheckInstance(false);
        }

        public static bool CheckInstance(bool bringToFront)
        {
            if (String.IsNullOrEmpty(InstanceName) || !OneInstance ||  mutex != null)
                return true;

            try
            {
                bool result = false;
                // result is true only when this call created the mutex; false means another
                // process already holds the name. The mutex is stored either way, so a second call
                // returns true.
                mutex = new System.Threading.Mutex(true, InstanceName, out result);

                if (!result)
                {
                    if (bringToFront)
                    {
                        BringToFront();
                    }
                }

                return result;
            }
            catch(UnauthorizedAccessException ex)
            {
                LogManager.LogDebugError(ex);
                // Denied access to the mutex is logged and treated as permission to run.
                return true;
            }
        }
    }
}
