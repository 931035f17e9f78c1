/*
 * Runs a localhost HTTP endpoint that a browser extension calls with JSON requests to pair with
 * the vault, check a pairing, count, fetch, list and save web logins, and can also publish a type
 * over .NET IPC remoting. StartHttp fills the handler table keyed by request type, starts an
 * HttpListener and a background thread whose Run loop waits for one request at a time. Each
 * request goes through DoRequestHandler, then ProcessRequest, which creates a fresh AES instance
 * and dispatches to a handler. Each handler first checks the request's nonce and verifier against
 * the key stored for the request's pairing Id, then fills the response, sets a new nonce and
 * verifier, and encrypts entry fields with that nonce as IV. URL lookups go through SearchEntries
 * and GetMatches, which keep only entries enabled for the browser extension and compare host and
 * port. The volatile stopped flag is shared between Stop and the listener threads.
 */
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Windows.Forms;
using System.Management;
using System.Reflection;


namespace Daldevel.RemoteDesktopManager.Business {
    /// <summary>
    /// The MarshalByRefObject base lets an instance be served through .NET remoting, as StartIPC
    /// does for the type it is given. The HTTP side keeps its listener, thread and handler table in
    /// instance fields, so Start and Stop must be called on the same instance.
    /// </summary>
    public sealed class HttpBrowserLinker : MarshalByRefObject, IHttpBrowserLinker {
        /// <summary>
        /// Names shared with the IPC side: ChannelServerName becomes the channel's portName and
        /// ChannelServerPath the object URI registered in StartIPC.
        /// </summary>
        public const string ChannelClientName = "PVMLinkerClient";
        public const string ChannelServerName = "PVMLinkerChannel";
        public const string ChannelServerPath = "PVMLinkerRemoteObject";
        private const string HttpPrefix = "http://localhost:";
        /// <summary>
        /// Static, so one IPC channel serves the whole process; once it is set, StartIPC returns
        /// early.
        /// </summary>
        private static IpcServerChannel ipcChannel;
        /// <summary>
        /// Non-null once StartHttp has started the listener thread; StartHttp refuses a second
        /// start while it is set, and StopHttp clears it.
        /// </summary>
        private Thread httpThread;
        private HttpListener listener;
        /// <summary>
        /// Maps the request's RequestType string (e.g. "get-logins") to its handler. StartHttp
        /// fills it and StopHttp empties it, after which every request is answered as an unknown
        /// command.
        /// </summary>
        private readonly Dictionary<string, RequestHandler> handlers = new Dictionary<string, RequestHandler>();
        /// <summary>
        /// Volatile because StopHttp writes it on one thread while the Run loop and listener
        /// callbacks read it on others; the shown code only ever sets it to true.
        /// </summary>
        private volatile bool stopped;

        public static IEnumerable<Connection> Find(string url) {
            return SearchEntries(url);
        }

        /// <summary>
        /// Prefers the most recently opened connection: if it is still open and, on its own,
        /// matches the URL exactly once, it is returned and cleared so the next lookup searches
        /// every extension-enabled entry. Otherwise all extension-enabled entries go through
        /// GetMatches.
        /// </summary>
        public static IEnumerable<Connection> SearchEntries(string url) {
            Connection lastOpenConnection = OpenedConnectionManager.LastOpenConnection;

            if (lastOpenConnection != null && OpenedConnectionManager.IsOpened(lastOpenConnection)) {
                Connection[] matches = GetMatches(SearchEntries(new[] { lastOpenConnection }), url);
                if (matches.Length == 1) {
                    OpenedConnectionManager.ClearLastOpenConnection();
                    return matches;
                }
            }
            return GetMatches(SearchEntries(), url);
        }

        /// <summary>
        /// Registers the given type as a SingleCall well-known object, so each remote call gets a
        /// new instance. It does nothing if a channel already exists or the process runs under
        /// terminal services. Errors are logged and not thrown. If the failure comes after the
        /// channel object is assigned, later calls still return early.
        /// </summary>
        public static void StartIPC(Type listener) {
            if (ipcChannel != null || SystemUtils.IsRunningInTerminalServices) {
                return;
            }

            try {
                IDictionary properties = new Hashtable();
                // rejectRemoteRequests limits the channel to callers on this machine.
                // authorizedGroup "Everyone" lets any local account connect to the port.
                properties.Add("authorizedGroup", "Everyone");
                properties.Add("portName", ChannelServerName);
                properties.Add("rejectRemoteRequests", true);
                properties["tokenImpersonationLevel"] = TokenImpersonationLevel.Impersonation;
                // With includeVersions and strictBinding off, assembly versions are neither
                // written nor required, so types can still bind when client and server assembly
                // versions differ.
                properties["includeVersions"] = false;
                properties["strictBinding"] = false;

                ipcChannel = new IpcServerChannel(properties, null);
                ChannelServices.RegisterChannel(ipcChannel, false);

                RemotingConfiguration.RegisterWellKnownServiceType(listener, ChannelServerPath, WellKnownObjectMode.SingleCall);
            } catch (Exception ex) {
                LogManager.LogSilentError(ex, true);
            }
        }

