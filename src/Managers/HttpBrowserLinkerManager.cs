using System;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Runs the local endpoint the browser extensions talk to (HTTP on localhost, and the IPC
    /// channel of the linker) while the main window is open.
    /// </summary>
    public static class HttpBrowserLinkerManager
    {
        #region Fields

        private static HttpBrowserLinker linker;

        #endregion

        #region Methods

        public static void Start()
        {
            if (linker != null)
            {
                return;
            }

            try
            {
                HttpBrowserLinker.StartIPC(typeof(HttpBrowserLinker));
                var newLinker = new HttpBrowserLinker();
                if (newLinker.Start())
                {
                    linker = newLinker;
                }
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e, true);
            }
        }

        public static void Stop()
        {
            if (linker == null)
            {
                return;
            }

            try
            {
                linker.Stop();
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e, true);
            }
            linker = null;
        }

        #endregion
    }
}
