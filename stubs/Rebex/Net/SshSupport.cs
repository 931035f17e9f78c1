// Stand-in for the Rebex libraries (paid, not used): SSH errors, the negotiated algorithms,
// keyboard-interactive prompts, tunnelled channels and gateway connections, on SSH.NET.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Renci.SshNet;

namespace Rebex.Net
{
    public enum SshExceptionStatus
    {
        UnclassifiableError = 0,
        ConnectFailure = 2,
        ProtocolError = 3,
        OperationFailure = 4,
        ConnectionClosed = 6
    }

    public class SshException : Exception
    {
        public SshException(string message, SshExceptionStatus status, Exception innerException = null)
            : base(message, innerException)
        {
            this.Status = status;
        }

        public SshExceptionStatus Status { get; private set; }
    }

    public class SshCipher
    {
        internal SshCipher(ConnectionInfo info)
        {
            this.HostKeyAlgorithm = info.CurrentHostKeyAlgorithm;
            this.KeyExchangeAlgorithm = info.CurrentKeyExchangeAlgorithm;
            this.IncomingEncryptionAlgorithm = info.CurrentServerEncryption;
            this.IncomingMacAlgorithm = info.CurrentServerHmacAlgorithm;
            this.IncomingCompressionEnabled = IsCompressed(info.CurrentServerCompressionAlgorithm);
            this.OutgoingEncryptionAlgorithm = info.CurrentClientEncryption;
            this.OutgoingMacAlgorithm = info.CurrentClientHmacAlgorithm;
            this.OutgoingCompressionEnabled = IsCompressed(info.CurrentClientCompressionAlgorithm);
        }

        public string HostKeyAlgorithm { get; private set; }
        public bool IncomingCompressionEnabled { get; private set; }
        public string IncomingEncryptionAlgorithm { get; private set; }
        public string IncomingMacAlgorithm { get; private set; }
        public string KeyExchangeAlgorithm { get; private set; }
        public bool OutgoingCompressionEnabled { get; private set; }
        public string OutgoingEncryptionAlgorithm { get; private set; }
        public string OutgoingMacAlgorithm { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}/{3}, {4}/{5}", this.KeyExchangeAlgorithm, this.HostKeyAlgorithm, this.IncomingEncryptionAlgorithm, this.IncomingMacAlgorithm, this.OutgoingEncryptionAlgorithm, this.OutgoingMacAlgorithm);
        }

        private static bool IsCompressed(string algorithm)
        {
            return !string.IsNullOrEmpty(algorithm) && algorithm != "none";
        }
    }

    public class SshAuthenticationRequestItem
    {
        public SshAuthenticationRequestItem(string prompt, bool isSecret)
        {
            this.Prompt = prompt;
            this.IsSecret = isSecret;
        }

        public bool IsSecret { get; private set; }
        public string Prompt { get; private set; }
        public string Response { get; set; }
    }

    public class SshAuthenticationRequestEventArgs : EventArgs
    {
        public SshAuthenticationRequestEventArgs(string name, string instructions, SshAuthenticationRequestItem[] items)
        {
            this.Name = name;
            this.Instructions = instructions;
            this.Items = items;
        }

        public string Instructions { get; private set; }
        public SshAuthenticationRequestItem[] Items { get; private set; }
        public string Name { get; private set; }
    }

    /// <summary>
    /// Rebex's ISocketFactory has a CreateSocket method; this stub declares no members, and
    /// SshSocketFactory instead hands out loopback end points through OpenTunnel.
    /// </summary>
    public interface ISocketFactory
    {
    }

    /// <summary>
    /// Reaches hosts through an authenticated gateway session: each connection gets a local port
    /// forwarded through the gateway to the host.
    /// </summary>
    internal sealed class SshSocketFactory : ISocketFactory
    {
        private readonly SshSession gateway;

        public SshSocketFactory(SshSession gateway)
        {
            this.gateway = gateway;
        }

        public IPEndPoint OpenTunnel(string host, int port)
        {
            return this.gateway.OpenTcpIpTunnel(host, port).ListenEndPoint;
        }
    }

    /// <summary>
    /// A TCP connection to a remote host tunnelled through the SSH session (a local forwarded port
    /// that this channel connects to).
    /// </summary>
    public class SshChannel
    {
        private readonly SshClient client;
        private readonly ForwardedPortLocal forward;
        private TcpClient connection;

        private SshChannel(SshClient client, ForwardedPortLocal forward)
        {
            this.client = client;
            this.forward = forward;
        }

        internal IPEndPoint ListenEndPoint
        {
            get { return new IPEndPoint(IPAddress.Loopback, (int)this.forward.BoundPort); }
        }

        private NetworkStream Stream
        {
            get
            {
                if (this.connection == null)
                {
                    this.connection = new TcpClient();
                    this.connection.Connect(this.ListenEndPoint);
                }

                return this.connection.GetStream();
            }
        }

        public void Close()
        {
            if (this.connection != null)
            {
                this.connection.Close();
            }

            if (this.forward.IsStarted)
            {
                this.forward.Stop();
            }

            this.client.RemoveForwardedPort(this.forward);
        }

        /// <summary>
        /// Only an IOException from the stream becomes an SshException with ConnectionClosed. A
        /// SocketException from the first connect to the forwarded port escapes unwrapped, whereas
        /// Rebex reports channel failures as SshException.
        /// </summary>
        public int Receive(byte[] buffer, int offset, int count)
        {
            try
            {
                return this.Stream.Read(buffer, offset, count);
            }
            catch (IOException ex)
            {
                throw new SshException(ex.Message, SshExceptionStatus.ConnectionClosed, ex);
            }
        }

        public void Send(byte[] buffer, int offset, int count)
        {
            try
            {
                this.Stream.Write(buffer, offset, count);
            }
            catch (IOException ex)
            {
                throw new SshException(ex.Message, SshExceptionStatus.ConnectionClosed, ex);
            }
        }

        /// <summary>
        /// Rebex's tunnel channel carries data over the SSH session itself. This stub instead
        /// starts a local forward on a loopback port the system picks (port 0), and the data then
        /// goes through a TcpClient that Stream connects on the first Send or Receive.
        /// </summary>
        internal static SshChannel Open(SshClient client, string host, int port)
        {
            var forward = new ForwardedPortLocal(IPAddress.Loopback.ToString(), 0, host, (uint)port);
            client.AddForwardedPort(forward);
            forward.Start();
            return new SshChannel(client, forward);
        }
    }
}
