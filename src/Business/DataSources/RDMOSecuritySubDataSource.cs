/*
 * Implements user, group and password management for the online data source by forwarding each
 * request to the parent's proxy. It maps the server's save and delete result codes to booleans or
 * SaveDataRowResult. Sharing support depends on a run-time flag, and both administrator properties
 * come from the login's owner flag. It also switches the data source to another security provider,
 * and checks an offline password against a stored hash through a login dialog.
 */
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Forms.RDMO;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using System;
using System.Data;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class RDMOSecuritySubDataSource : SecuritySubDataSource
    {
        #region Properties
        /// <summary>
        /// Read from the parent data source's own user name, with no null check on the parent.
        /// </summary>
        public override string CurrentLoggedUserName
        {
            get
            {
                return RdmoParent.UserName;
            }
        }

        /// <summary>
        /// Excluded from XML serialization, so it is set at run time; it alone decides IsSupported.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool DataSourceAllowSharing { get; set; }

        public override bool IsChangePasswordAllowed
        {
            get
            {
                return true;
            }
        }

        public override bool IsConnectionUserOverrideSupported
        {
            get
            {
                return true;
            }
        }

        public override bool IsContentEncryptionSupported
        {
            get
            {
                return true;
            }
        }

        public override bool IsCreateUserWithPasswordSupported
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Both administrator properties return the same owner flag, and both return false until
        /// login info exists.
        /// </summary>
        public override bool IsDatabaseAdministrator
        {
            get
            {
                if (RdmoParent.Proxy.LoginInfo == null)
                    return false;

                return RdmoParent.Proxy.LoginInfo.UserInfo.IsOwner;
            }
        }

        public override bool IsDisableUserSupported
        {
            get
            {
                return true;
            }
        }

        public override bool IsMaximumUserReached
        {
            get
            {
                // Asks the server on every read; nothing is cached.
                return Proxy.IsMaximumUserReachedSafe();
            }
        }

        public override bool IsOfflinePasswordValidationSupported
        {
            get
            {
                return true;
            }
        }

        public override bool IsSupported
        {
            get
            {
                return DataSourceAllowSharing;
            }
        }

        public override bool IsSystemAdministrator
        {
            get
            {
                if (RdmoParent.Proxy.LoginInfo == null)
                    return false;

                return RdmoParent.Proxy.LoginInfo.UserInfo.IsOwner;
            }
        }

        public override bool IsWindowsAuthenticationSupported
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Null when there is no online parent; most methods below call it without a check.
        /// </summary>
        protected RDMOServicesSafe Proxy
        {
            get
            {
                if (RdmoParent == null)
                    return null;

                return RdmoParent.Proxy;
            }
        }

        protected RDMOConnectionDataSource RdmoParent
        {
            get
            {
                RDMOConnectionDataSource result = Parent as RDMOConnectionDataSource;

                if (result == null)
                    return null;

                return result;
            }
        }

        #endregion Properties
        #region Methods

        /// <summary>
        /// After a successful server change, the new password is written to the parent data source,
        /// once for each options entry with the parent's ID, and only when that data source does
        /// not prompt for its password.
        /// </summary>
        public override bool ChangePassword(string oldPassword, string newPassword)
        {
            bool bSave = Proxy.ChangePasswordSafe(oldPassword, newPassword) == RDMOSaveResult.Success;

            if (bSave)
            {
                foreach (var ds in OptionManager.Options.DataSources)
                {
                    if (ds.ID == Parent.ID)
                    {
                        var connDs = Parent as RDMOConnectionDataSource;
                        if (connDs != null && connDs.PromptForPassword == false)
                        {
                            connDs.Password = newPassword;
                        }
                    }
                }
            }

            return bSave;
        }

        /// <summary>
        /// Steps run in order: settings are loaded or created, the provider is initialized for the
        /// parent, the settings take the provider's name and configuration, and the connections are
        /// converted with the new provider. Settings and connections are then sent together in one
        /// call. Any exception is shown to the user and reported as false.
        /// </summary>
        public override bool ChangeSecurityProvider(ISecurityProvider securityProvider, SecurityProviderConfigurationResult configurationResult, Connection[] connections)
        {
            var rdmoDataSource = Parent as RDMOConnectionDataSource;

            if (rdmoDataSource == null)
                return false;

            if (configurationResult == null)
                return false;

            try
            {
                var dataSourceSettings = rdmoDataSource.GetDataSourceSettings();

                if (dataSourceSettings == null)
                    dataSourceSettings = new DataSourceSettings();

                securityProvider.Initialize(this.Parent, configurationResult);

                dataSourceSettings.SecurityProviderName = securityProvider.Name;
                dataSourceSettings.SecurityProviderSettings = configurationResult.Configuration;

                // Initialize has already run, so the provider used to convert the connections is
                // configured with the new settings.
                RDMOConnectionInfo[] connectionInfos = RDMOConnectionDataSource.ToRDMOConnectionInfos(Parent, connections, securityProvider);

                var result = rdmoDataSource.Proxy.ChangeSecurityProvider(connectionInfos, RDMOConnectionDataSource.ToRDMODataSourceSettings(dataSourceSettings));

                return result.Result == RDMOSaveResult.Success;
            }
            catch (Exception ex)
            {
                UIManager.ShowErrorMessage(ex.ToString(), false);
                return false;
            }
        }

        public override bool DeleteGroupInfo(Guid groupInfoId)
        {
            return Proxy.DeleteGroupInfoSafe(groupInfoId) == RDMODeleteResult.Success;
        }

        public override bool DeleteUserInfo(UserInfo userInfo)
        {
            return Proxy.DeleteUserInfoSafe(userInfo.ID) == RDMODeleteResult.Success;
        }

        public override DataTable GetGroupInfos(Guid userInfoId)
        {
            return RDMOBusinessHelper.ToDataTable(Proxy.GetGroupInfosByUserInfoIdSafe(userInfoId));
        }

        public override DataTable GetGroupInfos()
        {
            var groupInfos = Proxy.GetGroupInfosSafe();
            return RDMOBusinessHelper.ToDataTable(groupInfos);
        }

        public override Guid[] GetUserGroupInfos(Guid userInfoID)
        {
            return Proxy.GetUserGroupInfosSafe(userInfoID);
        }

        public override UserInfo GetUserInfo()
        {
            if (RdmoParent.Proxy == null)
                return null;

            if (RdmoParent.Proxy.LoginInfo == null)
                return null;

            return RDMOBusinessHelper.ToUserInfo(RdmoParent.Proxy.LoginInfo.UserInfo);
        }

        public override DataTable GetUserInfos()
        {
            var userInfos = Proxy.GetUserInfosSafe();
            return RDMOBusinessHelper.ToDataTable(userInfos);
        }

        /// <summary>
        /// Existence is checked before saving, because after a successful save the group would
        /// always exist and every save would look like an update.
        /// </summary>
        public override SaveDataRowResult SaveGroupInfo(GroupInfo groupInfo)
        {
            bool groupExists = SecurityManager.GroupInfoExists(groupInfo);
            var result = Proxy.SaveGroupInfoSafe(groupInfo.OriginalName, RDMOBusinessHelper.ToRDMGroupInfo(groupInfo));

            if (result == RDMOSaveResult.Success)
            {
                if (groupExists)
                    return SaveDataRowResult.Updated;
                else
                    return SaveDataRowResult.Inserted;
            }

            return SaveDataRowResult.False;
        }

        /// <summary>
        /// Inserted versus Updated is decided by editMode, not by the server. On failure the
        /// server's result code is appended to the error message.
        /// </summary>
        public override SaveDataRowResult SaveUserInfo(UserInfo userInfo, bool editMode, string password, SaveUserInfoCustomData customData, Guid[] userGroupInfos)
        {
            var result = Proxy.SaveUserInfoSafe(RDMOBusinessHelper.ToRDMUserInfo(userInfo, userGroupInfos));

            if (result == RDMOSaveResult.Success)
            {
                if (editMode)
                    return SaveDataRowResult.Updated;
                else
                    return SaveDataRowResult.Inserted;
            }
            else
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToSaveTheUser + result, false);
                return SaveDataRowResult.False;
            }
        }

        public override void SaveUserSettings()
        {
            RdmoParent.Proxy.SaveUserSettingsSafe(SecurityManager.CustomSecurity.UserSettingsValue);
        }

        public override bool ValidateOfflinePassword(SecurityInfo securityInfo)
        {
            // Unless the setting is AlwaysPrompt, the offline password is accepted without asking.
            if (ConnectionManager.DataSourceSettings.PromptForOfflinePassword != PromptForOfflinePassword.AlwaysPrompt)
                return true;

            using (FrmRDMOLogin frm = new FrmRDMOLogin())
            {
                if (securityInfo == null)
                    return false;

                // The dialog is locked to the stored offline user, so only the password can be
                // entered.
                frm.EmailEditable = false;
                frm.ValidateOfflinePasswordMode = true;
                frm.Email = securityInfo.OfflineUser;

                // Allows up to three tries. Cancelling returns false at once, and a password is
                // accepted when its hash equals the stored OfflineHash; three wrong passwords fall
                // through to false.
                for (int i = 0; i < 3; i++)
                {
                    if (frm.ShowDialog(UIManager.OwnerForm) != System.Windows.Forms.DialogResult.OK)
                        return false;

                    var hash = SecurityManager.CreateHash(frm.Password);

                    if (securityInfo.OfflineHash == hash)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// User names must be email addresses. An empty name fails without a message, while a
        /// non-email name shows an error first.
        /// </summary>
        public override bool ValidateUserName(string userName, bool integratedSecurity, bool isNew)
        {
            if (String.IsNullOrEmpty(userName))
                return false;

            if (!ValidationHelper.IsValidEmail(userName))
            {
                UIManager.ShowErrorMessage(MsgResources.TheUserNameMustBeAValidEmail, false);
                return false;
            }

            return true;
        }

        #endregion Methods
    }
}
