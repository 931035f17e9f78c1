/*
 * Shows every user with a tick box for whether they hold one security role, and writes back only
 * the ticks the user changed. Loading turns each user row from the security manager into a
 * SecurityGroupRightInfo kept in list, and adds an IsMember column to the table the grid is bound
 * to. Saving walks the modified rows, finds the matching cached entry by ID, edits its CustomRoles
 * and saves the user through the same manager. Administrators always count as members and cannot
 * be edited. Initialize and the RoleInfo constructor must both run before the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmRoleInfoAssign : FrmBorder
    {
        /// <summary>
        /// Role whose membership is edited; only the constructor taking a RoleInfo sets it, and
        /// both loading and saving read its ID, with its Name shown read-only.
        /// </summary>
        private readonly RoleInfo roleInfo;
        public FrmRoleInfoAssign()
        {
        }

        public FrmRoleInfoAssign(RoleInfo roleInfo)
        {
            this.roleInfo = roleInfo;
        }

        protected override string PlacementID
        {
            get
            {
                return DefaultPlacementID;
            }
        }

        /// <summary>
        /// Must be called before the form loads, because LoadDataInControls fetches users and their
        /// group memberships through this manager and SaveDataFromControls saves through it.
        /// </summary>
        public void Initialize(ISecurityManager securityManager)
        {
            this.manager = securityManager;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            this.dgUserInfos.ContextMenuStrip = this.contextMenuStrip;

            if (UIManager.UseModernStyle)
            {
                this.butID.LinkColor = System.Drawing.Color.White;
                this.butID.ActiveLinkColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Returns false for a null row or a DBNull flag, so a row with no administrator value
        /// counts as an ordinary user; the DataRowView overload applies the same rule to rows
        /// reached through the grid.
        /// </summary>
        private static bool IsAdministratorEntry(DataRow row)
        {
            if (row == null)
                return false;

            if (row["IsAdministrator"] == DBNull.Value)
                return false;

            return Convert.ToBoolean(row["IsAdministrator"]);
        }

        private static bool IsAdministratorEntry(DataRowView row)
        {
            if (row == null)
                return false;

            if (row["IsAdministrator"] == DBNull.Value)
                return false;

            return Convert.ToBoolean(row["IsAdministrator"]);
        }

        /// <summary>
        /// Removing before adding leaves one copy of the role ID at the end when it was there once,
        /// so [R, A] becomes [A, R] and not [R, A, R].
        /// </summary>
        private string[] AddToArray(IEnumerable<string> userRoleInfos)
        {
            List<string> list = new List<string>(userRoleInfos);
            list.Remove(roleInfo.ID.ToString());
            list.Add(roleInfo.ID.ToString());
            return list.ToArray();
        }

        /// <summary>
        /// Sets IsMember on every row, administrators included; SaveDataFromControls skips
        /// administrator rows, so their flags are never written. Refresh repaints the grid so the
        /// new tick values show.
        /// </summary>
        private void ApplyAll(bool selected)
        {
            foreach (DataRow row in dataTable.Rows)
            {
                row["IsMember"] = selected;
            }

            dgUserInfos.Refresh();
        }

        private void FrmUserInfo_Load(object sender, EventArgs e)
        {
            this.LoadDataInControls();
            this.SetControlStates();
        }

        /// <summary>
        /// Linear search of the cached entries by the string form of the user ID; returns null when
        /// nothing matches, and SaveDataFromControls then saves nothing for that row.
        /// </summary>
        private SecurityGroupRightInfo GetItem(string id)
        {
            foreach (SecurityGroupRightInfo info in this.list)
            {
                if (info.ID == id)
                {
                    return info;
                }
            }

            return null;
        }

        private DataTable dataTable;
        private ISecurityManager manager;

        /// <summary>
        /// Administrators are always marked as members. Other users are members when their
        /// CustomRoles contain the role ID, compared case-insensitively after braces are stripped,
        /// so an ID shown as "{AB12}" matches a stored "ab12".
        /// </summary>
        private void LoadDataInControls()
        {
            UIManager.InitializeRoleInfoAssignDataGridView(dgUserInfos);
            this.dgUserInfos.ReadOnly = false;
            this.dgUserInfos.MultiSelect = true;

            txtName.Text = this.roleInfo.Name;
            this.butID.Text = this.roleInfo.ID.ToString();

            dataTable = manager.GetAllUserInfos(false);
            dataTable.Columns.Add("IsMember", typeof(bool));

            foreach (DataRow userInfoRow in dataTable.Rows)
            {
                SecurityGroupRightInfo groupRightInfo = new SecurityGroupRightInfo
                {
                    ID = userInfoRow["ID"].ToString(),
                    UserName = userInfoRow["Name"].ToString(),
                    IsAdministrator = DataSetUtils.ToBoolean(userInfoRow["IsAdministrator"]),
                    UserInfo = new UserInfo(userInfoRow),
                    CustomSecurity = SerializationManager.LoadObjectFromString<CustomSecurity>(userInfoRow["CustomSecurity"].ToString(), true)
                    ,
                    UserGroupInfos = manager.GetUserGroupInfos(new System.Guid(userInfoRow["ID"].ToString()))
                };

                if (groupRightInfo.IsAdministrator)
                {
                    userInfoRow["IsMember"] = true;
                }
                else
                {
                    string id = this.roleInfo.ID.ToString().Replace("{", string.Empty).Replace("}", string.Empty);

                    if (groupRightInfo.CustomSecurity.CustomRoles.Select(x => x.ToLower()).Contains(id.ToLower()))
                    {
                        userInfoRow["IsMember"] = true;
                    }
                    else
                    {
                        userInfoRow["IsMember"] = false;
                    }
                }

                list.Add(groupRightInfo);
            }

            // Commits the IsMember values just set so every row starts as Unchanged. After this
            // only rows edited in the grid or by ApplyAll become Modified, and only those are
            // picked up by SaveDataFromControls.
            dataTable.AcceptChanges();
            this.dgUserInfos.DataSource = this.dataTable;

            // Administrator rows are made read-only so their forced membership cannot be unticked.
            foreach (DataGridViewRow gridViewRow in this.dgUserInfos.Rows)
            {
                if (IsAdministratorEntry(gridViewRow.DataBoundItem as DataRowView))
                    gridViewRow.ReadOnly = true;
            }

            this.dgUserInfos.Sort(this.dgUserInfos.Columns[0], ListSortDirection.Ascending);

            this.SetControlStates();
        }

        /// <summary>
        /// Per-user data filled during load and looked up by ID at save time; its CustomSecurity
        /// objects are edited in place before each save.
        /// </summary>
        private readonly List<SecurityGroupRightInfo> list = new List<SecurityGroupRightInfo>();

        /// <summary>
        /// Drops the first occurrence of the role ID, if there is one; the other roles keep their
        /// order.
        /// </summary>
        private string[] RemoveFromArray(IEnumerable<string> userRoleInfos)
        {
            List<string> list = new List<string>(userRoleInfos);
            list.Remove(roleInfo.ID.ToString());
            return list.ToArray();
        }

        /// <summary>
        /// For each modified row that is not an administrator, the role ID is added to or removed
        /// from the user's CustomRoles according to IsMember. The serialized result is written back
        /// into the row. The user is then saved with the group IDs read at load time, and
        /// ProcessSaveUser receives the result.
        /// </summary>
        private void SaveDataFromControls()
        {
            foreach (DataRow userInfoRow in dataTable.Rows)
            {
                if (userInfoRow.RowState == DataRowState.Modified)
                {
                    if (IsAdministratorEntry(userInfoRow))
                        continue;

                    SecurityGroupRightInfo groupRightInfo = this.GetItem(userInfoRow["ID"].ToString());

                    if (groupRightInfo != null)
                    {
                        UserInfo userInfo = groupRightInfo.UserInfo;
                        CustomSecurity customSecurity = groupRightInfo.CustomSecurity;

                        if ((bool)userInfoRow["IsMember"])
                        {
                            customSecurity.CustomRoles = AddToArray(customSecurity.CustomRoles);
                        }
                        else
                        {
                            customSecurity.CustomRoles = RemoveFromArray(customSecurity.CustomRoles);
                        }

                        userInfoRow["CustomSecurity"] = SerializationManager.SaveObjectToString(customSecurity);
                        SaveDataRowResult result = manager.SaveUserInfo(userInfo, true, null, new SecuritySubDataSource.SaveUserInfoAdvancedCustomData(), groupRightInfo.UserGroupInfos);

                        FrmSecurityManagement.ProcessSaveUser(userInfo, result);

                    }

                }
            }
        }

        private void SetControlStates()
        {
        }

        private void butID_Click(object sender, EventArgs e)
        {
            ClipboardManager.Copy(this.butID.Text, false);
        }

        /// <summary>
        /// The Save button has DialogResult OK, so a modal dialog closes once this handler returns.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            this.SaveDataFromControls();
        }

        private void butSelectAll_Click(object sender, EventArgs e)
        {
            ApplyAll(true);
        }

        private void butUnselectAll_Click(object sender, EventArgs e)
        {
            ApplyAll(false);
        }

        /// <summary>
        /// Only image columns are formatted: administrators get the success icon and every other
        /// user a blank image.
        /// </summary>
        private void dgGroups_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataRowView rowView = this.dgUserInfos.Rows[e.RowIndex].DataBoundItem as DataRowView;

            if (!(this.dgUserInfos.Columns[e.ColumnIndex] is DataGridViewImageColumn))
                return;

            if (rowView["IsAdministrator"] != DBNull.Value && Convert.ToBoolean(rowView["IsAdministrator"]))
            {
                e.Value = Resources.StatusSuccessSmall;
            }
            else
            {
                e.Value = Resources.Blank;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private OfficePanel groupBox;
        private Button butSave;
        private Button butCancel;
        private TextBox txtName;
        private Label lblName;
        private HorizontalPanel horizontalPanel1;
        private DataGridView dgUserInfos;
        private OfficeLabel gbUsers;
        private LinkLabel butID;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripSeparator toolStripSeparator1;
        private Button butSelectAll;
        private Button butUnselectAll;
        private Frames.FreWizardHeader freWizardHeader1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox = new OfficePanel();
            this.butSelectAll = new Button();
            this.butUnselectAll = new Button();
            this.dgUserInfos = new DataGridView();
            this.gbUsers = new OfficeLabel();
            this.txtName = new TextBox();
            this.lblName = new Label();
            this.butSave = new Button();
            this.butCancel = new Button();
            this.freWizardHeader1 = new Frames.FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.butID = new LinkLabel();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUserInfos)).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();

            // groupBox
            this.groupBox.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.groupBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox.Controls.Add(this.butSelectAll);
            this.groupBox.Controls.Add(this.butUnselectAll);
            this.groupBox.Controls.Add(this.dgUserInfos);
            this.groupBox.Controls.Add(this.gbUsers);
            this.groupBox.Controls.Add(this.txtName);
            this.groupBox.Controls.Add(this.lblName);
            this.groupBox.Location = new System.Drawing.Point(5, 67);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(773, 400);
            this.groupBox.TabIndex = 0;

            // butSelectAll
            this.butSelectAll.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.butSelectAll.Image = Resources.SelectAllSmall;
            this.butSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butSelectAll.Location = new System.Drawing.Point(647, 87);
            this.butSelectAll.Name = "butSelectAll";
            this.butSelectAll.Size = new System.Drawing.Size(120, 26);
            this.butSelectAll.TabIndex = 14;
            this.butSelectAll.Text = "Select All";
            this.butSelectAll.UseVisualStyleBackColor = true;
            this.butSelectAll.Click += new System.EventHandler(this.butSelectAll_Click);

            // butUnselectAll
            this.butUnselectAll.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.butUnselectAll.Image = Resources.SelectNoneSmall;
            this.butUnselectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butUnselectAll.Location = new System.Drawing.Point(647, 119);
            this.butUnselectAll.Name = "butUnselectAll";
            this.butUnselectAll.Size = new System.Drawing.Size(120, 26);
            this.butUnselectAll.TabIndex = 15;
            this.butUnselectAll.Text = "Unselect All";
            this.butUnselectAll.UseVisualStyleBackColor = true;
            this.butUnselectAll.Click += new System.EventHandler(this.butUnselectAll_Click);

            // dgUserInfos
            this.dgUserInfos.Anchor = ((AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgUserInfos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgUserInfos.Location = new System.Drawing.Point(7, 87);
            this.dgUserInfos.Name = "dgUserInfos";
            this.dgUserInfos.Size = new System.Drawing.Size(636, 307);
            this.dgUserInfos.TabIndex = 9;
            this.dgUserInfos.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgGroups_CellFormatting);

            // gbUsers
            this.gbUsers.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gbUsers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gbUsers.Location = new System.Drawing.Point(8, 54);
            this.gbUsers.Name = "gbUsers";
            this.gbUsers.Size = new System.Drawing.Size(759, 23);
            this.gbUsers.TabIndex = 6;
            this.gbUsers.Text = "Users";

            // txtName
            this.txtName.Location = new System.Drawing.Point(83, 17);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(179, 21);
            this.txtName.TabIndex = 1;

            // lblName
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(9, 21);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(34, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";

            // butSave
            this.butSave.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.butSave.DialogResult = DialogResult.OK;
            this.butSave.Location = new System.Drawing.Point(596, 481);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(102, 26);
            this.butSave.TabIndex = 2;
            this.butSave.Text = "Save";
            this.butSave.UseVisualStyleBackColor = true;
            this.butSave.Click += new System.EventHandler(this.butOk_Click);

            // butCancel
            this.butCancel.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(704, 481);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;

            // freWizardHeader1
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader1.Dock = DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = Resources.DashboardRolesLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(784, 61);
            this.freWizardHeader1.SubTitle = "Apply and remove role to users";
            this.freWizardHeader1.TabIndex = 4;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Security Role Assignment";

            // horizontalPanel1
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butID);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 474);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(784, 38);
            this.horizontalPanel1.TabIndex = 1;

            // butID
            this.butID.ActiveLinkColor = System.Drawing.Color.Blue;
            this.butID.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.butID.AutoSize = true;
            this.butID.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.butID.LinkBehavior = LinkBehavior.HoverUnderline;
            this.butID.LinkColor = System.Drawing.Color.Blue;
            this.butID.Location = new System.Drawing.Point(12, 14);
            this.butID.Name = "butID";
            this.butID.Size = new System.Drawing.Size(18, 15);
            this.butID.TabIndex = 8;
            this.butID.TabStop = true;
            this.butID.Tag = "[Value]";
            this.butID.Text = "ID";
            this.butID.Click += new System.EventHandler(this.butID_Click);

            // contextMenuStrip
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripSeparator1});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(61, 10);

            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(57, 6);

            // FrmRoleInfoAssign
            this.AcceptButton = this.butSave;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(784, 512);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 550);
            this.Name = "FrmRoleInfoAssign";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmUserInfo_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUserInfos)).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Snapshot of one user taken at load time, holding the deserialized CustomSecurity that
        /// saving edits and the group IDs that the save call passes back.
        /// </summary>
        public class SecurityGroupRightInfo
        {
            public CustomSecurity CustomSecurity { get; set; }

            public string ID { get; set; }

            public bool IsAdministrator { get; set; }

            public Guid[] UserGroupInfos { get; set; }

            public UserInfo UserInfo { get; set; }

            public string UserName { get; set; }
        }
    }
}
