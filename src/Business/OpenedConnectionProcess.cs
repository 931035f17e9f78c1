/*
 * Represents an opened connection that runs as its own operating-system process, and routes Close
 * and Focus to that process. The process handle, as a string, is passed to the base class together
 * with the connection details.
 */
using System;
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business {
    public class OpenedConnectionProcess : OpenedConnection {

        public OpenedConnectionProcess(Guid connectionId, ConnectionType connectionType, string connectionSubType, 
                                       string title, OpenedMode openedMode, DateTime startTime, Process process) 
            : base(process.Handle.ToString(), connectionId, connectionType, connectionSubType, title, openedMode, startTime) {
            Process = process;
        }

        public Process Process { get; private set; }
        
        public override void Close() {
            OpenedConnectionManager.CloseProcess(Process);
        }

        public override void Focus() {
            try
            {
                // Refresh drops cached process data so the exit check and MainWindowHandle are
                // current. The empty catch means Focus never throws, even for a process that is
                // gone.
                Process.Refresh();
                if (!BusinessHelper.HasExited(Process))
                    WindowUtils.ForceForegroundWindow(Process.MainWindowHandle);
            }
            catch { }
        }       
    }
}
