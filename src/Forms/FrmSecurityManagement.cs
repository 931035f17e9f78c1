/*
 * Shows users, security groups and roles in three grids on tabs, each bound to a DataTable fetched
 * from an ISecurityManager, and lets the user add, edit, delete, batch-edit and assign them
 * through modal dialogs. Initialize must run before use: it stores the manager that every handler
 * and SetControlStates read, loads the tables, and drops the roles tab when roles are not
 * supported. Each change follows one path: a dialog edits an info object built on a grid row, the
 * manager saves or deletes it, a ProcessSave method reports failure or logs the result, and a
 * Refresh method reloads the grid while keeping its sort and selection.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public class FrmSecurityManagement : FrmBorder
	{
		#region Variables

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button butClose;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tpUsers;
		private System.Windows.Forms.DataGridView dgUserInfos;
		private ToolStripEx tsUserInfo;
		private System.Windows.Forms.ToolStripButton butEditUserInfo;
		private System.Windows.Forms.ToolStripButton butDeleteUserInfo;
		private System.Windows.Forms.TabPage tpSecurityGroups;
		private System.Windows.Forms.ToolStripButton butAddUser;
		private ToolStripEx tsGroupInfo;
		private System.Windows.Forms.ToolStripButton butAddSecurityGroup;
		private System.Windows.Forms.ToolStripButton butEditGroupInfo;
		private System.Windows.Forms.ToolStripButton butDeleteGroupInfo;
		private System.Windows.Forms.DataGridView dgGroupInfos;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton butRefreshUserInfo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton butRefreshGroupInfo;
		private HorizontalPanel horizontalPanel1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton butChangePassword;
		private System.Windows.Forms.ToolStripSeparator sepChangePassword;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.TabPage tpRoles;
		private ToolStripEx tsRoleInfo;
		private System.Windows.Forms.ToolStripButton butAddRoleInfo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton butEditRoleInfo;
		private System.Windows.Forms.ToolStripButton butDeleteRoleInfo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton butRefreshRoleInfo;
		private System.Windows.Forms.DataGridView dgRoleInfos;
		private System.Windows.Forms.ToolStripButton butAssignRights;
		private System.Windows.Forms.ToolStripButton butBatchEditUserInfo;
		private System.Windows.Forms.ToolStripButton butAssignRoles;
		private Frames.FreWizardHeader freWizardHeader1;

		/// <summary>
		/// Tab to select once the form is shown; 0 is users, 1 security groups, 2 roles, matching
		/// the order the pages are added to the tab control.
		/// </summary>
		private readonly int tabIndex;
		/// <summary>
		/// Set only by Initialize; every handler, refresh and SetControlStates dereference it, so
		/// it must be assigned before any of them run.
		/// </summary>
		private ISecurityManager manager;
		#endregion

		#region Constructors
		/// <summary>
		/// Opens on the users tab.
		/// </summary>
		public FrmSecurityManagement()
			: this(0)
		{
		}

		public FrmSecurityManagement(int tabIndex)
		{
			this.tabIndex = tabIndex;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Builds a GroupInfo from the current grid row, or returns null when there is no current
		/// row or it is not bound to a DataRowView, such as the new-row placeholder. Each read
		/// creates a new object.
		/// </summary>
		public GroupInfo CurrentGroupInfo
		{
			get
			{
				if (this.dgGroupInfos.CurrentRow == null ||
					this.dgGroupInfos.CurrentRow.DataBoundItem == null)
				{
					return null;
				}

				var rowView = this.dgGroupInfos.CurrentRow.DataBoundItem as DataRowView;

				if (rowView == null)
				{
					return null;
				}

				var info = new GroupInfo(rowView.Row);
				return info;
			}
		}

		/// <summary>
		/// Same lookup as CurrentGroupInfo, applied to the roles grid.
		/// </summary>
		public RoleInfo CurrentRoleInfo
		{
			get
			{
				if (this.dgRoleInfos.CurrentRow == null ||
					this.dgRoleInfos.CurrentRow.DataBoundItem == null)
				{
					return null;
				}

				var rowView = this.dgRoleInfos.CurrentRow.DataBoundItem as DataRowView;

				if (rowView == null)
				{
					return null;
				}

				var info = new RoleInfo(rowView.Row);
				return info;
			}
		}

		/// <summary>
		/// Same lookup as CurrentGroupInfo, applied to the users grid; it follows the current row
		/// even when several rows are selected.
		/// </summary>
		public UserInfo CurrentUserInfo
		{
			get
			{
				if (this.dgUserInfos.CurrentRow == null ||
					this.dgUserInfos.CurrentRow.DataBoundItem == null)
				{
					return null;
				}

				var rowView = this.dgUserInfos.CurrentRow.DataBoundItem as DataRowView;

				if (rowView == null)
				{
					return null;
				}

				var info = new UserInfo(rowView.Row);
				return info;
			}
		}

		/// <summary>
		/// Wraps every selected user row that is bound to a DataRowView, in SelectedRows order;
		/// unbound rows are skipped, and with no selection the result is an empty array.
		/// </summary>
		public UserInfo[] CurrentUserInfos
		{
			get
			{
				return dgUserInfos.SelectedRows
					.Cast<DataGridViewRow>()
					.Select(r => r.DataBoundItem as DataRowView)
					.Where(r => r != null)
					.Select(r => new UserInfo((DataRow)r.Row))
					.ToArray();
			}
		}

		/// <summary>
		/// The table bound to the grid by RefreshGroupInfos; null before the first refresh or if
		/// the grid is bound to something else.
		/// </summary>
		public DataTable GroupInfos
		{
			get
			{
				return (this.dgGroupInfos.DataSource as DataTable);
			}
		}

		public DataTable RoleInfos
		{
			get
			{
				return (this.dgRoleInfos.DataSource as DataTable);
			}
		}

		public DataTable UserInfos
		{
			get
			{
				return (this.dgUserInfos.DataSource as DataTable);
			}
		}

		protected override string PlacementID
		{
			get
			{
				return DefaultPlacementID;
			}
		}
		#endregion

		#region EventHandlers

		/// <summary>
		/// Delete acts on the active tab: index 0 deletes the current user, 1 the current group,
		/// and any other index the current role. Each delete asks for confirmation first.
		/// </summary>
		private void FrmSecurityManagement_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				if (this.tabControl.SelectedIndex == 0)
				{
					DeleteUserInfo();
				}
				else if (this.tabControl.SelectedIndex == 1)
				{
					DeleteGroupInfo();
				}
				else
				{
					DeleteRoleInfo();
				}
			}
		}

		/// <summary>
		/// Applied on Shown rather than in the constructor, because the tab control is only built
		/// later by DoInitializeComponent.
		/// </summary>
		private void FrmSecurityManagement_Shown(object sender, EventArgs e)
		{
			this.tabControl.SelectedIndex = this.tabIndex;
		}

		/// <summary>
		/// New groups are blocked while the data source is expired. The new row is detached and
		/// only added to the table after OK, so a cancelled dialog leaves the grid untouched.
		/// </summary>
		private void butAddGroupInfo_Click(object sender, EventArgs e)
		{
			if (this.manager.IsDataSourceExpired)
			{
				UIManager.ShowExpiredSubscriptionMessage();
				return;
			}

			var info = new GroupInfo(this.GroupInfos.NewRow());
			info.ID = Guid.NewGuid();

			using (var form = new FrmGroupInfo(info))
			{
				if (form.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
				{
					return;
				}
				// The row joins the bound table before saving, so it shows even if the save fails;
				// the refresh below then reloads from the manager.
				this.GroupInfos.Rows.Add(info.DataRow);

				var groupNameSelected = info.Name;

				var result = this.manager.SaveGroupInfo(info);
				ProcessSaveGroup(info, result);

				// Refreshing restores the previously selected ID, so the new group is selected
				// afterwards by name; the rights dialog that follows works on whatever row ends up
				// current.
				this.RefreshGroupInfos(true);

				DataGridViewHelper.SelectRow(this.dgGroupInfos, "Name", groupNameSelected);

				this.AssignGroupInfoRights();
			}
		}

		/// <summary>
		/// A new role gets a fresh ID and a serialized default CustomSecurity, and starts with an
		/// empty list of assigned IDs.
		/// </summary>
		private void butAddRoleInfo_Click(object sender, EventArgs e)
		{
			if (this.manager.IsDataSourceExpired)
			{
				UIManager.ShowExpiredSubscriptionMessage();
				return;
			}

			var row = this.RoleInfos.NewRow();

			var info = new RoleInfo(row);
			info.ID = Guid.NewGuid();

			var customSecurity = new CustomSecurity(false);
			info.CustomSecurity = SerializationManager.SaveObjectToString(customSecurity);

			using (var form = new FrmRoleInfo(info, new Guid[0]))
			{
				form.Initialize(this.manager);

				if (form.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
				{
					return;
				}

				// Added only after OK, so cancelling leaves the table unchanged.
				this.RoleInfos.Rows.Add(row);

				var roleNameSelected = info.Name;

				// Saves the role together with the user and group IDs picked in the dialog.
				var result = this.manager.SaveRoleInfo(info, form.UserGroupInfos);
				ProcessSaveRole(info, result);

				this.RefreshRoleInfos(true);

				DataGridViewHelper.SelectRow(this.dgRoleInfos, "Name", roleNameSelected);
			}
		}

		/// <summary>
		/// The user-count limit is checked before expiry, so at the limit only that message is
		/// shown.
		/// </summary>
		private void butAddUserInfo_Click(object sender, EventArgs e)
		{
			if (this.manager.IsMaximumUserReached)
			{
				UIManager.ShowMessage(MsgResources.YouHaveReachedTheMaximumUserCount);
				return;
			}

			if (this.manager.IsDataSourceExpired)
			{
				UIManager.ShowExpiredSubscriptionMessage();
				return;
			}

			var row = this.UserInfos.NewRow();

			var info = new UserInfo(row);
			info.ID = Guid.NewGuid();

			// The first configured user template, if any, seeds the administrator flag and custom
			// security XML; with no template the new user keeps the row defaults.
			var template = OptionManager.Options.UserTemplatesArray.FirstOrDefault();

			if (template != null)
			{
				info.IsAdministrator = template.IsAdministrator;

				if (template.CustomSecurity != null)
				{
					info.CustomSecurity = template.CustomSecurity.ToXml();
				}
			}

			// The manager supplies the dialog; true marks it as a new user and the empty array
			// means no groups are preselected.
			using (var form = this.manager.CreateUserInfoForm(info, true, new Guid[0]))
			{
				form.Initialize(this.manager);

				if (form.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
				{
					return;
				}

				this.UserInfos.Rows.Add(row);

				var userNameSelected = info.Name;
				var sqlServerAdvanceCustomData = new SecuritySubDataSource.SaveUserInfoAdvancedCustomData(form.CreateSQLServerLogin,
					form.IntegratedSecurity);
				// The add path passes false and the password typed in the dialog, while the edit
				// paths pass true and null, leaving the password alone.
				var result = this.manager.SaveUserInfo(info, false, form.Password, sqlServerAdvanceCustomData,
					form.UserGroupInfos);
				ProcessSaveUser(info, result);

				this.RefreshUserInfos(true);

				DataGridViewHelper.SelectRow(this.dgUserInfos, "Name", userNameSelected);
			}
		}

		private void butAssignRights_Click(object sender, EventArgs e)
		{
			this.AssignGroupInfoRights();
		}

		private void butAssignRoles_Click(object sender, EventArgs e)
		{
			this.AssignRoleInfos();
		}

		/// <summary>
		/// Needs at least one selected row; the toolbar button itself is only enabled with two or
		/// more.
		/// </summary>
		private void butBatchEditUserInfo_Click(object sender, EventArgs e)
		{
			var users = this.CurrentUserInfos;

			if (users.Length == 0)
			{
				return;
			}

			using (var form = new FrmUserInfoBatchEdit(users))
			{
				if (form.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
				{
					// The dialog changes the UserInfo objects in place; each is then saved with
					// its current group membership, read back from the manager, so membership is
					// re-saved unchanged. A failure on one user shows an error and the loop goes
					// on.
					users.ForEach(userInfo =>
									{
										var result = this.manager.SaveUserInfo(userInfo, true, null,
											new SecuritySubDataSource.SaveUserInfoAdvancedCustomData(
												false, false), this.manager.GetUserGroupInfos(userInfo.ID));

										ProcessSaveUser(userInfo, result);
									});

					this.RefreshUserInfos(true);
				}
			}
		}

		/// <summary>
		/// Works on the current row only; a false result from ResetPassword shows an error, and
		/// nothing is logged either way.
		/// </summary>
		private void butChangePassword_Click(object sender, EventArgs e)
		{
			var info = this.CurrentUserInfo;

			if (info == null)
			{
				return;
			}

			using (var form = new FrmResetPassword())
			{
				if (form.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
				{
					if (!this.manager.ResetPassword(info.Name, form.NewPassword))
					{
						UIManager.ShowErrorMessage(MsgResources.UnableToChangeTheUserPassword);
					}
				}
			}
		}

		private void butDeleteGroupInfo_Click(object sender, EventArgs e)
		{
			this.DeleteGroupInfo();
		}

		private void butDeleteRoleInfo_Click(object sender, EventArgs e)
		{
			this.DeleteRoleInfo();
		}

		private void butDeleteUserInfo_Click(object sender, EventArgs e)
		{
			this.DeleteUserInfo();
		}

		/// <summary>
		/// The dialog edits the same GroupInfo that is later saved, so cancelling returns before
		/// anything reaches the manager.
		/// </summary>
		private void butEditGroupInfo_Click(object sender, EventArgs e)
		{
			var info = this.CurrentGroupInfo;

			if (info == null)
			{
				return;
			}

			using (var form = new FrmGroupInfo(info))
			{
				if (form.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
				{
					return;
				}

				var result = this.manager.SaveGroupInfo(info);

				ProcessSaveGroup(info, result);

				this.RefreshGroupInfos(true);
			}
		}

		private void butEditRoleInfo_Click(object sender, EventArgs e)
		{
			var info = this.CurrentRoleInfo;

			if (info == null)
			{
				return;
			}

			// The role's existing assignments are loaded by its ID so the dialog can show them.
			var id = info.ID;

			using (var form = new FrmRoleInfo(info, this.manager.GetUserGroupInfos(id)))
			{
				form.Initialize(this.manager);

				if (form.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
				{
					return;
				}

				var result = this.manager.SaveRoleInfo(info, form.UserGroupInfos);
				ProcessSaveRole(info, result);

				this.RefreshRoleInfos(true);
			}
		}

		private void butEditUserInfo_Click(object sender, EventArgs e)
		{
			var info = this.CurrentUserInfo;

			if (info == null)
			{
				return;
			}

			var id = info.ID;

			// Unlike the add path, this dialog comes from the connection's data source rather than
			// from the manager, with false marking an existing user.
			using (var form = ConnectionManager.DataSource.Security.CreateUserInfoForm(info, false, this.manager.GetUserGroupInfos(id)))
			{
				form.Initialize(this.manager);

				if (form.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
				{
					return;
				}

				var sqlServerAdvanceCustomData = new SecuritySubDataSource.SaveUserInfoAdvancedCustomData(form.CreateSQLServerLogin, form.IntegratedSecurity);
				var result = this.manager.SaveUserInfo(info, true, null, sqlServerAdvanceCustomData, form.UserGroupInfos);
				ProcessSaveUser(info, result);

				this.RefreshUserInfos(true);
			}
		}

		private void butRefreshGroupInfo_Click(object sender, EventArgs e)
		{
			this.RefreshGroupInfos(true);
		}

		private void butRefreshRoleInfo_Click(object sender, EventArgs e)
		{
			this.RefreshRoleInfos(true);
		}

		private void butRefreshUserInfo_Click(object sender, EventArgs e)
		{
			this.RefreshUserInfos(true);
		}

		/// <summary>
		/// Shared by all three grids; any move of the current cell re-evaluates every toolbar.
		/// </summary>
		private void dgDataGridView_CurrentCellChanged(object sender, EventArgs e)
		{
			this.SetControlStates();
		}

		/// <summary>
		/// An attached handler that does nothing keeps the grid from showing its default data-error
		/// dialog.
		/// </summary>
		private void dgDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		/// <summary>
		/// Double-click goes through PerformClick, so it does nothing while the edit button is
		/// disabled.
		/// </summary>
		private void dgGroupInfos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			this.butEditGroupInfo.PerformClick();
		}

		private void dgRoleInfos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			this.butEditRoleInfo.PerformClick();
		}

		private void dgUserInfos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			this.butEditUserInfo.PerformClick();
		}

		/// <summary>
		/// False shows an error, Inserted and Updated write the matching log entry, and any other
		/// result is ignored.
		/// </summary>
		private static void ProcessSaveGroup(GroupInfo groupInfo, SaveDataRowResult saveDataRowResult)
		{
			switch (saveDataRowResult)
			{
				case SaveDataRowResult.False:
					UIManager.ShowErrorMessage(MsgResources.UnableToSaveGroup);
					break;
				case SaveDataRowResult.Inserted:
					LogManager.LogGroupAdded(groupInfo);
					break;
				case SaveDataRowResult.Updated:
					LogManager.LogGroupEdited(groupInfo);
					break;
			}
		}

		private static void ProcessSaveRole(RoleInfo roleInfo, SaveDataRowResult saveDataRowResult)
		{
			switch (saveDataRowResult)
			{
				case SaveDataRowResult.False:
					UIManager.ShowErrorMessage(MsgResources.UnableToSaveRole);
					break;
				case SaveDataRowResult.Inserted:
					LogManager.LogRoleAdded(roleInfo);
					break;
				case SaveDataRowResult.Updated:
					LogManager.LogRoleEdited(roleInfo);
					break;
			}
		}

		/// <summary>
		/// Same mapping as ProcessSaveGroup for users; it is public and static, so it can also be
		/// called from outside this form.
		/// </summary>
		public static void ProcessSaveUser(UserInfo userInfo, SaveDataRowResult saveDataRowResult)
		{
			switch (saveDataRowResult)
			{
				case SaveDataRowResult.False:
					UIManager.ShowErrorMessage(MsgResources.UnableToSaveUser);
					break;
				case SaveDataRowResult.Inserted:
					LogManager.LogUserAdded(userInfo, null);
					break;
				case SaveDataRowResult.Updated:
					LogManager.LogUserEdited(userInfo);
					break;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// The groups grid is not reloaded on OK, only the users grid.
		/// </summary>
		private void AssignGroupInfoRights()
		{
			var groupInfo = this.CurrentGroupInfo;

			if (groupInfo == null)
			{
				return;
			}

			using (var form = new FrmGroupInfoAssign(groupInfo))
			{
				form.Initialize(this.manager);

				if (form.ShowDialog(this) == DialogResult.OK)
				{
					this.RefreshUserInfos(true);
				}
			}
		}

		/// <summary>
		/// Both grids are reloaded on OK, since role assignments change what the users grid shows.
		/// </summary>
		private void AssignRoleInfos()
		{
			var info = this.CurrentRoleInfo;

			if (info == null)
			{
				return;
			}

			using (var form = new FrmRoleInfoAssign(info))
			{
				form.Initialize(this.manager);

				if (form.ShowDialog(this) == DialogResult.OK)
				{
					this.RefreshRoleInfos(true);
					this.RefreshUserInfos(true);
				}
			}
		}

		private void DeleteGroupInfo()
		{
			var groupInfo = this.CurrentGroupInfo;

			if (groupInfo == null)
			{
				return;
			}

			if (UIManager.ShowYesNoQuestionMessage(String.Format(MsgResources.DoYouReallyWantToDeleteTheGroupX, groupInfo.Name)) != DialogResult.Yes)
			{
				return;
			}

			// A deletion is logged only when the manager reports success, but the grid is
			// refreshed either way so it matches the store.
			if (this.manager.DeleteGroupInfo(groupInfo.ID.ToGuid()))
			{
				LogManager.LogGroupDeleted(groupInfo);
			}

			this.RefreshGroupInfos(true);
		}

		private void DeleteRoleInfo()
		{
			var info = this.CurrentRoleInfo;

			if (info == null)
			{
				return;
			}

			if (UIManager.ShowYesNoQuestionMessage(string.Format(MsgResources.DoYouReallyWantToDeleteTheRoleX, info.Name)) != DialogResult.Yes)
			{
				return;
			}

			if (this.manager.DeleteRoleInfo(info.ID))
			{
				LogManager.LogRoleDeleted(info);
			}
			this.RefreshRoleInfos(true);
		}

		private void DeleteUserInfo()
		{
			var info = this.CurrentUserInfo;

			if (info == null)
			{
				return;
			}

			var dialogResult = UIManager.ShowYesNoQuestionMessage(string.Format(MsgResources.DoYouReallyWantToDeleteTheUserX, info.Name));

			if (dialogResult != DialogResult.Yes)
			{
				return;
			}

			if (this.manager.DeleteUserInfo(info))
			{
				LogManager.LogUserDeleted(info);
			}

			this.RefreshUserInfos(true);
		}

		/// <summary>
		/// forceRefresh clears the connection cache first; Initialize passes false to use cached
		/// data. Sort and selected ID are captured before rebinding and reapplied after, because
		/// the new table replaces every row; if the old ID is gone, SelectRow finds nothing to
		/// select.
		/// </summary>
		private void RefreshGroupInfos(bool forceRefresh)
		{
			if (forceRefresh)
			{
				ConnectionManager.ResetCache();
			}

			var sortColumn = this.dgGroupInfos.SortedColumn;
			var sortOrder = this.dgGroupInfos.SortOrder;

			var guid = DataGridViewHelper.GetSelectedDataRowViewValueAsGuid(this.dgGroupInfos, "ID");

			this.dgGroupInfos.DataSource = this.manager.GetAllGroupInfos();
			DataGridViewHelper.Sort(this.dgGroupInfos, sortColumn, sortOrder);

			DataGridViewHelper.SelectRow(this.dgGroupInfos, "ID", guid);

			this.SetControlStates();
		}

		/// <summary>
		/// Same reload sequence as RefreshGroupInfos, for roles.
		/// </summary>
		private void RefreshRoleInfos(bool forceRefresh)
		{
			if (forceRefresh)
			{
				ConnectionManager.ResetCache();
			}

			var sortColumn = this.dgRoleInfos.SortedColumn;
			var sortOrder = this.dgRoleInfos.SortOrder;

			var guid = DataGridViewHelper.GetSelectedDataRowViewValueAsGuid(this.dgRoleInfos, "ID");

			this.dgRoleInfos.DataSource = this.manager.GetAllRoleInfos();
			DataGridViewHelper.Sort(this.dgRoleInfos, sortColumn, sortOrder);

			DataGridViewHelper.SelectRow(this.dgRoleInfos, "ID", guid);

			this.SetControlStates();
		}

		private void RefreshUserInfos(bool forceRefresh)
		{
			if (forceRefresh)
			{
				ConnectionManager.ResetCache();
			}

			var sortColumn = this.dgUserInfos.SortedColumn;
			var sortOrder = this.dgUserInfos.SortOrder;

			var guid = DataGridViewHelper.GetSelectedDataRowViewValueAsGuid(this.dgUserInfos, "ID");
			// false is passed to GetAllUserInfos on every refresh.
			this.dgUserInfos.DataSource = this.manager.GetAllUserInfos(false);
			DataGridViewHelper.Sort(this.dgUserInfos, sortColumn, sortOrder);

			DataGridViewHelper.SelectRow(this.dgUserInfos, "ID", guid);

			this.SetControlStates();
		}

		/// <summary>
		/// Call once after construction and before showing. The manager is stored first because the
		/// refreshes below call SetControlStates, which reads it. Users and groups always load;
		/// roles load only when supported, otherwise their tab is removed and disposed.
		/// </summary>
		public void Initialize(ISecurityManager securityManager)
		{
			this.manager = securityManager;

			this.RefreshUserInfos(false);
			this.RefreshGroupInfos(false);

			UIManager.InitializeUserInfoDataGridView(this.dgUserInfos);
			UIManager.InitializeGroupInfoDataGridView(this.dgGroupInfos);

			// Multiple selection lets CurrentUserInfos return several rows for batch editing.
			this.dgUserInfos.MultiSelect = true;
			
			if (securityManager.IsRoleSupported)
			{
				this.RefreshRoleInfos(false);
				UIManager.InitializeRoleInfoDataGridView(this.dgRoleInfos);
			}
			else
			{
				this.tabControl.TabPages.Remove(this.tpRoles);
				this.tpRoles.Dispose();
				this.tpRoles = null;
			}
		}

		/// <summary>
		/// Builds the controls, lets Escape close the form, styles the three toolbars and registers
		/// three hidden typed sequences that open a data inspector.
		/// </summary>
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();

			this.InitializeComponent();

			this.CloseOnEscape = true;

			UIManager.ApplyStyle(this.tsUserInfo);
			UIManager.ApplyStyle(this.tsGroupInfo);
			UIManager.ApplyStyle(this.tsRoleInfo);

			SecretKey.RegisterKeySequence(
				new SecretKeyHelper.HiddenKeys("USER", "Show the user dataset", SecretKeyUser));

			SecretKey.RegisterKeySequence(
				new SecretKeyHelper.HiddenKeys("ROLE", "Show the role dataset", SecretKeyRole));

			SecretKey.RegisterKeySequence(
				new SecretKeyHelper.HiddenKeys("GROUP", "Show the group dataset", SecretKeyGroup));

		}

		/// <summary>
		/// Shows a copy of the group table in a separate non-modal inspector; copying leaves the
		/// bound table untouched and lets the copy join the new DataSet whatever set the original
		/// belongs to.
		/// </summary>
		private void SecretKeyGroup(object sender, EventArgs eventArgs)
		{
			var frm = new Dialogs.FrmDataSetInspector();
			var ds = new DataSet();
			ds.Tables.Add(GroupInfos.Copy());
			frm.DataSet = ds;
			frm.Show();
		}

		private void SecretKeyRole(object sender, EventArgs eventArgs)
		{
			var frm = new Dialogs.FrmDataSetInspector();
			var ds = new DataSet();
			ds.Tables.Add(RoleInfos.Copy());
			frm.DataSet = ds;
			frm.Show();
		}

		private void SecretKeyUser(object sender, EventArgs eventArgs)
		{
			var frm = new Dialogs.FrmDataSetInspector();
			var ds = new DataSet();
			ds.Tables.Add(UserInfos.Copy());
			frm.DataSet = ds;
			frm.Show();
		}

		/// <summary>
		/// Change-password items show only when the manager allows resets. With three users
		/// selected, batch edit is enabled while edit and delete are disabled; with one, the
		/// reverse. Group and role buttons depend only on having a current row.
		/// </summary>
		private void SetControlStates()
		{
			this.butChangePassword.Visible = this.manager.IsResetPasswordAllowed;
			this.sepChangePassword.Visible = this.manager.IsResetPasswordAllowed;

			var userInfo = this.CurrentUserInfo;

			var nbSelected = dgUserInfos.SelectedRows.Count;

			this.butBatchEditUserInfo.Enabled = nbSelected > 1;
			this.butDeleteUserInfo.Enabled = userInfo != null && nbSelected == 1;
			this.butEditUserInfo.Enabled = userInfo != null && nbSelected == 1;

			var groupInfo = this.CurrentGroupInfo;

			this.butDeleteGroupInfo.Enabled = groupInfo != null;
			this.butEditGroupInfo.Enabled = groupInfo != null;
			this.butAssignRights.Enabled = groupInfo != null;

			var roleInfo = this.CurrentRoleInfo;

			this.butDeleteRoleInfo.Enabled = roleInfo != null;
			this.butEditRoleInfo.Enabled = roleInfo != null;
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the designer container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: pages are added as users, groups, roles, the order that tabIndex and
		/// the Delete key rely on. The close button returns OK and is the accept button, so Enter
		/// closes the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.butClose = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tpUsers = new System.Windows.Forms.TabPage();
			this.tsUserInfo = new Daldevel.RemoteDesktopManager.Controls.ToolStripEx();
			this.butAddUser = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.butEditUserInfo = new System.Windows.Forms.ToolStripButton();
			this.butBatchEditUserInfo = new System.Windows.Forms.ToolStripButton();
			this.butDeleteUserInfo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.butChangePassword = new System.Windows.Forms.ToolStripButton();
			this.sepChangePassword = new System.Windows.Forms.ToolStripSeparator();
			this.butRefreshUserInfo = new System.Windows.Forms.ToolStripButton();
			this.dgUserInfos = new System.Windows.Forms.DataGridView();
			this.tpSecurityGroups = new System.Windows.Forms.TabPage();
			this.tsGroupInfo = new Daldevel.RemoteDesktopManager.Controls.ToolStripEx();
			this.butAddSecurityGroup = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.butEditGroupInfo = new System.Windows.Forms.ToolStripButton();
			this.butAssignRights = new System.Windows.Forms.ToolStripButton();
			this.butDeleteGroupInfo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.butRefreshGroupInfo = new System.Windows.Forms.ToolStripButton();
			this.dgGroupInfos = new System.Windows.Forms.DataGridView();
			this.tpRoles = new System.Windows.Forms.TabPage();
			this.dgRoleInfos = new System.Windows.Forms.DataGridView();
			this.tsRoleInfo = new Daldevel.RemoteDesktopManager.Controls.ToolStripEx();
			this.butAddRoleInfo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.butEditRoleInfo = new System.Windows.Forms.ToolStripButton();
			this.butAssignRoles = new System.Windows.Forms.ToolStripButton();
			this.butDeleteRoleInfo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.butRefreshRoleInfo = new System.Windows.Forms.ToolStripButton();
			this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
			this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
			this.tabControl.SuspendLayout();
			this.tpUsers.SuspendLayout();
			this.tsUserInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgUserInfos)).BeginInit();
			this.tpSecurityGroups.SuspendLayout();
			this.tsGroupInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgGroupInfos)).BeginInit();
			this.tpRoles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgRoleInfos)).BeginInit();
			this.tsRoleInfo.SuspendLayout();
			this.horizontalPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// butClose
			// 
			this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butClose.Location = new System.Drawing.Point(554, 6);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(75, 26);
			this.butClose.TabIndex = 4;
			this.butClose.Text = "Close";
			this.butClose.UseVisualStyleBackColor = true;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.tpUsers);
			this.tabControl.Controls.Add(this.tpSecurityGroups);
			this.tabControl.Controls.Add(this.tpRoles);
			this.tabControl.Location = new System.Drawing.Point(5, 62);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(631, 377);
			this.tabControl.TabIndex = 7;
			// 
			// tpUsers
			// 
			this.tpUsers.Controls.Add(this.tsUserInfo);
			this.tpUsers.Controls.Add(this.dgUserInfos);
			this.tpUsers.Location = new System.Drawing.Point(4, 22);
			this.tpUsers.Name = "tpUsers";
			this.tpUsers.Padding = new System.Windows.Forms.Padding(4);
			this.tpUsers.Size = new System.Drawing.Size(623, 351);
			this.tpUsers.TabIndex = 3;
			this.tpUsers.Text = "Users";
			this.tpUsers.UseVisualStyleBackColor = true;
			// 
			// tsUserInfo
			// 
			this.tsUserInfo.ClickThrough = true;
			this.tsUserInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.butAddUser,
			this.toolStripSeparator3,
			this.butEditUserInfo,
			this.butBatchEditUserInfo,
			this.butDeleteUserInfo,
			this.toolStripSeparator1,
			this.butChangePassword,
			this.sepChangePassword,
			this.butRefreshUserInfo});
			this.tsUserInfo.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.tsUserInfo.Location = new System.Drawing.Point(4, 4);
			this.tsUserInfo.Name = "tsUserInfo";
			this.tsUserInfo.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.tsUserInfo.Size = new System.Drawing.Size(615, 25);
			this.tsUserInfo.TabIndex = 7;
			this.tsUserInfo.Text = "toolStrip1";
			// 
			// butAddUser
			// 
			this.butAddUser.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.NewSmall;
			this.butAddUser.Name = "butAddUser";
			this.butAddUser.Size = new System.Drawing.Size(75, 22);
			this.butAddUser.Text = "Add User";
			this.butAddUser.Click += new System.EventHandler(this.butAddUserInfo_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// butEditUserInfo
			// 
			this.butEditUserInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butEditUserInfo.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEditSmall;
			this.butEditUserInfo.Name = "butEditUserInfo";
			this.butEditUserInfo.Size = new System.Drawing.Size(23, 22);
			this.butEditUserInfo.Text = "Edit User";
			this.butEditUserInfo.Click += new System.EventHandler(this.butEditUserInfo_Click);
			// 
			// butBatchEditUserInfo
			// 
			this.butBatchEditUserInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butBatchEditUserInfo.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEditBatchLarge;
			this.butBatchEditUserInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butBatchEditUserInfo.Name = "butBatchEditUserInfo";
			this.butBatchEditUserInfo.Size = new System.Drawing.Size(23, 22);
			this.butBatchEditUserInfo.Text = "Batch Edit";
			this.butBatchEditUserInfo.Click += new System.EventHandler(this.butBatchEditUserInfo_Click);
			// 
			// butDeleteUserInfo
			// 
			this.butDeleteUserInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butDeleteUserInfo.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
			this.butDeleteUserInfo.Name = "butDeleteUserInfo";
			this.butDeleteUserInfo.Size = new System.Drawing.Size(23, 22);
			this.butDeleteUserInfo.Text = "Delete User";
			this.butDeleteUserInfo.Click += new System.EventHandler(this.butDeleteUserInfo_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// butChangePassword
			// 
			this.butChangePassword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butChangePassword.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonChangePasswordSmall;
			this.butChangePassword.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butChangePassword.Name = "butChangePassword";
			this.butChangePassword.Size = new System.Drawing.Size(23, 22);
			this.butChangePassword.Text = "Change password";
			this.butChangePassword.Click += new System.EventHandler(this.butChangePassword_Click);
			// 
			// sepChangePassword
			// 
			this.sepChangePassword.Name = "sepChangePassword";
			this.sepChangePassword.Size = new System.Drawing.Size(6, 25);
			// 
			// butRefreshUserInfo
			// 
			this.butRefreshUserInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butRefreshUserInfo.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRefreshSmall;
			this.butRefreshUserInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butRefreshUserInfo.Name = "butRefreshUserInfo";
			this.butRefreshUserInfo.Size = new System.Drawing.Size(23, 22);
			this.butRefreshUserInfo.Text = "Refresh Users";
			this.butRefreshUserInfo.Click += new System.EventHandler(this.butRefreshUserInfo_Click);
			// 
			// dgUserInfos
			// 
			this.dgUserInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgUserInfos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgUserInfos.Location = new System.Drawing.Point(4, 32);
			this.dgUserInfos.Name = "dgUserInfos";
			this.dgUserInfos.Size = new System.Drawing.Size(615, 315);
			this.dgUserInfos.TabIndex = 0;
			this.dgUserInfos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgUserInfos_CellDoubleClick);
			this.dgUserInfos.CurrentCellChanged += new System.EventHandler(this.dgDataGridView_CurrentCellChanged);
			this.dgUserInfos.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgDataGridView_DataError);
			// 
			// tpSecurityGroups
			// 
			this.tpSecurityGroups.Controls.Add(this.tsGroupInfo);
			this.tpSecurityGroups.Controls.Add(this.dgGroupInfos);
			this.tpSecurityGroups.Location = new System.Drawing.Point(4, 22);
			this.tpSecurityGroups.Name = "tpSecurityGroups";
			this.tpSecurityGroups.Padding = new System.Windows.Forms.Padding(4);
			this.tpSecurityGroups.Size = new System.Drawing.Size(623, 351);
			this.tpSecurityGroups.TabIndex = 4;
			this.tpSecurityGroups.Text = "Security Groups";
			this.tpSecurityGroups.UseVisualStyleBackColor = true;
			// 
			// tsGroupInfo
			// 
			this.tsGroupInfo.ClickThrough = true;
			this.tsGroupInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.butAddSecurityGroup,
			this.toolStripSeparator4,
			this.butEditGroupInfo,
			this.butAssignRights,
			this.butDeleteGroupInfo,
			this.toolStripSeparator2,
			this.butRefreshGroupInfo});
			this.tsGroupInfo.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.tsGroupInfo.Location = new System.Drawing.Point(4, 4);
			this.tsGroupInfo.Name = "tsGroupInfo";
			this.tsGroupInfo.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.tsGroupInfo.Size = new System.Drawing.Size(615, 25);
			this.tsGroupInfo.TabIndex = 9;
			this.tsGroupInfo.Text = "toolStrip1";
			// 
			// butAddSecurityGroup
			// 
			this.butAddSecurityGroup.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.NewSmall;
			this.butAddSecurityGroup.Name = "butAddSecurityGroup";
			this.butAddSecurityGroup.Size = new System.Drawing.Size(130, 22);
			this.butAddSecurityGroup.Text = "Add Security Group";
			this.butAddSecurityGroup.Click += new System.EventHandler(this.butAddGroupInfo_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// butEditGroupInfo
			// 
			this.butEditGroupInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butEditGroupInfo.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEditSmall;
			this.butEditGroupInfo.Name = "butEditGroupInfo";
			this.butEditGroupInfo.Size = new System.Drawing.Size(23, 22);
			this.butEditGroupInfo.Text = "Edit Security Group";
			this.butEditGroupInfo.Click += new System.EventHandler(this.butEditGroupInfo_Click);
			// 
			// butAssignRights
			// 
			this.butAssignRights.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butAssignRights.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonUsersSmall;
			this.butAssignRights.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butAssignRights.Name = "butAssignRights";
			this.butAssignRights.Size = new System.Drawing.Size(23, 22);
			this.butAssignRights.Text = "Assign rights";
			this.butAssignRights.Click += new System.EventHandler(this.butAssignRights_Click);
			// 
			// butDeleteGroupInfo
			// 
			this.butDeleteGroupInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butDeleteGroupInfo.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
			this.butDeleteGroupInfo.Name = "butDeleteGroupInfo";
			this.butDeleteGroupInfo.Size = new System.Drawing.Size(23, 22);
			this.butDeleteGroupInfo.Text = "Delete Security Group";
			this.butDeleteGroupInfo.Click += new System.EventHandler(this.butDeleteGroupInfo_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// butRefreshGroupInfo
			// 
			this.butRefreshGroupInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butRefreshGroupInfo.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRefreshSmall;
			this.butRefreshGroupInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butRefreshGroupInfo.Name = "butRefreshGroupInfo";
			this.butRefreshGroupInfo.Size = new System.Drawing.Size(23, 22);
			this.butRefreshGroupInfo.Text = "Refresh Security Groups";
			this.butRefreshGroupInfo.Click += new System.EventHandler(this.butRefreshGroupInfo_Click);
			// 
			// dgGroupInfos
			// 
			this.dgGroupInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgGroupInfos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgGroupInfos.Location = new System.Drawing.Point(4, 32);
			this.dgGroupInfos.Name = "dgGroupInfos";
			this.dgGroupInfos.Size = new System.Drawing.Size(615, 315);
			this.dgGroupInfos.TabIndex = 0;
			this.dgGroupInfos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGroupInfos_CellDoubleClick);
			this.dgGroupInfos.CurrentCellChanged += new System.EventHandler(this.dgDataGridView_CurrentCellChanged);
			this.dgGroupInfos.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgDataGridView_DataError);
			// 
			// tpRoles
			// 
			this.tpRoles.Controls.Add(this.dgRoleInfos);
			this.tpRoles.Controls.Add(this.tsRoleInfo);
			this.tpRoles.Location = new System.Drawing.Point(4, 22);
			this.tpRoles.Name = "tpRoles";
			this.tpRoles.Padding = new System.Windows.Forms.Padding(4);
			this.tpRoles.Size = new System.Drawing.Size(623, 351);
			this.tpRoles.TabIndex = 5;
			this.tpRoles.Text = "Roles";
			this.tpRoles.UseVisualStyleBackColor = true;
			// 
			// dgRoleInfos
			// 
			this.dgRoleInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgRoleInfos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgRoleInfos.Location = new System.Drawing.Point(4, 32);
			this.dgRoleInfos.Name = "dgRoleInfos";
			this.dgRoleInfos.Size = new System.Drawing.Size(615, 315);
			this.dgRoleInfos.TabIndex = 0;
			this.dgRoleInfos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgRoleInfos_CellDoubleClick);
			this.dgRoleInfos.CurrentCellChanged += new System.EventHandler(this.dgDataGridView_CurrentCellChanged);
			this.dgRoleInfos.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgDataGridView_DataError);
			// 
			// tsRoleInfo
			// 
			this.tsRoleInfo.ClickThrough = true;
			this.tsRoleInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.butAddRoleInfo,
			this.toolStripSeparator5,
			this.butEditRoleInfo,
			this.butAssignRoles,
			this.butDeleteRoleInfo,
			this.toolStripSeparator7,
			this.butRefreshRoleInfo});
			this.tsRoleInfo.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.tsRoleInfo.Location = new System.Drawing.Point(4, 4);
			this.tsRoleInfo.Name = "tsRoleInfo";
			this.tsRoleInfo.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.tsRoleInfo.Size = new System.Drawing.Size(615, 25);
			this.tsRoleInfo.TabIndex = 9;
			this.tsRoleInfo.Text = "toolStrip1";
			// 
			// butAddRoleInfo
			// 
			this.butAddRoleInfo.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.NewSmall;
			this.butAddRoleInfo.Name = "butAddRoleInfo";
			this.butAddRoleInfo.Size = new System.Drawing.Size(75, 22);
			this.butAddRoleInfo.Text = "Add Role";
			this.butAddRoleInfo.Click += new System.EventHandler(this.butAddRoleInfo_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// butEditRoleInfo
			// 
			this.butEditRoleInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butEditRoleInfo.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEditSmall;
			this.butEditRoleInfo.Name = "butEditRoleInfo";
			this.butEditRoleInfo.Size = new System.Drawing.Size(23, 22);
			this.butEditRoleInfo.Text = "Edit Role";
			this.butEditRoleInfo.Click += new System.EventHandler(this.butEditRoleInfo_Click);
			// 
			// butAssignRoles
			// 
			this.butAssignRoles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butAssignRoles.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRolesSmall;
			this.butAssignRoles.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butAssignRoles.Name = "butAssignRoles";
			this.butAssignRoles.Size = new System.Drawing.Size(23, 22);
			this.butAssignRoles.Text = "Assign roles";
			this.butAssignRoles.Click += new System.EventHandler(this.butAssignRoles_Click);
			// 
			// butDeleteRoleInfo
			// 
			this.butDeleteRoleInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butDeleteRoleInfo.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
			this.butDeleteRoleInfo.Name = "butDeleteRoleInfo";
			this.butDeleteRoleInfo.Size = new System.Drawing.Size(23, 22);
			this.butDeleteRoleInfo.Text = "Delete Role";
			this.butDeleteRoleInfo.Click += new System.EventHandler(this.butDeleteRoleInfo_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// butRefreshRoleInfo
			// 
			this.butRefreshRoleInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.butRefreshRoleInfo.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRefreshSmall;
			this.butRefreshRoleInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.butRefreshRoleInfo.Name = "butRefreshRoleInfo";
			this.butRefreshRoleInfo.Size = new System.Drawing.Size(23, 22);
			this.butRefreshRoleInfo.Text = "Refresh Roles";
			this.butRefreshRoleInfo.Click += new System.EventHandler(this.butRefreshRoleInfo_Click);
			// 
			// freWizardHeader1
			// 
			this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSecurityGroupsLarge;
			this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
			this.freWizardHeader1.Name = "freWizardHeader1";
			this.freWizardHeader1.Size = new System.Drawing.Size(640, 61);
			this.freWizardHeader1.SubTitle = "Create, edit or delete users and security groups";
			this.freWizardHeader1.TabIndex = 13;
			this.freWizardHeader1.TabStop = false;
			this.freWizardHeader1.Title = "User and Security Management";
			// 
			// horizontalPanel1
			// 
			this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
			this.horizontalPanel1.Controls.Add(this.butClose);
			this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.horizontalPanel1.Location = new System.Drawing.Point(0, 442);
			this.horizontalPanel1.Name = "horizontalPanel1";
			this.horizontalPanel1.Size = new System.Drawing.Size(640, 38);
			this.horizontalPanel1.TabIndex = 14;
			// 
			// FrmSecurityManagement
			// 
			this.AcceptButton = this.butClose;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.freWizardHeader1);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.horizontalPanel1);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "FrmSecurityManagement";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager";
			this.Shown += new System.EventHandler(this.FrmSecurityManagement_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSecurityManagement_KeyDown);
			this.tabControl.ResumeLayout(false);
			this.tpUsers.ResumeLayout(false);
			this.tpUsers.PerformLayout();
			this.tsUserInfo.ResumeLayout(false);
			this.tsUserInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgUserInfos)).EndInit();
			this.tpSecurityGroups.ResumeLayout(false);
			this.tpSecurityGroups.PerformLayout();
			this.tsGroupInfo.ResumeLayout(false);
			this.tsGroupInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgGroupInfos)).EndInit();
			this.tpRoles.ResumeLayout(false);
			this.tpRoles.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgRoleInfos)).EndInit();
			this.tsRoleInfo.ResumeLayout(false);
			this.tsRoleInfo.PerformLayout();
			this.horizontalPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
