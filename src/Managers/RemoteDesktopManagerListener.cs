using System;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The remote object the running program publishes on its IPC channel; each call is handed
    /// to the program's proxy, which runs it on the user interface thread.
    /// </summary>
    public class RemoteDesktopManagerListener : MarshalByRefObject, IRemoteDesktopManagerProxy
    {
        private readonly RemoteDesktopManagerProxy proxy = new RemoteDesktopManagerProxy();

        public void CloseConnections(string[] parameters)
        {
            this.proxy.CloseConnections(parameters ?? new string[0]);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Open()
        {
            this.proxy.Open();
        }

        public void Open(string[] parameters)
        {
            this.proxy.Open(parameters ?? new string[0]);
        }

        public void RefreshConnections()
        {
            this.proxy.RefreshConnections();
        }

        public void RefreshDataSources()
        {
            this.proxy.RefreshDataSources();
        }
    }
}
