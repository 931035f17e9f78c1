/*
 * Holds one set of server credentials and turns them into a logged-in RDMOServicesSafe proxy whose
 * drive data sources can be listed. Login expands variables in the stored user name and password,
 * and may replace them with the credentials RDMOManager already holds. It then tries a first
 * LoginSafe call. If that does not succeed, it either reuses RDMOManager's password or asks the
 * user through FrmRDMOLogin on the main form's thread, then makes a second Login call. The final
 * LoginInfo.Result decides between returning a proxy that carries the session key and showing a
 * message and returning null. The password is kept only in a SecureString, which Dispose releases.
 */
using System;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms.RDMO;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using System.Security;

namespace Daldevel.RemoteDesktopManager
{
    public class DaldevelOnlineDriveManager : IDisposable
    {
        /// <summary>
        /// Set by GetDriveDataSources from each Login call; Dispose only clears the reference.
        /// </summary>
        private RDMOServicesSafe proxy = null;
        /// <summary>
        /// Backing store for Password: every read converts it back to a plain string and every
        /// write replaces it.
        /// </summary>
        private SecureString securePassword;

        /// <summary>
        /// The password goes through the private Password setter, so it is held as a SecureString
        /// from construction on.
        /// </summary>
        public DaldevelOnlineDriveManager(string serverUrl, string userName, string password, bool useDefaultDaldevelOnlineCredentials)
        {
            this.ServerUrl = serverUrl;
            this.UserName = userName;
            this.Password = password;
            this.UseDefaultDaldevelOnlineCredentials = useDefaultDaldevelOnlineCredentials;
        }

        /// <summary>
        /// Becomes true only in the Success and InGracePeriod branch of Login; no shown code sets
        /// it back to false.
        /// </summary>
        public bool IsLogged
        {
            get;
            private set;
        }

        public string Password
        {
            get => StringUtils.FromSecureString(securePassword);
            private set => this.securePassword = StringUtils.ToSecureString(value);
        }

        public string ServerUrl { get; private set; }

        public bool UseDefaultDaldevelOnlineCredentials { get; private set; }

        public string UserName { get; private set; }

        /// <summary>
        /// Logs in anew on every call. An empty ServerUrl, a cancelled login dialog or any failing
        /// login result gives an empty array rather than null.
        /// </summary>
        public RDMODriveDataSourceInfo[] GetDriveDataSources()
        {
            proxy = this.Login();
            if (proxy == null)
            {
                return new RDMODriveDataSourceInfo[0];
            }

            return proxy.GetDriveDataSources();
        }

