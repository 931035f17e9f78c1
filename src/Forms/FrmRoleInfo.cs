/*
 * A dialog that edits a role. It copies a RoleInfo and its serialized CustomSecurity into
 * checkboxes, an offline-mode combo and a per-group grid, and writes them back when OK passes
 * validation. Callers construct it with the role and its group IDs, then call Initialize with a
 * security manager before the form loads, because loading the groups and setting control states
 * both rely on that manager. The grid is the manager's group table with View, Add, Edit and Delete
 * columns added. Its View flags produce UserGroupInfos, and the other flags become deny lists on
 * save. Checking Administrator forces every permission on, disables the detailed controls and
 * makes UserGroupInfos empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using DataGridViewHelper = Daldevel.RemoteDesktopManager.Business.DataGridViewHelper;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmRoleInfo : FrmBorder
    {
        /// <summary>
        /// The role being edited. It is read on load and its properties are overwritten in place by
        /// SaveDataFromControls.
        /// </summary>
        private readonly RoleInfo roleInfo;
        /// <summary>
        /// Holds either defaults or the object deserialized from roleInfo.CustomSecurity; it is
        /// serialized back into the role on save.
        /// </summary>
        private CustomSecurity customSecurity;
        private ISecurityManager manager;

        /// <summary>
        /// Group IDs supplied by the caller; LoadGroups hands them to FillGroupInfoAttributes to
        /// fill the added grid columns.
        /// </summary>
        private readonly List<Guid> userGroupInfos = new List<Guid>();

        #region * ctor / dtor

        public FrmRoleInfo()
        {
        }

        public FrmRoleInfo(RoleInfo roleInfo, IEnumerable<Guid> userGroupInfos)
        {
            this.roleInfo = roleInfo;
            // AddRange enumerates the sequence now, so later changes to the caller's collection do
            // not reach the form.
            this.userGroupInfos.AddRange(userGroupInfos);
        }

        #endregion

        /// <summary>
        /// Converts the combo's current selection to an OfflineMode; SaveDataFromControls stores
        /// this value.
        /// </summary>
        public OfflineMode OfflineMode => Combo.GetValue<OfflineMode>(cbOfflineMode);

        /// <summary>
        /// Returns an empty array for administrators; otherwise it returns the ID of every grid row
        /// whose View flag is true.
        /// </summary>
        public Guid[] UserGroupInfos
        {
            get
            {
                if (chkAdministrator.Checked)
                    return new Guid[0];

                var grAccess = new List<Guid>();

                // Relies on LoadGroups having bound a DataTable to the grid.
                foreach (DataRow drRole in ((DataTable)dgGroups.DataSource).Rows)
                {
                    if (DataSetUtils.ToBoolean(drRole["View"]))
                        grAccess.Add(StringUtils.ToGuid(drRole["ID"]));
                }

                return grAccess.ToArray();
            }
        }

        /// <summary>
        /// Must run before the form loads, since LoadGroups calls this manager and SetControlStates
        /// does nothing while it is null.
        /// </summary>
        public void Initialize(ISecurityManager securityManager)
        {
            manager = securityManager;
        }

        /// <summary>
        /// The designer controls must exist before the grid is configured and the link colours are
        /// changed.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            UIManager.InitializeUserGroupInfosDataGridView(dgGroups);

            if (UIManager.UseModernStyle)
            {
                butID.LinkColor = System.Drawing.Color.White;
                butID.ActiveLinkColor = System.Drawing.Color.White;
            }
        }

        private void FrmUserInfo_Load(object sender, EventArgs e)
        {
            LoadDataInControls();
            SetControlStates();
        }

        private void LoadDataInControls()
        {
            Combo.Load(cbOfflineMode, OfflineMode.ReadOnly, OfflineMode.Cache);
            butID.Text = roleInfo.ID.ToString();
            txtUserName.Text = roleInfo.Name;
            txtFullName.Text = roleInfo.FullName;
            chkAdministrator.Checked = roleInfo.IsAdministrator;
            chkCanAdd.Checked = roleInfo.CanAdd;
            chkCanDelete.Checked = roleInfo.CanDelete;
            chkCanEdit.Checked = roleInfo.CanEdit;

            // With no stored custom security, defaults are built in which export and import follow
            // the Add or Administrator checkbox already loaded above.
            if (string.IsNullOrEmpty(roleInfo.CustomSecurity))
            {
                customSecurity = new CustomSecurity
                {
                    CanExport = chkCanAdd.Checked || chkAdministrator.Checked,
                    CanImport = chkCanAdd.Checked || chkAdministrator.Checked,
                    CanViewDetails = true,
                    CanViewGlobalLogs = true,
                    CanViewInformations = true,
                    OfflineMode = OfflineMode.ReadOnly,
                    AllowDragAndDrop = true
                };
            }
            else
            {
                customSecurity = SerializationManager.LoadObjectFromString<CustomSecurity>(roleInfo.CustomSecurity, true);
            }

            
            // A stored Cache value is shown as Disabled, so a role saved with Cache comes back as
            // Disabled once OK is pressed, because the save reads the combo.
            OfflineMode mode = customSecurity.OfflineMode;
            if (mode == OfflineMode.Cache)//// Cache is now the same as Disabled
                mode = OfflineMode.Disabled;
            Combo.SetValue(cbOfflineMode, mode);


            chkCanImport.Checked = customSecurity.CanImport;
            chkCanViewGlobalLogs.Checked = customSecurity.CanViewGlobalLogs;
            chkCanExport.Checked = customSecurity.CanExport;
            chkCanViewDetails.Checked = customSecurity.CanViewDetails;
            chkCanViewInformation.Checked = customSecurity.CanViewInformations;
            chkAllowDragAndDrop.Checked = customSecurity.AllowDragAndDrop;
            chkAllowRevealPassword.Checked = customSecurity.AllowRevealPassword;
            chkDenyAddInRoot.Checked = customSecurity.DenyAddInRoot;

            // Administrator overrides the stored flags on screen; DenyAddInRoot is the one
            // permission left as stored.
            if (chkAdministrator.Checked)
            {
                chkCanAdd.Checked = true;
                chkCanDelete.Checked = true;
                chkCanEdit.Checked = true;
                chkCanImport.Checked = true;
                chkCanViewGlobalLogs.Checked = true;
                chkCanExport.Checked = true;
                chkCanViewDetails.Checked = true;
                chkCanViewInformation.Checked = true;
                chkAllowDragAndDrop.Checked = true;
                chkAllowRevealPassword.Checked = true;
            }

            // Runs after the checkboxes are set, because the grid fill reads chkAdministrator and
            // customSecurity.
            LoadGroups();

            SetControlStates();
        }

        private void LoadGroups()
        {
            // When the manager returns no table the grid stays unbound.
            var dt = manager.GetAllGroupInfos();

            // Data not available.
            if (dt == null)
                return;

            // These flag columns sit after the manager's columns, and SetControlStates addresses
            // Add, Edit and Delete by the grid positions 2, 3 and 4, so the order matters.
            dt.Columns.Add("View", typeof(bool));
            dt.Columns.Add("Add", typeof(bool));
            dt.Columns.Add("Edit", typeof(bool));
            dt.Columns.Add("Delete", typeof(bool));

            SecurityManager.FillGroupInfoAttributes(dt, chkAdministrator.Checked, customSecurity, userGroupInfos);

            dgGroups.DataSource = dt;
            dgGroups.ReadOnly = false;
            // The first column stays read-only while the added flags remain editable.
            dgGroups.Columns[0].ReadOnly = true;
        }

        private void SaveDataFromControls()
        {
            // Commits any cell still being edited so the row flags read below include the user's
            // last click.
            BindingContext[dgGroups.DataSource].EndCurrentEdit();

            roleInfo.Name = txtUserName.Text;
            roleInfo.FullName = txtFullName.Text;
            roleInfo.IsAdministrator = chkAdministrator.Checked;
            // Administrator implies add, edit and delete even if the checkboxes were cleared.
            roleInfo.CanAdd = chkCanAdd.Checked || chkAdministrator.Checked;
            roleInfo.CanDelete = chkCanDelete.Checked || chkAdministrator.Checked;
            roleInfo.CanEdit = chkCanEdit.Checked || chkAdministrator.Checked;
            customSecurity.CanExport = chkCanExport.Checked || chkAdministrator.Checked;
            customSecurity.CanImport = chkCanImport.Checked || chkAdministrator.Checked;
            customSecurity.CanViewGlobalLogs = chkCanViewGlobalLogs.Checked || chkAdministrator.Checked;
            customSecurity.CanViewDetails = chkCanViewDetails.Checked || chkAdministrator.Checked;
            customSecurity.CanViewInformations = chkCanViewInformation.Checked || chkAdministrator.Checked;
            customSecurity.OfflineMode = OfflineMode;
            // Drag and drop, reveal password and deny-in-root are not ORed with Administrator;
            // they take the checkbox values, which the load forced on for administrators except
            // DenyAddInRoot.
            customSecurity.AllowDragAndDrop = chkAllowDragAndDrop.Checked;
            customSecurity.AllowRevealPassword = chkAllowRevealPassword.Checked;
            customSecurity.DenyAddInRoot = chkDenyAddInRoot.Checked;

            // Each deny list holds the groups where the role may view but not perform that action.
            customSecurity.DenyAdd = SaveDenyList("Add", chkCanAdd.Checked);
            customSecurity.DenyEdit = SaveDenyList("Edit", chkCanEdit.Checked);
            customSecurity.DenyDelete = SaveDenyList("Delete", chkCanDelete.Checked);

            roleInfo.CustomSecurity = SerializationManager.SaveObjectToString(customSecurity);
        }

        /// <summary>
        /// A row is listed when View is true unless both its own column flag and the role-wide flag
        /// are true. For example, View true, Edit false and Edit checked means denied; View true,
        /// Edit true and Edit unchecked also means denied; View false is never listed. It returns
        /// the row IDs as strings.
        /// </summary>
        private string[] SaveDenyList(string fieldName, bool enabled)
        {
            var denyList = new List<string>();

            foreach (DataRow drRole in ((DataTable)dgGroups.DataSource).Rows)
            {
                if (DataSetUtils.ToBoolean(drRole["View"])
                    && !(DataSetUtils.ToBoolean(drRole[fieldName]) && enabled))
                {
                    denyList.Add(drRole["ID"].ToString());
                }
            }

            return denyList.ToArray();
        }

        /// <summary>
        /// Re-derives enabled and visible states from the checkboxes. It runs on load and whenever
        /// Administrator, Add, Edit or Delete changes.
        /// </summary>
        private void SetControlStates()
        {
            if (manager == null)
                return;

            // When the manager supports custom roles, the name browse button and the Administrator
            // checkbox are both hidden.
            butBrowseRole.Visible = !manager.IsCustomRoleSupported;

            chkCanDelete.Enabled = !chkAdministrator.Checked;
            chkCanEdit.Enabled = !chkAdministrator.Checked;
            chkCanAdd.Enabled = !chkAdministrator.Checked;
            chkCanImport.Enabled = !chkAdministrator.Checked;
            chkCanViewGlobalLogs.Enabled = !chkAdministrator.Checked;
            chkCanExport.Enabled = !chkAdministrator.Checked;
            chkCanViewDetails.Enabled = !chkAdministrator.Checked;
            chkCanViewInformation.Enabled = !chkAdministrator.Checked;
            chkAllowRevealPassword.Enabled = !chkAdministrator.Checked;
            // Deny-add-in-root only shows when the role can add or edit, or is an administrator.
            chkDenyAddInRoot.Visible = chkAdministrator.Checked || chkCanAdd.Checked || chkCanEdit.Checked;

            // Drag and drop can only be toggled for non-administrators who can edit.
            chkAllowDragAndDrop.Enabled = !chkAdministrator.Checked && chkCanEdit.Checked;
            dgGroups.Enabled = !chkAdministrator.Checked;
            chkAdministrator.Visible = !manager.IsCustomRoleSupported;

            // The role-wide Add, Edit and Delete states drive the read-only setting of the
            // matching grid columns.
            DataGridViewHelper.SetReadOnlyColumn(chkCanAdd.Checked, dgGroups.Columns[2]);
            DataGridViewHelper.SetReadOnlyColumn(chkCanEdit.Checked, dgGroups.Columns[3]);
            DataGridViewHelper.SetReadOnlyColumn(chkCanDelete.Checked, dgGroups.Columns[4]);
            dgGroups.AutoResizeRows();
            dgGroups.AutoResizeRows();
        }

        /// <summary>
        /// Only the name is required; the other fields accept any value.
        /// </summary>
        private bool ValidateData()
        {
            if (string.IsNullOrEmpty(txtUserName.Text))
            {
                UIManager.ShowValidationMessage(MsgResources.TheTemplateNameIsRequired);
                return false;
            }

            return true;
        }

        private void butBrowseRole_Click(object sender, EventArgs e)
        {
            // Replaces the typed name with the result of the browse dialog.
            txtUserName.Text = UIManager.BrowseRoleName(this);
        }

        private void butID_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ClipboardManager.Copy(butID.Text, false);
        }

        /// <summary>
        /// On failed validation CancelClose is called and the save is skipped, so roleInfo keeps
        /// its old values.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
            {
                CancelClose();
                return;
            }

            SaveDataFromControls();
        }

        private void chkAdministrator_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// The designer wires the Add, Edit and Delete checkboxes all to this handler.
        /// </summary>
        private void chkCanEdit_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// Double-clicking a row toggles access. Turning View off clears all four flags, while
        /// turning it on sets View and copies the role-wide Add, Edit and Delete states into the
        /// row.
        /// </summary>
        private void dgGroups_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Rejects out-of-range indexes, including the header's -1.
            if (dgGroups.Rows.Count <= e.RowIndex || e.RowIndex < 0)
                return;

            var dataRowView = dgGroups.Rows[e.RowIndex].DataBoundItem as DataRowView;

            if (DataSetUtils.ToBoolean(dataRowView["View"]))
            {
                dataRowView["View"] = false;
                dataRowView["Add"] = false;
                dataRowView["Edit"] = false;
                dataRowView["Delete"] = false;
            }
            else
            {
                dataRowView["View"] = true;
                dataRowView["Add"] = chkCanAdd.Checked;
                dataRowView["Edit"] = chkCanEdit.Checked;
                dataRowView["Delete"] = chkCanDelete.Checked;
            }

            // Commits the edit so the bound table holds the new flags at once.
            BindingContext[dgGroups.DataSource].EndCurrentEdit();
        }

        #region Designer Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires events: OK and Cancel carry dialog results, Add, Edit and
        /// Delete share one handler, and Load calls FrmUserInfo_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.groupBox = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.chkDenyAddInRoot = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpEdition = new System.Windows.Forms.TabPage();
            this.lblGroups = new System.Windows.Forms.Label();
            this.chkCanAdd = new System.Windows.Forms.CheckBox();
            this.chkCanEdit = new System.Windows.Forms.CheckBox();
            this.dgGroups = new System.Windows.Forms.DataGridView();
            this.chkCanDelete = new System.Windows.Forms.CheckBox();
            this.lblOfflineMode = new System.Windows.Forms.Label();
            this.cbOfflineMode = new System.Windows.Forms.ComboBox();
            this.butBrowseRole = new System.Windows.Forms.Button();
            this.chkAdministrator = new System.Windows.Forms.CheckBox();
            this.txtFullName = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chkCanViewGlobalLogs = new System.Windows.Forms.CheckBox();
            this.chkAllowDragAndDrop = new System.Windows.Forms.CheckBox();
            this.chkExportWithCredentials = new System.Windows.Forms.CheckBox();
            this.chkCanImport = new System.Windows.Forms.CheckBox();
            this.chkAllowRevealPassword = new System.Windows.Forms.CheckBox();
            this.chkCanExport = new System.Windows.Forms.CheckBox();
            this.chkCanViewInformation = new System.Windows.Forms.CheckBox();
            this.chkCanViewDetails = new System.Windows.Forms.CheckBox();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butID = new System.Windows.Forms.LinkLabel();
            this.groupBox.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpEdition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGroups)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(620, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(701, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardRolesLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(784, 61);
            this.freWizardHeader1.SubTitle = "Edit role settings";
            this.freWizardHeader1.TabIndex = 1;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Role management";
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox.Controls.Add(this.chkDenyAddInRoot);
            this.groupBox.Controls.Add(this.tabControl1);
            this.groupBox.Controls.Add(this.lblOfflineMode);
            this.groupBox.Controls.Add(this.cbOfflineMode);
            this.groupBox.Controls.Add(this.butBrowseRole);
            this.groupBox.Controls.Add(this.chkAdministrator);
            this.groupBox.Controls.Add(this.txtFullName);
            this.groupBox.Controls.Add(this.lblDescription);
            this.groupBox.Controls.Add(this.txtUserName);
            this.groupBox.Controls.Add(this.lblName);
            this.groupBox.Controls.Add(this.tabControl);
            this.groupBox.Location = new System.Drawing.Point(5, 65);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(773, 403);
            this.groupBox.TabIndex = 0;
            // 
            // chkDenyAddInRoot
            // 
            this.chkDenyAddInRoot.AutoSize = true;
            this.chkDenyAddInRoot.Location = new System.Drawing.Point(390, 145);
            this.chkDenyAddInRoot.Name = "chkDenyAddInRoot";
            this.chkDenyAddInRoot.Size = new System.Drawing.Size(169, 17);
            this.chkDenyAddInRoot.TabIndex = 10;
            this.chkDenyAddInRoot.Text = "Deny add entry in root folder ";
            this.chkDenyAddInRoot.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tpEdition);
            this.tabControl1.Location = new System.Drawing.Point(321, 145);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(446, 250);
            this.tabControl1.TabIndex = 9;
            // 
            // tpEdition
            // 
            this.tpEdition.Controls.Add(this.lblGroups);
            this.tpEdition.Controls.Add(this.chkCanAdd);
            this.tpEdition.Controls.Add(this.chkCanEdit);
            this.tpEdition.Controls.Add(this.dgGroups);
            this.tpEdition.Controls.Add(this.chkCanDelete);
            this.tpEdition.Location = new System.Drawing.Point(4, 22);
            this.tpEdition.Name = "tpEdition";
            this.tpEdition.Padding = new System.Windows.Forms.Padding(3);
            this.tpEdition.Size = new System.Drawing.Size(438, 224);
            this.tpEdition.TabIndex = 0;
            this.tpEdition.Text = "Edition";
            this.tpEdition.UseVisualStyleBackColor = true;
            // 
            // lblGroups
            // 
            this.lblGroups.AutoSize = true;
            this.lblGroups.Location = new System.Drawing.Point(6, 13);
            this.lblGroups.Name = "lblGroups";
            this.lblGroups.Size = new System.Drawing.Size(41, 13);
            this.lblGroups.TabIndex = 4;
            this.lblGroups.Text = "Groups";
            // 
            // chkCanAdd
            // 
            this.chkCanAdd.AutoSize = true;
            this.chkCanAdd.Location = new System.Drawing.Point(212, 8);
            this.chkCanAdd.Name = "chkCanAdd";
            this.chkCanAdd.Size = new System.Drawing.Size(45, 17);
            this.chkCanAdd.TabIndex = 0;
            this.chkCanAdd.Text = "Add";
            this.chkCanAdd.UseVisualStyleBackColor = true;
            this.chkCanAdd.CheckedChanged += new System.EventHandler(this.chkCanEdit_CheckedChanged);
            // 
            // chkCanEdit
            // 
            this.chkCanEdit.AutoSize = true;
            this.chkCanEdit.Location = new System.Drawing.Point(293, 8);
            this.chkCanEdit.Name = "chkCanEdit";
            this.chkCanEdit.Size = new System.Drawing.Size(44, 17);
            this.chkCanEdit.TabIndex = 1;
            this.chkCanEdit.Text = "Edit";
            this.chkCanEdit.UseVisualStyleBackColor = true;
            this.chkCanEdit.CheckedChanged += new System.EventHandler(this.chkCanEdit_CheckedChanged);
            // 
            // dgGroups
            // 
            this.dgGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGroups.Location = new System.Drawing.Point(6, 30);
            this.dgGroups.Name = "dgGroups";
            this.dgGroups.Size = new System.Drawing.Size(426, 188);
            this.dgGroups.TabIndex = 3;
            this.dgGroups.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGroups_CellContentDoubleClick);
            // 
            // chkCanDelete
            // 
            this.chkCanDelete.AutoSize = true;
            this.chkCanDelete.Location = new System.Drawing.Point(368, 8);
            this.chkCanDelete.Name = "chkCanDelete";
            this.chkCanDelete.Size = new System.Drawing.Size(57, 17);
            this.chkCanDelete.TabIndex = 2;
            this.chkCanDelete.Text = "Delete";
            this.chkCanDelete.UseVisualStyleBackColor = true;
            this.chkCanDelete.CheckedChanged += new System.EventHandler(this.chkCanEdit_CheckedChanged);
            // 
            // lblOfflineMode
            // 
            this.lblOfflineMode.AutoSize = true;
            this.lblOfflineMode.Location = new System.Drawing.Point(10, 74);
            this.lblOfflineMode.Name = "lblOfflineMode";
            this.lblOfflineMode.Size = new System.Drawing.Size(68, 13);
            this.lblOfflineMode.TabIndex = 5;
            this.lblOfflineMode.Text = "Offline mode";
            // 
            // cbOfflineMode
            // 
            this.cbOfflineMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOfflineMode.FormattingEnabled = true;
            this.cbOfflineMode.Location = new System.Drawing.Point(93, 71);
            this.cbOfflineMode.Name = "cbOfflineMode";
            this.cbOfflineMode.Size = new System.Drawing.Size(123, 21);
            this.cbOfflineMode.Sorted = true;
            this.cbOfflineMode.TabIndex = 6;
            this.cbOfflineMode.Tag = "[Value]";
            // 
            // butBrowseRole
            // 
            this.butBrowseRole.Location = new System.Drawing.Point(281, 12);
            this.butBrowseRole.Name = "butBrowseRole";
            this.butBrowseRole.Size = new System.Drawing.Size(33, 23);
            this.butBrowseRole.TabIndex = 2;
            this.butBrowseRole.Text = "...";
            this.butBrowseRole.UseVisualStyleBackColor = true;
            this.butBrowseRole.Click += new System.EventHandler(this.butBrowseRole_Click);
            // 
            // chkAdministrator
            // 
            this.chkAdministrator.AutoSize = true;
            this.chkAdministrator.Location = new System.Drawing.Point(11, 112);
            this.chkAdministrator.Name = "chkAdministrator";
            this.chkAdministrator.Size = new System.Drawing.Size(90, 17);
            this.chkAdministrator.TabIndex = 7;
            this.chkAdministrator.Text = "Administrator";
            this.chkAdministrator.UseVisualStyleBackColor = true;
            this.chkAdministrator.CheckedChanged += new System.EventHandler(this.chkAdministrator_CheckedChanged);
            // 
            // txtFullName
            // 
            this.txtFullName.Location = new System.Drawing.Point(93, 42);
            this.txtFullName.Name = "txtFullName";
            this.txtFullName.Size = new System.Drawing.Size(221, 21);
            this.txtFullName.TabIndex = 4;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(10, 45);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "Description";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(93, 13);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(179, 21);
            this.txtUserName.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(10, 17);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(34, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Location = new System.Drawing.Point(5, 145);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(309, 249);
            this.tabControl.TabIndex = 8;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkCanViewGlobalLogs);
            this.tpGeneral.Controls.Add(this.chkAllowDragAndDrop);
            this.tpGeneral.Controls.Add(this.chkExportWithCredentials);
            this.tpGeneral.Controls.Add(this.chkCanImport);
            this.tpGeneral.Controls.Add(this.chkAllowRevealPassword);
            this.tpGeneral.Controls.Add(this.chkCanExport);
            this.tpGeneral.Controls.Add(this.chkCanViewInformation);
            this.tpGeneral.Controls.Add(this.chkCanViewDetails);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(301, 223);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkCanViewGlobalLogs
            // 
            this.chkCanViewGlobalLogs.AutoSize = true;
            this.chkCanViewGlobalLogs.Location = new System.Drawing.Point(15, 111);
            this.chkCanViewGlobalLogs.Name = "chkCanViewGlobalLogs";
            this.chkCanViewGlobalLogs.Size = new System.Drawing.Size(106, 17);
            this.chkCanViewGlobalLogs.TabIndex = 4;
            this.chkCanViewGlobalLogs.Text = "View shared logs";
            this.chkCanViewGlobalLogs.UseVisualStyleBackColor = true;
            // 
            // chkAllowDragAndDrop
            // 
            this.chkAllowDragAndDrop.AutoSize = true;
            this.chkAllowDragAndDrop.Location = new System.Drawing.Point(15, 35);
            this.chkAllowDragAndDrop.Name = "chkAllowDragAndDrop";
            this.chkAllowDragAndDrop.Size = new System.Drawing.Size(122, 17);
            this.chkAllowDragAndDrop.TabIndex = 1;
            this.chkAllowDragAndDrop.Text = "Allow drag and drop";
            this.chkAllowDragAndDrop.UseVisualStyleBackColor = true;
            // 
            // chkExportWithCredentials
            // 
            this.chkExportWithCredentials.AutoSize = true;
            this.chkExportWithCredentials.Location = new System.Drawing.Point(15, 185);
            this.chkExportWithCredentials.Name = "chkExportWithCredentials";
            this.chkExportWithCredentials.Size = new System.Drawing.Size(157, 17);
            this.chkExportWithCredentials.TabIndex = 7;
            this.chkExportWithCredentials.Text = "Export (include credentials)";
            this.chkExportWithCredentials.UseVisualStyleBackColor = true;
            this.chkExportWithCredentials.Visible = false;
            // 
            // chkCanImport
            // 
            this.chkCanImport.AutoSize = true;
            this.chkCanImport.Location = new System.Drawing.Point(15, 143);
            this.chkCanImport.Name = "chkCanImport";
            this.chkCanImport.Size = new System.Drawing.Size(58, 17);
            this.chkCanImport.TabIndex = 5;
            this.chkCanImport.Text = "Import";
            this.chkCanImport.UseVisualStyleBackColor = true;
            // 
            // chkAllowRevealPassword
            // 
            this.chkAllowRevealPassword.AutoSize = true;
            this.chkAllowRevealPassword.Location = new System.Drawing.Point(15, 12);
            this.chkAllowRevealPassword.Name = "chkAllowRevealPassword";
            this.chkAllowRevealPassword.Size = new System.Drawing.Size(133, 17);
            this.chkAllowRevealPassword.TabIndex = 0;
            this.chkAllowRevealPassword.Text = "Allow reveal password";
            this.chkAllowRevealPassword.UseVisualStyleBackColor = true;
            // 
            // chkCanExport
            // 
            this.chkCanExport.AutoSize = true;
            this.chkCanExport.Location = new System.Drawing.Point(15, 164);
            this.chkCanExport.Name = "chkCanExport";
            this.chkCanExport.Size = new System.Drawing.Size(58, 17);
            this.chkCanExport.TabIndex = 6;
            this.chkCanExport.Text = "Export";
            this.chkCanExport.UseVisualStyleBackColor = true;
            // 
            // chkCanViewInformation
            // 
            this.chkCanViewInformation.AutoSize = true;
            this.chkCanViewInformation.Location = new System.Drawing.Point(15, 88);
            this.chkCanViewInformation.Name = "chkCanViewInformation";
            this.chkCanViewInformation.Size = new System.Drawing.Size(105, 17);
            this.chkCanViewInformation.TabIndex = 3;
            this.chkCanViewInformation.Text = "View information";
            this.chkCanViewInformation.UseVisualStyleBackColor = true;
            // 
            // chkCanViewDetails
            // 
            this.chkCanViewDetails.AutoSize = true;
            this.chkCanViewDetails.Location = new System.Drawing.Point(15, 67);
            this.chkCanViewDetails.Name = "chkCanViewDetails";
            this.chkCanViewDetails.Size = new System.Drawing.Size(82, 17);
            this.chkCanViewDetails.TabIndex = 2;
            this.chkCanViewDetails.Text = "View details";
            this.chkCanViewDetails.UseVisualStyleBackColor = true;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butID);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 474);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(784, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // butID
            // 
            this.butID.ActiveLinkColor = System.Drawing.Color.Blue;
            this.butID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butID.AutoSize = true;
            this.butID.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butID.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.butID.LinkColor = System.Drawing.Color.Blue;
            this.butID.Location = new System.Drawing.Point(12, 12);
            this.butID.Name = "butID";
            this.butID.Size = new System.Drawing.Size(18, 15);
            this.butID.TabIndex = 0;
            this.butID.TabStop = true;
            this.butID.Tag = "[Value]";
            this.butID.Text = "ID";
            this.butID.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butID_LinkClicked);
            // 
            // FrmRoleInfo
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(784, 512);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 550);
            this.Name = "FrmRoleInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmUserInfo_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpEdition.ResumeLayout(false);
            this.tpEdition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGroups)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel groupBox;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.CheckBox chkCanDelete;
        private System.Windows.Forms.CheckBox chkCanAdd;
        private System.Windows.Forms.CheckBox chkCanEdit;
        private System.Windows.Forms.TextBox txtFullName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.CheckBox chkAdministrator;
        private System.Windows.Forms.CheckBox chkCanExport;
        private System.Windows.Forms.CheckBox chkCanImport;
        private System.Windows.Forms.CheckBox chkCanViewDetails;
        private System.Windows.Forms.CheckBox chkCanViewInformation;
        private System.Windows.Forms.CheckBox chkAllowDragAndDrop;
        private System.Windows.Forms.CheckBox chkExportWithCredentials;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.CheckBox chkAllowRevealPassword;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.Button butBrowseRole;
        private System.Windows.Forms.DataGridView dgGroups;
        private System.Windows.Forms.CheckBox chkCanViewGlobalLogs;
        private System.Windows.Forms.LinkLabel butID;
        private System.Windows.Forms.Label lblOfflineMode;
        private System.Windows.Forms.ComboBox cbOfflineMode;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpEdition;
        private System.Windows.Forms.Label lblGroups;
        private System.Windows.Forms.CheckBox chkDenyAddInRoot;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;
        #endregion
    }
}
