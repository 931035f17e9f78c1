/*
 * Edits a group or folder entry in a dialog. On Load, security groups are filled in, then
 * LoadConnectionInControls copies Connection into the controls while the Loading flag mutes the
 * type-tile handler. Picking a type tile creates, on first use only, a settings frame for that
 * type. The frame is kept in editorFrameList and docked in pnlSettings, and only the frame
 * matching the current type is visible. On Ok, CanSaveFromControls checks the name, duplicates and
 * target group, then SaveConnectionFromControls writes everything back, calling CancelClose at the
 * first part that refuses. SetControlStates recomputes visibility and enabled state after load,
 * type, credential and jump changes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmConnectionGroup : FrmConnectionBase
    {
        /// <summary>
        /// Cache for the jump host shown in butJumpValue. SetControlStates calls FindConnection
        /// again only when this is null or its ID no longer equals jumpConnnectionID.
        /// </summary>
        private Connection jumpConnnection = null;
        /// <summary>
        /// The three jump fields are copied from connection.Jump on load, replaced by the Jump
        /// dialog, and written back only at the end of SaveConnectionFromControls.
        /// </summary>
        private Guid jumpConnnectionID = Guid.Empty;
        private bool jumpFilterIsJumpHost = false;
        private JumpType jumpType = JumpType.Inherited;

        /// <summary>
        /// Only creates the frame list. Connection must still be set before the form loads, because
        /// FrmConnection_Load reads Connection.ID.
        /// </summary>
        public FrmConnectionGroup()
        {
            editorFrameList = new List<FreBaseGroupSettings>();
        }

        /// <summary>
        /// The view log message is set here only when the edit mode makes the form read-only;
        /// butOk_Click later appends audit entries to it.
        /// </summary>
        public FrmConnectionGroup(Connection connection, ConnectionEditMode connectionEditMode, bool isNew)
        {
            editorFrameList = new List<FreBaseGroupSettings>();

            Connection = connection;
            IsNew = isNew;
            ConnectionEditMode = connectionEditMode;

            if (IsViewMode) ViewLogMessage = "Viewed the group";
        }

        /// <summary>
        /// Maps the base class's ConnectionTypeValue to a group type. It is used with
        /// ConnectionSubType to pick frames, images and descriptors.
        /// </summary>
        private GroupConnectionType ConnectionType
        {
            get { return GroupConnectionTypeDescriptor.ToGroupConnectionType(ConnectionTypeValue); }
        }

        /// <summary>
        /// Read from the combo on each access, so it always reflects the current selection rather
        /// than a stored copy.
        /// </summary>
        private CredentialSourceMode CredentialSourceMode
        {
            get { return Combo.GetValue<CredentialSourceMode>(cbCredentialMode); }
        }

        /// <summary>
        /// Linear search for the first created frame whose descriptor matches the current type and
        /// subtype. Returns null when none has been created yet, yet CanSaveFromControls,
        /// butOk_Click and the type handler dereference the result directly.
        /// </summary>
        private FreBaseGroupSettings CurrentEditorFrame
        {
            get
            {
                foreach (FreBaseGroupSettings frame in editorFrameList)
                {
                    if (frame.ConnectionTypeDescriptor.IsOfType(ConnectionType, ConnectionSubType))
                    {
                        return frame;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Builds the stored path as parent text plus backslash plus trimmed name. For example,
        /// group "Root\Sub" and name "\Servers\" give "Root\Sub\Servers", and an empty group gives
        /// "Servers". In template mode only the group text is returned.
        /// </summary>
        private string GroupName
        {
            get
            {
                var name = TrimName(txtName.Text);
                var group = cbGroup.Text;

                if (ConnectionEditMode == ConnectionEditMode.Template)
                {
                    return group;
                }

                if (!string.IsNullOrEmpty(group)) group += @"\";
                return group + name;
            }
        }

        private JumpType JumpType
        {
            get
            {
                return jumpType;
            }
            // Setting the jump type always triggers a full SetControlStates so the jump button
            // image and link text follow. This also happens during loading.
            set
            {
                jumpType = value;
                SetControlStates();
            }
        }

        /// <summary>
        /// These overrides hand this form's own controls to FrmConnectionBase for its shared
        /// behavior.
        /// </summary>
        protected override Button AcceptButtonOverride
        {
            get { return butOk; }
        }

        protected override TreeViewXP CategoryTreeView
        {
            get { return tvCategory; }
        }

        protected override ComboBox CredentialModeCombo
        {
            get { return cbCredentialMode; }
        }

        protected override ComboBox CredentialSession
        {
            get { return cbCredentialSession; }
        }

        /// <summary>
        /// Getter returns the selected personal entry's ID only in Personal mode with an item
        /// selected, otherwise an empty string.
        /// </summary>
        protected override string PersonalCredentialConnectionID
        {
            get
            {
                if (CredentialSourceMode == CredentialSourceMode.Personal && cbPersonalCredentialSession.SelectedItem != null)
                {
                    return ((Connection)cbPersonalCredentialSession.SelectedItem).ID.ToString();
                }
                return string.Empty;
            }

            // Setter clears the selection first, then matches item IDs case-insensitively as
            // strings. A non-empty ID with no match shows a warning and leaves nothing selected;
            // an empty value just leaves the selection cleared.
            set
            {
                cbPersonalCredentialSession.SelectedIndex = -1;

                if (string.IsNullOrEmpty(value)) return;

                foreach (Connection connection in cbPersonalCredentialSession.Items)
                {
                    if (connection.ID.ToString().ToUpper() == value.ToUpper())
                    {
                        cbPersonalCredentialSession.SelectedItem = connection;
                        return;
                    }
                }
                UIManager.ShowValidationMessage(MsgResources.UnableToFindTheCredentialsSessionThisSettingWillBeLost);
            }
        }

        public override bool CanTranslateControl(Control control)
        {
            // butEmbeddedCredentialEntry is the only control handed to IsExcluded.
            Control[] excluded = { butEmbeddedCredentialEntry };
            return IsExcluded(control, excluded);
        }

        protected override void AddConnectionType(IConnectionTypeDescriptor typeDescriptor)
        {
            // Each registered descriptor becomes a selection tile inside the scrollable
            // pnlTypeContainer.
            CreateFreTypeDescriptorSelection(typeDescriptor, pnlTypeContainer);
        }

        protected override bool CanSaveFromControls()
        {
            // An empty name is replaced by the current frame's default name before the duplicate
            // lookup, so GroupName already includes it.
            if (string.IsNullOrEmpty(TrimName(txtName.Text)))
            {
                txtName.Text = CurrentEditorFrame.DefaultName;
            }

            var duplicates = ConnectionManager.FindConnectionGroups(GroupName);

            if (duplicates != null)
            {
                // Each other group with the same path asks a Yes/No question defaulting to No. No
                // aborts the save; Yes moves on, so two duplicates mean two prompts. The edited
                // entry itself is skipped by ID.
                foreach (Connection connection in duplicates)
                {
                    if(connection.ID != Connection.ID
                       && UIManager.ShowYesNoQuestionMessage(MsgResources.DuplicateGroupExists, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return false;
                }
            }

            // Outside template mode the name is required. After the defaulting above it can only
            // still be empty if the frame's default name is empty.
            if (!IsTemplateMode)
            {
                if (string.IsNullOrEmpty(TrimName(txtName.Text)))
                {
                    UIManager.ShowValidationMessage(MsgResources.GroupNameIsRequired, txtName);
                    return false;
                }
            }
            
            // A refused target group also calls CancelClose here, since Ok carries DialogResult.OK
            // and would otherwise close the form.
            if (!CanSaveInGroup(cbGroup.Text, IsNew, true))
            {
                CancelClose();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Order matters: the base runs first, InitializeComponent creates the controls, and
        /// RegisterDescriptors then needs pnlTypeContainer. Category pages are added conditionally:
        /// VPN outside the vault, Information and Advanced outside the free edition, and
        /// Attachments when the data source supports them. General, the first node, is selected.
        /// The two frame events hooked at the end are unhooked in FrmConnectionGroup_FormClosed.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            freWizardHeader.Image = Resources.DashboardGroupLarge;

            RegisterDescriptors();

            var firstNode = AddCategory(UIResources.tpGeneral, tvCategory.Nodes, tpGeneral);
            AddCategory(UIResources.tpMore, tvCategory.Nodes, tpMore);

            if (!ApplicationManager.IsVault)
            {
                AddCategory(UIResources.tpVPNTunnelGateway, tvCategory.Nodes, tpVPN);
            }

            if (!RegistrationManager.IsFreeEdition)
            {
                AddCategory(UIResources.tpInformation, tvCategory.Nodes, tpInformation);
            }
            if (ConnectionManager.DataSource.Attachment.IsSupported)
            {
                AddCategory(UIResources.tpAttachments, tvCategory.Nodes, tpAttachments);
            }
            if (!RegistrationManager.IsFreeEdition)
            {
                AddCategory(UIResources.tpAdvanced, tvCategory.Nodes, tpAdvanced);
            }
            tvCategory.SelectedNode = firstNode;

            GuiHelper.SetExplorerTheme(tvCategory);

            Combo.Load<GroupEntryAction>(cbDefaultAction, GroupEntryAction.Default);

            freConnectionImagePanel.OnGetDefaultLargeImage += GetDefaultLargeImage;
            freInformation.OnFindHost += OnFreInformationOnOnFindHost;
        }

        protected override Image GetDefaultLargeImage()
        {
            // Also serves as the image panel's OnGetDefaultLargeImage handler, so the default
            // image follows the currently selected type.
            return ImageManager.GetDefaultLargeImage(ConnectionType, ConnectionSubType);
        }

        protected override bool IsSelected(IConnectionTypeDescriptor connectionTypeDescriptor, Connection connectionToLoad)
        {
            // Compares a tile's descriptor with the type stored in the loaded entry's
            // GroupDetails; a null descriptor is never selected.
            return connectionTypeDescriptor != null
                && connectionTypeDescriptor.IsOfType(connectionToLoad.GroupDetails.GroupType, connectionToLoad.GroupDetails.ConnectionSubType);
        }

        protected override void LoadConnectionInControls(Connection connectionToLoad)
        {
            // Loading stays true until the finally block, even on an exception, so restoring the
            // type tile does not fire the selection handler's frame and image logic.
            Loading = true;

            try
            {
                chkIsVirtualFolder.Visible = connectionToLoad.GroupDetails.IsVirtual;

                // The array passed to Combo.Load lists Parent and Personal; for a private
                // connection it is cut down to Parent alone.
                CredentialSourceMode[] credentialMode = { CredentialSourceMode.Parent, CredentialSourceMode.Personal };

                if (connectionToLoad.IsPrivate)
                {
                    credentialMode = new[] { CredentialSourceMode.Parent };
                }

                Combo.Load(cbCredentialMode, CredentialSourceMode.SessionSpecific, credentialMode);

                var typeDescriptorSelection = LoadFreTypeDescriptorSelectionInControls(connectionToLoad);
                // Remembered so the type handler can tell whether the current image is still the
                // default one for the previous subtype.
                PreviousConnectionSubType = connectionToLoad.GroupDetails.ConnectionSubType;

                CreateEditorFrame(connectionToLoad.GroupDetails.GroupType, connectionToLoad.GroupDetails.ConnectionSubType, typeDescriptorSelection);

                cbSecurityGroup.SelectedIndex = FindSecurityGroupIndex(cbSecurityGroup, Connection.SecurityGroup);
                chkAllowAddEntryInGroup.Checked = connectionToLoad.GroupDetails.AllowAddEntryInGroup;
                chkOnlyAvailableForCredentials.Checked = connectionToLoad.GroupDetails.IsCredendialOnly;

                txtName.Text = connectionToLoad.Name;

                // Saved groups keep their own name at the end of Group, because GroupName appends
                // it. For an existing entry only the directory part goes back into cbGroup; a new
                // entry's Group is shown unchanged.
                if (IsNew)
                {
                    cbGroup.Text = connectionToLoad.Group;
                }
                else
                {
                    cbGroup.Text = FileManager.GetDirectoryName(connectionToLoad.Group);
                }

                chkAllowCopyCredentialsToClipboard.Checked = connectionToLoad.AllowClipboard;

                freConnectionDescription.LoadConnectionInControls(connectionToLoad);

                // Credentials

                GuiHelper.LoadCredentialSessions(cbCredentialSession, null);
                // The repository combo gets a null source, while the personal combo is filled from
                // the personal credential entries.
                GuiHelper.LoadCredentialSessions(cbPersonalCredentialSession, PersonalConnectionManager.CredentialsAndCredentialDataEntries);
                LoadCredentialsToControls(connectionToLoad, cbCredentialMode, butCredentialConnectionGroup, butEmbeddedCredentialEntry);

                // The VPN panel is initialized with the entry and edit mode before its controls
                // are loaded.
                freConnectionVPNPanel.Initialize(connectionToLoad, ConnectionEditMode);
                freConnectionVPNPanel.LoadConnectionInControls(connectionToLoad);

                freConnectionImagePanel.LoadConnectionInControls(connectionToLoad, GroupConnectionTypeManager.Descriptors.ToArray());
                freInformation.LoadConnectionInControls(connectionToLoad);

                Combo.SetValue(cbDefaultAction, connectionToLoad.GroupDetails.DefaultAction);

                nuSortPriority.Value = connectionToLoad.SortPriority;
                chkShowFooterEmbedded.Checked = connectionToLoad.ShowFooterEmbedded;

                // The ID and filter are set before JumpType because the JumpType setter runs
                // SetControlStates, which resolves the host from jumpConnnectionID.
                jumpConnnectionID = connectionToLoad.Jump.ConnectionID;
                jumpFilterIsJumpHost = connectionToLoad.Jump.FilterIsJumpHost;
                JumpType = connectionToLoad.Jump.JumpType;
            }
            finally
            {
                Loading = false;
            }
            
            // Runs after Loading is cleared, so the final state is computed outside loading.
            SetControlStates();
        }

        protected override void OnFreTypeDescriptorSelectionOnSelectedChanged(object sender, EventArgs e)
        {
            // Tile changes made while loading are ignored; the load path creates the frame itself.
            if (Loading) return;

            var selection = (FreTypeDescriptorSelection)sender;

            // Only the tile becoming selected acts; deselect events fired for the other tiles
            // return here.
            if (!selection.Selected) return;
            DeselectFreTypeDescriptorSelection(selection);

            CreateEditorFrame(ConnectionType, ConnectionSubType, selection);

            SetControlStates();

            // The image is swapped only if it still equals the default for the previous subtype,
            // so a custom image chosen by the user survives a type change.
            if (ImageManager.IsDefaultLargeImage(freConnectionImagePanel.PictureBox.Image, PreviousConnectionSubType, GroupConnectionTypeManager.Descriptors.ToArray()))
            {
                freConnectionImagePanel.PictureBox.Image = ImageManager.GetDefaultLargeImage(ConnectionType, ConnectionSubType);
            }

            PreviousConnectionSubType = ConnectionSubType;

            // Assumes CreateEditorFrame produced a frame for this type; otherwise
            // CurrentEditorFrame is null here.
            CurrentEditorFrame.SubMode = selection.SubMode;

            freConnectionVPNPanel.ConnectionType = Daldevel.RemoteDesktopManager.ConnectionType.Group;
            freConnectionVPNPanel.ConnectionSubType = ConnectionSubType;
        }

        protected override void RegisterDescriptors()
        {
            var groupConnectionTypeDescriptors = GroupConnectionTypeManager.Descriptors;

            // Sorting, then reversing, lays the tiles out in descending order of the descriptors'
            // own comparison.
            Array.Sort(groupConnectionTypeDescriptors);
            Array.Reverse(groupConnectionTypeDescriptors);

            foreach (var connectionTypeDescriptor in groupConnectionTypeDescriptors)
            {
                if (IsExcludedDescriptor(connectionTypeDescriptor)) continue;

                AddConnectionType(connectionTypeDescriptor);
            }
        }

        protected override void SaveConnectionFromControls(Connection connection)
        {
            // Name and group are written first. If a later check fails, these values stay on the
            // connection object even though the save is cancelled.
            connection.Name = TrimName(txtName.Text);
            connection.Group = GroupName;

            // A failed VPN check switches to the VPN page so the user sees the problem, and
            // CancelClose keeps the dialog open.
            if (!freConnectionVPNPanel.CanSaveConnectionFromControls())
            {
                SelectFrame(tpVPN);
                CancelClose();
                return;
            }

            if (!freInformation.SaveConnectionFromControls(ConnectionEditMode.Default, connection))
            {
                CancelClose();
                return;
            }

            connection.GroupDetails.AllowAddEntryInGroup = chkAllowAddEntryInGroup.Checked;

            var credentialSourceMode = CredentialSourceMode;

            SaveCredentialFromControls(connection, credentialSourceMode);

            SaveSecurityGroup(Connection, cbSecurityGroup);

            freConnectionDescription.SaveConnectionFromControls(connection);
            freConnectionImagePanel.SaveConnectionFromControls(connection);

            connection.GroupDetails.GroupType = ConnectionType;
            connection.GroupDetails.ConnectionSubType = ConnectionSubType;

            connection.AllowClipboard = chkAllowCopyCredentialsToClipboard.Checked;

            // Every frame created during this session saves, not only the visible one. The current
            // type and subtype are passed along, and the first failure stops the loop.
            foreach (FreBaseGroupSettings frame in editorFrameList)
            {
                if (!frame.SaveConnectionFromControls(connection, ConnectionType, ConnectionSubType))
                {
                    CancelClose();
                    return;
                }
            }

            freConnectionVPNPanel.SaveConnectionFromControls(connection);

            connection.GroupDetails.DefaultAction = Combo.GetValue<GroupEntryAction>(cbDefaultAction);

            connection.SortPriority = (int)nuSortPriority.Value;
            connection.ShowFooterEmbedded = chkShowFooterEmbedded.Checked;
            connection.GroupDetails.IsCredendialOnly = chkOnlyAvailableForCredentials.Checked;

            connection.Jump.ConnectionID = jumpConnnectionID;
            connection.Jump.FilterIsJumpHost = jumpFilterIsJumpHost;
            // The jump settings edited in the Jump dialog reach the connection only here.
            connection.Jump.JumpType = JumpType;
        }

        protected override void SelectFrame(Panel frame)
        {
            // The attachment list is loaded from Connection each time its page is selected, not at
            // form load.
            if (frame == tpAttachments)
            {
                freAttachmentList.LoadConnectionInControls(Connection);
            }
            base.SelectFrame(frame);
        }

        protected override void SetControlStates()
        {
            // Each frame is hidden unless it matches the current type. Each also receives the
            // credential repository flag and the clipboard choice before refreshing itself.
            foreach (FreBaseGroupSettings frame in editorFrameList)
            {
                frame.Visible = (CurrentEditorFrame == frame);
                frame.UseCredentialRepository = UseCredentialRepository;
                frame.AllowCopyCredentialsToClipboard = chkAllowCopyCredentialsToClipboard.Checked;

                frame.SetControlStates();
            }

            pnlTypes.Enabled = !IsViewMode;

            freConnectionDescription.IsViewMode = IsViewMode;
            freConnectionImagePanel.IsViewMode = IsViewMode;
            freInformation.IsViewMode = IsViewMode;
            txtName.Enabled = !IsViewMode;
            // The combo needs an advanced data source and edit mode, while the label also stays
            // enabled in view mode.
            cbSecurityGroup.Enabled = ConnectionManager.DataSource.IsAdvancedDataSource && !IsViewMode;
            lblSecurityGroup.Enabled = ConnectionManager.DataSource.IsAdvancedDataSource || IsViewMode;
            chkAllowCopyCredentialsToClipboard.Enabled = !IsViewMode;
            chkShowFooterEmbedded.Enabled = !IsViewMode;

            freConnectionDescription.SetControlStates();
            freConnectionVPNPanel.SetControlStates();
            freInformation.SetControlStates();

            // Credential controls follow the mode: CredentialEntry shows the repository combo and
            // browse button, Personal the personal combo, Embedded the link. All need Enterprise,
            // and all except Personal are hidden in the vault.
            cbCredentialSession.Visible = (CredentialSourceMode == CredentialSourceMode.CredentialEntry) && RegistrationManager.IsEnterpriseEdition && !ApplicationManager.IsVault;
            cbCredentialSession.Enabled = !IsViewMode;
            butCredentialSession.Visible = (CredentialSourceMode == CredentialSourceMode.CredentialEntry) && RegistrationManager.IsEnterpriseEdition && !ApplicationManager.IsVault;
            butCredentialSession.Enabled = !IsViewMode;

            butPersonalCredentialSession.Visible = (CredentialSourceMode == CredentialSourceMode.Personal) && RegistrationManager.IsEnterpriseEdition;
            cbPersonalCredentialSession.Visible = (CredentialSourceMode == CredentialSourceMode.Personal) && RegistrationManager.IsEnterpriseEdition;

            butEmbeddedCredentialEntry.Visible = (CredentialSourceMode == CredentialSourceMode.Embedded) && RegistrationManager.IsEnterpriseEdition && !ApplicationManager.IsVault;
            butEmbeddedCredentialEntry.Enabled = !IsViewMode;

            // The "All Credentials" link shows only while no repository entry is chosen, meaning
            // CredentialConnectionID equals the empty Guid's string.
            butCredentialConnectionGroup.Visible = (CredentialSourceMode == CredentialSourceMode.CredentialEntry)
                && RegistrationManager.IsEnterpriseEdition
                && CredentialConnectionID == Guid.Empty.ToString()
                && !ApplicationManager.IsVault;

            butCredentialConnectionGroup.Enabled = !IsViewMode;

            butCredentialDynamicValue.Visible = CredentialSourceMode == CredentialSourceMode.CredentialEntry
                && RegistrationManager.IsEnterpriseEdition
                && CredentialTypeManager.SupportCredentialDynamicValue(CredentialConnectionID);

            // When a dynamic description exists for the currently chosen credential, the link
            // shows it at x 294 with the clear icon at 283. Otherwise the default text moves to
            // 283, over the hidden icon.
            if (!string.IsNullOrEmpty(CredentialDynamicDescription) && CredentialDynamicConnectionID == CredentialConnectionID)
            {
                butCredentialDynamicValue.Text = CredentialDynamicDescription;
                butCredentialDynamicValue.Location = new Point(294, 122);
                butClearCredentialDynamicValue.Visible = true;
            }
            else
            {
                butCredentialDynamicValue.Text = UIResources.butCredentialDynamicValue;
                butCredentialDynamicValue.Location = new Point(283, 122);
                butClearCredentialDynamicValue.Visible = false;
            }

            lblCredentials.Visible = !ApplicationManager.IsVault;
            cbCredentialMode.Visible = !ApplicationManager.IsVault;
            cbCredentialMode.Enabled = !IsViewMode;

            nuSortPriority.Enabled = RegistrationManager.IsEnterpriseEdition && !IsViewMode;
            cbDefaultAction.Enabled = RegistrationManager.IsEnterpriseEdition && !IsViewMode;

            butViewSecurity.Visible = DataSourceManager.DataSource.Security.IsSecurityGroupSupported;

            freConnectionShortcutPanel.SetControlStates();

            // The jump controls show only when jump is registered.
            butJump.Visible = RegistrationManager.IsRegisteredJump;
            butJumpValue.Visible = RegistrationManager.IsRegisteredJump;

            // Jump text and image are updated only in Enterprise; otherwise the designer's "Off"
            // text and image stay.
            if (RegistrationManager.IsEnterpriseEdition)
            {
                butJump.Image = (JumpType == JumpType.Disabled) ? Resources.JumpDisabledSmall : Resources.JumpSmall;
                if (JumpType == JumpType.Disabled)
                {
                    butJumpValue.Text = UIResources.lblOff;
                }
                else if (JumpType == JumpType.Inherited)
                {
                    butJumpValue.Text = UIResources.lblInherited;
                }
                else
                {
                    // Looks up the host only when nothing is cached or the chosen ID changed. If
                    // it is not found, a generic session label is shown.
                    if (jumpConnnection == null || jumpConnnection.ID != jumpConnnectionID)
                    {
                        jumpConnnection = ConnectionManager.FindConnection(jumpConnnectionID);
                    }

                    if (jumpConnnection != null)
                    {
                        butJumpValue.Text = jumpConnnection.NameExpanded;
                    }
                    else
                    {
                        butJumpValue.Text = UIResources.lblSession;
                    }
                }
            }
        }

        private static string TrimName(string name)
        {
            // Null becomes empty, backslashes are removed at both ends, then trailing whitespace.
            // "\Servers\" gives "Servers", but "Servers\ " gives "Servers\", because the space
            // blocks the backslash trim.
            return StringUtils.NullToEmpty(name).Trim('\\').TrimEnd();
        }

        private void CreateEditorFrame(GroupConnectionType connectionType, string connectionSubType, FreTypeDescriptorSelection selection)
        {
            // At most one frame exists per type; a type already present is a no-op, so switching
            // back reuses the earlier frame and its edits.
            foreach (var frame in editorFrameList)
            {
                if(frame.ConnectionTypeDescriptor.IsOfType(connectionType, connectionSubType))
                    return;
            }

            // A type with no registered descriptor creates nothing.
            var editorFrameDescriptor = GroupConnectionTypeManager.Find(connectionType, connectionSubType);

            if(editorFrameDescriptor == null)
                return;

            var newFrame = editorFrameDescriptor.CreateEditor(ConnectionEditMode);

            LocalizationManager.TranslateFrame(newFrame);

            if (newFrame == null)
                return;

            editorFrameList.Add(newFrame);

            newFrame.Dock = DockStyle.Fill;
            newFrame.Visible = true;

            pnlSettings.Controls.Add(newFrame);

            // The new frame loads from Connection with this form as owner and is then tied to its
            // tile.
            newFrame.LoadConnectionInControls(Connection, this);

            if (selection != null)
                selection.FrameUserControl = newFrame;
        }

        private void FrmConnectionGroup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the frames and the connection, and unhooks the handlers added in
            // DoInitializeComponent.
            editorFrameList.Clear();
            Connection = null;

            freConnectionImagePanel.OnGetDefaultLargeImage -= GetDefaultLargeImage;
            freConnectionVPNPanel.Clear();
            freInformation.OnFindHost -= OnFreInformationOnOnFindHost;
        }

        private void FrmConnectionGroup_SizeChanged(object sender, EventArgs e)
        {
            // Repaints the whole form on every resize.
            Refresh();
        }

        private void FrmConnection_Load(object sender, EventArgs e)
        {
            // Security groups must be loaded before LoadConnectionInControls so
            // FindSecurityGroupIndex can find the entry's group.
            LoadGroupInfos(cbSecurityGroup);

            freConnectionVPNPanel.CurrentConnectionID = Connection.ID;

            LoadConnectionInControls(Connection);

            SetControlStates();
        }

        private void Jump()
        {
            // The dialog starts from the current jump fields. Cancel leaves them unchanged;
            // otherwise the ID is copied before JumpType, whose setter refreshes the link text
            // using the new ID.
            using (var frm = new FrmConnectionJump())
            {
                frm.LoadConnectionInControls(Connection, JumpType, jumpConnnectionID, jumpFilterIsJumpHost);

                var result = frm.ShowDialog();

                if (result == DialogResult.Cancel) return;

                jumpConnnectionID = frm.JumpSessionID;
                JumpType = frm.JumpType;
                jumpFilterIsJumpHost = frm.JumpFilterIsJumpHost;
            }
        }

        private string OnFreInformationOnOnFindHost()
        {
            // Returns null to the information frame's find-host request.
            return null;
        }

        /// <summary>
        /// Adapter that lets the designer wire cbCredentialSession.SelectedIndexChanged to the
        /// parameterless refresh.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void butClearCredentialDynamicValue_Click(object sender, EventArgs e)
        {
            ClearCredentialDynamicValue();
        }

        private void butCredentialConnectionGroup_Click(object sender, EventArgs e)
        {
            SelectCredentialConnectionGroup(butCredentialConnectionGroup);
        }

        private void butCredentialDynamicValue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BrowseCredentialDynamicParameter();
        }

        private void butCredentialSession_Click(object sender, EventArgs e)
        {
            ActionManager.BrowseCredentials(cbCredentialSession, true, null);
        }

        private void butEmbeddedCredentialEntry_Click(object sender, EventArgs e)
        {
            EditEmbeddedCredentialEntry(butEmbeddedCredentialEntry);
        }

        private void butJumpValue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Jump();
        }

        private void butJump_Click(object sender, EventArgs e)
        {
            Jump();
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // In view mode nothing is saved. Each audit entry of the current frame is appended, so
            // "Viewed the group" plus entry E becomes "Viewed the group;\r\n E [descriptor name]".
            // The button's OK result then closes the form.
            if (IsViewMode)
            {
                foreach (var entry in CurrentEditorFrame.AuditEntries)
                {
                    ViewLogMessage = string.Format("{0}{1}{2} [{3}]", ViewLogMessage, string.IsNullOrEmpty(ViewLogMessage) ? string.Empty : ";\r\n ", entry, CurrentEditorFrame.ConnectionTypeDescriptor.Name);
                }
                return;
            }

            // A failed check calls CancelClose so the OK result set in the designer does not close
            // the form.
            if (!CanSaveFromControls())
            {
                CancelClose();
                return;
            }

            SaveConnectionFromControls(Connection);
        }

        private void butPersonalCredentialSession_Click(object sender, EventArgs e)
        {
            // Browses only the personal credential entries, passing false where the repository
            // browse passes true.
            ActionManager.BrowseCredentials(cbPersonalCredentialSession, false, PersonalConnectionManager.CredentialsAndCredentialDataEntries);
        }

        private void butViewSecurity_Click(object sender, EventArgs e)
        {
            ShowSecurity(cbSecurityGroup);
        }

        private void cbCredentialMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The selected node's Tag is cast to Panel and that page is shown.
            SelectFrame(tvCategory.SelectedNode.Tag as Panel);
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            // Swallows the OemBackslash key in the name box, since GroupName uses a backslash to
            // join path parts.
            if (e.KeyCode == Keys.OemBackslash)
                e.SuppressKeyPress = true;
        }
    }
}
