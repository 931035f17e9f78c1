/*
 * Opens an HP Remote Graphics Receiver connection in one of two ways. When the connection carries
 * an embedded configuration, a configuration file is started through the shell and the resulting
 * process is wrapped in a ConnectionResult. Otherwise the receiver's COM automation object is
 * driven directly. A SessionEvent holds the COM application, the session and the
 * CustomConnectionResult, and is registered as the session's event sink. Its callbacks can then
 * answer credential prompts and close the result. Every failure path shows an error and returns
 * null.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using CoRgreceiverLib;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class HpRGSConnector : BaseConnector
    {
        /// <summary>
        /// Returns null when the installation path is not configured or rgreceiver.exe is missing.
        /// Otherwise it returns the same CustomConnectionResult instance that SessionEvent notifies
        /// when the session fails or disconnects.
        /// </summary>
        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // An embedded configuration takes priority, and that path skips the installation-path
            // and executable checks entirely.
            if (!String.IsNullOrEmpty(connection.HpRGS.EmbeddedConfiguration))
            {
                return DoConnectDefaultEmbeddedConfiguration(connection, openConnectionMode);
            }

            if (!AddOnServices.EnsureConfiguredInstallationPath("HP Remote Graphics Receiver"))
                return null;

            var filename = AddOnServices.GetInstallationPath("HP Remote Graphics Receiver");
            filename = Path.Combine(filename, @"rgreceiver.exe");
            if (!File.Exists(filename))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindTheHPRGSApplicationMakeSureItSInstalledAndCheckTheConfiguredPathInTheRemoteDesktopManagerOptions);
                return null;
            }

            // The SessionEvent receives the connection's HpRGS settings so its prompt handlers can
            // answer with the configured user name and password.
            var sessionEvent = new SessionEvent(connection.HpRGS) {Application = new CoRgreceiverAppClass()};

            Thread.Sleep(1000);

            var rgApp = sessionEvent.Application;

            // Sets the receiver property named Rgreceiver.ParentProcessId to this process's Win32
            // id, obtained from kernel32 below.
            rgApp.SetProperty(@"Rgreceiver.ParentProcessId", GetCurrentProcessId().ToString());

            if (!connection.HpRGS.ShowSplashScreen)
                sessionEvent.Application.DisableSplash();

            // Custom key/value properties are applied after the splash setting and before Start,
            // so they are already set when the receiver starts.
            foreach (var customProperty in connection.HpRGS.Properties)
            {
                sessionEvent.Application.SetProperty(customProperty.Key, customProperty.Value);
            }

            sessionEvent.Application.Start();
            Thread.Sleep(1000);
            ICoRgreceiverSession rgsession;

            // The session can only be created after Start. It is stored on the SessionEvent so
            // NotifyClose can later drop the reference.
            sessionEvent.Application.CreateReceiverSession(out rgsession);
            sessionEvent.Session = rgsession;
            Thread.Sleep(500);
            // The sink is registered before Connect, so events raised while connecting can reach
            // SessionEvent.
            sessionEvent.Session.AddEventHandler(sessionEvent);

            if (connection.HpRGS.ShowLoginDialog)
            {
                sessionEvent.Session.ShowAuthenticationDialogs();
            }
            else
            {
                sessionEvent.Session.HideAuthenticationDialogs();
            }

            // Assigned before Connect so that OnConnectFailed or OnDisconnect find a non-null
            // result to notify.
            sessionEvent.CustomConnectionResult = new CustomConnectionResult(ConnectionType.HpRgs, connection, openConnectionMode);
            LogManager.LogDebug(@"Ready to start HpRgs Session");
            sessionEvent.Session.Connect(connection.HpRGS.Server, connection.HpRGS.Port);
            LogManager.LogDebug(@"Connected to HpRgs Session");


            return sessionEvent.CustomConnectionResult;
        }

        /// <summary>
        /// Starts the configuration file through Process.Start with the file name, moves the
        /// started process to the connection's display monitor, and returns a result that owns that
        /// process. Any exception is logged, reported with the file name, and turned into null.
        /// </summary>
        private static ConnectionResult DoConnectDefaultEmbeddedConfiguration(Connection connection, OpenConnectionMode openConnectionMode)
        {
            var configurationFileName = GetConfigurationFile(connection);
            try
            {
                var process = Process.Start(configurationFileName);
                ScreenHelper.MoveToDisplayMonitor(process, connection.DisplayMonitor);
                return new ConnectionResult(ConnectionType.HpRgs, connection, openConnectionMode, process);
            }
            catch (Exception e)
            {
                LogManager.LogInfo(e.ToString());
                UIManager.ShowErrorMessage(String.Format(MsgResources.UnableToExecuteTheHpRGSApplicationX, configurationFileName));
                return null;
            }
        }

        private static string GetConfigurationFile(Connection connection)
        {
            // Uses ConfigFileName when it is set. Otherwise it writes the embedded configuration
            // to a temporary file with the ".rgreceiver" extension in ASCII, after converting CRLF
            // line endings to LF.
            return String.IsNullOrEmpty(connection.HpRGS.ConfigFileName) ? CreateTempConnectionConfigurationFile(connection.HpRGS.EmbeddedConfiguration.Replace("\r\n", "\n"), connection.Name, ".rgreceiver", Encoding.ASCII) : connection.HpRGS.ConfigFileName;
        }

        /// <summary>
        /// Win32 GetCurrentProcessId from kernel32, which returns the id of the calling process.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentProcessId();
    }
}
