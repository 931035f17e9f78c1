/*
 * Reads a XenServer host, its storage repositories and its virtual machines through the XenAPI
 * bindings into the application's XenServerHost model, and runs power operations on those VMs.
 * GetSession logs in and returns the Session that GetHost, RequestOperation and Logout then take.
 * SafeGetData chains these steps: it reuses a given session, logs in only when it is null, and
 * when GetHost returns null it logs in once more and retries, writing the new session back through
 * its ref parameter. Failures come back as null, false or a message string, except in
 * RequestOperation, where the power calls are outside any try and their exceptions reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.XenServer;
using Daldevel.RemoteDesktopManager.Managers;
using XenAPI;

namespace Daldevel.CitrixInterface
{
    public static class XenServerManager
    {
        /// <summary>
        /// Every LogError message gets this prefix, e.g. "XenServerManager::hostRefs.Count is 0".
        /// </summary>
        private const string LogFormat = "XenServerManager::{0}";

        static void LogError(string message)
        {
            LogManager.LogError(String.Format(LogFormat, message));
        }

        #region public methods

        /// <summary>
        /// Only the first reference from Host.get_all is read, but the storage and VM lists come
        /// from pool-wide get_all calls and are not filtered by host. Any exception, including a
        /// missing dictionary key, is caught at the end and turns the whole result into null, which
        /// SafeGetData treats as a possible lost session.
        /// </summary>
        public static XenServerHost GetHost(Session session)
        {
            try
            {
                // Find the host
                List<XenRef<Host>> hostRefs = Host.get_all(session);

                // With no hosts there is nothing to describe, so the caller gets null, the same as
                // on an exception.
                if (hostRefs.Count == 0)
                {
                    LogError("hostRefs.Count is 0");
                    return null;
                }

                Host host = Host.get_record(session, hostRefs[0]);

                XenServerHost xenServerHost = new XenServerHost();
                xenServerHost.Name = host.name_label;
                xenServerHost.Description = host.name_description;
                xenServerHost.Edition = host.edition;

                // The software_version indexer throws if a key is absent, and the outer catch then
                // turns the whole call into null.
                xenServerHost.Build = host.software_version["build_number"];
                xenServerHost.Version = host.software_version["product_version_text"];
                xenServerHost.Product = host.software_version["product_brand"];

                // Host metrics
                XenRef<Host_metrics> hostMetricsRef = Host.get_metrics(session, hostRefs[0]);
                Host_metrics hostMetrics = Host_metrics.get_record(session, hostMetricsRef);

                xenServerHost.MemoryFree = hostMetrics.memory_free;
                xenServerHost.MemoryTotal = hostMetrics.memory_total;

                // Get Storage Repositories (SR)
                var SRs = new List<XenServerStorageRepository>();
                var srRefs = SR.get_all(session);

                foreach (var srRef in srRefs)
                {
                    var sr = SR.get_record(session, srRef);

                    // Only repositories whose content_type is "user" are reported; every other
                    // type is skipped.
                    if (sr.content_type == "user")
                    {
                        var xenServerSR = new XenServerStorageRepository();

                        xenServerSR.Name = sr.name_label;
                        xenServerSR.Description = sr.name_description;
                        xenServerSR.Used = sr.physical_utilisation;
                        xenServerSR.Capacity = sr.physical_size;

                        SRs.Add(xenServerSR);
                    }
                }

                xenServerHost.StorageRepositories = SRs;

                // Virtual machines
                var xenServerVirtualMachines = new List<XenServerVirtualMachine>();
                List<XenRef<VM>> vmRefs = VM.get_all(session);

                foreach (var vmRef in vmRefs)
                {
                    var vm = VM.get_record(session, vmRef);

                    // Templates and the control domain are skipped, so IsTemplate set below is
                    // always false for listed VMs.
                    if (vm.is_a_template || vm.is_control_domain)
                        continue;

                    var guestMetricsRef = vm.guest_metrics;
                    var vmMetricsRef = vm.metrics;

                    // VM metrics
                    var vmMetrics = VM_metrics.get_record(session, vmMetricsRef);

                    VM_guest_metrics guestMetrics = null;

                    // Any failure reading guest metrics is swallowed, leaving guestMetrics null so
                    // the VM is still listed without an OsVersion.
                    try
                    {
                        guestMetrics = VM_guest_metrics.get_record(session, guestMetricsRef);
                    }
                    catch (Exception)
                    {
                    }

                    var xenServerVirtualMachine = new XenServerVirtualMachine();

                    xenServerVirtualMachine.StartTime = vmMetrics.start_time;
                    xenServerVirtualMachine.Name = vm.name_label;
                    xenServerVirtualMachine.Description = vm.name_description;
                    xenServerVirtualMachine.AllowedOperations = vm.allowed_operations;
                    xenServerVirtualMachine.IsTemplate = vm.is_a_template;
                    xenServerVirtualMachine.PowerState = vm.power_state;
                    // Tags are joined with single spaces, e.g. ["web","prod"] becomes "web prod";
                    // an empty tag list gives "".
                    xenServerVirtualMachine.Tags = String.Join(" ", vm.tags);
                    // The server reference is kept so RequestOperation can later act on this exact
                    // VM.
                    xenServerVirtualMachine.VirtualMachineRef = vmRef;

                    if (guestMetrics != null)
                    {
                        // A guest metrics record without a "name" entry throws here and, through
                        // the outer catch, makes GetHost return null.
                        xenServerVirtualMachine.OsVersion = guestMetrics.os_version["name"];
                    }

                    xenServerVirtualMachines.Add(xenServerVirtualMachine);
                }

                xenServerHost.VirtualMachines = xenServerVirtualMachines;

                return xenServerHost;
            }
            catch (Exception ex)
            {
                // Every exception is logged and, on development machines, also shown; callers only
                // ever see null.
                LogManager.LogSilentError(ex, true);

                if (SystemManager.IsDevelopmentComputer)
                {
                    UIManager.ShowErrorMessage(ex.Message, false);
                }

                return null;
            }
        }

        /// <summary>
        /// A port of -1 means 80, e.g. GetSession("host", -1, ...) connects on port 80. It returns
        /// true only after login_with_password succeeds at API version 1.3, with an empty message;
        /// otherwise it returns false, a null session and the exception text.
        /// </summary>
        public static bool GetSession(string hostName, int port, string username, string password, out Session session, out string message)
        {
            int p = port;

            if (p == -1)
                p = 80;

            session = new Session(hostName, p);

            try
            {
                session.login_with_password(username, password, API_Version.API_1_3);
                message = String.Empty;
                return true;
            }
            catch (Exception ex)
            {
                // The session built before login is dropped so callers never get one whose login
                // failed.
                session = null;

                message = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// A null session is accepted, so callers can pass one that GetSession left null.
        /// </summary>
        public static void Logout(Session session)
        {
            if (session == null)
                return;

            session.logout();
        }

        /// <summary>
        /// The server is first asked whether the operation is allowed right now; a Failure there
        /// returns false with nothing done. The two false arguments of start and resume are
        /// XenAPI's start_paused and force flags.
        /// </summary>
        public static bool RequestOperation(Session session, XenServerVirtualMachine xenServerVirtualMachine, vm_operations operations)
        {
            try
            {
                // Only XenAPI Failure is caught; other exceptions from this check propagate.
                VM.assert_operation_valid(session, xenServerVirtualMachine.VirtualMachineRef, operations);
            }
            catch (Failure)
            {
                return false;
            }

            switch (operations)
            {
                case vm_operations.start:
                    VM.start(session, xenServerVirtualMachine.VirtualMachineRef, false, false);
                    return true;
                case vm_operations.pause:
                    VM.pause(session, xenServerVirtualMachine.VirtualMachineRef);
                    return true;
                case vm_operations.unpause:
                    VM.unpause(session, xenServerVirtualMachine.VirtualMachineRef);
                    return true;
                case vm_operations.clean_shutdown:
                    VM.clean_shutdown(session, xenServerVirtualMachine.VirtualMachineRef);
                    return true;
                case vm_operations.clean_reboot:
                    VM.clean_reboot(session, xenServerVirtualMachine.VirtualMachineRef);
                    return true;
                case vm_operations.hard_shutdown:
                    VM.hard_shutdown(session, xenServerVirtualMachine.VirtualMachineRef);
                    return true;
                case vm_operations.hard_reboot:
                    VM.hard_reboot(session, xenServerVirtualMachine.VirtualMachineRef);
                    return true;
                case vm_operations.suspend:
                    VM.suspend(session, xenServerVirtualMachine.VirtualMachineRef);
                    return true;
                case vm_operations.resume:
                    VM.resume(session, xenServerVirtualMachine.VirtualMachineRef, false, false);
                    return true;
            }

            // Any vm_operations value the switch does not handle ends here as false, even after
            // the server has allowed it.
            return false;
        }

        /// <summary>
        /// On return, session holds whichever session was last created or reused, and is null if a
        /// login failed; xenServerHost can still be null after the retry while message stays empty.
        /// </summary>
        public static void SafeGetData(string hostName, int port, string username, string password, ref Session session, ref XenServerHost xenServerHost, out string message)
        {
            message = String.Empty;

            // Get the session
            if (session == null)
            {
                // The out argument overwrites the caller's ref session, so a failed login leaves
                // it null.
                if (!GetSession(hostName, port, username, password, out session, out message))
                {
                    LogError(message);
                    return;
                }
            }

            // Get the host
            xenServerHost = GetHost(session);

            if (xenServerHost == null)
            {
                LogError("xenServerHost was null, it may be because the session was lost by the server, attempt to reconnect");

                // The retry happens even when the session was created just above in this same
                // call.
                if (!GetSession(hostName, port, username, password, out session, out message))
                {
                    LogError(message);
                    return;
                }

                // The second result is returned as is, even if null; there is no further retry.
                xenServerHost = GetHost(session);
            }
        }

        #endregion
    }
}
