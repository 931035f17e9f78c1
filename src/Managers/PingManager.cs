/*
 * Tracks whether saved connections are reachable and offers related network helpers.
 * CheckIsOnlineAsync filters the given connections (or the cached ones) into a shared list of
 * CheckOnlineInfo, then one BackgroundWorker pings or port-scans each entry in turn. Each result
 * is reported back through progress, stored in the locked status table keyed by connection ID, and
 * pushed to the main connection view; GetIsOnlineResult reads that table later. Synchronous checks
 * go through IsOnline, which chooses a repeated ICMP ping or a TCP connect. The remaining helpers
 * resolve host names and addresses, read the local and public IP, look up a MAC address through
 * ARP, and send Wake-on-LAN packets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class PingManager
    {
        /// <summary>
        /// Maps connection ID to the last ConnectionIsAvailable result. SetIsOnlineStatus writes it
        /// and GetIsOnlineResult reads it, and both do so under a Monitor lock on the table itself.
        /// </summary>
        static readonly Hashtable status = new Hashtable();
        /// <summary>
        /// Work list filled by CheckIsOnlineAsync. BackgroundWorkerDoWork copies it to an array
        /// before walking it, so clearing the list for a later call does not change the batch
        /// already running.
        /// </summary>
        static readonly List<CheckOnlineInfo> checkOnlineInfoList = new List<CheckOnlineInfo>();

        /// <summary>
        /// Created on first use by InitBackgroundWorker. There is only one instance, so the IsBusy
        /// check in CheckIsOnlineAsync allows one batch at a time.
        /// </summary>
        static BackgroundWorker backgroundWorker;

        /// <summary>
        /// Filled by the first read of HostName and reused afterwards.
        /// </summary>
        static string hostName;
        /// <summary>
        /// Stays null until PublicIP is first read. After a failed lookup it holds an empty string,
        /// which is also cached, so the lookup is not tried again.
        /// </summary>
        static string publicIP;

        public static bool CheckForServerAvailability
        {
            get
            {
                return OptionManager.Options.CheckForServerAvailability;
            }
        }

        public static string HostName
        {
            get
            {
                if (String.IsNullOrEmpty(hostName))
                {
                    hostName = Dns.GetHostName();
                }
                return hostName;
            }
        }

        /// <summary>
        /// Return the IP4 Address of the Host
        /// </summary>
        /// <returns>IP4 of the Host</returns>
        public static string LocalIP
        {
            get
            {
                // Returns the first IPv4 (InterNetwork) address of this machine, or an empty
                // string if DNS lists none.
                var hostEntry = Dns.GetHostEntry(HostName);
                foreach (IPAddress t in hostEntry.AddressList)
                {
                    if (t.AddressFamily.ToString() == "InterNetwork")
                    {
                        return t.ToString();
                    }
                }
                return string.Empty;
            }
        }

        public static string PublicIP
        {
            get
            {
                if (publicIP == null)
                {
                    try
                    {
                        // The remote page is fetched only once, because the result is cached in
                        // publicIP whether it succeeds or fails.
                        WebRequest request = WebRequest.Create("http://checkip.dyndns.org/");
                        using (WebResponse response = request.GetResponse())
                        using (Stream stream = response.GetResponseStream())
                        {
                            if (stream == null) return string.Empty;
                            using (var streamReader = new StreamReader(stream))
                            {
                                string text = streamReader.ReadToEnd();
                                int first = text.IndexOf("Address: ") + 9;
                                int last = text.LastIndexOf("</body>", System.StringComparison.Ordinal);
                                publicIP = text.Substring(first, last - first);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Any network or parsing failure is logged and leaves an empty string
                        // cached.
                        LogManager.LogDebugError(exception);
                        publicIP = string.Empty;
                    }
                }
                return publicIP;
            }
        }

        public static bool CanCheckIsOnline(Connection connection)
        {
            if (connection == null)
                return false;

            // A per-connection mode of On or Off overrides the global option; any other mode falls
            // back to the global CheckForServerAvailability setting.
            if (connection.PingConnectionMode == PingConnectionMode.On)
                return true;

            if (connection.PingConnectionMode == PingConnectionMode.Off)
                return false;
            
            return CheckForServerAvailability;
        }

        public static void CancelCheckIsOnlineAsync()
        {
            if (backgroundWorker == null)
                return;

            // This only requests cancellation. DoWork checks CancellationPending between entries,
            // so the check already in progress still finishes.
            backgroundWorker.CancelAsync();
        }

        public static void CheckIsOnlineAsync(Connection connection)
        {
            if (connection == null)
                return;

            CheckIsOnlineAsync(new Connection[]{connection});
        }

        public static void CheckIsOnlineAsync(Connection[] connections = null)
        {
            // A null argument means every cached connection.
            if (connections == null)
                connections = ConnectionManager.ConnectionsCache;

            // The list is cleared before any early return, so a call that is skipped leaves no
            // stale entries behind.
            checkOnlineInfoList.Clear();
            // No check is made at all on a machine with this exact name.
            if (Environment.MachineName == "LABPC100.example")
                return;

            if (backgroundWorker == null)
                InitBackgroundWorker();
            
            // Returns quietly if a batch is already running, the global option is off, or the UI
            // is not loaded. With the global option off, even connections whose mode is On are not
            // checked by this path.
            if (backgroundWorker == null || backgroundWorker.IsBusy || !CheckForServerAvailability || !UIManager.Loaded)
                return;

            foreach (Connection connection in connections)
            {
                if (connection == null)
                    continue;

                if (String.IsNullOrEmpty(connection.Host))
                    continue;

                if (!CanCheckIsOnline(connection))
                    continue;

                // The worker reads only the ID, group, type and parameters stored here, not the
                // Connection object.
                var checkOnlineInfo = new CheckOnlineInfo(connection.ID, connection.GroupMain, connection.ConnectionType, connection.ToIsOnlineParameters());

                checkOnlineInfoList.Add(checkOnlineInfo);
            }

            if (checkOnlineInfoList.Count == 0)
                return;
            
            // The progress indicator is shown before the worker starts, and
            // BackgroundWorkerRunWorkerCompleted hides it again.
            UIManager.FrmMain.ShowWorkInProgress();
            backgroundWorker.RunWorkerAsync();            
        }

        /// <summary>
        /// Execute a socket port scan on the specified host using a timeout value (in seconds).
        /// </summary>
        public static bool ExecutePortScan(string host, int port, int timeout)
        {
            // The timeout is in seconds: a timeout of 3 waits at most 3 s for the connect. Returns
            // false on timeout or on any connect error, and true only when EndConnect succeeds.
            using (TcpClient client = new TcpClient())
            {
                IAsyncResult result = client.BeginConnect(host, port, null, null);
                WaitHandle handle = result.AsyncWaitHandle;

                try
                {
                    if (!result.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, timeout), false))
                    {
                        client.Close();
                        return false;
                    }

                    client.EndConnect(result);
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    // The wait handle is closed on every path, including the early false returns.
                    handle.Close();
                }

            }

            return true;
        }

        public static bool ExecutePortScan(string host, int port)
        {
            // This is a blocking connect with no timeout of its own. Only SocketException is
            // caught, so other exceptions reach the caller, and IsOnlinePortScan catches them to
            // try a resolved address instead.
            var client = new TcpClient();
            try
            {
                client.Connect(host, port);
                NetworkStream stream = client.GetStream();
                stream.Close();
                client.Close();
            }
            catch (SocketException)
            {
                return false;
            }

            return true;
        }

        public static string GetHostName(string host, bool showErrorMessage = false)
        {
            try
            {
                IPAddress hostIP;
                // Only input that parses as an IP address is reverse-resolved; a name is returned
                // unchanged. If the lookup fails, the host is returned as given when
                // showErrorMessage is false; otherwise an error is shown and null is returned.
                if (IPAddress.TryParse(host, out hostIP))
                {
                    IPHostEntry entry = System.Net.Dns.GetHostEntry(hostIP.ToString());
                    host = entry.HostName;
                }
                return host;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                if (showErrorMessage)
                    UIManager.ShowErrorMessage(MsgResources.UnableToResolveHostName + host, false);
                else
                    return host;
            }

            return null;
        }

        public static bool GetIsNetworkAvailable()
        {
            try
            {
                return NetworkInterface.GetIsNetworkAvailable();
            }
            catch (Exception ex)
            {
                // Any exception is logged and treated as no network being available.
                LogManager.LogDebugError(ex);
            }

            return false;
        }

        public static ConnectionIsAvailable GetIsOnlineResult(Connection connection)
        {
            // Returns Undefined when checks do not apply to this connection. Returns Unavailable
            // when its type does not support ping or when no result has been recorded for its ID
            // yet. Otherwise returns the last stored result.
            if (connection == null)
                return ConnectionIsAvailable.Undefined;

            if (!CanCheckIsOnline(connection))
                return ConnectionIsAvailable.Undefined;

            if (!ConnectionTypeManager.SupportPing(connection.ConnectionType, connection.ConnectionSubType))
                return ConnectionIsAvailable.Unavailable;

            bool locked = false;

            try
            {
                // The ref locked form lets the finally block exit the monitor only if it was
                // actually entered.
                Monitor.Enter(status, ref locked);

                if (!status.ContainsKey(connection.ID))
                    return ConnectionIsAvailable.Unavailable;

                return (ConnectionIsAvailable) status[connection.ID];
            }
            finally
            {
                if (locked)
                {
                    Monitor.Exit(status);
                }
            }
        }

        public static string GetMACAddress(string host)
        {
            // Returns an empty string for an empty host and null when there is no ARP reply or an
            // error occurs. The MAC is formatted as colon-separated hex; for example, bytes
            // 00-1A-2B-3C-4D-5E become "00:1A:2B:3C:4D:5E".
            if (String.IsNullOrEmpty(host))
                return String.Empty;

            try
            {
                var rgsHosts = new string[3];

                // The loopback address is replaced by a fixed host name before the lookup.
                if (host == "127.0.0.1")
                    host = "devhost102.example";

                var iphostentry = Dns.GetHostByName(host);
                IPAddress[] addr = iphostentry.AddressList;

                foreach (IPAddress ipaddress in addr)
                {
                    rgsHosts[1] = ipaddress.ToString();

                    var pMacAddr = new byte[6];
                    int iLen = pMacAddr.Length;

                    // The IPv4 address is passed to SendARP as a 32-bit integer taken from the
                    // Address property.
                    int dwIPAddr = (int)ipaddress.Address; // 4 bytes
                    int r = WinAPI.SendARP(dwIPAddr, 0, pMacAddr, ref iLen);

                    // valid adapter
                    string s1;
                    string sMac;
                    // An all-zero buffer means SendARP wrote no hardware address, so null is
                    // returned.
                    if ((s1 = BitConverter.ToString(pMacAddr, 0, 6)) == "00-00-00-00-00-00")
                        return null;

                    sMac = s1.Replace("-", ":");
                    return sMac;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }

            return null;
        }

        public static bool IsOnline(IsOnlineParameters parameters)
        {
            // Default and Ping both use the repeated ping; an unknown method counts as not online.
            switch (parameters.Method)
            {
                case PingConnectionMethod.Default:
                    return IsOnlinePing(parameters);
                case PingConnectionMethod.Ping:
                    return IsOnlinePing(parameters);
                case PingConnectionMethod.PortScan:
                    return IsOnlinePortScan(parameters);
                default:
                    return false;
            }
        }

        public static string IsOnlineAlternateHostList(Connection connection, IEnumerable<string> alternateHostList, PingConnectionMethod method)
        {
            // Tries each alternate host in order with the given method and returns the first that
            // answers, or null if none does. Each entry is expanded through VariableManager using
            // this connection's values.
            IsOnlineParameters parameters = connection.ToIsOnlineParameters();
            parameters.Method = method;            
            
            foreach (string one in alternateHostList)
            {
                string host = VariableManager.FormatAddhoc(one, false, connection, 0);

                string pingResult = MsgResources.PingingHostSpace + host;

                if (parameters.Method == PingConnectionMethod.PortScan)
                {
                    pingResult = MsgResources.ScanningPortSpace + host;
                }
                
                UIManager.ShowWaitProgress(pingResult);

                try
                {
                    // DoEvents and the 300 ms pause let the wait message paint before the blocking
                    // check runs on this thread.
                    Application.DoEvents();
                    UIManager.Sleep(300);

                    parameters.Host = host;
                    // Clearing the cached address makes ExecutePing resolve the new host instead
                    // of reusing the previous host's address.
                    parameters.ResolvedHostIP = null;
                    if (IsOnline(parameters))
                        return host;
                }
                finally
                {
                    // The wait message is hidden even when the check throws.
                    UIManager.HideWaitProgress();
                }
            }

            return null;
        }

        public static bool IsUrlOnline(string url)
        {
            try
            {
                var request = (HttpWebRequest) WebRequest.Create(url);
                // Returns true only for HTTP 200 within 2000 ms. Any exception, including the one
                // GetResponse raises for error status codes, gives false.
                request.Timeout = 2000;
                using (var response = (HttpWebResponse) request.GetResponse())
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                        return true;
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsValidIP(string fromIp)
        {
            try
            {
                // Any string that IPAddress.Parse accepts counts as valid, IPv6 included.
                IPAddress address = IPAddress.Parse(fromIp);
                return !String.IsNullOrEmpty(address.ToString());
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Return the IP4 Address of the Host
        /// </summary>
        /// <returns>IP4 of the Host</returns>
        public static IPAddress ResolveHostIP(string host)
        {
            // A literal IP is returned as parsed, IPv6 included. Otherwise any port is stripped,
            // DNS is queried, and the first IPv4 address is returned, or else the first address of
            // any family. DNS failures propagate; ExecutePing and IsOnlinePortScan catch them.
            if (String.IsNullOrEmpty(host))
                return null;
            
            IPAddress ip;
            try
            {
                ip = IPAddress.Parse(host);
            }
            catch
            {
                IPHostEntry entry = Dns.GetHostEntry(BusinessHelper.TrimPort(host));

                foreach (IPAddress one in entry.AddressList)
                {
                    if (one.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ip = one;
                        return ip;
                    }
                }

                return entry.AddressList[0];
            }

            return ip;
        }

        /// <summary>
        /// A string that contains a MAC-48/EUI-48 hardware address in hexadecimal format using either of these formats: xx:xx:xx:xx:xx:xx or xx-xx-xx-xx-xx-xx.
        /// </summary>
        /// <param name="macAddress"></param>
        /// <param name="broadcastIPAddress"></param>
        public static bool WakeUp(string macAddress, IPAddress broadcastIPAddress = null)
        {
            if (String.IsNullOrEmpty(macAddress))
                return false;

            try
            {
                // Dashes are turned into colons first, so both formats reach the same regex and
                // split. For example, "00-1A-2B-3C-4D-5E" becomes the bytes 0x00, 0x1A, 0x2B,
                // 0x3C, 0x4D, 0x5E.
                macAddress = macAddress.Replace("-", ":");

                var regex = new Regex(@"([\dA-Fa-f]{2})(:[A-Fa-f\d]{2}){5}");

                if (!regex.IsMatch(macAddress))
                {
                    // A badly formed address shows an error to the user and returns false without
                    // sending anything.
                    UIManager.ShowErrorMessage(String.Format(MsgResources.MACAddressMustContain6BytesSeparatedByColonX, nameof(macAddress)), false);
                    return false;
                }

                string[] macBytes = macAddress.Split(':');

                var macAddressBytes = new byte[6];
                for (int i = 0; i < 6; i++)
                    macAddressBytes[i] = Byte.Parse(macBytes[i], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);


                return ExecuteWakeUp(macAddressBytes, broadcastIPAddress);
            }
            catch (Exception exception)
            {
                // Any exception, such as a parse error, is logged and reported as false.
                LogManager.LogSilentError(exception, true);
                LogManager.LogDebug("WakeOnLAN failed, macAddress " + macAddress + " may be bad.", DebugLevel.Debug);
                return false;
            }
        }

        static void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. Each entry gets one ping or one port scan with no
            // retries, unlike IsOnlinePing. Each result goes out through ReportProgress, so the
            // status table and the view are updated in the progress handler rather than here.
            CheckOnlineInfo[] checkOnlineInfoArray = checkOnlineInfoList.ToArray();

            foreach (CheckOnlineInfo checkOnlineInfo in checkOnlineInfoArray)
            {
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                IsOnlineParameters parameters = checkOnlineInfo.Parameters;

                if (parameters.Method == PingConnectionMethod.PortScan)
                {
                    // Uses the Port field and the host as stored, without the port extraction that
                    // IsOnlinePortScan performs.
                    checkOnlineInfo.ConnectionIsAvailable = ExecutePortScan(parameters);
                }
                else
                {
                    checkOnlineInfo.ConnectionIsAvailable = ExecutePing(parameters);
                }

                backgroundWorker.ReportProgress(0, checkOnlineInfo);
            }
        }

        static void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Stores the result first, then finds the view item by ID and group and the connection
            // by ID, and refreshes that item's ping status.
            var checkOnlineInfo = e.UserState as CheckOnlineInfo;

            if (checkOnlineInfo == null)
                return;

            SetIsOnlineStatus(checkOnlineInfo);

            object item = UIManager.FrmMain.CurrentAllConnectionViewFrame.FindItem(checkOnlineInfo.ID, checkOnlineInfo.GroupName);
            Connection connection = ConnectionManager.FindConnection(checkOnlineInfo.ID);

            UIManager.FrmMain.CurrentAllConnectionViewFrame.RefreshPingStatus(connection, item);
        }

        static void BackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Hides the progress indicator unless the main form is already disposed; any
                // exception here is ignored.
                if (UIManager.FrmMain.ToForm().IsDisposed)
                    return;

                UIManager.FrmMain.HideWorkInProgress();
            }
            catch
            {
            }
        }

        static ConnectionIsAvailable ExecutePing(IsOnlineParameters parameters)
        {
            // An empty host gives Unavailable. A failed resolve or a ping exception gives Offline.
            // A Success reply gives Online and any other status gives Offline.
            string host = BusinessHelper.TrimPort(parameters.Host);
            if (String.IsNullOrEmpty(host))
                return ConnectionIsAvailable.Unavailable;

            IPAddress ip;

            try
            {
                // The resolved address is cached in the parameters, so repeated calls from
                // IsOnlinePing resolve only once.
                if (parameters.ResolvedHostIP == null)
                    parameters.ResolvedHostIP = ResolveHostIP(host);

                ip = parameters.ResolvedHostIP;
            }
            catch(Exception)
            {
                return ConnectionIsAvailable.Offline;
            }

            try
            {
                // PingTimeout is passed as the Ping.Send timeout, which is in milliseconds.
                PingReply reply = new Ping().Send(ip, parameters.PingTimeout);

                if (reply == null)
                    return ConnectionIsAvailable.Unavailable;

                bool isOnline = reply.Status == IPStatus.Success;

                if (isOnline)
                    return ConnectionIsAvailable.Online;

                return ConnectionIsAvailable.Offline;
            }
            catch (Exception)
            {
                return ConnectionIsAvailable.Offline;
            }
        }

        static ConnectionIsAvailable ExecutePortScan(IsOnlineParameters parameters)
        {
            // Returns Online if a TCP connect to the host and Port succeeds, Offline if it fails,
            // and Unavailable if the host is empty.
            if (String.IsNullOrEmpty(parameters.Host))
                return ConnectionIsAvailable.Unavailable;

            if (ExecutePortScan(parameters.Host, parameters.Port))
                return ConnectionIsAvailable.Online;

            return ConnectionIsAvailable.Offline;
        }

        /// <summary>
        /// Execute a socket port scan on the specified address.
        /// </summary>
        static bool ExecutePortScan(IPAddress address, int port)
        {
            // Behaves the same as the string overload but connects to an already resolved address.
            var client = new TcpClient();
            try
            {
                client.Connect(address, port);
                NetworkStream stream = client.GetStream();
                stream.Close();
                client.Close();
            }
            catch (SocketException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends a Wake-on-LAN packet for a 6-byte MAC-48/EUI-48 hardware address.
        /// </summary>
        static bool ExecuteWakeUp(byte[] macAddress, IPAddress ipaddress = null)
        {
            if (macAddress == null)
                return false;

            if (macAddress.Length != 6)
                return false;

            // The magic packet is 6 bytes of 0xFF followed by the MAC repeated 16 times, 6 + 16 ×
            // 6 = 102 bytes.
            var packet = new List<byte>();

            int i;
            for (i = 0; i < 6; i++)
                packet.Add(0xff);

            for (i = 0; i < 16; i++)
                packet.AddRange(macAddress);

            var client = new UdpClient();

            IPAddress ip = ipaddress ?? IPAddress.Broadcast;

            client.Connect(ip, OptionManager.Options.WakeOnLanPort);
            client.Send(packet.ToArray(), packet.Count);

            // True means only that the send call returned; nothing confirms that the machine woke.
            return true;
        }

        static void InitBackgroundWorker()
        {
            // Both flags are required because CancelAsync and ReportProgress throw on a worker
            // that lacks them.
            backgroundWorker = new BackgroundWorker {WorkerSupportsCancellation = true, WorkerReportsProgress = true};
            backgroundWorker.RunWorkerCompleted += BackgroundWorkerRunWorkerCompleted;
            backgroundWorker.DoWork += BackgroundWorkerDoWork;
            backgroundWorker.ProgressChanged += BackgroundWorkerProgressChanged;
        }

        private static bool IsOnlinePing(IsOnlineParameters parameters)
        {
            // Makes up to PacketCount single pings and returns true at the first Online. A
            // PacketCount of zero or less returns false without pinging.
            for (int i = 0; i < parameters.PacketCount; i++)
            {
                var isAvailable = ExecutePing(parameters);
                
                if (isAvailable == ConnectionIsAvailable.Online)
                    return true;
            }

            return false;
        }

        private static bool IsOnlinePortScan(IsOnlineParameters parameters)
        {
            //get the port number if there is one
            int port = BusinessHelper.ExtractPort(parameters.Host, -1);
            if (port < 1)
                port = parameters.Port;

            if (port < 1)
                return false;

            //try first with a string
            string hostWithoutPort = BusinessHelper.TrimPort(parameters.Host);
            try
            {
                // A SocketException here comes back as false with no retry. Only other exceptions
                // fall through to the attempt with a resolved address.
                return ExecutePortScan(hostWithoutPort, port);
            }
            catch (Exception exception)
            {
                LogManager.LogDebugError(exception);
            }

            //then if not resolved try a IPAddress
            try
            {
                IPAddress ipAddress = ResolveHostIP(hostWithoutPort);
                return ExecutePortScan(ipAddress, port);
            }
            catch (Exception exception)
            {
                LogManager.LogDebugError(exception);
                return false;
            }
        }

        static void SetIsOnlineStatus(CheckOnlineInfo checkOnlineInfo)
        {
            if (checkOnlineInfo == null)
                return;

            var locked = false;
            try
            {
                Monitor.Enter(status, ref locked);

                // Adds or overwrites the result for this ID, so the latest check always wins.
                status[checkOnlineInfo.ID] = checkOnlineInfo.ConnectionIsAvailable;
            }
            finally
            {
                if (locked)
                {
                    Monitor.Exit(status);
                }
            }
        }
    }    
}
