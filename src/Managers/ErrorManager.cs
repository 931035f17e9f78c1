using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Handles the errors that have a known answer before they are logged: a lost network offers
    /// to go offline, an aborted thread is ignored; and reports a data source that failed to load.
    /// </summary>
    public static class ErrorManager
    {
        #region Methods

        /// <summary>
        /// True when the error was dealt with here, so that the caller need not log it.
        /// </summary>
        public static bool HandleError(Exception exception)
        {
            if (exception == null || exception is ThreadAbortException)
            {
                return exception != null;
            }

            for (var e = exception; e != null; e = e.InnerException)
            {
                if (e is WebException || e is SocketException)
                {
                    return OfflineManager.GoOfflineFromException();
                }
            }
            return false;
        }

        /// <summary>
        /// A data source could not load its entries: go offline when asked to, stay silent when
        /// the user cancelled, otherwise log the error and show it.
        /// </summary>
        public static void ProcessConnectionException(BaseConnectionDataSource dataSource, Exception exception)
        {
            if (exception is GoOfflineException)
            {
                OfflineManager.GoOffline(dataSource);
                return;
            }

            if (exception is UserCancelConnectionException || HandleError(exception))
            {
                return;
            }

            LogManager.LogSilentError(exception, false);
            UIManager.ShowErrorMessage(exception.Message);
        }

        #endregion
    }
}
