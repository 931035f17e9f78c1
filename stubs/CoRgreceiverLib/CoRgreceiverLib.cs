// Stand-in for the HP Remote Graphics receiver COM library (CoRgreceiverLib). The receiver program
// is not part of this build: the stand-in keeps the properties it is given and, on Connect, opens a
// plain TCP connection to the sender's port and reports the outcome through the session events.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace CoRgreceiverLib
{
    public enum ICoRgreceiverConnectFailedReason
    {
        Unknown,
        NetworkError,
        AuthenticationFailed
    }

    public enum ICoRgreceiverDisconnectReason
    {
        Unknown,
        LocalDisconnect,
        RemoteDisconnect
    }

    public enum ICoRgreceiverPamMessageStyle
    {
        PromptEchoOff,
        PromptEchoOn,
        ErrorMessage,
        TextInfo
    }

    public interface ICoRgreceiverSessionEvents
    {
        void OnAuthenticated();
        void OnAuthenticating();
        void OnAuthorized();
        void OnAuthorizing();
        void OnConnectFailed(ICoRgreceiverConnectFailedReason reason);
        void OnConnected();
        void OnConnecting();
        void OnConnectionOk();
        void OnConnectionWarning();
        void OnDisconnect(ICoRgreceiverDisconnectReason reason);
        void OnPromptPamResponse(ICoRgreceiverPamMessageStyle style, string message, out string response);
        void OnPromptUsernamePassword(out int isResponse, out string username, out string password);
    }

    public interface ICoRgreceiverSession
    {
        void AddEventHandler(ICoRgreceiverSessionEvents handler);
        void Connect(string server, int port);
        void HideAuthenticationDialogs();
        void ShowAuthenticationDialogs();
    }

    public class CoRgreceiverAppClass
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();
        private bool started;

        private bool splashDisabled;

        public void CreateReceiverSession(out ICoRgreceiverSession session)
        {
            if (!this.started)
            {
                throw new InvalidOperationException("The receiver has not been started.");
            }

            session = new ReceiverSession();
        }

        public void DisableSplash()
        {
            this.splashDisabled = true;
        }

        public void SetProperty(string name, string value)
        {
            this.properties[name] = value;
        }

        public void Start()
        {
            this.started = true;
        }

        private class ReceiverSession : ICoRgreceiverSession
        {
            private readonly List<ICoRgreceiverSessionEvents> handlers = new List<ICoRgreceiverSessionEvents>();

            public void AddEventHandler(ICoRgreceiverSessionEvents handler)
            {
                this.handlers.Add(handler);
            }

            /// <summary>
            /// Only OnConnecting and then OnConnected or OnConnectFailed with NetworkError are
            /// raised. This stub never raises the authentication, authorization, connection-quality
            /// or disconnect events that a receiver session raises. It closes the TCP connection as
            /// soon as it opens, so no session stays up after Connect returns.
            /// </summary>
            public void Connect(string server, int port)
            {
                this.handlers.ForEach(h => h.OnConnecting());
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(server, port);
                    }
                }
                catch (SocketException)
                {
                    this.handlers.ForEach(h => h.OnConnectFailed(ICoRgreceiverConnectFailedReason.NetworkError));
                    return;
                }

                this.handlers.ForEach(h => h.OnConnected());
            }

            public void HideAuthenticationDialogs()
            {
            }

            public void ShowAuthenticationDialogs()
            {
            }
        }
    }
}
