/*
 * Provides the dialog for editing one Connection. The constructor and the Load handler fill the
 * controls from the connection. The user then picks a type entry in a selection list, and a
 * settings frame for that type is created on first use. butOk_Click writes everything back through
 * SaveConnectionFromControls. Two lists hold the shared state: the selected entry in
 * freConnectionSelectionListInternal decides ConnectionType and ConnectionSubType, and those pick
 * the visible frame in editorFrameList. SetControlStates recomputes visibility and enabled flags
 * but does nothing while Loading is true. The Shown handler builds the category tree and starts a
 * timer whose first tick runs Prepare, which reveals the tab area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.ConnectionSettings;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Editor dialog for a single connection. It implements the two parent-dialog interfaces so
    /// that settings frames can call back into it through AssignName, ConfigureRunAs and
    /// AssignImage.
    /// </summary>
    public class FrmConnection : FrmConnectionBase, ISessionEditorParentDialog2, ISessionEditorParentDialog
    {
        #region Fields

        /// <summary>
        /// Cache of the last connection looked up from jumpConnnectionID in SetControlStates. It is
        /// looked up again only when it is null or its ID no longer matches jumpConnnectionID.
        /// </summary>
        private Connection jumpConnnection;
        /// <summary>
        /// Jump session ID copied from connectionToLoad.Jump when loading and written back to
        /// connection.Jump on save. Jump() replaces it when the jump dialog is accepted.
        /// </summary>
        private Guid jumpConnnectionID;
        private bool jumpFilterIsJumpHost;
        /// <summary>
        /// Backing field for JumpType. Assign through the property so the jump button and its label
        /// refresh.
        /// </summary>
        private JumpType jumpType;

        #endregion

        #region Methods

        /// <summary>
        /// Creates only the two lists. Connection, ConnectionEditMode and IsNew stay at their
        /// defaults, and no groups are loaded.
        /// </summary>
        public FrmConnection()
        {
            editorFrameList = new List<FreBaseConnectionSettings>();
            freConnectionSelectionListInternal = new List<FreConnectionTypeSelection>();
        }

        /// <summary>
        /// The body uses lblName, cbGroup, cbSecurityGroup and butOk, so these controls must
        /// already exist when this constructor body runs.
        /// </summary>
        public FrmConnection(Connection connection, ConnectionEditMode connectionEditMode, bool isNew)
        {
            editorFrameList = new List<FreBaseConnectionSettings>();
            freConnectionSelectionListInternal = new List<FreConnectionTypeSelection>();
            Connection = connection;
            ConnectionEditMode = connectionEditMode;
            IsNew = isNew;

            // In Template mode the name label shows the template caption in green.
            // SetControlStates then shows txtTemplate in place of txtName.
            if (connectionEditMode == ConnectionEditMode.Template)
            {
                lblName.Text = BusinessResources.TemplateName;
                lblName.ForeColor = Color.Green;
            }

            LoadGroups(cbGroup);

            // Security groups are loaded only when the mode is not Child. SetControlStates also
            // keeps cbSecurityGroup disabled for child connections.
            if (ConnectionEditMode != ConnectionEditMode.Child)
            {
                LoadGroupInfos(cbSecurityGroup);
            }

            // View mode disables OK, so butOk_Click and the save path cannot run from that button.
            butOk.Enabled = connectionEditMode != ConnectionEditMode.View;
        }

        /// <summary>
        /// The setter passes the value to each selection entry already in
        /// freConnectionSelectionListInternal. Entries added later by AddConnectionType do not
        /// receive it from here.
        /// </summary>
        public override bool DisableChangeTypes
        {
            set
            {
                base.DisableChangeTypes = value;
                foreach (FreConnectionTypeSelection freSelection in freConnectionSelectionListInternal)
                {
                    freSelection.DisableChangeTypes = value;
                }
            }
            get
            {
                return base.DisableChangeTypes;
            }
        }

        /// <summary>
        /// Returns null when no editor frame matches the current type and subtype. FreInformation
        /// reads this through the OnFindHost handler.
        /// </summary>
        public string Host
        {
            get
            {
                if (CurrentEditorFrame == null)
                    return null;

                return CurrentEditorFrame.Host;
            }
        }

        protected override Button AcceptButtonOverride
        {
            get
            {
                return butOk;
            }
        }

        /// <summary>
        /// With no matching editor frame, Escape is always allowed to close. Otherwise the current
        /// frame decides.
        /// </summary>
        protected override bool CanCloseOnEscape
        {
            get
            {
                if (CurrentEditorFrame == null)
                    return true;
                return CurrentEditorFrame.CanCloseOnEscape;
            }
        }

        protected override TreeViewXP CategoryTreeView
        {
            get
            {
                return tvCategory;
            }
        }

        /// <summary>
        /// Takes the first selected entry. If its descriptor's SubType is null or empty and a frame
        /// is attached, it returns the frame's ConnectionSubTypeDynamic. If no frame is attached,
        /// it returns the SubType as it is. With no selected entry the result is null.
        /// </summary>
        protected override string ConnectionSubType
        {
            get
            {
                foreach (FreConnectionTypeSelection freSelection in freConnectionSelectionListInternal)
                {
                    if (freSelection.Selected)
                    {
                        string connectionSubType = freSelection.TypeDescriptor.SubType;
                        if (string.IsNullOrEmpty(connectionSubType) && freSelection.Frame != null)
                        {
                            return freSelection.Frame.ConnectionSubTypeDynamic;
                        }
                        return connectionSubType;
                    }
                }

                return null;
            }
        }

        protected override ComboBox CredentialModeCombo
        {
            get { return cbCredentialMode; }
        }

        protected override ComboBox CredentialSession
        {
            get { return cbCredentialSession; }
        }

        protected override FreConnectionImagePanel ImagePanel
        {
            get
            {
                return freConnectionImagePanel;
            }
        }

        /// <summary>
        /// The getter returns the selected personal credential connection's ID as a string only
        /// when the credential mode is Personal and an item is selected. In every other case it
        /// returns an empty string.
        /// </summary>
        protected override string PersonalCredentialConnectionID
        {
            get
            {
                return Combo.GetValue<CredentialSourceMode>(cbCredentialMode) == CredentialSourceMode.Personal && cbPersonalCredentialSession.SelectedItem != null ? ((Connection)cbPersonalCredentialSession.SelectedItem).ID.ToString() : String.Empty;
            }
            // The setter clears the selection first. A null or empty value therefore leaves
            // nothing selected, and no message is shown.
            set
            {
                cbPersonalCredentialSession.SelectedIndex = -1;

                if (String.IsNullOrEmpty(value))
                    return;

                // IDs are compared after upper-casing both sides, so a value like "ABCD…" matches
                // a Guid whose ToString is lower-case. When nothing matches, a validation message
                // is shown and the selection stays cleared.
                foreach (Connection item in cbPersonalCredentialSession.Items)
                {
                    if (item.ID.ToString().ToUpper() == value.ToUpper())
                    {
                        cbPersonalCredentialSession.SelectedItem = item;
                        return;
                    }
                }
                UIManager.ShowValidationMessage(MsgResources.UnableToFindTheCredentialsSessionThisSettingWillBeLost);
            }
        }

        /// <summary>
        /// Returns the SubMode of the first selected entry, or 0 when no entry is selected.
        /// </summary>
        protected override int SubMode
        {
            get
            {
                foreach (FreConnectionTypeSelection freSelection in freConnectionSelectionListInternal)
                {
                    if (freSelection.Selected)
                    {
                        return freSelection.SubMode;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Falls back to RDPConfigured when no entry is selected. ConnectionSubType is null in that
        /// same case.
        /// </summary>
        private ConnectionType ConnectionType
        {
            get
            {
                foreach (FreConnectionTypeSelection freSelection in freConnectionSelectionListInternal)
                {
                    if (freSelection.Selected)
                    {
                        return freSelection.ConnectionTypeDescriptor.ConnectionType;
                    }
                }

                return ConnectionType.RDPConfigured;
            }
        }

        private CredentialSourceMode CredentialSourceMode
        {
            get
            {
                return Combo.GetValue<CredentialSourceMode>(cbCredentialMode);
            }
        }

        /// <summary>
        /// Recomputed on every access: it scans the selection list for the type and subtype, then
        /// returns the first frame whose descriptor matches. It returns null before
        /// CreateConnectionSettingsFrame has produced a frame for that type.
        /// </summary>
        private FreBaseConnectionSettings CurrentEditorFrame
        {
            get
            {
                foreach (FreBaseConnectionSettings editorFrame in editorFrameList)
                {
                    if (editorFrame.ConnectionTypeDescriptor.IsOfType(ConnectionType, ConnectionSubType))
                        return editorFrame;
                }
                return null;
            }
        }

        private FreConnectionTypeSelection CurrentFreConnectionTypeSelection
        {
            get
            {
                foreach (FreConnectionTypeSelection freSelection in freConnectionSelectionListInternal)
                {
                    if (freSelection.Selected)
                    {
                        return freSelection;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The setter calls SetControlStates, so the jump icon and label update right after Jump()
        /// assigns a new value. During Loading that call returns at once, and
        /// LoadConnectionInControls refreshes later.
        /// </summary>
        private JumpType JumpType
        {
            get
            {
                return jumpType;
            }
            set
            {
                jumpType = value;
                SetControlStates();
            }
        }


        /// <summary>
        /// True only when cbOpenMode holds Embedded. Together with OpenUndocked it drives the
        /// EmbeddedMode flag of frames and the events panel.
        /// </summary>
        private bool OpenEmbedded
        {
            get
            {
                return Combo.GetValue<ConnectionDisplayMode>(cbOpenMode) == ConnectionDisplayMode.Embedded;
            }
        }

        private bool OpenUndocked
        {
            get
            {
                return Combo.GetValue<ConnectionDisplayMode>(cbOpenMode) == ConnectionDisplayMode.Undocked;
            }
        }

        /// <summary>
        /// Embedded mode uses the embedded log-close check. Every other mode, Undocked included,
        /// uses the external check. Only NotSupported counts as false.
        /// </summary>
        private bool SupportLogClose
        {
            get
            {
                if (OpenEmbedded)
                    return ConnectionTypeManager.SupportLogCloseEmbedded(ConnectionType, ConnectionSubType) != ConnectionLogCloseMode.NotSupported ;
                return ConnectionTypeManager.SupportLogCloseExternal(ConnectionType, ConnectionSubType) != ConnectionLogCloseMode.NotSupported;
            }
        }

        /// <summary>
        /// Fills the name only when txtName is empty, unless forceOverride is true. This lets a
        /// settings frame suggest a name without overwriting one the user typed.
        /// </summary>
        public void AssignName(string name, bool forceOverride)
        {
            if (!String.IsNullOrEmpty(txtName.Text) && !forceOverride)
                return;

            txtName.Text = name;
        }

        public void ConfigureRunAs()
        {
            ConfigureRunAs(Connection);
        }

        void ISessionEditorParentDialog.AssignImage(string fileName)
        {
            AssignImage(fileName);
        }

        /// <summary>
        /// Descriptors that do not match the loaded connection's type and subtype are skipped. The
        /// selection list therefore only holds entries for that connection's own type. Each added
        /// entry is docked at the top of pnlTypeContainer, has its height scaled under large fonts,
        /// and is wired to the selection handler, which FormClosed unwires.
        /// </summary>
        protected override void AddConnectionType(IConnectionTypeDescriptor typeDescriptor)
        {
            if (!typeDescriptor.IsOfType(Connection.ConnectionType, Connection.ConnectionSubType))
                return;

            ConnectionTypeDescriptor newTypeDescriptor = ToConnectionTypeDescriptor(typeDescriptor);
            FreConnectionTypeSelection freTypeDescriptorSelection = new FreConnectionTypeSelection();
            freTypeDescriptorSelection.Dock = DockStyle.Top;
            freTypeDescriptorSelection.TypeDescriptor = newTypeDescriptor;
            freTypeDescriptorSelection.Image = newTypeDescriptor.GetLargeImage(null);
            freTypeDescriptorSelection.Text = newTypeDescriptor.Name;
            freTypeDescriptorSelection.SelectedChanged += OnFreTypeDescriptorSelectionOnSelectedChanged;
            if (UIManager.IsLargeFont)
                freTypeDescriptorSelection.Height = freTypeDescriptorSelection.Height * UIManager.LargeFontScale;

            pnlTypeContainer.Controls.Add(freTypeDescriptorSelection);
            freConnectionSelectionListInternal.Add(freTypeDescriptorSelection);
        }

        /// <summary>
        /// A null connection is ignored. The run-as dialog works on the given connection, and its
        /// values are written back only when it returns OK.
        /// </summary>
        protected void ConfigureRunAs(Connection connection)
        {
            if (connection == null)
                return;
            using (FrmSetRunAsConnection frmSetWorkWith = new FrmSetRunAsConnection())
            {
                frmSetWorkWith.LoadConnectionInControls(connection);
                if (frmSetWorkWith.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    frmSetWorkWith.SaveConnectionFromControls(connection);
                }
            }
        }

        /// <summary>
        /// Runs the base setup, then the designer code, so the controls exist before the handlers
        /// below are attached. Dispose detaches the image, find-host and size handlers.
        /// cbDisplayMonitor starts on Primary and cbOpenMode on External. LoadConnectionInControls
        /// later replaces both selections with the connection's values.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            using (new DebugStopwatch("FrmConnection.DoInitializeComponent", true, 0))
            {
                base.DoInitializeComponent();                

                InitializeComponent();

                CloseOnEscape = true;
                freConnectionLogList.MinimumSize = new Size(0, 0);

                freConnectionImagePanel.OnGetDefaultLargeImage += GetDefaultLargeImage;
                freInformationPanel.OnFindHost += OnFreInformationOnOnFindHost;
                pnlGeneral.SizeChanged += pnlGeneralBorder_SizeChanged;

                freSubConnectionListPanel.UseSimplifiedContextMenu();
                
                Combo.Load<DisplayMonitor>(cbDisplayMonitor, DisplayMonitor.Primary);
                Combo.Load<ConnectionDisplayMode>(cbOpenMode, ConnectionDisplayMode.External, ConnectionDisplayMode.Default, ConnectionDisplayMode.Unknown);
            }
        }

        /// <summary>
        /// All registered descriptors are offered. IsExcludedDescriptor then filters them.
        /// </summary>
        protected override IConnectionTypeDescriptor[] GetConnectionTypeDescriptors()
        {
            return ConnectionTypeManager.Descriptors;
        }

        /// <summary>
        /// Supplies the image panel's default image for the currently selected type and subtype. It
        /// is hooked to OnGetDefaultLargeImage in DoInitializeComponent.
        /// </summary>
        protected override Image GetDefaultLargeImage()
        {
            return ImageManager.GetDefaultLargeImage(ConnectionType, ConnectionSubType);
        }

        /// <summary>
        /// Descriptors in the System category are always excluded. The rest are decided by
        /// ConnectionManager.IsExcludedType.
        /// </summary>
        protected override bool IsExcludedDescriptor(IConnectionTypeDescriptor connectionTypeDescriptor)
        {
            ConnectionTypeDescriptor typeDescriptor = ToConnectionTypeDescriptor(connectionTypeDescriptor);
            if (typeDescriptor.ConnectionCategory == ConnectionCategory.System)
                return true;

            return ConnectionManager.IsExcludedType(typeDescriptor);
        }

        /// <summary>
        /// A null descriptor is never selected. Otherwise it is selected when it matches the
        /// connection's type and subtype.
        /// </summary>
        protected override bool IsSelected(IConnectionTypeDescriptor connectionTypeDescriptor, Connection connectionToLoad)
        {
            return connectionTypeDescriptor != null && connectionTypeDescriptor.IsOfType(connectionToLoad.ConnectionType, connectionToLoad.ConnectionSubType);
        }

        /// <summary>
        /// Order matters. Descriptors are registered first so the selection list exists for the
        /// loop below. Credential modes and sub-panels are initialised next. Then, with Loading
        /// set, all values are pushed into the controls, and SetControlStates runs once at the end.
        /// </summary>
        protected override void LoadConnectionInControls(Connection connectionToLoad)
        {
            using (new DebugStopwatch("FrmConnection.RegisterDescriptors", true, 1))
            {
                RegisterDescriptors();
            }

            // Parent credentials are offered only to child connections, and Personal only to
            // private connections. All other modes remain available.
            List<CredentialSourceMode> excludedCredentialSourceModes = new List<CredentialSourceMode>();

            if (ConnectionEditMode != ConnectionEditMode.Child)
            {
                excludedCredentialSourceModes.Add(CredentialSourceMode.Parent);
            }
            if (!connectionToLoad.IsPrivate)
            {
                excludedCredentialSourceModes.Add(CredentialSourceMode.Personal);
            }
            using (new DebugStopwatch("FrmConnection.freConnectionMorePanel", true, 2))
            {
                Combo.Load<CredentialSourceMode>(cbCredentialMode, CredentialSourceMode.SessionSpecific, excludedCredentialSourceModes.ToArray());

                freConnectionMorePanel.Initialize(connectionToLoad, ConnectionEditMode);
            }
            using (new DebugStopwatch("FrmConnection.freConnectionVPNPanel", true, 2))
            {
                freConnectionVPNPanel.Initialize(connectionToLoad, ConnectionEditMode);
            }
            using (new DebugStopwatch("FrmConnection.freConnectionAdvancedPanel", true, 2))
            {
                freConnectionAdvancedPanel.Initialize(connectionToLoad, ConnectionEditMode);
            }

            // Loading suppresses SetControlStates and the type-selection handler while controls
            // are being filled. Resetting it in finally keeps a thrown exception from leaving
            // those refreshes disabled for good.
            Loading = true;
            try
            {
                // These checks read the selection list as it stands before the loop below marks
                // this connection's entry.
                bool openEmbeddedSupported = ConnectionTypeManager.SupportEmbedded(ConnectionType, ConnectionSubType, SubMode);
                bool openExternalSupported = ConnectionTypeManager.SupportExternal(ConnectionType, ConnectionSubType, SubMode);

                // Three cases. If external opening is unsupported, the combo is reloaded with the
                // connection's mode selected. If both are supported, the mode is just selected. If
                // only external is supported, the mode is selected and the combo is disabled.
                if (!openExternalSupported)
                {
                    Combo.Load<ConnectionDisplayMode>(cbOpenMode, connectionToLoad.DisplayMode, ConnectionDisplayMode.Default, ConnectionDisplayMode.External, ConnectionDisplayMode.Unknown);
                }
                else
                {
                    if (openEmbeddedSupported)
                    {
                        Combo.SetValue<ConnectionDisplayMode>(cbOpenMode, connectionToLoad.DisplayMode);
                    }
                    else
                    {
                        Combo.SetValue<ConnectionDisplayMode>(cbOpenMode, connectionToLoad.DisplayMode);
                        cbOpenMode.Enabled = false;
                    }
                }

                using (new DebugStopwatch("FrmConnection.CreateConnectionSettingsFrame", true, 2))
                {
                    FreConnectionTypeSelection foundFreSelection = null;
                    foreach (FreConnectionTypeSelection freSelection in freConnectionSelectionListInternal)
                    {
                        // Each entry matching the connection is selected and shown, and every
                        // other entry is hidden. If several match, foundFreSelection ends as the
                        // last one, and that entry receives the connection's SubMode.
                        bool isSelected = freSelection.ConnectionTypeDescriptor.IsOfType(connectionToLoad.ConnectionType, connectionToLoad.ConnectionSubType);
                        freSelection.Selected = isSelected;
                        freSelection.Visible = isSelected;
                        if (isSelected)
                        {
                            foundFreSelection = freSelection;
                            freSelection.SubMode = connectionToLoad.SubMode;
                        }                            
                    }

                    // Records the subtype so the selection handler can tell whether the picture is
                    // still the default image of the previous subtype.
                    PreviousConnectionSubType = connectionToLoad.ConnectionSubType;
                    CreateConnectionSettingsFrame(connectionToLoad.ConnectionType, connectionToLoad.ConnectionSubType, foundFreSelection);
                }

                using (new DebugStopwatch("FrmConnection.LoadCredentialSessions", true, 2))
                {
                    // Two separate lists: cbCredentialSession gets the general credential
                    // sessions, and cbPersonalCredentialSession gets only the personal credential
                    // entries.
                    GuiHelper.LoadCredentialSessions(cbCredentialSession, null);
                }
                using (new DebugStopwatch("FrmConnection.LoadCredentialSessions", true, 2))
                {
                    GuiHelper.LoadCredentialSessions(cbPersonalCredentialSession, PersonalConnectionManager.CredentialsAndCredentialDataEntries);
                }

                using (new DebugStopwatch("FrmConnection.LoadCredentialsToControls", true, 2))
                {
                    LoadCredentialsToControls(connectionToLoad, cbCredentialMode, butCredentialConnectionGroup, butEmbeddedCredentialEntry);
                }

                // Without permission to view information, the Information tab is removed.
                // SaveConnectionFromControls applies the same check before saving that panel.
                if (SecurityManager.CanViewInformations)
                {
                    freInformationPanel.LoadConnectionInControls(connectionToLoad);
                }
                else
                {
                    tabControl.Controls.Remove(tpInformation);
                }

                Combo.Load<DisplayMonitor>(cbDisplayMonitor, connectionToLoad.DisplayMonitor);

                cbGroup.Text = connectionToLoad.Group;

                txtName.Text = connectionToLoad.Name;

                if (ConnectionEditMode == ConnectionEditMode.Template)
                    txtTemplate.Text = TemplateManager.GetTemplateName(connectionToLoad);

                jumpConnnectionID = connectionToLoad.Jump.ConnectionID;
                jumpFilterIsJumpHost = connectionToLoad.Jump.FilterIsJumpHost;
                JumpType = connectionToLoad.Jump.JumpType;

                using (new DebugStopwatch("FrmConnection.Panels.LoadConnectionInControls", true, 2))
                {
                    freConnectionImagePanel.LoadConnectionInControls(connectionToLoad, ConnectionTypeManager.Descriptors);
                    freConnectionVPNPanel.LoadConnectionInControls(connectionToLoad);
                    freConnectionEventsPanel.LoadConnectionInControls(connectionToLoad);

                    chkOpenCommentIsRequired.Checked = connectionToLoad.Events.OpenCommentIsRequired;
                    chkOpenCommentPrompt.Checked = connectionToLoad.Events.OpenCommentPrompt;
                    chkCloseCommentIsRequired.Checked = connectionToLoad.Events.CloseCommentIsRequired;
                    chkCloseCommentPrompt.Checked = connectionToLoad.Events.CloseCommentPrompt;
                    chkWarnIfAlreadyOpened.Checked = connectionToLoad.Events.WarnIfAlreadyOpened;

                    chkAllowCopyCredentialsToClipboard.Checked = connectionToLoad.AllowClipboard;

                    cbSecurityGroup.SelectedIndex = FindSecurityGroupIndex(cbSecurityGroup, connectionToLoad.SecurityGroup);
                    freSubConnectionListPanel.LoadConnectionInControls(connectionToLoad);
                    freConnectionToolsPanel.LoadConnectionInControls(connectionToLoad);
                    freConnectionAdvancedPanel.LoadConnectionInControls(connectionToLoad);
                    freConnectionMorePanel.LoadConnectionInControls(connectionToLoad);
                }
            }
            finally
            {
                Loading = false;
            }

            SetControlStates();
        }

        /// <summary>
        /// Ignored while loading and for deselection events. Setting other entries' Selected to
        /// false below raises this handler again for them, but those calls stop at the Selected
        /// check.
        /// </summary>
        protected override void OnFreTypeDescriptorSelectionOnSelectedChanged(object sender, EventArgs args)
        {
            if (Loading)
                return;

            FreConnectionTypeSelection freTypeDescriptorSelection = (FreConnectionTypeSelection)sender;
            if (!freTypeDescriptorSelection.Selected)
                return;

            // Deselect other types, one type at a time.
            foreach (FreConnectionTypeSelection freTypeDescriptorSelectionLoop in freConnectionSelectionListInternal)
            {
                if (freTypeDescriptorSelectionLoop != freTypeDescriptorSelection)
                {
                    freTypeDescriptorSelectionLoop.Selected = false;
                }
            }

            // Creates the frame for the new type only if none exists yet. A frame from an earlier
            // visit keeps its edited values.
            CreateConnectionSettingsFrame(ConnectionType, ConnectionSubType, freTypeDescriptorSelection);

            // The picture is replaced only while it is still the default for the previous subtype.
            // A custom image chosen by the user is kept when the type changes.
            if (ImageManager.IsDefaultLargeImage(freConnectionImagePanel.PictureBox.Image, PreviousConnectionSubType, ConnectionTypeManager.Descriptors))
            {
                freConnectionImagePanel.PictureBox.Image = ImageManager.GetDefaultLargeImage(ConnectionType, ConnectionSubType);
            }

            freConnectionEventsPanel.ConnectionType = ConnectionType;
            freConnectionEventsPanel.ConnectionSubType = ConnectionSubType;

            freConnectionToolsPanel.ConnectionType = ConnectionType;
            freConnectionToolsPanel.ConnectionSubType = ConnectionSubType;

            freConnectionVPNPanel.ConnectionType = ConnectionType;
            freConnectionVPNPanel.ConnectionSubType = ConnectionSubType;
            // Updated only after the image check, which needed the old value.
            PreviousConnectionSubType = ConnectionSubType;

            CurrentEditorFrame.SubMode = freTypeDescriptorSelection.SubMode;

            SetControlStates();
        }

        /// <summary>
        /// Checks run in this order: name or template, group, required name, VPN, every editor
        /// frame, information, tools, advanced. Each failure calls CancelClose and returns, so OK
        /// does not close the dialog. Values assigned before the failing check remain set on the
        /// connection.
        /// </summary>
        protected override void SaveConnectionFromControls(Connection connection)
        {
            // In Template mode the template name is required and stored in TemplateName, and Name
            // is set to empty.
            if (ConnectionEditMode == ConnectionEditMode.Template)
            {
                if (String.IsNullOrEmpty(txtTemplate.Text))
                {
                    UIManager.ShowValidationMessage(MsgResources.TheTemplateNameIsRequired, txtTemplate);
                    CancelClose();
                    return;
                }

                connection.TemplateName = txtTemplate.Text;
                connection.Name = String.Empty;
            }
            else
            {
                // An empty name falls back to the current frame's DefaultName.
                connection.Name = txtName.Text;

                if (String.IsNullOrEmpty(connection.Name))
                {
                    connection.Name = this.CurrentEditorFrame.DefaultName;
                }
            }
            
            if (!CanSaveInGroup(cbGroup.Text, IsNew, true))
            {
                CancelClose();
                return;
            }

            // Outside Template mode the name is required, which matters only when DefaultName was
            // also empty.
            if (!IsTemplateMode && String.IsNullOrEmpty(connection.Name))
            {
                UIManager.ShowValidationMessage(MsgResources.TheSessionNameIsRequired, txtName);
                CancelClose();
                return;
            }

            // A VPN check failure switches to the VPN tab before keeping the dialog open.
            if (!freConnectionVPNPanel.CanSaveConnectionFromControls())
            {
                this.SelectFrame(tpVPN);
                this.CancelClose();
                return;
            }
            // Every created frame saves, not only the visible one. Each receives the currently
            // selected type and subtype, and the first frame returning false stops the save.
            foreach (FreBaseConnectionSettings editorFrame in this.editorFrameList)
            {
                if (!editorFrame.SaveConnectionFromControls(connection, ConnectionType, ConnectionSubType))
                {
                    this.CancelClose();
                    return;
                }
            }

            if (SecurityManager.CanViewInformations && !this.freInformationPanel.SaveConnectionFromControls(ConnectionEditMode, connection))
            {
                this.CancelClose();
                return;
            }

            // The type, subtype and sub-mode are written after the frames have saved.
            connection.SubMode = SubMode;
            connection.ConnectionType = ConnectionType;
            connection.ConnectionSubType = ConnectionSubType;
            // When Status equals the first fixed identifier and the meta information has not
            // expired, Status is replaced with the second fixed identifier. Any other Status is
            // left as it is.
            if (connection.Status == "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}" && !connection.MetaInformation.IsExpired)
            {
                connection.Status = "{B299F468-BC24-43cb-9417-4FEDFC813E7C}";
            }

            CredentialSourceMode credentialSourceMode = Combo.GetValue<CredentialSourceMode>(cbCredentialMode);
            this.SaveCredentialFromControls(connection, credentialSourceMode);
            connection.DisplayMonitor = Combo.GetValue<DisplayMonitor>(cbDisplayMonitor);
            connection.DisplayMode = Combo.GetValue<ConnectionDisplayMode>(cbOpenMode);
            connection.Group = cbGroup.Text;
            connection.Jump.ConnectionID = jumpConnnectionID;
            connection.Jump.FilterIsJumpHost = jumpFilterIsJumpHost;
            connection.Jump.JumpType = JumpType;

            freConnectionImagePanel.SaveConnectionFromControls(connection);
            freConnectionMorePanel.SaveConnectionFromControls(connection);
            freConnectionVPNPanel.SaveConnectionFromControls(connection);
            
            SaveConnectionEventsFromControls(connection);
            

            freSubConnectionListPanel.SaveConnectionFromControls(connection);
            // The tools panel can still refuse after the image, more, VPN, events and
            // sub-connection panels have already written to the connection.
            if (!freConnectionToolsPanel.SaveConnectionFromControls(ConnectionEditMode, connection))
            {
                CancelClose();
                return;
            }

            // The advanced panel is checked before it writes, so a failed check leaves its
            // settings untouched.
            if (!freConnectionAdvancedPanel.CanSaveFromControls())
            {
                CancelClose();
                return;
            }
            freConnectionAdvancedPanel.SaveConnectionFromControls(connection);

            connection.AllowClipboard = chkAllowCopyCredentialsToClipboard.Checked;
            SaveSecurityGroup(connection, cbSecurityGroup);
        }

        /// <summary>
        /// Attachments and logs load from Connection each time their tab is selected, not when the
        /// form loads. A resize is queued through ThreadManager with a delay argument of 150.
        /// </summary>
        protected override void SelectFrame(Panel frame)
        {
            if (frame == tpAttachments)
            {
                freAttachmentList.LoadConnectionInControls(Connection);
            }
            if (frame == tpLogs)
            {
                freConnectionLogList.LoadConnectionInControls(Connection);
            }
            base.SelectFrame(frame);
            ThreadManager.Push(SetFrameSize, 150);
        }

        /// <summary>
        /// Does nothing while Loading. Each created frame becomes visible only if it is the current
        /// one, receives the embedded and credential-repository flags, and refreshes its own state.
        /// </summary>
        protected override void SetControlStates()
        {
            if (Loading)
                return;

            foreach (FreBaseConnectionSettings frame in editorFrameList)
            {
                frame.Visible = CurrentEditorFrame == frame;
                frame.EmbeddedMode = OpenEmbedded || OpenUndocked;
                frame.UseCredentialRepository= UseCredentialRepository;
                frame.SetControlStates();
            }

            txtName.Visible = ConnectionEditMode == ConnectionEditMode.Default || ConnectionEditMode == ConnectionEditMode.Child;
            txtTemplate.Visible = ConnectionEditMode == ConnectionEditMode.Template;
            
            if (CurrentEditorFrame != null) CurrentEditorFrame.SetControlStates();

            // Each credential control appears only in the Enterprise edition and only for its
            // matching mode. For example, CredentialEntry shows cbCredentialSession and its browse
            // button. The group link is shown only while CredentialConnectionID is the empty Guid
            // string.
            cbCredentialSession.Visible = (Combo.GetValue<CredentialSourceMode>(cbCredentialMode) == CredentialSourceMode.CredentialEntry && RegistrationManager.IsEnterpriseEdition);
            cbPersonalCredentialSession.Visible = Combo.GetValue<CredentialSourceMode>(cbCredentialMode) == CredentialSourceMode.Personal && RegistrationManager.IsEnterpriseEdition;
            butCredentialSession.Visible = Combo.GetValue<CredentialSourceMode>(cbCredentialMode) == CredentialSourceMode.CredentialEntry && RegistrationManager.IsEnterpriseEdition;
            butPersonalCredentialSession.Visible = CredentialSourceMode == CredentialSourceMode.Personal && RegistrationManager.IsEnterpriseEdition;
            butEmbeddedCredentialEntry.Visible = Combo.GetValue<CredentialSourceMode>(cbCredentialMode) == CredentialSourceMode.Embedded && RegistrationManager.IsEnterpriseEdition;
            // The clear icon for embedded credentials shows only when embedded credentials are
            // present on Connection.
            butClearEmbeddedCredentialValue.Visible = Combo.GetValue<CredentialSourceMode>(cbCredentialMode) == CredentialSourceMode.Embedded && RegistrationManager.IsEnterpriseEdition && !Connection.Credentials.IsEmptyEmbeddedCredentials; 
            
            butCredentialConnectionGroup.Visible = Combo.GetValue<CredentialSourceMode>(cbCredentialMode) == CredentialSourceMode.CredentialEntry &&
                    RegistrationManager.IsEnterpriseEdition && CredentialConnectionID == Guid.Empty.ToString();

            butCredentialDynamicValue.Visible = Combo.GetValue<CredentialSourceMode>(cbCredentialMode) == CredentialSourceMode.CredentialEntry && RegistrationManager.IsEnterpriseEdition
                && CredentialTypeManager.SupportCredentialDynamicValue(CredentialConnectionID);

            // When a dynamic description exists for the current credential connection, the link
            // shows that description at x 284 and the clear icon next to it becomes visible.
            // Otherwise the link shows the default text at x 273 and the icon is hidden.
            if (!String.IsNullOrEmpty(CredentialDynamicDescription) && CredentialDynamicConnectionID == CredentialConnectionID)
            {
                butCredentialDynamicValue.Text = CredentialDynamicDescription;
                butCredentialDynamicValue.Location = new Point(284, 152);
                butClearCredentialDynamicValue.Visible = true;
            }
            else
            {
                butCredentialDynamicValue.Text = UIResources.butCredentialDynamicValue;
                butCredentialDynamicValue.Location = new Point(273, 152);
                butClearCredentialDynamicValue.Visible = false;
            }           

            butMyCredentials.Visible = (Combo.GetValue<CredentialSourceMode>(cbCredentialMode) == CredentialSourceMode.MyDefault) && RegistrationManager.IsEnterpriseEdition;

            cbGroup.Enabled = IsGroupEnabled;
            butSelectGroup.Enabled = IsGroupEnabled;

            // The Enterprise-only label shows in other editions whenever a credential mode other
            // than the first item is chosen.
            lblEnterpriseOnly5.Visible = !RegistrationManager.IsEnterpriseEdition && cbCredentialMode.SelectedIndex != 0;
            // The "required" boxes are enabled only while their prompt box is checked. Both prompt
            // boxes call SetControlStates on CheckedChanged.
            chkOpenCommentIsRequired.Enabled = chkOpenCommentPrompt.Checked;
            chkCloseCommentIsRequired.Enabled = chkCloseCommentPrompt.Checked;

            // The warning option needs both the Enterprise edition and log-close support. The "not
            // supported" label depends only on log-close support.
            chkWarnIfAlreadyOpened.Enabled = RegistrationManager.IsEnterpriseEdition && SupportLogClose;
            lblWarnIfAlreadyOpenedNotSupported.Visible = !SupportLogClose;

            // Because && binds tighter than ||, this reads (dual monitor supported and not
            // embedded) or undocked. For example, Undocked always enables the monitor combo, while
            // Embedded disables it.
            cbDisplayMonitor.Enabled = ConnectionTypeManager.SupportDualMonitor(ConnectionType, ConnectionSubType) && !OpenEmbedded || OpenUndocked;

            cbSecurityGroup.Enabled = ConnectionManager.DataSource.IsAdvancedDataSource && ConnectionEditMode != ConnectionEditMode.Child;

            chkAllowCopyCredentialsToClipboard.Enabled = RegistrationManager.IsEnterpriseEdition;

            butJump.Visible = RegistrationManager.IsRegisteredJump;
            butJumpValue.Visible = RegistrationManager.IsRegisteredJump;

            freConnectionMorePanel.SetControlStates();            
            freConnectionVPNPanel.SetControlStates();
            freInformationPanel.SetControlStates();
            freSubConnectionListPanel.SetControlStates();
            freConnectionEventsPanel.EmbeddedMode = OpenEmbedded || OpenUndocked;
            freConnectionEventsPanel.SetControlStates();
            freConnectionToolsPanel.SetControlStates();
            freConnectionAdvancedPanel.SetControlStates();

            butViewSecurity.Visible = DataSourceManager.DataSource.Security.IsSecurityGroupSupported;

            // Jump display: Disabled shows the off text and the disabled icon, and Inherited shows
            // the inherited text. Any other type shows the jump session's expanded name, or a
            // generic session label if that session is not found.
            if (RegistrationManager.IsEnterpriseEdition)
            {
                butJump.Image = JumpType == JumpType.Disabled ? Resources.JumpDisabledSmall : Resources.JumpSmall;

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
                    // The lookup runs only when the cache is empty or holds a different ID.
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

        /// <summary>
        /// Returns early if a frame for this type and subtype already exists, so frames persist
        /// across type switches. An unknown type creates nothing. A new frame is docked to fill
        /// pnlSettings and gets EmbeddedMode before it loads Connection. It is then linked to the
        /// selection entry, where ConnectionSubType reads its dynamic subtype.
        /// </summary>
        private void CreateConnectionSettingsFrame(ConnectionType connectionType, string connectionSubType, FreConnectionTypeSelection selection)
        {
            foreach (FreBaseConnectionSettings connectionSettingsFrame in editorFrameList)
            {
                if (connectionSettingsFrame.ConnectionTypeDescriptor.IsOfType(connectionType, connectionSubType))
                {
                    return;
                }
            }
            ConnectionTypeDescriptor connectionTypeDescriptor =
                ConnectionTypeManager.Find(connectionType, connectionSubType);
            if (connectionTypeDescriptor == null)
                return;

            FreBaseConnectionSettings newConnectionSettingsFrame = connectionTypeDescriptor.CreateFrameConnectionSettings(ConnectionEditMode);

            LocalizationManager.TranslateFrame(newConnectionSettingsFrame);
            if (newConnectionSettingsFrame == null) return;

            editorFrameList.Add(newConnectionSettingsFrame);
            newConnectionSettingsFrame.Dock = DockStyle.Fill;
            pnlSettings.Controls.Add(newConnectionSettingsFrame);

            newConnectionSettingsFrame.EmbeddedMode = OpenEmbedded || OpenUndocked;
            newConnectionSettingsFrame.LoadConnectionInControls(Connection, this);

            if (selection != null)
            {
                selection.Frame = newConnectionSettingsFrame;
            }
        }

        /// <summary>
        /// Unhooks the selection and find-host handlers, empties both lists and the VPN panel, and
        /// drops Connection. Members that read Connection afterwards see null.
        /// </summary>
        private void FrmConnection_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (FreConnectionTypeSelection freSelection in freConnectionSelectionListInternal)
            {
                freSelection.SelectedChanged -= OnFreTypeDescriptorSelectionOnSelectedChanged;
            }
            freInformationPanel.OnFindHost -= OnFreInformationOnOnFindHost;
            freConnectionSelectionListInternal.Clear();
            editorFrameList.Clear();
            freConnectionVPNPanel.Clear();
            Connection = null;            
        }

        /// <summary>
        /// The VPN panel receives the connection ID before the controls load. The title is set
        /// after loading.
        /// </summary>
        private void FrmConnection_Load(object sender, EventArgs e)
        {
            freConnectionVPNPanel.CurrentConnectionID = Connection.ID;
            using (new DebugStopwatch("FrmConnection.LoadConnectionInControls", true, 1))
            {
                LoadConnectionInControls(Connection);
                SetTitle();
            }
        }

        /// <summary>
        /// TopMost is cleared because the designer opens the form topmost. Categories depend on the
        /// edition, the edit mode and what the data source supports. The General node is selected,
        /// the selected type entry is scrolled into view, and the timer is enabled so Prepare runs
        /// on a later tick.
        /// </summary>
        private void FrmConnection_Shown(object sender, EventArgs e)
        {
            TopMost = false;
            using (new DebugStopwatch("FrmConnection.Shown", true, 1))
            {
                TreeNode tnGeneral = AddCategory(UIResources.tpGeneral, tvCategory.Nodes, tpGeneral);
                AddCategory(UIResources.tpMore, tvCategory.Nodes, tpMore);
                AddCategory(UIResources.tpVPNTunnelGateway, tvCategory.Nodes, tpVPN);
                if (!RegistrationManager.IsFreeEdition)
                {
                    AddCategory(UIResources.tpInformation, tvCategory.Nodes, tpInformation);
                    AddCategory(UIResources.tpEvents, tvCategory.Nodes, tpEvents);
                }
                if (ConnectionEditMode == ConnectionEditMode.Default ||
                    ConnectionEditMode == ConnectionEditMode.Template)
                {
                    if (!RegistrationManager.IsFreeEdition)
                    {
                        AddCategory(UIResources.tpSubConnections, tvCategory.Nodes, tpSubConnections);
                    }
                }

                if (ConnectionManager.DataSource.Attachment.IsSupported)
                {
                    AddCategory(UIResources.tpAttachments, tvCategory.Nodes, tpAttachments);
                }

                if (ConnectionManager.DataSource.Log.IsSupported)
                {
                    AddCategory(UIResources.tpLogs, tvCategory.Nodes, tpLogs);
                }

                if (!RegistrationManager.IsFreeEdition)
                {
                    AddCategory(UIResources.tpTools, tvCategory.Nodes, tpTools);
                    AddCategory(UIResources.tpAdvanced, tvCategory.Nodes, tpAdvanced);
                }

                tvCategory.SelectedNode = tnGeneral;
                GuiHelper.SetExplorerTheme(tvCategory);

                if (CurrentFreConnectionTypeSelection != null)
                {
                    ScrollableControl scrollableParent = CurrentFreConnectionTypeSelection.Parent as ScrollableControl;
                    if (scrollableParent != null)
                        scrollableParent.ScrollControlIntoView(CurrentFreConnectionTypeSelection);
                }

                this.ResizePanels();
                SetFrameSize();
                tmFirstLoad.Enabled = true;
            }
        }

        /// <summary>
        /// Each size change queues SetFrameSize with the same delay argument of 150 used by
        /// SelectFrame.
        /// </summary>
        private void FrmConnection_SizeChanged(object sender, EventArgs e)
        {
            ThreadManager.Push(SetFrameSize, 150);
        }

        /// <summary>
        /// Cancel leaves all jump fields unchanged, and any other result is accepted. JumpType is
        /// assigned through the property, so the jump button refreshes.
        /// </summary>
        private void Jump()
        {
            using (FrmConnectionJump frmConnectionJump = new FrmConnectionJump())
            {
                frmConnectionJump.LoadConnectionInControls(Connection, JumpType, jumpConnnectionID, jumpFilterIsJumpHost);
               
                if (frmConnectionJump.ShowDialog() == DialogResult.Cancel) 
                    return;

                this.jumpConnnectionID = frmConnectionJump.JumpSessionID;
                JumpType = frmConnectionJump.JumpType;
                this.jumpFilterIsJumpHost = frmConnectionJump.JumpFilterIsJumpHost;
            }
        }

        private string OnFreInformationOnOnFindHost()
        {
            return Host;
        }

        /// <summary>
        /// Window updates are locked while the tab area is revealed and focused, and unlocked in
        /// finally even if a step throws. If the form is taller than the screen's working area, it
        /// shrinks to its minimum height and is re-centred. InitialChild opens that sub-connection
        /// for editing, and NewChild adds one.
        /// </summary>
        private void Prepare()
        {
            WindowUtils.LockWindowUpdate(this);
            try
            {
                tabControl.Visible = true;

                if (ConnectionEditMode == ConnectionEditMode.Template)
                {
                    txtTemplate.Select();
                }
                else
                {
                    txtName.Select();
                }

                Screen screen = Screen.FromHandle(Handle);
                if (screen.WorkingArea.Height < Height)
                {
                    Height = MinimumSize.Height;
                    WinFormsUtils.CenterScreen(this);
                }

                pnlTypeContainer.Visible = true;
                pnlTypes.Visible = true;

                if (InitialChild != null)
                {
                    SelectFrame(tpSubConnections);
                    freSubConnectionListPanel.SelectConnection(InitialChild);
                    SubConnectionManager.Edit(freSubConnectionListPanel);
                }

                if (NewChild != null)
                {
                    SelectFrame(tpSubConnections);
                    freSubConnectionListPanel.SelectConnection(NewChild);
                    SubConnectionManager.Add(freSubConnectionListPanel, NewChild, true);
                }
            }
            finally
            {
                WindowUtils.UnlockWindowUpdate();
            }
        }

        /// <summary>
        /// Splits pnlGeneral between the top panel and pnlSettings. With a height of 559, h1 = 559
        /// - 371 = 188, which exceeds 172, so the panel gets 170 and pnlSettings starts at 172 with
        /// height 387. With a height of 500, h1 = 129 and pnlSettings gets 369.
        /// </summary>
        private void ResizePanels()
        {
            if (DesignMode)
                return;

            int h = 371;
            int h1 = pnlGeneral.Height - h;

            if (h1 > 172)
            {
                h1 = 170;
                h = pnlGeneral.Height - 170;
            }

            panel.Height = h1;
            pnlSettings.Top = h1 + 2;
            pnlSettings.Height = h - 2;
        }

        /// <summary>
        /// The events panel saves first, then the five checkbox values are assigned. If the panel
        /// writes the same Events fields, the checkboxes win.
        /// </summary>
        private void SaveConnectionEventsFromControls(Connection connection)
        {
            freConnectionEventsPanel.SaveConnectionFromControls(connection);

            connection.Events.OpenCommentIsRequired = chkOpenCommentIsRequired.Checked;
            connection.Events.OpenCommentPrompt = chkOpenCommentPrompt.Checked;
            connection.Events.CloseCommentIsRequired = chkCloseCommentIsRequired.Checked;
            connection.Events.CloseCommentPrompt = chkCloseCommentPrompt.Checked;
            connection.Events.WarnIfAlreadyOpened = chkWarnIfAlreadyOpened.Checked;
        }

        /// <summary>
        /// Event-handler form of SetControlStates. The designer wires it to combo selection changes
        /// and prompt checkbox changes.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// Each sub-panel is set to its tab's client width minus 3, and the logs label to that
        /// width minus 8, so panels follow the form width.
        /// </summary>
        private void SetFrameSize()
        {
            if (DesignMode)
                return;

            freConnectionMorePanel.Width = tpMore.ClientSize.Width - 3;
            freConnectionLogList.Width = tpLogs.ClientSize.Width - 3;
            lblLogs.Width = tpLogs.ClientSize.Width - 8;

            freConnectionToolsPanel.Width = tpTools.ClientSize.Width - 3;
            freConnectionAdvancedPanel.Width = tpAdvanced.ClientSize.Width - 3;
            freConnectionEventsPanel.Width = tpEvents.ClientSize.Width - 3;
            freConnectionVPNPanel.Width = tpVPN.ClientSize.Width - 3;
            this.Refresh();
        }

        /// <summary>
        /// For example, a connection named "Web01" gives the default title followed by " - Web01".
        /// Child mode trims the title and appends the sub-connections suffix. A null Connection
        /// leaves just the default title.
        /// </summary>
        private void SetTitle()
        {
            string title = UIManager.DefaultFormTitle;
            if (Connection != null)
            {
                if (!String.IsNullOrEmpty(Connection.Name))
                {
                    title = $"{UIManager.DefaultFormTitle} - {Connection.Name}";
                }
                if (ConnectionEditMode == ConnectionEditMode.Child)
                {
                    title = title.Trim() + MsgResources.TitleSubConnections;
                }
            }
            Text = title;
        }

        private void butClearCredentialDynamicValue_Click(object sender, EventArgs e)
        {
            ClearCredentialDynamicValue();
        }

        /// <summary>
        /// After clearing, the link text is reset to the "none" caption.
        /// </summary>
        private void butClearEmbeddedCredentialValue_Click(object sender, EventArgs e)
        {
            ClearEmbeddedCredentialValue();
            butEmbeddedCredentialEntry.Text = UIResources.butNone;
        }

        private void butCredentialConnectionGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectCredentialConnectionGroup(butCredentialConnectionGroup);
        }

        private void butCredentialDynamicParameter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BrowseCredentialDynamicParameter();
        }

        private void butCredentialSession_Click(object sender, EventArgs e)
        {
            ActionManager.BrowseCredentials(cbCredentialSession, true, null);
        }

        private void butEmbeddedCredentialEntry_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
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

        private void butMyCredentials_Click(object sender, EventArgs e)
        {
            ActionManager.EditMyDefaultCredentials();
        }

        /// <summary>
        /// The designer gives butOk DialogResult.OK. A failed check inside the save calls
        /// CancelClose to keep the dialog open.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            SaveConnectionFromControls(Connection);
        }

        private void butPersonalCredentialSession_Click(object sender, EventArgs e)
        {
            ActionManager.BrowseCredentials(cbPersonalCredentialSession, false, PersonalConnectionManager.CredentialsAndCredentialDataEntries);
        }

        private void butSelectGroup_Click(object sender, EventArgs e)
        {
            SelectGroup(cbGroup, true, false, true);
        }

        private void butViewSecurity_Click(object sender, EventArgs e)
        {
            ShowSecurity(cbSecurityGroup);
        }

        private void butViewVariableList_Click(object sender, EventArgs e)
        {
            // Variables are offered for the text box that last had focus, with a flag for
            // child-connection mode.
            SelectVariables(butViewVariableList.LastFocused as TextBox, ConnectionEditMode == ConnectionEditMode.Child);
        }

        private void pnlConnectionType_Scroll(object sender, ScrollEventArgs e)
        {
            pnlTypeContainer.Refresh();
        }

        private void pnlGeneralBorder_SizeChanged(object sender, EventArgs e)
        {
            ResizePanels();
        }

        /// <summary>
        /// The timer is disabled first so Prepare runs only once, after Shown has finished.
        /// </summary>
        private void tmFirstLoad_Tick(object sender, EventArgs e)
        {
            tmFirstLoad.Enabled = false;
            Prepare();
        }

        /// <summary>
        /// Each category node's Tag holds the panel it shows, as set up by AddCategory in the Shown
        /// handler.
        /// </summary>
        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectFrame(tvCategory.SelectedNode.Tag as Panel);
        }

        /// <summary>
        /// Skipped in Template mode and when there is no current frame. Otherwise the frame is told
        /// the new name and the title is rebuilt.
        /// </summary>
        private void txtName_Leave(object sender, EventArgs e)
        {
            if (ConnectionEditMode == ConnectionEditMode.Template)
                return;

            if (CurrentEditorFrame == null)
                return;

            CurrentEditorFrame.NotifyNameChanged(txtName.Text);
            SetTitle();
        }

        /// <summary>
        /// Detaches the handlers attached in DoInitializeComponent and the designer's FormClosed
        /// handler before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            FormClosed -= FrmConnection_FormClosed;
            freConnectionImagePanel.OnGetDefaultLargeImage -= GetDefaultLargeImage;
            freInformationPanel.OnFindHost -= OnFreInformationOnOnFindHost;
            pnlGeneral.SizeChanged -= pnlGeneralBorder_SizeChanged;
            base.Dispose(disposing);
        }

        #region Controls

        private Label lblName;
        private Button butCancel;
        private Button butOk;
        private TextBox txtName;
        private Label lblGroupFolder;
        private ComboBox cbGroup;
        private Panel pnlGeneral;
        private Label lblDisplay;
        private ComboBox cbDisplayMonitor;
        private OfficePanel tabControl;
        private Panel tpGeneral;
        private Panel tpVPN;
        private Panel pnlTypeContainer;
        private Panel pnlSettings;
        private Panel tpInformation;
        private Panel tpEvents;
        private Panel tpAdvanced;
        private Label lblSecurity;
        private ComboBox cbSecurityGroup;

        private TextBox txtTemplate;
        private Panel panel;
        private Button butSelectGroup;
        private OfficePanel pnlTypes;
        private ToolTip toolTip;
        private ComboBox cbOpenMode;
        private Panel tpSubConnections;
        private Panel tpAttachments;
        private Panel tpLogs;
        private Panel tpMore;
        private ComboBox cbCredentialSession;
        private System.Windows.Forms.Timer tmFirstLoad;
        private Panel pnlLogOptions;
        private CheckBox chkOpenCommentIsRequired;
        private CheckBox chkOpenCommentPrompt;
        private Panel tpTools;

        private LinkLabel butEmbeddedCredentialEntry;
        private ComboBox cbCredentialMode;
        private Label lblCredentials;
        private CheckBox chkWarnIfAlreadyOpened;
        private Label lblWarnIfAlreadyOpenedNotSupported;
        private Button butCredentialSession;
        private IContainer components;
        private CheckBox chkAllowCopyCredentialsToClipboard;
        private EnterpriseLabel lblEnterpriseOnly5;
        private CheckBox chkCloseCommentIsRequired;
        private CheckBox chkCloseCommentPrompt;
        private LinkLabel butCredentialConnectionGroup;
        private Button butMyCredentials;        
        private Button butViewSecurity;
        private ButtonTextFocused butViewVariableList;
        private OfficeLabel lblSettings;
        private OfficeLabel lblLogs;
        private LinkLabel butCredentialDynamicValue;
        private PictureBox butClearCredentialDynamicValue;
        private ComboBox cbPersonalCredentialSession;
        private LinkLabel butJumpValue;
        private Button butJump;
        private Button butPersonalCredentialSession;
        private OfficePanel pnlCategory;
        private TreeViewXP tvCategory;

        private PictureBox butClearEmbeddedCredentialValue;
        /// <summary>
        /// One settings frame per type visited. Frames stay in this list until the form closes, and
        /// every one of them saves on OK.
        /// </summary>
        private List<FreBaseConnectionSettings> editorFrameList;
        private Daldevel.RemoteDesktopManager.Frames.FreAttachmentList freAttachmentList;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionAdvancedPanel freConnectionAdvancedPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionEventsPanel freConnectionEventsPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel freConnectionImagePanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionLogList freConnectionLogList;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionMorePanel freConnectionMorePanel;
        /// <summary>
        /// Type selection entries added by AddConnectionType. The selected entry defines
        /// ConnectionType, ConnectionSubType and SubMode.
        /// </summary>
        private List<FreConnectionTypeSelection> freConnectionSelectionListInternal;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionToolsPanel freConnectionToolsPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionVPNPanel freConnectionVPNPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreInformation freInformationPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreSubConnectionListPanel freSubConnectionListPanel;

        /// <summary>
        /// Designer layout. cbCredentialMode, cbOpenMode, cbCredentialSession and both prompt
        /// checkboxes are wired to SetControlStates. tabControl, pnlTypes and pnlTypeContainer
        /// start hidden until Prepare shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.butCancel = new System.Windows.Forms.Button();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.panel = new System.Windows.Forms.Panel();
            this.butPersonalCredentialSession = new System.Windows.Forms.Button();
            this.butJump = new System.Windows.Forms.Button();
            this.butJumpValue = new System.Windows.Forms.LinkLabel();
            this.butClearCredentialDynamicValue = new System.Windows.Forms.PictureBox();
            this.butCredentialDynamicValue = new System.Windows.Forms.LinkLabel();
            this.butMyCredentials = new System.Windows.Forms.Button();
            this.butCredentialConnectionGroup = new System.Windows.Forms.LinkLabel();
            this.chkAllowCopyCredentialsToClipboard = new System.Windows.Forms.CheckBox();
            this.butCredentialSession = new System.Windows.Forms.Button();
            this.cbCredentialMode = new System.Windows.Forms.ComboBox();
            this.lblCredentials = new System.Windows.Forms.Label();
            this.butEmbeddedCredentialEntry = new System.Windows.Forms.LinkLabel();
            this.freConnectionImagePanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel();
            this.cbOpenMode = new System.Windows.Forms.ComboBox();
            this.butSelectGroup = new System.Windows.Forms.Button();
            this.cbSecurityGroup = new System.Windows.Forms.ComboBox();
            this.cbDisplayMonitor = new System.Windows.Forms.ComboBox();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblSecurity = new System.Windows.Forms.Label();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.lblGroupFolder = new System.Windows.Forms.Label();
            this.lblEnterpriseOnly5 = new Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtTemplate = new System.Windows.Forms.TextBox();
            this.cbPersonalCredentialSession = new System.Windows.Forms.ComboBox();
            this.cbCredentialSession = new System.Windows.Forms.ComboBox();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.butOk = new System.Windows.Forms.Button();
            this.tabControl = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.tpTools = new System.Windows.Forms.Panel();
            this.freConnectionToolsPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionToolsPanel();
            this.tpEvents = new System.Windows.Forms.Panel();
            this.freConnectionEventsPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionEventsPanel();
            this.tpAdvanced = new System.Windows.Forms.Panel();
            this.freConnectionAdvancedPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionAdvancedPanel();
            this.tpInformation = new System.Windows.Forms.Panel();
            this.freInformationPanel = new Daldevel.RemoteDesktopManager.Frames.FreInformation();
            this.tpVPN = new System.Windows.Forms.Panel();
            this.freConnectionVPNPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionVPNPanel();
            this.tpGeneral = new System.Windows.Forms.Panel();
            this.tpMore = new System.Windows.Forms.Panel();
            this.freConnectionMorePanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionMorePanel();
            this.tpSubConnections = new System.Windows.Forms.Panel();
            this.freSubConnectionListPanel = new Daldevel.RemoteDesktopManager.Frames.FreSubConnectionListPanel();
            this.tpAttachments = new System.Windows.Forms.Panel();
            this.freAttachmentList = new Daldevel.RemoteDesktopManager.Frames.FreAttachmentList();
            this.tpLogs = new System.Windows.Forms.Panel();
            this.lblLogs = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.lblSettings = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.freConnectionLogList = new Daldevel.RemoteDesktopManager.Frames.FreConnectionLogList();
            this.pnlLogOptions = new System.Windows.Forms.Panel();
            this.chkCloseCommentIsRequired = new System.Windows.Forms.CheckBox();
            this.chkCloseCommentPrompt = new System.Windows.Forms.CheckBox();
            this.lblWarnIfAlreadyOpenedNotSupported = new System.Windows.Forms.Label();
            this.chkWarnIfAlreadyOpened = new System.Windows.Forms.CheckBox();
            this.chkOpenCommentIsRequired = new System.Windows.Forms.CheckBox();
            this.chkOpenCommentPrompt = new System.Windows.Forms.CheckBox();
            this.pnlTypeContainer = new System.Windows.Forms.Panel();
            this.pnlTypes = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tmFirstLoad = new System.Windows.Forms.Timer(this.components);
            this.butViewSecurity = new System.Windows.Forms.Button();
            this.butViewVariableList = new Daldevel.RemoteDesktopManager.Controls.ButtonTextFocused();
            this.pnlCategory = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.tvCategory = new Daldevel.RemoteDesktopManager.Controls.TreeViewXP();
            this.butClearEmbeddedCredentialValue = new System.Windows.Forms.PictureBox();
            this.pnlGeneral.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butClearCredentialDynamicValue)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpTools.SuspendLayout();
            this.tpEvents.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.tpInformation.SuspendLayout();
            this.tpVPN.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpMore.SuspendLayout();
            this.tpSubConnections.SuspendLayout();
            this.tpAttachments.SuspendLayout();
            this.tpLogs.SuspendLayout();
            this.pnlLogOptions.SuspendLayout();
            this.pnlTypes.SuspendLayout();
            this.pnlCategory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butClearEmbeddedCredentialValue)).BeginInit();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(772, 577);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.BackColor = System.Drawing.Color.Transparent;
            this.pnlGeneral.Controls.Add(this.panel);
            this.pnlGeneral.Controls.Add(this.pnlSettings);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Padding = new System.Windows.Forms.Padding(4);
            this.pnlGeneral.Size = new System.Drawing.Size(615, 559);
            this.pnlGeneral.TabIndex = 0;
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.AutoScroll = true;
            this.panel.Controls.Add(this.butClearEmbeddedCredentialValue);
            this.panel.Controls.Add(this.butPersonalCredentialSession);
            this.panel.Controls.Add(this.butJump);
            this.panel.Controls.Add(this.butJumpValue);
            this.panel.Controls.Add(this.butClearCredentialDynamicValue);
            this.panel.Controls.Add(this.butCredentialDynamicValue);
            this.panel.Controls.Add(this.butMyCredentials);
            this.panel.Controls.Add(this.butCredentialConnectionGroup);
            this.panel.Controls.Add(this.chkAllowCopyCredentialsToClipboard);
            this.panel.Controls.Add(this.butCredentialSession);
            this.panel.Controls.Add(this.cbCredentialMode);
            this.panel.Controls.Add(this.lblCredentials);
            this.panel.Controls.Add(this.butEmbeddedCredentialEntry);
            this.panel.Controls.Add(this.freConnectionImagePanel);
            this.panel.Controls.Add(this.cbOpenMode);
            this.panel.Controls.Add(this.butSelectGroup);
            this.panel.Controls.Add(this.cbSecurityGroup);
            this.panel.Controls.Add(this.cbDisplayMonitor);
            this.panel.Controls.Add(this.cbGroup);
            this.panel.Controls.Add(this.lblName);
            this.panel.Controls.Add(this.lblSecurity);
            this.panel.Controls.Add(this.lblDisplay);
            this.panel.Controls.Add(this.lblGroupFolder);
            this.panel.Controls.Add(this.lblEnterpriseOnly5);
            this.panel.Controls.Add(this.txtName);
            this.panel.Controls.Add(this.txtTemplate);
            this.panel.Controls.Add(this.cbPersonalCredentialSession);
            this.panel.Controls.Add(this.cbCredentialSession);
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.panel.Size = new System.Drawing.Size(614, 169);
            this.panel.TabIndex = 0;
            // 
            // butPersonalCredentialSession
            // 
            this.butPersonalCredentialSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butPersonalCredentialSession.Location = new System.Drawing.Point(572, 100);
            this.butPersonalCredentialSession.Name = "butPersonalCredentialSession";
            this.butPersonalCredentialSession.Size = new System.Drawing.Size(35, 23);
            this.butPersonalCredentialSession.TabIndex = 24;
            this.butPersonalCredentialSession.Text = "...";
            this.butPersonalCredentialSession.UseVisualStyleBackColor = true;
            this.butPersonalCredentialSession.Click += new System.EventHandler(this.butPersonalCredentialSession_Click);
            // 
            // butJump
            // 
            this.butJump.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.JumpSmall;
            this.butJump.Location = new System.Drawing.Point(447, 37);
            this.butJump.Name = "butJump";
            this.butJump.Size = new System.Drawing.Size(23, 23);
            this.butJump.TabIndex = 8;
            this.butJump.Tag = "[Value]";
            this.butJump.UseVisualStyleBackColor = true;
            this.butJump.Click += new System.EventHandler(this.butJump_Click);
            // 
            // butJumpValue
            // 
            this.butJumpValue.AutoSize = true;
            this.butJumpValue.Location = new System.Drawing.Point(476, 42);
            this.butJumpValue.Name = "butJumpValue";
            this.butJumpValue.Size = new System.Drawing.Size(23, 13);
            this.butJumpValue.TabIndex = 9;
            this.butJumpValue.TabStop = true;
            this.butJumpValue.Tag = "[Value]";
            this.butJumpValue.Text = "Off";
            this.butJumpValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butJumpValue_LinkClicked);
            // 
            // butClearCredentialDynamicValue
            // 
            this.butClearCredentialDynamicValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butClearCredentialDynamicValue.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
            this.butClearCredentialDynamicValue.Location = new System.Drawing.Point(273, 153);
            this.butClearCredentialDynamicValue.Name = "butClearCredentialDynamicValue";
            this.butClearCredentialDynamicValue.Size = new System.Drawing.Size(12, 12);
            this.butClearCredentialDynamicValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.butClearCredentialDynamicValue.TabIndex = 21;
            this.butClearCredentialDynamicValue.TabStop = false;
            this.butClearCredentialDynamicValue.Click += new System.EventHandler(this.butClearCredentialDynamicValue_Click);
            // 
            // butCredentialDynamicValue
            // 
            this.butCredentialDynamicValue.AutoSize = true;
            this.butCredentialDynamicValue.Location = new System.Drawing.Point(284, 152);
            this.butCredentialDynamicValue.Name = "butCredentialDynamicValue";
            this.butCredentialDynamicValue.Size = new System.Drawing.Size(39, 13);
            this.butCredentialDynamicValue.TabIndex = 20;
            this.butCredentialDynamicValue.TabStop = true;
            this.butCredentialDynamicValue.Tag = "[Value]";
            this.butCredentialDynamicValue.Text = "Details";
            this.butCredentialDynamicValue.Visible = false;
            this.butCredentialDynamicValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butCredentialDynamicParameter_LinkClicked);
            // 
            // butMyCredentials
            // 
            this.butMyCredentials.Location = new System.Drawing.Point(271, 124);
            this.butMyCredentials.Name = "butMyCredentials";
            this.butMyCredentials.Size = new System.Drawing.Size(35, 23);
            this.butMyCredentials.TabIndex = 15;
            this.butMyCredentials.Tag = "[Value]";
            this.butMyCredentials.Text = "...";
            this.butMyCredentials.UseVisualStyleBackColor = true;
            this.butMyCredentials.Click += new System.EventHandler(this.butMyCredentials_Click);
            // 
            // butCredentialConnectionGroup
            // 
            this.butCredentialConnectionGroup.AutoSize = true;
            this.butCredentialConnectionGroup.Location = new System.Drawing.Point(272, 152);
            this.butCredentialConnectionGroup.Name = "butCredentialConnectionGroup";
            this.butCredentialConnectionGroup.Size = new System.Drawing.Size(75, 13);
            this.butCredentialConnectionGroup.TabIndex = 20;
            this.butCredentialConnectionGroup.TabStop = true;
            this.butCredentialConnectionGroup.Tag = "[Value]";
            this.butCredentialConnectionGroup.Text = "All Credentials";
            this.butCredentialConnectionGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butCredentialConnectionGroup_LinkClicked);
            // 
            // chkAllowCopyCredentialsToClipboard
            // 
            this.chkAllowCopyCredentialsToClipboard.AutoSize = true;
            this.chkAllowCopyCredentialsToClipboard.Location = new System.Drawing.Point(282, 99);
            this.chkAllowCopyCredentialsToClipboard.Name = "chkAllowCopyCredentialsToClipboard";
            this.chkAllowCopyCredentialsToClipboard.Size = new System.Drawing.Size(134, 17);
            this.chkAllowCopyCredentialsToClipboard.TabIndex = 12;
            this.chkAllowCopyCredentialsToClipboard.Text = "Allow show credentials";
            this.chkAllowCopyCredentialsToClipboard.UseVisualStyleBackColor = true;
            // 
            // butCredentialSession
            // 
            this.butCredentialSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butCredentialSession.Location = new System.Drawing.Point(572, 124);
            this.butCredentialSession.Name = "butCredentialSession";
            this.butCredentialSession.Size = new System.Drawing.Size(35, 23);
            this.butCredentialSession.TabIndex = 19;
            this.butCredentialSession.Text = "...";
            this.butCredentialSession.UseVisualStyleBackColor = true;
            this.butCredentialSession.Click += new System.EventHandler(this.butCredentialSession_Click);
            // 
            // cbCredentialMode
            // 
            this.cbCredentialMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCredentialMode.FormattingEnabled = true;
            this.cbCredentialMode.Items.AddRange(new object[] {
            "Session specified credentials",
            "Credential repository",
            "Embedded credential entry"});
            this.cbCredentialMode.Location = new System.Drawing.Point(98, 125);
            this.cbCredentialMode.Name = "cbCredentialMode";
            this.cbCredentialMode.Size = new System.Drawing.Size(166, 21);
            this.cbCredentialMode.TabIndex = 14;
            this.cbCredentialMode.Tag = "[Value]";
            this.cbCredentialMode.SelectedIndexChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblCredentials
            // 
            this.lblCredentials.AutoSize = true;
            this.lblCredentials.Location = new System.Drawing.Point(5, 129);
            this.lblCredentials.Name = "lblCredentials";
            this.lblCredentials.Size = new System.Drawing.Size(61, 13);
            this.lblCredentials.TabIndex = 13;
            this.lblCredentials.Text = "Credentials";
            // 
            // butEmbeddedCredentialEntry
            // 
            this.butEmbeddedCredentialEntry.AutoSize = true;
            this.butEmbeddedCredentialEntry.Location = new System.Drawing.Point(297, 128);
            this.butEmbeddedCredentialEntry.Name = "butEmbeddedCredentialEntry";
            this.butEmbeddedCredentialEntry.Size = new System.Drawing.Size(47, 13);
            this.butEmbeddedCredentialEntry.TabIndex = 16;
            this.butEmbeddedCredentialEntry.TabStop = true;
            this.butEmbeddedCredentialEntry.Tag = "[Value]";
            this.butEmbeddedCredentialEntry.Text = "<none>";
            this.butEmbeddedCredentialEntry.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butEmbeddedCredentialEntry_LinkClicked);
            // 
            // freConnectionImagePanel
            // 
            this.freConnectionImagePanel.Descriptors = null;
            this.freConnectionImagePanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freConnectionImagePanel.ImageBytes = null;
            this.freConnectionImagePanel.IsViewMode = false;
            this.freConnectionImagePanel.Location = new System.Drawing.Point(435, 2);
            this.freConnectionImagePanel.Name = "freConnectionImagePanel";
            this.freConnectionImagePanel.Size = new System.Drawing.Size(147, 36);
            this.freConnectionImagePanel.TabIndex = 22;
            // 
            // cbOpenMode
            // 
            this.cbOpenMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOpenMode.FormattingEnabled = true;
            this.cbOpenMode.Items.AddRange(new object[] {
            "External",
            "Embedded (tabbed)"});
            this.cbOpenMode.Location = new System.Drawing.Point(98, 67);
            this.cbOpenMode.Name = "cbOpenMode";
            this.cbOpenMode.Size = new System.Drawing.Size(167, 21);
            this.cbOpenMode.TabIndex = 6;
            this.cbOpenMode.SelectedIndexChanged += new System.EventHandler(this.SetControlStates);
            // 
            // butSelectGroup
            // 
            this.butSelectGroup.Location = new System.Drawing.Point(395, 37);
            this.butSelectGroup.Name = "butSelectGroup";
            this.butSelectGroup.Size = new System.Drawing.Size(35, 23);
            this.butSelectGroup.TabIndex = 4;
            this.butSelectGroup.Text = "...";
            this.butSelectGroup.UseVisualStyleBackColor = true;
            this.butSelectGroup.Click += new System.EventHandler(this.butSelectGroup_Click);
            // 
            // cbSecurityGroup
            // 
            this.cbSecurityGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecurityGroup.FormattingEnabled = true;
            this.cbSecurityGroup.Location = new System.Drawing.Point(98, 96);
            this.cbSecurityGroup.Name = "cbSecurityGroup";
            this.cbSecurityGroup.Size = new System.Drawing.Size(166, 21);
            this.cbSecurityGroup.Sorted = true;
            this.cbSecurityGroup.TabIndex = 11;
            this.cbSecurityGroup.Tag = "[Value]";
            // 
            // cbDisplayMonitor
            // 
            this.cbDisplayMonitor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisplayMonitor.FormattingEnabled = true;
            this.cbDisplayMonitor.Location = new System.Drawing.Point(271, 67);
            this.cbDisplayMonitor.Name = "cbDisplayMonitor";
            this.cbDisplayMonitor.Size = new System.Drawing.Size(159, 21);
            this.cbDisplayMonitor.TabIndex = 7;
            // 
            // cbGroup
            // 
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.Location = new System.Drawing.Point(98, 38);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(291, 21);
            this.cbGroup.Sorted = true;
            this.cbGroup.TabIndex = 3;
            this.toolTip.SetToolTip(this.cbGroup, "Use \"\\\" to create sub group for tree view and the trayicon. Ex:  Daldevel\\Perso" +
        "nal\\Home");
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(5, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(34, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // lblSecurity
            // 
            this.lblSecurity.AutoSize = true;
            this.lblSecurity.Location = new System.Drawing.Point(5, 100);
            this.lblSecurity.Name = "lblSecurity";
            this.lblSecurity.Size = new System.Drawing.Size(46, 13);
            this.lblSecurity.TabIndex = 10;
            this.lblSecurity.Text = "Security";
            // 
            // lblDisplay
            // 
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.Location = new System.Drawing.Point(5, 71);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(41, 13);
            this.lblDisplay.TabIndex = 5;
            this.lblDisplay.Text = "Display";
            // 
            // lblGroupFolder
            // 
            this.lblGroupFolder.AutoSize = true;
            this.lblGroupFolder.Location = new System.Drawing.Point(5, 42);
            this.lblGroupFolder.Name = "lblGroupFolder";
            this.lblGroupFolder.Size = new System.Drawing.Size(74, 13);
            this.lblGroupFolder.TabIndex = 2;
            this.lblGroupFolder.Text = "Group / folder";
            // 
            // lblEnterpriseOnly5
            // 
            this.lblEnterpriseOnly5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnterpriseOnly5.AutoSize = true;
            this.lblEnterpriseOnly5.ForeColor = System.Drawing.Color.Red;
            this.lblEnterpriseOnly5.Location = new System.Drawing.Point(273, 129);
            this.lblEnterpriseOnly5.Mode = Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel.EnterpriseLabelMode.Default;
            this.lblEnterpriseOnly5.Name = "lblEnterpriseOnly5";
            this.lblEnterpriseOnly5.Size = new System.Drawing.Size(191, 13);
            this.lblEnterpriseOnly5.TabIndex = 17;
            this.lblEnterpriseOnly5.Text = "Only available in the Enterprise Edition";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(98, 8);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(332, 21);
            this.txtName.TabIndex = 1;
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            // 
            // txtTemplate
            // 
            this.txtTemplate.Location = new System.Drawing.Point(98, 8);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Size = new System.Drawing.Size(332, 21);
            this.txtTemplate.TabIndex = 1;
            // 
            // cbPersonalCredentialSession
            // 
            this.cbPersonalCredentialSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Left 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPersonalCredentialSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPersonalCredentialSession.FormattingEnabled = true;
            this.cbPersonalCredentialSession.Location = new System.Drawing.Point(272, 125);
            this.cbPersonalCredentialSession.Name = "cbPersonalCredentialSession";
            this.cbPersonalCredentialSession.Size = new System.Drawing.Size(295, 21);
            this.cbPersonalCredentialSession.TabIndex = 23;
            this.cbPersonalCredentialSession.Tag = "[Value]";
            // 
            // cbCredentialSession
            // 
            this.cbCredentialSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Left 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCredentialSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCredentialSession.FormattingEnabled = true;
            this.cbCredentialSession.Location = new System.Drawing.Point(271, 125);
            this.cbCredentialSession.Name = "cbCredentialSession";
            this.cbCredentialSession.Size = new System.Drawing.Size(296, 21);
            this.cbCredentialSession.Sorted = true;
            this.cbCredentialSession.TabIndex = 18;
            this.cbCredentialSession.Tag = "[Value]";
            this.cbCredentialSession.SelectedIndexChanged += new System.EventHandler(this.SetControlStates);
            // 
            // pnlSettings
            // 
            this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSettings.BackColor = System.Drawing.Color.Transparent;
            this.pnlSettings.Location = new System.Drawing.Point(0, 186);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(615, 370);
            this.pnlSettings.TabIndex = 1;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(692, 577);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabControl.Controls.Add(this.tpTools);
            this.tabControl.Controls.Add(this.tpEvents);
            this.tabControl.Controls.Add(this.tpAdvanced);
            this.tabControl.Controls.Add(this.tpInformation);
            this.tabControl.Controls.Add(this.tpVPN);
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpMore);
            this.tabControl.Controls.Add(this.tpSubConnections);
            this.tabControl.Controls.Add(this.tpAttachments);
            this.tabControl.Controls.Add(this.tpLogs);
            this.tabControl.Location = new System.Drawing.Point(228, 6);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(4);
            this.tabControl.Size = new System.Drawing.Size(623, 567);
            this.tabControl.TabIndex = 0;
            this.tabControl.Visible = false;
            // 
            // tpTools
            // 
            this.tpTools.AutoScroll = true;
            this.tpTools.Controls.Add(this.freConnectionToolsPanel);
            this.tpTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpTools.Location = new System.Drawing.Point(4, 4);
            this.tpTools.Name = "tpTools";
            this.tpTools.Size = new System.Drawing.Size(615, 559);
            this.tpTools.TabIndex = 9;
            this.tpTools.Text = "Tools";
            // 
            // freConnectionToolsPanel
            // 
            this.freConnectionToolsPanel.ConnectionSubType = null;
            this.freConnectionToolsPanel.ConnectionType = Daldevel.RemoteDesktopManager.ConnectionType.Undefined;
            this.freConnectionToolsPanel.GroupText = "Options";
            this.freConnectionToolsPanel.HideGroupLabels = false;
            this.freConnectionToolsPanel.Location = new System.Drawing.Point(0, 0);
            this.freConnectionToolsPanel.Name = "freConnectionToolsPanel";
            this.freConnectionToolsPanel.Size = new System.Drawing.Size(469, 724);
            this.freConnectionToolsPanel.TabIndex = 0;
            // 
            // tpEvents
            // 
            this.tpEvents.AutoScroll = true;
            this.tpEvents.Controls.Add(this.freConnectionEventsPanel);
            this.tpEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpEvents.Location = new System.Drawing.Point(4, 4);
            this.tpEvents.Name = "tpEvents";
            this.tpEvents.Size = new System.Drawing.Size(615, 559);
            this.tpEvents.TabIndex = 3;
            this.tpEvents.Text = "Events";
            // 
            // freConnectionEventsPanel
            // 
            this.freConnectionEventsPanel.AutoScroll = true;
            this.freConnectionEventsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.freConnectionEventsPanel.ConnectionSubType = null;
            this.freConnectionEventsPanel.ConnectionType = Daldevel.RemoteDesktopManager.ConnectionType.Undefined;
            this.freConnectionEventsPanel.EmbeddedMode = false;
            this.freConnectionEventsPanel.Location = new System.Drawing.Point(0, 0);
            this.freConnectionEventsPanel.Name = "freConnectionEventsPanel";
            this.freConnectionEventsPanel.Size = new System.Drawing.Size(608, 559);
            this.freConnectionEventsPanel.TabIndex = 0;
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.AutoScroll = true;
            this.tpAdvanced.Controls.Add(this.freConnectionAdvancedPanel);
            this.tpAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpAdvanced.Location = new System.Drawing.Point(4, 4);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Size = new System.Drawing.Size(615, 559);
            this.tpAdvanced.TabIndex = 4;
            this.tpAdvanced.Text = "Advanced";
            // 
            // freConnectionAdvancedPanel
            // 
            this.freConnectionAdvancedPanel.ConnectionSubType = null;
            this.freConnectionAdvancedPanel.ConnectionType = Daldevel.RemoteDesktopManager.ConnectionType.Undefined;
            this.freConnectionAdvancedPanel.Location = new System.Drawing.Point(0, 0);
            this.freConnectionAdvancedPanel.MinimumSize = new System.Drawing.Size(610, 510);
            this.freConnectionAdvancedPanel.Name = "freConnectionAdvancedPanel";
            this.freConnectionAdvancedPanel.Size = new System.Drawing.Size(610, 510);
            this.freConnectionAdvancedPanel.TabIndex = 0;
            // 
            // tpInformation
            // 
            this.tpInformation.Controls.Add(this.freInformationPanel);
            this.tpInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpInformation.Location = new System.Drawing.Point(4, 4);
            this.tpInformation.Name = "tpInformation";
            this.tpInformation.Size = new System.Drawing.Size(615, 559);
            this.tpInformation.TabIndex = 2;
            this.tpInformation.Text = "Information";
            // 
            // freInformationPanel
            // 
            this.freInformationPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.freInformationPanel.ContactLinkID = "";
            this.freInformationPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freInformationPanel.HideContact = false;
            this.freInformationPanel.IsEditComputer = true;
            this.freInformationPanel.IsEditContactAddress = true;
            this.freInformationPanel.IsEditContactBase = true;
            this.freInformationPanel.IsEditContactCommunication = true;
            this.freInformationPanel.IsEditCustomFields = true;
            this.freInformationPanel.IsEditHardware = true;
            this.freInformationPanel.IsEditNote = false;
            this.freInformationPanel.IsEditPurchase = true;
            this.freInformationPanel.IsEditWarranty = true;
            this.freInformationPanel.IsViewMode = false;
            this.freInformationPanel.Location = new System.Drawing.Point(0, 0);
            this.freInformationPanel.MinimumSize = new System.Drawing.Size(606, 506);
            this.freInformationPanel.Name = "freInformationPanel";
            this.freInformationPanel.Size = new System.Drawing.Size(613, 556);
            this.freInformationPanel.TabIndex = 0;
            // 
            // tpVPN
            // 
            this.tpVPN.AutoScroll = true;
            this.tpVPN.Controls.Add(this.freConnectionVPNPanel);
            this.tpVPN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpVPN.Location = new System.Drawing.Point(4, 4);
            this.tpVPN.Name = "tpVPN";
            this.tpVPN.Size = new System.Drawing.Size(615, 559);
            this.tpVPN.TabIndex = 1;
            this.tpVPN.Text = "VPN";
            // 
            // freConnectionVPNPanel
            // 
            this.freConnectionVPNPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.freConnectionVPNPanel.ConnectionEditMode = Daldevel.RemoteDesktopManager.ConnectionEditMode.Default;
            this.freConnectionVPNPanel.ConnectionSubType = null;
            this.freConnectionVPNPanel.ConnectionType = Daldevel.RemoteDesktopManager.ConnectionType.Undefined;
            this.freConnectionVPNPanel.CurrentConnectionID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.freConnectionVPNPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freConnectionVPNPanel.Location = new System.Drawing.Point(0, 0);
            this.freConnectionVPNPanel.Name = "freConnectionVPNPanel";
            this.freConnectionVPNPanel.Size = new System.Drawing.Size(608, 559);
            this.freConnectionVPNPanel.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.pnlGeneral);
            this.tpGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpGeneral.Location = new System.Drawing.Point(4, 4);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(615, 559);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "Connection";
            // 
            // tpMore
            // 
            this.tpMore.AutoScroll = true;
            this.tpMore.Controls.Add(this.freConnectionMorePanel);
            this.tpMore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpMore.Location = new System.Drawing.Point(4, 4);
            this.tpMore.Name = "tpMore";
            this.tpMore.Size = new System.Drawing.Size(615, 559);
            this.tpMore.TabIndex = 8;
            this.tpMore.Text = "More";
            // 
            // freConnectionMorePanel
            // 
            this.freConnectionMorePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.freConnectionMorePanel.ConnectionSubType = null;
            this.freConnectionMorePanel.ConnectionType = Daldevel.RemoteDesktopManager.ConnectionType.Undefined;
            this.freConnectionMorePanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freConnectionMorePanel.Location = new System.Drawing.Point(0, 0);
            this.freConnectionMorePanel.Name = "freConnectionMorePanel";
            this.freConnectionMorePanel.Size = new System.Drawing.Size(0, 572);
            this.freConnectionMorePanel.TabIndex = 0;
            // 
            // tpSubConnections
            // 
            this.tpSubConnections.Controls.Add(this.freSubConnectionListPanel);
            this.tpSubConnections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpSubConnections.Location = new System.Drawing.Point(4, 4);
            this.tpSubConnections.Name = "tpSubConnections";
            this.tpSubConnections.Size = new System.Drawing.Size(615, 559);
            this.tpSubConnections.TabIndex = 5;
            this.tpSubConnections.Text = "Sub Connections";
            // 
            // freSubConnectionListPanel
            // 
            this.freSubConnectionListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freSubConnectionListPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freSubConnectionListPanel.Location = new System.Drawing.Point(0, 0);
            this.freSubConnectionListPanel.Name = "freSubConnectionListPanel";
            this.freSubConnectionListPanel.Size = new System.Drawing.Size(615, 559);
            this.freSubConnectionListPanel.TabIndex = 0;
            // 
            // tpAttachments
            // 
            this.tpAttachments.Controls.Add(this.freAttachmentList);
            this.tpAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpAttachments.Location = new System.Drawing.Point(4, 4);
            this.tpAttachments.Name = "tpAttachments";
            this.tpAttachments.Size = new System.Drawing.Size(615, 559);
            this.tpAttachments.TabIndex = 6;
            this.tpAttachments.Text = "Attachments";
            // 
            // freAttachmentList
            // 
            this.freAttachmentList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freAttachmentList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freAttachmentList.Location = new System.Drawing.Point(0, 0);
            this.freAttachmentList.MinimumSize = new System.Drawing.Size(606, 450);
            this.freAttachmentList.Name = "freAttachmentList";
            this.freAttachmentList.ReadOnly = false;
            this.freAttachmentList.Size = new System.Drawing.Size(615, 559);
            this.freAttachmentList.TabIndex = 0;
            this.freAttachmentList.ViewMode = AllConnectionView.Tile;
            // 
            // tpLogs
            // 
            this.tpLogs.Controls.Add(this.lblLogs);
            this.tpLogs.Controls.Add(this.lblSettings);
            this.tpLogs.Controls.Add(this.freConnectionLogList);
            this.tpLogs.Controls.Add(this.pnlLogOptions);
            this.tpLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpLogs.Location = new System.Drawing.Point(4, 4);
            this.tpLogs.Name = "tpLogs";
            this.tpLogs.Size = new System.Drawing.Size(615, 559);
            this.tpLogs.TabIndex = 7;
            this.tpLogs.Text = "Logs";
            // 
            // lblLogs
            // 
            this.lblLogs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogs.Location = new System.Drawing.Point(3, 155);
            this.lblLogs.Name = "lblLogs";
            this.lblLogs.Size = new System.Drawing.Size(608, 23);
            this.lblLogs.TabIndex = 19;
            this.lblLogs.Tag = "";
            this.lblLogs.Text = "Logs";
            // 
            // lblSettings
            // 
            this.lblSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettings.Location = new System.Drawing.Point(0, 0);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(615, 23);
            this.lblSettings.TabIndex = 18;
            this.lblSettings.Tag = "";
            this.lblSettings.Text = "Settings";
            // 
            // freConnectionLogList
            // 
            this.freConnectionLogList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.freConnectionLogList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freConnectionLogList.Location = new System.Drawing.Point(-1, 174);
            this.freConnectionLogList.MinimumSize = new System.Drawing.Size(672, 300);
            this.freConnectionLogList.Name = "freConnectionLogList";
            this.freConnectionLogList.Padding = new System.Windows.Forms.Padding(2);
            this.freConnectionLogList.Size = new System.Drawing.Size(679, 382);
            this.freConnectionLogList.TabIndex = 1;
            // 
            // pnlLogOptions
            // 
            this.pnlLogOptions.Controls.Add(this.chkCloseCommentIsRequired);
            this.pnlLogOptions.Controls.Add(this.chkCloseCommentPrompt);
            this.pnlLogOptions.Controls.Add(this.lblWarnIfAlreadyOpenedNotSupported);
            this.pnlLogOptions.Controls.Add(this.chkWarnIfAlreadyOpened);
            this.pnlLogOptions.Controls.Add(this.chkOpenCommentIsRequired);
            this.pnlLogOptions.Controls.Add(this.chkOpenCommentPrompt);
            this.pnlLogOptions.Location = new System.Drawing.Point(4, 26);
            this.pnlLogOptions.Name = "pnlLogOptions";
            this.pnlLogOptions.Size = new System.Drawing.Size(606, 129);
            this.pnlLogOptions.TabIndex = 0;
            this.pnlLogOptions.Text = "Options";
            // 
            // chkCloseCommentIsRequired
            // 
            this.chkCloseCommentIsRequired.AutoSize = true;
            this.chkCloseCommentIsRequired.Location = new System.Drawing.Point(55, 106);
            this.chkCloseCommentIsRequired.Name = "chkCloseCommentIsRequired";
            this.chkCloseCommentIsRequired.Size = new System.Drawing.Size(151, 17);
            this.chkCloseCommentIsRequired.TabIndex = 5;
            this.chkCloseCommentIsRequired.Text = "Close comment is required";
            this.chkCloseCommentIsRequired.UseVisualStyleBackColor = true;
            // 
            // chkCloseCommentPrompt
            // 
            this.chkCloseCommentPrompt.AutoSize = true;
            this.chkCloseCommentPrompt.Location = new System.Drawing.Point(13, 82);
            this.chkCloseCommentPrompt.Name = "chkCloseCommentPrompt";
            this.chkCloseCommentPrompt.Size = new System.Drawing.Size(165, 17);
            this.chkCloseCommentPrompt.TabIndex = 4;
            this.chkCloseCommentPrompt.Text = "Prompt for comment on close";
            this.chkCloseCommentPrompt.UseVisualStyleBackColor = true;
            this.chkCloseCommentPrompt.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblWarnIfAlreadyOpenedNotSupported
            // 
            this.lblWarnIfAlreadyOpenedNotSupported.AutoSize = true;
            this.lblWarnIfAlreadyOpenedNotSupported.ForeColor = System.Drawing.Color.Navy;
            this.lblWarnIfAlreadyOpenedNotSupported.Location = new System.Drawing.Point(231, 10);
            this.lblWarnIfAlreadyOpenedNotSupported.Name = "lblWarnIfAlreadyOpenedNotSupported";
            this.lblWarnIfAlreadyOpenedNotSupported.Size = new System.Drawing.Size(151, 13);
            this.lblWarnIfAlreadyOpenedNotSupported.TabIndex = 3;
            this.lblWarnIfAlreadyOpenedNotSupported.Text = "* Not suppported by this type";
            // 
            // chkWarnIfAlreadyOpened
            // 
            this.chkWarnIfAlreadyOpened.AutoSize = true;
            this.chkWarnIfAlreadyOpened.Location = new System.Drawing.Point(13, 10);
            this.chkWarnIfAlreadyOpened.Name = "chkWarnIfAlreadyOpened";
            this.chkWarnIfAlreadyOpened.Size = new System.Drawing.Size(139, 17);
            this.chkWarnIfAlreadyOpened.TabIndex = 2;
            this.chkWarnIfAlreadyOpened.Text = "Warn if already opened";
            this.chkWarnIfAlreadyOpened.UseVisualStyleBackColor = true;
            // 
            // chkOpenCommentIsRequired
            // 
            this.chkOpenCommentIsRequired.AutoSize = true;
            this.chkOpenCommentIsRequired.Location = new System.Drawing.Point(55, 58);
            this.chkOpenCommentIsRequired.Name = "chkOpenCommentIsRequired";
            this.chkOpenCommentIsRequired.Size = new System.Drawing.Size(151, 17);
            this.chkOpenCommentIsRequired.TabIndex = 1;
            this.chkOpenCommentIsRequired.Text = "Open comment is required";
            this.chkOpenCommentIsRequired.UseVisualStyleBackColor = true;
            // 
            // chkOpenCommentPrompt
            // 
            this.chkOpenCommentPrompt.AutoSize = true;
            this.chkOpenCommentPrompt.Location = new System.Drawing.Point(13, 34);
            this.chkOpenCommentPrompt.Name = "chkOpenCommentPrompt";
            this.chkOpenCommentPrompt.Size = new System.Drawing.Size(165, 17);
            this.chkOpenCommentPrompt.TabIndex = 0;
            this.chkOpenCommentPrompt.Text = "Prompt for comment on open";
            this.chkOpenCommentPrompt.UseVisualStyleBackColor = true;
            this.chkOpenCommentPrompt.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // pnlTypeContainer
            // 
            this.pnlTypeContainer.AutoScroll = true;
            this.pnlTypeContainer.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTypeContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTypeContainer.Location = new System.Drawing.Point(2, 2);
            this.pnlTypeContainer.Name = "pnlTypeContainer";
            this.pnlTypeContainer.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTypeContainer.Size = new System.Drawing.Size(215, 63);
            this.pnlTypeContainer.TabIndex = 20;
            this.pnlTypeContainer.Visible = false;
            this.pnlTypeContainer.Scroll += new System.Windows.Forms.ScrollEventHandler(this.pnlConnectionType_Scroll);
            // 
            // pnlTypes
            // 
            this.pnlTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTypes.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlTypes.Controls.Add(this.pnlTypeContainer);
            this.pnlTypes.Location = new System.Drawing.Point(4, 506);
            this.pnlTypes.Name = "pnlTypes";
            this.pnlTypes.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTypes.Size = new System.Drawing.Size(219, 67);
            this.pnlTypes.TabIndex = 19;
            this.pnlTypes.Visible = false;
            // 
            // tmFirstLoad
            // 
            this.tmFirstLoad.Tick += new System.EventHandler(this.tmFirstLoad_Tick);
            // 
            // butViewSecurity
            // 
            this.butViewSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewSecurity.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSecuritySmall;
            this.butViewSecurity.Location = new System.Drawing.Point(6, 577);
            this.butViewSecurity.Name = "butViewSecurity";
            this.butViewSecurity.Size = new System.Drawing.Size(75, 26);
            this.butViewSecurity.TabIndex = 26;
            this.butViewSecurity.Tag = "[Value]";
            this.butViewSecurity.UseVisualStyleBackColor = true;
            this.butViewSecurity.Click += new System.EventHandler(this.butViewSecurity_Click);
            // 
            // butViewVariableList
            // 
            this.butViewVariableList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewVariableList.AutoSize = true;
            this.butViewVariableList.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVariableSmall;
            this.butViewVariableList.Location = new System.Drawing.Point(229, 577);
            this.butViewVariableList.Name = "butViewVariableList";
            this.butViewVariableList.Size = new System.Drawing.Size(186, 26);
            this.butViewVariableList.TabIndex = 25;
            this.butViewVariableList.Text = "View Variables List";
            this.butViewVariableList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butViewVariableList.Click += new System.EventHandler(this.butViewVariableList_Click);
            // 
            // pnlCategory
            // 
            this.pnlCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlCategory.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCategory.Controls.Add(this.tvCategory);
            this.pnlCategory.Location = new System.Drawing.Point(4, 6);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Padding = new System.Windows.Forms.Padding(4);
            this.pnlCategory.Size = new System.Drawing.Size(219, 495);
            this.pnlCategory.TabIndex = 27;
            // 
            // tvCategory
            // 
            this.tvCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvCategory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvCategory.FullRowSelect = true;
            this.tvCategory.HideSelection = false;
            this.tvCategory.Location = new System.Drawing.Point(6, 7);
            this.tvCategory.Name = "tvCategory";
            this.tvCategory.Size = new System.Drawing.Size(206, 481);
            this.tvCategory.TabIndex = 0;
            this.tvCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCategory_AfterSelect);
            // 
            // butClearEmbeddedCredentialValue
            // 
            this.butClearEmbeddedCredentialValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butClearEmbeddedCredentialValue.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
            this.butClearEmbeddedCredentialValue.Location = new System.Drawing.Point(282, 129);
            this.butClearEmbeddedCredentialValue.Name = "butClearEmbeddedCredentialValue";
            this.butClearEmbeddedCredentialValue.Size = new System.Drawing.Size(12, 12);
            this.butClearEmbeddedCredentialValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.butClearEmbeddedCredentialValue.TabIndex = 25;
            this.butClearEmbeddedCredentialValue.TabStop = false;
            this.butClearEmbeddedCredentialValue.Click += new System.EventHandler(this.butClearEmbeddedCredentialValue_Click);
            // 
            // FrmConnection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(854, 606);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.butViewSecurity);
            this.Controls.Add(this.butViewVariableList);
            this.Controls.Add(this.pnlTypes);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(870, 550);
            this.Name = "FrmConnection";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmConnection_FormClosed);
            this.Load += new System.EventHandler(this.FrmConnection_Load);
            this.Shown += new System.EventHandler(this.FrmConnection_Shown);
            this.SizeChanged += new System.EventHandler(this.FrmConnection_SizeChanged);
            this.pnlGeneral.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butClearCredentialDynamicValue)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpTools.ResumeLayout(false);
            this.tpEvents.ResumeLayout(false);
            this.tpAdvanced.ResumeLayout(false);
            this.tpInformation.ResumeLayout(false);
            this.tpVPN.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpMore.ResumeLayout(false);
            this.tpSubConnections.ResumeLayout(false);
            this.tpAttachments.ResumeLayout(false);
            this.tpLogs.ResumeLayout(false);
            this.pnlLogOptions.ResumeLayout(false);
            this.pnlLogOptions.PerformLayout();
            this.pnlTypes.ResumeLayout(false);
            this.pnlCategory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.butClearEmbeddedCredentialValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
