/*
 * Wraps a GroupInfo for PowerShell. The constructor keeps the original and copies in five fields;
 * PSSecurityGroupToGroupInfo writes them back onto a given GroupInfo. SetProperty lets a caller
 * assign a property of the wrapper by its name through reflection.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.PS
{
    public class PSSecurityGroupInfo 
    {
        /// <summary>
        /// IsNew is set first because GroupInfoToPSSecurityGroup reads it.
        /// </summary>
        public PSSecurityGroupInfo(GroupInfo groupInfo, bool isNew = false)
        {
            this.IsNew = isNew;
            GroupInfo = groupInfo;
            GroupInfoToPSSecurityGroup(groupInfo);
        }

        public PSSecurityGroupInfo()
        {            
        }

        public DateTime CreationDate
        {
            get;
            set;
        }

        public Guid DataSourceID
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public GroupInfo GroupInfo
        {
            get;
            private set;
        }

        public Guid ID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is new.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        public bool IsNew
        {
            get;
            set;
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

        public void GroupInfoToPSSecurityGroup(GroupInfo groupInfo)
        {
            // For a new group, CreationDate and OriginalName are skipped and keep their defaults.
            if(!IsNew)
                this.CreationDate = groupInfo.CreationDate;
            this.DataSourceID = groupInfo.DataSourceID;
            this.Description = groupInfo.Description;
            this.ID = groupInfo.ID;
            this.Name = groupInfo.Name;
            if(!IsNew)
                this.OriginalName = groupInfo.OriginalName;
        }

        /// <summary>
        /// Writes into the object passed in and returns it; OriginalName and IsNew are not copied
        /// back.
        /// </summary>
        public GroupInfo PSSecurityGroupToGroupInfo(GroupInfo groupInfo)
        {
            groupInfo.CreationDate = this.CreationDate;
            groupInfo.DataSourceID = this.DataSourceID;
            groupInfo.Description = this.Description;
            groupInfo.ID = this.ID;
            groupInfo.Name = this.Name;
            return groupInfo;
        }

        /// <summary>
        /// Returns false only when no public property has exactly this name; a value of an
        /// unsuitable type makes SetValue throw instead.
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
