/*
 * Wraps a UserInfo for the user cmdlets. It copies the fields shared through PSUserInfoBase, plus
 * Name, Password, PasswordSalt and UserType. The password is held as a SecureString and converted
 * to and from plain text at each copy. CreateSQLServerLogin, IntegratedSecurity, Name and Password
 * have private setters and change only through the Change methods. SetRDMUserCommand reads the SQL
 * login flags and calls PSUserInfoToUserInfo to write the wrapper back onto its UserInfo before
 * saving.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using System.Data;
using System.Security;

namespace Daldevel.RemoteDesktopManager.Business.PS
{
    public class PSUserInfo : PSUserInfoBase
    {
        /// <summary>
        /// IsNew is set first because UserInfoToPSUserInfo reads it for CreationDate and
        /// OriginalName.
        /// </summary>
        public PSUserInfo(UserInfo userinfo, bool isNew = false)
       {
            this.IsNew = isNew;
            UserInfo = userinfo;
            UserInfoToPSUserInfo(userinfo);
        }

        /// <summary>
        /// Leaves every property at its default, including a null UserInfo and Password.
        /// </summary>
        public PSUserInfo()
        {          
        }

        /// <summary>
        /// This flag is never copied from or to UserInfo, so it starts false on every wrapper until
        /// ChangeCreateSQLServerLoginStatus sets it.
        /// </summary>
        public bool CreateSQLServerLogin
        {
            get;
            private set;
        }

        /// <summary>
        /// Like CreateSQLServerLogin, this starts false and changes only through its Change method;
        /// SetRDMUserCommand uses it only for new users.
        /// </summary>
        public bool IntegratedSecurity
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the original name.
        /// </summary>
        /// <value>The original name.</value>
        public string OriginalName
        {
            get;
            private set;
        }

        public SecureString Password
        {
            get;
            private set;
        }

        public string PasswordSalt
        {
            get;
            private set;
        }

        public UserInfo UserInfo
        {
            get;
            private set;
        }

        public int UserType
        {
            get;
            private set;
        }

        /// <summary>
        /// Static and independent of any wrapper: it returns null for a null view and otherwise
        /// builds a UserInfo from the view's underlying row.
        /// </summary>
        public static UserInfo FromDataRowView(DataRowView dataRowView)
        {
            if (dataRowView == null) return null;
            return new UserInfo(dataRowView.Row);
        }

        public void ChangeCreateSQLServerLoginStatus(bool status)
        {
            this.CreateSQLServerLogin = status;
        }

        public void ChangeIntegratedSecurity(bool status)
        {
            this.IntegratedSecurity = status;
        }

        public void ChangeName(string newName)
        {
            this.Name = newName;
        }

        /// <summary>
        /// SetRDMUserCommand calls this with an empty string after a new user is saved, so the
        /// wrapper no longer holds the password.
        /// </summary>
        public void ChangePassword(string password)
        {
            this.Password = password.ToSecureString();
        }

        /// <summary>
        /// Writes every field into the given UserInfo and returns that object;
        /// CreateSQLServerLogin, IntegratedSecurity and OriginalName are not copied.
        /// </summary>
        public UserInfo PSUserInfoToUserInfo(UserInfo userInfo)
        {
            userInfo.CanAdd = this.CanAdd;
            userInfo.CanAddCredentials = this.CanAddCredentials;
            userInfo.CanAddDataEntry = this.CanAddDataEntry;

            userInfo.CanDelete = this.CanDelete;
            userInfo.CanDeleteCredentials = this.CanDeleteCredentials;
            userInfo.CanDeleteDataEntry = this.CanDeleteDataEntry;

            userInfo.CanEdit = this.CanEdit;
            userInfo.CanEditCredentials = this.CanEditCredentials;
            userInfo.CanEditDataEntry = this.CanEditDataEntry;

            userInfo.ConnectionOverrides = this.ConnectionOverrides;

            userInfo.CreationDate = this.CreationDate;

            userInfo.CustomSecurity = this.CustomSecurity;
            userInfo.DataSourceID = this.DataSourceID;
            userInfo.Email = this.Email;

            userInfo.FailedPasswordAttemptCount = this.FailedPasswordAttemptCount;
            userInfo.FailedPasswordAttemptWindowStart = this.FailedPasswordAttemptWindowStart;

            userInfo.FullName = this.Description;

            userInfo.ID = this.ID;

            userInfo.IsAdministrator = this.IsAdministrator;
            userInfo.IsLockedOut = this.IsLockedOut;
            userInfo.IsTemplate = this.IsTemplate;

            userInfo.LastLockoutDate = this.LastLockoutDate;
            userInfo.LastLoginDate = this.LastLoginDate;

            userInfo.LastPasswordChangedDate = this.LastPasswordChangedDate;

            userInfo.Name = this.Name;
            // At this point the password leaves the SecureString and is stored as plain text on
            // the UserInfo.
            userInfo.Password = this.Password.FromSecureString();
            userInfo.PasswordSalt = this.PasswordSalt;

            userInfo.UserType = this.UserType;
            userInfo.GroupInfos = this.GroupInfos;
            userInfo.IsEnabled = this.IsEnabled;
            userInfo.IsOwner = this.IsOwner;       

            return userInfo;
        }

        /// <summary>
        /// As in the role wrapper, IsAdministrator is copied after the Can flags and
        /// CustomSecurity. A true value therefore forces CanAdd, CanEdit and CanDelete to true and
        /// merges the allow flags into CustomSecurity.
        /// </summary>
        public void UserInfoToPSUserInfo(UserInfo userInfo)
        {
            this.CanAdd = userInfo.CanAdd;
            this.CanAddCredentials = userInfo.CanAddCredentials;
            this.CanAddDataEntry = userInfo.CanAddDataEntry;

            this.CanDelete = userInfo.CanDelete;
            this.CanDeleteCredentials = userInfo.CanDeleteCredentials;
            this.CanDeleteDataEntry = userInfo.CanDeleteDataEntry;

            this.CanEdit = userInfo.CanEdit;
            this.CanEditCredentials = userInfo.CanEditCredentials;
            this.CanEditDataEntry = userInfo.CanEditDataEntry;

            this.ConnectionOverrides = userInfo.ConnectionOverrides;

            if(!this.IsNew)
            {
                this.CreationDate = userInfo.CreationDate;
            }
            
            this.CustomSecurity = userInfo.CustomSecurity;
            this.DataSourceID = userInfo.DataSourceID;
            this.Email = userInfo.Email;

            this.FailedPasswordAttemptCount = userInfo.FailedPasswordAttemptCount;
            this.FailedPasswordAttemptWindowStart = userInfo.FailedPasswordAttemptWindowStart;

            this.Description = userInfo.FullName;

            this.ID = userInfo.ID;

            this.IsAdministrator = userInfo.IsAdministrator;
            this.IsLockedOut = userInfo.IsLockedOut;
            this.IsTemplate = userInfo.IsTemplate;

            this.LastLockoutDate = userInfo.LastLockoutDate;
            this.LastLoginDate = userInfo.LastLoginDate;

            this.LastPasswordChangedDate = userInfo.LastPasswordChangedDate;

            this.Name = userInfo.Name;
            // The stored plain-text password is wrapped into a SecureString; ChangePassword is the
            // only other way to replace it.
            this.Password = userInfo.Password.ToSecureString();
            this.PasswordSalt = userInfo.PasswordSalt;

            this.UserType = userInfo.UserType;
            this.GroupInfos = userInfo.GroupInfos;
            this.IsEnabled = userInfo.IsEnabled;
            this.IsOwner = userInfo.IsOwner;

            // A new wrapper keeps OriginalName null, matching the skipped CreationDate above.
            if (!this.IsNew)
            {
                this.OriginalName = userInfo.OriginalName;
            }
        }
    }
}
