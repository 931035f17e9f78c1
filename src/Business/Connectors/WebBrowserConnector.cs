/*
 * Launches web entries either as an external browser process or through an automated Internet
 * Explorer COM instance. It also reads and writes the per-executable IE emulation setting in the
 * current user's registry. Connect, OpenBrowserDefault and the shorter OpenBrowser overloads
 * funnel into the five-argument OpenBrowser. That method optionally puts basic-auth credentials
 * into the URL, picks the executable and switches per browser, and wraps the started process in a
 * ConnectionResult. For IE with auto-fill enabled, InternetExplorerAutomationHelper drives the COM
 * browser instead and fills the login form from OnDocumentComplete. IEFeatureDisabler wraps the
 * urlmon calls that switch single IE features on or off.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Properties;
using SHDocVw;
using System.Threading;
using Daldevel.RemoteDesktopManager.Managers;
using System.Diagnostics;
using System.Web;
using System.Runtime.InteropServices;
using Daldevel.Utils;
using System.Security;
using Microsoft.Win32;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public partial class WebBrowserConnector : BaseConnector
    {        
        /// <summary>
        /// This is a key under HKEY_CURRENT_USER whose values are named after an executable file
        /// name and hold the IE document mode that process's embedded browser emulates. Get and Set
        /// both use the running executable's file name as the value name.
        /// </summary>
        const string REG_KEY_FEATURE_BROWSER_EMULATION = @"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION";

        #region Methods

        /// <summary>
        /// Maps only the exact numbers 7000, 8000, 9000, 10000 and 11000 to their IE modes; any
        /// other stored number, for example 11001, falls through to Default. This mirrors
        /// SetIEBrowserEmulationMode, which writes the same five numbers.
        /// </summary>
        public static IEBrowserEmulationMode GetIEBrowserEmulationMode()
        {
            int? v = RegistryUtils.GetIntegerValue(Registry.CurrentUser, REG_KEY_FEATURE_BROWSER_EMULATION, Path.GetFileName(ReflectionUtils.AssemblyExecutable));
            // A missing value becomes 0, so the HasValue check below always passes and the switch
            // decides; 0 matches no case and yields Default.
            if (!v.HasValue)
                v = 0;

            int d = v.GetValueOrDefault();

            if (v.HasValue)
            {
                switch (d)
                {
                    case 7000:
                        return IEBrowserEmulationMode.IE7;
                    case 8000:
                        return IEBrowserEmulationMode.IE8;
                    case 9000:
                        return IEBrowserEmulationMode.IE9;
                    case 10000:
                        return IEBrowserEmulationMode.IE10;
                    case 11000:
                        return IEBrowserEmulationMode.IE11;
                }
            }

            return IEBrowserEmulationMode.Default;
        }

        public static string InsertBasicAuthentication(string url, string userName, string domain, string password, bool urlEncode)
        {
            // Without both a user name and a password, the URL is returned untouched and is never
            // parsed.
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                return url;
            }

            // new Uri throws on a relative or malformed URL; when called from OpenBrowser, that
            // exception lands in its catch and becomes the launch error message.
            Uri uri = new Uri(url);
            
            string newUri;

            if (urlEncode || !string.IsNullOrEmpty(domain))
            {
                if (!string.IsNullOrEmpty(domain))
                {
                    userName = domain + "\\" + userName;
                }

                newUri = string.Format("{0}://{1}:{2}@{3}", uri.Scheme, HttpUtility.UrlEncode(userName), HttpUtility.UrlEncode(password), uri.Host);
            }
            else
            {
                newUri = string.Format("{0}://{1}:{2}@{3}", uri.Scheme, userName, password, uri.Host);
            }

            // IsDefaultPort is true for 80 on http and 443 on https, so those ports are left out;
            // any other port, such as 8080, is appended after the host.
            if (!uri.IsDefaultPort)
            {
                newUri += ":" + uri.Port;
            }

            newUri += uri.PathAndQuery;
            return newUri;
        }

        /// <summary>
        /// Opens a URL with no connection or web settings, so no credentials are inserted and no
        /// automation is used. It uses the configured default browser, and the result is always
        /// null even when a browser starts.
        /// </summary>
        public static ConnectionResult OpenBrowser(string url)
        {
            return OpenBrowser(null, null, url, OptionManager.Options.DefaultWebBrowserApplication, OpenConnectionMode.Default);
        }        

        /// <summary>
        /// Like OpenBrowser(url) but with a caller-chosen browser; with no connection, the result
        /// is always null.
        /// </summary>
        public static ConnectionResult OpenBrowser(string url, WebBrowserApplication application)
        {
            return OpenBrowser(null, null, url, application, OpenConnectionMode.Default);
        }

        /// <summary>
        /// Returns null for an empty URL, when a browser path is not configured, when its
        /// executable is missing, when no connection is given, or when anything throws. A thrown
        /// exception is logged and shown first. Otherwise it returns a WebBrowser ConnectionResult
        /// holding the started process, or, on the IE automation path, the helper's result.
        /// </summary>
        public static ConnectionResult OpenBrowser(Connection connection, WebConnection webConnection, string url, WebBrowserApplication webBrowserApplication, OpenConnectionMode openConnectionMode)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            try
            {
                // Credentials are inserted only when the settings carry both a user name and a
                // password and basic authentication is on. The rewritten URL is what every branch
                // below launches, including IE automation.
                if (webConnection != null && !string.IsNullOrEmpty(webConnection.UserName) && !string.IsNullOrEmpty(webConnection.Password) && webConnection.UseBasicAuthentication)
                {
                    url = InsertBasicAuthentication(url, webConnection.UserName, webConnection.Domain, webConnection.Password, webConnection.UrlEncodeBasicAuthentication);
                }

                string exe;
                // The default arguments are the bare URL: the IE and Chrome branches rebuild them
                // with their switches, while Firefox and Safari keep them as they are.
                string arguments = url;

                switch (webBrowserApplication)
                {
                    case WebBrowserApplication.IE:
                        // Hands off to COM automation only when the entry asks for auto-fill, the
                        // settings can auto-fill, and automation is not disabled; otherwise IE is
                        // started as a plain process below.
                        if (webConnection != null && webConnection.AutoFillLogin && webConnection.CanAutoFill && !webConnection.DisableAutomation)
                            {
                            return OpenInternetExplorerAutomated(null, connection, webConnection, openConnectionMode, url);
                        }

                        exe = "iexplore.exe";
                        // Switches go before the URL: NoMerge plus PrivateSession gives '-nomerge
                        // -private ' followed by the URL.
                        arguments = string.Empty;

                        if (webConnection != null && webConnection.NoMerge)
                            arguments += "-nomerge ";

                        if (webConnection != null && webConnection.PrivateSession)
                            arguments += "-private ";

                        arguments += url;
                        break;
                    case WebBrowserApplication.FireFox:

                        // A false result from EnsureConfigured ends the launch with null, with no
                        // further message from this method.
                        if (!InstallationPathManager.EnsureConfigured("Firefox"))
                        {
                            return null;
                        }

                        // A configured executable override replaces the firefox.exe name, but the
                        // folder still comes from the Firefox installation path.
                        string exeFileName = InstallationPathManager.GetExecutableOverride("Firefox");

                        if (string.IsNullOrEmpty(exeFileName))
                        {
                            exeFileName = "firefox.exe";
                        }

                        exe = Path.Combine(InstallationPathManager.GetPath("Firefox", true, true, false), exeFileName);

                        // Checking the file first gives a specific not-installed message instead
                        // of the generic launch error from the catch below.
                        if (!File.Exists(exe))
                        {
                            UIManager.ShowErrorMessage(MsgResources.UnableToFindTheFirefoxApplicationMakeSureItSInstalled, false);
                            return null;
                        }
                        break;
                    case WebBrowserApplication.GoogleChrome:

                        if (!InstallationPathManager.EnsureConfigured("Google Chrome"))
                        {
                            return null;
                        }

                        exe = Path.Combine(InstallationPathManager.GetPath("Google Chrome", true, true, false), "chrome.exe");

                        if (!File.Exists(exe))
                        {
                            UIManager.ShowErrorMessage(MsgResources.UnableToFindTheGoogleChromeApplicationMakeSureItSInstalled, false);
                            return null;
                        }

                         // Chrome gets '-incognito ' before the URL for private sessions; the
                         // NoMerge setting has no effect on this branch.
                         arguments = string.Empty;

                         if (webConnection != null && webConnection.PrivateSession)
                             arguments += "-incognito ";

                         arguments += url;
                        
                        break;
                    case WebBrowserApplication.Safari:

                        if (!InstallationPathManager.EnsureConfigured("Apple Safari"))
                        {
                            return null;
                        }

                        // Safari gets only the URL, so private-session and no-merge settings are
                        // not passed on.
                        exe = Path.Combine(InstallationPathManager.GetPath("Apple Safari", true, true, false), "safari.exe");

                        if (!File.Exists(exe))
                        {
                            UIManager.ShowErrorMessage(MsgResources.UnableToFindTheAppleSafariApplicationMakeSureItSInstalled, false);
                            return null;
                        }

                        break;
                    default:
                        // For the default browser, the URL itself is started, so Windows opens it
                        // with the handler registered for its scheme, and no arguments are passed.
                        exe = url;
                        arguments = null;
                        break;
                }

                
                // Process.Start can return null when no new process is created, so the result may
                // carry a null process, which Connect checks before focusing.
                Process p = Process.Start(exe, arguments);

                // Without a connection there is nothing to wrap, so callers of the URL-only
                // overloads get null even after a successful launch.
                if (connection == null)
                {
                    return null;
                }
                return new ConnectionResult(ConnectionType.WebBrowser, connection, openConnectionMode, p);
            }
            catch (Exception ex)
            {
                // The full exception text goes to the log, while the user sees a launch error
                // naming the URL; null tells the caller nothing was opened.
                LogManager.LogInfo(ex.ToString());
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToExecuteTheWebBrowserX, url), false);
                return null;
            }
        }

        /// <summary>
        /// Forces the system default browser, unlike OpenBrowser(url), which uses the browser
        /// chosen in the options.
        /// </summary>
        public static ConnectionResult OpenBrowserDefault(string url)
        {
            return OpenBrowser(null, null, url, WebBrowserApplication.Default, OpenConnectionMode.Default);
        }

        /// <summary>
        /// Builds a new web connection in memory from the URL and title and marks it embedded. It
        /// then opens it through EmbeddedWebBrowserConnector in Embedded mode, so the page shows
        /// inside the application rather than in an external browser.
        /// </summary>
        public static ConnectionResult OpenEmbeddedBrowser(string url, string title)
        {
            Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.WebBrowser, true);
            connection.WebBrowserUrl = url;
            connection.OpenEmbedded = true;
            connection.Name = title;

            EmbeddedWebBrowserConnector connector = new EmbeddedWebBrowserConnector();
            ConnectionResult result = connector.Connect(connection, OpenConnectionMode.Embedded);

            return result;
        }

        /// <summary>
        /// Opens an existing connection embedded; null input returns null before any connector is
        /// created.
        /// </summary>
        public static ConnectionResult OpenEmbeddedBrowser(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            EmbeddedWebBrowserConnector connector = new EmbeddedWebBrowserConnector();
            ConnectionResult result = connector.Connect(connection, OpenConnectionMode.Embedded);

            return result;
        }

        /// <summary>
        /// A helper is created when none is passed. A null webConnection returns null before the
        /// helper is used; otherwise the helper's Open result is returned as it is.
        /// </summary>
        public static ConnectionResult OpenInternetExplorerAutomated(InternetExplorerAutomationHelper helper, Connection parent, WebConnection webConnection, OpenConnectionMode openConnectionMode, string url)
        {
            if (helper == null)
            {
                helper = new InternetExplorerAutomationHelper();
            }

            if (webConnection == null)
            {
                return null;
            }

            return helper.Open(parent, webConnection, openConnectionMode, url);
        }

        /// <summary>
        /// Maps the mode to its registry number, for example IE9 to 9000. Default, or any mode not
        /// listed, keeps 0, which removes the value instead of writing it.
        /// </summary>
        public static void SetIEBrowserEmulationMode(IEBrowserEmulationMode iebrowserEmulationMode)
        {
            int value = 0;


            switch (iebrowserEmulationMode)
            {
                case IEBrowserEmulationMode.IE7:
                    value = 7000;
                    break;
                case IEBrowserEmulationMode.IE8:
                    value = 8000;
                    break;
                case IEBrowserEmulationMode.IE9:
                    value = 9000;
                    break;
                case IEBrowserEmulationMode.IE10:
                    value = 10000;
                    break;
                case IEBrowserEmulationMode.IE11:
                    value = 11000;
                    break;
            }

            // See http://blogs.msdn.com/b/ie/archive/2013/09/30/ie-11-and-the-http-header-x-ua-compatible.aspx for additional documentation around the possible values and their meaning.

            try
            {
                // 0 is never stored: it means delete the value named after this executable, so
                // GetIEBrowserEmulationMode then reports Default.
                if (value == 0)
                {
                    RegistryUtils.DeleteValue(Registry.CurrentUser, REG_KEY_FEATURE_BROWSER_EMULATION, Path.GetFileName(ReflectionUtils.AssemblyExecutable));
                }
                else
                {
                    // A failure in either registry call ends the whole application at once with
                    // exit code 1 rather than returning to the caller.
                    RegistryUtils.SetIntegerValue(Registry.CurrentUser, REG_KEY_FEATURE_BROWSER_EMULATION, Path.GetFileName(ReflectionUtils.AssemblyExecutable), value);
                }
            }
                
            catch (Exception)
            {
                // non recoverable ...
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Opens the entry's main URL with its web settings and chosen browser; a null connection
        /// returns null without launching anything.
        /// </summary>
        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            if (connection == null)
            {
                return null;
            }

            ConnectionResult result = WebBrowserConnector.OpenBrowser(connection, connection.Web, connection.WebBrowserUrlMain, connection.WebBrowserApplication, openConnectionMode);

            if (result != null && result.Process != null)
            {
                try
                {
                    // The half-second pause gives the new browser time to come up before it is
                    // brought to the front. Any failure here, such as Handle throwing for an
                    // exited process, is ignored, so the connection still counts as opened.
                    Thread.Sleep(500);
                    result.Process.Handle.ForceForegroundWindow();
                }
                catch
                {
                }
            }

            return result;
        }
        #endregion

        #region Sub-Classes

        /// <summary>
        /// Each method passes its enum values to urlmon as plain ints and reports true only for an
        /// HRESULT of 0.
        /// </summary>
        public static class IEFeatureDisabler
        {
            #region Enum

            /// <summary>
            /// Declaration order matters: each member's ordinal is sent as the feature number, so
            /// DISABLE_NAVIGATION_SOUNDS is 21. Inserting or reordering members changes which
            /// feature is addressed; MAX, at 28, equals the number of features listed before it.
            /// </summary>
            public enum InternetFeaturelist
            {
                OBJECT_CACHING,
                ZONE_ELEVATION,
                MIME_HANDLING,
                MIME_SNIFFING,
                WINDOW_RESTRICTIONS,
                WEBOC_POPUPMANAGEMENT,
                BEHAVIORS,
                DISABLE_MK_PROTOCOL,
                LOCALMACHINE_LOCKDOWN,
                SECURITYBAND,
                RESTRICT_ACTIVEXINSTALL,
                VALIDATE_NAVIGATE_URL,
                RESTRICT_FILEDOWNLOAD,
                ADDON_MANAGEMENT,
                PROTOCOL_LOCKDOWN,
                HTTP_USERNAME_PASSWORD_DISABLE,
                SAFE_BINDTOOBJECT,
                UNC_SAVEDFILECHECK,
                GET_URL_DOM_FILEPATH_UNENCODED,
                TABBED_BROWSING,
                SSLUX,
                DISABLE_NAVIGATION_SOUNDS,
                DISABLE_LEGACY_COMPRESSION,
                FORCE_ADDR_AND_STATUS,
                XMLHTTP,
                DISABLE_TELNET_PROTOCOL,
                FEEDS,
                BLOCK_INPUT_PROMPTS,
                MAX
            }

            #endregion
            
            #region Enum

            /// <summary>
            /// These are bit flags naming where a setting applies: the thread, the process, the
            /// registry, or the thread for one security zone. Each is a distinct power of two, so
            /// values can be OR-ed before the cast to int.
            /// </summary>
            public enum SetFeatureOn
            {
                THREAD = 0x00000001,
                PROCESS = 0x00000002,
                REGISTRY = 0x00000004,
                THREAD_LOCALMACHINE = 0x00000008,
                THREAD_INTRANET = 0x00000010,
                THREAD_TRUSTED = 0x00000020,
                THREAD_INTERNET = 0x00000040,
                THREAD_RESTRICTED = 0x00000080
            }

            #endregion

            #region External Methods

            /// <summary>
            /// Returns the raw HRESULT: 0 when the feature is enabled for the given scope, 1
            /// (S_FALSE) when it is disabled, and an error code otherwise.
            /// </summary>
            [DllImport("urlmon.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
            [SuppressUnmanagedCodeSecurity]
            [SecurityCritical]
            [return: MarshalAs(UnmanagedType.Error)]
            static extern int CoInternetIsFeatureEnabled(int featureEntry, int flags);

            /// <summary>
            /// enable true turns the feature on and false turns it off, for the scopes given in
            /// flags.
            /// </summary>
            [DllImport("urlmon.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
            [SecurityCritical]
            [SuppressUnmanagedCodeSecurity]
            [return: MarshalAs(UnmanagedType.Error)]
            static extern int CoInternetSetFeatureEnabled(
                int featureEntry, [MarshalAs(UnmanagedType.U4)] int flags, bool enable);

            #endregion

            #region Methods

            /// <summary>
            /// Disables or enables fancy IE stuff like clicking sounds!
            /// </summary>
            /// <param name="feature"></param>
            /// <param name="target"></param>
            /// <param name="enabled"></param>
            /// <returns></returns>
            public static bool InternetSetFeatureEnabled(
                InternetFeaturelist feature, SetFeatureOn target, bool enabled)
            {
                int result = CoInternetSetFeatureEnabled((int)feature, (int)target, enabled);

                return result == 0; //S_OK
            }

            //if you want to check it:
            public static bool IsInternetSetFeatureEnabled(
                InternetFeaturelist feature, SetFeatureOn target)
            {
                // Because only 0 counts, a disabled feature (S_FALSE) and an API error both give
                // false.
                int result = CoInternetIsFeatureEnabled((int)feature, (int)target);

                return result == 0; //S_OK
            }

            #endregion
        }

        public partial class InternetExplorerAutomationHelper : IDisposable
        {
            #region Fields

            /// <summary>
            /// Created by Open. webBrowserApp is the same COM object cast to IWebBrowserApp for
            /// showing the window, navigating and reading the document.
            /// </summary>
            InternetExplorer internetExplorer;
            IWebBrowserApp webBrowserApp;
            /// <summary>
            /// Stored by Open and read by FillAutoLogin on every completed document.
            /// </summary>
            WebConnection webConnection;

            #endregion

            #region Properties

            /// <summary>
            /// Null when no document is loaded or the document does not expose IHTMLDocument3;
            /// FillAutoLogin checks this before filling.
            /// </summary>
            InternetExplorerInterfaces.IHTMLDocument3 HtmlDocument
            {
                get
                {
                    return webBrowserApp.Document as InternetExplorerInterfaces.IHTMLDocument3;
                }
            }

            #endregion

            #region Methods
            /// <summary>
            /// The token [SUBMIT], in any case, clicks the first submit-type input, or failing that
            /// the first submit-type button. If neither exists, an element whose id is literally
            /// the token is tried. Any other id clicks that element; false means the document or
            /// element was missing.
            /// </summary>
            public static bool ClickElement(InternetExplorerInterfaces.IHTMLDocument3 htmlDocument, string controlId)
            {
                if (htmlDocument == null)
                {
                    return false;
                }

                if (controlId.ToUpper() == "[SUBMIT]")
                {
                    if (ProcessSubmit(htmlDocument))
                    {
                        return true;
                    }
                }


                InternetExplorerInterfaces.IHTMLElement element = htmlDocument.GetElementById(controlId);

                if (element == null)
                {
                    return false;
                }

                element.Click();
                return true;
            }

            /// <summary>
            /// Returns false for a missing document or an empty value, so an empty user name or
            /// password never clears a field. Variables are expanded first. [USERNAME] and
            /// [PASSWORD], in any case, locate fields by type; if that fails, the token is tried as
            /// an ordinary id or name.
            /// </summary>
            public static bool SetElementValue(InternetExplorerInterfaces.IHTMLDocument3 htmlDocument, string controlId, string value)
            {
                if (htmlDocument == null || string.IsNullOrEmpty(value))
                {
                    return false;
                }

                value = VariableManager.ExpandVariables(value);

                if (controlId.ToUpper() == "[PASSWORD]")
                {
                    if (ProcessPassword(htmlDocument, value))
                    {
                        return true;
                    }
                }

                if (controlId.ToUpper() == "[USERNAME]")
                {
                    if (ProcessUserName(htmlDocument, value))
                    {
                        return true;
                    }
                }


                // The lookup is by id first. If no element has that id and the document supports
                // IHTMLDocument2, every element with that name gets the value, so two inputs named
                // 'user' would both receive it.
                InternetExplorerInterfaces.IHTMLElement element = htmlDocument.GetElementById(controlId);
                InternetExplorerInterfaces.IHTMLDocument2 doc2 = htmlDocument as InternetExplorerInterfaces.IHTMLDocument2;


                bool ret = false;

                if (element == null && doc2 != null)
                {
                    InternetExplorerInterfaces.IHTMLElementCollection col = htmlDocument.GetElementsByName(controlId);

                    if (col.GetLength() > 0)
                    {
                        for (int i = 0; i < col.GetLength(); i++)
                        {
                            // ret becomes true only if the name matched at least one element; a
                            // name with no matches returns false.
                            element = col.Item(controlId, i) as InternetExplorerInterfaces.IHTMLElement;
                            SetAttribute(element, "value", value);
                            ret = true;
                        }
                    }

                }
                else
                {
                    SetAttribute(element, "value", value);
                    ret = true;
                }

                return ret;
            }

            /// <summary>
            /// Dispose and OnQuit both end in Disconnect, so the same teardown runs whether the
            /// caller or the browser side closes the session.
            /// </summary>
            public void Dispose()
            {
                Disconnect();
            }

            /// <summary>
            /// Stores the settings, then creates the COM IE instance, returning null with a debug
            /// log if that fails. It calls SetAllEvents, shows the window, looks up the iexplore
            /// process, and navigates to the URL. Any later exception is logged and gives null.
            /// </summary>
            public ConnectionResult Open(Connection parent, WebConnection connection, OpenConnectionMode openConnectionMode, string url)
            {
                webConnection = connection;

                try
                {
                    internetExplorer = new InternetExplorerClass();
                }
                catch (Exception ex)
                {
                    LogManager.LogDebugError(ex);
                    return null;
                }

                try
                {
                    // SetAllEvents is called before Navigate, so anything it wires up exists
                    // before the first page starts loading.
                    SetAllEvents();

                    webBrowserApp = (IWebBrowserApp)internetExplorer;
                    webBrowserApp.Visible = true;

                    // The process is looked up before navigation. With no matching process, Open
                    // returns null even though the window is already visible and navigating.
                    Process p = BusinessHelper.VerifySpawnedProcess(null, "iexplore");

                    // The four optional Navigate arguments are all null, so no flags, target
                    // frame, post data or extra headers are sent.
                    object name = null;
                    object hwnd = null;
                    object arg1 = null;
                    object arg2 = null;
                    webBrowserApp.Navigate(url, ref name, ref hwnd, ref arg1, ref arg2);

                    if (p == null)
                    {
                        return null;
                    }

                    // The result takes the parent entry's own connection type rather than a fixed
                    // WebBrowser type.
                    return new ConnectionResult(parent.ConnectionType, parent, openConnectionMode, p);
                }
                catch (Exception ex)
                {
                    LogManager.LogDebugError(ex);
                }

                return null;

            }

            /// <summary>
            /// Scans input elements in document order and sets the first one whose type attribute
            /// exactly equals 'password'; false means there is none.
            /// </summary>
            static bool ProcessPassword(InternetExplorerInterfaces.IHTMLDocument3 htmlDocument, string value)
            {
                InternetExplorerInterfaces.IHTMLElementCollection col = htmlDocument.GetElementsByTagName("input");

                if (col.GetLength() > 0)
                {
                    for (int i = 0; i < col.GetLength(); i++)
                    {
                        InternetExplorerInterfaces.IHTMLElement element = (col.Item(i, 0) as InternetExplorerInterfaces.IHTMLElement);

                        if (element != null)
                        {
                            string type = element.GetAttribute("type", 0) as string;
                            if (type == "password")
                            {
                                SetAttribute(element, "value", value);
                                return true;
                            }
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// Clicks the first input of type 'submit', and only if there is none, the first button
            /// of type 'submit'; both checks are an exact string match.
            /// </summary>
            static bool ProcessSubmit(InternetExplorerInterfaces.IHTMLDocument3 htmlDocument)
            {
                InternetExplorerInterfaces.IHTMLElementCollection colInput = htmlDocument.GetElementsByTagName("input");

                if (colInput.GetLength() > 0)
                {
                    for (int i = 0; i < colInput.GetLength(); i++)
                    {
                        InternetExplorerInterfaces.IHTMLElement element = (colInput.Item(i, 0) as InternetExplorerInterfaces.IHTMLElement);

                        if (element != null)
                        {
                            string type = element.GetAttribute("type", 0) as string;
                            if (type == "submit")
                            {
                                element.Click();
                                return true;
                            }
                        }
                    }
                }

                colInput = htmlDocument.GetElementsByTagName("button");

                if (colInput.GetLength() > 0)
                {
                    for (int i = 0; i < colInput.GetLength(); i++)
                    {
                        InternetExplorerInterfaces.IHTMLElement element = (colInput.Item(i, 0) as InternetExplorerInterfaces.IHTMLElement);

                        if (element != null)
                        {
                            string type = element.GetAttribute("type", 0) as string;
                            if (type == "submit")
                            {
                                element.Click();
                                return true;
                            }
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// Treats the input just before the first password input as the user name field: for
            /// inputs [text, password], index 0 is filled. The loop starts at 1 so i - 1 is always
            /// valid, which means a password input at index 0 is never matched.
            /// </summary>
            static bool ProcessUserName(InternetExplorerInterfaces.IHTMLDocument3 htmlDocument, string value)
            {
                InternetExplorerInterfaces.IHTMLElementCollection col = htmlDocument.GetElementsByTagName("input");

                if (col.GetLength() > 0)
                {
                    for (int i = 1; i < col.GetLength(); i++)
                    {
                        InternetExplorerInterfaces.IHTMLElement element = (col.Item(i, 0) as InternetExplorerInterfaces.IHTMLElement);

                        if (element != null)
                        {
                            string type = element.GetAttribute("type", 0) as string;
                            
                            if (type == "password")
                            {
                                element = (col.Item(i - 1, 0) as InternetExplorerInterfaces.IHTMLElement);
                                SetAttribute(element, "value", value);
                                return true;
                            }
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// The value is set through the element's attribute API with a flag of 0; the element
            /// must not be null.
            /// </summary>
            static void SetAttribute(InternetExplorerInterfaces.IHTMLElement element, string attributeName, string value)
            {
                element.SetAttribute(attributeName, value, 0);
            }

            /// <summary>
            /// Sets the user name, password and domain wherever a control id is configured. It
            /// clicks submit only if the user name was set and either the password was set or no
            /// password control is configured; the domain result never blocks submission. Example:
            /// user set, password control configured but not found, so no click.
            /// </summary>
            void FillAutoLogin()
            {
                if (this.HtmlDocument == null || webConnection == null)
                {
                    return;
                }

                bool r1 = false;
                bool r2 = false;

                if (!string.IsNullOrEmpty(webConnection.UserNameControlId))
                {
                    r1 = SetElementValue(this.HtmlDocument, webConnection.UserNameControlId , webConnection.UserName);
                }

                if (!string.IsNullOrEmpty(webConnection.PasswordControlId))
                {
                    r2 = SetElementValue(this.HtmlDocument, webConnection.PasswordControlId, webConnection.Password);
                }

                if (!string.IsNullOrEmpty(webConnection.DomainControlId))
                {
                    SetElementValue(this.HtmlDocument, webConnection.DomainControlId, webConnection.Domain);
                }

                if (!string.IsNullOrEmpty(webConnection.SubmitControlId))
                {
                    if (r1)
                    {
                        if (r2 || string.IsNullOrEmpty(webConnection.PasswordControlId))
                        {
                            ClickElement(this.HtmlDocument, webConnection.SubmitControlId);
                        }
                    }
                }
            }


            /// <summary>
            /// Each call reruns the whole auto-fill, so every completed page, not only the first,
            /// is filled and possibly submitted.
            /// </summary>
            void OnDocumentComplete(object o, ref object ro)
            {
                FillAutoLogin();
            }

            void OnQuit()
            {
                Disconnect();
            }

            #endregion
        }

        #endregion
    }
    
}