        public void AddConnection(Connection connection) {
            ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
        }

        public Connection FindConnection(Guid connectionID) {
            return ConnectionManager.FindConnection(connectionID);
        }

        /// <summary>
        /// Returns { user name, password } for the single matching connection. It returns an empty
        /// array when nothing matches, the vault is locked, or the user cancels the selection
        /// dialog that GetSingleConnection shows for several matches.
        /// </summary>
        public string[] GetUrlData(string url) {
            List<Connection> matches = Find(url).ToList();
            Connection connection = GetSingleConnection(matches);
            if (connection == null) {
                return new string[0];
            }
            return new String[] { ConnectionManager.ExtractUserName(connection, true), ConnectionManager.ExtractPassword(connection, true) };

        }

        public bool Start() {
            return StartHttp();
        }

        /// <summary>
        /// A second Stop is a no-op because StopHttp sets stopped.
        /// </summary>
        public void Stop() {
            if (stopped) {
                return;
            }
            StopHttp();
        }

        /// <summary>
        /// Pairing request. No pairing exists yet, so the verifier is checked against the key
        /// carried in the request itself. This proves the caller holds the key it asks to register.
        /// After the user confirms, the key and realm are stored under a new GUID, and that GUID is
        /// returned as the Id for later requests. On a failed check or refusal, the response gets
        /// no Success and no verifier.
        /// </summary>
        private static void AssociateHandler(HttpBrowserLinkerRequest request, HttpBrowserLinkerResponse response, Aes aes) {
            if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                LogManager.LogInfo("AssociateHandler");
            }

            if (!TestRequestVerifier(request, aes, request.Key)) {
                return;
            }

            bool allowed = UIManager.ShowConfirmationMessage("A browser extension is asking to pair with the credential vault. Do you want to allow it to request stored logins?");
            if (!allowed) {
                return;
            }

            Guid id = Guid.NewGuid();
            HttpBrowserLinkerInfo info = new HttpBrowserLinkerInfo {
                Id = id,
                AesKey = request.Key,
                Realm = request.Realm
            };
            // RefreshView after adding the pairing lets the UI show it; the list belongs to the
            // current data source.
            ConnectionManager.DataSource.HttpBrowserLinkerList.Add(info);
            response.Id = id.ToString();
            response.Success = true;

            SetResponseVerifier(response, aes);
            RefreshView();
        }

        /// <summary>
        /// Uses whatever Key and IV the cipher holds. In the handlers these are the stored key and
        /// the request nonce set by TestRequestVerifier, so Decrypt only works after verification.
        /// A wrong key or corrupt data makes TransformFinalBlock throw CryptographicException on
        /// padding.
        /// </summary>
        private static string Decrypt(string input, Aes cipher) {
            byte[] buffer = StringUtils.DecodeBase64(input);
            using (ICryptoTransform decryptor = cipher.CreateDecryptor()) {
                byte[] decryptedBytes = decryptor.TransformFinalBlock(buffer, 0, buffer.Length);
                return Encoding.UTF8.GetString(decryptedBytes);
            }
        }

        /// <summary>
        /// Also uses the cipher's current Key and IV. Handlers call it after SetResponseVerifier,
        /// so entry fields are encrypted with the fresh IV sent back as the response Nonce, which
        /// the extension needs to decrypt them.
        /// </summary>
        private static string Encrypt(string input, Aes cipher) {
            byte[] bytes = Encoding.UTF8.GetBytes(input);
            using (ICryptoTransform encryptor = cipher.CreateEncryptor()) {
                byte[] cryptedBytes = encryptor.TransformFinalBlock(bytes, 0, bytes.Length);
                return StringUtils.EncodeBase64(cryptedBytes);
            }
        }

        /// <summary>
        /// Picks the URL the extension sent, preferring SubmitUrl and falling back to Url, then
        /// looks up entries for it through SearchEntries(url). If neither URL can be decrypted, an
        /// empty array is returned.
        /// </summary>
        private static Connection[] FindMatchingEntries(HttpBrowserLinkerRequest r, Aes aes) {
            if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                LogManager.LogInfo("FindMatchingEntries");
            }

            string realm = null;
            List<Connection> matches = new List<Connection>();
            string request = null;
            try {
                // SubmitUrl may be null or fail to decrypt; the empty catch leaves request null so
                // the Url field is tried next.
                request = Decrypt(r.SubmitUrl, aes);
            } catch {
            }

