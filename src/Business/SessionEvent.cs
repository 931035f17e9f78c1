using System;
using System.Diagnostics;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using CoRgreceiverLib;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// COM event sink for one HP RGS receiver session, created and wired up by the connector. It
    /// answers PAM and user name/password prompts from the HpRGS configuration. On a failed
    /// connection or a disconnect, it notifies the connection result, drops its COM references and
    /// kills receiver processes.
    /// </summary>
    public class SessionEvent : ICoRgreceiverSessionEvents
    {
        public CustomConnectionResult CustomConnectionResult { get; set; }
        public ICoRgreceiverSession Session { get; set; }
        public CoRgreceiverAppClass Application { get; set; }

        public HpRGSConnection Configuration { get; private set; }

        public SessionEvent(HpRGSConnection configuration)
        {
            Configuration = configuration;
        }

        #region Implementation of ICoRgreceiverSessionEvents

        public void OnAuthenticated()
        {
            // not used
        }

        public void OnAuthenticating()
        {
            // not used
        }

        public void OnAuthorized()
        {
            // not used
        }

        public void OnAuthorizing()
        {
            // not used
        }

        /// <summary>
        /// Cleanup runs first. The error message, built from the resource text followed by the
        /// reason's string form, is then logged and shown through ThreadManager.Invoke.
        /// </summary>
        public void OnConnectFailed(ICoRgreceiverConnectFailedReason reason)
        {
            NotifyClose();
            string message = MsgResources.TheConnectionFailedReason + reason;
            LogManager.LogInfo(message);
            ThreadManager.Invoke(new MethodInvoker(delegate
            {
                UIManager.ShowErrorMessage(message);
            }));
        }

        public void OnConnected()
        {
            LogManager.LogDebug(@"HpRGS Connected");
        }

        public void OnConnecting()
        {
            LogManager.LogDebug(@"HpRGS Connecting");
        }

        public void OnConnectionOk()
        {
            // not used
        }

        public void OnConnectionWarning()
        {
            // not used
        }

        public void OnDisconnect(ICoRgreceiverDisconnectReason reason)
        {
            NotifyClose();
        }

        /// <summary>
        /// The prompt text is matched case-insensitively. For example, "Password:" becomes
        /// "PASSWORD:" and receives the password. LOGIN is checked first, so a message containing
        /// both words gets the user name. Any other prompt gets null.
        /// </summary>
        public void OnPromptPamResponse(ICoRgreceiverPamMessageStyle style, string message, out string response)
        {
            LogManager.LogDebug(@"HpRGS OnPromptPamResponse " + message);
            if (message.ToUpper().Contains("LOGIN"))
            {
                response = Configuration.UserNameFull;
            }
            else if (message.ToUpper().Contains("PASSWORD"))
            {
                response = Configuration.Password;
            }
            else
            {
                response = null;
            }
        }

        #endregion

        /// <summary>
        /// Answers automatically (isResponse 1) only when the login dialog is disabled and a full
        /// user name is configured. Otherwise it returns 0 with null values.
        /// </summary>
        public void OnPromptUsernamePassword(out int isResponse, out string username, out string password)
        {
            isResponse = 0;
            username = null;
            password = null;

            LogManager.LogDebug(@"HpRGS OnPromptUsernamePassword");
            if (!(Configuration.ShowLoginDialog) && !string.IsNullOrEmpty(Configuration.UserNameFull))
            {
                isResponse = 1;
                username = Configuration.UserNameFull;
                password = Configuration.Password;
            }
        }

        /// <summary>
        /// Shared by OnConnectFailed and OnDisconnect. After a 250 ms pause it kills every process
        /// named rgreceiver, not only the one for this session. Any exception from listing or
        /// killing the processes is swallowed.
        /// </summary>
        private void NotifyClose()
        {
            if (CustomConnectionResult != null)
            {
                CustomConnectionResult.NotifyClose();
            }

            Session = null;
            Application = null;
            System.Threading.Thread.Sleep(250);
            // close any session with the same name as the process
            try
            {
                var processes = Process.GetProcessesByName("rgreceiver");
                foreach (var process in processes)
                {
                    process.Kill();
                }
            }
            catch
            {
            }
        }
    }
}
