using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Licenses;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.Utils.CommandLine;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ConsoleManager
    {
        /// <summary>
        /// Names registered with the parser in Init. The exceptions are SwitchRestart,
        /// SwitchSilentStartUp and SwitchProfiler, which ProcessArguments compares whole against a
        /// lone argument, and SwitchRestartKeepassPlugin, which ApplyRestartTask compares with
        /// every process argument after upper-casing it.
        /// </summary>
        public const string SwitchChangePassword = "changepassword:";
        public const string SwitchClose = "close";
        public const string SwitchDataSource = "datasource:";
        public const string SwitchDomain = "domain";
        public const string SwitchFilter = "filter:";
        public const string SwitchHelp1 = "Help";
        public const string SwitchHelp2 = "?";
        public const string SwitchHost = "host";
        public const string SwitchPassword = "password";
        public const string SwitchPort = "port";
        public const string SwitchProfiler = "/profiler";
        public const string SwitchRegisterSerial = "registerserial";
        public const string SwitchRegisterUser = "registeruser";
        public const string SwitchRestart = "/Restarting";
        public const string SwitchRestartKeepassPlugin = "KEEPASS";
        public const string SwitchSession = "session:";
        public const string SwitchSilentStartUp = "/Silent";
        public const string SwitchTabPage = "tabpage";
        public const string SwitchTabTitle = "tabtitle";
        public const string SwitchTemplate = "template";
        public const string SwitchUsername = "username";
        /// <summary>
        /// Passed to WinAPI.AttachConsole; -1 is the Win32 value that asks to attach to the console
        /// of the parent process rather than a specific process ID.
        /// </summary>
        private const int AttachParentProcess = -1;
        
        /// <summary>
        /// Chosen by ParseParameters. Open is 0, so it is also the value before any parse has run.
        /// </summary>
        private static Action action;
        /// <summary>
        /// True only when AttachConsole succeeded in Run. WriteLine uses it to choose console
        /// output over a message box.
        /// </summary>
        private static bool attached;
        private static CommandLineManager commandLineManager;
        /// <summary>
        /// GUIDs from the session switch, split on semicolons. ExecuteClose uses them as given,
        /// while CurrentConnections resolves them to loaded connections.
        /// </summary>
        private static Guid[] connectionIDs;
        /// <summary>
        /// Stays null until a datasource switch holds a valid GUID. While null, CurrentDataSource
        /// is null and Execute refuses the Open and ChangePassword paths.
        /// </summary>
        private static Guid? dataSourceID;
        private static string domain;
        private static string filter;
        private static bool helpFound;
        private static string hostName;
        private static string newPassword;
        private static string newRegistrationName;
        private static string newRegistrationSerial;
        private static string password;
        private static string port;
        private static string tabPage;
        private static string tabTitle;
        private static string templateID;
        private static string userName;

        /// <summary>
        /// Creates the parser on first access and registers the switches once. The field must be
        /// assigned before Init runs, because Init returns without registering anything while the
        /// field is null.
        /// </summary>
        public static CommandLineManager CommandLineManager
        {
            get
            {
                if (commandLineManager == null)
                {
                    commandLineManager = new CommandLineManager();
                    Init();
                }

                return commandLineManager;
            }
        }
        public static bool ConsoleMode { get; private set; }
        public static bool RestartSwitchFound { get; private set; }

        /// <summary>
        /// Rebuilt on every read. It returns null when there is no data source or no session IDs.
        /// Otherwise each ID is looked up through ConnectionManager, and unknown IDs are dropped
        /// without notice. For example, IDs {A, B} with only A loaded give a one-element array, and
        /// with neither loaded an empty array.
        /// </summary>
        private static Connection[] CurrentConnections
        {
            get
            {
                BaseConnectionDataSource ds = CurrentDataSource;

                if (ds == null)
                {
                    return null;
                }

                if (connectionIDs == null || connectionIDs.Length == 0)
                {
                    return null;
                }

                List<Connection> temp = new List<Connection>();

                foreach (Guid cID in connectionIDs)
                {
                    Connection c = ConnectionManager.FindConnection(cID);
                    if (c != null)
                    {
                        temp.Add(c);
                    }
                }

                return temp.ToArray();
            }
        }
        /// <summary>
        /// Resolved through ConnectionManager on every read, so it reflects whatever data sources
        /// are loaded at that moment.
        /// </summary>
        private static BaseConnectionDataSource CurrentDataSource
        {
            get
            {
                if (dataSourceID == null)
                {
                    return null;
                }
                return ConnectionManager.FindDataSource(dataSourceID.GetValueOrDefault());
            }
        }
        private static string HelpMessage
        {
            get
            {
                return MsgResources.ConsoleManagerHelpMessage;
            }
        }

        /// <summary>
        /// Scans the whole process command line, including element 0, for the KeePass switch. When
        /// it is found, the second stage of the plugin install runs and true is returned; otherwise
        /// nothing happens and the result is false.
        /// </summary>
        public static bool ApplyRestartTask()
        {
            string[] args = Environment.GetCommandLineArgs();

            bool foundKeePass = false;
            foreach (string s in args)
            {
                if (s.ToUpper() == SwitchRestartKeepassPlugin)
                {
                    foundKeePass = true;
                    break;
                }
            }

            if (foundKeePass)
            {
                KeePassManager.InstallKeePassPluginPartB();
                return true;
            }

            return false;
        }
        /// <summary>
        /// Relaunches this executable with the shell "runas" verb and the given arguments, which
        /// makes Windows request elevation. It waits at most 20 seconds (20 * 1000 ms) and returns
        /// the process whether or not it has exited.
        /// </summary>
        public static System.Diagnostics.Process ExecuteRestartTask(string arguments)
        {
            System.Diagnostics.ProcessStartInfo itemLauncher = new System.Diagnostics.ProcessStartInfo(FileManager.ExecutablePath);
            itemLauncher.UseShellExecute = true;
            itemLauncher.Verb = "runas";
            itemLauncher.Arguments = arguments;

            System.Diagnostics.Process newProcess = System.Diagnostics.Process.Start(itemLauncher);
            newProcess.WaitForExit(20 * 1000);
            return newProcess;
        }
        /// <summary>
        /// Returns null for a null or empty array. The restart, silent and profiler switches are
        /// handled only when they are the sole argument, and they never reach Run. Any other input
        /// first passes the instance check and is then handed to Run.
        /// </summary>
        public static int? ProcessArguments(string[] args)
        {
            int? result = null;

            if (args == null)
            {
                return null;
            }

            if (args.Length == 1)
            {
                string arg = args[0];

                if (StringUtils.AreCaseInsensitiveEquals(arg, SwitchRestart))
                {
                    // Sets the public flag that callers can read, then blocks the calling thread
                    // for two seconds before returning null.
                    RestartSwitchFound = true;
                    Thread.Sleep(2000);
                }
                else if (StringUtils.AreCaseInsensitiveEquals(arg, SwitchSilentStartUp))
                {
                    UIManager.StartMinimised = true;
                }                
                else if (StringUtils.AreCaseInsensitiveEquals(arg, SwitchProfiler))
                {
                    ProfileManager.ShowViewer();
                }
                else
                {
                    
                    // When CheckInstance(true) returns false, the full argument array goes to
                    // OpenOtherInstance and 0 is returned without parsing anything here.
                    if (!InstanceManager.CheckInstance(true))
                    {
                        ApplicationManager.OpenOtherInstance(args);
                        return 0;
                    }

                    result = Run(new string[] { arg });
                }
            }
            else if (args.Length > 1)
            {
                // Multiple arguments get the same instance check as a single unknown argument,
                // then go straight to the parser.
                if (!InstanceManager.CheckInstance(true))
                {
                    ApplicationManager.OpenOtherInstance(args);
                    return 0;
                }

                result = Run(args);
            }

            return result;
        }
        /// <summary>
        /// Clears the parser and registers the switches again. Static fields such as hostName or
        /// connectionIDs are not cleared, so values from an earlier parse stay in place unless the
        /// next command line supplies them again.
        /// </summary>
        public static void Reset()
        {
            CommandLineManager.Reset();
            Init();
        }
        public static int? Run(string[] args)
        {
            if (args.Length == 1)
            {
                string arg = args[0];

                if (File.Exists(arg))
                {
                    return ProcessSingleFileArgument(arg);
                }

                if (arg.StartsWith("rdm://", true, CultureInfo.InvariantCulture))
                {
                    return ProtocolHandlerManager.Process(arg);
                }
            }

            // Set even when attaching fails, and never set back to false here.
            ConsoleMode = true;
            attached = WinAPI.AttachConsole(AttachParentProcess);

            try
            {
                // The banner is written only into an attached console. Without a console, these
                // WriteLine calls would only reach the debug log.
                if (attached)
                {
                    WriteLine(string.Empty);
                    WriteLine(ApplicationManager.ApplicationName + " " + Application.ProductVersion);
                    WriteLine(string.Format(MsgResources.ConsoleManagerCopyright, DateTime.Now.Year));
                }

                // An empty array or a parse that the parser rejects skips Execute, and 0 is
                // returned.
                if (args.Length != 0 && CommandLineManager.Process(args))
                {
                    return Execute();
                }
            }
            finally
            {
                // Runs on every exit from the try, including the return of Execute's result, so
                // the console is always released before Run returns.
                WinAPI.FreeConsole();
            }

            return 0;
        }

        
        /// <summary>
        /// Works in a fixed order: parse, help, load options, then the actions that need no data
        /// source (Close, Filter, Register, OpenTemplate). After that it requires a data source,
        /// switches to it if needed, and finally gates ChangePassword and Open behind the
        /// enterprise edition. A parse failure or help request returns -1 before options are
        /// loaded.
        /// </summary>
        private static int? Execute()
        {
            if (!ParseParameters())
            {
                return -1;
            }

            if (helpFound)
            {
                return ShowHelp();
            }

            // Loaded before any dispatch because ExecuteRegistration and ExecuteOpen read and
            // write OptionManager.Options.
            OptionManager.LoadOptions();
            if (action == Action.Close)
            {
                return ExecuteClose();
            }

            if (action == Action.Filter)
            {
                return ExecuteFilter();
            }

            if (action == Action.Register)
            {
                return ExecuteRegistration();
            }

            if (action == Action.OpenTemplate)
            {
                return ExecuteOpenTemplate();
            }

            if (CurrentDataSource == null)
            {
                UIManager.ShowErrorMessage(MsgResources.ConsoleManagerDataSourceNotFound);
                WriteLine(MsgResources.ConsoleManagerDataSourceNotFound);
                return -1;
            }

            // Reloads only when no data source is active or another one is. CurrentConnections
            // looks IDs up through ConnectionManager, so the requested source's connections must
            // be loaded before the next check.
            if (ConnectionManager.DataSource == null || ConnectionManager.DataSource.ID != CurrentDataSource.ID)
            {
                ConnectionManager.DataSource = CurrentDataSource;
                ConnectionManager.LoadConnections(CurrentDataSource);
            }

            // With no session switch, or none of its IDs found, the call only records the data
            // source for AutoOpenManager and returns null. No enterprise check applies on this
            // path.
            if (ArrayUtils.IsNullOrEmpty(CurrentConnections))
            {
                AutoOpenManager.DataSourceID = CurrentDataSource.ID;
                return null;
            }

            if (!RegistrationManager.IsEnterpriseEdition)
            {
                WriteLine(MsgResources.ConsoleManagerEnterpriseOnly);
                return -1;
            }

            // Only ChangePassword and Open can reach this switch. Close, Filter, Register and
            // OpenTemplate were dispatched earlier.
            switch (action)
            {
                case Action.ChangePassword:
                    return ExecuteChangePassword();
                case Action.Open:
                    return ExecuteOpen();
                default:
                    WriteLine(MsgResources.ConsoleManagerNoActionSpecified);
                    return -1;
            }
        }

        /// <summary>
        /// Tries every resolved connection and saves only those whose SetPassword succeeded. It
        /// still returns 0 when some or all fail; for example, with three connections and one
        /// failure, two are saved and one failure line is written.
        /// </summary>
        private static int ExecuteChangePassword()
        {
            if (ArrayUtils.IsNullOrEmpty(CurrentConnections))
            {
                return -1;
            }

            foreach (Connection c in CurrentConnections)
            {
                bool ok = c.SetPassword(newPassword);

                if(ok)
                {
                    ConnectionManager.SaveConnection(CurrentDataSource, c);
                    WriteLine(String.Format(MsgResources.ConsoleManagerPasswordChangedForX, c.Name));
                }
                else
                {
                    WriteLine(String.Format(MsgResources.ConsoleManagerThePpasswordCantBeChangedForX, c.Name));
                }
            }

            return 0;
        }
        /// <summary>
        /// Uses the raw session IDs without resolving them against a data source. It needs only a
        /// non-empty session switch and returns -1 without one.
        /// </summary>
        private static int? ExecuteClose()
        {
            if(ArrayUtils.IsNullOrEmpty(connectionIDs))
            {
                return -1;
            }

            AutoOpenManager.ConnectionIDs = connectionIDs;
            AutoOpenManager.Close = true;
            return 0;
        }

        /// <summary>
        /// Hands the filter and tab page to AutoOpenManager and returns null. ParseParameters reads
        /// tabpage before filter because the filter branch returns early.
        /// </summary>
        private static int? ExecuteFilter()
        {
            AutoOpenManager.Filter = filter;
            AutoOpenManager.TabPageText = tabPage;
            return null;
        }
        /// <summary>
        /// Embedded or DataEntry connections are deferred to AutoOpenManager, which makes the
        /// result null; the others are opened directly. If a connection is focused or reconnected,
        /// the method returns at once, so later connections and the AutoOpenManager assignments
        /// below are skipped in that call.
        /// </summary>
        private static int? ExecuteOpen()
        {
            
            if (ArrayUtils.IsNullOrEmpty(CurrentConnections))
            {
                return -1;
            }

            int? result = 0;
            List<Guid> temp = new List<Guid>();

            foreach (Connection c in CurrentConnections)
            {
                if (c.OpenEmbedded || c.ConnectionType == ConnectionType.DataEntry)
                {
                    AutoOpenManager.DataSourceID = CurrentDataSource.ID;
                    temp.Add(c.ID);
                    result = null;
                }
                else
                {
                    if (!OptionManager.Options.OpenSessionShortcutSilent)
                    {
                        WriteLine(String.Format(MsgResources.ConsoleManagerOpeningSessionX, c.Name), false);
                    }

                    // Because && binds tighter than ||, this is true when the option allows it and
                    // the connection says FromParent, or when the connection says True whatever
                    // the option. For example, with the option false and the connection True, the
                    // result is true.
                    bool multiSession = OptionManager.Options.AllowMultipleConnectionPerSession &&
                                         c.MetaInformation.AllowMultipleConnections == DefaultBoolean.FromParent ||
                                         c.MetaInformation.AllowMultipleConnections == DefaultBoolean.True;

                    // Without multi-session, a connection that ConnectionManager can focus is
                    // focused, or reconnected when the option allows it and it can be closed,
                    // instead of being opened a second time.
                    if (!multiSession && ConnectionManager.CanFocusConnection(c))
                    {
                        if (OptionManager.Options.ReconnectOnDoubleClick &&
                            ConnectionManager.CanCloseConnection(c))
                        {
                            ActionManager.Reconnect(c);
                            return null;
                        }
                        
                        ConnectionManager.FocusConnection(c);
                        return null;
                    }

                    ConnectionManager.OpenConnection(c, OpenConnectionMode.Default);
                }
            }

            // Only deferred IDs are stored; connections opened directly above are not added. Host,
            // port and credentials travel with the deferred list.
            AutoOpenManager.ConnectionIDs = temp.ToArray();
            AutoOpenManager.TabPageText = tabTitle;
            AutoOpenManager.TabTitle = tabTitle;
            AutoOpenManager.TabPageText = tabPage;
            AutoOpenManager.HostName = hostName;
            AutoOpenManager.PortText = port;
            AutoOpenManager.UserName = userName;
            AutoOpenManager.Domain = domain;
            AutoOpenManager.Password = password.ToSecureString();

            return result;
        }
        /// <summary>
        /// Requires the enterprise edition, a template ID and a host name. The template is looked
        /// up among local templates. An embedded template is deferred to AutoOpenManager with null
        /// as the result; any other goes through QuickConnect, with the template ID used as the
        /// quick-connect type.
        /// </summary>
        private static int? ExecuteOpenTemplate()
        {
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                WriteLine(String.Format(MsgResources.ConsoleManagerThisCommandCanOnlyBeUsedWithAnXEdition, RegistrationManager.EnterpriseLabel));
                return -1;
            }

            // ParseParameters already rejects a template without a host. This check still covers
            // empty strings passed as values.
            if (string.IsNullOrEmpty(templateID) || string.IsNullOrEmpty(hostName))
            {
                WriteLine(MsgResources.ConsoleManagerInvalidParameters);
                return -1;
            }

            Connection c = TemplateManager.FindLocalTemplate(templateID);

            if (c == null)
            {
                WriteLine(MsgResources.ConsoleManagerUnableToFindTheTemplate);
                return -1;
            }

            if (c.OpenEmbedded)
            {
                AutoOpenManager.TemplateID = templateID;
                AutoOpenManager.TabPageText = tabPage;
                AutoOpenManager.TabTitle = tabTitle;
                AutoOpenManager.HostName = hostName;
                AutoOpenManager.PortText = port;
                AutoOpenManager.UserName = userName;
                AutoOpenManager.Domain = domain;
                AutoOpenManager.Password = password.ToSecureString();
                return null;
            }

            if (QuickConnectManager.QuickConnect(new QuickConnectManager.QuickConnectParameter() {
                                                    TabTitle = tabTitle,
                                                    HostName = hostName,
                                                    PortString = port,
                                                    UserName = userName,
                                                    Domain = domain,
                                                    Password = password.ToSecureString(),
                                                    QuickConnectType = templateID
            }))
            {
                return 0;
            }

            return -1;
        }
        /// <summary>
        /// Writes the new name and serial into the loaded options before checking them, so the
        /// check sees the new values. Options are saved only when the check leaves the enterprise
        /// edition active. Otherwise the registration error code is printed after a "---&gt; "
        /// prefix and -1 is returned.
        /// </summary>
        private static int ExecuteRegistration()
        {
            OptionManager.Options.RegistrationName = newRegistrationName;
            OptionManager.Options.RegistrationSerial = newRegistrationSerial;

            License.RegistrationError result = RegistrationManager.CheckRegistration(true);

            if (RegistrationManager.IsEnterpriseEdition)
            {
                OptionManager.SaveOptions(true);
                WriteLine(MsgResources.ConsoleManagerRegistrationSuccessful);
                return 0;
            }
            else
            {
                WriteLine(MsgResources.ConsoleManagerInvalidSerialNumberSpecified);
                OptionManager.Options.RegistrationName = newRegistrationName;
                OptionManager.Options.RegistrationSerial = newRegistrationSerial;
                WriteLine("---> " + result);
                return -1;
            }
        }
        /// <summary>
        /// Picks the connection to open from a file's list. A single entry is returned as is.
        /// Otherwise it takes the first non-VPN entry whose type supports opening, then the first
        /// VPN entry, or null. For example, [VPN, RDP] gives the RDP entry when RDP supports
        /// opening.
        /// </summary>
        private static Connection FindMainConnection(Connection[] connections)
        {
            if (ArrayUtils.IsNullOrEmpty(connections))
            {
                return null;
            }

            if (connections.Length == 1)
            {
                return connections[0];
            }

            foreach (Connection c in connections)
            {
                if (c.ConnectionType != ConnectionType.VPN && ConnectionTypeManager.SupportOpen(c.ConnectionType, c.ConnectionSubType))
                {
                    return c;
                }
            }

            foreach (Connection c in connections)
            {
                if (c.ConnectionType == ConnectionType.VPN)
                {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// Registers help under both of its names and the close switch as flags, and every other
        /// switch as taking a value. The help text also becomes the parser's default message.
        /// </summary>
        private static void Init()
        {
            if (commandLineManager == null)
            {
                return;
            }

            commandLineManager.RegisterCommandLineSwitch(new BoolCommandLineOption(SwitchHelp1, SwitchHelp2));
            commandLineManager.RegisterCommandLineSwitch(new BoolCommandLineOption(SwitchClose));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchFilter));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchDataSource));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchSession));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchChangePassword));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchRegisterUser));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchRegisterSerial));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchHost));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchPort));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchUsername));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchDomain));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchPassword));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchTabPage));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchTabTitle));
            commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(SwitchTemplate));
            commandLineManager.DefaultMessage = HelpMessage;
        }

        /// <summary>
        /// Returns false only for a bad data source GUID, a bad session GUID, or an incomplete
        /// registration. Action precedence is close, then filter, then change password, then
        /// registration, then template, and finally open. Host, credential and tab title values are
        /// read only after close and filter have had their chance to return, so only the later
        /// actions receive them.
        /// </summary>
        private static bool ParseParameters()
        {
            // Looks the help option up by its first name and falls back to the second.
            BoolCommandLineOption help = (BoolCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchHelp1) ??
                                            (BoolCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchHelp2);
            if (help.Found)
            {
                helpFound = true;
            }

            ValueCommandLineOption dataSource = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchDataSource);
            if (dataSource != null && dataSource.Values.Length > 0)
            {
                try
                {
                    // Only the first value is used. A string that is not a GUID is reported and
                    // fails the whole parse.
                    dataSourceID = new Guid(dataSource.Values[0]);
                }
                catch
                {
                    WriteLine(MsgResources.ConsoleManagerInvalidDataSourceId);
                    return false;
                }
            }

            ValueCommandLineOption session = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchSession);
            if (session != null && session.Values.Length > 0)
            {
                try
                {
                    // Splits on ';' and drops empty parts, so "A;;B" yields two IDs and an empty
                    // value yields none. One malformed entry rejects the whole list and leaves
                    // connectionIDs unchanged.
                    string[] sessionIDs = session.Values[0].NullToEmpty().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    List<Guid> tempIDs = new List<Guid>();
                    foreach (string s in sessionIDs)
                    {
                        tempIDs.Add(new Guid(s));
                    }
                    connectionIDs = tempIDs.ToArray();
                }
                catch
                {
                    WriteLine(MsgResources.ConsoleManagerInvalidSessionIdSpecified);
                    return false;
                }
            }

            BoolCommandLineOption closeOption = (BoolCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchClose);
            if (closeOption != null && closeOption.Found)
            {
                action = Action.Close;
                return true;
            }

            ValueCommandLineOption tabPageOption = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchTabPage);
            if (tabPageOption != null && tabPageOption.Values.Length > 0)
            {
                // Read before the filter branch so that ExecuteFilter can pass the tab page along.
                tabPage = tabPageOption.Values[0];
            }

            ValueCommandLineOption filterOption = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchFilter);
            if (filterOption != null && filterOption.Values.Length > 0)
            {
                filter = filterOption.Values[0];
                action = Action.Filter;
                return true;
            }
            

            ValueCommandLineOption changePassword = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchChangePassword);
            ValueCommandLineOption registerUser = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchRegisterUser);
            ValueCommandLineOption registerSerial = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchRegisterSerial);
            ValueCommandLineOption template = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchTemplate);
            ValueCommandLineOption host = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchHost);
            ValueCommandLineOption port = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchPort);
            ValueCommandLineOption username = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchUsername);
            ValueCommandLineOption domain = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchDomain);
            ValueCommandLineOption password = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchPassword);

            if (host != null && host.Values.Length > 0)
            {
                hostName = host.Values[0];
            }

            if (port != null && port.Values.Length > 0)
            {
                ConsoleManager.port = port.Values[0];
            }

            if (username != null && username.Values.Length > 0)
            {
                userName = username.Values[0];
            }

            if (domain != null && domain.Values.Length > 0)
            {
                ConsoleManager.domain = domain.Values[0];
            }

            if (password != null && password.Values.Length > 0)
            {
                ConsoleManager.password = password.Values[0];
            }

            ValueCommandLineOption tabTitleOption = (ValueCommandLineOption)CommandLineManager.GetCommandLineOptionBySwitch(SwitchTabTitle);
            if (tabTitleOption != null && tabTitleOption.Values.Length > 0)
            {
                tabTitle = tabTitleOption.Values[0];
            }

            // Change password wins over registration and template when several are given.
            if (changePassword != null && changePassword.Values.Length > 0)
            {
                newPassword = changePassword.Values[0];
                action = Action.ChangePassword;
            }
            else if ((registerSerial != null && registerSerial.Values.Length > 0) ||
                    (registerUser != null && registerUser.Values.Length > 0))
            {
                // Either registration switch selects this action, but both values are then
                // required, and the parse fails if either is missing.
                action = Action.Register;

                if (registerUser == null || registerUser.Values.Length == 0)
                {
                    WriteLine(MsgResources.ConsoleManagerTheNewRegistrationNameMustBeSpecified);
                    return false;
                }

                if (registerSerial == null || registerSerial.Values.Length == 0)
                {
                    WriteLine(MsgResources.ConsoleManagerTheNewRegistrationSerialNumberMustBeSpecified);
                    return false;
                }

                // Any leading ':' is stripped before RemoveQuotes is applied; for example, a value
                // of ":Bob" becomes "Bob".
                newRegistrationName = registerUser.Values[0].TrimStart(':').RemoveQuotes();
                newRegistrationSerial = registerSerial.Values[0].TrimStart(':').RemoveQuotes();
            }
            else if (template != null && template.Values.Length > 0)
            {
                if (host == null || host.Values.Length == 0)
                {
                    WriteLine(MsgResources.ConsoleManagerTheHostNameMustBeSpecified);
                    return false;
                }

                templateID = template.Values[0];
                action = Action.OpenTemplate;
            }
            else
            {
                action = Action.Open;
            }

            return true;
        }
        /// <summary>
        /// Extensions are compared upper-cased. .rdm, .rdmj and .pvm files must hold XML that
        /// deserializes to a Connection array; non-XML content is reported and gives -1. A .rdmj
        /// file is deleted after reading, and delete errors are ignored. An .rdp file is imported
        /// into a new embedded RDPConfigured connection. Other extensions, and an .rdp import that
        /// returns false, fall through to exit the application with 0.
        /// </summary>
        private static int? ProcessSingleFileArgument(string argument)
        {
            string file = argument;
            string fileExtension = Path.GetExtension(file).NullToEmpty().ToUpper();
            if (fileExtension == ".rdm".ToUpper() ||
                 fileExtension == ".rdmj".ToUpper() ||
                 fileExtension == ".pvm".ToUpper())
            {

                string content = FileUtils.ReadAllText(file);

                if (!SerializationUtils.IsXml(content))
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToOpenEncryptedFile);
                    return -1;
                }

                Connection[] connections = (Connection[])SerializationManager.LoadObjectFromString(content, typeof(Connection[]));

                if (fileExtension == ".rdmj".ToUpper())
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {
                        ;
                    }
                }

                // An empty array returns -1. Otherwise an embedded main connection is deferred
                // with the whole array as its linked connections and null is returned; any other
                // is opened directly with 0.
                if (connections.Length > 0)
                {
                    Connection c = FindMainConnection(connections);

                    if (c.OpenEmbedded)
                    {
                        AutoOpenManager.Connection = c;
                        AutoOpenManager.LinkedConnections = connections;
                        return null;
                    }
                    else
                    {
                        ConnectionManager.OpenConnection(c, OpenConnectionMode.Default);
                        return 0;
                    }
                }

                return -1;
            }
            else if (fileExtension == ".RDP".ToUpper())
            {
                Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
                connection.DisplayMode = ConnectionDisplayMode.Embedded;
                bool show = ImportExportManager.ImportFromRDPFile(connection, file);

                if (show)
                {
                    AutoOpenManager.Connection = connection;
                    return null;
                }
            }

            // If the exit attempt throws, the error is logged and shown, and exit is requested
            // once more below before returning 0.
            try
            {
                System.Windows.Forms.Application.Exit();
            }
            catch (Exception exe)
            {
                LogManager.LogError(exe);
                UIManager.ShowErrorMessage(MsgResources.ConsoleManagerTheApplicationIsUnableToExecuteTheAutoUpdate);
            }
            System.Windows.Forms.Application.Exit();
            return 0;
        }
        /// <summary>
        /// Returns -1 so a help request is not reported as success.
        /// </summary>
        private static int ShowHelp()
        {
            WriteLine(HelpMessage);
            return -1;
        }
        /// <summary>
        /// Every message goes to the debug log. With an attached console it is also printed.
        /// Without one, a message box appears only for non-empty text when the caller passes false,
        /// as ExecuteOpen does for "opening session" lines, so other messages reach only the log.
        /// </summary>
        private static void WriteLine(string value, bool disableUI = true)
        {
            LogManager.LogDebug(value);

            if (attached)
            {
                Console.WriteLine(value);
            }
            else if (!String.IsNullOrEmpty(value) && !disableUI)
            {
                UIManager.ShowMessage(value);
            }
        }

        /// <summary>
        /// Open is explicitly 0, matching the default value of the static action field.
        /// </summary>
        private enum Action
        {
            Open = 0,
            ChangePassword,
            Register,
            OpenTemplate,
            Close,
            CloseVPN,
            OpenVPN,
            Filter
        }
    }
}
