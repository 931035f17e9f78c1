/*
 * Windows service helpers. Installed and running checks, plus start and stop, use
 * ServiceController; start and stop share ChangeStatus, which acts only when the service is not
 * already in the wanted state and waits up to Timeout for it. The start mode is changed through
 * the service control manager API, opening a manager handle and then a service handle, and closing
 * both in reverse order.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace Daldevel.Utils
{
    /// <summary>
    /// Windows service control.
    /// </summary>
    public static class ServiceUtils
    {
        #region Constants

        /// <summary>
        /// Access rights for the manager and service handles.
        /// </summary>
        private const uint SC_MANAGER_CONNECT = 0x0001;
        private const uint SERVICE_CHANGE_CONFIG = 0x0002;
        /// <summary>
        /// Passed to ChangeServiceConfig for a setting that must keep its current value.
        /// </summary>
        private const uint SERVICE_NO_CHANGE = 0xFFFFFFFF;
        /// <summary>
        /// Upper bound for WaitForStatus in ChangeStatus.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        #endregion

        #region Enums

        /// <summary>
        /// Start types, with the values of the service control manager.
        /// </summary>
        public enum ServiceStart
        {
            /// <summary>
            /// The number is passed unchanged to ChangeServiceConfig as the start type.
            /// </summary>
            Auto = 2
        }

        #endregion

        #region Methods

        public static bool ServiceIsInstalled(string serviceName)
        {
            // Enumerates every service and compares names ignoring case.
            return ServiceController.GetServices().Any(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
        }

        public static bool ServiceIsRunning(string serviceName)
        {
            try
            {
                // An unknown service name throws InvalidOperationException when Status is read,
                // which gives false.
                using (var controller = new ServiceController(serviceName))
                {
                    return controller.Status == ServiceControllerStatus.Running;
                }
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        public static void SetServiceStartMode(string serviceName, ServiceStart startMode)
        {
            // Connect access is enough to open a service; the rights needed for the change are
            // asked for on the service handle.
            IntPtr manager = OpenSCManager(null, null, SC_MANAGER_CONNECT);
            if (manager == IntPtr.Zero)
            {
                // With SetLastError on the import, the parameterless Win32Exception takes the last
                // Win32 error code.
                throw new System.ComponentModel.Win32Exception();
            }

            try
            {
                IntPtr service = OpenService(manager, serviceName, SERVICE_CHANGE_CONFIG);
                if (service == IntPtr.Zero)
                {
                    throw new System.ComponentModel.Win32Exception();
                }

                try
                {
                    // Only the start type changes; SERVICE_NO_CHANGE and the null strings keep the
                    // type, error control, path, account and other settings.
                    if (!ChangeServiceConfig(service, SERVICE_NO_CHANGE, (uint)startMode, SERVICE_NO_CHANGE, null, null, IntPtr.Zero, null, null, null, null))
                    {
                        throw new System.ComponentModel.Win32Exception();
                    }
                }
                finally
                {
                    // Handles are closed in reverse order of opening, also when an exception is
                    // thrown.
                    CloseServiceHandle(service);
                }
            }
            finally
            {
                CloseServiceHandle(manager);
            }
        }

        /// <summary>
        /// Starts the service and waits for it to run; true when it runs.
        /// </summary>
        public static bool StartService(string serviceName)
        {
            return ChangeStatus(serviceName, ServiceControllerStatus.Running, c => c.Start());
        }

        /// <summary>
        /// Stops the service and waits for it to stop; true when it is stopped.
        /// </summary>
        public static bool StopService(string serviceName)
        {
            return ChangeStatus(serviceName, ServiceControllerStatus.Stopped, c => c.Stop());
        }

        private static bool ChangeStatus(string serviceName, ServiceControllerStatus wanted, Action<ServiceController> change)
        {
            try
            {
                using (var controller = new ServiceController(serviceName))
                {
                    // A service already in the wanted state gets no call and returns true.
                    if (controller.Status != wanted)
                    {
                        change(controller);
                        // Waits up to 30 seconds; running out of time throws the TimeoutException
                        // caught below, giving false.
                        controller.WaitForStatus(wanted, Timeout);
                    }

                    return controller.Status == wanted;
                }
            }
            catch (InvalidOperationException)
            {
                // Also covers a missing service and a start or stop the service controller
                // refuses.
                return false;
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                return false;
            }
        }

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool ChangeServiceConfig(IntPtr hService, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, IntPtr lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword, string lpDisplayName);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr hSCObject);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenSCManager(string machineName, string databaseName, uint dwAccess);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenService(IntPtr hSCManager, string lpServiceName, uint dwDesiredAccess);

        #endregion
    }
}
