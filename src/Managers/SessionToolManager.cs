/*
 * Launches per-connection administration tools and resolves the credentials, VPN and visibility
 * rules they depend on. A caller passes a connection source, and each Open method runs the same
 * checks: a current connection must exist, and some tools also need an Enterprise registration.
 * PrepareConnection then builds a prepared copy, opens a VPN if one is required, and resolves tool
 * credentials into the Prepared fields. From that copy the method starts an external console, an
 * embedded view, a browser or a report connection. Two static lists are shared by all callers:
 * add-ons registered at run time, and the built-in tool descriptors, which are filled the first
 * time SessionTools is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class SessionToolManager
    {
        /// <summary>
        /// Filled only through RegisterAddOn; the public property hands out an array copy, so
        /// callers cannot change this list.
        /// </summary>
        static readonly List<ISessionToolAddOn> sessionToolAddOns = new List<ISessionToolAddOn>();
        /// <summary>
        /// Empty until the SessionTools getter first runs, which fills it through
        /// InitializeSessionTools; read it only through that property so the entries are present.
        /// </summary>
        static readonly List<SessionTool> sessionTools = new List<SessionTool>();

        /// <summary>
        /// Identifiers of the built-in tools. Each one is the second constructor argument of a
        /// built-in entry in InitializeSessionTools, and the same string is looked up in the
        /// options by IsNativeSessionToolVisible and compared against SessionTool.ID by
        /// GetSessionTool.
        /// </summary>
        public const string NativeSessionToolComputerManagement = "COMPUTER_MANAGEMENT";
        public const string NativeSessionToolContinuousPing = "CONTINIOUS_PING";
        public const string NativeSessionToolEventViewer = "EVENTVIEWER";
        public const string NativeSessionToolInventoryReport = "INVENTORY_REPORT";
        public const string NativeSessionToolNetStat = "NETSTAT";
        public const string NativeSessionToolPing = "SINGLE_PING";
        public const string NativeSessionToolPortScan = "SINGLE_PORT_SCAN";
        public const string NativeSessionToolSNMPReport = "SNMP_REPORT";
        public const string NativeSessionToolServerHomePage = "SERVER_HOME_PAGE";
        public const string NativeSessionToolServerRemoteManagement = "SERVER_REMOTE_MANAGEMENT";
        public const string NativeSessionToolTerminalSessions = "TERMINAL_SESSIONS";
        public const string NativeSessionToolTraceRoute = "TRACE_ROUTE";
        public const string NativeSessionToolWakeOnLan = "WOL";
        public const string NativeSessionToolWindowsServices = "WINDOWS_SERVICES";

        public static ISessionToolAddOn[] SessionToolAddOns
        {
            get { return sessionToolAddOns.ToArray(); }
        }

        /// <summary>
        /// Fills the list lazily: while it holds no entries, the first read adds the fourteen
        /// built-in tools. Every read returns a new array.
        /// </summary>
        public static SessionTool[] SessionTools
        {
            get 
            {
                if (sessionTools.Count == 0)
                {
                    InitializeSessionTools();
                }
                return sessionTools.ToArray(); 
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive ID over the SessionTools array, so a lookup also
        /// triggers the lazy fill. Returns null when no tool matches.
        /// </summary>
        static SessionTool GetSessionTool(string id)
        {
            foreach (var st in SessionTools)
            {
                if (st.ID == id)
                {
                    return st;
                }
            }
            return null;
        }

        /// <summary>
        /// An unknown id falls back to Always, so a tool without a descriptor stays visible. For
        /// example, "EVENTVIEWER" resolves to WindowsOnly through its descriptor.
        /// </summary>
        public static MacroScriptToolVisibility GetDefaultVisibility(string id)
        {
            var st = GetSessionTool(id);
            if (st == null)
            {
                return MacroScriptToolVisibility.Always;
            }
            return st.DefaultVisibility;
        }

        /// <summary>
        /// Adds the built-in descriptors and their default visibility. Computer management,
        /// inventory report, event viewer, services and terminal sessions are WindowsOnly, and the
        /// rest are Always. Each call appends, so the only caller runs it when the list is empty.
        /// </summary>
        static void InitializeSessionTools()
        {
            sessionTools.Add(new SessionTool(UIResources.mnuComputerManagement, NativeSessionToolComputerManagement, Resources.RibbonComputerManagementSmall, Resources.RibbonComputerManagementLarge, MacroScriptToolVisibility.WindowsOnly, true));
            sessionTools.Add(new SessionTool(UIResources.mnuInventoryReport, NativeSessionToolInventoryReport, Resources.RibbonInventoryReportSmall, Resources.RibbonInventoryReportLarge, MacroScriptToolVisibility.WindowsOnly, true));
            sessionTools.Add(new SessionTool(UIResources.mnuSNMPReport, NativeSessionToolSNMPReport, Resources.RibbonSNMPSmall, Resources.RibbonSNMPLarge, MacroScriptToolVisibility.Always, true));
            sessionTools.Add(new SessionTool(UIResources.mnuEventViewer, NativeSessionToolEventViewer, Resources.RibbonEventViewerSmall, Resources.RibbonEventViewerLarge, MacroScriptToolVisibility.WindowsOnly, true));
            sessionTools.Add(new SessionTool(UIResources.mnuServices, NativeSessionToolWindowsServices, Resources.RibbonServicesSmall, Resources.RibbonServicesLarge, MacroScriptToolVisibility.WindowsOnly, true));
            sessionTools.Add(new SessionTool(UIResources.mnuServerHomePage, NativeSessionToolServerHomePage, Resources.RibbonHomeSmall, Resources.RibbonHomeLarge, MacroScriptToolVisibility.Always, true));
            sessionTools.Add(new SessionTool(UIResources.mnuServerRemoteManagement, NativeSessionToolServerRemoteManagement, Resources.RibbonComputerManagementSmall, Resources.RibbonComputerManagementLarge, MacroScriptToolVisibility.Always, true));
            sessionTools.Add(new SessionTool(UIResources.mnuTerminalSessions, NativeSessionToolTerminalSessions, Resources.RibbonTerminalServicesSmall, Resources.RibbonTerminalServicesLarge, MacroScriptToolVisibility.WindowsOnly, true));
            sessionTools.Add(new SessionTool(UIResources.mnuWakeOnLan, NativeSessionToolWakeOnLan, Resources.RibbonWakeOnLanSmall, Resources.RibbonWakeOnLanLarge, MacroScriptToolVisibility.Always, true));
            sessionTools.Add(new SessionTool(UIResources.mnuContinuousPingConnection, NativeSessionToolContinuousPing, Resources.RibbonContinuousPingSmall, Resources.RibbonContinuousPingLarge, MacroScriptToolVisibility.Always, true));
            sessionTools.Add(new SessionTool(UIResources.mnuPingConnection, NativeSessionToolPing, Resources.RibbonPingSmall, Resources.RibbonPingLarge, MacroScriptToolVisibility.Always, true));
            sessionTools.Add(new SessionTool(UIResources.mnuPortScanConnection, NativeSessionToolPortScan, Resources.RibbonPortScanSmall, Resources.RibbonPortScanLarge, MacroScriptToolVisibility.Always, true));
            sessionTools.Add(new SessionTool(UIResources.mnuTraceRouteConnection, NativeSessionToolTraceRoute, Resources.RibbonTraceRouteSmall, Resources.RibbonTraceRouteLarge, MacroScriptToolVisibility.Always, true));
            sessionTools.Add(new SessionTool(UIResources.mnuNetStatConnection, NativeSessionToolNetStat, Resources.NetworkConnectionSmall, Resources.NetworkConnectionLarge, MacroScriptToolVisibility.Always, true));
        }

        /// <summary>
        /// True only for a SessionTool connection whose tool type is one of the seven macro or
        /// script kinds listed here. A null connection gives false instead of throwing.
        /// </summary>
        public static bool IsMacroOrScriptOnly(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.SessionTool && (
                connection.Tools.ConnectionType == SessionToolConnectionType.Macro ||
                connection.Tools.ConnectionType == SessionToolConnectionType.AutoIT ||
                connection.Tools.ConnectionType == SessionToolConnectionType.AutoHotKey ||
                connection.Tools.ConnectionType == SessionToolConnectionType.DatabaseQuery ||
                connection.Tools.ConnectionType == SessionToolConnectionType.VBScript ||
                connection.Tools.ConnectionType == SessionToolConnectionType.WASPPowerShell ||
                connection.Tools.ConnectionType == SessionToolConnectionType.JitBit);
        }

        /// <summary>
        /// A narrower test than IsMacroOrScriptOnly: only the Macro tool type counts.
        /// </summary>
        public static bool IsMacro(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            return connection.ConnectionType == ConnectionType.SessionTool && connection.Tools.ConnectionType == SessionToolConnectionType.Macro;
        }

        /// <summary>
        /// Passes true as the second argument to ConnectionManager.IsSessionScriptToolType and adds
        /// no logic of its own.
        /// </summary>
        public static bool IsMacroScriptTool(Connection connection)
        {
            return ConnectionManager.IsSessionScriptToolType(connection, true);
        }

        /// <summary>
        /// The menu item's Tag carries the tool id, and a menu without a string Tag is always
        /// shown. Visibility is resolved in order: the per-tool option, then the tool's default
        /// when the option is missing or set to Default, then visible when the id is unknown.
        /// Example: with no saved option, "EVENTVIEWER" gives WindowsOnly, so the item shows only
        /// when connection.IsWindowsOrUndefined.
        /// </summary>
        public static bool IsNativeSessionToolVisible(Connection connection, ToolStripMenuItem menu)
        {
            if (connection == null)
            {
                return false;
            }

            var id = menu.Tag as string;
            if (string.IsNullOrEmpty(id))
            {
                return true;
            }

            // A missing option entry is treated the same as an explicit Default.
            var options = OptionManager.Options.FindSessionTool(id);
            MacroScriptToolVisibility visibility = MacroScriptToolVisibility.Default;
            if (options != null)
            {
                visibility = options.Visibility;
            }
            
            if (visibility == MacroScriptToolVisibility.Default)
            {
                var tool = GetSessionTool(id);
                if (tool == null)
                {
                    return true;
                }

                visibility = tool.DefaultVisibility;
            }

            switch (visibility)
            {
                case MacroScriptToolVisibility.Always:
                    return true;
                case MacroScriptToolVisibility.Hidden:
                    return false;
                case MacroScriptToolVisibility.WindowsOnly:
                    // Connections with no defined operating system also count as Windows here.
                    return connection.IsWindowsOrUndefined;
                case MacroScriptToolVisibility.MacOnly:
                    return connection.IsMac;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Follows the same decision table as IsNativeSessionToolVisible, but the visibility comes
        /// from the session-tool connection itself. Its Default falls back to
        /// SessionToolConnectionTypeManager. The target connection's operating system decides the
        /// WindowsOnly and MacOnly cases.
        /// </summary>
        public static bool IsSessionToolVisible(Connection connection, Connection sessionToolConnection)
        {
            if (connection == null || sessionToolConnection == null)
            {
                return false;
            }

            var visibility = sessionToolConnection.Tools.Visibility;
            if (visibility == MacroScriptToolVisibility.Default)
            {
                visibility = SessionToolConnectionTypeManager.GetDefaultVisibility(sessionToolConnection);
            }

            switch (visibility)
            {
                case MacroScriptToolVisibility.Always:
                    return true;
                case MacroScriptToolVisibility.Hidden:
                    return false;
                case MacroScriptToolVisibility.WindowsOnly:
                    return connection.IsWindowsOrUndefined;
                case MacroScriptToolVisibility.MacOnly:
                    return connection.IsMac;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Opens the netstat view with no connection attached. When the view opens undocked, its
        /// saved window placement is restored under the key "FreEmbeddedNetStat". The final
        /// DoEvents pumps pending messages so the new view can paint before control returns.
        /// </summary>
        public static void NetStat()
        {
            var frame = new FreEmbeddedNetStat();
            frame.Prepare();
            var embeddedForm = EmbeddedViewManager.Open(null, frame);
            var undocked = embeddedForm as IUndockedContainer;
            if (undocked != null)
            {
                undocked.LoadPlacement("FreEmbeddedNetStat");
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Starts the computer management console against the prepared host. PrepareConnection with
        /// credentials returns null when the VPN prompt is declined or the credential prompt is
        /// cancelled, and the tool then does nothing.
        /// </summary>
        public static void OpenComputerManagement(IConnectionSource source)
        {
            if (source == null || source.CurrentConnection == null)
            {
                return;
            }
            var connection = PrepareConnection(source.CurrentConnection, true);
            if (connection == null)
            {
                return;
            }
            StartManagementConsole("compmgmt.msc", connection.Host);
        }

        /// <summary>
        /// Same flow as OpenComputerManagement, but starts the event viewer, which takes the host
        /// as its only argument.
        /// </summary>
        public static void OpenEventViewer(IConnectionSource source)
        {
            if (source == null || source.CurrentConnection == null)
            {
                return;
            }
            var connection = PrepareConnection(source.CurrentConnection, true);
            if (connection == null)
            {
                return;
            }
            StartEventViewer(connection.Host);
        }

        /// <summary>
        /// Requires an Enterprise registration before anything is prepared. The credentials come
        /// from the Prepared fields, which PrepareCredentials filled during PrepareConnection.
        /// Domain and user name are combined by DomainManager into the name handed to the report.
        /// </summary>
        public static void OpenInventoryReport(IConnectionSource source)
        {
            if (source == null || source.CurrentConnection == null)
            {
                return;
            }

            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            var connection = PrepareConnection(source.CurrentConnection, true);
            if (connection == null)
            {
                return;
            }

            var username = DomainManager.GetUserFullName(connection.Tools.PreparedDomain, connection.Tools.PreparedUserName);
            StartInventoryReport(connection.Name, connection.Host, username, connection.Tools.PreparedPassword);
        }

        /// <summary>
        /// Same gating as the inventory report. The SNMP report receives only the name and host,
        /// and credentials are still resolved because PrepareConnection is called with
        /// applyCredentials true.
        /// </summary>
        public static void OpenSNMPReport(IConnectionSource source)
        {
            if (source == null || source.CurrentConnection == null)
            {
                return;
            }

            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            var connection = PrepareConnection(source.CurrentConnection, true);
            if (connection == null)
            {
                return;
            }
            
            StartSNMPReport(connection.Name, connection.Host);
        }

        /// <summary>
        /// The Enterprise check runs before the null checks. A connection without a home page URL
        /// is ignored. The connection is prepared without tool credentials. The embedded-browser
        /// option it reads is the same one used for remote management.
        /// </summary>
        public static void OpenServerHomePage(IConnectionSource source)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            if (source == null || source.CurrentConnection == null || string.IsNullOrEmpty(source.CurrentConnection.MetaInformation.ServerHomePageUrl))
            {
                return;
            }

            try
            {
                var connection = PrepareConnection(source.CurrentConnection, false);
                if (connection == null)
                {
                    return;
                }
                if (OptionManager.Options.ServerRemoteManagementWebBrowserEmbedded)
                {
                    WebBrowserConnector.OpenEmbeddedBrowser(connection.MetaInformation.ServerHomePageUrl, connection.Name + UIResources.lblSuffixServerHomePage);
                }
                else
                {
                    WebBrowserConnector.OpenBrowser(null, null, connection.MetaInformation.ServerHomePageUrl, OptionManager.Options.ServerRemoteManagementWebBrowserApplication, OpenConnectionMode.Default);
                }
            }
            catch (Win32Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                UIManager.ShowErrorMessage(MsgResources.UnableToOpenTheServerHomePage);
            }
        }

        /// <summary>
        /// Mirrors OpenServerHomePage, with two differences: it reads the remote management URL,
        /// and it prepares the connection with credentials, so a cancelled credential prompt stops
        /// it here.
        /// </summary>
        public static void OpenServerRemoteManagement(IConnectionSource source)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            if (source == null || source.CurrentConnection == null || string.IsNullOrEmpty(source.CurrentConnection.MetaInformation.ServerRemoteManagementUrl))
            {
                return;
            }

            try
            {
                var connection = PrepareConnection(source.CurrentConnection, true);
                if (connection == null)
                {
                    return;
                }
                if (OptionManager.Options.ServerRemoteManagementWebBrowserEmbedded)
                {
                    WebBrowserConnector.OpenEmbeddedBrowser(connection.MetaInformation.ServerRemoteManagementUrl, connection.Name + UIResources.lblSuffixRemoteManagement);
                }
                else
                {
                    WebBrowserConnector.OpenBrowser(null, null, connection.MetaInformation.ServerRemoteManagementUrl, OptionManager.Options.ServerRemoteManagementWebBrowserApplication, OpenConnectionMode.Default);
                }
            }
            catch (Win32Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                UIManager.ShowErrorMessage(MsgResources.UnableToExecuteTheServerManagementProcess);
            }
        }

        /// <summary>
        /// Same flow as OpenComputerManagement with the Services snap-in, so the console opens as
        /// "Services.msc /Computer=\"host\"".
        /// </summary>
        public static void OpenServices(IConnectionSource source)
        {
            if (source == null || source.CurrentConnection == null)
            {
                return;
            }
            var connection = PrepareConnection(source.CurrentConnection, true);
            if (connection == null)
            {
                return;
            }
            StartManagementConsole("Services.msc", connection.Host);
        }

        /// <summary>
        /// Works only when a single connection is selected; with more than one it silently does
        /// nothing. The session list is refreshed only after EmbeddedViewManager.Open returns a
        /// form, so no query runs when the view did not open.
        /// </summary>
        public static void OpenTerminalSessions(IConnectionSource source)
        {
            if (source == null || source.CurrentConnection == null)
            {
                return;
            }

            if (source.CurrentConnections.Length > 1)
            {
                return;
            }

            var connection = PrepareConnection(source.CurrentConnection, true);
            if (connection == null)
            {
                return;
            }

            var host = connection.Host;
            var frame = new FreEmbeddedTerminalSessions();
            frame.Initialize(host, true, false, false);
            if (EmbeddedViewManager.Open(connection, frame) != null)
            {
                frame.RefreshTerminalSessions();
            }
        }

        /// <summary>
        /// Pings every selected connection in turn. The CurrentConnection check only makes sure
        /// there is a selection; each connection then goes through its own preparation and may be
        /// skipped on its own.
        /// </summary>
        public static void Ping(IConnectionSource source, PingMode pingMode, bool continuousPing)
        {
            if (source == null || source.CurrentConnection == null)
            {
                return;
            }

            foreach (var connection in source.CurrentConnections)
            {
                Ping(connection, pingMode, continuousPing);
            }
        }

        /// <summary>
        /// Only the domain part of the credentials is resolved, and it is written into the original
        /// connection before preparation. The prepared copy is built without tool credentials
        /// because pinging needs none. The host, port and timeout come from ToIsOnlineParameters of
        /// the prepared copy. The view opens undocked only for a continuous ping when the
        /// PingContinuousUndocked option is set, and its placement is restored under
        /// "FrmContinuousPing".
        /// </summary>
        public static void Ping(Connection connection, PingMode pingMode, bool continuousPing)
        {
            if (connection == null)
            {
                return;
            }

            CredentialTypeManager.PrepareCredentialsDomainOnly(connection, connection.CredentialConnectionID, CredentialRepositoryDestination.Session);

            var pingConnection = PrepareConnection(connection, false);
            // The host tested here belongs to the original connection, not the prepared copy.
            if (pingConnection == null || string.IsNullOrEmpty(connection.Host))
            {
                return;
            }
            var isOnlineParams = pingConnection.ToIsOnlineParameters();
            var frame = new FreEmbeddedPing(isOnlineParams.Host, isOnlineParams.Port, isOnlineParams.PingTimeout, continuousPing, pingMode, connection);
            var container = EmbeddedViewManager.Open(pingConnection, frame, false, OpenConnectionMode.Default, continuousPing && OptionManager.Options.PingContinuousUndocked) as IUndockedContainer;
            if (container != null)
            {
                container.LoadPlacement("FrmContinuousPing");
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Tools rely on this shared entry point. It asks ConnectionManager.Prepare for a prepared
        /// connection, then opens the VPN, then resolves tool credentials when asked. Null means
        /// the caller should stop, either because the input was null or because the user declined
        /// the VPN or cancelled the credential prompt. The Prepared credential fields are set on
        /// the returned object, not on the input.
        /// </summary>
        public static Connection PrepareConnection(Connection connection, bool applyCredentials)
        {
            if (connection == null)
            {
                return null;
            }

            var clonedConnection = ConnectionManager.Prepare(connection, applyCredentials, true, true, true, true);

            if (!PrepareVPN(clonedConnection))
            {
                return null;
            }

            if (applyCredentials)
            {
                if (!PrepareCredentials(clonedConnection))
                {
                    return null;
                }
            }

            return clonedConnection;
        }

        /// <summary>
        /// Resolves the username, domain and password according to the tool's credential source, or
        /// according to the override when one is given. It stores them in the Windows credential
        /// vault for the host and in the tool's Prepared fields. All of this is skipped when the
        /// host is empty, and the method still returns true. It returns false only for a null
        /// connection or a cancelled credential prompt.
        /// </summary>
        public static bool PrepareCredentials(Connection connection, ToolCredentialSource? credentialSourceOverride = null)
        {
            if (connection == null)
            {
                return false;
            }

            var credentialSource = connection.Tools.CredentialSource;
            if (credentialSourceOverride != null)
            {
                credentialSource = credentialSourceOverride.Value;
            }

            var host = connection.Host;
            if (!string.IsNullOrEmpty(host))
            {
                string username = null;
                string domain = null;
                string password = null;

                switch (credentialSource)
                {
                    case ToolCredentialSource.Custom:
                        // A successful prompt clears PromptForCredentials on the same
                        // ToolConnection, so a later call for it does not prompt again.
                        if (connection.Tools.PromptForCredentials)
                        {
                            if (!PromptForToolCredentials(connection.Tools))
                            {
                                return false;
                            }
                        }
                        // The custom credentials are used only when both user name and password
                        // are filled in. Otherwise all three values stay null and null is what
                        // gets written to the vault and the Prepared fields.
                        if (!string.IsNullOrEmpty(connection.Tools.UserName) && !string.IsNullOrEmpty(connection.Tools.Password))
                        {
                            username = connection.Tools.UserName;
                            domain = connection.Tools.Domain;
                            password = connection.Tools.Password;
                        }
                        break;
                    case ToolCredentialSource.MyDefault:
                        {
                            var credentials = TemplateManager.ResolveMyDefaultCredentials();
                            username = credentials.UserName;
                            domain = credentials.Domain;
                            password = credentials.Password;
                        }
                        break;
                    case ToolCredentialSource.CurrentSession:
                        {
                            // Credentials of the session itself are resolved on a separate
                            // prepared copy, with overrides applied in search mode, so the
                            // connection being processed is not changed.
                            var clone = ConnectionManager.Prepare(connection, true, false, false, true, true); 
                            ConnectionOverrideManager.ApplyOverride(clone, OverrideMode.SearchMode, true);
                            username = clone.HostUserName;
                            domain = clone.HostDomain;
                            password = clone.HostPassword;
                        }
                        break;
						
					case ToolCredentialSource.CredentialRepository:
						{
							// The clone is turned into a configured RDP connection, and the
							// tool-level repository references are copied onto its
							// connection-level credential fields. This lets CredentialTypeManager
							// resolve them into the HostUserName, HostDomain and HostPassword
							// fields read below.
							var clone = connection.Clone(false);
							clone.ConnectionType = ConnectionType.RDPConfigured;
							clone.ConnectionSubType = null;
							clone.PersonalConnectionID = clone.Tools.PersonalConnectionID;
							clone.CredentialDynamicDescription = clone.Tools.CredentialDynamicDescription;
							clone.CredentialDynamicValue = clone.Tools.CredentialDynamicValue;
							clone.CredentialConnectionID = clone.Tools.CredentialConnectionID;
							clone.CredentialConnectionGroup = clone.Tools.CredentialConnectionGroup;

							CredentialTypeManager.PrepareCredentials(clone, clone.Tools.CredentialConnectionID, CredentialRepositoryDestination.Session);
							username = clone.HostUserName; 
							domain = clone.HostDomain; 
							password = clone.HostPassword;
							break;
						}

					case ToolCredentialSource.Personal:
						{
							// Personal credentials are resolved into the clone's Tools fields,
							// because the destination is Tools. That is why they are read back
							// from clone.Tools rather than from the host fields.
							var clone = connection.Clone(false);
							clone.ConnectionType = ConnectionType.RDPConfigured;
							clone.ConnectionSubType = null;
							CredentialTypeManager.PrepareCredentials(clone, clone.Tools.PersonalConnectionID, CredentialRepositoryDestination.Tools);
							username = clone.Tools.UserName;
							domain = clone.Tools.Domain;
							password = clone.Tools.Password;
							break;
						}
                    case ToolCredentialSource.None:
                        break;
                    default:
                        break;
                }
                
                // For None and unknown sources, all three values are still null at this point, and
                // those nulls are passed to the vault and stored.
                WindowsCredentialManager.SetWindowsCredentialVault(host, username, domain, password);

                connection.Tools.PreparedUserName = username;
                connection.Tools.PreparedDomain = domain;
                connection.Tools.PreparedPassword = password;
            }

            return true;
        }

        /// <summary>
        /// Variables are applied first, and the method works on the result from here on; callers
        /// must use the returned connection. For KVM with any source other than SameAsManagement,
        /// only the KVM password is set and the method returns early. In every other case the
        /// management credentials are resolved. Null means a prompt was cancelled.
        /// </summary>
        public static Connection PrepareIntelAMTConnection(Connection connection, bool kvm = false)
        {
            if (connection == null)
            {
                return null;
            }

            connection = VariableManager.ApplyVariables(false, false, connection);

            // SameAsManagement does not enter this branch, so a KVM request falls through to the
            // management switch below.
            if (kvm && connection.Tools.IntelAMTKVMCredentialSource != ToolCredentialSource.SameAsManagement)
            {
                switch (connection.Tools.IntelAMTKVMCredentialSource)
                {
                    case ToolCredentialSource.Custom:
                        if (connection.Tools.IntelAMTKVMPromptForPassword)
                        {
                            if (!PromptForIntelAMTCredentials(connection.Tools, connection.Tools, true))
                            {
                                return null;
                            }
                        }
                        break;
                    case ToolCredentialSource.CurrentSession:
                        connection.Tools.IntelAMTKVMPassword = connection.HostPassword;
                        break;
                    case ToolCredentialSource.CredentialRepository:
                        {
                            var clone = connection.Clone(false);
                            clone.ConnectionType = ConnectionType.RDPConfigured;
                            clone.ConnectionSubType = null;
                            CredentialTypeManager.PrepareCredentials(clone, clone.Tools.IntelAMTKVMCredentialConnectionID, CredentialRepositoryDestination.Session);
                            connection.Tools.IntelAMTKVMPassword = clone.HostPassword;
                            break;
                        }
                    case ToolCredentialSource.None:
                        // With no credential source configured, the user is always asked for the
                        // KVM password.
                        if (!PromptForIntelAMTCredentials(connection.Tools, connection.Tools, true))
                        {
                            return null;
                        }
                        break;
                    default:
                        break;
                }
                return connection;
            }

            // When kvm is true this switch is reached only through SameAsManagement. In that case
            // the prompts pass kvm through and store only the KVM password, while CurrentSession
            // and CredentialRepository fill the management user name and password.
            switch (connection.Tools.IntelAMTCredentialSource)
            {
                case ToolCredentialSource.Custom:
                    if (connection.Tools.IntelAMTPromptForCredentials)
                    {
                        if (!PromptForIntelAMTCredentials(connection.Tools, connection.Tools, kvm))
                        {
                            return null;
                        }
                    }
                    break;
                case ToolCredentialSource.CurrentSession:
                    connection.Tools.IntelAMTUserName = connection.HostUserName;
                    connection.Tools.IntelAMTPassword = connection.HostPassword;
                    break;
                case ToolCredentialSource.CredentialRepository:
                    {
                        var clone = connection.Clone(false);
                        clone.ConnectionType = ConnectionType.RDPConfigured;
                        clone.ConnectionSubType = null;
                        // The lookup uses the same clone approach as PrepareCredentials: the Intel
                        // AMT repository id is resolved into the clone's host credential fields,
                        // and those are copied back.
                        CredentialTypeManager.PrepareCredentials(clone, clone.Tools.IntelAMTCredentialConnectionID, CredentialRepositoryDestination.Session);
                        connection.Tools.IntelAMTUserName = clone.HostUserName;
                        connection.Tools.IntelAMTPassword = clone.HostPassword;
                        break;
                    }
                case ToolCredentialSource.None:
                    if (!PromptForIntelAMTCredentials(connection.Tools, connection.Tools, kvm))
                    {
                        return null;
                    }
                    break;
                default:
                    break;
            }

            return connection;
        }

        /// <summary>
        /// A connection that does not ask for a VPN before running the tool passes straight
        /// through. When the VPN cannot be opened, the user decides whether to continue. Answering
        /// No returns false, which makes PrepareConnection return null. Answering Yes continues
        /// without the VPN.
        /// </summary>
        public static bool PrepareVPN(Connection connection)
        {
            if (connection == null) { return false; }
            if (!connection.Tools.OpenVPNBeforeExecutingTool)
            {
                return true;
            }
            var vpnResult = VPNManager.OpenVPN(connection);
            if (vpnResult == null || vpnResult.Opened == false)
            {
                var message = LocalizationManager.Resources.UnableToOpenVPNContinue;
                // ExistingSession and SSH are not VPN clients in the usual sense, so for them the
                // question refers to a communication session instead.
                if (connection.VPN.Application == VPNApplication.ExistingSession || connection.VPN.Application == VPNApplication.SSH)
                {
                    message = LocalizationManager.Resources.UnableToOpenCommunicationSessionContinue;
                }
                if (UIManager.ShowYesNoQuestionMessage(message) == DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Moves focus to where a macro or script will send its input. InTabPage focuses the
        /// current embedded view and its content, then pumps messages ten times with 100 ms pauses,
        /// about one second in all, before returning. Every other mode changes nothing.
        /// </summary>
        public static void ProcessExecuteScriptMode(ExecuteMacroScriptMode mode)
        {
            switch (mode)
            {
                case ExecuteMacroScriptMode.InPreviousWindow:
                    SendKeyManager.SendFocusPreviousWindows();
                    break;
                case ExecuteMacroScriptMode.InTabPage:
                    EmbeddedViewManager.FocusEmbeddedView(EmbeddedViewManager.CurrentEmbeddedForm.EmbeddedView);
                    EmbeddedViewManager.FocusContent(true);
                    for (var i = 0; i < 10; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the Intel AMT login dialog and writes the result to the destination, which
        /// defaults to the source when it is null. In KVM mode no user name is pre-filled and only
        /// the KVM password is stored. Only Cancel counts as refusal, so any other dialog result is
        /// taken as accepted.
        /// </summary>
        public static bool PromptForIntelAMTCredentials(ToolConnection source, ToolConnection destination, bool kvm = false)
        {
            if (source == null)
            {
                return false;
            }

            if (destination == null)
            {
                destination = source;
            }

            using (var frm = new FrmIntelAMTLogin())
            {
                frm.IsKVMMode = kvm;
                if (!kvm)
                {
                    frm.UserName = source.IntelAMTUserName; 
                }
                if (frm.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return false;
                }

                if (kvm)
                {
                    destination.IntelAMTKVMPassword = frm.Password;
                }
                else
                {
                    destination.IntelAMTUserName = frm.UserName;
                    destination.IntelAMTPassword = frm.Password;
                }
            }

            return true;
        }

        /// <summary>
        /// The dialog is pre-filled with the saved user name and domain, but not the password.
        /// After acceptance the three values replace the saved ones and PromptForCredentials is
        /// cleared, so the same ToolConnection is not prompted again.
        /// </summary>
        public static bool PromptForToolCredentials(ToolConnection toolConnection)
        {
            if (toolConnection == null)
            {
                return false;
            }

            using (var frm = new FrmUserLogin())
            {
                frm.UserName = toolConnection.UserName;
                frm.Domain = toolConnection.Domain;
                if (frm.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return false;
                }

                toolConnection.UserName = frm.UserName;
                toolConnection.Domain = frm.Domain;
                toolConnection.Password = frm.Password;
                toolConnection.PromptForCredentials = false;
            }

            return true;
        }

        /// <summary>
        /// Add-ons that are null or have an empty AddOnID are silently ignored. Duplicates are not
        /// checked, so registering the same add-on twice lists it twice.
        /// </summary>
        public static void RegisterAddOn(ISessionToolAddOn sessionToolAddOn)
        {
            if (sessionToolAddOn == null || sessionToolAddOn.AddOnID == Guid.Empty)
            {
                return;
            }

            sessionToolAddOns.Add(sessionToolAddOn);
        }

        /// <summary>
        /// Sends a magic packet for each selected connection that has a MAC address. A missing MAC
        /// shows a validation message for that connection, and the loop moves on to the next one.
        /// </summary>
        public static void WakeOnLan(IConnectionSource source)
        {
            if (!RegistrationManager.ValidateEnterprise())
            {
                return;
            }

            if (source.CurrentConnection == null)
            {
                return;
            }

            foreach (var connection in source.CurrentConnections)
            {
                var wolConnection = PrepareConnection(connection, false);

                if (wolConnection != null)
                {
                    if (string.IsNullOrEmpty(wolConnection.MetaInformation.MAC))
                    {
                        UIManager.ShowValidationMessage(MsgResources.NoMACAddressSpecified);
                    }
                    else
                    {
                        System.Net.IPAddress ip;
                        var success = System.Net.IPAddress.TryParse(connection.WakeOnLANBroadcastIPAddress, out ip);

                        if (!success)
                        {
                            success = System.Net.IPAddress.TryParse(OptionManager.Options.WakeOnLANBroadcastIPAddress, out ip);
                        }

                        if (!success)
                        {
                            ip = System.Net.IPAddress.Parse("255.255.255.255");
                        }

                        // The confirmation is shown once for each connection where WakeUp returns
                        // true.
                        if (PingManager.WakeUp(wolConnection.MetaInformation.MAC, ip))
                        {
                            UIManager.ShowMessage(MsgResources.MagicPacketSent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes any embedded double quotes and wraps the value in quotes, so a host such as ab"c
        /// becomes "abc". Null or empty gives an empty string, so no quoted host is appended.
        /// </summary>
        static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return "\"" + value.Replace("\"", string.Empty) + "\"";
        }

        /// <summary>
        /// Runs mmc.exe from the system folder with the snap-in and the target computer. For
        /// compmgmt.msc and host srv01 the arguments are compmgmt.msc /Computer="srv01".
        /// </summary>
        static void StartManagementConsole(string msc, string host)
        {
            var fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "mmc.exe");
            var arguments = msc + " /Computer=" + QuoteArgument(host);

            StartExecutable(fileName, arguments, false);
        }

        /// <summary>
        /// The event viewer gets the quoted host as its only argument. With an empty host it starts
        /// with no arguments.
        /// </summary>
        static void StartEventViewer(string host)
        {
            var fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "eventvwr.exe");
            var arguments = QuoteArgument(host);

            StartExecutable(fileName, arguments, false);
        }

        /// <summary>
        /// The first attempt starts the process inside a Wow64RedirectionDisabler scope, after a
        /// 200 ms pause, with the requested shell-execute setting. A Win32Exception triggers one
        /// retry outside that scope, using a fresh ProcessStartInfo that keeps its default
        /// settings. If the retry also fails, a missing file shows an error with the file path, and
        /// any other failure shows the exception text.
        /// </summary>
        static void StartExecutable(string fileName, string arguments, bool shellExecute)
        {
            var processStartInfo = new ProcessStartInfo(fileName, arguments);
            try
            {
                using (new Business.Wow64RedirectionDisabler(100))
                {
                    Thread.Sleep(200);
                    processStartInfo.UseShellExecute = shellExecute;
                    Process.Start(processStartInfo);
                }
            }
            catch (Win32Exception)
            {
                processStartInfo = new ProcessStartInfo(fileName, arguments);
                try
                {
                    Process.Start(processStartInfo);
                }
                catch (Exception ex)
                {
                    if (!File.Exists(fileName))
                    {
                        UIManager.ShowErrorMessage(MsgResources.UnableToOpenTheServerHomePage + "\r\n" + fileName);
                    }
                    else
                    {
                        UIManager.ShowErrorMessage(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new inventory report connection from the prepared values and opens it.
        /// PromptForOptions is set, so the report asks for its options before running. An empty
        /// host opens nothing.
        /// </summary>
        static void StartInventoryReport(string name, string host, string username, string password)
        {
            if (string.IsNullOrEmpty(host))
            {
                return;
            }

            var connection = ConnectionManager.CreateConnectionInstance(ConnectionType.InventoryReport, true);
            connection.Name = name;
            connection.InventoryReport.Host = host;
            connection.InventoryReport.UserName = username;
            connection.InventoryReport.Password = password;
            connection.InventoryReport.PromptForOptions = true;

            ConnectionManager.OpenConnection(connection);
        }

        /// <summary>
        /// Same pattern as StartInventoryReport for an SNMP report, which receives only the name
        /// and host.
        /// </summary>
        static void StartSNMPReport(string name, string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return;
            }

            var connection = ConnectionManager.CreateConnectionInstance(ConnectionType.SNMPReport, true);
            connection.Name = name;
            connection.SNMPReport.Host = host;
            connection.SNMPReport.PromptForOptions = true;

            ConnectionManager.OpenConnection(connection);
        }
    }
}
