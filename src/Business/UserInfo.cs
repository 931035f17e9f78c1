/*
 * Wraps a user row as typed properties, each reading or writing its column through the base row
 * helpers against the UserInfo table. The IsEnabled and IsOwner accessors call EnsureColummExists
 * on their column before each read or write, and AfterSetDataRow writes starting values for both.
 * Group membership is not a column: it is loaded once from the security manager's table of all
 * user-group links, filtered by this user's ID and cached, unless a caller assigns the list first.
 * The custom security text is deserialized into an object on request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class UserInfo : DataRowWrapper
    {
        /// <summary>
        /// Group IDs for this user, filled either by LoadGroupInfos or by the GroupInfos setter;
        /// stays null if loading finds no table.
        /// </summary>
        private string[] groupInfos;

        public UserInfo(DataRow dataRow) : base(dataRow)
        {
            
        }

        public UserInfo()
        {
        }

        public bool CanAdd
        {
            get { return GetBoolField("CanAdd"); }
            set { SetBoolField("CanAdd", value);}
        }

        public bool? CanAddCredentials
        {
            get { return GetNullableBoolField("CanAddCredentials"); }
            set { SetNullableBoolField("CanAddCredentials", value); }
        }

        public bool? CanAddDataEntry
        {
            get { return GetNullableBoolField("CanAddDataEntry"); }
            set { SetNullableBoolField("CanAddDataEntry", value); }
        }

        public bool CanDelete
        {
            get { return GetBoolField("CanDelete"); }
            set { SetBoolField("CanDelete", value); }
        }

        public bool? CanDeleteCredentials
        {
            get { return GetNullableBoolField("CanDeleteCredentials"); }
            set { SetNullableBoolField("CanDeleteCredentials", value); }
        }

        public bool? CanDeleteDataEntry
        {
            get { return GetNullableBoolField("CanDeleteDataEntry"); }
            set { SetNullableBoolField("CanDeleteDataEntry", value); }
        }

        public bool CanEdit
        {
            get { return GetBoolField("CanEdit"); }
            set { SetBoolField("CanEdit", value); }
        }

        public bool? CanEditCredentials
        {
            get { return GetNullableBoolField("CanEditCredentials"); }
            set { SetNullableBoolField("CanEditCredentials", value); }
        }

        public bool? CanEditDataEntry
        {
            get { return GetNullableBoolField("CanEditDataEntry"); }
            set { SetNullableBoolField("CanEditDataEntry", value); }
        }

        public string ConnectionOverrides
        {
            get { return GetStringField("ConnectionOverrides"); }
            set { SetStringField("ConnectionOverrides", value); }
        }

        public DateTime CreationDate
        {
            get { return GetDateTimeField("CreationDate"); }
            set { SetDateTimeField("CreationDate", value); }
        }

        public string CustomSecurity
        {
            get { return GetStringField("CustomSecurity"); }
            set { SetStringField("CustomSecurity", value); }
        }

        public Guid DataSourceID
        {
            get { return GetGuidField("DataSourceID"); }
            set { SetGuidField("DataSourceID", value); }
        }

        public string Email
        {
            get { return GetStringField("Email"); }
            set { SetStringField("Email", value); }
        }

        public int FailedPasswordAttemptCount
        {
            get { return GetIntField("FailedPasswordAttemptCount"); }
            set { SetIntField("FailedPasswordAttemptCount", value); }
        }

        public DateTime? FailedPasswordAttemptWindowStart
        {
            get { return GetNullableDateTimeField("FailedPasswordAttemptWindowStart"); }
            set { SetNullableDateTimeField("FailedPasswordAttemptWindowStart", value); }
        }

        public string FullName
        {
            get { return GetStringField("FullName"); }
            set { SetStringField("FullName", value); }
        }

        public Guid ID
        {
            get { return GetGuidField("ID"); }
            set { SetGuidField("ID", value); }
        }

        public bool IsAdministrator
        {
            get { return GetBoolField("IsAdministrator"); }
            set { SetBoolField("IsAdministrator", value); }
        }

        public bool IsLockedOut
        {
            get { return GetBoolField("IsLockedOut"); }
            set { SetBoolField("IsLockedOut", value); }
        }

        public bool IsTemplate
        {
            get { return GetBoolField("IsTemplate"); }
            set { SetBoolField("IsTemplate", value); }
        }

        public DateTime? LastLockoutDate
        {
            get { return GetNullableDateTimeField("LastLockoutDate"); }
            set { SetNullableDateTimeField("LastLockoutDate", value); }
        }

        public DateTime? LastLoginDate
        {
            get { return GetNullableDateTimeField("LastLoginDate"); }
            set { SetNullableDateTimeField("LastLoginDate", value); }
        }

        public DateTime? LastPasswordChangedDate
        {
            get { return GetNullableDateTimeField("LastPasswordChangedDate"); }
            set { SetNullableDateTimeField("LastPasswordChangedDate", value); }
        }

        public string Name
        {
            get { return GetStringField("Name"); }
            set { SetStringField("Name", value); }
        }

        public string Password
        {
            get { return GetStringField("Password"); }
            set { SetStringField("Password", value); }
        }

        public string PasswordSalt
        {
            get { return GetStringField("PasswordSalt"); }
            set { SetStringField("PasswordSalt", value); }
        }

        public int UserType
        {
            get { return GetIntField("UserType"); }
            set { SetIntField("UserType", value); }
        }

        /// <summary>
        /// The table name given to the base wrapper; RoleInfo inherits it unchanged.
        /// </summary>
        public override string TableName
        {
            get { return "UserInfo"; }
        }

        public static UserInfo FromDataRowView(DataRowView dataRowView)
        {
            // A null view gives null rather than throwing.
            if (dataRowView == null)
            {
                return null;
            }

            return new UserInfo(dataRowView.Row);
        }

        public string[] GroupInfos
        {
            get
            {
                // Only the first read triggers a load; after that the cached array, which may be
                // null, is returned without another query.
                if (!GroupInfosLoaded)
                {
                    LoadGroupInfos();
                }

                return groupInfos;
            }
            set
            {
                // Assigning marks the list as loaded, so a later read or LoadGroupInfos call will
                // not replace it with values from the security table.
                groupInfos = value;
                GroupInfosLoaded = true;
            }
        }

        public bool GroupInfosLoaded { get; private set; }

        public bool IsEnabled
        {
            get
            {
                // The column check runs before every read and write of this flag; the reader is
                // given true here, while IsOwner passes false.
                EnsureColummExists("IsEnabled", typeof(bool));
                return GetBoolField("IsEnabled", true); 
            }
            
            set
            {
                EnsureColummExists("IsEnabled", typeof(bool));
                SetBoolField("IsEnabled", value); 
            }
        }

        public bool IsOwner
        {
            get
            {
                EnsureColummExists("IsOwner", typeof(bool));
                return GetBoolField("IsOwner", false); 
            }

            set
            { 
                EnsureColummExists("IsOwner", typeof(bool));
                SetBoolField("IsOwner", value);
            }
        }

        public Guid OriginalID
        {
            // DataRowVersion.Original gives the value as last accepted on the row, before any
            // pending edits, so it can differ from ID and Name after they are changed.
            get { return GetGuidField("ID", DataRowVersion.Original); }
        }

        public string OriginalName
        {
            get { return GetStringField("Name", DataRowVersion.Original); }
        }

        public CustomSecurity GetCustomSecurityObject()
        {
            // A null or empty CustomSecurity string yields a fresh default object instead of being
            // parsed; otherwise the stored text is deserialized on each call.
            return string.IsNullOrEmpty(CustomSecurity) ? new CustomSecurity() : SerializationManager.LoadObjectFromString<CustomSecurity>(CustomSecurity, true);
        }

        public void LoadGroupInfos()
        {
            if (GroupInfosLoaded)
                return;

            // The flag is set before querying, so a null table still counts as loaded, leaving
            // groupInfos null with no retry.
            GroupInfosLoaded = true;

            DataTable dt = SecurityManager.GetAllUserGroupInfos();
            if (dt == null)
                return;

            List<string> array = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                // Both IDs are compared as upper-cased strings, so a row value written in lower
                // case still matches this user's Guid; each matching row adds its GroupInfoID to
                // the list.
                if (row["UserInfoID"].ToString().ToUpper() == ID.ToString().ToUpper())
                {
                    array.Add(row["GroupInfoID"].ToString());
                }
            }

            groupInfos = array.ToArray();
        }

        protected override void AfterSetDataRow()
        {
            // After the base step, each newly set row has IsEnabled written as true and IsOwner as
            // false, replacing any values the row already held.
            base.AfterSetDataRow();
            IsEnabled = true;
            IsOwner = false;
        }
    }
}
