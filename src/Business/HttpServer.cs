using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A small HTTP server on the loopback address: Start blocks, accepting connections until
    /// Stop is called or IsActive is cleared; each request is read by an HttpProcessor on its
    /// own thread and handed to HandleGetRequest or HandlePostRequest.
    /// </summary>
    public abstract class HttpServer
    {
        #region Fields

        private TcpListener listener;

        #endregion

        #region Constructors

        protected HttpServer(int port)
        {
            this.Port = port;
        }

        #endregion

        #region Properties

        public int Port { get; private set; }

        protected bool IsActive { get; set; }

        #endregion

        #region Methods

        public void Start()
        {
            this.listener = new TcpListener(IPAddress.Loopback, this.Port);
            this.listener.Start();
            this.IsActive = true;

            try
            {
                while (this.IsActive)
                {
                    TcpClient client = this.listener.AcceptTcpClient();
                    HttpProcessor processor = new HttpProcessor(client, this);
                    Thread thread = new Thread(processor.Process) { IsBackground = true };
                    thread.Start();
                }
            }
            catch (SocketException)
            {
                // Stop closes the listener, which ends a pending accept.
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                this.IsActive = false;
            }
        }

        public void Stop()
        {
            this.IsActive = false;
            if (this.listener != null)
            {
                this.listener.Stop();
            }
        }

        internal void ProcessGetRequest(HttpProcessor httpProcessor)
        {
            this.HandleGetRequest(httpProcessor);
        }

        internal void ProcessPostRequest(HttpProcessor httpProcessor, StreamReader input)
        {
            this.HandlePostRequest(httpProcessor, input);
        }

        protected abstract void HandleGetRequest(HttpProcessor httpProcessor);

        protected abstract void HandlePostRequest(HttpProcessor httpProcessor, StreamReader input);

        #endregion
    }
}
