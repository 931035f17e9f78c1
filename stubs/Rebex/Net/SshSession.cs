// Stand-in for the Rebex libraries (paid, not used): an SSH session, handed on to SSH.NET. Connect
// learns the server's host key (for the fingerprint check) before any credentials are sent; the
// session proper is opened by Authenticate and accepts only that host key.
using System;
using System.Linq;
using System.Net;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace Rebex.Net
{
    public delegate void SshAuthenticationRequestEventHandler(object sender, SshAuthenticationRequestEventArgs e);

    public class SshSession : IDisposable
    {
        private const int DefaultPort = 22;

        private SshClient client;
        private string host;
        private byte[] hostKey;
        private int port;
        private SshSocketFactory socketFactory;

        public event SshAuthenticationRequestEventHandler AuthenticationRequest;

        public SshCipher Cipher
        {
            // The cipher is null until Authenticate opens the client, unlike Rebex, where the
            // algorithms are already negotiated when Connect returns.
            get { return this.client == null ? null : new SshCipher(this.client.ConnectionInfo); }
        }

        public SshFingerprint Fingerprint
        {
            get { return this.hostKey == null ? null : new SshFingerprint(this.hostKey); }
        }

        public bool IsAuthenticated
        {
            get { return this.client != null && this.client.IsConnected; }
        }

        public Proxy Proxy { get; set; }

        /// <summary>
        /// Milliseconds an operation may take; 0 means no limit.
        /// </summary>
        public int Timeout { get; set; } = 60000;

        internal SshSocketFactory SocketFactory
        {
            set { this.socketFactory = value; }
        }

        public void Authenticate(string userName, string password)
        {
            this.Authenticate(userName, password, null);
        }

        public void Authenticate(string userName, SshPrivateKey privateKey)
        {
            this.Authenticate(userName, null, privateKey);
        }

        public void Authenticate(string userName, string password, SshPrivateKey privateKey)
        {
            var newClient = new SshClient(this.CreateConnectionInfo(userName, password, privateKey));
            this.Open(newClient);
            this.client = newClient;
        }

        public void Close()
        {
            if (this.client != null)
            {
                this.client.Dispose();
                this.client = null;
            }
        }

        public void Connect(string serverName)
        {
            this.Connect(serverName, DefaultPort);
        }

        public void Connect(IPEndPoint endPoint)
        {
            this.Connect(endPoint.Address.ToString(), endPoint.Port);
        }

        public void Connect(string serverName, int serverPort)
        {
            this.host = serverName;
            this.port = serverPort;
            this.hostKey = null;

            // Servers refuse the "none" method once the keys are exchanged, so this only fetches
            // the host key.
            using (var probe = new SshClient(this.CreateConnectionInfo(null, null, null)))
            {
                probe.HostKeyReceived += (sender, e) => this.hostKey = e.HostKey;
                try
                {
                    probe.Connect();
                }
                catch (SshAuthenticationException)
                {
                }
                catch (SshConnectionException ex)
                {
                    throw new SshException(ex.Message, SshExceptionStatus.ConnectFailure, ex);
                }
                catch (System.Net.Sockets.SocketException ex)
                {
                    throw new SshException(ex.Message, SshExceptionStatus.ConnectFailure, ex);
                }
            }

            if (this.hostKey == null)
            {
                throw new SshException("The server at " + serverName + " sent no host key.", SshExceptionStatus.ProtocolError);
            }
        }

        public void Dispose()
        {
            this.Close();
        }

        public SshChannel OpenTcpIpTunnel(string remoteHost, int remotePort)
        {
            if (this.client == null)
            {
                throw new SshException("The session is not authenticated.", SshExceptionStatus.OperationFailure);
            }

            return SshChannel.Open(this.client, remoteHost, remotePort);
        }

        public ISocketFactory ToSocketFactory()
        {
            return new SshSocketFactory(this);
        }

        internal ShellStream CreateShellStream()
        {
            if (this.client == null)
            {
                throw new SshException("The session is not authenticated.", SshExceptionStatus.OperationFailure);
            }

            return this.client.CreateShellStream("xterm", 80, 24, 800, 600, 4096);
        }

        /// <summary>
        /// Connection settings for SSH.NET: the host, or a local tunnel through the gateway session,
        /// the proxy, and the sign-in methods that the given credentials allow.
        /// </summary>
        internal ConnectionInfo CreateConnectionInfo(string userName, string password, SshPrivateKey privateKey)
        {
            if (this.host == null)
            {
                throw new SshException("The session is not connected.", SshExceptionStatus.OperationFailure);
            }

            string targetHost = this.host;
            int targetPort = this.port;
            if (this.socketFactory != null)
            {
                IPEndPoint local = this.socketFactory.OpenTunnel(this.host, this.port);
                targetHost = local.Address.ToString();
                targetPort = local.Port;
            }

            string user = userName ?? "none";
            var methods = new System.Collections.Generic.List<AuthenticationMethod>();
            if (privateKey != null)
            {
                methods.Add(new PrivateKeyAuthenticationMethod(user, privateKey.KeyFile));
            }

            if (password != null)
            {
                methods.Add(new PasswordAuthenticationMethod(user, password));
                var interactive = new KeyboardInteractiveAuthenticationMethod(user);
                interactive.AuthenticationPrompt += (sender, e) => this.AnswerPrompts(e, password);
                methods.Add(interactive);
            }

            if (methods.Count == 0)
            {
                methods.Add(new NoneAuthenticationMethod(user));
            }

            ConnectionInfo info;
            Proxy proxy = this.Proxy;
            if (proxy != null && proxy.ProxyType != ProxyType.None)
            {
                ProxyTypes type = proxy.ProxyType == ProxyType.HttpConnect ? ProxyTypes.Http : proxy.ProxyType == ProxyType.Socks5 ? ProxyTypes.Socks5 : ProxyTypes.Socks4;
                NetworkCredential credentials = proxy.Credentials;
                info = new ConnectionInfo(targetHost, targetPort, user, type, proxy.Host, proxy.Port, credentials == null ? null : credentials.UserName, credentials == null ? null : credentials.Password, methods.ToArray());
            }
            else
            {
                info = new ConnectionInfo(targetHost, targetPort, user, methods.ToArray());
            }

            if (this.Timeout > 0)
            {
                info.Timeout = TimeSpan.FromMilliseconds(this.Timeout);
            }

            return info;
        }

        /// <summary>
        /// Connects a client that accepts only the host key this session saw in Connect.
        /// </summary>
        internal void Open(BaseClient newClient)
        {
            byte[] expected = this.hostKey;
            newClient.HostKeyReceived += (sender, e) => e.CanTrust = expected != null && e.HostKey.SequenceEqual(expected);
            try
            {
                newClient.Connect();
            }
            catch (SshAuthenticationException ex)
            {
                newClient.Dispose();
                throw new SshException(ex.Message, SshExceptionStatus.OperationFailure, ex);
            }
            catch (SshConnectionException ex)
            {
                newClient.Dispose();
                throw new SshException(ex.Message, SshExceptionStatus.ConnectionClosed, ex);
            }
        }

        private void AnswerPrompts(AuthenticationPromptEventArgs e, string password)
        {
            var handler = this.AuthenticationRequest;
            if (handler == null)
            {
                foreach (AuthenticationPrompt prompt in e.Prompts)
                {
                    prompt.Response = password;
                }

                return;
            }

            var items = e.Prompts.Select(p => new SshAuthenticationRequestItem(p.Request, !p.IsEchoed)).ToArray();
            handler(this, new SshAuthenticationRequestEventArgs(e.Username, e.Instruction, items));
            for (int i = 0; i < items.Length; i++)
            {
                e.Prompts[i].Response = items[i].Response;
            }
        }
    }
}
