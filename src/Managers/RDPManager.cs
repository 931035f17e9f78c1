/*
 * Turns connection settings into the numeric and string codes that Remote Desktop settings use,
 * reads add-in DLL names from the registry, builds the window position string, and copies gateway
 * settings into a connection. It also finds and logs off the local machine's active session on a
 * server. It also keeps one piece of shared state, ClearCredentialsDelay, as a countdown:
 * FlagCredentialsCleanup arms it, each Tick call lowers it, and when it runs out the stored Remote
 * Desktop credentials are cleared once and the countdown goes back to idle.
 */
using System;
using System.Data;
using System.Globalization;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Win32;
using MSTSCLib;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class RDPManager
    {
        /// <summary>
        /// The number of Tick calls to wait after FlagCredentialsCleanup before credentials are
        /// cleared.
        /// </summary>
        public static readonly int DefaultClearCredentialsDelay = 120;

        static RDPManager()
        {
            // -1 means idle: no credential cleanup is pending.
            ClearCredentialsDelay = -1;
        }


        public class RDPServerInfo
        {
            public string ServerName { get; set; }
            public string UserName { get; set; }
        }

        public static int ClearCredentialsDelay { get; private set; }

        /// <summary>
        /// Returns null or empty input unchanged. Otherwise it prefixes the host, after
        /// BusinessHelper.TrimPort, with "TERMSRV/".
        /// </summary>
        public static string BuildCredentialTarget(string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return host;
            }

            return string.Format("TERMSRV/{0}", BusinessHelper.TrimPort(host));
        }

        /// <summary>
        /// Calling this again while a countdown is running starts it over at the full delay.
        /// </summary>
        public static void FlagCredentialsCleanup()
        {
            ClearCredentialsDelay = DefaultClearCredentialsDelay;
        }

        public static string GetAuthentificationLevel(AuthentificationLevel authentificationLevel)
        {
            return GetAuthentificationLevelIntValue(authentificationLevel).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An unrecognized value falls back to 0, the same code as ConnectDontWarnMe.
        /// </summary>
        public static uint GetAuthentificationLevelIntValue(AuthentificationLevel authentificationLevel)
        {
            switch (authentificationLevel)
            {
                case AuthentificationLevel.ConnectDontWarnMe:
                    return 0;
                case AuthentificationLevel.DontConnect:
                    return 1;
                case AuthentificationLevel.WarnMe:
                    return 2;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Only DefaultBoolean.True gives "1"; any other member gives "0".
        /// </summary>
        public static string GetBooleanValue(DefaultBoolean value)
        {
            return value == DefaultBoolean.True ? "1" : "0";
        }

        public static string GetBooleanValue(bool value)
        {
            return value == true ? "1" : "0";
        }

        /// <summary>
        /// Gives the color depth in bits per pixel; an unrecognized value falls back to 24.
        /// </summary>
        public static int GetColorIntValue(ScreenColor color)
        {
            switch (color)
            {
                case ScreenColor.C256:
                    return 8;
                case ScreenColor.C15Bits:
                    return 15;
                case ScreenColor.C16Bits:
                    return 16;
                case ScreenColor.C24Bits:
                    return 24;
                case ScreenColor.C32Bits:
                    return 32;
                default:
                    return 24;
            }
        }

        public static string GetColorValue(ScreenColor color)
        {
            return GetColorIntValue(color).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// These overloads return the enum member's declared number, so renumbering any of these
        /// enums changes the value produced.
        /// </summary>
        public static int GetIntValue(RDPNetworkConnectionType source)
        {
            return (int)source;
        }

        public static int GetIntValue(RDPGatewayCredentialsSource source)
        {
            return (int)source;
        }

        public static int GetIntValue(RDPGatewayUsageMethod source)
        {
            return (int)source;
        }

        public static int GetIntValue(RDPVideoPlaybackMode source)
        {
            return (int)source;
        }

        public static int GetIntValue(RDPGatewayProfileUsageMethod source)
        {
            return (int)source;
        }

        /// <summary>
        /// An unrecognized value falls back to 2, the same code as InFullScreenMode.
        /// </summary>
        public static int GetKeyboardHookIntValue(KeyboardHook hook)
        {
            switch (hook)
            {
                case KeyboardHook.InFullScreenMode:
                    return 2;
                case KeyboardHook.OnTheLocalComputer:
                    return 0;
                case KeyboardHook.OnTheRemoteComputer:
                    return 1;
                default:
                    return 2;
            }
        }

        public static string GetKeyboardHookValue(KeyboardHook hook)
        {
            return GetKeyboardHookIntValue(hook).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds one row for every culture known to .NET, without removing duplicates. The layout
        /// code is the culture's KeyboardLayoutId as uppercase hex, left-padded with '0' to eight
        /// characters. For example, 1033 gives "409" and then "00000409".
        /// </summary>
        public static DataTable GetKeyboardLayoutDataTable()
        {
            var table = new DataTable();
            table.Columns.Add("LayoutCode", typeof(string));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Culture", typeof(string));

            var cultureInfo = CultureInfo.GetCultures(CultureTypes.AllCultures);

            foreach (var culture in cultureInfo)
            {
                table.Rows.Add((culture.KeyboardLayoutId.ToString("X").PadLeft(8, "0".ToCharArray()[0])), culture.DisplayName, culture.Name);
            }

            return table;
        }

        /// <summary>
        /// The code is built the same way as in GetKeyboardLayoutDataTable and compared with an
        /// exact, case-sensitive match, so layoutID must use that eight-digit uppercase form. The
        /// first matching culture wins. Empty input, or no match, gives the localized default
        /// label.
        /// </summary>
        public static string GetKeyboardLayoutName(string layoutID)
        {
            if (string.IsNullOrEmpty(layoutID))
            {
                return UIResources.lblDefault;
            }

            var cultureInfo = CultureInfo.GetCultures(CultureTypes.AllCultures);

            foreach (var culture in cultureInfo)
            {
                if (culture.KeyboardLayoutId.ToString("X").PadLeft(8, "0".ToCharArray()[0]) == layoutID)
                {
                    return culture.DisplayName;
                }
            }

            return UIResources.lblDefault;
        }

        /// <summary>
        /// Reads current-user add-ins first and machine-wide add-ins second, so names from the
        /// current user come first in the comma-separated result. Returns an empty string when
        /// neither key exists.
        /// </summary>
        public static string GetRdpPluginDlls()
        {
            string dlls = string.Empty;
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Terminal Server Client\Default");

            if (key != null)
            {
                dlls = AddRdpDll(key, dlls);
            }

            key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Terminal Server Client\Default");

            if (key != null)
            {
                dlls = AddRdpDll(key, dlls);
            }

            return dlls;
        }

        /// <summary>
        /// An unrecognized value falls back to 0, the same code as BringToThisComputer.
        /// </summary>
        public static int GetSoundHookIntValue(SoundHook hook)
        {
            switch (hook)
            {
                case SoundHook.BringToThisComputer:
                    return 0;
                case SoundHook.LeaveAtRemoteComputer:
                    return 1;
                case SoundHook.DoNotPlay:
                    return 2;
                default:
                    return 0;
            }
        }

        public static string GetSoundHookValue(SoundHook hook)
        {
            return GetSoundHookIntValue(hook).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A stored string is used as it is only when UseWinposstr is on and the string is not
        /// empty. Otherwise the string is built from the bounds of the target monitor.
        /// </summary>
        public static string GetWinposstr(Connection connection, OpenConnectionMode openConnectionMode)
        {
            if (connection.RDP.UseWinposstr && !string.IsNullOrEmpty(connection.RDP.Winposstr))
            {
                return connection.RDP.Winposstr;
            }

            System.Windows.Forms.Screen destinationScreen = ScreenHelper.GetDestinationScreen(connection.DisplayMonitor);

            // 1 is the normal window state; 3 replaces it for full screen, whether that comes from
            // the connection or from the open mode.
            int flag = 1;
            var left = destinationScreen.Bounds.Left;
            var top = destinationScreen.Bounds.Top;
            var right = destinationScreen.Bounds.Right;
            var bottom = destinationScreen.Bounds.Bottom;

            // Full screen takes priority, so centering is skipped even when Centered is set.
            if (connection.ScreenSize == ScreenSize.FullScreen || openConnectionMode == OpenConnectionMode.Fullscreen)
            {
                flag = 3;
            }
            else if (connection.RDP.Centered)
            {
                // Centering moves only left and top, using integer division, while right and
                // bottom stay at the screen edges. For example, a screen from 0 to 1920 with a
                // width of 1280 gives left = 0 + (1920 - 1280) / 2 = 320. A size of 0 or less
                // leaves that axis unchanged.
                if (connection.RdpScreenWidth > 0)
                {
                    left += (right - left - connection.RdpScreenWidth) / 2;
                }
                if (connection.RdpScreenHeight > 0)
                {
                    top += (bottom - top - connection.RdpScreenHeight) / 2;
                }
            }

            // The result has the form "0,flag,left,top,right,bottom", for example
            // "0,1,320,0,1920,1080".
            string winposstr = string.Format("0,{0},{1},{2},{3},{4}", flag, left, top, right, bottom);
            return winposstr;
        }

        /// <summary>
        /// Does nothing unless the id resolves to a connection of type Gateway. The gateway is
        /// prepared before its RDP settings are read.
        /// </summary>
        public static void InjectGateway(Connection connection, string gatewayId)
        {
            if (string.IsNullOrEmpty(gatewayId) || connection.RDP == null)
            {
                return;
            }

            Connection gateway = ConnectionManager.FindConnection(gatewayId);

            if (gateway == null || gateway.ConnectionType != ConnectionType.Gateway)
            {
                return;
            }

            gateway = ConnectionManager.Prepare(gateway, true, false, false, true, true);

            // These gateway fields always overwrite what the connection had.
            connection.RDP.GatewayCredentialConnectionID = gateway.RDP.GatewayCredentialConnectionID;
            connection.RDP.GatewayCredentialsSource = gateway.RDP.GatewayCredentialsSource;
            connection.RDP.GatewayDomain = gateway.RDP.GatewayDomain;
            connection.RDP.GatewayHostname = gateway.RDP.GatewayHostname;
            connection.RDP.GatewayPassword = gateway.RDP.GatewayPassword;
            connection.RDP.GatewayPersonalConnectionID = gateway.RDP.GatewayPersonalConnectionID;
            connection.RDP.GatewayProfileUsageMethod = gateway.RDP.GatewayProfileUsageMethod;
            connection.RDP.GatewayUsageMethod = gateway.RDP.GatewayUsageMethod;
            connection.RDP.GatewayUserName = gateway.RDP.GatewayUserName;
            connection.RDP.PingForGateway = gateway.RDP.PingForGateway;

            // The flag can only be turned on this way, never off, so the result is true if either
            // the connection or the gateway has it set.
            if (!connection.RDP.UseRedirectionServerName)
            {
                // only inject redirection information
                connection.RDP.UseRedirectionServerName = gateway.RDP.UseRedirectionServerName;
            }
            // The connection's own LoadBalanceInfo and WorkspaceId take precedence; the gateway's
            // values only fill them in when they are empty.
            if (string.IsNullOrEmpty(connection.RDP.LoadBalanceInfo))
            {
                connection.RDP.LoadBalanceInfo = gateway.RDP.LoadBalanceInfo;
            }
            if (string.IsNullOrEmpty(connection.RDP.WorkspaceId))
            {
                connection.RDP.WorkspaceId = gateway.RDP.WorkspaceId;
            }
        }
        /// <summary>
        /// Each early exit shows a help message and returns false. A session qualifies only when
        /// its state is exactly "Active", its user name matches without regard to case, its domain
        /// matches when a domain is given, and its client name equals this machine's name.
        /// </summary>
        public static bool LogOff(string serverName, string userName, string domain)
        {
            if (string.IsNullOrEmpty(serverName) || string.IsNullOrEmpty(userName))
            {
                UIManager.ShowHelpMessage(MsgResources.UnableToLogoffTheSessionTheUserMustBeSpecifiedInTheConnection, HelpManager.RDPLoggoffHelpTopic);
                return false;
            }

            TerminalServer terminalServer = TerminalServicesManager.GetSessions(serverName);

            if (terminalServer == null)
            {
                UIManager.ShowHelpMessage(MsgResources.UnableToAccessRemoteSessions, HelpManager.RDPLoggoffHelpTopic);
                return false;
            }

            SortableBindingList<TerminalSession> sessions = terminalServer.Sessions;

            if (sessions.Count == 0)
            {
                UIManager.ShowHelpMessage(MsgResources.UnableToEnumerateRemoteSessions, HelpManager.RDPLoggoffHelpTopic);
                return false;
            }
            try
            {
                TerminalSession foundSession = null;

                foreach (TerminalSession s in sessions)
                {
                    if (s.State == "Active" && s.UserName.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (string.IsNullOrEmpty(domain) || domain.Equals(s.DomainName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (s.ClientName.Equals(Environment.MachineName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // A second qualifying session stops the search, because the code
                                // cannot tell which of the two to log off.
                                if (foundSession == null)
                                {
                                    foundSession = s;
                                }
                                else
                                {
                                    UIManager.ShowHelpMessage(MsgResources.MultipleActiveSessionsForTheCurrentUsernameCouldnTDetermineWhichToLogOff, HelpManager.RDPLoggoffHelpTopic);
                                    return false;
                                }
                            }
                        }
                    }
                }
                return TerminalServicesManager.LogOffSession(foundSession, true);
            }
            catch (Exception exception)
            {
                LogManager.LogError(exception);
                UIManager.ShowHelpMessage(MsgResources.UnableToLogoffTheSession, HelpManager.RDPLoggoffHelpTopic);
                return false;
            }
        }
        /// <summary>
        /// After FlagCredentialsCleanup, 120 calls count the value down to 0, and the 121st call
        /// clears the credentials and returns to idle (-1). While idle, the call does nothing.
        /// </summary>
        public static void Tick() 
        {
            if (ClearCredentialsDelay < 0) { return; }

            if (ClearCredentialsDelay == 0)
            {
                ClearCredentialsDelay = -1;
                ClearCredentials();
                return;
            }

            ClearCredentialsDelay--;
        }

        /// <summary>
        /// Anything other than thin-client or small-cache mode maps to FullMode.
        /// </summary>
        public static ClientSpec ToClientProtocolSpec(RDPClientSpec clientSpec)
        {
            switch (clientSpec)
            {
                case RDPClientSpec.ThinClientMode:
                    return ClientSpec.ThinClientMode;
                case RDPClientSpec.SmallCacheMode:
                    return ClientSpec.SmallCacheMode;
                default:
                    return ClientSpec.FullMode;
            }
        }

        /// <summary>
        /// Reads the "Name" value under each AddIns subkey and appends any name that is not already
        /// in the list, using ", " between entries. The duplicate check is a substring test on the
        /// joined text. For example, if the list is "a.dll" and the subkeys hold "a.dll" and
        /// "b.dll", the result is "a.dll, b.dll".
        /// </summary>
        private static string AddRdpDll(RegistryKey rdpKey, string dllList)
        {
            string newDllList = dllList;

            string[] subKeys = RegistryUtils.GetKeyNames(rdpKey, @"AddIns");

            if (ArrayUtils.IsNullOrEmpty(subKeys))
            {
                return newDllList;
            }

            foreach (string key in subKeys)
            {
                if (!string.IsNullOrEmpty(key))
                {
                    string dll = RegistryUtils.GetStringValue(rdpKey, "AddIns\\" + key, "Name");

                    if (!string.IsNullOrEmpty(dll))
                    {
                        if (!newDllList.Contains(dll))
                        {
                            if (string.IsNullOrEmpty(newDllList))
                            {
                                newDllList = newDllList + dll;
                            }
                            else
                            {
                                newDllList = newDllList + ", " + dll;
                            }
                        }
                    }
                }
            }

            return newDllList;
        }

        private static void ClearCredentials()
        { 
            RemoteDesktopConnector.ClearCredentials();
        }
    }
}
