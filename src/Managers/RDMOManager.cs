/*
 * Connects the application to an online account service through one shared web-service proxy and a
 * small amount of static login state (loginInfo, previousPassword, IsLogged). Most public
 * operations first call EnsureLogged, which calls Login; Login may show a credentials dialog on
 * the main form's thread, authenticates, and stores the returned session key in the proxy header
 * so later calls on the same proxy are authorized. The subscription properties read whatever the
 * last login response held. Backups are serialized, compressed and encrypted before upload, and
 * restores reverse those steps. Data-source import and sync compare the local option list with the
 * server's list, and the support, error and registration methods send contact details and system
 * information to remote endpoints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Windows.Forms;
using System.Xml.Linq;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Licenses;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Forms.RDMO;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class RDMOManager
    {
        #region Fields

        /// <summary>
        /// Response from the most recent login attempt. Login sets it to null before each attempt,
        /// so the subscription properties report nothing while an attempt is in progress.
        /// SaveOnlineBackupLicense updates it locally after a successful license save.
        /// </summary>
        private static RDMOLoginInfo loginInfo;
        /// <summary>
        /// Password from the last successful login, held as a SecureString. Login prefers it over
        /// the password stored in options. It is cleared by a failed login and by Logoff(true), and
        /// kept by Logoff(false) so a later Login can sign in again without a dialog.
        /// </summary>
        private static SecureString previousPassword;

        #endregion

        #region Properties

        public static DateTime? CustomInstallerSubscriptionExpiration
        {
            get
            {
                // No login response yet (or an attempt in progress), so no expiration is known.
                if (loginInfo == null)
                {
                    return null;
                }

                return loginInfo.CustomInstallerSubcriptionExpiration;
            }
        }

        public static string CustomInstallerSubscriptionSerial
        {
            get
            {
                if (loginInfo == null)
                {
                    return string.Empty;
                }

                return loginInfo.CustomInstallerSubscriptionSerial;
            }
        }

        /// <summary>
        /// Treated as expired whenever no expiration is known, including before any login.
        /// Otherwise the date is compared with local time; for example, an expiration one hour in
        /// the past gives true.
        /// </summary>
        public static bool IsExpiredCustomInstaller
        {
            get
            {
                var sub = CustomInstallerSubscriptionExpiration;

                if (sub != null)
                {
                    return CustomInstallerSubscriptionExpiration < DateTime.Now;
                }

                return true;
            }
        }

        /// <summary>
        /// Same rule as IsExpiredCustomInstaller: an unknown expiration counts as expired, and a
        /// known one is compared with DateTime.Now.
        /// </summary>
        public static bool IsExpiredOnlineBackup
        {
            get
            {
                var sub = OnlineBackupSubscriptionExpiration;

                if (sub != null)
                {
                    return OnlineBackupSubscriptionExpiration < DateTime.Now;
                }

                return true;
            }
        }

        /// <summary>
        /// Set to true only by a successful Login and to false by a failed login or Logoff. Login
        /// and EnsureLogged return early while it is true, so stale sessions are not detected here.
        /// </summary>
        public static bool IsLogged { get; set; }

        /// <summary>
        /// Converts the in-memory SecureString back to plain text on every read. The result is null
        /// when not logged in, which is what ImportDataSources and the sync methods pass to the
        /// server in that case.
        /// </summary>
        public static string LoggedPassword
        {
            get
            {
                if (!IsLogged)
                {
                    return null;
                }

                return StringUtils.FromSecureString(previousPassword);
            }
        }

        /// <summary>
        /// Read from options rather than from the login response. Login writes the dialog's email
        /// to options, so after a dialog sign-in the two match.
        /// </summary>
        public static string LoggedUserName
        {
            get
            {
                if (!IsLogged)
                {
                    return null;
                }

                return OptionManager.Options.RDMOUserName;
            }
        }

        public static DateTime? OnlineBackupSubscriptionExpiration
        {
            get
            {
                if (loginInfo == null)
                {
                    return null;
                }

                return loginInfo.OnlineBackupSubscriptionExpiration;
            }
        }

        public static RDMOOnlineBackupSubscriptionPlan OnlineBackupSubscriptionPlan
        {
            get
            {
                if (loginInfo == null)
                {
                    // With no login response the plan reports None rather than null, unlike the
                    // expiration properties.
                    return RDMOOnlineBackupSubscriptionPlan.None;
                }

                return loginInfo.OnlineBackupSubscriptionPlan;
            }
        }

        public static string OnlineBackupSubscriptionSerial
        {
            get
            {
                if (loginInfo == null)
                {
                    return string.Empty;
                }

                return loginInfo.OnlineBackupSubscriptionSerial;
            }
        }

        /// <summary>
        /// Read from options on every access. Exists compares stored data sources against this
        /// value, so changing the URL in options makes earlier imported entries stop matching.
        /// </summary>
        public static string Server => OptionManager.Options.RDMOUrl;

        /// <summary>
        /// Single proxy shared by every call. Login replaces it on each attempt, and Logoff sets it
        /// to null. The account, error and support methods create it on demand without a session
        /// header, because they do not require login.
        /// </summary>
        private static RDMOServicesSafe Proxy { get; set; }

        #endregion

        #region Methods

        #region public

        /// <summary>
        /// Each login-gated method follows the same pattern: EnsureLogged with a non-silent login
        /// and a dialog source that selects the dialog's context, then a failure value of its own
        /// result type when the user does not complete the login.
        /// </summary>
        public static RDMOSaveResult AddCustomInstaller(RDMOCustomInstaller customInstaller, byte[] data)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.CustomInstaller))
            {
                return RDMOSaveResult.Error;
            }

            var result = Proxy.AddCustomInstallerSafe(customInstaller, data);

            return result;
        }

        public static RDMOApplyLicenseResult ApplyLicense(string serial)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.CustomInstaller))
            {
                return RDMOApplyLicenseResult.Error;
            }

            return Proxy.ApplyLicenseSafe(serial);
        }

        /// <summary>
        /// The free edition only signs in and fetches licenses. Otherwise the method picks the
        /// license of the main application type with the latest expiration, checks it locally and
        /// copies its name and serial into options. Any exception is logged silently and the result
        /// is false.
        /// </summary>
        public static bool ApplyUserLicense()
        {
            if (RegistrationManager.IsFreeEdition)
            {
                return ApplyFreeEditionLicense();
            }

            try
            {
                if (!EnsureLogged(false, RDMOLoginDialogSource.Default))
                {
                    var result = false;
                    return result;
                }

                // GetUserLicenses calls EnsureLogged again. Since login already succeeded, that
                // only refreshes the main form's control states before the proxy call.
                RDMOUserLicense[] licenses = GetUserLicenses();
                RDMOUserLicense lastLicense = null;

                // Keeps the license with the latest expiration among those of this type. For
                // example, with expirations in March, May and January the May license wins; other
                // license types are ignored.
                foreach (var license in licenses)
                {
                    if (license.LicenseType == UserLicenseType.RemoteDesktopManager)
                    {
                        if (lastLicense == null)
                        {
                            lastLicense = license;
                        }
                        else
                        {
                            // The comparison is strict, so when two licenses share an expiration
                            // the first one in the server's order is kept.
                            if (license.LicenseExpiration > lastLicense.LicenseExpiration)
                            {
                                lastLicense = license;
                            }
                        }
                    }
                }

                // The online license must also pass local validation. If none was found or it
                // fails, an error message is shown and the method falls through to return false.
                if (lastLicense != null && RegistrationManager.IsValidLicense(lastLicense.LicenseSerial))
                {
                    OptionManager.Options.RegistrationName = lastLicense.LicenseName;
                    OptionManager.Options.RegistrationSerial = lastLicense.LicenseSerial;
                    UIManager.ShowMessage(string.Format(MsgResources.YourXSerialNumberIsNowApplied, ApplicationManager.ApplicationName));
                    var result = true;
                    return result;
                }

                UIManager.ShowErrorMessage(MsgResources.UnableToFindAValidSerialInTheOnlineSerialVault, false);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }

            return false;
        }

        /// <summary>
        /// Serializes the connections, protects the stream with ProtectBackup, and uploads it with
        /// the data source name and the local machine and user names. A declined login returns
        /// Canceled rather than Error.
        /// </summary>
        public static RDMOSaveBackupResult Backup(string dataSourceName, Connection[] connections)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.OnlineBackup))
            {
                return RDMOSaveBackupResult.Canceled;
            }

            Stream stream = SerializationManager.SaveObjectToStream(connections);
            // Compression followed by encryption. UnProtectBackup undoes these in reverse order,
            // so the two methods must change together.
            stream = ProtectBackup(stream);

            var saveInfo = new RDMOSaveBackupInfo();
            saveInfo.DataSourceName = dataSourceName;
            saveInfo.MachineName = Environment.MachineName;
            saveInfo.UserName = Environment.UserName;

            return Proxy.SaveBackupHistorySafe(saveInfo, StreamUtils.ToArray(stream));
        }

        /// <summary>
        /// Creating an account does not require login. A proxy is created on demand when none
        /// exists, and it carries no session header.
        /// </summary>
        public static RDMOCreateAccountResult CreateAccount(RDMOCreateAccountInfo createAccountInfo)
        {
            if (createAccountInfo == null)
            {
                return RDMOCreateAccountResult.Error;
            }
            if (Proxy == null)
            {
                Proxy = CreateProxy(OptionManager.Options.RDMOUrl);
            }

            return Proxy.CreateAccountSafe(createAccountInfo);
        }

        /// <summary>
        /// Builds the service endpoint by making sure the server string ends with one slash and
        /// then appending the service file name. For example, both "host/app" and "host/app/"
        /// become "host/app/RDMService.asmx".
        /// </summary>
        public static RDMOServicesSafe CreateProxy(string server)
        {
            return new RDMOServicesSafe()
            {
                Server = server.EnsureTraillingString("/") + "RDMService.asmx"
            };
        }

        public static RDMODeleteResult DeleteBackupHistory(string dataSourceName, int selectedId)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.OnlineBackup))
            {
                return RDMODeleteResult.Error;
            }

            return Proxy.DeleteBackupHistorySafe(dataSourceName, selectedId);
        }

        public static RDMODeleteResult DeleteCustomInstaller(string customInstallerID)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.CustomInstaller))
            {
                return RDMODeleteResult.Error;
            }

            var result = Proxy.DeleteCustomInstallerSafe(customInstallerID);

            return result;
        }

        public static RDMODeleteResult DeleteUserLicense(string userLicenseID)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.Default))
            {
                return RDMODeleteResult.Error;
            }

            var result = Proxy.DeleteUserLicenseSafe(userLicenseID);

            return result;
        }

        /// <summary>
        /// Chooses the file filter and extension from isMsi and appends the extension to the
        /// suggested name. The user then picks a path, starting in the Documents folder. The
        /// download runs under a progress indicator; on success the file is written and its folder
        /// is opened in the shell.
        /// </summary>
        public static void DownloadCustomInstaller(string name, string customInstallerId, bool isMsi)
        {
            // Starts empty so that a failed or empty download is caught by the IsNullOrEmpty check
            // below, both after an exception and when the server returns nothing.
            byte[] data = new byte[0];
            string title;
            if (isMsi)
            {
                title = "Msi Files (*.msi)|*.msi";
                name += ".msi";
            }
            else
            {
                title = "Executable Files (*.exe)|*.exe";
                name += ".exe";
            }

            string path = GuiHelper.SaveFile(title, name, Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // The user cancelled the save dialog, so nothing is downloaded.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            try
            {
                using (new WaitProgressHandler(MsgResources.DownloadingInstaller))
                {
                    // The service returns only a URL. The installer bytes are then fetched
                    // separately with a plain WebClient request, which does not use the proxy's
                    // session header.
                    string url = isMsi ? Proxy.GetCustomInstallerMsiFileUrlSafe(customInstallerId) : Proxy.GetCustomInstallerExeFileUrlSafe(customInstallerId);
                    var wc = new WebClient();
                    data = wc.DownloadData(url);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged silently, and the empty data array then triggers the error
                // message below.
                LogManager.LogSilentError(ex, true);
            }

            if (data.IsNullOrEmpty())
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToDownloadTheInstaller, false);
                return;
            }

            File.WriteAllBytes(path, data);
            // GetFullPath resolves a relative path first. GetDirectoryName returns null for a root
            // path, and in that case no folder is opened.
            string directoryToOpen = Path.GetDirectoryName(Path.GetFullPath(path));
            if (string.IsNullOrEmpty(directoryToOpen))
            {
                return;
            }

            System.Diagnostics.Process.Start(directoryToOpen);
        }

        /// <summary>
        /// Account information is read without login; the proxy is created on demand.
        /// </summary>
        public static RDMOAccountInfo GetAccountInfo()
        {
            if (Proxy == null)
            {
                Proxy = CreateProxy(OptionManager.Options.RDMOUrl);
            }

            return Proxy.GetAccountInfoSafe();
        }

        public static string[] GetBackupDataSources()
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.OnlineBackup))
            {
                return new string[0];
            }

            return Proxy.GetBackupDataSourcesSafe();
        }

        public static RDMOBackupHistory[] GetBackupHistory(string dataSourceName)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.OnlineBackup))
            {
                return new RDMOBackupHistory[0];
            }

            return Proxy.GetBackupHistorySafe(dataSourceName);
        }

        public static RDMOCustomInstallerTemplate[] GetCustomInstallerTemplates(bool isPvm)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.CustomInstaller))
            {
                return new RDMOCustomInstallerTemplate[0];
            }

            if (isPvm)
            {
                return Proxy.GetCustomInstallerTemplatesPvmSafe();
            }

            return Proxy.GetCustomInstallerTemplatesSafe();
        }

        /// <summary>
        /// On a declined login this returns null, while GetCustomInstallerTemplates returns an
        /// empty array. Callers must handle null here.
        /// </summary>
        public static RDMOCustomInstaller[] GetCustomInstallers(bool isPvm)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.CustomInstaller))
            {
                return null;
            }

            if (isPvm)
            {
                return Proxy.GetCustomInstallersPvmSafe();
            }

            return Proxy.GetCustomInstallersSafe();
        }

        /// <summary>
        /// The trial methods send a product label, version, the email, the machine name and a daily
        /// token from GenerateToken. They use the current Proxy as it is, so a proxy must already
        /// have been created by an earlier call.
        /// </summary>
        public static string GetOnlineBackupTrial(string email)
        {
            return Proxy.SendTrialMessageSafe("RBP: Remote Desktop Manager Backup Pro", "1.0", email,
                                              string.Empty, Environment.MachineName, string.Empty, string.Empty,
                                              string.Empty, string.Empty, false, GenerateToken(email));
        }

        public static string GetRDMSTrial(string email)
        {
            return Proxy.SendTrialMessageSafe("RDS: Remote Desktop Manager Server", "1.0", email, string.Empty,
                                              Environment.MachineName, string.Empty, string.Empty, string.Empty,
                                              string.Empty, false, GenerateToken(email));
        }

        public static string GetRDMTrial(string email)
        {
            return Proxy.SendTrialMessageSafe("Rem: Remote Desktop Manager", "5.0", email, string.Empty,
                                              Environment.MachineName, string.Empty, string.Empty, string.Empty,
                                              string.Empty, false, GenerateToken(email));
        }

        public static RDMOUserLicense[] GetUserLicenses()
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.Default))
            {
                return new RDMOUserLicense[0];
            }

            RDMOUserLicense[] licenses = Proxy.GetUserLicensesSafe();
            return licenses;
        }

        /// <summary>
        /// Adds server-side data sources that are enabled and not already configured locally. When
        /// not logged in, silent mode returns at once; otherwise the user is asked to log in. New
        /// entries are appended to the options, saved, reported by count unless silent, and the
        /// main form's data source list is refreshed.
        /// </summary>
        public static void ImportDataSources(bool askConfirmation, bool silent)
        {
            if (!IsLogged)
            {
                if (silent)
                {
                    return;
                }

                if (!Login(false, false, RDMOLoginDialogSource.Default))
                {
                    return;
                }
            }

            // Passes the stored user name and the in-memory password explicitly, in addition to
            // the session header on the proxy.
            RDMODataSourceInfo[] rdmoDataSourceInfos = Proxy.GetDataSourcesSafe(LoggedUserName, LoggedPassword);
            var dataSources = new List<BaseConnectionDataSource>();
            foreach (RDMODataSourceInfo rdmoDataSourceInfo in rdmoDataSourceInfos)
            {
                // Exists matches on user name, server and data source ID, so the same server data
                // source imported under another account or URL is added again.
                if (!Exists(rdmoDataSourceInfo))
                {
                    if (rdmoDataSourceInfo.IsEnabled)
                    {
                        BaseConnectionDataSource dataSource = CreateDataSource(rdmoDataSourceInfo, LoggedUserName);
                        dataSources.Add(dataSource);
                    }
                }
            }

            if (dataSources.Count > 0)
            {
                if (!silent)
                {
                    if (askConfirmation)
                    {
                        // Confirmation is asked only when not silent and askConfirmation is set.
                        // Declining leaves the options untouched.
                        if (!UIManager.ShowConfirmationMessage(MsgResources.DoYouWantToImportTheNewRemoteDesktopManagerOnlineDataSourceConfiguration, true))
                        {
                            return;
                        }
                    }
                }

                OptionManager.Options.DataSourceList.AddRange(dataSources.ToArray());
                OptionManager.SaveOptions(false);
                if (!silent)
                {
                    UIManager.ShowMessage(string.Format(MsgResources.ImportedXNewDataSources, dataSources.Count));
                }

                UIManager.FrmMain.RefreshDataSources();
            }
            else
            {
                // When nothing new is found, a message appears only for an explicit, non-silent
                // request. A confirm-first check stays quiet when nothing is found.
                if (!askConfirmation)
                {
                    if (!silent)
                    {
                        UIManager.ShowMessage(MsgResources.NoDataSourceConfigurationFoundToImport);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at once when already logged in. Otherwise it builds a new proxy, takes
        /// credentials from options or from the remembered password, shows the login dialog when
        /// forced or when no password is available, and calls the service. On success the session
        /// key goes into the proxy header. On failure it clears state and calls itself with force
        /// set, so the dialog appears again until the user signs in or cancels.
        /// </summary>
        public static bool Login(bool force, bool silent, RDMOLoginDialogSource dialogSource)
        {
            if (IsLogged)
            {
                return true;
            }

            // Cleared before the attempt so that subscription properties do not report the
            // previous account's values during or after a failed login.
            loginInfo = null;

            // A new proxy on every attempt means no earlier session header is carried over.
            Proxy = CreateProxy(OptionManager.Options.RDMOUrl);
            var password = OptionManager.Options.RDMOPassword;
            var userName = OptionManager.Options.RDMOUserName;


            // The remembered in-memory password takes priority over the one stored in options.
            if (!previousPassword.IsNullOrEmpty())
            {
                password = StringUtils.FromSecureString(previousPassword);
            }

            if (force || string.IsNullOrEmpty(password))
            {
                if (!force && !previousPassword.IsNullOrEmpty())
                {
                    password = StringUtils.FromSecureString(previousPassword);
                }
                else
                {
                    bool needToClose = false;
                    // The dialog runs through Invoke on the main form, so it is shown on the UI
                    // thread even when Login is called from a background thread, as LoginAsync
                    // does. The needToClose flag carries a cancel out of the delegate.
                    UIManager.FrmMainAsForm().Invoke(new MethodInvoker(() =>
                    {
                        using (var frmRDMOLogin = new FrmRDMOLogin())
                        {
                            frmRDMOLogin.DialogSource = dialogSource;
                            frmRDMOLogin.Email = OptionManager.Options.RDMOUserName;
                            if (frmRDMOLogin.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                            {
                                userName = frmRDMOLogin.Email;
                                password = frmRDMOLogin.Password;
                                OptionManager.Options.RDMOUserName = frmRDMOLogin.Email;
                                // This choice decides below whether the password is written to
                                // options after a successful login.
                                OptionManager.Options.RDMOAutomaticSignIn = frmRDMOLogin.AutomaticSignIn;
                            }
                            else
                            {
                                needToClose = true;
                            }
                        }
                    }));

                    if (needToClose)
                    {
                        // A cancelled dialog is the only way out of the retry loop besides a
                        // successful login.
                        return false;
                    }
                }
            }

            // Silent mode only skips the progress indicator; the login call itself is the same.
            if (silent)
            {
                loginInfo = Proxy.LoginSafe(userName, password, null);
            }
            else
            {
                using (new WaitProgressHandler(MsgResources.ConnectingToRemoteDesktopManagerOnline, 500))
                {
                    loginInfo = Proxy.LoginSafe(userName, password, null);
                }
            }

            // Server messages are shown before the result is checked, so notices such as
            // subscription warnings appear even on a failed login.
            ProcessMessages(loginInfo);

            RDMOLoginResult result = loginInfo.Result;
            switch (result)
            {
                case RDMOLoginResult.Success:
                {
                    // Stores the session key in the SOAP header so every later call on this proxy
                    // is authenticated without resending credentials.
                    Proxy.SessionHeaderValue = new SessionHeader();
                    Proxy.SessionHeaderValue.s = loginInfo.SessionKey;
                    IsLogged = true;
                    // Keeps the password in memory for LoggedPassword and for re-login after
                    // Logoff(false), whether or not it is persisted in options.
                    previousPassword = StringUtils.ToSecureString(password);

                    // The password is persisted in options only when automatic sign-in is chosen.
                    // Otherwise any stored password is cleared.
                    if (OptionManager.Options.RDMOAutomaticSignIn)
                    {
                        OptionManager.Options.RDMOPassword = password;
                    }
                    else
                    {
                        OptionManager.Options.RDMOPassword = string.Empty;
                    }

                    return true;
                }
                // Any result other than Success is treated as bad credentials. The state is
                // cleared and Login recurses with force set, so the dialog is shown again. The
                // silent flag and dialog source are passed through unchanged.
                default:
                {
                    IsLogged = false;
                    previousPassword = null;
                    OptionManager.Options.RDMOPassword = null;
                    UIManager.ShowErrorMessage(MsgResources.InvalidUserNameOrPasswordPleaseVerifyYourCredentials, false);
                    return Login(true, silent, dialogSource);
                }
            }
        }

        /// <summary>
        /// Delegates to ThreadManager and returns without a result, so callers must check IsLogged
        /// later.
        /// </summary>
        public static void LoginAsync(bool force, RDMOLoginDialogSource dialogSource)
        {
            ThreadManager.LoginRDMO(force, dialogSource);
        }

        /// <summary>
        /// With reset false, the remembered password survives, so the next Login signs in without a
        /// dialog. loginInfo is not cleared here, so the subscription properties keep their last
        /// values.
        /// </summary>
        public static void Logoff(bool reset)
        {
            IsLogged = false;
            Proxy = null;
            if (reset)
            {
                previousPassword = null;
            }
        }

        /// <summary>
        /// Shows each server message from a login response, in the order received. The three
        /// subscription-related codes all go to the expired-subscription display. Any other code is
        /// routed by priority: Critical becomes an error box, and everything else a plain message.
        /// A null response or message list shows nothing.
        /// </summary>
        public static void ProcessMessages(RDMOLoginInfo rdmoLoginInfo)
        {
            if (rdmoLoginInfo == null || rdmoLoginInfo.Messages == null)
            {
                return;
            }

            foreach (RDMOMessage rdmoMessage in rdmoLoginInfo.Messages)
            {
                switch (rdmoMessage.Code)
                {
                    case RDMOMessageCode.SubscriptionExpired:
                        UIManager.ShowRDMOExpiredSubscriptionMessage(rdmoMessage.Message);
                        break;

                    case RDMOMessageCode.TrialExpireSoon:
                        UIManager.ShowRDMOExpiredSubscriptionMessage(rdmoMessage.Message);
                        break;

                    case RDMOMessageCode.SubscriptionExpireSoon:
                        UIManager.ShowRDMOExpiredSubscriptionMessage(rdmoMessage.Message);
                        break;

                    default:
                        switch (rdmoMessage.Priority)
                        {
                            case RDMOMessagePriority.Critical:
                                UIManager.ShowErrorMessage(rdmoMessage.Message, false);
                                break;
                            default:
                                UIManager.ShowRDMOMessage(rdmoMessage.Message);
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Downloads one backup entry, decrypts and decompresses it with UnProtectBackup, and
        /// deserializes it as a connection array. The as-cast gives null if the payload is some
        /// other type, and a declined login also returns null.
        /// </summary>
        public static Connection[] Restore(string dataSourceName, int historyId)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.OnlineBackup))
            {
                return null;
            }

            byte[] data = Proxy.RestoreBackupHistorySafe(dataSourceName, historyId);

            data = UnProtectBackup(data);

            return SerializationManager.LoadObjectFromBytes(data, typeof(Connection[]), false) as Connection[];
        }

        /// <summary>
        /// Like CreateAccount, this needs no login. A null argument returns Error before any proxy
        /// is created.
        /// </summary>
        public static RDMOSaveAccountResult SaveAccountInfo(RDMOSaveAccountInfo newAccountInfo)
        {
            if (newAccountInfo == null)
            {
                return RDMOSaveAccountResult.Error;
            }
            if (Proxy == null)
            {
                Proxy = CreateProxy(OptionManager.Options.RDMOUrl);
            }

            return Proxy.SaveAccountSafe(newAccountInfo);
        }

        public static RDMOSaveBackupResult SaveBackupHistoryNote(string dataSourceName, int selectedId, string note)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.OnlineBackup))
            {
                return RDMOSaveBackupResult.Error;
            }

            return Proxy.SaveBackupHistoryNoteSafe(dataSourceName, selectedId, note);
        }

        public static RDMOApplyLicenseResult SaveCustomInstallerLicense(string serial)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.CustomInstaller))
            {
                return RDMOApplyLicenseResult.Error;
            }

            // The registration name from options is sent together with the serial.
            return Proxy.SaveCustomInstallerLicenseSafe(OptionManager.Options.RegistrationName, serial);
        }

        /// <summary>
        /// After the server accepts the serial, the cached login response is updated so the
        /// subscription properties reflect the new license without signing in again.
        /// </summary>
        public static RDMOApplyLicenseResult SaveOnlineBackupLicense(string serial)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.OnlineBackup))
            {
                return RDMOApplyLicenseResult.Error;
            }

            var result = Proxy.SaveOnlineBackupLicenseSafe(OptionManager.Options.RegistrationName, serial);
            if (result == RDMOApplyLicenseResult.Success)
            {
                License license = License.ExtractKey(serial);
                // The plan comes from matching the license against the two product labels. A
                // license matching neither leaves the previous plan in place.
                if (license.Match("RBB: Remote Desktop Manager Backup Basic"))
                {
                    loginInfo.OnlineBackupSubscriptionPlan = RDMOOnlineBackupSubscriptionPlan.Basic;
                }
                else if (license.Match("RBP: Remote Desktop Manager Backup Pro"))
                {
                    loginInfo.OnlineBackupSubscriptionPlan = RDMOOnlineBackupSubscriptionPlan.Pro;
                }

                loginInfo.OnlineBackupSubscriptionSerial = serial;
                // A license count of 30 gives an expiration 30 days from now. Any other count
                // gives one year after the license's registration date; for example, a license
                // registered 100 days ago expires in about 265 days.
                if (license.LicenseCount == 30)
                {
                    loginInfo.OnlineBackupSubscriptionExpiration = DateTime.Now.AddDays(30);
                }
                else
                {
                    loginInfo.OnlineBackupSubscriptionExpiration = license.RegistrationDate.AddYears(1);
                }
            }

            return result;
        }

        public static RDMOSaveResult SaveUserLicense(RDMOUserLicense rdmoUserLicense)
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.Default))
            {
                return RDMOSaveResult.Error;
            }

            var result = Proxy.SaveUserLicenseSafe(rdmoUserLicense);

            return result;
        }

        /// <summary>
        /// Pre-fills contact details with GetEmailInfo, lets the user edit them in a dialog, and
        /// saves company, email and name back to options. It then sends the message with a one-line
        /// system summary. Cancelling the dialog returns false without sending anything.
        /// </summary>
        public static bool SendErrorMessage(string message)
        {
            if (Proxy == null)
            {
                Proxy = CreateProxy(OptionManager.Options.RDMOUrl);
            }
            EmailInfo info = GetEmailInfo();

            using (var frm = new FrmRDMOSendErrorMessage())
            {
                frm.LoadInControls(info);
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return false;
                }

                info = frm.SaveFromControls();
                OptionManager.Options.ErrorCompany = info.CompanyName;
                OptionManager.Options.ErrorEmail = info.Email;
                OptionManager.Options.ErrorName = info.Name;

                OptionManager.SaveOptions(false);
            }

            // A non-empty architecture value gets a leading space; for example "64" becomes " 64"
            // after the version number.
            string bit = SystemManager.RunningArchitectureBit;
            if (!string.IsNullOrEmpty(bit))
            {
                bit = " " + bit;
            }


            string trial = string.Empty;
            if (RegistrationManager.IsTrial)
            {
                trial = "  (TRIAL)";
            }

            // EditionLabel already ends with a space when not empty, so it is used untrimmed here.
            // The summary uses an HTML line break because it is rendered as HTML.
            var sysInfo = ApplicationManager.ApplicationName + " " + EditionLabel + "<br/>Version: " + SystemManager.AssemblyVersion + bit + trial;
            Proxy.SendErrorMessage(info.CompanyName, info.Email, info.Message, message, sysInfo);

            return true;
        }

        /// <summary>
        /// Empty for the free edition; otherwise the current edition label followed by one space.
        /// The support and schema messages trim it before use.
        /// </summary>
        private static string EditionLabel
        {
            get
            {
                string label = string.Empty;
                if (!RegistrationManager.IsFreeEdition)
                {
                    label = RegistrationManager.CurrentEditionLabel + " ";
                }
                return label;
            }
        }

        /// <summary>
        /// Sends the registration details as a GET query string and maps the response body to a
        /// result. "OK!" also marks the installation UUID as registered. The field names switch
        /// when ApplicationManager.IsVault is set.
        /// </summary>
        public static ValidateLicenseOnlineResult SendRegistrationEnterprise(RDMOCreateAccountInfo accountInfo, string serial)
        {
            try
            {
                DateTime date = DateTime.Now;
                var dateString = date.ToString("yyyy-MM-dd");
                string fieldName = "rdment";
                if (ApplicationManager.IsVault)
                {
                    fieldName = "pvmpro";
                }
                string serialFieldName = "rdmentserial";
                if (ApplicationManager.IsVault)
                {
                    serialFieldName = "pvmproserial";
                }

                // string.Format writes null arguments as empty text, so newsletter carries the
                // date only when the user opted in. optout is the opposite flag and is written as
                // True or False.
                string newsletter = null;
                bool? optout;
                if (accountInfo.Newsletter)
                {
                    newsletter = dateString;
                    optout = false;
                }
                else
                {
                    optout = true;
                }

                // Each free-text field passes through EscapeUriString. The date, the flags, the
                // field names and the UUID are inserted as they are.
                string url = string.Format("https://crm.vendor.example/RegisterSerial.ashx?{0}={1}&email={2}&companyname={3}&firstname={4}&lastname={5}&address={6}&countrycode={7}&countryname={8}&newsletter={9}&optout={10}&{11}={12}&UUID={13}",
                    fieldName, dateString, EscapeUriString(accountInfo.Email), EscapeUriString(accountInfo.CompanyName), EscapeUriString(accountInfo.FirstName), EscapeUriString(accountInfo.LastName), EscapeUriString(accountInfo.Address), EscapeUriString(accountInfo.CountryCode), EscapeUriString(accountInfo.CountryName), newsletter, optout, serialFieldName, EscapeUriString(serial), OptionManager.OptionExtension.UUID);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.KeepAlive = false;

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (var reader = new StreamReader(stream))
                            {
                                var val = reader.ReadToEnd();
                                switch (val)
                                {
                                    case "OK!":
                                        {
                                            OptionManager.OptionExtension.UUIDRegistered = true;
                                            return ValidateLicenseOnlineResult.Ok;
                                        }

                                    case "BlackListed!":
                                        {
                                            return ValidateLicenseOnlineResult.BlackListed;
                                        }

                                    case "InvalidEmail!":
                                        {
                                            return ValidateLicenseOnlineResult.InvalidEmail;
                                        }
                                }
                            }
                        }

                        // Reached for any other response text and for a missing response stream.
                        return ValidateLicenseOnlineResult.InvalidLicense;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return ValidateLicenseOnlineResult.Ok;
            }
        }

        /// <summary>
        /// Sends the standard-edition registration through Execute. The UUID is marked as
        /// registered whether or not the endpoint answers "OK!"; a non-OK answer is only logged.
        /// Exceptions go to the debug log and leave the flag unchanged.
        /// </summary>
        public static void SendRegistrationStandard(RDMOCreateAccountInfo accountInfo)
        {
            try
            {
                DateTime date = DateTime.Now;
                var dateString = date.ToString("yyyy-MM-dd");
                string fieldName = "rdmfree";
                if (ApplicationManager.IsVault)
                {
                    fieldName = "pvmfree";
                }

                string newsletter = null;
                bool? optout;
                if (accountInfo.Newsletter)
                {
                    newsletter = dateString;
                    optout = false;
                }
                else
                {
                    optout = true;
                }

                string url = string.Format("https://crm.vendor.example/RegisterStandard.ashx?{0}={1}&email={2}&companyname={3}&firstname={4}&lastname={5}&address={6}&CompanySize={7}&Market={8}&countrycode={9}&countryname={10}&newsletter={11}&optout={12}&uuid={13}",
fieldName, dateString, EscapeUriString(accountInfo.Email), EscapeUriString(accountInfo.CompanyName), EscapeUriString(accountInfo.FirstName), EscapeUriString(accountInfo.LastName), EscapeUriString(accountInfo.Address), EscapeUriString(accountInfo.CompanySize), EscapeUriString(accountInfo.Market), EscapeUriString(accountInfo.CountryCode), EscapeUriString(accountInfo.CountryName), newsletter, optout, OptionManager.OptionExtension.UUID);

                if (!Execute(url))
                {
                    LogManager.LogSilentError(MsgResources.UnableToRegisterStandardEdition);
                }

                OptionManager.OptionExtension.UUIDRegistered = true;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        /// <summary>
        /// Sends a trial registration with only the date field and the UUID. The response body is
        /// read and discarded, so any successful HTTP response marks the UUID as registered.
        /// </summary>
        public static void SendRegistrationTrial()
        {
            try
            {
                DateTime date = DateTime.Now;
                var dateString = date.ToString("yyyy-MM-dd");
                string fieldName = "rdmtrial";
                if (ApplicationManager.IsVault)
                {
                    fieldName = "pvmtrial";
                }
                string url = string.Format("https://crm.vendor.example/RegisterTrial.ashx?{0}={1}&UUID={2}", fieldName, dateString, OptionManager.OptionExtension.UUID);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.KeepAlive = false;


                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (var reader = new StreamReader(stream))
                            {
                                reader.ReadToEnd();
                            }
                        }

                        OptionManager.OptionExtension.UUIDRegistered = true;
                    }
                }
            }
            catch (Exception ex)
            {
                OptionManager.OptionExtension.UUIDRegistered = true; //do not retry and freeze the application
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// The silent flag here is true unless Ctrl is held. Normally the user confirms contact
        /// details in a dialog and the schema is sent. With Ctrl held, the formatted XML is only
        /// copied to the clipboard and the method returns false, so info stays null but is never
        /// read.
        /// </summary>
        public static bool SendSchemaMessage(string xml)
        {
            bool silent = Control.ModifierKeys != Keys.Control;

            EmailInfo info = null;
            if (silent)
            {
                if (Proxy == null)
                {
                    Proxy = CreateProxy(OptionManager.Options.RDMOUrl);
                }

                info = GetEmailInfo();

                using (var frm = new FrmRDMOSendDBSchemaMessage())
                {
                    frm.LoadInControls(info);
                    if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    {
                        return false;
                    }

                    info = frm.SaveFromControls();
                    OptionManager.Options.ErrorCompany = info.CompanyName;
                    OptionManager.Options.ErrorEmail = info.Email;

                    // Unlike SendErrorMessage, only company and email are saved back; the name is
                    // not.
                    OptionManager.SaveOptions(false);
                }
            }

            using (new WaitCursor())
            {
                string data = xml;
                // Parsing and re-serializing re-indents valid XML. Text that fails to parse is
                // sent exactly as given.
                try
                {
                    var xdocument = XDocument.Parse(xml);
                    data = xdocument.ToString();
                }
                catch
                {
                }

                if (!silent)
                {
                    ClipboardManager.SetText(data);
                    return false;
                }

                // The data is HTML-escaped and wrapped in a pre block so its line breaks and
                // indentation survive in an HTML message.
                data = string.Format("<pre>{0}{1}{0}</pre>", Environment.NewLine, data.StringToHtml());

                string bit = SystemManager.RunningArchitectureBit;
                if (!string.IsNullOrEmpty(bit))
                {
                    bit = " " + bit;
                }

                string sysInfo = ApplicationManager.ApplicationName + " " + EditionLabel.Trim() + Environment.NewLine +
                                 "Version: " + SystemManager.AssemblyVersion + bit;

                string generalInfo = string.Empty;
                if (ConnectionManager.DataSource != null)
                {
                    generalInfo = "Data source type: " + ConnectionManager.DataSource.DataSourceType + Environment.NewLine;
                }
                // The general section lists the data source type when one is active, the
                // architecture when known, the UI culture and the OS. The schema follows after a
                // separator line.
                generalInfo += (string.IsNullOrEmpty(SystemManager.RunningArchitectureBit) ? string.Empty : "Running architecture: " + SystemManager.RunningArchitectureBit + Environment.NewLine) +
                               "Culture: " + Application.CurrentCulture.Name + Environment.NewLine +
                               "OS: " + SystemUtils.OSInfo;

                if (!string.IsNullOrEmpty(data))
                {
                    generalInfo = generalInfo + Environment.NewLine + Environment.NewLine + "===============================================" + Environment.NewLine + Environment.NewLine + data;
                }

                var subject = ApplicationManager.ApplicationName + " - Database Schema";

                Proxy.SendSupportMessage(info.CompanyName, info.Email, subject, info.Message, generalInfo, sysInfo, null);
            }

            return true;
        }

        /// <summary>
        /// Follows the same flow as SendSchemaMessage, with the caller's message instead of XML and
        /// optional attachments passed through to the service.
        /// </summary>
        public static bool SendSupportMessage(string subject, string message, List<RDMOEmailAttachment> attachments = null)
        {
            bool silent = Control.ModifierKeys != Keys.Control;

            EmailInfo info = null;
            if (silent)
            {
                if (Proxy == null)
                {
                    Proxy = CreateProxy(OptionManager.Options.RDMOUrl);
                }

                info = GetEmailInfo();

                using (var frm = new FrmRDMOSendSupportMessage())
                {
                    frm.LoadInControls(info);
                    if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    {
                        return false;
                    }

                    info = frm.SaveFromControls();
                    OptionManager.Options.ErrorCompany = info.CompanyName;
                    OptionManager.Options.ErrorEmail = info.Email;

                    OptionManager.SaveOptions(false);
                }
            }

            using (new WaitCursor())
            {
                if (!silent)
                {
                    ClipboardManager.SetText(message);
                    return false;
                }

                message = string.Format("<pre>{0}{1}{0}</pre>", Environment.NewLine, message.StringToHtml());

                string bit = SystemManager.RunningArchitectureBit;
                if (!string.IsNullOrEmpty(bit))
                {
                    bit = " " + bit;
                }

                string sysInfo = ApplicationManager.ApplicationName + " " + EditionLabel.Trim() + Environment.NewLine +
                                 "Version: " + SystemManager.AssemblyVersion + bit;

                string generalInfo = string.Empty;
                if (ConnectionManager.DataSource != null)
                {
                    generalInfo = "Data source type: " + ConnectionManager.DataSource.DataSourceType + Environment.NewLine;
                }
                generalInfo += (string.IsNullOrEmpty(SystemManager.RunningArchitectureBit) ? string.Empty : "Running architecture: " + SystemManager.RunningArchitectureBit + Environment.NewLine) +
                               "Culture: " + Application.CurrentCulture.Name + Environment.NewLine +
                               "OS: " + SystemUtils.OSInfo;

                if (!string.IsNullOrEmpty(message))
                {
                    generalInfo = generalInfo + Environment.NewLine + Environment.NewLine + "===============================================" + Environment.NewLine + Environment.NewLine + message;
                }

                // An empty subject becomes "Support". The application name is then prefixed,
                // giving for example "AppName - Support".
                if (string.IsNullOrEmpty(subject))
                {
                    subject = "Support";
                }
                subject = ApplicationManager.ApplicationName + " - " + subject;

                Proxy.SendSupportMessage(info.CompanyName, info.Email, subject, info.Message, generalInfo, sysInfo, attachments);
            }

            return true;
        }

        /// <summary>
        /// Converts the other proxy's result enum by a numeric cast, so both enums must keep the
        /// same underlying values for the messages to match.
        /// </summary>
        public static void ShowSaveResultError(RDMSProxy.RDMOSaveResult result, string details)
        {
            ShowSaveResultError((RDMOSaveResult)result, details);
        }

        /// <summary>
        /// Success and any value not listed show nothing. Only Error includes the caller's details
        /// text.
        /// </summary>
        public static void ShowSaveResultError(RDMOSaveResult result, string details)
        {
            switch (result)
            {
                case RDMOSaveResult.Error:
                    UIManager.ShowErrorMessage(MsgResources.UnableToSaveEntry + "\r\n\r\n" + details, false);
                    break;

                case RDMOSaveResult.AccessDenied:
                    UIManager.ShowWarningMessage(MsgResources.UnableToSaveAccessDenied);
                    break;

                case RDMOSaveResult.InvalidData:
                    UIManager.ShowWarningMessage(MsgResources.UnableToSaveInvalidData);
                    break;

                case RDMOSaveResult.AlreadyExists:
                    UIManager.ShowWarningMessage(MsgResources.UnableToSaveAlreadyExists);
                    break;

                case RDMOSaveResult.MaximumReached:
                    UIManager.ShowWarningMessage(MsgResources.UnableToAddTheSessionYouHaveReachedTheMaximumAllowedForYourSubscription);
                    break;

                case RDMOSaveResult.NotFound:
                    UIManager.ShowWarningMessage(MsgResources.UnableToSaveNotFound);
                    break;

                case RDMOSaveResult.LicenseExpired:
                    UIManager.ShowWarningMessage(MsgResources.UnableToSaveLicenseExpired);
                    break;
            }
        }

        /// <summary>
        /// Removes local entries the server no longer lists, then adds new server entries. Options
        /// are saved and the main form refreshed only when either step changed something.
        /// </summary>
        public static void SyncDataSources()
        {
            var changeTriggered = SyncDeleteDataSources();
            // The add call sits on the left of the OR so it always runs, even when the delete step
            // already reported a change.
            changeTriggered = SyncAddDataSources() || changeTriggered;
            if (!changeTriggered)
            {
                return;
            }

            OptionManager.SaveOptions(false);

            UIManager.FrmMain.RefreshDataSources();
        }

        #endregion

        #region private

        /// <summary>
        /// The free edition has no serial to apply. It signs in and fetches the licenses (the
        /// result is discarded), and reports success whenever login succeeds.
        /// </summary>
        private static bool ApplyFreeEditionLicense()
        {
            if (!EnsureLogged(false, RDMOLoginDialogSource.Default))
            {
                return false;
            }

            GetUserLicenses();

            return true;
        }

        /// <summary>
        /// Imported entries take their display name from the server name with a fixed prefix. The
        /// current server URL and user name are copied in, and the password is requested when the
        /// data source is opened.
        /// </summary>
        private static BaseConnectionDataSource CreateDataSource(RDMOProxy.RDMODataSourceInfo rdmoDataSourceInfo, string loggedUserName)
        {
            return new RDMOConnectionDataSource()
            {
                Server = Server,
                UserName = loggedUserName,
                DataSourceID = rdmoDataSourceInfo.ID.ToString(),
                DataSourceName = rdmoDataSourceInfo.Name,
                Name = "RDMO - " + rdmoDataSourceInfo.Name,
                PromptForPassword = true,
                PromptForUserName = false
            };
        }

        /// <summary>
        /// Case-insensitive ID comparison against the server list. A null list counts as no match.
        /// </summary>
        private static bool DataSourceExists(RDMOConnectionDataSource rdmoConnectionDataSource, RDMODataSourceInfo[] rdmoDataSourceInfos)
        {
            if (rdmoDataSourceInfos == null)
            {
                return false;
            }

            foreach (RDMODataSourceInfo rdmoDataSourceInfo in rdmoDataSourceInfos)
            {
                if (rdmoDataSourceInfo.ID.ToString().ToLowerInvariant() == rdmoConnectionDataSource.DataSourceID.ToLowerInvariant())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Logs in only when needed. The main form's control states are refreshed after any
        /// success, including when the user was already logged in. Every call in this class passes
        /// false for silent.
        /// </summary>
        private static bool EnsureLogged(bool silent, RDMOLoginDialogSource dialogSource)
        {
            if (!IsLogged)
            {
                if (!Login(false, silent, dialogSource))
                {
                    return false;
                }
            }

            UIManager.FrmMain.SetControlStates();

            return true;
        }

        /// <summary>
        /// Returns object so it drops straight into string.Format. Null or empty becomes empty
        /// text. Other values are percent-encoded, for example "a b&amp;c" becomes "a%20b%26c", so
        /// they cannot break the query string.
        /// </summary>
        private static object EscapeUriString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            return Uri.EscapeDataString(value);
        }

        /// <summary>
        /// True only when the response body is exactly "OK!". Any other body, a missing stream or
        /// an exception (logged silently) gives false.
        /// </summary>
        private static bool Execute(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.KeepAlive = false;

            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (var reader = new StreamReader(stream))
                            {
                                if (reader.ReadToEnd() == "OK!")
                                {
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }
        }

        /// <summary>
        /// A server data source counts as present when a local entry of the same type has the same
        /// user name, the same current server URL and the same ID ignoring case.
        /// </summary>
        private static bool Exists(RDMOProxy.RDMODataSourceInfo rdmoDataSourceInfo)
        {
            foreach (BaseConnectionDataSource dataSource in OptionManager.Options.DataSources)
            {
                var d = dataSource as RDMOConnectionDataSource;
                if (d != null)
                {
                    if (d.UserName == LoggedUserName
                        && d.Server == Server)
                    {
                        if (d.DataSourceID.ToUpper() == rdmoDataSourceInfo.ID.ToString().ToUpper())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a token that changes daily: the MD5 hash of the email, the UTC year and day of
        /// the year, and the machine name. For example, email E on day 45 of year Y on machine PC1
        /// hashes "E/Y-45/PC1". An empty email gives an empty token.
        /// </summary>
        private static string GenerateToken(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return string.Empty;
            }
            string tempStr = email + "/" + DateTime.UtcNow.Year + "-" + DateTime.UtcNow.DayOfYear + "/" +
                             Environment.MachineName;
            return EncryptionUtils.CreateMD5Hash(tempStr);
        }

        /// <summary>
        /// The same key is used by ProtectBackup and UnProtectBackup. Existing online backups can
        /// only be restored while this value stays the same.
        /// </summary>
        private static string GetBackupKey()
        {
            return "{BACKUP-KEY-PLACEHOLDER}";
        }

        /// <summary>
        /// Fills contact details for the message dialogs. The email falls back from the
        /// error-report email to the registration email and then to the standard registration
        /// email. The name falls back to the registration name.
        /// </summary>
        private static EmailInfo GetEmailInfo()
        {
            var info = new EmailInfo();
            info.CompanyName = OptionManager.Options.ErrorCompany;
            info.Email = OptionManager.Options.ErrorEmail;
            if (string.IsNullOrEmpty(OptionManager.Options.ErrorEmail))
            {
                if (string.IsNullOrEmpty(OptionManager.Options.RegistrationEmail))
                {
                    info.Email = OptionManager.Options.StandardRegistrationEmail;
                }
                else
                {
                    info.Email = OptionManager.Options.RegistrationEmail;
                }
            }

            info.Name = OptionManager.Options.ErrorName;
            if (string.IsNullOrEmpty(OptionManager.Options.ErrorName))
            {
                info.Name = OptionManager.Options.RegistrationName;
            }

            return info;
        }

        /// <summary>
        /// Compresses with GZip and then encrypts. The compressed stream is disposed when the using
        /// block ends, so the returned encrypted stream must not depend on it.
        /// </summary>
        private static Stream ProtectBackup(Stream stream)
        {
            using (Stream gzipStream = stream.GetCompressedGZipStream())
            {
                return SecurityManager.EncryptBasic(gzipStream, GetBackupKey());
            }
        }

        /// <summary>
        /// Same selection as ImportDataSources, but without prompts; each addition is logged.
        /// Options are not saved here, because SyncDataSources saves them once after both steps.
        /// </summary>
        private static bool SyncAddDataSources()
        {
            if (!IsLogged)
            {
                return false;
            }

            // This step fetches the server list again rather than sharing the one read by
            // SyncDeleteDataSources.
            RDMODataSourceInfo[] rdmoDataSourceInfos = Proxy.GetDataSourcesSafe(LoggedUserName, LoggedPassword);
            var dataSources = new List<BaseConnectionDataSource>();
            foreach (RDMODataSourceInfo rdmoDataSourceInfo in rdmoDataSourceInfos)
            {
                if (!Exists(rdmoDataSourceInfo))
                {
                    if (rdmoDataSourceInfo.IsEnabled)
                    {
                        BaseConnectionDataSource dataSource = CreateDataSource(rdmoDataSourceInfo, LoggedUserName);
                        dataSources.Add(dataSource);
                        LogManager.LogInfo("RDMO data source added - " + rdmoDataSourceInfo.Name);
                    }
                }
            }

            if (dataSources.Count > 0)
            {
                OptionManager.Options.DataSourceList.AddRange(dataSources.ToArray());
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds local data sources of this type that belong to the logged-in user but are missing
        /// from the server list, and removes them. Entries for other user names are left alone.
        /// </summary>
        private static bool SyncDeleteDataSources()
        {
            if (!IsLogged)
            {
                return false;
            }

            RDMODataSourceInfo[] rdmoDataSourceInfos = Proxy.GetDataSourcesSafe(LoggedUserName, LoggedPassword);
            var dataSources = new List<BaseConnectionDataSource>();
            foreach (BaseConnectionDataSource dataSource in OptionManager.Options.DataSourceList)
            {
                var rm = dataSource as RDMOConnectionDataSource;
                if (rm != null)
                {
                    if (rm.UserName != LoggedUserName)
                    {
                        continue;
                    }

                    if (!DataSourceExists(rm, rdmoDataSourceInfos))
                    {
                        dataSources.Add(rm);
                    }
                }
            }

            // Removal happens in a separate pass because changing DataSourceList while the loop
            // above enumerates it would break that enumeration.
            if (dataSources.Count > 0)
            {
                foreach (RDMOConnectionDataSource connectionDataSource in dataSources)
                {
                    OptionManager.Options.DataSourceList.Remove(connectionDataSource);

                    LogManager.LogInfo("RDMO data source removed - " + connectionDataSource.Name);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reverses ProtectBackup: decrypts with the shared backup key, then decompresses. Null or
        /// empty input is returned unchanged. A failed decryption shows an error and returns an
        /// empty array.
        /// </summary>
        private static byte[] UnProtectBackup(byte[] data)
        {
            if (data.IsNullOrEmpty())
            {
                return data;
            }
            data = SecurityManager.DecryptBasic(data, GetBackupKey());
            if (data == null)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToDecryptTheData, false);
                return new byte[0];
            }

            using (var ms = new MemoryStream(data))
            {
                // Rewinds the stream explicitly so the GZip reader starts at the first byte.
                ms.Position = 0;
                using (Stream gzipStream = ms.GetUncompressedGZipStream())
                {
                    return StreamUtils.ToArray(gzipStream);
                }
            }
        }

        #endregion

        #endregion
    }
}
