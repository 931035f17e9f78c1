// Stand-in for the Rebex libraries (paid, not used): an FTP and FTP over TLS client, handed on to
// FluentFTP. The server certificate goes to the TLS parameters' verifier when one is set.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using FluentFTP;
using FluentFTP.Exceptions;
using Rebex.Security.Certificates;

namespace Rebex.Net
{
    public class Ftp : IDisposable
    {
        private FtpClient client;
        private string host;
        private TlsParameters tlsParameters;

        public bool IsAuthenticated
        {
            get { return this.client != null && this.client.IsAuthenticated; }
        }

        /// <summary>
        /// Milliseconds to wait for the server.
        /// </summary>
        public int Timeout { get; set; } = 60000;

        public void ChangeDirectory(string remotePath)
        {
            this.Run(() => this.RequireClient().SetWorkingDirectory(remotePath));
        }

        public void Connect(string serverName, int serverPort)
        {
            this.Connect(serverName, serverPort, null, FtpSecurity.Unsecure);
        }

        public void Connect(string serverName, int serverPort, TlsParameters parameters, FtpSecurity security)
        {
            this.Disconnect();
            this.host = serverName;
            this.tlsParameters = parameters;
            var config = new FtpConfig
                             {
                                 ConnectTimeout = this.Timeout,
                                 ReadTimeout = this.Timeout,
                                 EncryptionMode = security == FtpSecurity.Explicit ? FtpEncryptionMode.Explicit : security == FtpSecurity.Implicit ? FtpEncryptionMode.Implicit : FtpEncryptionMode.None
                             };
            // Unlike Rebex, whose Connect opens the connection, this only builds the FluentFTP
            // client. The server is first contacted in Login, so a wrong host or port fails there.
            this.client = new FtpClient(serverName, serverPort, config, null);
            this.client.ValidateCertificate += this.Client_ValidateCertificate;
        }

        public void Disconnect()
        {
            if (this.client != null)
            {
                this.client.Dispose();
                this.client = null;
            }
        }

        public void Dispose()
        {
            this.Disconnect();
        }

        public Stream GetDownloadStream(string remotePath)
        {
            return this.Run(() => this.RequireClient().OpenRead(remotePath, FtpDataType.Binary, 0, true));
        }

        /// <summary>
        /// The entries of a remote folder.
        /// </summary>
        public FtpItemCollection GetList(string remotePath)
        {
            var list = new FtpItemCollection();
            foreach (FtpListItem item in this.Run(() => this.RequireClient().GetListing(remotePath)))
            {
                list.Add(new FtpItem(item.Name, item.Type == FtpObjectType.Directory, item.Size, item.Modified));
            }

            return list;
        }

        public void Login(string userName, string password)
        {
            FtpClient ftp = this.RequireClient();
            ftp.Credentials = new NetworkCredential(userName, password);
            this.Run(() => ftp.Connect());
        }

        /// <summary>
        /// Uploads the rest of the stream to the remote file, replacing it, and returns the number
        /// of bytes sent.
        /// </summary>
        public long PutFile(Stream sourceStream, string remotePath)
        {
            long start = sourceStream.CanSeek ? sourceStream.Position : 0;
            this.Run(() => this.RequireClient().UploadStream(sourceStream, remotePath, FtpRemoteExists.Overwrite, true, null));
            // A stream that cannot seek gives 0 here, where Rebex returns the number of bytes
            // actually sent.
            return sourceStream.CanSeek ? sourceStream.Position - start : 0;
        }

        private void Client_ValidateCertificate(FluentFTP.Client.BaseClient.BaseFtpClient control, FtpSslValidationEventArgs e)
        {
            ICertificateVerifier verifier = this.tlsParameters == null ? null : this.tlsParameters.CertificateVerifier;
            if (verifier == null)
            {
                e.Accept = e.PolicyErrors == SslPolicyErrors.None;
                return;
            }

            var certificates = e.Chain != null && e.Chain.ChainElements.Count > 0
                                   ? e.Chain.ChainElements.Cast<X509ChainElement>().Select(c => new Certificate(c.Certificate))
                                   : new[] { new Certificate(new X509Certificate2(e.Certificate)) };
            var chain = new CertificateChain(certificates);
            e.Accept = verifier.Verify(new TlsSocket(chain), this.host, chain) == TlsCertificateAcceptance.Accept;
        }

        private FtpClient RequireClient()
        {
            if (this.client == null)
            {
                throw new FtpException("Not connected to an FTP server.", null);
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

        /// <summary>
        /// Only FluentFTP and I/O exceptions become Rebex's FtpException here. Others, such as
        /// socket or timeout errors, pass through unwrapped, whereas Rebex reports such failures as
        /// its FtpException.
        /// </summary>
        private T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (FluentFTP.Exceptions.FtpException ex)
            {
                throw new FtpException(ex.Message, ex);
            }
            catch (IOException ex)
            {
                throw new FtpException(ex.Message, ex);
            }
        }
    }
}
