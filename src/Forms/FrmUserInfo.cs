/*
 * A Windows Forms dialog that edits one UserInfo record: its name, description, administrator
 * flag, add/edit/delete rights, extra permissions kept in a CustomSecurity object, and per-group
 * view/add/edit/delete rights shown in a grid. The caller passes the user, a new-user flag and the
 * user's group IDs to the constructor, then must call Initialize with an ISecurityManager before
 * the form loads, because loading, validation and control states all read that manager. On load,
 * values flow from the UserInfo and its CustomSecurity into the controls, and SetControlStates
 * then enables or hides controls from the administrator flag and the manager's capabilities. On
 * OK, the data is validated and written back into the same UserInfo, with the CustomSecurity
 * serialized to XML; failed validation keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmUserInfo : FrmBorder
    {
		/// <summary>
		/// Group IDs the user belongs to; LoadGroups passes them to
		/// SecurityManager.FillGroupInfoAttributes to mark rows in the group grid.
		/// </summary>
		private readonly List<Guid> userGroupInfos = new List<Guid>();
		
		private readonly UserInfo userInfo;

        /// <summary>
        /// Built in LoadDataInControls, updated in SaveDataFromControls and then stored on userInfo
        /// as XML.
        /// </summary>
        private CustomSecurity customSecurity;
		
		private readonly bool isNew;
	    private ISecurityManager manager;
		/// <summary>
		/// Starts empty, is taken from customSecurity on load, is replaced when the roles dialog
		/// returns OK, and is written back on save.
		/// </summary>
		private string[] customRoles = new string[0];

        private IContainer components;
        private OfficePanel groupBox;
        private Button butOk;
        private Button butCancel;
        private TextBox txtUserName;
        private Label lblLogin;
        private CheckBox chkCanDelete;
        private CheckBox chkCanAdd;
        private CheckBox chkCanEdit;
        private PasswordTextBox txtPassword;
        private Label lblPassword;
        private TextBox txtFullName;
        private Label lblDescription;
        private CheckBox chkAdministrator;
        private Label lblGroups;
        private CheckBox chkIntegratedSecurity;
        private CheckBox chkCanExport;
        private CheckBox chkCanImport;
        private CheckBox chkCanViewDetails;
        private CheckBox chkCanViewInformation;
        private CheckBox chkAllowDragAndDrop;
        private CheckBox chkExportWithCredentials;
        private Button butBrowseUser;
        private CheckBox chkCreateSQLServerLogin;
        private CheckBox chkIsEnabled;
        private HorizontalPanel horizontalPanel1;
        private CheckBox chkAllowRevealPassword;
        private TabControl tabControl;
        private TabPage tpGeneral;
        private DataGridView dgGroups;
        private CheckBox chkCanViewGlobalLogs;
        private LinkLabel butID;
        private Label lblOfflineMode;
        private ComboBox cbOfflineMode;
        private TabControl tabControl1;
        private TabPage tpEdition;
        private Button butRoles;
        private CheckBox chkDenyAddInRoot;
        private FreWizardHeader freWizardHeader1;

		public FrmUserInfo()
		{

		}

        /// <summary>
        /// AddRange enumerates the passed sequence once, so the form keeps its own copy of the IDs.
        /// </summary>
        public FrmUserInfo(UserInfo userInfo, bool isNew, IEnumerable<Guid> userGroupInfos)
        {
            this.userInfo = userInfo;

            this.isNew = isNew;

			this.userGroupInfos.AddRange(userGroupInfos);
        }

	    public bool CreateSQLServerLogin
	    {
		    get
		    {
                // True only when the box is checked and WinFormsUtils reports it visible, so a
                // checked box hidden by SetControlStates (existing user, or no database login
                // support) reads false.
                return this.chkCreateSQLServerLogin.Checked && WinFormsUtils.GetIsVisibleInternal(this.chkCreateSQLServerLogin);
		    }
			set
			{
				// Setting false unchecks and hides the box; setting true changes nothing, and
				// SetControlStates may show the box again later.
				if (!value)
				{
					this.chkCreateSQLServerLogin.Checked = false;
					this.chkCreateSQLServerLogin.Visible = false;
				}
			}
	    }

        public bool IntegratedSecurity
        {
            get
            {
                return this.chkIntegratedSecurity.Checked;
            }
        }

        public OfflineMode OfflineMode
        {
            get
            {
                return Combo.GetValue<OfflineMode>(this.cbOfflineMode);
            }
        }

        public string Password
        {
            get
            {
                return this.txtPassword.Password;
            }
        }

        public Guid[] UserGroupInfos
        {
            get
            {
                // Administrators get an empty array; otherwise the result lists the ID of each
                // grid row whose View cell is true, e.g. rows A (View true) and B (View false)
                // give [A].
                if (this.chkAdministrator.Checked) return new Guid[0];

                List<Guid> ids = new List<Guid>();

                DataTable dt = (DataTable)this.dgGroups.DataSource;

                foreach (DataRow row in dt.Rows)
                {
                    if (row["View"].ToBoolean())
                    {
                        ids.Add(row["ID"].ToGuid());
                    }
                }

                return ids.ToArray();
            }
        }

        protected override string PlacementID
        {
            get
            {
                return DefaultPlacementID;
            }
        }

        /// <summary>
        /// Must run before the form's Load event, since LoadDataInControls reads the manager
        /// without a null check.
        /// </summary>
        public void Initialize(ISecurityManager securityManager)
        {
	       this.manager = securityManager;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

			InitializeComponent();
            UIManager.InitializeUserGroupInfosDataGridView(this.dgGroups);
            
            if (UIManager.UseModernStyle)
            {
                this.butID.LinkColor = Color.White;
                this.butID.ActiveLinkColor = Color.White;
            }
        }

        private void FrmUserInfo_Load(object sender, EventArgs e)
        {
            this.LoadDataInControls();
            this.SetControlStates();
        }
        private void LoadDataInControls()
        {
	        // Cache is passed in the array here, and a stored Cache value is turned into Disabled
	        // below, so the combo is never asked to select Cache.
	        Combo.Load<OfflineMode>(this.cbOfflineMode, OfflineMode.ReadOnly, new OfflineMode[] {OfflineMode.Cache});

            this.butID.Text = this.userInfo.ID.ToString();

            this.txtUserName.Text = this.userInfo.Name;
            this.txtFullName.Text = this.userInfo.FullName;
            this.chkAdministrator.Checked = this.userInfo.IsAdministrator;
			this.chkCanAdd.Checked = this.userInfo.CanAdd;
			this.chkCanDelete.Checked = this.userInfo.CanDelete;
			this.chkCanEdit.Checked = this.userInfo.CanEdit;
            
            this.chkIsEnabled.Checked = this.userInfo.IsEnabled;

            // With no stored custom security, defaults are made: import and export follow the add
            // right or the administrator flag, view rights and drag and drop are on, and offline
            // mode is ReadOnly.
            if (string.IsNullOrEmpty(this.userInfo.CustomSecurity))
            {
                this.customSecurity = new CustomSecurity();
                this.customSecurity.CanExport = this.chkCanAdd.Checked || this.chkAdministrator.Checked;
                this.customSecurity.CanImport = this.chkCanAdd.Checked || this.chkAdministrator.Checked;
                this.customSecurity.CanViewDetails = true;
                this.customSecurity.CanViewGlobalLogs = true;
                this.customSecurity.CanViewInformations = true;
                this.customSecurity.OfflineMode = OfflineMode.ReadOnly;
                this.customSecurity.AllowDragAndDrop = true;
            }
            else
            {
                this.customSecurity = this.userInfo.GetCustomSecurityObject();
            }

	        OfflineMode offlineMode = this.customSecurity.OfflineMode;

	        if (offlineMode == OfflineMode.Cache)
	        {
		        offlineMode = OfflineMode.Disabled;
	        }

            Combo.SetValue<OfflineMode>(this.cbOfflineMode,offlineMode);

            this.chkCanImport.Checked = this.customSecurity.CanImport;
            this.chkCanViewGlobalLogs.Checked = this.customSecurity.CanViewGlobalLogs;
            this.chkCanExport.Checked = this.customSecurity.CanExport;
            this.chkCanViewDetails.Checked = this.customSecurity.CanViewDetails;
            this.chkCanViewInformation.Checked = this.customSecurity.CanViewInformations;
            this.chkAllowDragAndDrop.Checked = this.customSecurity.AllowDragAndDrop;
            this.chkAllowRevealPassword.Checked = this.customSecurity.AllowRevealPassword;
            this.chkIntegratedSecurity.Checked = this.customSecurity.IntegratedSecurity;
            chkDenyAddInRoot.Checked = customSecurity.DenyAddInRoot;

	        customRoles = customSecurity.CustomRoles;
          
            // Administrators see every right checked whatever is stored; SaveDataFromControls ORs
            // most of these with the administrator flag, so they save as true as well.
            if (this.chkAdministrator.Checked)
            {
				this.chkCanAdd.Checked = true;
				this.chkCanDelete.Checked = true;
				this.chkCanEdit.Checked = true;
                this.chkCanImport.Checked = true;
                this.chkCanViewGlobalLogs.Checked = true;
                this.chkCanExport.Checked = true;
                this.chkCanViewDetails.Checked = true;
                this.chkCanViewInformation.Checked = true;
                this.chkAllowDragAndDrop.Checked = true;
                this.chkAllowRevealPassword.Checked = true;
            }

            // When the manager has no Windows authentication support the box is cleared and
            // disabled, even if the stored security had it on.
            if (!this.manager.IsWindowsAuthenticationSupported)
	        {
		        this.chkIntegratedSecurity.Checked = false;
                this.chkIntegratedSecurity.Enabled = false;
	        }

            // LoadGroups runs after the administrator box and customSecurity are set, because
            // FillGroupInfoAttributes reads both.
            this.LoadGroups();
			this.SetControlStates();
        }

        private void LoadGroups()
        {
            DataTable dt = this.manager.GetAllGroupInfos();
            
            // If the manager returns no table, the grid stays unbound.
            if (dt == null) return;

            // These four columns are read by name in UserGroupInfos, SaveDenyList and the
            // double-click handler.
            dt.Columns.Add("View", typeof(bool));
            dt.Columns.Add("Add", typeof(bool));
            dt.Columns.Add("Edit", typeof(bool));
            dt.Columns.Add("Delete", typeof(bool));

            SecurityManager.FillGroupInfoAttributes(dt, this.chkAdministrator.Checked, this.customSecurity, this.userGroupInfos);

            this.dgGroups.DataSource = dt;

            this.dgGroups.ReadOnly = false;

            // SetControlStates ties columns 2, 3 and 4 to the Add, Edit and Delete boxes by index.
            this.dgGroups.Columns[0].ReadOnly = true;
        }

        private void SaveDataFromControls()
        {
            // Commits any pending cell edit so the grid reads below see the last change.
            this.BindingContext[this.dgGroups.DataSource].EndCurrentEdit();

            this.userInfo.Name = this.txtUserName.Text;
            this.userInfo.FullName = this.txtFullName.Text;
			this.userInfo.IsAdministrator = this.chkAdministrator.Checked;
            this.userInfo.IsEnabled = this.chkIsEnabled.Checked;
			// The administrator flag forces each of these rights to true regardless of the boxes.
			this.userInfo.CanAdd = this.chkCanAdd.Checked || this.chkAdministrator.Checked;
			this.userInfo.CanDelete = this.chkCanDelete.Checked || this.chkAdministrator.Checked;
			this.userInfo.CanEdit = this.chkCanEdit.Checked || this.chkAdministrator.Checked;

            this.customSecurity.CanExport = this.chkCanExport.Checked || this.chkAdministrator.Checked;
            this.customSecurity.CanImport = this.chkCanImport.Checked || this.chkAdministrator.Checked;
            this.customSecurity.CanViewGlobalLogs = this.chkCanViewGlobalLogs.Checked || this.chkAdministrator.Checked;
            this.customSecurity.CanViewDetails = this.chkCanViewDetails.Checked || this.chkAdministrator.Checked;
            this.customSecurity.CanViewInformations = this.chkCanViewInformation.Checked || this.chkAdministrator.Checked;
            
			this.customSecurity.OfflineMode = this.OfflineMode;
            // Unlike the rights above, these values are taken from the boxes as they are, without
            // the administrator override.
            this.customSecurity.AllowDragAndDrop = this.chkAllowDragAndDrop.Checked;
            this.customSecurity.AllowRevealPassword = this.chkAllowRevealPassword.Checked;
            this.customSecurity.IntegratedSecurity = this.chkIntegratedSecurity.Checked;
            this.customSecurity.DenyAddInRoot = this.chkDenyAddInRoot.Checked;
            // Each deny list is derived from the grid and the matching global right; see
            // SaveDenyList.
            this.customSecurity.DenyAdd = this.SaveDenyList("Add", this.chkCanAdd.Checked);
            this.customSecurity.DenyEdit = this.SaveDenyList("Edit", this.chkCanEdit.Checked);
            this.customSecurity.DenyDelete = this.SaveDenyList("Delete", this.chkCanDelete.Checked);

	        this.customSecurity.CustomRoles = customRoles;

            this.userInfo.CustomSecurity = this.customSecurity.ToXml();            
        }

        /// <summary>
        /// Lists, as strings, the IDs of groups with View checked that get no right for fieldName:
        /// a group is listed when its fieldName cell is false or when enabled is false. With Edit
        /// unchecked globally, every viewed group lands in DenyEdit; with it checked, only viewed
        /// groups whose Edit cell is false. Groups without View are never listed.
        /// </summary>
        private string[] SaveDenyList(string fieldName, bool enabled)
        {
            List<string> list = new List<string>();

            DataTable dt = (DataTable) this.dgGroups.DataSource;

            foreach (DataRow row in dt.Rows)
            {
                if (row["View"].ToBoolean())
                {
                    if (!row[fieldName].ToBoolean() || !enabled )
                    {
                        list.Add(row["ID"].ToString());   
                    }
                }
            }

            return list.ToArray();

        }

		/// <summary>
		/// Adapter so designer events (checkbox and combo changes) can refresh the control states.
		/// </summary>
		private void SetControlStates(object sender, EventArgs e)
		{
			this.SetControlStates();
		}

	    private void SetControlStates()
        {
			// Returns without changes until Initialize has supplied a manager.
			if (this.manager == null) return;

	        // The roles button shows only when the data source supports custom roles and the user
	        // is not an administrator.
	        butRoles.Visible = DataSourceManager.DataSource.Security.IsCustomRoleSupported && !chkAdministrator.Checked;

	        this.chkCanDelete.Enabled = !this.chkAdministrator.Checked;
	        this.chkCanEdit.Enabled = !this.chkAdministrator.Checked;
	        this.chkCanAdd.Enabled = !this.chkAdministrator.Checked;
            this.chkCanImport.Enabled = !this.chkAdministrator.Checked;
	        this.chkCanViewGlobalLogs.Enabled = !this.chkAdministrator.Checked;
            this.chkCanExport.Enabled = !this.chkAdministrator.Checked;
			this.chkCanViewDetails.Enabled = !this.chkAdministrator.Checked;
			this.chkCanViewInformation.Enabled = !this.chkAdministrator.Checked;
            this.chkAllowRevealPassword.Enabled = !this.chkAdministrator.Checked;
			// The Windows authentication choice is offered only when creating a user.
			this.chkIntegratedSecurity.Visible = this.isNew && this.manager.IsWindowsAuthenticationSupported;
            this.butBrowseUser.Visible = this.chkIntegratedSecurity.Checked;
            // Deny add in root is shown only when the user can add or edit, or is an
            // administrator.
            this.chkDenyAddInRoot.Visible = chkAdministrator.Checked || chkCanAdd.Checked || chkCanEdit.Checked;

            this.chkIsEnabled.Visible = !this.isNew && manager.IsDisableUserSupported;

            // Drag and drop also needs the edit right.
            this.chkAllowDragAndDrop.Enabled = !this.chkAdministrator.Checked && this.chkCanEdit.Checked;

            this.lblPassword.Visible = this.isNew && this.manager.IsCreateUserWithPasswordSupported;
            this.txtPassword.Visible = this.isNew && this.manager.IsCreateUserWithPasswordSupported;
            // The password is editable only without Windows authentication and when either the
            // manager supports database logins and the create-login box is checked, or it has no
            // database login support but supports creating users with a password; e.g. with
            // database logins supported and the box unchecked, the password is disabled.
            this.txtPassword.Enabled = !this.chkIntegratedSecurity.Checked && ((this.chkCreateSQLServerLogin.Checked && this.manager.IsCreateDatabaseLoginSupported) || (!this.manager.IsCreateDatabaseLoginSupported && this.manager.IsCreateUserWithPasswordSupported));
            this.dgGroups.Enabled = !this.chkAdministrator.Checked;
            // The login name of an existing user cannot be changed.
            this.txtUserName.Enabled = this.isNew;

            this.chkCreateSQLServerLogin.Visible = this.isNew && this.manager.IsCreateDatabaseLoginSupported;

	        // Each grid rights column is made read-only or not according to whether its global
	        // checkbox is checked.
	        DataGridViewHelper.SetReadOnlyColumn(this.chkCanAdd.Checked, this.dgGroups.Columns[2]);
            DataGridViewHelper.SetReadOnlyColumn(this.chkCanEdit.Checked, this.dgGroups.Columns[3]);
			DataGridViewHelper.SetReadOnlyColumn(this.chkCanDelete.Checked, this.dgGroups.Columns[4]);

            this.dgGroups.AutoResizeRows();
        }

        private bool ValidateData()
        {
            // An empty name shows a message; every other check is left to the manager, which shows
            // nothing here when it returns false.
            if (string.IsNullOrEmpty(this.txtUserName.Text ))
            {
	            UIManager.ShowValidationMessage(Properties.MsgResources.TheUserNameIsRequired);
                return false;   
            }

	        if (!this.manager.ValidateUserName(this.txtUserName.Text, this.chkIntegratedSecurity.Checked, this.isNew))
	        {
		        return false;  
	        }

            return true;
        }

	    private void butBrowseUser_Click(object sender, EventArgs e)
	    {
		    this.txtUserName.Text = UIManager.BrowseUserName(this);
	    }

        private void butID_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClipboardManager.Copy(this.butID.Text, false);
        }

		/// <summary>
		/// butOk carries DialogResult.OK, so the dialog would close; CancelClose keeps it open when
		/// validation fails, and only valid data is written to userInfo.
		/// </summary>
		private void butOk_Click(object sender, EventArgs e)
		{
			if (!this.ValidateData())
			{
				this.CancelClose();

				return;
			}

			this.SaveDataFromControls();
		}

        /// <summary>
        /// Wired to CellDoubleClick; the index check rejects header clicks (row -1) and
        /// out-of-range rows.
        /// </summary>
        private void dgGroups_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgGroups.Rows.Count <= e.RowIndex || e.RowIndex < 0) return;

            DataRowView dataRow = this.dgGroups.Rows[e.RowIndex].DataBoundItem as DataRowView;

            // A viewed group is cleared entirely; an unviewed group gets View plus Add, Edit and
            // Delete copied from the global boxes.
            if (dataRow["View"].ToBoolean())
            {
	            dataRow["View"] = false;
				dataRow["Add"] = false;
				dataRow["Edit"] = false;
				dataRow["Delete"] = false;
            }
            else
            {
                dataRow["View"] = true;
                dataRow["Add"] = this.chkCanAdd.Checked;
				dataRow["Edit"] = this.chkCanEdit.Checked;
				dataRow["Delete"] = this.chkCanDelete.Checked;
            }

            // Commits the row change so the grid and later reads see it at once.
            this.BindingContext[this.dgGroups.DataSource].EndCurrentEdit();
        }

	    private void butRoles_Click(object sender, EventArgs e)
	    {
		    // The roles dialog edits a copy only in effect: customRoles is replaced only when it
		    // returns OK, and reaches userInfo only when this dialog saves.
		    using (FrmUserInfoRoles frm = new FrmUserInfoRoles(userInfo, customRoles, manager))
		    {
			    if (frm.ShowDialog(this) == DialogResult.OK)
			    {
					customRoles = frm.CustomRoles;
			    }
		    }
	    }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires the controls; the checkbox and combo change events all call
        /// SetControlStates, and the OK and Cancel buttons carry dialog results that close the
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.butOk = new Button();
            this.butCancel = new Button();
            this.freWizardHeader1 = new FreWizardHeader();
            this.groupBox = new OfficePanel();
            this.chkDenyAddInRoot = new CheckBox();
            this.butRoles = new Button();
            this.lblOfflineMode = new Label();
            this.chkIsEnabled = new CheckBox();
            this.chkCreateSQLServerLogin = new CheckBox();
            this.cbOfflineMode = new ComboBox();
            this.butBrowseUser = new Button();
            this.chkIntegratedSecurity = new CheckBox();
            this.chkAdministrator = new CheckBox();
            this.txtPassword = new PasswordTextBox();
            this.lblPassword = new Label();
            this.txtFullName = new TextBox();
            this.lblDescription = new Label();
            this.txtUserName = new TextBox();
            this.lblLogin = new Label();
            this.tabControl = new TabControl();
            this.tpGeneral = new TabPage();
            this.chkCanViewGlobalLogs = new CheckBox();
            this.chkExportWithCredentials = new CheckBox();
            this.chkAllowRevealPassword = new CheckBox();
            this.chkAllowDragAndDrop = new CheckBox();
            this.chkCanImport = new CheckBox();
            this.chkCanExport = new CheckBox();
            this.chkCanViewInformation = new CheckBox();
            this.chkCanViewDetails = new CheckBox();
            this.tabControl1 = new TabControl();
            this.tpEdition = new TabPage();
            this.dgGroups = new DataGridView();
            this.chkCanDelete = new CheckBox();
            this.chkCanEdit = new CheckBox();
            this.chkCanAdd = new CheckBox();
            this.lblGroups = new Label();
            this.horizontalPanel1 = new HorizontalPanel();
            this.butID = new LinkLabel();
            this.groupBox.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpEdition.SuspendLayout();
            ((ISupportInitialize)this.dgGroups).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(622, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(703, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader1.Dock = DockStyle.Top;
            this.freWizardHeader1.Font = new Font("Tahoma", 8.25f);
            this.freWizardHeader1.Image = Properties.Resources.DashboardUsersLarge;
            this.freWizardHeader1.Location = new Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new Size(784, 61);
            this.freWizardHeader1.SubTitle = "Edit user settings";
            this.freWizardHeader1.TabIndex = 1;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "User management";
            // 
            // groupBox
            // 
            this.groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox.BackColor = SystemColors.ControlLightLight;
            this.groupBox.Controls.Add(this.chkDenyAddInRoot);
            this.groupBox.Controls.Add(this.butRoles);
            this.groupBox.Controls.Add(this.lblOfflineMode);
            this.groupBox.Controls.Add(this.chkIsEnabled);
            this.groupBox.Controls.Add(this.chkCreateSQLServerLogin);
            this.groupBox.Controls.Add(this.cbOfflineMode);
            this.groupBox.Controls.Add(this.butBrowseUser);
            this.groupBox.Controls.Add(this.chkIntegratedSecurity);
            this.groupBox.Controls.Add(this.chkAdministrator);
            this.groupBox.Controls.Add(this.txtPassword);
            this.groupBox.Controls.Add(this.lblPassword);
            this.groupBox.Controls.Add(this.txtFullName);
            this.groupBox.Controls.Add(this.lblDescription);
            this.groupBox.Controls.Add(this.txtUserName);
            this.groupBox.Controls.Add(this.lblLogin);
            this.groupBox.Controls.Add(this.tabControl);
            this.groupBox.Controls.Add(this.tabControl1);
            this.groupBox.Location = new Point(5, 66);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new Size(773, 401);
            this.groupBox.TabIndex = 0;
            // 
            // chkDenyAddInRoot
            // 
            this.chkDenyAddInRoot.AutoSize = true;
            this.chkDenyAddInRoot.Location = new Point(391, 128);
            this.chkDenyAddInRoot.Name = "chkDenyAddInRoot";
            this.chkDenyAddInRoot.Size = new Size(169, 17);
            this.chkDenyAddInRoot.TabIndex = 5;
            this.chkDenyAddInRoot.Text = "Deny add entry in root folder ";
            this.chkDenyAddInRoot.UseVisualStyleBackColor = true;
            // 
            // butRoles
            // 
            this.butRoles.Location = new Point(618, 97);
            this.butRoles.Name = "butRoles";
            this.butRoles.Size = new Size(145, 42);
            this.butRoles.TabIndex = 15;
            this.butRoles.Text = "Roles";
            this.butRoles.UseVisualStyleBackColor = true;
            this.butRoles.Click += new EventHandler(this.butRoles_Click);
            // 
            // lblOfflineMode
            // 
            this.lblOfflineMode.AutoSize = true;
            this.lblOfflineMode.Location = new Point(364, 71);
            this.lblOfflineMode.Name = "lblOfflineMode";
            this.lblOfflineMode.Size = new Size(68, 13);
            this.lblOfflineMode.TabIndex = 9;
            this.lblOfflineMode.Text = "Offline mode";
            // 
            // chkIsEnabled
            // 
            this.chkIsEnabled.AutoSize = true;
            this.chkIsEnabled.Checked = true;
            this.chkIsEnabled.CheckState = CheckState.Checked;
            this.chkIsEnabled.Location = new Point(693, 18);
            this.chkIsEnabled.Name = "chkIsEnabled";
            this.chkIsEnabled.Size = new Size(64, 17);
            this.chkIsEnabled.TabIndex = 11;
            this.chkIsEnabled.Text = "Enabled";
            this.chkIsEnabled.UseVisualStyleBackColor = true;
            // 
            // chkCreateSQLServerLogin
            // 
            this.chkCreateSQLServerLogin.AutoSize = true;
            this.chkCreateSQLServerLogin.Checked = true;
            this.chkCreateSQLServerLogin.CheckState = CheckState.Checked;
            this.chkCreateSQLServerLogin.Location = new Point(364, 42);
            this.chkCreateSQLServerLogin.Name = "chkCreateSQLServerLogin";
            this.chkCreateSQLServerLogin.Size = new Size(190, 17);
            this.chkCreateSQLServerLogin.TabIndex = 6;
            this.chkCreateSQLServerLogin.Text = "Create SQL Server Login and User";
            this.chkCreateSQLServerLogin.UseVisualStyleBackColor = true;
            this.chkCreateSQLServerLogin.CheckedChanged += new EventHandler(this.SetControlStates);
            // 
            // cbOfflineMode
            // 
            this.cbOfflineMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbOfflineMode.FormattingEnabled = true;
            this.cbOfflineMode.Location = new Point(442, 67);
            this.cbOfflineMode.Name = "cbOfflineMode";
            this.cbOfflineMode.Size = new Size(123, 21);
            this.cbOfflineMode.Sorted = true;
            this.cbOfflineMode.TabIndex = 10;
            this.cbOfflineMode.Tag = "[Value]";
            this.cbOfflineMode.SelectedIndexChanged += new EventHandler(this.SetControlStates);
            // 
            // butBrowseUser
            // 
            this.butBrowseUser.Location = new Point(266, 12);
            this.butBrowseUser.Name = "butBrowseUser";
            this.butBrowseUser.Size = new Size(33, 23);
            this.butBrowseUser.TabIndex = 2;
            this.butBrowseUser.Text = "...";
            this.butBrowseUser.UseVisualStyleBackColor = true;
            this.butBrowseUser.Click += new EventHandler(this.butBrowseUser_Click);
            // 
            // chkIntegratedSecurity
            // 
            this.chkIntegratedSecurity.AutoSize = true;
            this.chkIntegratedSecurity.CheckAlign = ContentAlignment.TopLeft;
            this.chkIntegratedSecurity.Location = new Point(364, 15);
            this.chkIntegratedSecurity.Name = "chkIntegratedSecurity";
            this.chkIntegratedSecurity.Size = new Size(162, 17);
            this.chkIntegratedSecurity.TabIndex = 3;
            this.chkIntegratedSecurity.Text = "Use Windows authentication";
            this.chkIntegratedSecurity.TextAlign = ContentAlignment.TopLeft;
            this.chkIntegratedSecurity.UseVisualStyleBackColor = true;
            this.chkIntegratedSecurity.CheckedChanged += new EventHandler(this.SetControlStates);
            // 
            // chkAdministrator
            // 
            this.chkAdministrator.AutoSize = true;
            this.chkAdministrator.Location = new Point(24, 97);
            this.chkAdministrator.Name = "chkAdministrator";
            this.chkAdministrator.Size = new Size(90, 17);
            this.chkAdministrator.TabIndex = 12;
            this.chkAdministrator.Text = "Administrator";
            this.chkAdministrator.UseVisualStyleBackColor = true;
            this.chkAdministrator.CheckedChanged += new EventHandler(this.SetControlStates);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(84, 67);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(123, 21);
            this.txtPassword.TabIndex = 8;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(10, 71);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(53, 13);
            this.lblPassword.TabIndex = 7;
            this.lblPassword.Text = "Password";
            // 
            // txtFullName
            // 
            this.txtFullName.Location = new Point(84, 40);
            this.txtFullName.Name = "txtFullName";
            this.txtFullName.Size = new Size(215, 21);
            this.txtFullName.TabIndex = 5;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(10, 44);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(60, 13);
            this.lblDescription.TabIndex = 4;
            this.lblDescription.Text = "Description";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(84, 13);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(179, 21);
            this.txtUserName.TabIndex = 1;
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Location = new Point(10, 17);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new Size(32, 13);
            this.lblLogin.TabIndex = 0;
            this.lblLogin.Text = "Login";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Location = new Point(5, 129);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(309, 265);
            this.tabControl.TabIndex = 13;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkCanViewGlobalLogs);
            this.tpGeneral.Controls.Add(this.chkExportWithCredentials);
            this.tpGeneral.Controls.Add(this.chkAllowRevealPassword);
            this.tpGeneral.Controls.Add(this.chkAllowDragAndDrop);
            this.tpGeneral.Controls.Add(this.chkCanImport);
            this.tpGeneral.Controls.Add(this.chkCanExport);
            this.tpGeneral.Controls.Add(this.chkCanViewInformation);
            this.tpGeneral.Controls.Add(this.chkCanViewDetails);
            this.tpGeneral.Location = new Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new Padding(3);
            this.tpGeneral.Size = new Size(301, 239);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Access";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkCanViewGlobalLogs
            // 
            this.chkCanViewGlobalLogs.AutoSize = true;
            this.chkCanViewGlobalLogs.Location = new Point(15, 111);
            this.chkCanViewGlobalLogs.Name = "chkCanViewGlobalLogs";
            this.chkCanViewGlobalLogs.Size = new Size(106, 17);
            this.chkCanViewGlobalLogs.TabIndex = 4;
            this.chkCanViewGlobalLogs.Text = "View shared logs";
            this.chkCanViewGlobalLogs.UseVisualStyleBackColor = true;
            // 
            // chkExportWithCredentials
            // 
            this.chkExportWithCredentials.AutoSize = true;
            this.chkExportWithCredentials.Location = new Point(15, 185);
            this.chkExportWithCredentials.Name = "chkExportWithCredentials";
            this.chkExportWithCredentials.Size = new Size(160, 17);
            this.chkExportWithCredentials.TabIndex = 7;
            this.chkExportWithCredentials.Text = "Export  (include credentials)";
            this.chkExportWithCredentials.UseVisualStyleBackColor = true;
            this.chkExportWithCredentials.Visible = false;
            // 
            // chkAllowRevealPassword
            // 
            this.chkAllowRevealPassword.AutoSize = true;
            this.chkAllowRevealPassword.Location = new Point(15, 12);
            this.chkAllowRevealPassword.Name = "chkAllowRevealPassword";
            this.chkAllowRevealPassword.Size = new Size(133, 17);
            this.chkAllowRevealPassword.TabIndex = 0;
            this.chkAllowRevealPassword.Text = "Allow reveal password";
            this.chkAllowRevealPassword.UseVisualStyleBackColor = true;
            // 
            // chkAllowDragAndDrop
            // 
            this.chkAllowDragAndDrop.AutoSize = true;
            this.chkAllowDragAndDrop.Location = new Point(15, 35);
            this.chkAllowDragAndDrop.Name = "chkAllowDragAndDrop";
            this.chkAllowDragAndDrop.Size = new Size(122, 17);
            this.chkAllowDragAndDrop.TabIndex = 1;
            this.chkAllowDragAndDrop.Text = "Allow drag and drop";
            this.chkAllowDragAndDrop.UseVisualStyleBackColor = true;
            // 
            // chkCanImport
            // 
            this.chkCanImport.AutoSize = true;
            this.chkCanImport.Location = new Point(15, 143);
            this.chkCanImport.Name = "chkCanImport";
            this.chkCanImport.Size = new Size(58, 17);
            this.chkCanImport.TabIndex = 5;
            this.chkCanImport.Text = "Import";
            this.chkCanImport.UseVisualStyleBackColor = true;
            // 
            // chkCanExport
            // 
            this.chkCanExport.AutoSize = true;
            this.chkCanExport.Location = new Point(15, 164);
            this.chkCanExport.Name = "chkCanExport";
            this.chkCanExport.Size = new Size(58, 17);
            this.chkCanExport.TabIndex = 6;
            this.chkCanExport.Text = "Export";
            this.chkCanExport.UseVisualStyleBackColor = true;
            // 
            // chkCanViewInformation
            // 
            this.chkCanViewInformation.AutoSize = true;
            this.chkCanViewInformation.Location = new Point(15, 88);
            this.chkCanViewInformation.Name = "chkCanViewInformation";
            this.chkCanViewInformation.Size = new Size(105, 17);
            this.chkCanViewInformation.TabIndex = 3;
            this.chkCanViewInformation.Text = "View information";
            this.chkCanViewInformation.UseVisualStyleBackColor = true;
            // 
            // chkCanViewDetails
            // 
            this.chkCanViewDetails.AutoSize = true;
            this.chkCanViewDetails.Location = new Point(15, 67);
            this.chkCanViewDetails.Name = "chkCanViewDetails";
            this.chkCanViewDetails.Size = new Size(82, 17);
            this.chkCanViewDetails.TabIndex = 2;
            this.chkCanViewDetails.Text = "View details";
            this.chkCanViewDetails.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tpEdition);
            this.tabControl1.Location = new Point(321, 129);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(446, 266);
            this.tabControl1.TabIndex = 14;
            // 
            // tpEdition
            // 
            this.tpEdition.Controls.Add(this.dgGroups);
            this.tpEdition.Controls.Add(this.chkCanDelete);
            this.tpEdition.Controls.Add(this.chkCanEdit);
            this.tpEdition.Controls.Add(this.chkCanAdd);
            this.tpEdition.Controls.Add(this.lblGroups);
            this.tpEdition.Location = new Point(4, 22);
            this.tpEdition.Name = "tpEdition";
            this.tpEdition.Padding = new Padding(3);
            this.tpEdition.Size = new Size(438, 240);
            this.tpEdition.TabIndex = 0;
            this.tpEdition.Text = "Edition";
            this.tpEdition.UseVisualStyleBackColor = true;
            // 
            // dgGroups
            // 
            this.dgGroups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgGroups.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGroups.Location = new Point(6, 30);
            this.dgGroups.Name = "dgGroups";
            this.dgGroups.Size = new Size(426, 204);
            this.dgGroups.TabIndex = 3;
            this.dgGroups.CellDoubleClick += new DataGridViewCellEventHandler(this.dgGroups_CellContentDoubleClick);
            // 
            // chkCanDelete
            // 
            this.chkCanDelete.AutoSize = true;
            this.chkCanDelete.Location = new Point(368, 8);
            this.chkCanDelete.Name = "chkCanDelete";
            this.chkCanDelete.Size = new Size(57, 17);
            this.chkCanDelete.TabIndex = 2;
            this.chkCanDelete.Text = "Delete";
            this.chkCanDelete.UseVisualStyleBackColor = true;
            this.chkCanDelete.CheckedChanged += new EventHandler(this.SetControlStates);
            // 
            // chkCanEdit
            // 
            this.chkCanEdit.AutoSize = true;
            this.chkCanEdit.Location = new Point(293, 8);
            this.chkCanEdit.Name = "chkCanEdit";
            this.chkCanEdit.Size = new Size(44, 17);
            this.chkCanEdit.TabIndex = 1;
            this.chkCanEdit.Text = "Edit";
            this.chkCanEdit.UseVisualStyleBackColor = true;
            this.chkCanEdit.CheckedChanged += new EventHandler(this.SetControlStates);
            // 
            // chkCanAdd
            // 
            this.chkCanAdd.AutoSize = true;
            this.chkCanAdd.Location = new Point(212, 8);
            this.chkCanAdd.Name = "chkCanAdd";
            this.chkCanAdd.Size = new Size(45, 17);
            this.chkCanAdd.TabIndex = 0;
            this.chkCanAdd.Text = "Add";
            this.chkCanAdd.UseVisualStyleBackColor = true;
            this.chkCanAdd.CheckedChanged += new EventHandler(this.SetControlStates);
            // 
            // lblGroups
            // 
            this.lblGroups.AutoSize = true;
            this.lblGroups.Location = new Point(6, 13);
            this.lblGroups.Name = "lblGroups";
            this.lblGroups.Size = new Size(41, 13);
            this.lblGroups.TabIndex = 4;
            this.lblGroups.Text = "Groups";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butID);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new Point(0, 474);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(784, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // butID
            // 
            this.butID.ActiveLinkColor = Color.Blue;
            this.butID.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butID.AutoSize = true;
            this.butID.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.butID.LinkBehavior = LinkBehavior.HoverUnderline;
            this.butID.LinkColor = Color.Blue;
            this.butID.Location = new Point(11, 13);
            this.butID.Name = "butID";
            this.butID.Size = new Size(18, 15);
            this.butID.TabIndex = 0;
            this.butID.TabStop = true;
            this.butID.Tag = "[Value]";
            this.butID.Text = "ID";
            this.butID.LinkClicked += new LinkLabelLinkClickedEventHandler(this.butID_LinkClicked);
            // 
            // FrmUserInfo
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(784, 512);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(800, 550);
            this.Name = "FrmUserInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new EventHandler(this.FrmUserInfo_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpEdition.ResumeLayout(false);
            this.tpEdition.PerformLayout();
            ((ISupportInitialize)this.dgGroups).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
