/*
 * Lists every user in a grid with View, Add, Edit and Delete checkboxes that reflect whether the
 * user belongs to one security group and which of that group's rights are denied, then saves
 * changed rows when Save is pressed. Initialize must supply the manager, and the GroupInfo
 * constructor must supply the group, before the form loads, because the load step reads both. On
 * load, the manager's user table gets four boolean columns filled from each user's group list and
 * deserialized CustomSecurity, and a parallel list of SecurityGroupRightInfo is kept, keyed by
 * user ID. The buttons and context menu only edit table rows, and SaveDataFromControls turns each
 * modified row into updated group and deny arrays that it passes to SaveUserInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmGroupInfoAssign : FrmBorder
    {
        /// <summary>
        /// Group being edited; its ID is what gets added to or removed from users' group lists and
        /// deny lists.
        /// </summary>
        private readonly GroupInfo groupInfo;
        /// <summary>
        /// User rows from the manager plus the four rights columns; RowState.Modified on a row is
        /// what marks that user for saving.
        /// </summary>
        private DataTable dataTable;
        private ISecurityManager manager;
        /// <summary>
        /// One entry per loaded row, looked up by ID string during save to reach the user's group
        /// array and CustomSecurity.
        /// </summary>
        private readonly List<SecurityGroupRightInfo> list = new List<SecurityGroupRightInfo>();

        /// <summary>
        /// Per-user working copy whose UserGroupInfos and CustomSecurity deny arrays are rewritten
        /// in place by the save step.
        /// </summary>
        public class SecurityGroupRightInfo
        {
            public string ID { get; set; }
            public string UserName { get; set; }
            public bool IsAdministrator { get; set; }
            public CustomSecurity CustomSecurity { get; set; }
            public Guid[] UserGroupInfos { get; set; }
            public UserInfo UserInfo { get; set; }
        }

        public FrmGroupInfoAssign()
        {
        }

        public FrmGroupInfoAssign(GroupInfo groupInfo)
        {
            this.groupInfo = groupInfo;
        }

        protected override string PlacementID => DefaultPlacementID;
        
        /// <summary>
        /// Must be called before the form loads, since loading and saving both go through this
        /// manager.
        /// </summary>
        public void Initialize(ISecurityManager securityManager)
        {
            this.manager = securityManager;
        }

        /// <summary>
        /// The grid shares the context menu, whose items are wired to the same handlers as the
        /// three side buttons.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();

            this.dgGroups.ContextMenuStrip = this.contextMenuStrip;

            if (UIManager.UseModernStyle)
            {
                this.butID.LinkColor = System.Drawing.Color.White;
                this.butID.ActiveLinkColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Returns true only for a non-null row whose IsAdministrator value is non-null and true; a
        /// row without a bound DataRowView counts as non-admin.
        /// </summary>
        private static bool IsAdministratorEntry(DataRowView row)
        {
            if (row == null)
            {
                return false;
            }

            if (row["IsAdministrator"] == DBNull.Value)
            {
                return false;
            }

            return Convert.ToBoolean(row["IsAdministrator"]);
        }

        /// <summary>
        /// Writes the four flags into every selected non-admin row; these writes mark the rows
        /// Modified so the save step picks them up.
        /// </summary>
        private void AddRights(bool view, bool add, bool edit, bool delete)
        {
            DataRowView[] selectedRows = DataGridViewHelper.GetSelectedDataRowViews(this.dgGroups);

            if (ArrayUtils.IsNullOrEmpty(selectedRows))
            {
                return;
            }

            foreach (DataRowView row in selectedRows)
            {
                // Administrator rows keep all four rights checked and are never changed.
                if (IsAdministratorEntry(row))
                {
                    continue;
                }

                row.Row["View"] = view;
                row.Row["Add"] = add;
                row.Row["Edit"] = edit;
                row.Row["Delete"] = delete;
            }

            this.dgGroups.Refresh();
        }

        /// <summary>
        /// Drops the first copy of the group ID and appends it again, so an ID present once is
        /// moved, not duplicated: [A,G,B] becomes [A,B,G], and [A] becomes [A,G].
        /// </summary>
        private Guid[] AddToArray(IEnumerable<Guid> userGroupInfos)
        {
            List<Guid> values = new List<Guid>(userGroupInfos);
            values.Remove(this.groupInfo.ID);
            values.Add(this.groupInfo.ID);
            return values.ToArray();
        }

        /// <summary>
        /// String form for the deny lists, which hold group IDs as strings.
        /// </summary>
        private string[] AddToArray(IEnumerable<string> userGroupInfos)
        {
            List<string> values = new List<string>(userGroupInfos);
            values.Remove(this.groupInfo.ID.ToString());
            values.Add(this.groupInfo.ID.ToString());
            return values.ToArray();
        }

        private void FrmUserInfo_Load(object sender, EventArgs e)
        {
            this.LoadDataInControls();
            this.SetControlStates();
        }

        /// <summary>
        /// Linear search by ID; returns null when no loaded user has that ID.
        /// </summary>
        private SecurityGroupRightInfo GetItem(string id)
        {
            foreach (SecurityGroupRightInfo item in this.list)
            {
                if (item.ID == id)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Binds the grid, then derives each row's checkbox values from the user's group membership
        /// and deny lists.
        /// </summary>
        private void LoadDataInControls()
        {
            UIManager.InitializeGroupInfoRightDataGridView(this.dgGroups);
            this.dgGroups.ReadOnly = false;
            this.dgGroups.MultiSelect = true;
            this.txtName.Text = this.groupInfo.Name;
            this.butID.Text = this.groupInfo.ID.ToString();

            this.dataTable = this.manager.GetAllUserInfos(false);
            this.dataTable.Columns.Add("View", typeof(bool));
            this.dataTable.Columns.Add("Add", typeof(bool));
            this.dataTable.Columns.Add("Edit", typeof(bool));
            this.dataTable.Columns.Add("Delete", typeof(bool));

            foreach (DataRow row in this.dataTable.Rows)
            {
                SecurityGroupRightInfo item = new SecurityGroupRightInfo();
                item.ID = row["ID"].ToString();
                item.UserName = row["Name"].ToString();
                item.IsAdministrator = DataSetUtils.ToBoolean(row["IsAdministrator"]);
                item.UserInfo = new UserInfo(row);
                // The user's per-group denials, deserialized from the row's CustomSecurity string.
                item.CustomSecurity = SerializationManager.LoadObjectFromString<CustomSecurity>(row["CustomSecurity"].ToString(), true);
                item.UserGroupInfos = this.manager.GetUserGroupInfos(new Guid(item.ID));

                // Administrators are shown with every right, whatever their memberships.
                if (item.IsAdministrator)
                {
                    row["View"] = true;
                    row["Add"] = true;
                    row["Edit"] = true;
                    row["Delete"] = true;
                }
                else if (Array.IndexOf(item.UserGroupInfos, this.groupInfo.ID) > -1)
                {
                    // A member gets View, and each other right is checked unless IsDenied reports
                    // this group in the matching deny list.
                    row["View"] = true;
                    row["Add"] = !SecurityManager.IsDenied(this.groupInfo.ID.ToString(), false, item.CustomSecurity.DenyAdd);
                    row["Edit"] = !SecurityManager.IsDenied(this.groupInfo.ID.ToString(), false, item.CustomSecurity.DenyEdit);
                    row["Delete"] = !SecurityManager.IsDenied(this.groupInfo.ID.ToString(), false, item.CustomSecurity.DenyDelete);
                }
                else
                {
                    // Non-members start with every right cleared.
                    row["View"] = false;
                    row["Add"] = false;
                    row["Edit"] = false;
                    row["Delete"] = false;
                }

                this.list.Add(item);
            }

            // Resets every row to Unchanged so the values just computed are not treated as edits;
            // without this, the save step would rewrite every user.
            this.dataTable.AcceptChanges();
            this.dgGroups.DataSource = this.dataTable;

            // Admin rows are locked after binding, because DataBoundItem is only available once
            // DataSource is set.
            foreach (DataGridViewRow row in this.dgGroups.Rows)
            {
                if (IsAdministratorEntry(row.DataBoundItem as DataRowView))
                {
                    row.ReadOnly = true;
                }
            }

            this.dgGroups.Sort(this.dgGroups.Columns[0], ListSortDirection.Ascending);
            this.SetControlStates();
        }

        /// <summary>
        /// Drops the first copy of the group ID as a string; a list without it comes back
        /// unchanged.
        /// </summary>
        private string[] RemoveFromArray(IEnumerable<string> userGroupInfos)
        {
            List<string> values = new List<string>(userGroupInfos);
            values.Remove(this.groupInfo.ID.ToString());
            return values.ToArray();
        }

        /// <summary>
        /// Guid form, used for the user's group memberships.
        /// </summary>
        private Guid[] RemoveFromArray(IEnumerable<Guid> userGroupInfos)
        {
            List<Guid> values = new List<Guid>(userGroupInfos);
            values.Remove(this.groupInfo.ID);
            return values.ToArray();
        }

        /// <summary>
        /// Only rows in the Modified state are saved; a row edited and then set back to its loaded
        /// values is still Modified and is saved too.
        /// </summary>
        private void SaveDataFromControls()
        {
            foreach (DataRow row in this.dataTable.Rows)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    SecurityGroupRightInfo item = this.GetItem(row["ID"].ToString());

                    if (item == null)
                    {
                        continue;
                    }

                    UserInfo userInfo = item.UserInfo;

                    // With View checked, the user joins the group, and each allowed right removes
                    // the group from that deny list and sets the row's Can column, while each
                    // unchecked right adds the group to it.
                    if (Convert.ToBoolean(row["View"]))
                    {
                        item.UserGroupInfos = AddToArray(item.UserGroupInfos);

                        if (Convert.ToBoolean(row["Add"]))
                        {
                            item.CustomSecurity.DenyAdd = RemoveFromArray(item.CustomSecurity.DenyAdd);
                            row["CanAdd"] = true;
                        }
                        else
                        {
                            item.CustomSecurity.DenyAdd = AddToArray(item.CustomSecurity.DenyAdd);
                        }

                        if (Convert.ToBoolean(row["Edit"]))
                        {
                            item.CustomSecurity.DenyEdit = RemoveFromArray(item.CustomSecurity.DenyEdit);
                            row["CanEdit"] = true;
                        }
                        else
                        {
                            item.CustomSecurity.DenyEdit = AddToArray(item.CustomSecurity.DenyEdit);
                        }

                        if (Convert.ToBoolean(row["Delete"]))
                        {
                            item.CustomSecurity.DenyDelete = RemoveFromArray(item.CustomSecurity.DenyDelete);
                            row["CanDelete"] = true;
                        }
                        else
                        {
                            item.CustomSecurity.DenyDelete = AddToArray(item.CustomSecurity.DenyDelete);
                        }
                    }
                    else
                    {
                        // With View cleared, the user leaves the group and the group is removed
                        // from all three deny lists, so no denial for it remains.
                        item.UserGroupInfos = RemoveFromArray(item.UserGroupInfos);
                        item.CustomSecurity.DenyAdd = RemoveFromArray(item.CustomSecurity.DenyAdd);
                        item.CustomSecurity.DenyEdit = RemoveFromArray(item.CustomSecurity.DenyEdit);
                        item.CustomSecurity.DenyDelete = RemoveFromArray(item.CustomSecurity.DenyDelete);
                    }

                    // The updated denials are serialized back into the row, and then the user is
                    // saved with the new group array.
                    row["CustomSecurity"] = SerializationManager.SaveObjectToString(item.CustomSecurity);

                    this.manager.SaveUserInfo(userInfo, true, null,
                    new SecuritySubDataSource.SaveUserInfoAdvancedCustomData(), item.UserGroupInfos);
                }
            }
        }

        private void SetControlStates()
        {
        }

        /// <summary>
        /// Add Rights grants all four rights; the Add Rights menu item uses this handler too.
        /// </summary>
        private void butAddAccess_Click(object sender, EventArgs e)
        {
            this.AddRights(true, true, true, true);
        }

        /// <summary>
        /// Copies the group ID shown on the link to the clipboard.
        /// </summary>
        private void butID_Click(object sender, EventArgs e)
        {
            ClipboardManager.Copy(this.butID.Text, false);
        }

        /// <summary>
        /// Save has DialogResult OK, so the dialog closes once this handler returns.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            this.SaveDataFromControls();
        }

        /// <summary>
        /// Remove Rights clears all four rights, which on save removes the user from the group.
        /// </summary>
        private void butRemoveAccess_Click(object sender, EventArgs e)
        {
            this.AddRights(false, false, false, false);
        }

        /// <summary>
        /// View Only keeps membership but denies Add, Edit and Delete for this group.
        /// </summary>
        private void butViewOnly_Click(object sender, EventArgs e)
        {
            this.AddRights(true, false, false, false);
        }

        /// <summary>
        /// Only image columns get a value here: administrators show the success icon and all other
        /// users show a blank image.
        /// </summary>
        private void dgGroups_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataRowView rowView = this.dgGroups.Rows[e.RowIndex].DataBoundItem as DataRowView;

            if (!(this.dgGroups.Columns[e.ColumnIndex] is DataGridViewImageColumn))
            {
                return;
            }
            
            if (rowView["IsAdministrator"] != DBNull.Value && Convert.ToBoolean(rowView["IsAdministrator"]))
            {
                e.Value = Resources.StatusSuccessSmall;
            }
            else
            {
                e.Value = Resources.Blank;
            }
        }
    }
}
