using System;
#if WINDOWS
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
#endif
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class CustomSecurity
    {
        public CustomSecurity() : this(true)
        {

        }

        public CustomSecurity(bool grantAccess)
        {
            this.Grant(grantAccess);
            this.UserSettingsValue = string.Empty;
            this.DenyEdit = new string[] { };
            this.DenyDelete = new string[] { };
            this.DenyAdd = new string[] { };
            this.DenyReveal = new string[] { };
            this.AllowPersonalConnection = true;
            this.IntegratedSecurity = false;
            this.AllowOfflineCaching = true;
            this.AllowOfflineMode = true;
            this.CustomRoles = new string[] { };
        }

        [DefaultValue(true)]
        public bool AllowDragAndDrop { get; set; }
        [DefaultValue(true)]
        public bool AllowOfflineCaching { get; set; }
        [DefaultValue(false)]
        public bool AllowOfflineEdit { get; set; }
        [DefaultValue(true)]
        public bool AllowOfflineMode { get; set; }
        [DefaultValue(true)]
        public bool AllowPersonalConnection { get; set; }
        [DefaultValue(false)]
        public bool AllowRevealPassword { get; set; }
        [DefaultValue(true)]
        public bool CanExport { get; set; }
        [DefaultValue(true)]
        public bool CanImport { get; set; }
        [DefaultValue(true)]
        public bool CanViewDetails { get; set; }
        [DefaultValue(true)]
        public bool CanViewGlobalLogs { get; set; }
        [DefaultValue(true)]
        public bool CanViewInformations { get; set; }
        public string[] CustomRoles { get; set; }

        public string[] DenyAdd { get; set; }
        [DefaultValue(false)]
        public bool DenyAddInRoot { get; set; }
        public string[] DenyDelete { get; set; }
        public string[] DenyEdit { get; set; }
        public string[] DenyReveal { get; set; }

        [DefaultValue(false)]
        public bool IntegratedSecurity { get; set; }

        [XmlIgnore]
        public OfflineMode OfflineMode
        {
            get
            {
                if (this.AllowOfflineEdit)
                {
                    return OfflineMode.ReadWrite;
                }

                if (this.AllowOfflineMode)
                {
                    return OfflineMode.ReadOnly;
                }

                if (this.AllowOfflineCaching)
                {
                    return OfflineMode.Cache;
                }

                return OfflineMode.Disabled;
            }

            set
            {
                switch (value)
                {
                    case OfflineMode.Disabled:
                    case OfflineMode.Cache:
                        this.AllowOfflineCaching = true;
                        this.AllowOfflineMode = false;
                        this.AllowOfflineEdit = false;
                        break;
                    case OfflineMode.ReadOnly:
                        this.AllowOfflineCaching = true;
                        this.AllowOfflineMode = true;
                        this.AllowOfflineEdit = false;
                        break;
                    case OfflineMode.ReadWrite:
                        this.AllowOfflineCaching = true;
                        this.AllowOfflineMode = true;
                        this.AllowOfflineEdit = true;
                        break;
                }
            }
        }

        [DefaultValue("")]
        public string UserSettingsValue { get; set; }

        private DataSourceUserSettings userSettingInstance;

        public DataSourceUserSettings UserSettings
        {
            get
            {
                if (this.userSettingInstance == null)
                {
                    this.userSettingInstance = SerializationManager.LoadObjectFromString<DataSourceUserSettings>(this.UserSettingsValue, true);
                }

                return this.userSettingInstance;
            }
        }


        public void SetAsAdministrator()
        {
            this.Grant(true);
        }

        public bool ShouldSerializeCustomRoles()
        {
            return (!ArrayUtils.IsNullOrEmpty(this.CustomRoles));
        }

        public bool ShouldSerializeDenyAdd()
        {
            return (!ArrayUtils.IsNullOrEmpty(this.DenyAdd));
        }

        public bool ShouldSerializeDenyDelete()
        {
            return (!ArrayUtils.IsNullOrEmpty(this.DenyDelete));
        }

        public bool ShouldSerializeDenyEdit()
        {
            return (!ArrayUtils.IsNullOrEmpty(this.DenyEdit));
        }

        public bool ShouldSerializeDenyReveal()
        {
            return (!ArrayUtils.IsNullOrEmpty(this.DenyReveal));
        }

        public string ToXml()
        {
            return SerializationManager.SaveObjectToString(this);
        }

        private void Grant(bool grantAccess)
        {
            this.AllowOfflineMode = grantAccess;
            this.CanExport = grantAccess;
            this.CanImport = grantAccess;
            this.CanViewDetails = grantAccess;
            this.CanViewInformations = grantAccess;
            this.AllowDragAndDrop = grantAccess;
            this.CanViewGlobalLogs = grantAccess;
        }
    }
}
