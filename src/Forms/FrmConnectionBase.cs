/*
 * Base form for editing a connection entry. It keeps the Connection being edited, builds
 * type-choice controls from connection type descriptors, and converts credential settings between
 * a mode combo box and the connection's credential fields. Subclasses supply the real controls by
 * overriding the virtual properties that return null here (CategoryTreeView, CredentialModeCombo,
 * CredentialSession, ImagePanel) and fill in hooks such as GetConnectionTypeDescriptors,
 * AddConnectionType, IsSelected and SetControlStates. RegisterDescriptors runs the descriptor
 * flow, and the Create methods record each control in internal lists whose Selected state feeds
 * ConnectionSubType, ConnectionTypeValue and SubMode. LoadCredentialsToControls and
 * SaveCredentialFromControls map modes to fixed identifier strings and back, and those strings
 * must match the ones in the CredentialConnectionID getter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.Utils;

using MessageBox = System.Windows.Forms.MessageBox;
using Connection = Daldevel.RemoteDesktopManager.Business.Connection;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmConnectionBase : FrmBorder
	{
		/// <summary>
		/// Panels registered through AddCategory; each is docked Fill and stored as the Tag of a
		/// category tree node so SelectFrame and SelectCategoryNode can find one from the other.
		/// </summary>
		private readonly List<Panel> frames;

		public Daldevel.RemoteDesktopManager.Business.Connection Connection { get; set; }

		public bool AllowMultiEntryList { get; set; }
		public virtual bool AllowChangeType
		{
			get { return true; }
		}

		/// <summary>
		/// Backing value for DisableChangeTypes; the Create methods do not copy it into new
		/// controls, so only controls already in the lists when the setter runs receive it.
		/// </summary>
		private bool disableChangeTypes = false;
		public virtual bool DisableChangeTypes
        {
            get
            {
                return disableChangeTypes;
            }
            // Pushes the new value to every selection and check box control created so far; set it
            // after the controls exist for it to reach them.
            set
            {
                disableChangeTypes = value;
                // propagate the state
                foreach (FreTypeDescriptorSelection freTypeDescriptorSelection in FreTypeDescriptorSelectionInternal)
                {
                    freTypeDescriptorSelection.DisableChangeTypes = value;
                }
                foreach (FreTypeDescriptorCheckBox freTypeDescriptorCheckBox in FreTypeDescriptorCheckBoxInternal)
                {
                    freTypeDescriptorCheckBox.DisableChangeTypes = value;
                }
            }
        }

		public object EditParameter { get; set; }

		public Connection InitialChild { get; set; }

		public bool IsTemplateMode
		{
			get { return ConnectionEditMode == ConnectionEditMode.Template; }
		}

		public bool IsViewMode
		{
			get { return ConnectionEditMode == ConnectionEditMode.View; }
		}

		public Connection NewChild { get; set; }

		private string previousConnectionSubType = null;
		private List<FreTypeDescriptorCheckBox> freTypeDescriptorCheckBoxInternal;
		private List<FreTypeDescriptorSelection> freTypeDescriptorSelectionInternal;
		public string PreviousConnectionSubType
		{
			get { return StringUtils.NullToEmpty(previousConnectionSubType); }
			set { previousConnectionSubType = value; }
		}

		/// <summary>
		/// False in the base form because CredentialModeCombo is null here; in a subclass every
		/// mode except SessionSpecific counts as using the credential repository.
		/// </summary>
		public bool UseCredentialRepository
		{
			get
			{
				if (this.CredentialModeCombo == null)
				{
					return false;
				}
				return Combo.GetValue<CredentialSourceMode>(this.CredentialModeCombo) != CredentialSourceMode.SessionSpecific;
			}
		}

		public bool ViewEmbedded { get; set; }

		public string ViewLogMessage { get; set; }
		public string ViewPrompt { get; set; }

		protected virtual TreeViewXP CategoryTreeView
		{
			get { return null; }
		}

		protected ConnectionEditMode ConnectionEditMode { get; set; }

		protected virtual string ConnectionSubType
		{
			// The first selected control in list order supplies the sub type; with no selection,
			// or no controls at all, the result is null.
			get
			{
                foreach (FreTypeDescriptorSelection descriptorSelection in FreTypeDescriptorSelectionInternal)
                {
                    if (descriptorSelection.Selected)
                    {
                        return descriptorSelection.TypeDescriptor.SubType;
                    }
                }

			    return null;
			}
		}

		protected object ConnectionTypeValue
		{
			// Same first-selected rule as ConnectionSubType, returning the descriptor's TypeValue
			// or null.
			get
			{
                foreach (FreTypeDescriptorSelection descriptorSelection in FreTypeDescriptorSelectionInternal)
                {
                    if (descriptorSelection.Selected)
                    {
                        return descriptorSelection.TypeDescriptor.TypeValue;
                    }
                }

			    return null;
			}
		}

		protected string CredentialConnectionGroup { get; set; }

		/// <summary>
		/// Getter: fixed modes return a constant identifier string, and SessionSpecific returns an
		/// empty string. Any other mode, such as CredentialEntry, falls past the switch and yields
		/// the ID of the item chosen in CredentialSession, or null when that combo is missing or
		/// has no selection.
		/// </summary>
		protected string CredentialConnectionID
		{
			get
			{
				switch (Combo.GetValue<CredentialSourceMode>(this.CredentialModeCombo))
				{
					case CredentialSourceMode.SessionSpecific:
						return string.Empty;

					case CredentialSourceMode.Embedded:
						return "0C0C8D0A-CE6D-40E7-84D0-343D488E2DBA";

					case CredentialSourceMode.MyDefault:
						return "9F3C3BCF-068A-4927-B996-CA52154CAE3B";

					case CredentialSourceMode.Inherited:
						return "1310CF82-6FAB-4B7A-9EEA-3E2E451CA2CF";

					case CredentialSourceMode.Parent:
						return "E2CC9029-CA3A-4308-BA54-16D5029BC8ED";

					case CredentialSourceMode.Personal:
						return "245A4245-48E7-4DF5-9C4C-11861D8E1F81";

					case CredentialSourceMode.None:
						return "B87B29D9-9239-4D7B-86D8-9B53DCD3BA9F";
				}

				if (this.CredentialSession == null)
				{
					return null;
				}

				if (this.CredentialSession.SelectedItem == null)
				{
					return null;
				}

				return ((Connection)this.CredentialSession.SelectedItem).ID.ToString();
			}
			// Setter: clears the session selection first, so an empty value or one that
			// Connection.IsStaticCredentialID accepts leaves nothing selected. Other values are
			// matched against item IDs case-insensitively by upper-casing both sides.
			set
			{
				if (this.CredentialSession == null)
				{
					return;
				}

				this.CredentialSession.SelectedIndex = -1;

				if (string.IsNullOrEmpty(value) || Connection.IsStaticCredentialID(value))
				{
					return;
				}

				foreach (Connection item in this.CredentialSession.Items)
				{
					if (item.ID.ToString().ToUpper() == value.ToUpper())
					{
						this.CredentialSession.SelectedItem = item;
						return;
					}
				}
				// Reached only when no item matched; the selection stays cleared, so saving
				// afterwards will not keep the old ID.
				UIManager.ShowValidationMessage(MsgResources.UnableToFindTheCredentialsSessionThisSettingWillBeLost);
			}
		}

		/// <summary>
		/// Records which credential ID the dynamic value was picked for; SaveCredentialFromControls
		/// drops the dynamic value and description when this no longer equals
		/// CredentialConnectionID.
		/// </summary>
		protected string CredentialDynamicConnectionID { get; set; }

		protected string CredentialDynamicDescription { get; set; }

		protected string CredentialDynamicValue { get; set; }

		/// <summary>
		/// Null in the base form; UseCredentialRepository checks for null before reading it.
		/// </summary>
		protected virtual ComboBox CredentialModeCombo
		{
			get { return null; }
		}

		/// <summary>
		/// Null in the base form; both accessors of CredentialConnectionID treat a null combo as
		/// having no selection.
		/// </summary>
		protected virtual ComboBox CredentialSession
		{
			get { return null; }
		}

		protected List<Panel> Frames
		{
			get { return frames; }
		}

		protected List<FreTypeDescriptorCheckBox> FreTypeDescriptorCheckBoxInternal
		{
			get { return freTypeDescriptorCheckBoxInternal; }
		}
        
        protected List<FreTypeDescriptorSelection> FreTypeDescriptorSelectionInternal
        {
            get { return freTypeDescriptorSelectionInternal; }
        }

		protected virtual FreConnectionImagePanel ImagePanel
		{
			get { return null; }
		}

		/// <summary>
		/// Group editing is off in view mode and in child mode.
		/// </summary>
		protected bool IsGroupEnabled
		{
			get { return (!IsViewMode) && ConnectionEditMode != ConnectionEditMode.Child; }
		}

		protected bool IsNew { get; set; }

		protected bool Loading { get; set; }

		protected ConnectionOverrideMode OverrideMode { get; set; }

		protected virtual string PersonalCredentialConnectionID { get; set; }

		protected override string PlacementID
		{
            get { return FrmBorder.DefaultPlacementID; }
		}

		/// <summary>
		/// Same first-selected rule as ConnectionSubType; returns 0 when nothing is selected.
		/// </summary>
		protected virtual int SubMode
		{
			get
			{
                foreach (FreTypeDescriptorSelection descriptorSelection in FreTypeDescriptorSelectionInternal)
                {
                    if (descriptorSelection.Selected)
                    {
                        return descriptorSelection.SubMode;
                    }
                }

			    return 0;
			}
		}

		/// <summary>
		/// Appends the group tabs to whatever the combo already holds and does not clear it first;
		/// a null combo is ignored.
		/// </summary>
		public static void LoadGroupTabs(ComboBox comboBox)
		{
			if (comboBox == null)
			{
				return;
			}
			
			string[] result = ConnectionManager.GetGroupTabs();

			if(result.Length > 0)
				comboBox.Items.AddRange(result);
		}
		/// <summary>
		/// A null or empty group shows the "all" label text instead of an empty link.
		/// </summary>
		public static void SetCredentialConnectionGroupLabel(string group, LinkLabel button)
		{
			if (string.IsNullOrEmpty(group))
			{
				button.Text = UIResources.butCredentialConnectionGroup_All;
				return;
			}
			button.Text = group;
		}
		
		/// <summary>
		/// Returns false without touching the panel when there is no image panel or no file name;
		/// otherwise returns the panel's own result.
		/// </summary>
		public bool AssignImage(string fileName)
		{
			if (this.ImagePanel == null)
			{
				return false;
			}

			if (string.IsNullOrEmpty(fileName))
			{
				return false;
			}

			bool succeed = this.ImagePanel.AssignImage(fileName);
			return succeed;
		}


		public void AssignImage(Image image)
		{
			if (this.ImagePanel == null)
			{
				return;
			}
			if (image == null)
			{
				return;
			}

			this.ImagePanel.AssignImage(image);
		}

		public void ClearImage()
		{
			if (this.ImagePanel == null)
			{
				return;
			}

			this.ImagePanel.ClearImage();
		}

		/// <summary>
		/// Without an image panel the answer is false, whatever the sub type.
		/// </summary>
		public bool IsDefaultImage(string connectionSubType)
		{
			if (this.ImagePanel == null)
			{
				return false;
			}

			bool succeed = this.ImagePanel.IsDefault(connectionSubType);
			return succeed;
		}

		/// <summary>
		/// Expects every combo item to be a DataRowView with an "ID" column, as bound by
		/// LoadGroupInfos; any other item type makes the cast throw. Returns -1 when no row's ID
		/// equals the guid.
		/// </summary>
		protected static int FindSecurityGroupIndex(ComboBox comboBox, Guid guid)
		{
			for (int index = 0; index < comboBox.Items.Count; index++)
			{
				DataRowView item = (DataRowView)comboBox.Items[index];
				if (StringUtils.ToGuid(item["ID"]) == guid)
				{
					return index;
				}
			}

			return -1;
		}

		/// <summary>
		/// Does nothing when the data source has no security support, so the combo keeps its
		/// previous binding.
		/// </summary>
		protected static void LoadGroupInfos(ComboBox cbSecurityGroup)
		{
			if (!ConnectionManager.DataSource.Security.IsSupported)
			{
				return;
			}

			DataTable groupInfos;

			// A non-administrator with a known user ID sees only groups they may add or edit in;
			// administrators, or sessions with no user ID, get every group.
			if (SecurityManager.UserInfoID.HasValue && !SecurityManager.IsAdministrator)
			{
				groupInfos = SecurityManager.GetGroupInfos(SecurityManager.UserInfoID.Value);
				// only show group we can grant (we can add or edit)

				if (groupInfos != null)
				{
					// Walks backward so row positions not yet visited stay valid while rows are
					// deleted; AcceptChanges below then commits the deletions.
					for (int index = groupInfos.Rows.Count - 1; index > -1; index--)
					{
						DataRow row = groupInfos.Rows[index];
						if (!SecurityManager.CanAddBySecurityGroup(StringUtils.ToGuid(row["ID"].ToString()))
							&& !SecurityManager.CanEditBySecurityGroup(StringUtils.ToGuid(row["ID"].ToString())))
						{
							row.Delete();
						}
					}
					groupInfos.AcceptChanges();
				}
			}
			else
			{
				groupInfos = SecurityManager.GetAllGroupInfos();
			}

			// add the none row
			if (groupInfos == null)
			{
				return;
			}

			// The none row uses Guid.Empty as its ID, the same value SaveSecurityGroup stores when
			// nothing is selected, and it is added after all real groups.
			DataRow noneRow = groupInfos.NewRow();
			noneRow["ID"] = Guid.Empty;
			noneRow["Name"] = BusinessResources.ComboItemNone;
			groupInfos.Rows.Add(noneRow);

			cbSecurityGroup.DataSource = groupInfos;
			cbSecurityGroup.DisplayMember = "Name";
			cbSecurityGroup.ValueMember = "ID";
		}

		/// <summary>
		/// Adds each distinct group name once, in the order the names first appear in the
		/// connection cache; existing combo items are kept and not checked against the table.
		/// </summary>
		protected static void LoadGroups(ComboBox cbGroup)
		{
			using (new DebugStopwatch("FrmConnection.LoadGroups", true, 2))
			{
				//just insert it in, hashtable to eliminate duplicates
				Hashtable groupNameTable = new Hashtable();
				foreach (Connection connection in ConnectionManager.ConnectionsCache)
				{
					string group = connection.Group;
					if (!groupNameTable.ContainsKey(group))
					{
						groupNameTable.Add(group, group);
						cbGroup.Items.Add(group);
					}
				}
			}
		}

		/// <summary>
		/// With no selected item the connection's security group becomes Guid.Empty, the same as
		/// choosing the none row.
		/// </summary>
		protected static void SaveSecurityGroup(Daldevel.RemoteDesktopManager.Business.Connection connection, ComboBox cbSecurityGroup)
		{
			Guid guid = Guid.Empty;
			if (cbSecurityGroup.SelectedItem != null)
			{
				object id = ((DataRowView)cbSecurityGroup.SelectedItem)["ID"];
				guid = StringUtils.ToGuid(id);
			}

			connection.SecurityGroup = guid;
		}

		/// <summary>
		/// Returns early when the tree's selected node is already tagged with this frame; otherwise
		/// searches for the node tagged with the frame and selects it if found.
		/// </summary>
		protected static void SelectCategoryNode(Panel frame, TreeViewXP categoryTree)
		{
			if (frame == null || categoryTree == null)
			{
				return;
			}

			if (categoryTree.SelectedNode != null && categoryTree.SelectedNode.Tag == frame)
			{
				return;
			}

			TreeNode node = WinFormsUtils.FindTreeNodeFromTag(categoryTree, frame);
			if (node != null)
			{
				categoryTree.SelectedNode = node;
			}
		}

		protected static void ShowConnectionTypePanel(Button button, Panel panel)
		{
			SelectCategoryTypeButton(button);
			panel.Visible = true;
		}

		/// <summary>
		/// This and the three conversions below return null when the descriptor is some other type.
		/// </summary>
		protected static ApplicationToolConnectionTypeDescriptor ToApplicationToolConnectionTypeDescriptor(IConnectionTypeDescriptor connectionTypeDescriptor)
		{
            return connectionTypeDescriptor as ApplicationToolConnectionTypeDescriptor;
		}

		protected static ConnectionTypeDescriptor ToConnectionTypeDescriptor(IConnectionTypeDescriptor connectionTypeDescriptor)
		{
            return connectionTypeDescriptor as ConnectionTypeDescriptor;
		}

		protected static CredentialResolverConnectionTypeDescriptor ToCredentialResolverConnectionTypeDescriptor(IConnectionTypeDescriptor connectionTypeDescriptor)
		{
            return connectionTypeDescriptor as CredentialResolverConnectionTypeDescriptor;
		}

		protected static SessionToolConnectionTypeDescriptor ToSessionToolConnectionTypeDescriptor(IConnectionTypeDescriptor connectionTypeDescriptor)
		{
            return connectionTypeDescriptor as SessionToolConnectionTypeDescriptor;
		}


		/// <summary>
		/// Without a category tree nothing is registered and null is returned, so the frame never
		/// enters Frames.
		/// </summary>
		protected TreeNode AddCategory(string text, TreeNodeCollection root, Panel frame)
		{
			if (this.CategoryTreeView == null)
			{
				return null;
			}

			Frames.Add(frame);
			frame.Dock = DockStyle.Fill;

			TreeNode node = root.Add(text);
			node.Tag = frame;

			return node;
		}

		protected virtual void AddConnectionType(IConnectionTypeDescriptor typeDescriptor)
		{
		}

		protected virtual void AfterRegisterDescriptors()
		{
		}

		/// <summary>
		/// Asks for a dynamic value using the credential entry found from the current
		/// CredentialConnectionID. A null result or a false Result leaves the stored values
		/// untouched; on success the current credential ID is recorded with them so a later change
		/// of entry can be detected when saving.
		/// </summary>
		protected void BrowseCredentialDynamicParameter()
		{
			CredentialDynamicParameterBrowseResult result = CredentialTypeManager.BrowseDynamicValue(Connection,
				ConnectionManager.FindConnection(CredentialConnectionID), this.CredentialDynamicValue, this.CredentialDynamicDescription);

			if (result == null)
			{
				return;
			}

			if (result.Result)
			{
				this.CredentialDynamicValue = result.Value;
				this.CredentialDynamicDescription = result.Description;
				this.CredentialDynamicConnectionID = CredentialConnectionID;

				this.SetControlStates();
			}
		}

		protected virtual bool CanSaveFromControls()
		{
			return true;
		}

		/// <summary>
		/// Only Default edit mode is checked; every other mode is allowed. With checkRoot false an
		/// empty group passes. With checkRoot true, an empty group and a non-personal data source,
		/// root rights decide and a refusal shows an error. Otherwise the security manager checks
		/// the group with Add when the IsNew property is set, else Edit.
		/// </summary>
		protected bool CanSaveInGroup(string groupName, bool isNew, bool checkRoot)
		{
			if (ConnectionEditMode != ConnectionEditMode.Default)
			{
				return true;
			}

			if (!checkRoot && string.IsNullOrEmpty(groupName))
			{
				return true;
			}

			if (checkRoot && string.IsNullOrEmpty(groupName) && !PersonalConnectionManager.IsCurrent)
			{
				if (!SecurityManager.CanAddInRoot)
				{
					UIManager.ShowErrorMessage(MsgResources.ShowAccessDeniedInRoot, false);
					return false;
				}

				return true;
			}

			SaveMode saveMode = SaveMode.Edit;
			if (IsNew)
			{
				saveMode = SaveMode.Add;
			}

			CanSaveResult result = SecurityManager.CanSaveInGroup(groupName, saveMode);
			if (result.Result == CanSaveResult.ResultValue.Ok)
			{
				return true;
			}

			UIManager.ShowAccessDeniedInGroup(result);
			return false;
		}

        /// <summary>
        /// Unsubscribes each selection control's handler before clearing the list; the check box
        /// list is not touched.
        /// </summary>
        protected void CleanupFreTypeDescriptorSelectionList()
        {
            foreach (FreTypeDescriptorSelection freTypeDescriptorSelection in FreTypeDescriptorSelectionInternal)
            {
                freTypeDescriptorSelection.SelectedChanged -= OnFreTypeDescriptorSelectionOnSelectedChanged;
            }
            FreTypeDescriptorSelectionInternal.Clear();
        }

		/// <summary>
		/// Clears the dynamic value, its description and the ID it belonged to together, then
		/// refreshes control states.
		/// </summary>
		protected void ClearCredentialDynamicValue()
		{
			this.CredentialDynamicValue = string.Empty;
			this.CredentialDynamicDescription = string.Empty;
			this.CredentialDynamicConnectionID = string.Empty;
			this.SetControlStates();
		}

		/// <summary>
		/// Clears the connection's own embedded credentials and resets their type to Default.
		/// </summary>
		protected void ClearEmbeddedCredentialValue()
		{
			Connection.Credentials.ClearCredential();
			Connection.Credentials.CredentialType = CredentialResolverConnectionType.Default;

			this.SetControlStates();
		}

		/// <summary>
		/// Check boxes share the selection controls' SelectedChanged handler. With DockStyle.Top a
		/// control added later docks above those added before it, so from top to bottom the panel
		/// shows controls in reverse creation order.
		/// </summary>
		protected FreTypeDescriptorCheckBox CreateFreTypeDescriptorCheckBox(IConnectionTypeDescriptor typeDescriptor, Panel panel)
		{
			FreTypeDescriptorCheckBox freFreTypeDescriptorCheckBox = new FreTypeDescriptorCheckBox();
			freFreTypeDescriptorCheckBox.Dock = DockStyle.Top;
			freFreTypeDescriptorCheckBox.TypeDescriptor = typeDescriptor;
			freFreTypeDescriptorCheckBox.Image = typeDescriptor.GetLargeImage(null);
			freFreTypeDescriptorCheckBox.Text = typeDescriptor.Name;
			freFreTypeDescriptorCheckBox.SelectedChanged += OnFreTypeDescriptorSelectionOnSelectedChanged;

            // With large fonts the height is scaled by LargeFontScale before the control is added
            // to the panel.
            if (UIManager.IsLargeFont)
            {
                freFreTypeDescriptorCheckBox.Height = freFreTypeDescriptorCheckBox.Height * UIManager.LargeFontScale;
            }
            FreTypeDescriptorCheckBoxInternal.Add(freFreTypeDescriptorCheckBox);
			panel.Controls.Add(freFreTypeDescriptorCheckBox);
			return freFreTypeDescriptorCheckBox;
		}

		/// <summary>
		/// Same setup as the check box version, plus AllowChangeType copied from the form's
		/// property at creation time.
		/// </summary>
		protected FreTypeDescriptorSelection CreateFreTypeDescriptorSelection(IConnectionTypeDescriptor typeDescriptor, Panel panel)
		{
			FreTypeDescriptorSelection freTypeDescriptorSelection = new FreTypeDescriptorSelection();
			freTypeDescriptorSelection.Dock = DockStyle.Top;

			freTypeDescriptorSelection.TypeDescriptor = typeDescriptor;
			freTypeDescriptorSelection.Image = typeDescriptor.GetLargeImage(null);
			freTypeDescriptorSelection.Text = typeDescriptor.Name;
			freTypeDescriptorSelection.SelectedChanged += OnFreTypeDescriptorSelectionOnSelectedChanged;
			freTypeDescriptorSelection.AllowChangeType = AllowChangeType;
            if(UIManager.IsLargeFont)
            {
                freTypeDescriptorSelection.Height = freTypeDescriptorSelection.Height * UIManager.LargeFontScale;
            }
			FreTypeDescriptorSelectionInternal.Add(freTypeDescriptorSelection);
			panel.Controls.Add(freTypeDescriptorSelection);
			return freTypeDescriptorSelection;
		}

		/// <summary>
		/// Makes selection exclusive by clearing every control except the sender; a null sender
		/// clears them all.
		/// </summary>
		protected void DeselectFreTypeDescriptorSelection(FreTypeDescriptorSelection senderConnectionSelection)
		{
			foreach (FreTypeDescriptorSelection freTypeDescriptorSelection in FreTypeDescriptorSelectionInternal)
			{
                if (freTypeDescriptorSelection != senderConnectionSelection)
				{
                    freTypeDescriptorSelection.Selected = false;
				}
			}
		}

		protected void EditEmbeddedCredentialEntry(LinkLabel butEmbeddedCredentialEntry)
		{
            // With no embedded credentials yet, the user first picks a credential type; cancelling
            // that dialog ends the whole edit without opening the credentials dialog.
            if (Connection.Credentials.IsEmptyEmbeddedCredentials)
            {
                using (FrmAddConnection frm = new FrmAddConnection())
                {
                    frm.IsChild = false;
                    frm.AddConnectionType = Daldevel.RemoteDesktopManager.Business.AddConnectionType.Credentials;
                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    Connection.Credentials.CredentialType = frm.CurrentConnection.Credentials.CredentialType;
                    Connection.Credentials.ConnectionSubType = frm.CurrentConnection.Credentials.ConnectionSubType;
                } 
            }

			// The credentials dialog edits Connection in Embedded override mode, and its result is
			// not checked, so the label below is rebuilt from whatever the credentials now hold.
			using (FrmConnectionCredentials frm = new FrmConnectionCredentials(Connection, ConnectionOverrideMode.Embedded, ConnectionEditMode.Default, true))
			{
				frm.ShowDialog();
			}
			butEmbeddedCredentialEntry.Text = CredentialsConnection.ToEmbeddedCredentialString(Connection.Credentials);
			this.SetControlStates();
		}

		/// <summary>
		/// The base returns an empty array, so RegisterDescriptors adds nothing but still calls
		/// AfterRegisterDescriptors.
		/// </summary>
		protected virtual IConnectionTypeDescriptor[] GetConnectionTypeDescriptors()
		{
			return new IConnectionTypeDescriptor[]
			{};
		}

		protected virtual Image GetDefaultLargeImage()
		{

			return ImageManager.ApplicationLarge;
		}

		protected virtual bool IsExcludedDescriptor(IConnectionTypeDescriptor connectionTypeDescriptor)
		{
			return ConnectionManager.IsExcludedType(connectionTypeDescriptor);
		}

		/// <summary>
		/// With this default every control is deselected by
		/// LoadFreTypeDescriptorSelectionInControls, which then returns null.
		/// </summary>
		protected virtual bool IsSelected(IConnectionTypeDescriptor connectionTypeDescriptor, Connection connectionToLoad)
		{
			return false;
		}

		protected virtual void LoadConnectionInControls(Connection connectionToLoad)
		{
		}

		/// <summary>
		/// Sets CredentialConnectionID first, so the session combo is matched, or the not-found
		/// message shown, before the mode is chosen. An empty stored ID selects SessionSpecific, a
		/// known constant selects its mode, and any other string is treated as a credential entry
		/// ID and selects CredentialEntry. The comparison here is case-sensitive, unlike the
		/// property setter.
		/// </summary>
		protected void LoadCredentialsToControls(Connection connectionToLoad, ComboBox cbCredentialMode, LinkLabel butCredentialConnectionGroup, LinkLabel butEmbeddedCredentialEntry)
		{
			this.CredentialConnectionID = connectionToLoad.CredentialConnectionID;
			this.CredentialConnectionGroup = connectionToLoad.CredentialConnectionGroup;
			SetCredentialConnectionGroupLabel(this.CredentialConnectionGroup, butCredentialConnectionGroup);
			this.PersonalCredentialConnectionID = connectionToLoad.PersonalConnectionID;

			if (string.IsNullOrEmpty(connectionToLoad.CredentialConnectionID))
			{
				Combo.SetValue<CredentialSourceMode>(cbCredentialMode, CredentialSourceMode.SessionSpecific);
			}
			else
			{
				switch (connectionToLoad.CredentialConnectionID)
				{
					case "0C0C8D0A-CE6D-40E7-84D0-343D488E2DBA":
						Combo.SetValue<CredentialSourceMode>(cbCredentialMode, CredentialSourceMode.Embedded);
						// The embedded label text is only rebuilt when the edited Connection holds
						// embedded credentials.
						if (!Connection.Credentials.IsEmptyEmbeddedCredentials)
						{
							butEmbeddedCredentialEntry.Text = CredentialsConnection.ToEmbeddedCredentialString(Connection.Credentials);
						}
						break;

					case "1310CF82-6FAB-4B7A-9EEA-3E2E451CA2CF":
						Combo.SetValue<CredentialSourceMode>(cbCredentialMode, CredentialSourceMode.Inherited);
						break;

					case "E2CC9029-CA3A-4308-BA54-16D5029BC8ED":
						Combo.SetValue<CredentialSourceMode>(cbCredentialMode, CredentialSourceMode.Parent);
						break;

					case "9F3C3BCF-068A-4927-B996-CA52154CAE3B":
						Combo.SetValue<CredentialSourceMode>(cbCredentialMode, CredentialSourceMode.MyDefault);
						break;

					case "245A4245-48E7-4DF5-9C4C-11861D8E1F81":
						Combo.SetValue<CredentialSourceMode>(cbCredentialMode, CredentialSourceMode.Personal);
						break;

					case "B87B29D9-9239-4D7B-86D8-9B53DCD3BA9F":
						Combo.SetValue<CredentialSourceMode>(cbCredentialMode, CredentialSourceMode.None);
						break;

					default:
						Combo.SetValue<CredentialSourceMode>(cbCredentialMode, CredentialSourceMode.CredentialEntry);
						break;
				}
			}

			this.CredentialDynamicValue = connectionToLoad.CredentialDynamicValue;
			this.CredentialDynamicDescription = connectionToLoad.CredentialDynamicDescription;
			// Taking the loaded ID as the dynamic value's owner lets SaveCredentialFromControls
			// keep the dynamic value when the user does not change the credential entry.
			this.CredentialDynamicConnectionID = connectionToLoad.CredentialConnectionID;
		}

        /// <summary>
        /// Every control gets Selected from IsSelected; if several match, all are marked selected
        /// and the last one is returned. A selected control's scrollable parent is made visible and
        /// scrolled to it, and the connection's SubMode is copied onto it.
        /// </summary>
        protected FreTypeDescriptorSelection LoadFreTypeDescriptorSelectionInControls(Connection connectionToLoad)
        {
			FreTypeDescriptorSelection selectedFreTypeDescriptorSelection = null;
            foreach (FreTypeDescriptorSelection freTypeDescriptorSelection in FreTypeDescriptorSelectionInternal)
            {
				IConnectionTypeDescriptor connectionTypeDescriptor = freTypeDescriptorSelection.TypeDescriptor as IConnectionTypeDescriptor;
                bool isSelected = IsSelected(connectionTypeDescriptor, connectionToLoad);
                freTypeDescriptorSelection.Selected = isSelected;
				if (isSelected)
				{
					ScrollableControl pScrollableControl = freTypeDescriptorSelection.Parent as ScrollableControl;
					if (pScrollableControl != null)
					{
						pScrollableControl.Visible = true;
						pScrollableControl.ScrollControlIntoView(freTypeDescriptorSelection);
					}
					selectedFreTypeDescriptorSelection = freTypeDescriptorSelection;
					freTypeDescriptorSelection.SubMode = connectionToLoad.SubMode;
				}
            }

			return selectedFreTypeDescriptorSelection;
        }

		/// <summary>
		/// Logs the view only when a view log message was set, after the base close handling.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);

			if (!string.IsNullOrEmpty(this.ViewLogMessage))
			{
				LogManager.LogConnectionViewed(this.Connection, this.ViewLogMessage, this.ViewPrompt);
			}
        }

		/// <summary>
		/// Detaches each control's FrameUserControl and empties both lists so the form stops
		/// referring to them once closed.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);

            foreach (FreTypeDescriptorCheckBox freTypeDescriptorCheckBox in freTypeDescriptorCheckBoxInternal)
            {
                freTypeDescriptorCheckBox.FrameUserControl = null;
            }
            freTypeDescriptorCheckBoxInternal.Clear();

            foreach (FreTypeDescriptorSelection freTypeDescriptorSelection in freTypeDescriptorSelectionInternal)
            {
                freTypeDescriptorSelection.FrameUserControl = null;
            }
            freTypeDescriptorSelectionInternal.Clear();
		}

        protected virtual void OnFreTypeDescriptorSelectionOnSelectedChanged(object sender, EventArgs args)
		{
		}

		/// <summary>
		/// F11 clicks the control named "butOk" when one is found and is a Button; otherwise the
		/// key does nothing extra.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.KeyCode == Keys.F11)
			{
				Button butOK = WinFormsUtils.FindControl(this, "butOk") as Button;
				if (butOK != null)
				{
					butOK.PerformClick();
				}
			}
		}

		/// <summary>
		/// Array.Sort relies on the descriptors' own comparison and throws when an element cannot
		/// be compared. The sorted array is reversed before the AddConnectionType calls, which
		/// pairs with the Top docking in the Create methods. Excluded descriptors are skipped, and
		/// AfterRegisterDescriptors runs once at the end.
		/// </summary>
		protected virtual void RegisterDescriptors()
		{
			IConnectionTypeDescriptor[] descriptors = this.GetConnectionTypeDescriptors();
			Array.Sort(descriptors);
			Array.Reverse(descriptors);
			foreach (IConnectionTypeDescriptor typeDescriptor in descriptors)
			{
				if (this.IsExcludedDescriptor(typeDescriptor))
				{
					continue;
				}
				this.AddConnectionType(typeDescriptor);
			}

			this.AfterRegisterDescriptors();
		}

		protected virtual void SaveConnectionFromControls(Connection connection)
		{
		}

		/// <summary>
		/// Example: the dynamic value was chosen for entry X, but the session combo now shows entry
		/// Y, so the two IDs differ and the dynamic value and description are blanked before they
		/// can be copied.
		/// </summary>
		protected void SaveCredentialFromControls(Connection connection, CredentialSourceMode credentialSourceMode)
		{
            if (this.CredentialDynamicConnectionID != this.CredentialConnectionID)
            {
                this.CredentialDynamicValue = string.Empty;
                this.CredentialDynamicDescription = string.Empty;
            }

            // The group is kept only when the selected ID equals Guid.Empty's string form; any
            // other ID blanks it.
            if (this.CredentialConnectionID != Guid.Empty.ToString())
            {
                this.CredentialConnectionGroup = string.Empty;
            }

			// Every credential field on the connection is reset first, so only the fields of the
			// chosen mode survive the switch.
			connection.CredentialConnectionID = string.Empty;
			connection.CredentialConnectionGroup = string.Empty;
			connection.PersonalConnectionID = string.Empty;

            connection.CredentialDynamicValue = string.Empty;
            connection.CredentialDynamicDescription = string.Empty;

			// SessionSpecific has no case, so its ID stays empty and the inline user name, domain
			// and password below are kept.
			switch (credentialSourceMode)
			{
				case CredentialSourceMode.Embedded:
					connection.CredentialConnectionID = "0C0C8D0A-CE6D-40E7-84D0-343D488E2DBA";
					break;

				case CredentialSourceMode.MyDefault:
					connection.CredentialConnectionID = "9F3C3BCF-068A-4927-B996-CA52154CAE3B";
					break;

				case CredentialSourceMode.Inherited:
					connection.CredentialConnectionID = "1310CF82-6FAB-4B7A-9EEA-3E2E451CA2CF";
					break;

				case CredentialSourceMode.Parent:
					connection.CredentialConnectionID = "E2CC9029-CA3A-4308-BA54-16D5029BC8ED";
					break;

                case CredentialSourceMode.Personal:
                    connection.CredentialConnectionID = "245A4245-48E7-4DF5-9C4C-11861D8E1F81";
                    connection.PersonalConnectionID = PersonalCredentialConnectionID;

                    connection.CredentialDynamicValue = CredentialDynamicValue;
                    connection.CredentialDynamicDescription = CredentialDynamicDescription;
                    break;

				case CredentialSourceMode.None:
					connection.CredentialConnectionID = "B87B29D9-9239-4D7B-86D8-9B53DCD3BA9F";
					break;

				case CredentialSourceMode.CredentialEntry:
					connection.CredentialConnectionID = this.CredentialConnectionID;
					connection.CredentialConnectionGroup = this.CredentialConnectionGroup;
                    connection.CredentialDynamicValue = CredentialDynamicValue;
                    connection.CredentialDynamicDescription = CredentialDynamicDescription;
					break;
			}

			// Any non-empty credential ID means credentials come from elsewhere, so the inline
			// user name, domain and password are cleared.
			if (!string.IsNullOrEmpty(connection.CredentialConnectionID))
			{
				connection.SetUserName(string.Empty);
				connection.SetDomain(string.Empty);
				connection.SetPassword(string.Empty);
			}
		}

		/// <summary>
		/// The dialog opens on the current group within the credential connections; cancelling
		/// keeps both the group and the label unchanged.
		/// </summary>
		protected void SelectCredentialConnectionGroup(LinkLabel butCredentialConnectionGroup)
		{
			using (FrmSelectGroup frm = new FrmSelectGroup())
			{
				frm.LoadConnectionList(this.CredentialConnectionGroup, ConnectionManager.Credentials, false, true);
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					this.CredentialConnectionGroup = frm.CurrentGroup;
					SetCredentialConnectionGroupLabel(this.CredentialConnectionGroup, butCredentialConnectionGroup);
				}
			}
		}

		/// <summary>
		/// Bringing the frame to the front shows it over the other Fill-docked frames, and the
		/// category tree is then synced to it.
		/// </summary>
		protected virtual void SelectFrame(Panel frame)
		{
			if (frame == null)
			{
				return;
			}

			frame.BringToFront();
			SelectCategoryNode(frame, CategoryTreeView);
		}

		/// <summary>
		/// The combo's current text seeds the group dialog, and only an OK result replaces that
		/// text with the chosen group.
		/// </summary>
		protected void SelectGroup(ComboBox comboBox, bool showSessionGroupOnly, bool showCredentialGroupOnly, bool multiSelect = false)
		{
			using (FrmSelectGroup frm = new FrmSelectGroup())
			{
				frm.MultiSelect = multiSelect;
				frm.LoadConnectionList(comboBox.Text, ConnectionManager.Connections, showSessionGroupOnly, showCredentialGroupOnly);
				if (frm.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}

				comboBox.Text = frm.CurrentGroup;
			}
		}

		protected void SelectVariables(TextBox focusedControl, bool includeParent)
		{
			VariableManager.SelectVariables(this, focusedControl, true, includeParent, true, true, true, true, true, true, true);
		}

		protected virtual void SetControlStates()
		{
		}
		/// <summary>
		/// Writes the combo's security group into a copy from Connection.Clone(false) rather than
		/// into Connection itself, then lists the resulting group names one per line, or a
		/// no-security message when the list is empty.
		/// </summary>
		protected void ShowSecurity(ComboBox cbSecurityGroup)
		{
			Connection tmpConnection = Connection.Clone(false);

			FrmConnectionBase.SaveSecurityGroup(tmpConnection, cbSecurityGroup);

			string security = SecurityManager.GetSecurityGroupNames(tmpConnection, "\r\n");

			if (string.IsNullOrEmpty(security))
			{
				UIManager.ShowMessage(MsgResources.ThisEntryDoesNoHaveAnySecurity);
			}
			else
			{
				UIManager.ShowMessage(MsgResources.ThisEntryNeedsThoseSecurity + Environment.NewLine + Environment.NewLine + security);
			}
		}

		/// <summary>
		/// The three lists are created here before any other member runs; the rest of the class
		/// iterates them without null checks.
		/// </summary>
		public FrmConnectionBase()
		{
			frames = new List<Panel>();
			freTypeDescriptorCheckBoxInternal = new List<FreTypeDescriptorCheckBox>();
			freTypeDescriptorSelectionInternal = new List<FreTypeDescriptorSelection>();
		}
	}
}
