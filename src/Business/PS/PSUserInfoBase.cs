using System;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.PS
{
    /// <summary>
    /// Shared rights, security and account fields for the PowerShell user and role wrappers.
    /// </summary>
    public class PSUserInfoBase
    {
        private bool isAdministrator;

        public bool CanAdd { get; set; }

        /// <summary>
        /// The nullable rights stay null when unset, unlike the plain add, edit and delete flags.
        /// </summary>
        public bool? CanAddCredentials { get; set; }

        public bool? CanAddDataEntry { get; set; }

        public bool CanDelete { get; set; }

        public bool? CanDeleteCredentials { get; set; }

        public bool? CanDeleteDataEntry { get; set; }

        public bool CanEdit { get; set; }

        public bool? CanEditCredentials { get; set; }

        public bool? CanEditDataEntry { get; set; }

        public string ConnectionOverrides { get; set; }

        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Custom security is kept as a serialized string; use GetCustomSecurityObject to work with
        /// it.
        /// </summary>
        public string CustomSecurity { get; set; }

        public Guid DataSourceID { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the failed password attempt count.
        /// </summary>
        /// <value>The failed password attempt count.</value>
        public int FailedPasswordAttemptCount { get; set; }

        /// <summary>
        /// Gets or sets the failed password attempt window start.
        /// </summary>
        /// <value>The failed password attempt window start.</value>
        public DateTime? FailedPasswordAttemptWindowStart { get; set; }

        public string Description { get; set; }

        public string[] GroupInfos { get; set; }

        public Guid ID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is administrator.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is administrator; otherwise, <c>false</c>.
        /// </value>
        public bool IsAdministrator
        {
            get { return this.isAdministrator; }
            // Setting true also grants add, edit, delete and every custom security right and
            // rewrites CustomSecurity; setting false clears only the flag, leaving those grants in
            // place.
            set
            {
                this.isAdministrator = value;

                if (value)
                {
                    this.CanAdd = true;
                    this.CanEdit = true;
                    this.CanDelete = true;

                    CustomSecurity cs = this.GetCustomSecurityObject();

                    cs.AllowDragAndDrop = true;
                    cs.AllowRevealPassword = true;
                    cs.CanExport = true;
                    cs.CanImport = true;
                    cs.CanViewDetails = true;
                    cs.CanViewGlobalLogs = true;
                    cs.CanViewInformations = true;

                    this.CustomSecurity = cs.ToXml();
                }
            }
        }

        public bool IsEnabled { get; set; }

        public bool IsLockedOut { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is new.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        public bool IsNew { get; set; }

        public bool IsOwner { get; set; }

        public bool IsTemplate { get; set; }

        /// <summary>
        /// Gets or sets the last lockout date.
        /// </summary>
        /// <value>The last lockout date.</value>
        public DateTime? LastLockoutDate { get; set; }

        /// <summary>
        /// Gets or sets the last login date.
        /// </summary>
        /// <value>The last login date.</value>
        public DateTime? LastLoginDate { get; set; }

        /// <summary>
        /// Gets or sets the last password changed date.
        /// </summary>
        /// <value>The last password changed date.</value>
        public DateTime? LastPasswordChangedDate { get; set; }

        /// <summary>
        /// Returns a new default object when nothing is stored, so callers never get null from an
        /// empty string.
        /// </summary>
        public CustomSecurity GetCustomSecurityObject()
        {
            if (string.IsNullOrEmpty(CustomSecurity))
                return new CustomSecurity();
            else
                return SerializationManager.LoadObjectFromString<CustomSecurity>(CustomSecurity, true);
        }

        /// <summary>
        /// Sets a public property by name through reflection; returns false for an unknown name,
        /// while a value of the wrong type throws.
        /// </summary>
        public bool SetProperty(string propertyName, object value)
        {
            var obj = this.GetType().GetProperty(propertyName);

            if (obj == null)
                return false;

            obj.SetValue(this, value, null);
            return true;
        }


    }
}
