/*
 * Builds the HTML "data source information" fragment for the current data source and user. GetHtml
 * gets the user info, works out the effective offline mode, and opens a wrapping div. It then
 * calls the section builders in a fixed order, and each one appends tables to the same
 * StringBuilder through DataSourceInformationManager. Virtual properties and methods let a
 * subclass change labels, values and which sections appear; the credentials and data entries
 * sections add nothing here. The roles section combines role rows, group rows and each role's
 * serialized CustomSecurity to show rights per group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using MySql.Data.MySqlClient;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class InformationSubDataSource : SubDataSource
    {
        ///////////////////////////////////////////////////////////////////////
        protected virtual string Database
        {
            // Shown in the details table; it is empty unless a subclass overrides it.
            get { return string.Empty; }
        }

        protected virtual string DatabaseLabel
        {
            get { return UIResources.lblDatabase; }
        }

        protected virtual string Server
        {
            get { return string.Empty; }
        }

        protected virtual string ServerLabel
        {
            get { return UIResources.lblServer; }
        }

        /// <summary>
        /// When false, AddGeneralTab writes nothing.
        /// </summary>
        protected virtual bool ShowGeneral
        {
            get { return true; }
        }

        protected virtual bool ShowSessions
        {
            get { return true; }
        }

        /// <summary>
        /// When false, AddRolesTab also adds a table that lists the user's normalized role names.
        /// </summary>
        protected virtual bool SupportCustomRoles
        {
            get { return true; }
        }

        protected virtual string Version
        {
            get { return this.Parent.Version.ToString(); }
        }

        ///////////////////////////////////////////////////////////////////////
        public virtual string GetHtml()
        {
            // Falls back to an empty UserInfo so the sections after this can read it without null
            // checks.
            UserInfo userInfo = this.Parent.Security.GetUserInfo();

            if (userInfo == null)
                userInfo = new UserInfo();

            // A bitwise AND of the three offline modes keeps only the flags that all three share:
            // data source, data source settings and custom security.
            OfflineMode offlineMode = this.Parent.OfflineMode & ConnectionManager.DataSourceSettings.OfflineMode & SecurityManager.CustomSecurity.OfflineMode;
            // The hint shows each of the three modes in this order: data source settings, custom
            // security, then the data source itself.
            string offlineModeHint = string.Format(UIResources.lblOfflineModeDescr_Hint, LocalizationManager.GetEnumText(ConnectionManager.DataSourceSettings.OfflineMode), LocalizationManager.GetEnumText(SecurityManager.CustomSecurity.OfflineMode), LocalizationManager.GetEnumText(this.Parent.OfflineMode));
            string offlineFilePath = OfflineManager.OfflineFileName(this.Parent);

            StringBuilder sb = new StringBuilder();

            // Every section is appended between this opening div and the closing div below, so a
            // new section must be added before the closing tag.
            sb.AppendLine("    <div class=\"MyDataSourceInformation\">");

            //Details
            AddDetails(sb, offlineMode, offlineModeHint, offlineFilePath);
            
            // General
            AddGeneralTab(userInfo, sb);

            // Sessions
            AddSessionsTab(sb);

            // Data entries
            AddDataEntriesTab(sb);

            // Credentials
            AddCredentialsTab(sb);

            // Groups
            AddGroupsTab(sb, userInfo);

            // Roles
            AddRolesTab(sb, userInfo);

            // System
            AddSystemInformationTab(sb, userInfo);

            sb.AppendLine("    </div>");

            return sb.ToString();
        }

        /// <summary>
        /// Adds nothing by default; a subclass can override it to add a credentials section.
        /// </summary>
        protected virtual void AddCredentialsTab(StringBuilder sb)
        {
            
        }

        protected virtual void AddDataEntriesTab(StringBuilder sb)
        {

        }

        protected virtual void AddDetails(StringBuilder sb, OfflineMode offlineMode, string offlineModeHint, string offlineFilePath)
        {
            DataSourceInformationManager.AddHeader(sb, UIResources.mnuMyDataSourceInfo, "HeaderTitle");
            
            DataSourceInformationManager.BeginTable(sb, null, "Container", "title", null);
            
            DataSourceInformationManager.AddRow(sb, this.ServerLabel, this.Server, null, null, null);
            // The version gets a "v1." prefix; for example, Version "12" is shown as "v1.12".
            DataSourceInformationManager.AddRow(sb, this.DatabaseLabel, this.Database, "v1." + this.Version, null, null);

            DataSourceInformationManager.AddRow(sb, 3);

            DataSourceInformationManager.AddRow(sb, UIResources.lblIsDBOwner, ConnectionManager.DataSource.Security.IsSystemAdministrator, null);
            DataSourceInformationManager.AddRow(sb, UIResources.lblIsSysDBA, ConnectionManager.DataSource.Security.IsDatabaseAdministrator, null);
            
            // The offline row also shows the offline file size, a hint and the file path as extra
            // values.
            DataSourceInformationManager.AddRow(sb, UIResources.lblOfflineMode, LocalizationManager.GetEnumText(offlineMode), FormatManager.FormatFileSize(OfflineManager.OfflineFileSize(this.Parent)), offlineModeHint, offlineFilePath);

            DataSourceInformationManager.EndTable(sb);
        }

        ///////////////////////////////////////////////////////////////////////
        protected virtual void AddGeneralTab(UserInfo userInfo, StringBuilder sb)
        {
            if (this.ShowGeneral == false)
                return;

            DataSourceInformationManager.BeginTable(sb, UIResources.tpGeneral, "Container", "title", null);

            DataSourceInformationManager.AddRow(sb, UIResources.lblUserName, SecurityManager.CurrentLoggedUserName, null, null, null);
            DataSourceInformationManager.AddRow(sb, UIResources.lblDescription, userInfo.FullName, null, null, null);

            DataSourceInformationManager.AddRow(sb, 3);

            DataSourceInformationManager.AddRow(sb, UIResources.lblIsAdministrator, SecurityManager.IsAdministrator, null);
            DataSourceInformationManager.AddRow(sb, UIResources.lblAllowOfflineMode, SecurityManager.AllowOfflineMode, null);
            DataSourceInformationManager.AddRow(sb, UIResources.lblAllowRevealPassword, SecurityManager.AllowRevealPassword, null);
            DataSourceInformationManager.AddRow(sb, UIResources.lblAllowDragAndDrop, SecurityManager.AllowDragAndDrop, null);
             
            DataSourceInformationManager.EndTable(sb);
        }

        ///////////////////////////////////////////////////////////////////////
        protected virtual void AddGroupsTab(StringBuilder sb, UserInfo userInfo)
        {
            // Data sources without security groups get no groups table.
            if (this.Parent.Security.IsSecurityGroupSupported == false)
                return;

            // If the lookup returns rows, BeginTable runs before them. If it returns no rows, the
            // method returns early and EndTable below is skipped.
            DataTable dt = SecurityManager.GetGroupInfos(userInfo.ID);

            if (dt != null)
            {
                if (dt.Rows.Count == 0)
                    return;


                DataSourceInformationManager.BeginTable(sb, UIResources.lblGroups, "Container", "title", null);

                DataSourceInformationManager.AddHeaderRow(sb, new string[] { UIResources.colGroupName, UIResources.colRights }, "label");

                foreach (DataRow r in dt.Rows)
                {
                    // Rights always start with View, and Add, Edit and Delete are appended in that
                    // order. For example, a group allowing add and delete gives "View, Add,
                    // Delete" (in localized text).
                    string rights = UIResources.colView;

                    // The ID column is read as text and converted to a Guid for the permission
                    // checks.
                    Guid groupID = r["ID"].ToString().ToGuid();

                    if (SecurityManager.CanAddBySecurityGroup(groupID))
                        rights = rights + ", " + UIResources.colAdd;

                    if (SecurityManager.CanEditBySecurityGroup(groupID))
                        rights = rights + ", " + UIResources.colEdit;

                    if (SecurityManager.CanDeleteBySecurityGroup(groupID))
                        rights = rights + ", " + UIResources.colDelete;


                    DataSourceInformationManager.AddRow(sb, new string[] { r["Name"].ToString(), rights }, "value", "value");
                }
                
            }

            DataSourceInformationManager.EndTable(sb);
        }

        ///////////////////////////////////////////////////////////////////////
        protected virtual void AddRolesTab(StringBuilder sb, UserInfo userInfo)
        {
            if (userInfo == null)
                return;

            if (this.Parent.Security.IsRoleSupported == false)
                return;

            if (this.Parent.Security.IsRoleSupported == false)
                return;

            // Administrators are shown against every role name; other users only against the names
            // in their custom roles.
            string[] userCredential = userInfo.IsAdministrator ? SecurityManager.GetAllRoleNames() : SecurityManager.GetRoleNames(SecurityManager.CustomSecurity.CustomRoles);

            if (userCredential.IsNullOrEmpty())
                return;

            // Each name loses its domain part and is upper-cased, the same normalization IsInRole
            // applies, so "DOMAIN\sales" and "sales" both match a role named "Sales".
            userCredential = userCredential.Select(item => DomainManager.TrimDomain(item).ToUpperInvariant()).ToArray();
            // The sorted names set the order of rows in the Active Directory groups table below.
            userCredential = userCredential.SortStringArray();

            DataTable allGroupBasic = SecurityManager.GetAllGroupInfos();
            DataTable allRoles = this.Parent.Security.GetRoleInfos();
            // This one list is cleared and refilled for each row, so each row must be passed to
            // AddRow before the next Clear.
            List<string> t = new List<string>();

            // Creating a sorted array
            DataRow[] orderedRoles = allRoles.Rows.Cast<DataRow>().OrderBy(dr => dr["Name"].ToString()).ToArray();
            
            DataSourceInformationManager.BeginTable(sb, UIResources.lblRoles, "Container", "title", null);

            DataSourceInformationManager.AddHeaderRow(sb, new string[] { UIResources.lblRoleName, UIResources.colRights }, "label");

            foreach (DataRow roles in orderedRoles)
            {
                string roleName = roles["Name"].ToString();

                // Only roles the user belongs to get a row; the others are skipped.
                if (IsInRole(userCredential, roleName))
                {
                    t.Clear();
                    t.Add(roleName);
                    
                    string rights;
                    // An administrator role shows a single Administrator label instead of the
                    // separate View/Add/Edit/Delete flags.
                    if (IsAdministrator(roles))
                    {
                        rights = UIResources.colAdministrator;
                    }
                    else
                    {
                        rights = UIResources.colView;

                        if (CanAdd(roles))
                            rights = rights + ", " + UIResources.colAdd;

                        if (CanEdit(roles))
                            rights = rights + ", " + UIResources.colEdit;

                        if (CanDelete(roles))
                            rights = rights + ", " + UIResources.colDelete;
                    }

                    t.Add(rights);

                    // rights always has at least View or Administrator at this point, so the role
                    // row and its group rows are always added.
                    if (!string.IsNullOrEmpty(rights))
                    {
                        DataSourceInformationManager.AddRow(sb, t, "value", "value");

                        // Add the group rights
                        Guid[] userRoleGroup = this.Parent.Security.GetUserGroupInfos((Guid)roles["ID"]);

                        // Every group is listed under the role. Groups not attached to the role
                        // get an empty rights cell.
                        DataRow[] orderedGroups = allGroupBasic.Rows.Cast<DataRow>().OrderBy(dr => dr["Name"].ToString()).ToArray();
                        string rowClass = "value indent first";
                        
                        foreach (DataRow groupInfo in orderedGroups)
                        {
                            t.Clear();
                            t.Add(groupInfo["Name"].ToString());
                            Guid id = (Guid)groupInfo["ID"];

                            bool allow = FindRoleGroupInfo(userRoleGroup, id);

                            rights = string.Empty;

                            if (allow)
                            {
                                // The role's CustomSecurity is deserialized from its column. If
                                // that gives null, the group's rights cell stays empty even when
                                // the group is attached.
                                CustomSecurity security = SerializationManager.LoadObjectFromString<CustomSecurity>(roles["CustomSecurity"].ToString(), false);

                                if (security != null)
                                {
                                    bool roleIsAdministrator = IsAdministrator(roles);

                                    rights = UIResources.colView;

                                    // Each action is listed unless IsDenied reports it denied for
                                    // this group ID, given whether the role is an administrator
                                    // and the role's deny list for that action.
                                    if (!SecurityManager.IsDenied(id.ToString(), roleIsAdministrator, security.DenyAdd))
                                        rights = rights + ", " + UIResources.colAdd;

                                    if (!SecurityManager.IsDenied(id.ToString(), roleIsAdministrator, security.DenyEdit))
                                        rights = rights + ", " + UIResources.colEdit;

                                    if (!SecurityManager.IsDenied(id.ToString(), roleIsAdministrator, security.DenyDelete))
                                        rights = rights + ", " + UIResources.colDelete;
                                }
                            }

                            t.Add(rights);

                            DataSourceInformationManager.AddRow(sb, t, rowClass, "value");

                            // Only first row is with class 'value indent first'
                            rowClass = "value indent";  
                        }
                    }
                }
            }

            DataSourceInformationManager.EndTable(sb);

            // When custom roles are not supported, the normalized, sorted role names are listed
            // one per row under the Active Directory groups heading.
            if (!SupportCustomRoles)
            {
                DataSourceInformationManager.BeginTable(sb, UIResources.lblActiveDirectoryGroups, "Container", "title", null);

                Array.ForEach(userCredential, r => DataSourceInformationManager.AddRow(sb, new string[]{r}, "value", "value"));

                DataSourceInformationManager.EndTable(sb);
            }
        }

        ///////////////////////////////////////////////////////////////////////////
        protected virtual void AddSessionsTab(StringBuilder sb)
        {
            // When ShowSessions is false, no sessions table is written.
            if (this.ShowSessions == false)
                return;

            DataSourceInformationManager.BeginTable(sb, UIResources.lblSessions, "Container", "title", null);

            DataSourceInformationManager.AddRow(sb, UIResources.lblCanAddSessions, SecurityManager.CanAddSessions, null);
            DataSourceInformationManager.AddRow(sb, UIResources.lblCanEditSessions, SecurityManager.CanEditSessions, null);
            DataSourceInformationManager.AddRow(sb, UIResources.lblCanDeleteSessions, SecurityManager.CanDeleteSessions, null);

            DataSourceInformationManager.AddRow(sb, 3);

            DataSourceInformationManager.AddRow(sb, UIResources.lblCanViewDetails, SecurityManager.CanViewDetails, null);
            DataSourceInformationManager.AddRow(sb, UIResources.lblCanViewInformation, SecurityManager.CanViewInformations, null);

            DataSourceInformationManager.AddRow(sb, 3);

            DataSourceInformationManager.AddRow(sb, UIResources.lblImportSessions, SecurityManager.CanImport, null);
            DataSourceInformationManager.AddRow(sb, UIResources.lblExportSessions, SecurityManager.CanExport, null);

            DataSourceInformationManager.EndTable(sb);
        }

        ///////////////////////////////////////////////////////////////////////
        protected virtual void AddSystemInformationTab(StringBuilder sb, UserInfo userInfo)
        {
            string versio = SystemManager.AssemblyVersion;
            string runningArchitecture = SystemManager.RunningArchitectureBit;
            // A non-empty architecture string is appended to the assembly version after a space.
            if (!string.IsNullOrEmpty(runningArchitecture))
            {
                versio = string.Format("{0} {1}", versio, runningArchitecture);
            }

            DataSourceInformationManager.BeginTable(sb, UIResources.lblSystemInformation, "Container", "title", null);

            DataSourceInformationManager.AddRow(sb, UIResources.lblVersion, versio, null, null, null);
            DataSourceInformationManager.AddRow(sb, UIResources.lblRemoteDesktopValues, RemoteDesktopConnector.RemoteDesktopVersion, null, null, null);

            DataSourceInformationManager.AddRow(sb, UIResources.lblDotNetFrameworkVersion, SystemManager.DotNetRunTime, null, null, null);
            DataSourceInformationManager.AddRow(sb, UIResources.lblCurrentUser, SecurityManager.CurrentWindowsUserName, null, null, null);

            DataSourceInformationManager.EndTable(sb);
        }

        ///////////////////////////////////////////////////////////////////////
        private static bool CanAdd(DataRow row)
        {
            // The column must hold a non-null bool; a DBNull value makes the cast throw
            // InvalidCastException. The same applies to the three helpers below.
            return (bool)row["CanAdd"];
        }

        ///////////////////////////////////////////////////////////////////////
        private static bool CanDelete(DataRow row)
        {
            return (bool)row["CanDelete"];
        }

        ///////////////////////////////////////////////////////////////////////
        private static bool CanEdit(DataRow row)
        {
            return (bool)row["CanEdit"];
        }

        ///////////////////////////////////////////////////////////////////////
        private static bool IsAdministrator(DataRow row)
        {
            return (bool)row["IsAdministrator"];
        }

        ///////////////////////////////////////////////////////////////////////
        private static bool IsInRole(IEnumerable<string> array, string value)
        {
            // A null list matches nothing.
            if (array == null)
                return false;

            // The value is normalized the same way as the user's role list, and then compared with
            // exact, case-sensitive equality.
            value = DomainManager.TrimDomain(value).ToUpperInvariant();

            return array.Any(i => i == value);
        }

        private bool FindRoleGroupInfo(IEnumerable<Guid> roleGroupInfos, Guid id)
        {
            // A linear search over the role's group IDs; a null sequence makes Any throw
            // ArgumentNullException.
            return roleGroupInfos.Any(g => g == id);            
        }
    }
}
