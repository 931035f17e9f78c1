/*
 * Wraps a RoleInfo so PowerShell can read and change its fields, copying data both ways. The
 * constructor keeps the original RoleInfo and fills the wrapper from it. PSRoleInfoToRoleInfo
 * writes the wrapper's values back onto whichever RoleInfo it is given and returns that same
 * object. Description maps to FullName. For a wrapper marked new, CreationDate and OriginalName
 * are not taken from the source, so they stay at their defaults.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using System.Security;

namespace Daldevel.RemoteDesktopManager.Business.PS
{
    public class PSRoleInfo : PSUserInfoBase
    {
        /// <summary>
        /// IsNew is assigned before copying because RoleInfoToPSRoleInfo reads it to decide whether
        /// to take CreationDate and OriginalName.
        /// </summary>
        public PSRoleInfo(RoleInfo roleInfo, bool isNew = false)
       {
            this.IsNew = isNew;
            RoleInfo = roleInfo;
            RoleInfoToPSRoleInfo(roleInfo);
        }

        /// <summary>
        /// Leaves RoleInfo null and every field at its default; PSRoleInfoToRoleInfo still works
        /// because it writes into the object passed to it.
        /// </summary>
        public PSRoleInfo()
        {          
        }

        public string Name
        {
            get;
            set;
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


        public RoleInfo RoleInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// UserType is set only by RoleInfoToPSRoleInfo, so a wrapper built with the parameterless
        /// constructor keeps 0.
        /// </summary>
        public int UserType
        {
            get;
            private set;
        }

        /// <summary>
        /// Every listed field is overwritten, including CreationDate, which for a new wrapper is
        /// the default DateTime. OriginalName and IsNew are not written back.
        /// </summary>
        public RoleInfo PSRoleInfoToRoleInfo(RoleInfo roleInfo)
        {
            roleInfo.CanAdd = this.CanAdd;
            roleInfo.CanAddCredentials = this.CanAddCredentials;
            roleInfo.CanAddDataEntry = this.CanAddDataEntry;

            roleInfo.CanDelete = this.CanDelete;
            roleInfo.CanDeleteCredentials = this.CanDeleteCredentials;
            roleInfo.CanDeleteDataEntry = this.CanDeleteDataEntry;

            roleInfo.CanEdit = this.CanEdit;
            roleInfo.CanEditCredentials = this.CanEditCredentials;
            roleInfo.CanEditDataEntry = this.CanEditDataEntry;

            roleInfo.ConnectionOverrides = this.ConnectionOverrides;

            roleInfo.CreationDate = this.CreationDate;

            roleInfo.CustomSecurity = this.CustomSecurity;
            roleInfo.DataSourceID = this.DataSourceID;
            roleInfo.Email = this.Email;

            roleInfo.FailedPasswordAttemptCount = this.FailedPasswordAttemptCount;
            roleInfo.FailedPasswordAttemptWindowStart = this.FailedPasswordAttemptWindowStart;

            // The wrapper's Description is stored as the role's FullName, mirroring the reverse
            // copy.
            roleInfo.FullName = this.Description;

            roleInfo.ID = this.ID;

            roleInfo.IsAdministrator = this.IsAdministrator;
            roleInfo.IsLockedOut = this.IsLockedOut;
            roleInfo.IsTemplate = this.IsTemplate;

            roleInfo.LastLockoutDate = this.LastLockoutDate;
            roleInfo.LastLoginDate = this.LastLoginDate;

            roleInfo.LastPasswordChangedDate = this.LastPasswordChangedDate;

            roleInfo.Name = this.Name;

            roleInfo.UserType = this.UserType;
            roleInfo.GroupInfos = this.GroupInfos;
            roleInfo.IsEnabled = this.IsEnabled;
            roleInfo.IsOwner = this.IsOwner;
            return roleInfo;
        }

        /// <summary>
        /// Copy order matters because setting IsAdministrator to true in the base class changes
        /// other fields.
        /// </summary>
        public void RoleInfoToPSRoleInfo(RoleInfo roleInfo)
        {
            this.CanAdd = roleInfo.CanAdd;
            this.CanAddCredentials = roleInfo.CanAddCredentials;
            this.CanAddDataEntry = roleInfo.CanAddDataEntry;

            this.CanDelete = roleInfo.CanDelete;
            this.CanDeleteCredentials = roleInfo.CanDeleteCredentials;
            this.CanDeleteDataEntry = roleInfo.CanDeleteDataEntry;

            this.CanEdit = roleInfo.CanEdit;
            this.CanEditCredentials = roleInfo.CanEditCredentials;
            this.CanEditDataEntry = roleInfo.CanEditDataEntry;

            this.ConnectionOverrides = roleInfo.ConnectionOverrides;

            if(!this.IsNew)
            {
                this.CreationDate = roleInfo.CreationDate;
            }

            // CustomSecurity is copied before IsAdministrator so that the administrator setter can
            // merge its allow flags into it.
            this.CustomSecurity = roleInfo.CustomSecurity;
            this.DataSourceID = roleInfo.DataSourceID;
            this.Email = roleInfo.Email;

            this.FailedPasswordAttemptCount = roleInfo.FailedPasswordAttemptCount;
            this.FailedPasswordAttemptWindowStart = roleInfo.FailedPasswordAttemptWindowStart;

            this.Description = roleInfo.FullName;

            this.ID = roleInfo.ID;

            // This assignment runs after the Can flags and CustomSecurity are copied, so true
            // overrides them. For example, a source with CanAdd false and IsAdministrator true
            // gives a wrapper with CanAdd true and the allow flags set in CustomSecurity. Moving
            // this line above the CustomSecurity copy would let the copied XML replace those
            // flags.
            this.IsAdministrator = roleInfo.IsAdministrator;
            this.IsLockedOut = roleInfo.IsLockedOut;
            this.IsTemplate = roleInfo.IsTemplate;

            this.LastLockoutDate = roleInfo.LastLockoutDate;
            this.LastLoginDate = roleInfo.LastLoginDate;

            this.LastPasswordChangedDate = roleInfo.LastPasswordChangedDate;

            this.Name = roleInfo.Name;

            this.UserType = roleInfo.UserType;
            this.GroupInfos = roleInfo.GroupInfos;
            this.IsEnabled = roleInfo.IsEnabled;
            this.IsOwner = roleInfo.IsOwner;

            // A new wrapper keeps OriginalName null.
            if (!this.IsNew)
            {
                this.OriginalName = roleInfo.OriginalName;
            }
        }
    }
}
