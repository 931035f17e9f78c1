// Stand-in for the Rebex libraries (paid, not used): an SFTP client, handed on to SSH.NET's
// SftpClient. Connect checks that the server answers and learns its host key; Login opens the
// SFTP session with the credentials.
using System;
using System.IO;
using System.Threading.Tasks;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace Rebex.Net
{
    public class Sftp : IDisposable
    {
        private static int lastId;

        private readonly int id = System.Threading.Interlocked.Increment(ref lastId);
        private readonly SshSession session = new SshSession();
        private SftpClient client;
        private SftpState state = SftpState.Disconnected;

        public event SshAuthenticationRequestEventHandler AuthenticationRequest
        {
            add { this.session.AuthenticationRequest += value; }
            remove { this.session.AuthenticationRequest -= value; }
        }

        /// <summary>
        /// This stub never raises this event, while Rebex raises it during batch transfers.
        /// </summary>
        public event SftpBatchTransferProblemDetectedEventHandler BatchTransferProblemDetected;

        /// <summary>
        /// This stub never raises this event, while Rebex raises it to report batch transfer
        /// progress.
        /// </summary>
        public event SftpBatchTransferProgressEventHandler BatchTransferProgress;

        public event SftpStateChangedEventHandler StateChanged;

        public event SftpTransferProgressEventHandler TransferProgress;

        public bool IsAuthenticated
        {
            get { return this.client != null && this.client.IsConnected; }
        }

        public ILogWriter LogWriter { get; set; }

        /// <summary>
        /// Kept for the caller; SSH.NET transfers at full speed, so the limit is not applied.
        /// </summary>
        public int MaxDownloadSpeed { get; set; }

        /// <summary>
        /// Kept for the caller; SSH.NET transfers at full speed, so the limit is not applied.
        /// </summary>
        public int MaxUploadSpeed { get; set; }

        public SftpOptions Options { get; set; }

        public Proxy Proxy
        {
            get { return this.session.Proxy; }
            set { this.session.Proxy = value; }
        }

        public SftpState State
        {
            get { return this.state; }
        }

        public int Timeout
        {
            get { return this.session.Timeout; }
            set { this.session.Timeout = value; }
        }

        /// <summary>
        /// Kept for the caller; files are transferred as they are (binary).
        /// </summary>
        public SftpTransferType TransferType { get; set; }

        /// <summary>
        /// Starts Connect on a worker thread; parameters is not used.
        /// </summary>
        public IAsyncResult BeginConnect(string serverName, int serverPort, object parameters, AsyncCallback callback, object state)
        {
            Task task = Task.Factory.StartNew(s => this.Connect(serverName, serverPort), state);
            if (callback != null)
            {
                task.ContinueWith(t => callback(t));
            }

            return task;
        }

        public void ChangeDirectory(string remotePath)
        {
            this.Run(() => this.RequireClient().ChangeDirectory(remotePath));
        }

        public void Connect(string serverName, int serverPort)
        {
            this.SetState(SftpState.Connecting);
            try
            {
                this.session.Connect(serverName, serverPort);
                this.Log(LogLevel.Info, "Connected to " + serverName + ":" + serverPort + ", host key " + this.session.Fingerprint);
            }
            catch (SshException ex)
            {
                this.SetState(SftpState.Disconnected);
                this.Log(LogLevel.Error, ex.Message);
                throw new SftpException(ex.Message, ex);
            }
        }

        public void Disconnect()
        {
            if (this.client != null)
            {
                this.client.Dispose();
                this.client = null;
            }

            this.SetState(SftpState.Disconnected);
        }

        public void Dispose()
        {
            this.Disconnect();
        }

        public void EndConnect(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).GetAwaiter().GetResult();
        }

        public SftpConnectionState GetConnectionState()
        {
            return new SftpConnectionState(this.client != null && this.client.IsConnected);
        }

        /// <summary>
        /// A stream reading the remote file; closing it ends the read.
        /// </summary>
        public Stream GetDownloadStream(string remotePath)
        {
            this.Log(LogLevel.Info, "Reading " + remotePath);
            return this.Run(() => this.RequireClient().OpenRead(remotePath));
        }

        /// <summary>
        /// The entries of a remote folder, without "." and "..".
        /// </summary>
        public SftpItemCollection GetList(string remotePath)
        {
            var list = new SftpItemCollection();
            foreach (Renci.SshNet.Sftp.ISftpFile file in this.Run(() => this.RequireClient().ListDirectory(remotePath)))
            {
                if (file.Name != "." && file.Name != "..")
                {
                    list.Add(new SftpItem(file.Name, file.IsDirectory, file.Length, file.LastWriteTime));
                }
            }

            return list;
        }

        public void Login(string userName, string password)
        {
            this.Login(userName, password, null);
        }

        public void Login(string userName, string password, SshPrivateKey privateKey)
        {
            var newClient = new SftpClient(this.session.CreateConnectionInfo(userName, password, privateKey));
            // UseLargeBuffers is the only SftpOptions flag this stub reads, so other flags have no
            // effect here, unlike in Rebex, which applies them.
            if ((this.Options & SftpOptions.UseLargeBuffers) != 0)
            {
                newClient.BufferSize = 256 * 1024;
            }

            try
            {
                this.session.Open(newClient);
            }
            catch (SshException ex)
            {
                this.Log(LogLevel.Error, ex.Message);
                throw new SftpException(ex.Message, ex);
            }

            this.client = newClient;
            this.Log(LogLevel.Info, "Signed in as " + userName);
            this.SetState(SftpState.Ready);
        }

        /// <summary>
        /// Uploads the rest of the stream to the remote file, replacing it, and returns the number
        /// of bytes sent.
        /// </summary>
        public long PutFile(Stream sourceStream, string remotePath)
        {
            this.Log(LogLevel.Info, "Writing " + remotePath);
            long sent = 0;
            this.SetState(SftpState.Sending);
            try
            {
                this.Run(() => this.RequireClient().UploadFile(sourceStream, remotePath, true, bytes =>
                    {
                        sent = (long)bytes;
                        var handler = this.TransferProgress;
                        if (handler != null)
                        {
                            handler(this, new SftpTransferProgressEventArgs(SftpTransferState.Uploading, remotePath, sent));
                        }
                    }));
            }
            finally
            {
                this.SetState(SftpState.Ready);
            }

            return sent;
        }

        private void Log(LogLevel level, string message)
        {
            ILogWriter writer = this.LogWriter;
            if (writer != null && level >= writer.Level)
            {
                writer.Write(level, typeof(Sftp), this.id, "SFTP", message);
            }
        }

        private SftpClient RequireClient()
        {
            if (this.client == null)
            {
                throw new SftpException("Not signed in to the SFTP server.", null);
            }

            return this.client;
        }

        private void Run(Action action)
        {
            this.Run(() =>
                {
                    action();
                    return true;
                });
        }

        private T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SshException ex)
            {
                this.Log(LogLevel.Error, ex.Message);
                throw new SftpException(ex.Message, ex);
            }
            catch (Renci.SshNet.Common.SshException ex)
            {
                this.Log(LogLevel.Error, ex.Message);
                throw new SftpException(ex.Message, ex);
            }
        }

        private void SetState(SftpState newState)
        {
            SftpState oldState = this.state;
            this.state = newState;
            var handler = this.StateChanged;
            if (handler != null && oldState != newState)
            {
                handler(this, new SftpStateChangedEventArgs(oldState, newState));
            }
        }
    }
}
