/*
 * Edits a credential entry stored on a Connection, using the designer-built dialog. The Load
 * handler fills the controls from the connection, builds the category tree and applies the
 * override-mode layout; the OK handler validates and then writes the controls back. Credential
 * types come from CredentialTypeManager descriptors, and each one is offered as a selection in
 * pnlTypeContainer. Choosing a type creates at most one settings editor for it, hosts that editor
 * in pnlSettings and records it in editorFrameList. CurrentEditorFrame picks the editor that
 * matches the selected type and sub type, and SetControlStates shows only that editor and enables
 * the other controls by view, template, override and edition state. Two setup methods switch the
 * dialog to a reduced default layout that hides the General fields and drops the other categories.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmConnectionCredentials : FrmConnectionBase
    {
        /// <summary>
        /// Set only by SetAsMyDefaultCredentialsMode. It hides the security and variable-list
        /// buttons in SetControlStates and makes the FormClosed handler dispose the three panels
        /// whose tree nodes were removed.
        /// </summary>
        private bool isMyDefaultCredentialsMode;
        /// <summary>
        /// The three category nodes are created by the Load handler only when OverrideMode is None;
        /// they are kept here so the default-mode setups can remove them from the tree.
        /// </summary>
        private TreeNode nodeAdvanced;
        private TreeNode nodeInformation;
        private TreeNode nodeMore;

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmConnectionCredentials"/> class.
        /// </summary>
        public FrmConnectionCredentials()
        {
            // The designer code declares editorFrameList but never creates it, so each constructor
            // must create it before any type selection or save touches it.
            this.editorFrameList = new List<FreBaseCredentialResolverSettings>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmConnectionCredentials"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="overrideMode">The override mode.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        public FrmConnectionCredentials(Connection connection, ConnectionOverrideMode overrideMode, ConnectionEditMode connectionEditMode, bool isNew)
        {
            this.editorFrameList = new List<FreBaseCredentialResolverSettings>();
            this.Connection = connection;
            this.OverrideMode = overrideMode;
            this.IsNew = isNew;
            this.ConnectionEditMode = connectionEditMode;

            // Any override mode other than None turns on AllowMultiEntryList. AddConnectionType
            // then lists every descriptor, and AllowChangeType becomes true.
            if (overrideMode != ConnectionOverrideMode.None)
            {
                this.AllowMultiEntryList = true;
            }
        }

        /// <summary>
        /// Changing the type is allowed exactly when the type list is not restricted to the stored
        /// credential's type.
        /// </summary>
        public override bool AllowChangeType
        {
            get { return this.AllowMultiEntryList; }
        }

        /// <summary>
        /// Gets the default name.
        /// </summary>
        /// <returns>the default name</returns>
        public string DefaultName
        {
            // Returns null when no editor matches the selected type. CanSaveFromControls and
            // SaveConnectionFromControls use this value when txtName is empty.
            get
            {
                if (this.CurrentEditorFrame == null)
                {
                    return null;
                }

                return this.CurrentEditorFrame.DefaultName;
            }
        }

        public bool IsMyDefaultPrivateKeyMode { get; set; }

        public bool OverrideCredential
        {
            get { return this.chkOverrideCredential.Checked; }
            // Setting Checked raises CheckedChanged only when the value actually changes, so this
            // explicit call refreshes the states even when the value stays the same.
            set
            {
                this.chkOverrideCredential.Checked = value;
                this.SetControlStates();
            }
        }

        protected override Button AcceptButtonOverride
        {
            get { return this.butOk; }
        }

        protected override TreeViewXP CategoryTreeView
        {
            get { return this.tvCategory; }
        }

        /// <summary>
        /// Converts the base form's raw type value to the credential enum. Together with
        /// ConnectionSubType it drives every editor lookup, default-image lookup and save.
        /// </summary>
        private CredentialResolverConnectionType ConnectionType
        {
            get {
                return CredentialResolverConnectionTypeDescriptor.ToCredentialResolverConnectionType(this.ConnectionTypeValue);
            }
        }

        /// <summary>
        /// Gets the current editor frame.
        /// </summary>
        /// <value>The current editor frame.</value>
        private FreBaseCredentialResolverSettings CurrentEditorFrame
        {
            // Linear search in creation order; the first editor whose descriptor matches the
            // current type and sub type wins, and null is returned if none has been created for
            // it.
            get
            {
                foreach (FreBaseCredentialResolverSettings frameUserControl in this.editorFrameList)
                {
                    if (frameUserControl.ConnectionTypeDescriptor.IsOfType(this.ConnectionType, this.ConnectionSubType))
                    {
                        return frameUserControl;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Turns on AllowMultiEntryList so every descriptor can be listed, hides the name, group
        /// and security fields, and lets pnlSettings fill the tab. The null checks skip any
        /// category node the Load handler has not yet created.
        /// </summary>
        public void SetAsMyDefaultCredentialsMode()
        {
            this.isMyDefaultCredentialsMode = true;
            this.AllowMultiEntryList = true;

            this.pnlGeneral.Visible = false;
            this.tpGeneral.Padding = new Padding(6);
            this.pnlSettings.Dock = DockStyle.Fill;
            this.freWizardHeader.Image = Resources.RibbonMyPersonalCredentialsLarge;
            this.freWizardHeader.Title = UIResources.mnuDefaultCredentials;
            this.tpGeneral.Text = UIResources.tpSettings;

            if (this.nodeMore != null)
            {
                this.nodeMore.Remove();
            }

            if (this.nodeInformation != null)
            {
                this.nodeInformation.Remove();
            }

            if (this.nodeAdvanced != null)
            {
                this.nodeAdvanced.Remove();
            }
        }

        /// <summary>
        /// Same reduced layout as the default-credentials setup, but AllowMultiEntryList is false,
        /// so only the stored credential's type is listed when one exists.
        /// isMyDefaultCredentialsMode stays unset, so the button visibility and the close-time
        /// disposal do not change.
        /// </summary>
        public void SetAsMyDefaultPrivateKeyMode()
        {
            this.IsMyDefaultPrivateKeyMode = true;
            this.AllowMultiEntryList = false;

            this.pnlGeneral.Visible = false;
            this.tpGeneral.Padding = new Padding(6);
            this.pnlSettings.Dock = DockStyle.Fill;
            this.freWizardHeader.Image = Resources.CredentialPrivateKeyLarge;
            this.freWizardHeader.Title = UIResources.mnuDefaultPrivateKey;
            this.tpGeneral.Text = UIResources.tpSettings;

            if (this.nodeMore != null)
            {
                this.nodeMore.Remove();
            }

            if (this.nodeInformation != null)
            {
                this.nodeInformation.Remove();
            }

            if (this.nodeAdvanced != null)
            {
                this.nodeAdvanced.Remove();
            }
        }

        protected override void AddConnectionType(IConnectionTypeDescriptor typeDescriptor)
        {
            CredentialsConnection credentialsConnection = this.Connection.Credentials;

            // Only a single-entry list with existing credentials filters descriptors. For example,
            // if the stored type is X and the descriptors are X and Y, only X gets a selection.
            // When Credentials is null, every descriptor is added.
            if (!this.AllowMultiEntryList && credentialsConnection != null && !typeDescriptor.IsOfType(credentialsConnection.CredentialType, credentialsConnection.ConnectionSubType))
            {
                return;
            }

            this.CreateFreTypeDescriptorSelection(typeDescriptor, this.pnlTypeContainer);
        }

        protected override bool CanSaveFromControls()
        {
            // Override entries skip the name and group checks entirely.
            if (this.OverrideMode != ConnectionOverrideMode.None) {
                return true;
            }

            // The name is required only when the text box is empty, the current editor offers no
            // default name, and the form is not in template mode.
            if (string.IsNullOrEmpty(this.txtName.Text) && string.IsNullOrEmpty(this.DefaultName) && !this.IsTemplateMode)
            {
                UIManager.ShowValidationMessage(MsgResources.TheCredentialEntryNameIsRequired, this.txtName);
                return false;
            }

            // When the group check fails, CancelClose is called before returning false, so the
            // caller does not save.
            if (!this.CanSaveInGroup(this.cbGroup.Text, this.IsNew, true))
            {
                this.CancelClose();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The base initialization runs first, then the designer builds the controls. Only after
        /// that can the header, the default-action list and the event handlers be set. The image
        /// handler is removed in Dispose and the find-host handler in FormClosed.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            this.freWizardHeader.Image = Resources.DashboardCredentialsLarge;
            Combo.Load(this.cbDefaultAction, CredentialEntryAction.Default);

            this.freConnectionImagePanel.OnGetDefaultLargeImage += this.GetDefaultLargeImage;
            this.freInformation.OnFindHost += this.OnFreInformationOnOnFindHost;
        }

        /// <summary>
        /// The default image depends on the selected type and sub type, so it changes when the user
        /// picks another type.
        /// </summary>
        protected override Image GetDefaultLargeImage()
        {
            return ImageManager.GetDefaultLargeImage(this.ConnectionType, this.ConnectionSubType);
        }

        /// <summary>
        /// A descriptor counts as selected when it matches the loaded entry's credential type and
        /// sub type; a null descriptor gives false.
        /// </summary>
        protected override bool IsSelected(IConnectionTypeDescriptor connectionTypeDescriptor, Connection connectionToLoad)
        {
            return connectionTypeDescriptor != null && connectionTypeDescriptor.IsOfType(connectionToLoad.Credentials.CredentialType, connectionToLoad.Credentials.ConnectionSubType);
        }

        /// <summary>
        /// Loading suppresses SetControlStates and the selection handler while the controls are
        /// filled. The finally block clears it even if a step throws, and the states are applied
        /// once at the end.
        /// </summary>
        protected override void LoadConnectionInControls(Connection connectionToLoad)
        {
            this.Loading = true;

            try
            {
                // Descriptors are registered first so the selection for the stored type exists
                // before its editor is created and linked to it.
                this.RegisterDescriptors();

                FreTypeDescriptorSelection selection = this.LoadFreTypeDescriptorSelectionInControls(connectionToLoad);
                // Records the stored sub type so a later type change can tell whether the picture
                // is still the old type's default image.
                this.PreviousConnectionSubType = connectionToLoad.Credentials.ConnectionSubType;
                this.CreateEditorFrame(connectionToLoad.Credentials.CredentialType, connectionToLoad.Credentials.ConnectionSubType, selection);

                this.chkAllowCopyCredentialsToClipboard.Checked = connectionToLoad.AllowClipboard;

                // Both lists are filled before the selected index and the group text are assigned.
                LoadGroupInfos(this.cbSecurityGroup);
                LoadGroups(this.cbGroup);

                this.cbSecurityGroup.SelectedIndex = FindSecurityGroupIndex(this.cbSecurityGroup, connectionToLoad.SecurityGroup);

                this.txtName.Text = connectionToLoad.Name;
                this.cbGroup.Text = connectionToLoad.Group;

                this.freConnectionImagePanel.LoadConnectionInControls(connectionToLoad, CredentialTypeManager.Descriptors);
                this.freConnectionDescription.LoadConnectionInControls(connectionToLoad);
                this.chkIncludeInSharedFavorite.Checked = connectionToLoad.IncludeInFavorite;

                this.txtAfterConnectionTypingMacro.Text = connectionToLoad.Events.AfterConnectionTypingMacro;
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum and
                // Maximum. The designer ranges are 0–60 here, 20–60000 for the command delay and
                // 300–60000 for the delay.
                this.numAfterConnectionTypingMacroInitialDelay.Value = connectionToLoad.Events.AfterConnectionTypingMacroInitialDelay;
                this.numAfterConnectionTypingMacroCommandDelayValue.Value = connectionToLoad.Events.AfterConnectionTypingMacroCommandDelayValue;
                this.numAfterConnectionTypingMacroDelayValue.Value = connectionToLoad.Events.AfterConnectionTypingMacroDelayValue;
                this.txtKeywords.Text = connectionToLoad.MetaInformation.Keywords;

                // With no expiration the box is unchecked and the picker is preset to today plus
                // one year, so ticking Expire starts a year ahead. Otherwise the stored date is
                // shown; the ?? fallback cannot be reached here because null is handled first.
                if (connectionToLoad.MetaInformation.Expiration == null)
                {
                    this.chkExpire.Checked = false;
                    this.dtExpiration.Value = DateTime.Now.AddYears(1);
                }
                else
                {
                    this.chkExpire.Checked = true;
                    this.dtExpiration.Value = connectionToLoad.MetaInformation.Expiration ?? new DateTime();
                }

                this.freInformation.LoadConnectionInControls(connectionToLoad);
                Combo.SetValue(this.cbDefaultAction, connectionToLoad.Credentials.DefaultAction);
                this.chkAllowPasswordVariable.Checked = connectionToLoad.AllowPasswordVariable;
                // The designer range is -100 to 100 (the Minimum decimal carries the sign flag,
                // and Maximum keeps the NumericUpDown default of 100); a stored value outside it
                // throws.
                this.nuSortPriority.Value = connectionToLoad.SortPriority;
                this.chkShowInTrayicon.Checked = connectionToLoad.ShowInTrayIcon;
                this.freConnectionShortcutPanel.LoadConnectionInControls(connectionToLoad, this.ConnectionEditMode);
            }
            finally
            {
                this.Loading = false;
            }

            this.SetControlStates();
        }

        /// <summary>
        /// Ignored while loading and for deselection events. A newly selected type deselects the
        /// others, gets its editor created if needed, and then the states are refreshed.
        /// </summary>
        protected override void OnFreTypeDescriptorSelectionOnSelectedChanged(object sender, EventArgs e)
        {
            if (this.Loading)
            {
                return;
            }

            FreTypeDescriptorSelection selection = (FreTypeDescriptorSelection)sender;

            if (!selection.Selected)
            {
                return;
            }

            this.DeselectFreTypeDescriptorSelection(selection);

            this.CreateEditorFrame(this.ConnectionType, this.ConnectionSubType, selection);

            this.SetControlStates();

            // The picture is replaced only when it is still the previous sub type's default, so a
            // custom image survives a type change.
            if (ImageManager.IsDefaultLargeImage(this.freConnectionImagePanel.PictureBox.Image, this.PreviousConnectionSubType, CredentialTypeManager.Descriptors))
            {
                this.freConnectionImagePanel.PictureBox.Image =
                    ImageManager.GetDefaultLargeImage(this.ConnectionType, this.ConnectionSubType);
            }

            // Updated only after the image check, which needs the old sub type.
            this.PreviousConnectionSubType = this.ConnectionSubType;
            this.CurrentEditorFrame.SubMode = selection.SubMode;
        }

        protected override void RegisterDescriptors()
        {
            CredentialResolverConnectionTypeDescriptor[] resolverDescriptors = CredentialTypeManager.Descriptors;
            // Sort followed by Reverse lists the descriptors in descending order of their own
            // comparison. Excluded ones are skipped, and the rest still pass through
            // AddConnectionType's filter.
            Array.Sort(resolverDescriptors);
            Array.Reverse(resolverDescriptors);

            foreach (CredentialResolverConnectionTypeDescriptor resolverDescriptor in resolverDescriptors)
            {
                if (this.IsExcludedDescriptor(resolverDescriptor))
                {
                    continue;
                }

                this.AddConnectionType(resolverDescriptor);
            }
        }

        protected override void SaveConnectionFromControls(Connection connection)
        {
            connection.Name = this.txtName.Text;

            // An empty name falls back to the current editor's DefaultName, which can itself be
            // null.
            if (string.IsNullOrEmpty(connection.Name))
            {
                connection.Name = this.DefaultName;
            }

            connection.Group = this.cbGroup.Text;
            connection.ShowInTrayIcon = this.chkShowInTrayicon.Checked;

            connection.Credentials.CredentialType = this.ConnectionType;
            connection.Credentials.ConnectionSubType = this.ConnectionSubType;

            // Every created editor, not only the visible one, gets the current type and a chance
            // to save. The first editor that returns false stops the save; fields already written
            // above stay on the connection.
            foreach (FreBaseCredentialResolverSettings editorFrame in this.editorFrameList)
            {
                if (!editorFrame.SaveConnectionFromControls(connection, this.ConnectionType, this.ConnectionSubType))
                {
                    this.CancelClose();
                    return;
                }
            }

            // Every save through this form marks the entry for encryption, whatever it held
            // before.
            connection.Encrypt = true;
            connection.AllowClipboard = this.chkAllowCopyCredentialsToClipboard.Checked;

            this.freConnectionImagePanel.SaveConnectionFromControls(connection);
            SaveSecurityGroup(connection, this.cbSecurityGroup);
            this.freConnectionDescription.SaveConnectionFromControls(connection);
            connection.MetaInformation.Keywords = this.txtKeywords.Text;
            connection.Events.AfterConnectionTypingMacro = this.txtAfterConnectionTypingMacro.Text;
            connection.Events.AfterConnectionTypingMacroInitialDelay = (int)this.numAfterConnectionTypingMacroInitialDelay.Value;
            connection.Events.AfterConnectionTypingMacroCommandDelayValue = (int)this.numAfterConnectionTypingMacroCommandDelayValue.Value;
            connection.Events.AfterConnectionTypingMacroDelayValue = (int)this.numAfterConnectionTypingMacroDelayValue.Value;
            connection.IncludeInFavorite = this.chkIncludeInSharedFavorite.Checked;
            connection.AllowPasswordVariable = this.chkAllowPasswordVariable.Checked;

            if (this.chkExpire.Checked)
            {
                // Only the date part is stored, so the time of day is dropped.
                connection.MetaInformation.Expiration = this.dtExpiration.Value.Date;
            }
            else
            {
                connection.MetaInformation.Expiration = null;
            }

            // The status moves from the first fixed identifier to the second only when it
            // currently holds the first and MetaInformation.IsExpired is false; any other status
            // is left unchanged.
            if (connection.Status == "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}" && connection.MetaInformation.IsExpired == false)
            {
                connection.Status = "{B299F468-BC24-43cb-9417-4FEDFC813E7C}";
            }

            // The information editor always saves in Default edit mode, whatever this form's
            // ConnectionEditMode is. If it fails, the default action and sort priority are not
            // written.
            if (!this.freInformation.SaveConnectionFromControls(ConnectionEditMode.Default, connection))
            {
                this.CancelClose();
                return;
            }

            connection.Credentials.DefaultAction = Combo.GetValue<CredentialEntryAction>(this.cbDefaultAction);
            connection.SortPriority = (int)this.nuSortPriority.Value;
        }

        /// <summary>
        /// Skipped while Loading; LoadConnectionInControls calls it once after filling the
        /// controls.
        /// </summary>
        protected override void SetControlStates()
        {
            if (this.Loading)
            {
                return;
            }

            foreach (FreBaseCredentialResolverSettings editorFrame in this.editorFrameList)
            {
                // Only the current editor is visible, but every created editor still refreshes its
                // own states.
                editorFrame.Visible = editorFrame == this.CurrentEditorFrame;

                editorFrame.SetControlStates();
            }

            this.pnlTypes.Enabled = !this.IsViewMode;

            this.freConnectionDescription.IsViewMode = this.IsViewMode;
            this.freConnectionImagePanel.IsViewMode = this.IsViewMode;
            this.txtName.Enabled = !this.IsViewMode && !this.IsTemplateMode;

            // The security group is editable only on an advanced data source, outside view mode
            // and when not editing a child entry.
            this.cbSecurityGroup.Enabled = ConnectionManager.DataSource.IsAdvancedDataSource && !this.IsViewMode && !(this.ConnectionEditMode == ConnectionEditMode.Child);

            this.cbGroup.Enabled = this.IsGroupEnabled;
            this.butSelectGroup.Enabled = this.IsGroupEnabled;

            this.chkAllowCopyCredentialsToClipboard.Enabled = !this.IsViewMode;
            this.txtKeywords.Enabled = !this.IsViewMode;

            this.freConnectionDescription.SetControlStates();

            this.dtExpiration.Enabled = this.chkExpire.Checked;

            this.pnlOther.Enabled = !this.IsViewMode;

            this.freInformation.IsViewMode = this.IsViewMode;
            this.freInformation.SetControlStates();

            // Enabled only in the Enterprise edition; in view mode the disabled pnlMiscellaneous
            // still blocks it.
            this.nuSortPriority.Enabled = RegistrationManager.IsEnterpriseEdition;
            this.pnlMiscellaneous.Enabled = !this.IsViewMode;

            // Both buttons appear only for non-override entries outside default-credentials mode;
            // the security button also needs security-group support in the data source.
            this.butViewSecurity.Visible = DataSourceManager.DataSource.Security.IsSecurityGroupSupported && (this.OverrideMode == ConnectionOverrideMode.None) && !this.isMyDefaultCredentialsMode;
            this.butViewVariableList.Visible = (this.OverrideMode == ConnectionOverrideMode.None) && !this.isMyDefaultCredentialsMode;
            this.freConnectionShortcutPanel.SetControlStates();

            // The override box is shown for every override mode except None and Embedded. In those
            // modes pnlSettings is enabled only while the box is checked; in other modes it is
            // always enabled. For example, UserSpecific with the box unchecked gives disabled
            // settings.
            bool visible = this.OverrideMode != ConnectionOverrideMode.None &&
                           this.OverrideMode != ConnectionOverrideMode.Embedded;
            this.chkOverrideCredential.Visible = visible;
            this.pnlSettings.Enabled = !visible || this.chkOverrideCredential.Checked;
        }

        private void CreateEditorFrame(CredentialResolverConnectionType connectionType, string connectionSubType, FreTypeDescriptorSelection selection)
        {
            // Keeps at most one editor per type and sub type, so switching back to a type reuses
            // its editor and the values entered in it.
            foreach (var editorFrame in this.editorFrameList)
            {
                if (editorFrame.ConnectionTypeDescriptor.IsOfType(connectionType, connectionSubType))
                {
                    return;
                }
            }

            CredentialResolverConnectionTypeDescriptor credentialResolverDescriptor = CredentialTypeManager.Find(connectionType, connectionSubType);

            if (credentialResolverDescriptor == null)
            {
                // An unknown type or sub type creates no editor, so CurrentEditorFrame stays null
                // for it.
                return;
            }

            FreBaseCredentialResolverSettings editorFrameUserControl = credentialResolverDescriptor.CreateEditor(this.ConnectionEditMode);

            LocalizationManager.TranslateFrame(editorFrameUserControl);

            if (editorFrameUserControl == null)
            {
                return;
            }

            this.editorFrameList.Add(editorFrameUserControl);

            editorFrameUserControl.Dock = DockStyle.Fill;
            this.pnlSettings.Controls.Add(editorFrameUserControl);
            // Each new editor loads from the form's Connection, not from the connection passed to
            // LoadConnectionInControls, and it receives this form.
            editorFrameUserControl.LoadConnectionInControls(this.Connection, this);

            // Links the editor to the selection that caused its creation; selection can be null.
            if (selection != null)
            {
                selection.FrameUserControl = editorFrameUserControl;
            }
        }

        private void FrmConnectionCredentials_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.CleanupFreTypeDescriptorSelectionList();
            this.freInformation.OnFindHost -= this.OnFreInformationOnOnFindHost;

            // In default-credentials mode these panels were removed from the tree, so they are
            // disposed here.
            if (this.isMyDefaultCredentialsMode)
            {
                this.tpMore.Dispose();
                this.tpInformation.Dispose();
                this.tpAdvanced.Dispose();
            }
        }

        private void FrmConnection_Load(object sender, EventArgs e)
        {
            // The controls are filled before the category nodes exist, so the default-mode node
            // removal only affects nodes created afterwards.
            this.LoadConnectionInControls(this.Connection);

            TreeNode category = this.AddCategory(Daldevel.RemoteDesktopManager.Properties.UIResources.tpGeneral, this.tvCategory.Nodes, this.tpGeneral);

            // Override entries get only the General category; the other three categories and their
            // nodes exist only for plain entries.
            if (this.OverrideMode == ConnectionOverrideMode.None)
            {
                this.nodeMore = this.AddCategory(Daldevel.RemoteDesktopManager.Properties.UIResources.tpMore, this.tvCategory.Nodes, this.tpMore);
                this.nodeInformation = this.AddCategory(Daldevel.RemoteDesktopManager.Properties.UIResources.tpInformation, this.tvCategory.Nodes, this.tpInformation);
                this.nodeAdvanced = this.AddCategory(Daldevel.RemoteDesktopManager.Properties.UIResources.tpAdvanced, this.tvCategory.Nodes, this.tpAdvanced);
            }

            this.tvCategory.SelectedNode = category;
            GuiHelper.SetExplorerTheme(this.tvCategory);

            // For override entries the identity fields are hidden, the override box panel is shown
            // and the settings fill the General tab.
            if (this.OverrideMode != ConnectionOverrideMode.None)
            {
                this.pnlGeneral.Visible = false;
                this.tpGeneral.Padding = new Padding(6);
                this.pnlOverride.Visible = true;
                this.pnlSettings.Dock = DockStyle.Fill;
            }

            // Runs after the layout changes so that the visibility of the override box and the
            // settings enablement match the mode.
            this.SetControlStates();

            // Only these two modes change the header; every other mode keeps the credentials title
            // and image.
            switch (this.OverrideMode)
            {
                case ConnectionOverrideMode.UserSpecific:
                    this.freWizardHeader.Title = Daldevel.RemoteDesktopManager.Properties.UIResources.lblUserSpecificSettingsTitle;
                    this.freWizardHeader.Image = Resources.DashboardUserSpecificLarge;
                    break;
                case ConnectionOverrideMode.LocalMachineSpecific:
                    this.freWizardHeader.Title = Daldevel.RemoteDesktopManager.Properties.UIResources.lblLocalMachineSpecificSettingsTitle;
                    this.freWizardHeader.Image = Resources.DashboardLocalSpecificLarge;
                    break;
            }
        }

        /// <summary>
        /// Always returns null, so no host is supplied to the information editor.
        /// </summary>
        private string OnFreInformationOnOnFindHost()
        {
            return null;
        }

        private void butHelpTypingMacro_Click(object sender, EventArgs e)
        {
            // The help dialog is modal and is disposed after it closes.
            using (FrmHelpTypingMacro help = new FrmHelpTypingMacro())
            {
                help.ShowDialog(this);
            }
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // In view mode nothing is saved. Each audit entry of the current editor is appended
            // with the descriptor name in brackets, and entries after the first are separated by
            // ";\r\n ". For example, entries a and b with name N give "a [N];\r\n b [N]".
            if (this.IsViewMode)
            {
                foreach (var log in this.CurrentEditorFrame.AuditEntries)
                {
                    this.ViewLogMessage = string.Format("{0}{1}{2} [{3}]", this.ViewLogMessage, string.IsNullOrEmpty(this.ViewLogMessage) ? string.Empty : ";\r\n ", log, this.CurrentEditorFrame.ConnectionTypeDescriptor.Name);                
                }
                
                return;
            }

            // Validation failure keeps the dialog open and leaves the connection untouched.
            if (!this.CanSaveFromControls())
            {
                this.CancelClose();

                return;
            }

            this.SaveConnectionFromControls(this.Connection);
        }

        private void butSelectGroup_Click(object sender, EventArgs e)
        {
            this.SelectGroup(this.cbGroup, true, false, true);
        }

        private void butViewSecurity_Click(object sender, EventArgs e)
        {
            this.ShowSecurity(this.cbSecurityGroup);
        }

        private void butViewVariableList_Click(object sender, EventArgs e)
        {
            // Variables are inserted into the text box that had focus before the button was
            // clicked; a control that is not a TextBox gives null. The flag is true only when
            // editing a child entry.
            this.SelectVariables(this.butViewVariableList.LastFocused as TextBox, this.ConnectionEditMode == ConnectionEditMode.Child);            
        }

        /// <summary>
        /// Refreshing the states keeps dtExpiration enabled exactly when Expire is checked.
        /// </summary>
        private void chkExpire_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        /// <summary>
        /// Refreshing the states re-evaluates whether pnlSettings is enabled.
        /// </summary>
        private void chkOverrideCredential_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        /// <summary>
        /// A node whose Tag is not a Panel passes null to SelectFrame.
        /// </summary>
        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.SelectFrame(e.Node.Tag as Panel);
        }

    }
}
