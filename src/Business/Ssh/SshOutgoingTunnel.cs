/*
 * Forwards local TCP connections through an SSH session to a fixed remote host and port. The calls
 * must come in order: CreateSshSession connects and authenticates; PrepareOutgoingTunnel binds a
 * local IPv4 socket and records the target; StartTunnel listens and starts the Listener thread.
 * For each accepted connection, Listener opens an SSH TCP/IP channel and StartTunnelling starts
 * two copy threads, Receiver (channel to socket) and Sender (socket to channel). StopTunnel closes
 * the listener and every tracked socket, which ends those threads. Messages from every thread
 * reach the TextBox through Control.Invoke.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Rebex.Net;

namespace Daldevel.RemoteDesktopManager.Business.Ssh
{
    public class SshOutgoingTunnel
    {
        /// <summary>
        /// Each copy thread allocates its own 4096-byte buffer.
        /// </summary>
        private const int BufferSize = 0x1000;

        /// <summary>
        /// Accepted sockets that are still open, kept so StopTunnelling can close them. Guarded by
        /// sync.
        /// </summary>
        private readonly List<Socket> activeSockets = new List<Socket>();
        private readonly object sync = new object();

        /// <summary>
        /// Static, so the connection count is shared by every tunnel instance. It rises by 2 per
        /// connection and falls by 1 in each Close call.
        /// </summary>
        private static int count;
        private TextBox log;
        /// <summary>
        /// Listening socket bound by PrepareOutgoingTunnel and used by Listener.
        /// </summary>
        private Socket newSocket;
        private string remoteHostname;
        private int remotePort;
        private SshSession sshSession;

        private delegate void WriteLogHandler(string message);

        public bool CreateSshSession(string sshServerName, int sshServerPort, string sshUsername, string sshPassword, string privateKeyFilename, string privateKeyData, string privateKeyPassPhrase, SshAuthenticationRequestEventHandler sshAuthenticationRequestEventHandler, TextBox txtLog)
        {
            try
            {
                // The log box is assigned before anything can throw, so the catch below has
                // somewhere to write.
                log = txtLog;
                // Only the first resolved address is used; a name that resolves to nothing throws
                // here and ends in the catch as false.
                IPAddress ipAddress = Dns.GetHostAddresses(sshServerName)[0];
                IPEndPoint endpoint = new IPEndPoint(ipAddress, sshServerPort);
                
                SshPrivateKey privateKey = null;

                // A key is loaded only when a key file name is given; if it cannot be loaded the
                // session is never created.
                if (!string.IsNullOrEmpty(privateKeyFilename))
                {
                    privateKey = RebexHelper.GetPrivateKey(privateKeyFilename, privateKeyData, privateKeyPassPhrase);
                    if (privateKey == null)
                    {
                        return false;
                    }
                }

                sshSession = new SshSession();

                if (sshAuthenticationRequestEventHandler != null)
                {
                    sshSession.AuthenticationRequest += sshAuthenticationRequestEventHandler;
                }

                sshSession.Connect(endpoint);

                // The host fingerprint is checked after connecting but before any credentials are
                // sent.
                if (!RebexHelper.CheckFingerprint(sshServerName, sshSession.Fingerprint.ToString()))
                {
                    return false;
                }

                // Key only when the password is empty, password plus key when both are given, and
                // password only when no key file was given.
                if (privateKey != null)
                {
                    if (String.IsNullOrEmpty(sshPassword))
                    {
                        sshSession.Authenticate(sshUsername, privateKey);
                    }
                    else
                    {
                        sshSession.Authenticate(sshUsername, sshPassword, privateKey);
                    }
                }
                else
                {
                    sshSession.Authenticate(sshUsername, sshPassword);
                }

                sshSession.Timeout = 0;
                return true;
            }
            catch (Exception exception)
            {
                InvokeWriteLog(exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Requires a session from CreateSshSession. The socket is IPv4 only, and IPAddress.Parse
        /// accepts only an address literal, not a host name, so a name ends in false. The socket is
        /// bound here but not listening until StartTunnel.
        /// </summary>
        public bool PrepareOutgoingTunnel(string sshTunnelLocalIp, int sshTunnelLocalPort, string remotehostname, int remoteport)
        {
            if (sshSession == null)
            {
                return false;
            }

            try
            {
                remoteHostname = remotehostname;
                remotePort = remoteport;

                IPAddress ipAddress = IPAddress.Parse(sshTunnelLocalIp);
                IPEndPoint endpoint = new IPEndPoint(ipAddress, sshTunnelLocalPort);
                newSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                newSocket.Bind(endpoint);
                return true;
            }
            catch (Exception exception)
            {
                InvokeWriteLog(exception.Message);
                return false;
            }
        }

        public bool StartTunnel()
        {
            try
            {
                if (newSocket == null)
                {
                    return false;
                }

                // Backlog of 4 pending connections. The listener thread loops until Accept throws,
                // which StopTunnel causes by closing the socket.
                newSocket.Listen(4);
                Thread thread = new Thread(new ThreadStart(Listener));
                thread.Start();
                return true;
            }
            catch (Exception exception)
            {
                InvokeWriteLog(exception.Message);
                return false;
            }
        }

        public void StopTunnel()
        {
            if (newSocket == null)
            {
                return;
            }

            // Closing the listener first makes the blocked Accept in Listener throw and stop.
            // Closing the tracked sockets then ends their copy threads.
            newSocket.Close();
            StopTunnelling();
        }

        /// <summary>
        /// Each copy thread that ends normally calls this for its connection, so a connection
        /// usually passes through twice. That balances the += 2 in StartTunnelling, and the second
        /// call finds the socket already removed (index -1). Locking on the socket keeps the two
        /// calls for one connection apart.
        /// </summary>
        private void Close(Socket socket, SshChannel channel)
        {
            lock (socket)
            {
                InvokeWriteLog(string.Format(Properties.MsgResources.ChannelXClosing, channel));
                socket.Close();
                channel.Close();
                count--;
                InvokeWriteLog(string.Format(Properties.MsgResources.ChannelXClosedY, channel, count));
            }

            lock (sync)
            {
                int index = activeSockets.IndexOf(socket);
                if (index >= 0)
                {
                    activeSockets.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Control.Invoke runs WriteLog on the UI thread and waits for it. A box disposed between
        /// the IsDisposed check and the call raises ObjectDisposedException, which is ignored.
        /// </summary>
        private void InvokeWriteLog(string message)
        {
            try
            {
                if (!log.IsDisposed)
                {
                    log.Invoke(new WriteLogHandler(WriteLog), new object[] { message });
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Listener()
        {
            Socket socket = null;

            try
            {
                while (true)
                {
                    socket = null;
                    // Blocks until a client connects; each client gets its own SSH channel to the
                    // same remote host and port.
                    socket = newSocket.Accept();
                    SshChannel channel = sshSession.OpenTcpIpTunnel(remoteHostname, remotePort);
                    if (channel == null)
                    {
                        InvokeWriteLog(Properties.MsgResources.UnableToStartANewChannel);
                        // A failed channel ends the whole listener loop, not just this connection.
                        return;
                    }

                    InvokeWriteLog(string.Format(Properties.MsgResources.ChannelXStarting, channel));
                    StartTunnelling(socket, channel);
                    InvokeWriteLog(string.Format(Properties.MsgResources.ChannelXStarted, channel));
                }
            }
            catch (SocketException)
            {
                if (socket != null)
                {
                    socket.Close();
                }
            }
            catch (Exception exception)
            {
                InvokeWriteLog(exception.Message);
            }
        }

        /// <summary>
        /// Copies channel data to the local socket. Zero bytes means the channel has ended. A
        /// normal end, a disposed socket, Winsock 10054/10053 (connection reset/aborted), or the
        /// SSH status cast from 6 all fall through to Close. Any other error is logged and returns
        /// without calling Close.
        /// </summary>
        private void Receiver(object arg)
        {
            object[] args = (object[])arg;
            Socket target = (Socket)args[0];
            SshChannel source = (SshChannel)args[1];

            byte[] buffer = new Byte[BufferSize];

            try
            {
                while (true)
                {
                    int bytesReceived = source.Receive(buffer, 0, buffer.Length);
                    if (bytesReceived == 0)
                    {
                        break;
                    }

                    target.Send(buffer, 0, bytesReceived, SocketFlags.None);
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException exception)
            {
                if (exception.ErrorCode != 10054 && exception.ErrorCode != 10053)
                {
                    InvokeWriteLog(exception.Message);
                    return;
                }
            }
            catch (SshException exception)
            {
                if (exception.Status != (SshExceptionStatus)6)
                {
                    InvokeWriteLog(exception.Message);
                    return;
                }
            }
            catch (Exception exception)
            {
                InvokeWriteLog(exception.Message);
                return;
            }

            Close(target, source);
        }

        /// <summary>
        /// Mirror of Receiver: copies socket data into the channel, with the same rules for ending,
        /// errors and Close.
        /// </summary>
        private void Sender(object arg)
        {
            object[] args = (object[])arg;
            Socket source = (Socket)args[0];
            SshChannel target = (SshChannel)args[1];

            byte[] buffer = new Byte[BufferSize];

            try
            {
                while (true)
                {
                    // Receive returns 0 when the client has shut down its side of the connection.
                    int bytesReceived = source.Receive(buffer);
                    if (bytesReceived == 0)
                    {
                        break;
                    }

                    target.Send(buffer, 0, bytesReceived);
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException exception)
            {
                if (exception.ErrorCode != 10054 && exception.ErrorCode != 10053)
                {
                    InvokeWriteLog(exception.Message);
                    return;
                }
            }
            catch (SshException exception)
            {
                if (exception.Status != (SshExceptionStatus)6)
                {
                    InvokeWriteLog(exception.Message);
                    return;
                }
            }
            catch (Exception exception)
            {
                InvokeWriteLog(exception.Message);
                return;
            }

            Close(source, target);
        }

        private void StartTunnelling(Socket socket, SshChannel channel)
        {
            lock (sync)
            {
                // The socket is registered before the threads start, so StopTunnel can reach it
                // even if it runs straight after.
                activeSockets.Add(socket);
            }

            count += 2;
            InvokeWriteLog(string.Format(Properties.MsgResources.ChannelXStartedY, channel, count));
            Thread thread1 = new Thread(new ParameterizedThreadStart(Receiver));
            Thread thread2 = new Thread(new ParameterizedThreadStart(Sender));

            // Both threads get the same socket and channel pair; only the direction of copying
            // differs.
            thread1.Start(new object[] { socket, channel });
            thread2.Start(new object[] { socket, channel });
        }

        private void StopTunnelling()
        {
            // Close also takes sync, so copy threads that finish during this loop wait, and the
            // list is not changed while it is enumerated. Entries are removed there, not here.
            lock (sync)
            {
                foreach (Socket socket in activeSockets)
                {
                    try
                    {
                        socket.Close();
                    }
                    catch (SocketException)
                    {
                    }
                    catch (Exception exception)
                    {
                        InvokeWriteLog(exception.Message);
                        return;
                    }
                }
            }
        }

        private void WriteLog(string message)
        {
            log.Focus();
            // Each line is prefixed with the local time in the current culture's default format.
            log.AppendText(string.Format("{0}: {1}", DateTime.Now, message + Environment.NewLine));
        }
    }
}
