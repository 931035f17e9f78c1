/*
 * Keeps the registry of VPN types and controls each VPN's open and close. The static constructor
 * registers the built-in descriptors, each adding the opener it creates; lookups match an
 * application plus a subtype, with null and empty subtypes equal. OpenVPN runs the matching
 * opener, then records group use, waits for the tunnel or runs after-connect commands, and may
 * start an auto-close timer. CloseVPN keeps a shared count per VPN group, so a grouped VPN closes
 * only when its last user releases it or the close is forced. BeginUpdate and EndUpdate bracket a
 * span in which network interfaces are queried once and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class VPNManager
    {
        /// <summary>
        /// A timer ticking every minute, paired with the connection it may close; the timer's Tag
        /// points back here so the shared Tick handler can find MinutesElapsed.
        /// </summary>
        class VPNAutoCloseTimerInfo
        {
            private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

            public VPNAutoCloseTimerInfo(Connection connection)
            {
                this.timer.Tick += VPNAutoCloseTimerInfo_Tick;
                this.timer.Interval = 60000; //60 seconds.
                this.VPNConnection = connection;
                this.timer.Tag = this;
            }

            public int MinutesElapsed { get; set; }

            public Connection VPNConnection { get; private set; }

            /// <summary>
            /// After this, Start does nothing; callers remove the object from
            /// vpnAutoCloseTimerInfoList first, since CloseVPN reads VPNConnection.ID of every
            /// listed entry.
            /// </summary>
            public void Clear()
            {
                this.timer.Stop();
                this.timer.Dispose();
                this.timer = null;
                this.VPNConnection = null;
            }

            public void Start()
            {
                if (this.timer == null) return;
                this.timer.Start();
            }
        }

        /// <summary>
        /// Count is the number of connections using an open group VPN, starting at 1; VpnResult is
        /// the first open's result, returned to later members.
        /// </summary>
        class VPNGroupInfo
        {
            public VPNGroupInfo(string name, VpnResult vpnResult)
            {
                this.Name = name;
                this.Count = 1;
                this.VpnResult = vpnResult;
            }

            public int Count { get; set; }

            public string Name { get; private set; }

            public VpnResult VpnResult { get; private set; }
        }

        private static readonly List<VPNTypeDescriptor> descriptors = new List<VPNTypeDescriptor>();

        /// <summary>
        /// Holds, in the same order as descriptors, the opener each descriptor created.
        /// </summary>
        private static readonly List<VPNOpener> openers = new List<VPNOpener>();

        private static readonly List<VPNAutoCloseTimerInfo> vpnAutoCloseTimerInfoList = new List<VPNAutoCloseTimerInfo>();

        private static readonly List<VPNGroupInfo> vpnGroupInfos = new List<VPNGroupInfo>();

        /// <summary>
        /// Nesting depth of BeginUpdate; while above zero, FindNetworkInterface reuses
        /// networkInterfaceCache.
        /// </summary>
        private static int beginUpdate = 0;
        private static NetworkInterface[] networkInterfaceCache = null;

        static VPNManager()
        {
            // Registration order is lookup order: Find and FindOpener return the first match, so
            // built-in types win over add-ons registered later with the same application and
            // subtype.
            RegisterDescriptor(new ExistingSessionVPNTypeDescriptor());
            RegisterDescriptor(new ExistingGatewayVPNTypeDescriptor());
            RegisterDescriptor(new JumpHostVPNTypeDescriptor());
            RegisterDescriptor(new MicrosoftVPNTypeDescriptor());
            RegisterDescriptor(new CiscoVPNTypeDescriptor());
            RegisterDescriptor(new SonicWallVPNTypeDescriptor());
            RegisterDescriptor(new SSHVPNTypeDescriptor());
        }

        public static VPNTypeDescriptor[] Descriptors { get { return descriptors.ToArray(); } }

        /// <summary>
        /// Joins an already open group VPN: the group's Count goes up by one and its stored result
        /// is returned. Returns null for a null connection, no group name, or a group that is not
        /// open.
        /// </summary>
        public static VpnResult AddVPNGroupInfoAfterPing(Connection connection)
        {
            if (connection == null || string.IsNullOrEmpty(connection.VPN.VPNGroupName))
            {
                return null;
            }

            var vpnGroupName = connection.VPN.VPNGroupName;
            var vpnGroupInfo = GetVpnGroupInfo(vpnGroupName);
            if (vpnGroupInfo == null) return null;
            
            vpnGroupInfo.Count = vpnGroupInfo.Count + 1;
            return vpnGroupInfo.VpnResult;
        }

        /// <summary>
        /// Apply linked VPN on a connection.
        /// </summary>
        public static void ApplyInheritedVPN(Connection connection)
        {
            // Each parent group with an active mode overwrites the connection's VPN with a clone,
            // so the last qualifying group wins; with none, the VPN is unchanged.
            var parentGroups = GroupConnectionTypeManager.GetInheritedGroups(connection, true);
            foreach (var parentGroup in parentGroups)
            {
                if (parentGroup.VPN.Mode != VPNMode.Disabled
                    && parentGroup.VPN.Mode != VPNMode.Inherited)
                {
                    connection.VPN = parentGroup.VPN.Clone();
                }
            }
        }

        public static void BeginUpdate()
        {
            beginUpdate++;
        }

        /// <summary>
        /// Example: three connections share group G (Count 3); two non-forced calls leave Count 1,
        /// and the third removes G and closes the tunnel. A group that is not open returns true
        /// unless forced.
        /// </summary>
        public static bool CloseVPN(Connection connection, bool forceClose=false)
        {
            if (connection == null) return false;

            if (!string.IsNullOrEmpty(connection.VPN.VPNGroupName))
            {
                VPNGroupInfo vpnGroupInfo = GetVpnGroupInfo(connection.VPN.VPNGroupName);
                if (vpnGroupInfo == null && !forceClose)
                {
                    return true;
                }

                if (vpnGroupInfo != null && vpnGroupInfo.Count > 1 && !forceClose)
                {
                    vpnGroupInfo.Count = vpnGroupInfo.Count - 1;
                    return true;
                }
                else
                {
                    // Reached for the last user or a forced close; removing null is harmless when
                    // a forced close finds no group.
                    vpnGroupInfos.Remove(vpnGroupInfo);
                }
            }
          

            var opener = FindOpener(connection.VPN.Application, connection.VPN.ApplicationSubType);
            if (opener == null) return false;
            
            // Before-disconnect commands run while the tunnel is still up, so they can read its
            // adapter address.
            BeforeVpnClose(connection.VPN);

            var closed = opener.Close(connection.VPN.Name, connection.VPN);
            if (closed)
            {
                LogManager.LogVPNClosed(connection, connection.VPN);

                // Iterates backwards because entries are removed during the loop.
                for (var i = vpnAutoCloseTimerInfoList.Count - 1; i >= 0; i--)
                {
                    var info = vpnAutoCloseTimerInfoList[i];
                    if (info.VPNConnection.ID != connection.ID) continue;

                    vpnAutoCloseTimerInfoList.Remove(info);
                    info.Clear();

                }
                AfterVpnClose(connection.VPN);
            }
            return closed;
        }

        /// <summary>
        /// Uses the same group counting as the connection overload, driven by a stored open result;
        /// an unknown application returns false before any count changes.
        /// </summary>
        public static bool CloseVPN(VpnResult vpnResult, bool forceClose = false)
        {
            var opener = FindOpener(vpnResult.Application, vpnResult.ApplicationSubType);
            if (opener == null) return false;

            if (vpnResult.VPNConnection != null && !string.IsNullOrEmpty(vpnResult.VPNConnection.VPNGroupName))
            {
                VPNGroupInfo vpnGroupInfo = GetVpnGroupInfo(vpnResult.VPNConnection.VPNGroupName);
                if (vpnGroupInfo == null && !forceClose)
                {
                    return true;
                }

                if (vpnGroupInfo != null && vpnGroupInfo.Count > 1 && !forceClose)
                {
                    vpnGroupInfo.Count = vpnGroupInfo.Count - 1;
                    return true;
                }
                else
                {
                    vpnGroupInfos.Remove(vpnGroupInfo);
                }
            }

            BeforeVpnClose(vpnResult.VPNConnection);
            
            var closed = opener.Close(vpnResult.Name, vpnResult.VPNConnection);
            if (closed)
            {
                LogManager.LogVPNClosed(vpnResult.Connection2, vpnResult.VPNConnection);

                if (OfflineManager.IsOffline 
                    && vpnResult.VPNConnection != null
                    && vpnResult.VPNConnection.GoOnlineOnDisconnect)
                    OfflineManager.GoOnline();
            }
            AfterVpnClose(vpnResult.VPNConnection);

            return closed;
        }

        
        /// <summary>
        /// Clamping to zero stops an unmatched EndUpdate from leaving -1, which would keep the next
        /// BeginUpdate from enabling the cache.
        /// </summary>
        public static void EndUpdate()
        {
            beginUpdate--;
            if (beginUpdate < 1)
            {
                networkInterfaceCache = null;
                beginUpdate = 0;
            }
        }

        public static VPNTypeDescriptor Find(VPNApplication vpnApplication, string applicationSubType)
        {
            foreach (var descriptor in descriptors)
            {
                if (descriptor.Application != vpnApplication) continue;
                if (descriptor.ApplicationSubType.NullToEmpty() != applicationSubType.NullToEmpty()) continue;

                return descriptor;
            }
            return null;
        }

        public static NetworkInterface FindNetworkInterface(VPNConnection vpnConnection)
        {
            if (vpnConnection == null) return null;

            try
            {
                // Without an adapter name, the VPN's own name is used to find the adapter.
                var ethernetName = string.IsNullOrEmpty(vpnConnection.AdapterName) ? vpnConnection.Name : vpnConnection.AdapterName;
                NetworkInterface[] networkInterfaces;
                if (beginUpdate > 0)
                {
                    if (networkInterfaceCache == null) networkInterfaceCache = NetworkInterface.GetAllNetworkInterfaces();
                    networkInterfaces = networkInterfaceCache;
                }
                else
                {
                    networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                }

                // Matches the interface name or description, and returns only an adapter that is
                // up; otherwise null.
                return networkInterfaces.Where(n => n.Name == ethernetName|| n.Description == ethernetName).FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up);
            }
            catch (Exception exception)
            {
                LogManager.LogDebugError(exception);
                return null;
            }
        }

        public static string FindNetworkInterfaceIP(VPNConnection vpnConnection)
        {
            var networkInterface = FindNetworkInterface(vpnConnection);
            if (networkInterface == null)
                return null;

            var networkAdapterProperties = networkInterface.GetIPProperties();

            var unicastAddresses = networkAdapterProperties.UnicastAddresses;
            foreach (var uinfo in unicastAddresses)
            {
                if (uinfo.IPv4Mask == null || uinfo.IPv4Mask.ToString() == "0.0.0.0")
                {
                    continue;
                }

                return uinfo.Address.ToString();
            }
            return null;
        }

        /// <summary>
        /// Distinct non-empty group names in first-seen order; a null or empty input gives an empty
        /// array.
        /// </summary>
        public static string[] GetAllVPNGroupName(Connection[] connections)
        {
            if (ArrayUtils.IsNullOrEmpty(connections))
            {
                return new string[0];
            }

            List<string> vpnGroupNames = new List<string>();
            foreach (var connection in connections)
            {
                var vpnGroupName = connection.VPN.VPNGroupName;
                if (!string.IsNullOrEmpty(vpnGroupName))
                {
                    if (!vpnGroupNames.Exists(s => s == vpnGroupName))
                    {
                        vpnGroupNames.Add(vpnGroupName);
                    }
                }
            }
            return vpnGroupNames.ToArray();
        }

        public static OpenedConnection[] GetOpenedConnections()
        {
            List<OpenedConnection> openedConnections = new List<OpenedConnection>();
            foreach (var descriptor in descriptors)
            {
                var items = descriptor.GetOpenedConnections();
                if (!ArrayUtils.IsNullOrEmpty(items))
                {
                    openedConnections.AddRange(items);
                }

            }
            return openedConnections.ToArray();
        }

        /// <summary>
        /// The data source check is skipped when no data source settings are loaded.
        /// </summary>
        public static bool IsExcludedType(VPNTypeDescriptor descriptor)
        {
            if (OptionManager.Options.IsExludedType(descriptor.TypeID))
                return true;

            if (DataSourceManager.DataSourceSettings != null
                && DataSourceManager.DataSourceSettings.IsExludedType(descriptor.TypeID))
                return true;


            return false;
        }

        public static bool IsLinkableVPN(Connection connection)
        {
            if (connection == null) return false;

            return ConnectionTypeManager.SupportLinkableVPN(connection);
        }

        public static bool IsOpened(Connection connection)
        {
            var descriptor = Find(connection.VPN.Application, connection.VPN.ApplicationSubType);
            if (descriptor == null) return false;

            return descriptor.IsOpened(connection);
        }

        /// <summary>
        /// Follow-up work runs only when the result is opened and not already ready: going offline
        /// if configured, logging, group bookkeeping, AfterVpnOpen, and an auto-close timer.
        /// </summary>
        public static VpnResult OpenVPN(Connection connection)
        {
            var opener = FindOpener(connection.VPN.Application, connection.VPN.ApplicationSubType);
            if (opener == null) return null;
            
            var result = opener.Open(connection, connection.VPN);
            if (result != null && result.Opened && !result.Ready)
            {
                if (connection.VPN.GoOfflineOnConnect)
                    OfflineManager.GoOffline(ConnectionManager.DataSource);
            
			    LogManager.LogVPNOpened(connection);

                if (!string.IsNullOrEmpty(connection.VPN.VPNGroupName))
                {
                    AddVpnGroupInfo(connection, result);
                }

                AfterVpnOpen(connection.VPN);
                var autoCloseDelay = connection.VPN.CloseConnectionAfterTime;
                // Minutes: each tick adds one to MinutesElapsed, compared with this value in the
                // Tick handler; zero or less disables auto-close.
                if (autoCloseDelay > 0)
                {
                    var info = new VPNAutoCloseTimerInfo(connection);
                    vpnAutoCloseTimerInfoList.Add(info);
                    info.Start();
                }
            }
            return result;
        }

        /// <summary>
        /// Add-ons with a null or empty ID are ignored.
        /// </summary>
        public static void RegisterAddOn(IVPNAddOn vpnAddOn, bool isAddOn)
        {
            if (vpnAddOn == null || vpnAddOn.AddOnID == System.Guid.Empty) return;

            RegisterDescriptor(new AddOnVPNTypeDescriptor(vpnAddOn) { IsAddOn = isAddOn });
        }

        /// <summary>
        /// waitTime is in milliseconds and Delay in whole seconds, so 5500 becomes 5.
        /// </summary>
        public static void ShowWaitVPN(int waitTime)
        {
            using (var frmWaitingForVPN = new FrmWaitingForVPN())
            {
                frmWaitingForVPN.Delay = waitTime / 1000;
                frmWaitingForVPN.ShowDialog(UIManager.OwnerForm);
            }
        }

        public static bool SupportCredentials(VPNApplication vpnApplication, string applicationSubType)
        {
            var descriptor = Find(vpnApplication, applicationSubType);
            if (descriptor == null) return false;

            return descriptor.SupportCredentials;
        }



        /// <summary>
        /// The first opener of a group creates its entry with Count 1; later opens only raise
        /// Count.
        /// </summary>
        private static void AddVpnGroupInfo(Connection connection, VpnResult vpnResult)
        {
            var vpnGroupName = connection.VPN.VPNGroupName;
            VPNGroupInfo vpnGroupInfo = GetVpnGroupInfo(vpnGroupName);
            if (vpnGroupInfo == null)
            {
                vpnGroupInfos.Add(new VPNGroupInfo(vpnGroupName, vpnResult));
            }
            else
            {
                // to know how many connections are using this VPN Group.
                vpnGroupInfo.Count = vpnGroupInfo.Count + 1;
            }
        }

        private static void BeforeVpnOpen(VPNConnection vpnConnection)
        {
            
        }

        /// <summary>
        /// Time-based waiting, or an unset wait type, sleeps or shows a waiting form, except for
        /// gateways and for existing-session or SSH VPNs whose session is itself a VPN type.
        /// Otherwise, in the Enterprise edition only, it polls for the adapter address and runs the
        /// enabled after-connect commands.
        /// </summary>
        private static void AfterVpnOpen(VPNConnection vpnConnection)
        {
            if (vpnConnection == null) return;

            var ip = FindNetworkInterfaceIP(vpnConnection);
            if (vpnConnection.VPNConnectionWaitType == VPNConnectionWaitType.Time || vpnConnection.VPNConnectionWaitType == 0)
            {
                switch (vpnConnection.Application)
                {
                    case VPNApplication.Gateway: return;
                    case VPNApplication.ExistingSession:
                    case VPNApplication.SSH:
                        if (ConnectionManager.IsVPNType(vpnConnection.ExistingSessionID)) return;

                        break;
                }

				// Example: a 3-second global delay and a per-connection wait of 2 gives
				// 3*1000+500+2000 = 5500 ms; a value of -1 uses the global existing-session wait
				// instead, and 0 adds nothing.
				var time = OptionManager.Options.VPNOpenedDelay*1000+500;
                if (vpnConnection.ExistingSessionWaitTime > -1)
                {
                    if (vpnConnection.ExistingSessionWaitTime > 0)
                    {
                        time += vpnConnection.ExistingSessionWaitTime * 1000;
                    }
                }
                else if (vpnConnection.ExistingSessionWaitTime==-1 && OptionManager.Options.VPNExistingSessionWaitTime > 0)
                {
                    time += OptionManager.Options.VPNExistingSessionWaitTime * 1000;
                }

                // Over one second shows the waiting form; with no delays configured, time is 500
                // and it just sleeps.
                if (time > 1000)
                {
                    ShowWaitVPN(time);
                    return;
                }
                UIManager.Sleep(time);
            }
            else if (RegistrationManager.IsEnterpriseEdition)
            {
                var tryCount = 0;
                try
                {
                    var dt = DateTime.Now;
                    // The 600-try cap always applies, even when AdapterIPWaitTime is set longer.
                    while (string.IsNullOrEmpty(ip))
                    {
                        tryCount++;
                        ip = FindNetworkInterfaceIP(vpnConnection);
                        Thread.Sleep(100);
                        if (vpnConnection.AdapterIPWaitTime > 0)//we have wait in seconds
                        {
                            if ((DateTime.Now - dt).TotalSeconds > vpnConnection.AdapterIPWaitTime)
                                break;
                        }
                        if (tryCount > 600) // 60 seconds
                            break;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex);
                }
                // Commands still run when no address was found.
                ip = ip ?? "0.0.0.0";

                if (vpnConnection.IsAfterConnectCommandEnabled)
                {
                    // Each command's failure is only logged, so the rest still run.
                    Action<VPNConnectionCommand> action = (v) =>
                    {
                        try
                        {
                            BusinessHelper.RunCommandLine(v.GetAfterConnectCommand(ip), true, null, true, 0, v.RunAsAdmin, v.RunIn64Bits, true, 0);
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogSilentError(ex);
                        }
                    };

                    vpnConnection.VPNConnectionCommands.Where(v => v.IsAfterConnectCommandEnabled).ForEach(action);
                }
            }
        }

        private static void AfterVpnClose(VPNConnection vpnConnection)
        {
        }

        private static void BeforeVpnClose(VPNConnection vpnConnection)
        {
            if (vpnConnection == null) return;
            if (!RegistrationManager.IsEnterpriseEdition) return;

            if (vpnConnection.IsBeforeDisconnectCommandEnabled)
            {
                var ip = FindNetworkInterfaceIP(vpnConnection) ?? "0.0.0.0";

                Action<VPNConnectionCommand> action = (v) =>
                {
                    try
                    {
                        BusinessHelper.RunCommandLine(v.GetBeforeDisconnectCommand(ip), true, null, true, 0, v.RunAsAdmin, v.RunIn64Bits, true, 0);
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogSilentError(ex);
                    }
                };

                // Reversed, so the last-listed command runs first.
                Enumerable.Reverse(vpnConnection.VPNConnectionCommands).Where(v => v.IsBeforeDisconnectCommandEnabled).ForEach(action);
            }
        }

        /// <summary>
        /// Same matching as Find, over openers.
        /// </summary>
        private static VPNOpener FindOpener(VPNApplication vpnApplication, string applicationSubType)
        {
            foreach (var opener in openers)
            {
                if (opener.Application != vpnApplication) continue;
                if (opener.ApplicationSubType.NullToEmpty() != applicationSubType.NullToEmpty()) continue;
               
                return opener;
            }
            return null;
        }
        
        private static  VPNGroupInfo GetVpnGroupInfo(string vpnGroupName)
        {
            foreach (var vpnGroupInfo in vpnGroupInfos)
            {
                if (vpnGroupInfo.Name == vpnGroupName)
                {
                    return vpnGroupInfo;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Keeps descriptors and openers in step, one opener per descriptor.
        /// </summary>
        private static void RegisterDescriptor(VPNTypeDescriptor descriptor)
        {
            descriptors.Add(descriptor);
            openers.Add(descriptor.CreateOpener());
        }

        /// <summary>
        /// When MinutesElapsed reaches the limit, asks the user: Yes force-closes, Ignore restarts
        /// the count for another full period, Cancel drops this timer; any other result leaves it
        /// stopped.
        /// </summary>
        private static void VPNAutoCloseTimerInfo_Tick(object sender, EventArgs eventArgs)
        {
            var timer = sender as System.Windows.Forms.Timer;
            if (timer == null) return;

            var info = timer.Tag as VPNAutoCloseTimerInfo;
            if (info == null) return;

            info.MinutesElapsed++;
            if (info.VPNConnection.VPN.CloseConnectionAfterTime > info.MinutesElapsed) return;

            using (var form = new FrmVPNAutocloseConfirmation(info.VPNConnection))
            {
                // Stopped before the modal dialog so ticks during it cannot open more dialogs.
                timer.Stop(); 
                var result = form.ShowDialog();
                try
                {
                    switch (result)
                    {
                        case DialogResult.Yes:
                            // Forced, so a shared group VPN closes even while other connections
                            // use it.
                            VPNManager.CloseVPN(info.VPNConnection, true);
                            break;

                        case DialogResult.Ignore:
                            info.MinutesElapsed = 0;
                           timer.Start();
                            break;

                        case DialogResult.Cancel:
                            VPNManager.vpnAutoCloseTimerInfoList.Remove(info);
                            info.Clear();
                            break;
                    }
                }
                catch (Exception exception)
                {
                    LogManager.LogSilentError(exception);
                }
            }
        }
    }
}