            string host;
            int port;
            try {
                if (String.IsNullOrEmpty(request)) {
                    request = Decrypt(r.Url, aes);
                }

                host = GetHost(request);
                port = GetPort(request);

                if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                    LogManager.LogInfo(string.Format("\r\n\tRequest: {0}\r\n\tHost: {1}\r\n\tPort: {2}", request, host, port));
                }

            } catch {
                // Any failure decrypting Url or reading its host and port yields an empty result,
                // which handlers treat as no match.
                return matches.ToArray();
            }
            if (r.Realm != null) {
                // Realm decryption sits outside any try, so a bad Realm propagates to
                // ProcessRequest and becomes a 400 response with the error text.
                realm = Decrypt(r.Realm, aes);
                if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                    LogManager.LogInfo(string.Format("FindMatchingEntries\r\realm: {0}", realm));
                }
            }


            // Matching uses the decrypted URL through SearchEntries(url), so the
            // last-opened-connection preference and the host and port rules of GetMatches apply
            // here as well.
            matches = SearchEntries(request).ToList();

            List<Connection> filtered = new List<Connection>();
            foreach (Connection connection in matches) {
                string eUrl = connection.Name;
                string submitURl = String.IsNullOrEmpty(connection.Url) ? connection.WebBrowserUrl : connection.Url;

                HttpBrowserLinkerInfo entryInfo = ConnectionManager.DataSource.GetHttpBrowserLinkerInfo(new Guid(r.Id));

                if (realm != null && entryInfo != null && entryInfo.Realm != realm) {
                    continue;
                }

                if (eUrl.StartsWith("http://") || eUrl.StartsWith("https://")) {
                    var uri = new Uri(eUrl);
                    if (host.Contains(uri.Host)) {
                        filtered.Add(connection);
                    }
                } else {
                    if (submitURl != null && (submitURl.StartsWith("http://") || submitURl.StartsWith("https://"))) {
                        var uri = new Uri(submitURl);
                        if (host.Contains(uri.Host)) {

                            filtered.Add(connection);
                        }
                    } else if (host.Contains(eUrl) || (submitURl != null && host.Contains(submitURl))) {
                        filtered.Add(connection);
                    }
                }
            }

            if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                LogManager.LogInfo(String.Format("FindMatchingEntries : Found {0} entries", matches.Count));
            }

            return matches.ToArray();
        }

        private static string GetHost(string uri) {
            string host = uri;
            try {
                Uri u1 = new Uri(uri);
                host = u1.Host;
            } catch {
            }
            return host;
        }

        /// <summary>
        /// Lower-cases the URL, then keeps entries whose browser URL (or DataEntry.Url when that is
        /// empty) contains its host. Each entry URL is split on ';' and trimmed; a leading "+"
        /// marks an exact item and "-" an ignore item, and both also count as plain URLs with the
        /// prefix removed. An entry is kept if any of its URLs has the same host and port as the
        /// URL, then only if the URL contains one of its "+" items (when it has any) and none of
        /// its "-" items.
        /// </summary>
        private static Connection[] GetMatches(IEnumerable<Connection> entrires, string url) {
            if (String.IsNullOrEmpty(url)) {
                return new Connection[0];
            }
            // Both sides are lower-cased, so "Site.COM" and "site.com" match.
            url = url.ToLower();
            string host = GetHost(url);
            int port = GetPort(url);
            // GetHost returns null for a null-free but unparseable string only if the input itself
            // is empty, so this mainly guards host strings that come back empty.
            if (String.IsNullOrEmpty(host)) {
                return new Connection[0];
            }

            var list = entrires.Select(s => new { Connection = s, Url = (String.IsNullOrEmpty(s.WebBrowserUrl) ? s.DataEntry.Url : s.WebBrowserUrl).ToLower() })
                .Where(c => c.Url.Contains(host))
                .ToList()
                .Select(s => new { Connection = s.Connection, Url = s.Url, Split = s.Url.Split(new char[] { ';' }).Select(c => c.Trim()) })
                        .Select(s => new {
                            Connection = s.Connection,
                            Urls = s.Split.Where(c => !String.IsNullOrEmpty(c)).Select(c => c.StartsWith("-") || c.StartsWith("+") ? c.Substring(1) : c).ToList(),
                            Ignores = s.Split.Where(c => c.StartsWith("-")).Select(c => c.Substring(1)).ToList(),
                            Exact = s.Split.Where(c => c.StartsWith("+")).Select(c => c.Substring(1)).ToList(),
                        })
                        .Select(c => new { x = c, x2 = c.Urls.Select(u => new { host = GetHost(u), port = GetPort(u) }) })
                        .Where(u => u.x2.Any(f => f.host == host && f.port == port))
                        .Select(d => d.x)
                        .ToList();
            list = list
                .Where(f => !f.Exact.Any() || f.Exact.Any(url.Contains))
                .ToList();
            list = list
                .Where(f => !f.Ignores.Any(url.Contains))
                .ToList();


            return list.Select(c => c.Connection).ToArray();
        }

        /// <summary>
        /// Balloon tip display time in milliseconds, passed to ShowBalloonTip.
        /// </summary>
        private static int GetNotificationTime() {
            return 5000;
        }

        private static int GetPort(string uri) {
            try {
                Uri u1 = new Uri(uri);
                if (!u1.IsDefaultPort) {
                    return u1.Port;
                } else {
                    return -1;
                }
            } catch {

            }
            return BusinessHelper.ExtractPort(uri, -1);
        }

        /// <summary>
        /// Null and default-valued properties are left out of the JSON. For example, a response
        /// whose Success is still false carries no Success field at all.
        /// </summary>
        private static JsonSerializer NewJsonSerializer() {
            return JsonSerializer.Create(new JsonSerializerSettings {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            });
        }

        /// <summary>
        /// Handlers run on listener callback threads, so the UI refresh is passed to
        /// ThreadManager.Invoke instead of being called directly.
        /// </summary>
        private static void RefreshView() {
            ThreadManager.Invoke(new MethodInvoker(UIManager.RefreshView));
        }

        private static IEnumerable<Connection> SearchEntries() {
            return SearchEntries(ConnectionManager.Connections);
        }

        /// <summary>
        /// Keeps data entries with a Web connection type and WebEnableWebBrowserExtension, data
        /// entries with a Credential type and EnableWebBrowserExtension, and WebBrowser connections
        /// whose Web.EnableWebBrowserExtension is set. ToList takes a snapshot so later filters do
        /// not re-run this query.
        /// </summary>
        private static IEnumerable<Connection> SearchEntries(IEnumerable<Connection> list) {

            return list.Where(c => c.ConnectionType == ConnectionType.DataEntry && (
                    (c.DataEntry.ConnectionTypes.Any(ct => ct.DataEntryConnectionType == DataEntryConnectionType.Web) && c.DataEntry.WebEnableWebBrowserExtension)
                    || (c.DataEntry.ConnectionTypes.Any(ct => ct.DataEntryConnectionType == DataEntryConnectionType.Credential) && c.DataEntry.EnableWebBrowserExtension))
                    || (c.ConnectionType == ConnectionType.WebBrowser && c.Web.EnableWebBrowserExtension))
                .ToList();
        }

        /// <summary>
        /// Generates a new IV, sends it base64-encoded as Nonce, and sends that Nonce text
        /// encrypted under the pairing key as Verifier, so the extension can check that the reply
        /// comes from the holder of the key. The new IV stays in aes, and the Encrypt calls that
        /// follow use it.
        /// </summary>
        private static void SetResponseVerifier(HttpBrowserLinkerResponse response, Aes aes) {
            aes.GenerateIV();
            response.Nonce = StringUtils.EncodeBase64(aes.IV);
            response.Verifier = Encrypt(response.Nonce, aes);
        }

        /// <summary>
        /// Builds and shows the balloon on the UI thread through ThreadManager. Either event, click
        /// or close, detaches both handlers, so each balloon fires its callback at most once and
        /// handlers do not pile up on the shared tray icon.
        /// </summary>
        private static void ShowNotification(string text, EventHandler onclick, EventHandler onclose = null) {
            MethodInvoker invoker = delegate {

                NotifyIcon notify = TrayiconManager.NotifyIcon;

                EventHandler clicked = null;
                EventHandler closed = null;

                clicked = delegate {
                    notify.BalloonTipClicked -= clicked;
                    notify.BalloonTipClosed -= closed;

                    if (onclick != null) {
                        onclick(notify, null);
                    }
                };

                closed = delegate {
                    notify.BalloonTipClicked -= clicked;
                    notify.BalloonTipClosed -= closed;

                    if (onclose != null) {
                        onclose(notify, null);
                    }
                };


                notify.BalloonTipTitle = UIManager.DefaultFormTitle;
                notify.BalloonTipText = text;
                notify.ShowBalloonTip(GetNotificationTime());

                notify.BalloonTipClosed += closed;
                notify.BalloonTipClicked += clicked;
            };
            ThreadManager.Invoke(invoker);
        }

        /// <summary>
        /// Loads the base64 key into aes.Key and the request Nonce into aes.IV, decrypts Verifier,
        /// and succeeds only if the plaintext equals the Nonce string itself. Key and IV stay set
        /// afterwards, and later Decrypt calls in the handler depend on this. An empty key gives
        /// false. A wrong key usually fails padding and is caught as false, but errors from setting
        /// Key or IV occur outside the try and reach ProcessRequest.
        /// </summary>
        private static bool TestRequestVerifier(HttpBrowserLinkerRequest r, Aes aes, string key) {
            if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                LogManager.LogInfo("TestRequestVerifier");
            }

            if (String.IsNullOrEmpty(key)) {
                return false;
            }

            bool result = false;
            byte[] buffer = StringUtils.DecodeBase64(r.Verifier);
            aes.Key = StringUtils.DecodeBase64(key);
            aes.IV = StringUtils.DecodeBase64(r.Nonce);
            using (ICryptoTransform decryptor = aes.CreateDecryptor()) {
                try {
                    byte[] decryptedBytes = decryptor.TransformFinalBlock(buffer, 0, buffer.Length);
                    string decryptedVerifier = Encoding.UTF8.GetString(decryptedBytes);
                    result = decryptedVerifier == r.Nonce;
                } catch (CryptographicException) {
                }
            }

            if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                LogManager.LogInfo(String.Format("TestRequestVerifier:{0}", result));
            }

            return result;
        }

        /// <summary>
        /// Looks up the pairing by the request's Id and verifies against its stored key. An unknown
        /// Id gives false. A null or malformed Id makes the Guid constructor throw, which
        /// ProcessRequest turns into a 400 response.
        /// </summary>
        private static bool VerifyRequest(HttpBrowserLinkerRequest request, Aes aes) {
            HttpBrowserLinkerInfo info = ConnectionManager.DataSource.GetHttpBrowserLinkerInfo(new Guid(request.Id));
            if (info == null) {
                return false;
            }
            return TestRequestVerifier(request, aes, info.AesKey);
        }

        #region Request Handlers

        /// <summary>
        /// Completes one HttpListener request. If the connection manager is not ready, the reply is
        /// 503 with no body. Otherwise the JSON body is deserialized into a request, processed, and
        /// the response is serialized back as JSON.
        /// </summary>
        private void DoRequestHandler(IAsyncResult r) {
            if (stopped) {
                return;
            }

            HttpListener listener = (HttpListener)r.AsyncState;
            HttpListenerContext context = listener.EndGetContext(r);
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;

            if (ConnectionManager.IsReady) {
                StringWriter sw = new StringWriter();
                if (request.Url.AbsolutePath.ToUpperInvariant().EndsWith("GETURLDATA")) {

                    /* Used on domain selection page */
                    response.ContentType = "text/html";

                    byte[] buffer = Encoding.UTF8.GetBytes(sw.ToString());
                    response.ContentLength64 = buffer.Length;
                    response.OutputStream.Write(buffer, 0, buffer.Length);

                    return;
                }

                JsonSerializer serializer = NewJsonSerializer();
                HttpBrowserLinkerRequest req = null;

                // The status starts as 200 and is replaced by 400 on a deserialization error or a
                // handler failure reported through ProcessRequest.
                response.StatusCode = (int)HttpStatusCode.OK;

                using (JsonTextReader sr = new JsonTextReader(new StreamReader(request.InputStream))) {
                    try {
                        // Only JsonSerializationException is caught here, answered with 400 and
                        // the exception text, which leaves req null so no JSON reply is added.
                        // Other exceptions leave this method and reach RequestHandler.
                        req = serializer.Deserialize<HttpBrowserLinkerRequest>(sr);
                    } catch (JsonSerializationException ex) {
                        byte[] buffer = Encoding.UTF8.GetBytes(ex + String.Empty);
                        response.StatusCode = (int)HttpStatusCode.BadRequest;
                        response.ContentLength64 = buffer.Length;
                        response.OutputStream.Write(buffer, 0, buffer.Length);
                    }
                }

                HttpBrowserLinkerResponse resp = null;
                if (req != null) {
                    resp = ProcessRequest(req, response);
                }

                response.ContentType = "application/json";
                if (resp != null) {
                    serializer.Serialize(sw, resp);
                    byte[] buffer = Encoding.UTF8.GetBytes(sw.ToString());
                    response.ContentLength64 = buffer.Length;
                    response.OutputStream.Write(buffer, 0, buffer.Length);
                }
            } else {
                response.StatusCode = (int)HttpStatusCode.ServiceUnavailable;
            }

            // Closing the output stream and the response ends the HTTP exchange so the extension
            // receives its reply.
            Stream output = response.OutputStream;
            output.Close();
            response.Close();
        }

        /// <summary>
        /// Returns the first data entry in ConnectionsCache whose UrlMain equals the given string
        /// exactly (case-sensitive), or null if there is none.
        /// </summary>
        private Connection FindDataEntryByUrl(string url) {
            foreach (Connection c in ConnectionManager.ConnectionsCache) {
                if (c.ConnectionType == ConnectionType.DataEntry && c.DataEntry.UrlMain == url) {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// Lists every extension-enabled entry with no URL filtering. Name, login, uuid and the
        /// HTML element names are sent, but no password. Name, Login and Uuid are encrypted after
        /// SetResponseVerifier with the response nonce as IV, while the element names go out as
        /// plain text.
        /// </summary>
        private void GetAllLoginsHandler(HttpBrowserLinkerRequest r, HttpBrowserLinkerResponse resp, Aes aes) {
            if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                LogManager.LogInfo("GetAllLoginsHandler");
            }

            if (!VerifyRequest(r, aes)) {
                return;
            }

            List<Connection> conns = SearchEntries().ToList();

            foreach (Connection e in conns) {
                string eUrl = e.Name;
                WebCredential credential = GetCredentials(e);
                // The uuid is the entry ID in hex. SetLoginHandler later parses the decrypted uuid
                // back with new Guid.
                string uuid = StringUtils.ToHexString(e.ID);

                HttpBrowserLinkerResponseEntry entry = new HttpBrowserLinkerResponseEntry {
                    Name = eUrl,
                    Login = credential.Username,
                    Uuid = uuid,
                    PasswordHtmlElementName = credential.PasswordElementName,
                    UsernameHtmlElementName = credential.UsernameElementName
                };

                resp.Entries.Add(entry);
            }

            resp.Success = true;
            resp.Id = r.Id;

            SetResponseVerifier(resp, aes);

            foreach (HttpBrowserLinkerResponseEntry entry in resp.Entries) {
                entry.Name = Encrypt(entry.Name, aes);
                entry.Login = Encrypt(entry.Login, aes);
                entry.Uuid = Encrypt(entry.Uuid, aes);
            }
        }

        /// <summary>
        /// Reads the user name, password and HTML field names of a connection. If
        /// GetMessageOpenSessionFormBrowserExtension reports usePM, an empty credential is returned
        /// without touching or preparing the entry. Otherwise the connection is touched and
        /// prepared before reading. WebBrowser connections give only a user name and password. Data
        /// entries use their Web* fields when they have a Web connection type, else the plain
        /// fields. Any other type leaves every value null.
        /// </summary>
        private WebCredential GetCredentials(Connection connection) {
            bool usePM;

            string promptMessage = ConnectionManager.GetMessageOpenSessionFormBrowserExtension(connection, out usePM);

            if (usePM) {
                return new WebCredential();
            }

            DataEntryConnectionTypeManager.TouchLoginCredentials(connection, promptMessage);

            connection = ConnectionManager.Prepare(connection, true, false, false, true, true);

            WebCredential result = new WebCredential();

            switch (connection.ConnectionType) {
                case ConnectionType.WebBrowser:
                    result.Username = connection.Web.UserName;
                    result.Password = connection.Web.Password;
                    break;
                case ConnectionType.DataEntry:
                    bool isWebBrowser = connection.DataEntry.ConnectionTypeInfos.Any(c => c.DataEntryConnectionType == DataEntryConnectionType.Web);
                    result.Username = isWebBrowser ? connection.DataEntry.WebUserName : connection.DataEntry.UserName;
                    result.Password = isWebBrowser ? connection.DataEntry.WebPassword : connection.DataEntry.Password;
                    result.UsernameElementName = isWebBrowser ? connection.DataEntry.WebUsernameHtmlElementName : connection.DataEntry.UsernameHtmlElementName;
                    result.PasswordElementName = isWebBrowser ? connection.DataEntry.WebPasswordHtmlElementName : connection.DataEntry.PasswordHtmlElementName;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Success is set before matching, so a verified request is successful even with a count of
        /// zero. The count is only ever 0 or 1 because GetSingleConnection reduces several matches
        /// to one, which may open the selection dialog even for a count request.
        /// </summary>
        private void GetLoginsCountHandler(HttpBrowserLinkerRequest r, HttpBrowserLinkerResponse resp, Aes aes) {
            if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                LogManager.LogInfo("GetLoginsCountHandler");
            }

            if (!VerifyRequest(r, aes)) {
                return;
            }
            resp.Success = true;
            resp.Id = r.Id;

            Connection[] matches = FindMatchingEntries(r, aes);

            Connection connection = GetSingleConnection(matches);

            if (connection == null) {
                matches = new Connection[] { };
            } else {
                matches = new Connection[] { connection };
            }

            resp.Count = matches.Length;

            SetResponseVerifier(resp, aes);
        }

        /// <summary>
        /// Returns at most one entry, including its password. If nothing matched, the vault is
        /// locked or the user cancelled, no entry, Success or verifier is set. All four text fields
        /// are encrypted with the response nonce after SetResponseVerifier.
        /// </summary>
        private void GetLoginsHandler(HttpBrowserLinkerRequest r, HttpBrowserLinkerResponse resp, Aes aes) {
            if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                LogManager.LogInfo("GetLoginsHandler");
            }

            if (!VerifyRequest(r, aes)) {
                return;
            }

            Connection[] matches = FindMatchingEntries(r, aes);

            Connection connection = GetSingleConnection(matches);

            if (connection == null) {
                matches = new Connection[0];
            } else {
                matches = new Connection[] { connection };
            }

            if (matches.Length > 0) {
                foreach (Connection e in matches) {
                    string eUrl = e.Name;
                    WebCredential credential = GetCredentials(e);
                    string uuid = StringUtils.ToHexString(e.ID);

                    HttpBrowserLinkerResponseEntry entry = new HttpBrowserLinkerResponseEntry {
                        Name = eUrl,
                        Login = credential.Username,
                        Password = credential.Password,
                        Uuid = uuid,
                        UsernameHtmlElementName = credential.UsernameElementName,
                        PasswordHtmlElementName = credential.PasswordElementName
                    };

                    resp.Entries.Add(entry);
                }

                resp.Success = true;
                resp.Id = r.Id;

                SetResponseVerifier(resp, aes);

                foreach (HttpBrowserLinkerResponseEntry entry in resp.Entries) {
                    entry.Name = Encrypt(entry.Name, aes);
                    entry.Login = Encrypt(entry.Login, aes);
                    entry.Uuid = Encrypt(entry.Uuid, aes);
                    entry.Password = Encrypt(entry.Password, aes);
                }
            }
        }



        /// <summary>
        /// Returns null while the vault is locked or when nothing matches, and returns a single
        /// match directly. For two or more matches, it shows a modal, top-most selection form
        /// through ThreadManager.Invoke; cancelling returns null. The choice is written to the
        /// captured local inside the delegate and read after Invoke returns, so it is non-null only
        /// if the delegate has run by then.
        /// </summary>
        private Connection GetSingleConnection(IEnumerable<Connection> connections) {
            if (LockManager.IsLocked) {
                return null;
            }
            // ToList keeps the possibly lazy sequence from being enumerated again by Count, First
            // and ToArray.
            connections = connections.ToList();
            int count = connections.Count();
            if (count == 0) {
                return null;
            }
            Connection connection = null;
            if (count == 1) {
                connection = connections.First();
                LogManager.LogCredentialsSentToPlugin(connection);
                return connection;
            }

            MethodInvoker invoker = delegate {
                using (FrmSelectConnection frm = new FrmSelectConnection()) {
                    frm.TopMost = true;
                    frm.ShowInTaskbar = true;
                    frm.LoadConnectionList(connections.ToArray());
                    frm.ShowDialog();
                    if (frm.DialogResult != DialogResult.OK) {
                        return;
                    }
                    LogManager.LogCredentialsSentToPlugin(frm.CurrentItem);
                    connection = frm.CurrentItem;
                }
            };

            ThreadManager.Invoke(invoker);
            if (connection != null) {
                LogManager.LogCredentialsSentToPlugin(connection);
            }

            return connection;
        }

        /// <summary>
        /// A new AesManaged in CBC mode with PKCS7 padding is created per request, so no key or IV
        /// carries over between requests; the handler's verification step loads them. An unknown
        /// RequestType, or any exception from the handler, puts the message into Error and sets
        /// 400, and the response object is still returned to be serialized.
        /// </summary>
        private HttpBrowserLinkerResponse ProcessRequest(HttpBrowserLinkerRequest r, HttpListenerResponse resp) {
            HttpBrowserLinkerResponse result = new HttpBrowserLinkerResponse(r.RequestType);

            using (AesManaged aes = new AesManaged {
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            }) {

                RequestHandler handler;
                if (handlers.TryGetValue(r.RequestType, out handler)) {
                    try {
                        handler(r, result, aes);
                    } catch (Exception ex) {
                        result.Error = ex + String.Empty;
                        resp.StatusCode = (int)HttpStatusCode.BadRequest;
                    }
                } else {
                    result.Error = "Unknown command: " + r.RequestType;
                    resp.StatusCode = (int)HttpStatusCode.BadRequest;
                }
            }
            return result;
        }

        /// <summary>
        /// Listener callback. HttpListenerException is ignored, which covers the listener being
        /// aborted by StopHttp. Any other exception is shown to the user as an error message.
        /// </summary>
        private void RequestHandler(IAsyncResult r) {
            try {
                DoRequestHandler(r);
            } catch (HttpListenerException) {
            } catch (Exception ex) {
                UIManager.ShowErrorMessage(MsgResources.RequestHandlerFailed + ex, false);
            }
        }

        /// <summary>
        /// Keeps a single BeginGetContext pending and blocks on its wait handle until a request
        /// arrives, then starts the next one. It exits once stopped is true.
        /// ThreadInterruptedException is swallowed, and listener errors are shown to the user
        /// without ending the loop.
        /// </summary>
        private void Run() {

            while (!stopped) {
                try {
                    IAsyncResult result = listener.BeginGetContext(RequestHandler, listener);
                    result.AsyncWaitHandle.WaitOne();
                    result.AsyncWaitHandle.Close();
                } catch (ThreadInterruptedException) {
                } catch (HttpListenerException ex) {
                    UIManager.ShowErrorMessage(MsgResources.UnableToPprocessRequest + ex, false);
                }
            }
        }

        /// <summary>
        /// Saves a login sent by the extension. With a uuid, the existing entry is compared, and
        /// after a notification and confirmation its DataEntry user name and password are replaced.
        /// Without a uuid, the data entry whose UrlMain equals the page host is reused, or a new
        /// DataEntry named after the host is created; it is then filled and saved. Once the request
        /// is verified and decrypted, Success is set even if the user declines the update.
        /// </summary>
        private void SetLoginHandler(HttpBrowserLinkerRequest request, HttpBrowserLinkerResponse response, Aes aes) {
            if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                LogManager.LogInfo("SetLoginHandler");
            }

            if (!VerifyRequest(request, aes)) {

                return;
            }

            string websitePath = null;
            Guid? uuid = null;
            string realm = null;
            string host = GetHost(Decrypt(request.Url, aes));

            if (request.SubmitUrl != null) {
                websitePath = GetHost(Decrypt(request.SubmitUrl, aes));
            }
            if (request.Realm != null) {
                realm = Decrypt(request.Realm, aes);
            }

            string login = Decrypt(request.Login, aes);
            string password = Decrypt(request.Password, aes);

            if (request.Uuid != null) {
                // The decrypted uuid must parse as a Guid (hex as produced by the login handlers);
                // otherwise the constructor throws and ProcessRequest answers 400.
                uuid = new Guid(Decrypt(request.Uuid, aes));
            }





            if (uuid != null) {
                Connection entry = FindConnection(uuid.Value);
                WebCredential credential = GetCredentials(entry);

                if ((credential.Username != login || credential.Password != password)) {
                    ShowNotification(String.Format(MsgResources.XYouHaveAnEntryChangePromptWaitingClickToActivate, request.Id), delegate {
                        (UIManager.FrmMainAsForm()).Activate();
                    });

                    // The notification only points the user to the main window; the modal
                    // confirmation that follows decides whether the entry is changed.
                    bool yes = UIManager.ShowConfirmationMessage(String.Format(MsgResources.DoYouWantToUpdateTheInformationInXY, host, credential.Username));
                    if (yes) {
                        entry.DataEntry.UserName = login;
                        entry.DataEntry.Password = password;
                        DataEntryConnectionTypeManager.TouchLoginCredentials(entry, null);
                        RefreshView();
                    }

                }
            } else {
                Connection entry = FindDataEntryByUrl(host);
                if (entry == null) {
                    entry = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, false);
                    entry.Name = host;
                    entry.DataEntry.Url = host;
                }

                entry.DataEntry.UserName = login;
                entry.DataEntry.Password = password;

                // Only the realm branch changes anything. The stored Realm of this request's
                // pairing is replaced when the extension sends a different one.
                if ((websitePath != null && host != websitePath) || realm != null) {
                    if (realm != null) {
                        HttpBrowserLinkerInfo entryInfo = ConnectionManager.DataSource.GetHttpBrowserLinkerInfo(new Guid(request.Id));
                        if (entryInfo != null) {
                            if (entryInfo.Realm != realm) {
                                entryInfo.Realm = realm;


                            }


                        }
                    }

                }
                AddConnection(entry);
                RefreshView();
            }

            response.Success = true;
            response.Id = request.Id;

            SetResponseVerifier(response, aes);
        }

        #endregion

        /// <summary>
        /// Returns false when already started. Otherwise it returns whether HttpListener is
        /// supported on this system, which is also the return value when setting up the listener
        /// throws, since that exception is only logged.
        /// </summary>
        private bool StartHttp() {
            if (httpThread != null) {
                return false;
            }

            bool supported = HttpListener.IsSupported;
            if (supported) {
                try {
                    // Dictionary.Add throws on a duplicate key; any such error is caught below and
                    // logged.
                    handlers.Add("test-associate", TestAssociateHandler);
                    handlers.Add("associate", AssociateHandler);
                    handlers.Add("get-logins", GetLoginsHandler);
                    handlers.Add("get-logins-count", GetLoginsCountHandler);
                    handlers.Add("get-all-logins", GetAllLoginsHandler);
                    handlers.Add("set-login", SetLoginHandler);


                    listener = new HttpListener();
                    // The port comes from the application descriptor, and the prefix binds to
                    // localhost only.
                    listener.Prefixes.Add(HttpPrefix + ApplicationManager.Descriptor.HttpBrowserLinkerPort + "/");
                    listener.Start();

                    if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                        LogManager.LogInfo(string.Format("HttpListener listing at {0}", listener.Prefixes.FirstOrDefault()));
                    }

                    // Run executes on this dedicated thread so waiting for requests does not block
                    // the caller.
                    httpThread = new Thread(Run);
                    httpThread.Start();

                    if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                        LogManager.LogInfo("HttpListener thread started.");
                    }
                } catch (Exception ex) {
                    LogManager.LogDebugError(ex);
                }
            } else {
                LogManager.LogSilentError(MsgResources.TheNETHttpListenerIsNotSupportedOnYourOS);
            }

            return supported;
        }

        /// <summary>
        /// Clears the handler table first, so any request still being processed finds no handler.
        /// It then sets stopped so Run and DoRequestHandler exit, aborts the listener to end the
        /// pending BeginGetContext, and aborts and forgets the thread. Errors are logged silently.
        /// </summary>
        private void StopHttp() {
            try {
                handlers.Clear();

                stopped = true;
                if (listener != null) {
                    listener.Abort();
                }
                if (httpThread != null) {
                    httpThread.Abort();
                    httpThread = null;
                }
            } catch (Exception ex) {
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// Checks that the extension's stored pairing Id and key are still valid. On success it
        /// returns Success, the Id and a fresh verifier; on failure the response carries none of
        /// these.
        /// </summary>
        private void TestAssociateHandler(HttpBrowserLinkerRequest request, HttpBrowserLinkerResponse response, Aes aes) {
            if (!VerifyRequest(request, aes)) {
                if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                    LogManager.LogInfo("TestAssociateHandler: Failed");
                }
                return;
            }

            if (OptionManager.Options.IsDebugLevel(DebugLevel.HttpBrowserLinker)) {
                LogManager.LogInfo("TestAssociateHandler: Succeed");
            }

            response.Success = true;
            response.Id = request.Id;

            SetResponseVerifier(response, aes);
        }

        #region Internal classes

        /// <summary>
        /// Plain holder for the values GetCredentials reads; every property stays null when
        /// GetCredentials takes the usePM path.
        /// </summary>
        private class WebCredential {
            public string Password { get; set; }
            public string PasswordElementName { get; set; }
            public string Username { get; set; }
            public string UsernameElementName { get; set; }
        }

        #endregion
    }
}
