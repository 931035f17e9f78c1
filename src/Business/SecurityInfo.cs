/*
 * Holds one user's permission flags and related security data in a plain object that can be
 * XML-serialized. A caller sets it up either through the full constructor or through the
 * parameterless one followed by property setters. The object has no behavior beyond storing the
 * values it is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The XmlSerializer looks for a pre-generated serialization assembly with the name given below
    /// instead of generating one at runtime, so that assembly must be rebuilt whenever the public
    /// properties change.
    /// </summary>
    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class SecurityInfo
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; every property keeps its default
        /// (false, null) until set.
        /// </summary>
        public SecurityInfo()
        {
            
        }

        /// <summary>
        /// The order of the parameters differs from the order of the properties: the session flags
        /// come first, and the string array comes before the DataTable. UserOverrideString is not
        /// set here.
        /// </summary>
        public SecurityInfo(Guid? userInfoID, bool canAddSessions, bool canDeleteSessions, bool canEditSessions, bool canAddDataEntries, bool canDeleteDataEntries, bool canEditDataEntries, bool canAddCredentials, bool canDeleteCredentials, bool canEditCredentials, bool isAdministrator, CustomSecurity customSecurity, string[] userGroupInfos, DataTable groupInfos, List<string> securityValues, string offlineHash, string offlineUser)
        {
            this.UserInfoID = userInfoID;
            // The session-level flags have no "Sessions" suffix on the property side, so
            // canAddSessions feeds CanAdd and likewise for delete and edit.
            this.CanAdd = canAddSessions;
            this.CanDelete = canDeleteSessions;
            this.CanEdit = canEditSessions;
            this.CanAddDataEntries = canAddDataEntries;
            this.CanDeleteDataEntries = canDeleteDataEntries;
            this.CanEditDataEntries = canEditDataEntries;
            this.CanAddCredentials = canAddCredentials;
            this.CanDeleteCredentials = canDeleteCredentials;
            this.CanEditCredentials = canEditCredentials;
            this.IsAdministrator = isAdministrator;
            this.CustomSecurity = customSecurity;
            // The DataTable argument goes to GroupInfosTable, and the string array goes to
            // GroupInfos.
            this.GroupInfosTable = groupInfos;
            this.GroupInfos = userGroupInfos;
            this.SecurityValues = securityValues;
            this.OfflineHash = offlineHash;
            this.OfflineUser = offlineUser;

        }

        public bool CanAdd { get; set; }

        public bool CanAddCredentials { get; set; }

        public bool CanAddDataEntries { get; set; }

        public bool CanDelete { get; set; }

        public bool CanDeleteCredentials { get; set; }

        public bool CanDeleteDataEntries { get; set; }

        public bool CanEdit { get; set; }

        public bool CanEditCredentials { get; set; }

        public bool CanEditDataEntries { get; set; }

        public CustomSecurity CustomSecurity { get; set; }

        public string[] GroupInfos { get; set; }

        public DataTable GroupInfosTable { get; set; }

        public bool IsAdministrator { get; set; }

        public string OfflineHash { get; set; }

        public string OfflineUser { get; set; }

        public List<string> SecurityValues { get; set; }

        public Guid? UserInfoID { get; set; }

        public string UserOverrideString { get; set; }

    }
}