        /// <summary>
        /// Returns null when ServerUrl is null or empty, when the shared login fails, when the user
        /// cancels the dialog, or for any result other than Success and InGracePeriod. The user
        /// name and password can be overwritten by variable expansion, by the shared credentials or
        /// by the dialog, and those changes stay on this instance.
        /// </summary>
        public RDMOServicesSafe Login()
        {
            if (string.IsNullOrEmpty(this.ServerUrl))
            {
                return null;
            }

            var serviceProxy = RDMOManager.CreateProxy(this.ServerUrl);
            // Starts false; only the cancel branch of the dialog below sets it to true.
            serviceProxy.UserCanceled = false;

            //Expand password if necessary
            UserName = VariableManager.ExpandVariables(this.UserName);
            Password = VariableManager.ExpandVariables(this.Password);

            // With default credentials the stored values are replaced: RDMOManager's own login is
            // reused, or started first with the negated RDMOAutomaticSignIn option as its first
            // argument, and its user name and password overwrite this instance's.
            if (this.UseDefaultDaldevelOnlineCredentials)
            {
                if (!RDMOManager.IsLogged)
                {
                    if (!RDMOManager.Login(!OptionManager.Options.RDMOAutomaticSignIn, false, RDMOLoginDialogSource.Default))
                    {
                        return null;
                    }
                }
                this.UserName = RDMOManager.LoggedUserName;
                this.Password = RDMOManager.LoggedPassword;
            }

            // Starts true and is cleared only when the first attempt succeeds; it then gates both
            // the retry prompt and the second login call.
            var showLoginForm = true;

            using (new WaitProgressHandler(MsgResources.ConnectingToRemoteDesktopManagerOnline, 500)
                )
            {
                // The outcome of this attempt is read below from serviceProxy.LoginInfo, not from
                // a return value.
                serviceProxy.LoginSafe(this.UserName, this.Password, null);
            }

            if (serviceProxy.LoginInfo.Result == RDMOLoginResult.Success || serviceProxy.LoginInfo.Result == RDMOLoginResult.InGracePeriod)
            {
                showLoginForm = false;
            }

            if (showLoginForm)
            {
                // When the shared session belongs to the same user, its password is taken without
                // a prompt and the second login is tried with it.
                if (RDMOManager.LoggedUserName == this.UserName && RDMOManager.IsLogged)
                {
                    this.Password = RDMOManager.LoggedPassword;
                }
                else
                {
                    var needReturn = false;
                    // The dialog is shown through Invoke on the main form so that it runs on that
                    // form's thread. needReturn carries the cancel out of the delegate, because a
                    // return inside the lambda would only leave the lambda.
                    UIManager.FrmMainAsForm().Invoke(
                        new MethodInvoker(() =>
                        {
                            using (var frmRdmoLogin = new FrmRDMOLogin())
                            {
                                frmRdmoLogin.GlobalMode = false;
                                frmRdmoLogin.Email = this.UserName;
                                frmRdmoLogin.Password = this.Password;
                                if (frmRdmoLogin.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                                {
                                    this.Password = frmRdmoLogin.Password;
                                    this.UserName = frmRdmoLogin.Email;
                                }
                                else
                                {
                                    serviceProxy.UserCanceled = true;
                                    needReturn = true;
                                }
                            }
                        }));

                    if (needReturn)
                    {
                        return null;
                    }
                }
            }

            // Second attempt, made whenever the first did not succeed, with the reused or newly
            // entered credentials; its result replaces LoginInfo and feeds the switch below.
            if (showLoginForm)
            {
                using (new WaitProgressHandler(MsgResources.ConnectingToRemoteDesktopManagerOnline, 500))
                {
                    serviceProxy.LoginInfo = serviceProxy.Login(this.UserName, this.Password, null);
                }
            }

            // InGracePeriod counts as a successful login plus a warning. The session key goes into
            // a new SessionHeader so that later calls on this proxy, such as GetDriveDataSources,
            // run in that session. Every other listed result, and any unlisted one through
            // default, shows its own message and returns null.
            switch (serviceProxy.LoginInfo.Result)
            {
                case RDMOLoginResult.Success:
                case RDMOLoginResult.InGracePeriod:
                    serviceProxy.SessionHeaderValue = new SessionHeader();
                    serviceProxy.SessionHeaderValue.s = serviceProxy.LoginInfo.SessionKey;
                    IsLogged = true;
                    if (serviceProxy.LoginInfo.Result == RDMOLoginResult.InGracePeriod)
                    {
                        UIManager.ShowMessage(MsgResources.YourRemoteDesktopManagerOnlineSubscriptionIsExpiredYouAreInGracePeriod);
                    }
                    return serviceProxy;
                case RDMOLoginResult.DisabledDataSource:
                    UIManager.ShowRDMOExpiredSubscriptionMessage(MsgResources.YourRemoteDesktopManagerOnlineDataSourceIsDisabled);
                    return null;
                case RDMOLoginResult.ExpiredSubscription:
                    UIManager.ShowRDMOExpiredSubscriptionMessage(MsgResources.YourRemoteDesktopManagerOnlineDataSourceSubscriptionIsExpiredOnlyTheOwnerCanConnect);
                    return null;
                case RDMOLoginResult.InvalidSubscription:
                    UIManager.ShowErrorMessage(MsgResources.TheCurrentDataSourceSubscriptionIsInvalid, false);
                    return null;
                case RDMOLoginResult.TooManyUserForTheLicense:
                    UIManager.ShowErrorMessage(MsgResources.TooManyUsersConfiguredForTheCurrentRemoteDesktopManagerOnlineSubscription, false);
                    return null;
                case RDMOLoginResult.DisabledUser:
                    UIManager.ShowErrorMessage(MsgResources.TheUserIsDisabled, false);
                    return null;
                case RDMOLoginResult.LockedUser:
                    UIManager.ShowErrorMessage(MsgResources.TheUserIsLocked, false);
                    return null;
                case RDMOLoginResult.UserNotFound:
                    UIManager.ShowErrorMessage(MsgResources.TheUserIsNotFound, false);
                    return null;
                case RDMOLoginResult.NotApprovedUser:
                    UIManager.ShowErrorMessage(MsgResources.TheUserIsNotApproved, false);
                    return null;
                case RDMOLoginResult.InvalidDataSource:
                    UIManager.ShowErrorMessage(MsgResources.InvalidOrDeletedDataSource, false);
                    return null;
                default:
                    UIManager.ShowErrorMessage(MsgResources.InvalidUserNameOrPasswordPleaseVerifyYourCredentials, false);
                    return null;
            }
        }

        /// <summary>
        /// Clears the proxy reference and disposes the SecureString, after which the stored
        /// password is gone.
        /// </summary>
        public void Dispose()
        {
            if (this.proxy != null)
            {
                this.proxy = null;
            }

            if (this.securePassword != null)
            {
                this.securePassword.Dispose();
                this.securePassword = null;
            }
        }
    }
}
