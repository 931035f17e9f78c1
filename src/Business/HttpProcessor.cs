/*
 * Handles one client connection of an HttpServer. Process wraps the socket stream in separate
 * buffered input and output streams and reads the request line and headers byte by byte. It routes
 * GET to the server, reads a POST body up to Content-Length before routing it, and answers any
 * other method with a 404. The server writes its reply through OutputStream, which Process flushes
 * before closing the client. An IOException at any step ends the exchange, and the connection is
 * still closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Reads one HTTP request from a client of an HttpServer, lets the server answer it through
    /// OutputStream, then closes the connection.
    /// </summary>
    public class HttpProcessor
    {
        #region Constants

        /// <summary>
        /// Upper bound on an accepted POST body: 10 MiB, or 10,485,760 bytes. A larger
        /// Content-Length gets a 404 without the body being read.
        /// </summary>
        private const int MaxPostSize = 10 * 1024 * 1024;

        #endregion

        #region Fields

        private readonly TcpClient client;
        private readonly HttpServer server;
        private Stream inputStream;

        #endregion

        #region Constructors

        public HttpProcessor(TcpClient client, HttpServer server)
        {
            this.client = client;
            this.server = server;
            // Header names are compared case-insensitively, so a "content-length" header is still
            // found by HandlePost.
            this.Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        #endregion

        #region Properties

        private Dictionary<string, string> Headers { get; set; }

        private string HttpMethod { get; set; }

        public StreamWriter OutputStream { get; private set; }

        #endregion

        #region Methods

        public void Process()
        {
            try
            {
                NetworkStream stream = this.client.GetStream();
                this.inputStream = new BufferedStream(stream);
                // UTF8Encoding(false) writes no byte order mark, so the first bytes sent are the
                // status line itself.
                this.OutputStream = new StreamWriter(new BufferedStream(stream), new UTF8Encoding(false));

                // A connection that is empty, or whose request line has fewer than two
                // space-separated parts, gets no reply; the finally block still closes the client.
                if (!this.ReadRequestLine())
                {
                    return;
                }

                this.ReadHeaders();

                if (string.Equals(this.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase))
                {
                    this.server.ProcessGetRequest(this);
                }
                else if (string.Equals(this.HttpMethod, "POST", StringComparison.OrdinalIgnoreCase))
                {
                    this.HandlePost();
                }
                else
                {
                    this.WriteFailure();
                }

                // The writer sits on a BufferedStream, so without this flush the reply could be
                // lost when the client is closed.
                this.OutputStream.Flush();
            }
            catch (IOException)
            {
            }
            finally
            {
                this.client.Close();
            }
        }

        private void WriteFailure()
        {
            this.OutputStream.WriteLine("HTTP/1.0 404 File not found");
            this.OutputStream.WriteLine("Connection: close");
            this.OutputStream.WriteLine(string.Empty);
        }

        /// <summary>
        /// Writes only the status line and headers, ending with the blank line; the caller writes
        /// the body after it.
        /// </summary>
        public void WriteSuccess()
        {
            this.OutputStream.WriteLine("HTTP/1.0 200 OK");
            this.OutputStream.WriteLine("Content-Type: text/html; charset=utf-8");
            this.OutputStream.WriteLine("Connection: close");
            this.OutputStream.WriteLine(string.Empty);
        }

        private void HandlePost()
        {
            string lengthText;
            int length = 0;
            // A missing or unparsable Content-Length leaves length at 0, so the server gets an
            // empty reader.
            if (this.Headers.TryGetValue("Content-Length", out lengthText))
            {
                int.TryParse(lengthText, out length);
            }

            if (length < 0 || length > MaxPostSize)
            {
                this.WriteFailure();
                return;
            }

            byte[] body = new byte[length];
            int read = 0;
            while (read < length)
            {
                // A read may return fewer bytes than requested, hence the loop. A 0 means the
                // client closed early, and only the bytes read so far are passed on; for example,
                // Content-Length 100 with 60 bytes sent gives a 60-byte reader.
                int count = this.inputStream.Read(body, read, length - read);
                if (count == 0)
                {
                    break;
                }

                read += count;
            }

            using (StreamReader reader = new StreamReader(new MemoryStream(body, 0, read), Encoding.UTF8))
            {
                this.server.ProcessPostRequest(this, reader);
            }
        }

        private void ReadHeaders()
        {
            string line;
            // Stops at the blank line that ends the headers, or at end of stream. A repeated
            // header name keeps its last value, and a line with no colon, or one starting with a
            // colon, is skipped.
            while (!string.IsNullOrEmpty(line = this.ReadLine()))
            {
                int separator = line.IndexOf(':');
                if (separator > 0)
                {
                    this.Headers[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
            }
        }

        /// <summary>
        /// Reads a line ended by LF (a CR before it is dropped); null at the end of the stream.
        /// </summary>
        private string ReadLine()
        {
            StringBuilder sb = new StringBuilder();
            int c;
            while ((c = this.inputStream.ReadByte()) != -1)
            {
                if (c == '\n')
                {
                    return sb.ToString();
                }

                if (c != '\r')
                {
                    // Each byte becomes one char, so non-ASCII bytes in the request line or
                    // headers are read as Latin-1, not decoded as UTF-8.
                    sb.Append((char)c);
                }
            }

            // End of stream with nothing read gives null, which both callers treat like an empty
            // line.
            return sb.Length > 0 ? sb.ToString() : null;
        }

        private bool ReadRequestLine()
        {
            string line = this.ReadLine();
            if (string.IsNullOrEmpty(line))
            {
                return false;
            }

            // Only the method is kept. For example, "GET / HTTP/1.1" sets HttpMethod to "GET"; the
            // path and version are dropped.
            string[] parts = line.Split(' ');
            if (parts.Length < 2)
            {
                return false;
            }

            this.HttpMethod = parts[0];
            return true;
        }

        #endregion
    }
}
