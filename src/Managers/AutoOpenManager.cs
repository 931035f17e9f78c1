/*
 * Holds start-up parameters in static properties and acts on them in one Process call. Process
 * closes sessions, applies a filter, opens connections, switches data source, quick-connects from
 * a template and focuses the dashboard, in that order. Callers set the properties first and then
 * call Process. Process and DoClose both end with Reset, so a set of parameters is used once.
 * Prepare takes a copy of a stored connection and lays the host, port, tab title and credential
 * overrides over it before it is opened.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using Connection = Daldevel.RemoteDesktopManager.Business.Connection;
using System.Security;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class AutoOpenManager
    {
        /// <summary>
        /// When true, Process takes only the close path: it closes the sessions listed in
        /// ConnectionIDs and skips every opening step.
        /// </summary>
        public static bool Close { get; set; }
        public static Connection Connection { get; set; }
        public static Guid[] ConnectionIDs { get; set; }
        public static Guid DataSourceID { get; set; }
        public static string Domain { get; set; }
        public static string Filter { get; set; }
        public static string HostName { get; set; }
        public static Connection[] LinkedConnections { get; set; }
        public static SecureString Password { get; set; }
        public static int Port { get; set; }

        public static string PortText
        {
            get { return Port.ToString(System.Globalization.CultureInfo.InvariantCulture); }

            // Null or empty input leaves Port unchanged. Other text is parsed with the current
            // culture, so "3389" gives 3389, while "abc" or a number out of int range is caught
            // and gives 0, which Prepare treats as no port override.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        Port = int.Parse(value);
                    }
                    catch
                    {
                        Port = 0;
                    }
                }
            }
        }

        public static TabPageFocusType TabPage { get; set; }

        public static string TabPageText
        {
            get
            {
                return TabPage.ToString();
            }

            // Null sets TabPage to None, and a case-insensitive match of the Dashboard name, such
            // as "dashboard", selects Dashboard. Any other text leaves the previous value in
            // place.
            set
            {
                if (value == null)
                {
                    TabPage = TabPageFocusType.None;
                    return;
                }
                if (string.Equals(value, TabPageFocusType.Dashboard.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    TabPage = TabPageFocusType.Dashboard;
                }
            }
        }

        public static string TabTitle { get; set; }
        public static string TemplateID { get; set; }
        public static string UserName { get; set; }

        public static void Process()
        {
            if (Close)
            {
                DoClose();
                return;
            }

            // Reset does not clear Filter, TabPage or TabTitle, so these stay set after Process
            // returns.
            if (!string.IsNullOrEmpty(Filter))
            {
                UIManager.Filter = Filter;
                UIManager.FrmMain.ApplyFilter();
            }

            if (Connection != null)
            {
                // The single Connection is opened with the overrides applied, before any data
                // source switch below.
                Connection connection = Prepare(Connection);
                ConnectionManager.OpenConnection(connection);
            }

            if (!DataSourceID.Equals(System.Guid.Empty))
            {
                // Guid.ToString gives the lowercase hyphenated form, so the switch happens only
                // when that text differs from the current data source id. When the main form
                // exists, its data source list is refreshed first.
                if (DataSourceID.ToString() != DataSourceManager.DataSourceId)
                {
                    if (UIManager.FrmMain != null)
                    {
                        UIManager.FrmMain.RefreshDataSources();
                    }

                    ActionManager.SelectDataSource(DataSourceID);
                }
            }

            // IDs are opened only when the connection manager is ready or offline. Otherwise this
            // list is skipped, and the Reset at the end still clears it.
            if (!ArrayUtils.IsNullOrEmpty(ConnectionIDs) && ConnectionManager.IsReadyOrOffline)
            {
                foreach (Guid guid in ConnectionIDs)
                {
                    // Empty GUIDs are skipped, so a list holding only empty GUIDs opens nothing.
                    if (guid == System.Guid.Empty) { continue; }
                    Connection connection = Prepare(ConnectionManager.FindConnection(guid));
                    ActionManager.OpenConnection(connection);
                    UIManager.Sleep(300); //let time for the thread to execute his command. Needed to fix reconnect when someone force a conneciton open in the close event
                }
            }

            if (!string.IsNullOrEmpty(TemplateID))
            {
                // A template without a host name shows an error and resets, so the dashboard focus
                // below is also skipped.
                if (string.IsNullOrEmpty(HostName))
                {   
                    UIManager.ShowErrorMessage(Properties.MsgResources.HostNameRequiredWithTemplate);
                    Reset();
                    return;
                }

                // The template ID is passed as the quick-connect type together with the raw
                // override values, including Domain, which Prepare never uses.
                QuickConnectManager.QuickConnect(new QuickConnectManager.QuickConnectParameter()
                {
                    HostName = HostName,
                    Port = Port,
                    UserName = UserName,
                    Domain = Domain,
                    Password = Password,
                    QuickConnectType = TemplateID,
                    TabTitle = TabTitle
                });
            }

            if (TabPage == TabPageFocusType.Dashboard)
            {
                EmbeddedViewManager.FocusDashboard();
            }

            // Clears the consumed parameters so a later Process call does not repeat them.
            Reset();
        }

        /// <summary>
        /// Closes each listed session and resets without opening anything. An empty or null ID list
        /// only resets.
        /// </summary>
        private static void DoClose()
        {
            if (!ArrayUtils.IsNullOrEmpty(ConnectionIDs))
            {
                foreach (Guid guid in ConnectionIDs)
                {
                    if (guid == System.Guid.Empty) { continue; }
                    OpenedConnectionManager.Close(guid);
                    
                    UIManager.Sleep(300); //let time for the thread to execute his command. Needed to fix reconnect when someone force a conneciton open in the close event
                }
            }

            Reset();
        }

        /// <summary>
        /// Applies the overrides to the object returned by connection.Copy() rather than to the
        /// argument. A null argument gives null. Only supplied values override: a non-empty host
        /// name, a port above 0 and a non-empty tab title.
        /// </summary>
        private static Connection Prepare(Connection connection)
        {
            if (connection == null) { return null; }
            connection = connection.Copy();
            
            if (!string.IsNullOrEmpty(HostName))
            {
                connection.HostFull = HostName;
            }
            if (Port > 0)
            {
                connection.HostPort = Port;
            }
            if (!string.IsNullOrEmpty(TabTitle))
            {
                connection.TabTitle = TabTitle;
            }

            // A user name or a password each empties CredentialConnectionID before setting the
            // host value, so giving either one drops the copy's credential connection reference.
            if (!string.IsNullOrEmpty(UserName))
            {
                connection.CredentialConnectionID = string.Empty;
                connection.HostUserName = UserName;
            }
            if (!StringUtils.IsNullOrEmpty(Password))
            {
                connection.CredentialConnectionID = string.Empty;
                connection.HostPassword = StringUtils.FromSecureString(Password);
            }

            return connection;
        }

        /// <summary>
        /// Password is set to null rather than empty, and ConnectionIDs to an empty array rather
        /// than null.
        /// </summary>
        private static void Reset()
        {
            Connection = null;
            ConnectionIDs = new Guid[0];
            LinkedConnections = null;
            DataSourceID = System.Guid.Empty;
            HostName = string.Empty;
            Port = 0;
            TemplateID = string.Empty;
            UserName = string.Empty;
            Domain = string.Empty;
            Password = null;
            Close = false;
        }
    }
}
