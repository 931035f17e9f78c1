/*
 * Edits a session tool connection (macro, script or tool) in a dialog whose editing pane is
 * supplied by a type-specific settings frame. When the form loads, LoadConnectionInControls
 * registers the type descriptors and creates the frame for the connection's stored tool type and
 * subtype. It then fills the shared controls while the Loading flag holds back selection and state
 * handlers. Picking another type creates its frame on demand and keeps earlier frames in
 * editorFrameList, showing only the one that matches the current type and subtype. On Ok the name
 * and group are validated first, then SaveConnectionFromControls writes the common fields and asks
 * every frame of the current type to write its own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Controls;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmConnectionSessionTool : FrmConnectionBase
    {
        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private Panel pnlGeneral;
        private TextBox txtName;
        private Label lblName;
        private ComboBox cbGroup;
        private Label lblGroupFolder;
        private ComboBox cbSecurityGroup;
        private Label lblSecurityGroup;
        private OfficePanel tabControl;
        private Panel tpGeneral;
        private Button butSelectGroup;
        private Panel tpMore;
        private OfficePanel pnlTypes;
        private Panel pnlTypeContainer;
        private Panel pnlSettings;
        private GroupBox gbLogonSettings;
        private Panel tpAdvanced;
        private Panel pnlMiscellaneous;
        private EnterpriseLabel lblEnterpriseOnly2;
        private NumericUpDown nuSortPriority;
        private Label lblSortPriority;
        private Button butViewSecurity;
        private ButtonTextFocused butViewVariableList;
        private OfficeLabel lblMiscellaneous;
        private OfficeLabel lblIDs;
        private OfficeLabel lblDescription;
        private OfficeLabel gbMiscellanous;
        private ComboBox cbVisibility;
        private Label lblVisibility;
        private CheckBox chkAllowRunViaAgent;
        private OfficePanel pnlCategory;
        private TreeViewXP tvCategory;
        /// <summary>
        /// Holds one editor frame per type and subtype created so far. Frames stay in this list and
        /// in pnlSettings after the user switches away, so their inputs survive while the form is
        /// open.
        /// </summary>
        private List<FreBaseSessionToolSettings> editorFrameList;
        private FreConnectionDescription freConnectionDescription;
        private Frames.FreConnectionImagePanel freConnectionImagePanel;
        private Frames.FreConnectionShortcutPanel freConnectionShortcutPanel;
        private Frames.FreWizardHeader freWizardHeader;
        private FreInfoText lblSortPriorityText;

        /// <summary>
        /// Leaves Connection unset. The Load handler dereferences Connection.Tools, so Connection
        /// must be assigned before the form is shown.
        /// </summary>
        public FrmConnectionSessionTool()
        {
            this.editorFrameList = new List<FreBaseSessionToolSettings>();
        }

        public FrmConnectionSessionTool(Connection connection, ConnectionEditMode connectionEditMode, bool isNew)
        {
            this.editorFrameList = new List<FreBaseSessionToolSettings>();

            this.Connection = connection;
            this.IsNew = isNew;
            this.ConnectionEditMode = connectionEditMode;
        }

        public override bool AllowChangeType => false;

        /// <summary>
        /// Returns null when no frame matches the current type and subtype. A non-null value lets
        /// the name box be left empty in both CanSaveFromControls and SaveConnectionFromControls.
        /// </summary>
        public string DefaultName
        {
            get 
            {
                if (CurrentEditorFrame == null)
                {
                    return null;
                }

                return this.CurrentEditorFrame.DefaultName;
            }
        }

        protected override Button AcceptButtonOverride => butOk;

        protected override TreeViewXP CategoryTreeView => tvCategory;

        protected override FreConnectionImagePanel ImagePanel => freConnectionImagePanel;

        /// <summary>
        /// Converted from the base ConnectionTypeValue on every read, so it always reflects the
        /// latest type selection.
        /// </summary>
        private SessionToolConnectionType ConnectionType => SessionToolConnectionTypeDescriptor.ToSessionToolConnectionType(this.ConnectionTypeValue);

        /// <summary>
        /// Returns the first frame in list order whose descriptor matches both ConnectionType and
        /// ConnectionSubType, or null if no such frame has been created yet.
        /// </summary>
        FreBaseSessionToolSettings CurrentEditorFrame
        {
            get
            {
                foreach (var frame in editorFrameList)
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
        /// Descriptors that don't match the tool type and subtype currently stored on Connection
        /// are dropped, so only a matching descriptor gets a selection entry in pnlTypeContainer.
        /// </summary>
        protected override void AddConnectionType(IConnectionTypeDescriptor typeDescriptor)
        {
            if (!typeDescriptor.IsOfType(Connection.Tools.ConnectionType, Connection.Tools.ConnectionSubType))
            {
                return;
            }

            CreateFreTypeDescriptorSelection(typeDescriptor, this.pnlTypeContainer);
        }

        /// <summary>
        /// An empty name passes only if the current frame supplies a DefaultName. A group rejected
        /// by CanSaveInGroup also calls CancelClose, so the dialog stays open.
        /// </summary>
        protected override bool CanSaveFromControls()
        {
            if (string.IsNullOrEmpty(this.txtName.Text) &&
                string.IsNullOrEmpty(DefaultName))
            {
                Managers.UIManager.ShowValidationMessage(Properties.MsgResources.TheSessionToolNameIsRequired, this.txtName);
                return false;
            }

            if (!CanSaveInGroup(cbGroup.Text, IsNew, false))
            {
                CancelClose();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds three category nodes (General, More, Advanced) that map to their panels, then
        /// selects General. The image-panel event hooked here is unhooked in Dispose.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            this.freWizardHeader.Image = Properties.Resources.DashboardSessionToolLarge;

            var tpGeneralNode = AddCategory(Properties.UIResources.tpGeneral, this.tvCategory.Nodes, tpGeneral);
            AddCategory(Properties.UIResources.tpMore, this.tvCategory.Nodes, tpMore);
            AddCategory(Properties.UIResources.tpAdvanced, this.tvCategory.Nodes, tpAdvanced);
            this.tvCategory.SelectedNode = tpGeneralNode;


            GuiHelper.SetExplorerTheme(tvCategory);

            this.freConnectionImagePanel.OnGetDefaultLargeImage += GetDefaultLargeImage;

            Combo.Load(this.cbVisibility, MacroScriptToolVisibility.Default);
        }

        protected override Image GetDefaultLargeImage()
        {
            return Managers.ImageManager.GetDefaultLargeImage(this.ConnectionType, ConnectionSubType);
        }

        /// <summary>
        /// Returns false for a null descriptor; otherwise matches the descriptor against the loaded
        /// connection's tool type and subtype.
        /// </summary>
        protected override bool IsSelected(IConnectionTypeDescriptor connectionTypeDescriptor, Connection connectionToLoad)
        {
            return connectionTypeDescriptor != null &&
                   connectionTypeDescriptor.IsOfType(connectionToLoad.Tools.ConnectionType, connectionToLoad.Tools.ConnectionSubType);
        }

        /// <summary>
        /// Loading is set first so selection-changed events and SetControlStates return early while
        /// controls are filled. The finally block clears it even if a step throws. SetControlStates
        /// runs only afterwards because it does nothing while Loading is true.
        /// </summary>
        protected override void LoadConnectionInControls(Connection connectionToLoad)
        {
            this.Loading = true;

            try
            {
                // Descriptors must be registered before the selection entries can be matched to
                // the connection in the next call.
                RegisterDescriptors();

                FreTypeDescriptorSelection selection = LoadFreTypeDescriptorSelectionInControls(connectionToLoad);

                // Records the starting subtype so a later type switch can tell whether the image
                // is still that subtype's default.
                PreviousConnectionSubType = connectionToLoad.Tools.ConnectionSubType;
                CreateEditorFrame(connectionToLoad.Tools.ConnectionType, connectionToLoad.Tools.ConnectionSubType, selection);

                LoadGroups(cbGroup);
                LoadGroupInfos(cbSecurityGroup);

                this.cbSecurityGroup.SelectedIndex = FindSecurityGroupIndex(this.cbSecurityGroup, connectionToLoad.SecurityGroup);
                this.txtName.Text = connectionToLoad.Name;
                this.cbGroup.Text = connectionToLoad.Group;
                this.chkAllowRunViaAgent.Checked = connectionToLoad.Tools.AllowRunViaAgent;
                Combo.SetValue<MacroScriptToolVisibility>(cbVisibility, connectionToLoad.Tools.Visibility);

                this.freConnectionImagePanel.LoadConnectionInControls(connectionToLoad, Managers.SessionToolConnectionTypeManager.Descriptors);
                this.freConnectionDescription.LoadConnectionInControls(connectionToLoad);
                // NumericUpDown throws if the value lies outside Minimum..Maximum. The designer
                // sets Minimum to -100 and leaves Maximum at 100, so a stored priority of 150
                // would throw here.
                this.nuSortPriority.Value = connectionToLoad.SortPriority;
                this.freConnectionShortcutPanel.LoadConnectionInControls(connectionToLoad, this.ConnectionEditMode);
            }
            finally
            {
                this.Loading = false;
            }

            SetControlStates();
        }

        /// <summary>
        /// Ignores events raised during loading and events where an entry becomes unselected, so
        /// the work below runs once per new selection.
        /// </summary>
        protected override void OnFreTypeDescriptorSelectionOnSelectedChanged(object sender, EventArgs e)
        {
            if (this.Loading)
            {
                return;
            }

            FreTypeDescriptorSelection freConnectionTypeDescriptorSelection = (FreTypeDescriptorSelection)sender;
            if (!freConnectionTypeDescriptorSelection.Selected)
            {
                return;
            }

            DeselectFreTypeDescriptorSelection(freConnectionTypeDescriptorSelection);
            
            CreateEditorFrame(ConnectionType, ConnectionSubType, freConnectionTypeDescriptorSelection);
            
            SetControlStates();

            // Replaces the picture only if it still equals the previous subtype's default image.
            // For example, switching from subtype A to B swaps A's default for B's, while a custom
            // image is kept.
            if (Managers.ImageManager.IsDefaultLargeImage(this.freConnectionImagePanel.PictureBox.Image, PreviousConnectionSubType, Managers.SessionToolConnectionTypeManager.Descriptors))
            {
                this.freConnectionImagePanel.PictureBox.Image = Managers.ImageManager.GetDefaultLargeImage(this.ConnectionType, ConnectionSubType);
            }

            // Updated after the image check, because that check needs the old subtype.
            PreviousConnectionSubType = ConnectionSubType;

            this.CurrentEditorFrame.SubMode = freConnectionTypeDescriptorSelection.SubMode;
        }

        /// <summary>
        /// Sort followed by Reverse leaves the descriptors in descending order of their own
        /// comparison, so they are added in that order. Excluded descriptors are skipped.
        /// </summary>
        protected override void RegisterDescriptors()
        {
            SessionToolConnectionTypeDescriptor[] descriptors = Managers.SessionToolConnectionTypeManager.Descriptors;
            Array.Sort(descriptors);
            Array.Reverse(descriptors);

            foreach (SessionToolConnectionTypeDescriptor descriptor in descriptors)
            {
                if (IsExcludedDescriptor(descriptor))
                {
                    continue;
                }

                this.AddConnectionType(descriptor);
            }
        }

        /// <summary>
        /// An empty name falls back to DefaultName. Tray icon display is always turned off and
        /// encryption always on for this kind of connection.
        /// </summary>
        protected override void SaveConnectionFromControls(Connection connection)
        {
            connection.Name = this.txtName.Text;

            if (string.IsNullOrEmpty(connection.Name))
            {
                connection.Name = this.DefaultName;
            }

            connection.Group = cbGroup.Text;
            connection.ShowInTrayIcon = false;
            connection.Encrypt = true;
            connection.Tools.Visibility = Combo.GetValue<MacroScriptToolVisibility>(cbVisibility);
            connection.Tools.AllowRunViaAgent = chkAllowRunViaAgent.Checked;
            connection.SubMode = SubMode;
            connection.Tools.ConnectionType = ConnectionType;
            connection.Tools.ConnectionSubType = ConnectionSubType;

            // Frames are matched on ConnectionType alone, not on subtype, so every frame of the
            // current type writes into the connection in list order.
            foreach (FreBaseSessionToolSettings frame in editorFrameList)
            {
                if (frame.ConnectionTypeDescriptor.ConnectionType != ConnectionType)
                {
                    continue;
                }

                // When a frame rejects its input, the close is cancelled and the method returns
                // early. Fields already assigned above stay on the connection, and the
                // description, image, security group and sort priority are not written.
                if (!frame.SaveConnectionFromControls(connection, ConnectionType, ConnectionSubType))
                {
                    CancelClose();
                    return;
                }
            }

            this.freConnectionDescription.SaveConnectionFromControls(connection);
            this.freConnectionImagePanel.SaveConnectionFromControls(connection);

            SaveSecurityGroup(connection, this.cbSecurityGroup);
            connection.SortPriority = (int)nuSortPriority.Value;
        }

        protected override void SetControlStates()
        {
            if (this.Loading)
            {
                return;
            }

            // Iterating a copy means that if a frame callback adds to editorFrameList, it won't
            // invalidate the enumerator.
            FreBaseSessionToolSettings[] frames = editorFrameList.ToArray();
            foreach (FreBaseSessionToolSettings frame in frames)
            {
                // Exactly the frame returned by CurrentEditorFrame is shown; all other cached
                // frames are hidden.
                frame.Visible = CurrentEditorFrame == frame;
                frame.SetControlStates();
            }

            // The security group can be chosen only on an advanced data source.
            this.cbSecurityGroup.Enabled = Managers.ConnectionManager.DataSource.IsAdvancedDataSource;
            this.lblSecurityGroup.Enabled = Managers.ConnectionManager.DataSource.IsAdvancedDataSource;

            this.cbGroup.Enabled = IsGroupEnabled;
            this.butSelectGroup.Enabled = IsGroupEnabled;

            this.freConnectionDescription.SetControlStates();
            this.butViewSecurity.Visible = Managers.DataSourceManager.DataSource.Security.IsSecurityGroupSupported;
            // Sort priority and the run-via-agent option are enabled or visible only in the
            // enterprise edition.
            this.nuSortPriority.Enabled = Managers.RegistrationManager.IsEnterpriseEdition;

            this.pnlMiscellaneous.Enabled = !IsViewMode;
            this.freConnectionShortcutPanel.SetControlStates();

            this.chkAllowRunViaAgent.Visible = Managers.RegistrationManager.IsEnterpriseEdition;
        }

        /// <summary>
        /// Does nothing if a matching frame already exists, if no descriptor is found, or if the
        /// descriptor returns no editor. Otherwise it creates, translates and caches the frame, and
        /// docks it to fill pnlSettings.
        /// </summary>
        private void CreateEditorFrame(SessionToolConnectionType connectionType, string connectionSubType, FreTypeDescriptorSelection selection)
        {
            foreach (FreBaseSessionToolSettings frame in editorFrameList)
            {
                if (frame.ConnectionTypeDescriptor.IsOfType(connectionType, connectionSubType))
                {
                    return;
                }
            }

            var typeDescriptor = Managers.SessionToolConnectionTypeManager.Find(connectionType, connectionSubType);
            if (typeDescriptor == null)
            {
                return;
            }

            FreBaseSessionToolSettings user = typeDescriptor.CreateEditor(ConnectionEditMode);
            if (user == null)
            {
                return;
            }

            Daldevel.RemoteDesktopManager.Managers.LocalizationManager.TranslateFrame(user); 

            editorFrameList.Add(user);

            user.Dock = DockStyle.Fill;
            pnlSettings.Controls.Add(user);
            // Writes the chosen type into the edited connection before the frame loads it, so the
            // frame reads the new type. This also changes the connection before Ok is pressed.
            Connection.Tools.ConnectionType = connectionType;

            user.LoadConnectionInControls(Connection, this);

            // Links the selection entry to its frame when an entry was passed in; callers may pass
            // null.
            if (selection != null)
            {
                selection.FrameUserControl = user;
            }
        }

        private void FrmConnectionSessionTool_FormClosed(object sender, FormClosedEventArgs e)
        {
            CleanupFreTypeDescriptorSelectionList();
        }

        /// <summary>
        /// Fills every control from Connection once the form is shown.
        /// </summary>
        private void FrmConnection_Load(object sender, EventArgs e)
        {
            LoadConnectionInControls(Connection);
            SetControlStates();
        }

        /// <summary>
        /// butOk has DialogResult OK, so the form closes after this handler unless CancelClose is
        /// called.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (!this.CanSaveFromControls())
            {
                CancelClose();
                return;
            }

            SaveConnectionFromControls(Connection);
        }

        private void butSelectGroup_Click(object sender, EventArgs e)
        {
            SelectGroup(cbGroup, true, false, false);
        }

        private void butViewSecurity_Click(object sender, EventArgs e)
        {
            ShowSecurity(cbSecurityGroup);
        }
        private void butViewVariableList_Click(object sender, EventArgs e)
        {
            // Passes the last focused control only if it is a TextBox; otherwise the variable
            // picker receives null.
            Managers.VariableManager.SelectVariables(this, this.butViewVariableList.LastFocused as TextBox, true, false, true, false, false, false, false, false, false);
        }
        /// <summary>
        /// The selected node's Tag is cast to Panel; a Tag that isn't a Panel gives null.
        /// </summary>
        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.SelectFrame(tvCategory.SelectedNode.Tag as Panel);
        }

        /// <summary>
        /// Unhooks the default-image handler added in DoInitializeComponent before the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }

            this.freConnectionImagePanel.OnGetDefaultLargeImage -= GetDefaultLargeImage;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The decimal bits for nuSortPriority.Minimum encode -100, since the set
        /// high bit of the last element marks the value as negative.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbLogonSettings = new System.Windows.Forms.GroupBox();
            this.butCancel = new System.Windows.Forms.Button();
            this.pnlCategory = new OfficePanel();
            this.tvCategory = new TreeViewXP();
            this.butViewSecurity = new System.Windows.Forms.Button();
            this.butViewVariableList = new ButtonTextFocused();
            this.pnlTypes = new OfficePanel();
            this.pnlTypeContainer = new System.Windows.Forms.Panel();
            this.tabControl = new OfficePanel();
            this.tpGeneral = new System.Windows.Forms.Panel();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.chkAllowRunViaAgent = new System.Windows.Forms.CheckBox();
            this.freConnectionImagePanel = new Frames.FreConnectionImagePanel();
            this.butSelectGroup = new System.Windows.Forms.Button();
            this.cbSecurityGroup = new System.Windows.Forms.ComboBox();
            this.lblSecurityGroup = new System.Windows.Forms.Label();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.lblGroupFolder = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.tpMore = new System.Windows.Forms.Panel();
            this.gbMiscellanous = new OfficeLabel();
            this.cbVisibility = new System.Windows.Forms.ComboBox();
            this.lblVisibility = new System.Windows.Forms.Label();
            this.freConnectionDescription = new FreConnectionDescription();
            this.lblDescription = new OfficeLabel();
            this.tpAdvanced = new System.Windows.Forms.Panel();
            this.freConnectionShortcutPanel = new Frames.FreConnectionShortcutPanel();
            this.lblIDs = new OfficeLabel();
            this.pnlMiscellaneous = new System.Windows.Forms.Panel();
            this.lblEnterpriseOnly2 = new EnterpriseLabel();
            this.nuSortPriority = new System.Windows.Forms.NumericUpDown();
            this.lblSortPriority = new System.Windows.Forms.Label();
            this.lblSortPriorityText = new FreInfoText();
            this.lblMiscellaneous = new OfficeLabel();
            this.freWizardHeader = new Frames.FreWizardHeader();
            this.butOk = new System.Windows.Forms.Button();
            this.pnlCategory.SuspendLayout();
            this.pnlTypes.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.tpMore.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.pnlMiscellaneous.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).BeginInit();
            this.SuspendLayout();
            // 
            // gbLogonSettings
            // 
            this.gbLogonSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLogonSettings.Location = new System.Drawing.Point(3, 3);
            this.gbLogonSettings.Name = "gbLogonSettings";
            this.gbLogonSettings.Size = new System.Drawing.Size(500, 225);
            this.gbLogonSettings.TabIndex = 1;
            this.gbLogonSettings.TabStop = false;
            this.gbLogonSettings.Text = "Logon settings";
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(711, 534);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // pnlCategory
            // 
            this.pnlCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlCategory.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCategory.Controls.Add(this.tvCategory);
            this.pnlCategory.Location = new System.Drawing.Point(5, 67);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlCategory.Size = new System.Drawing.Size(196, 392);
            this.pnlCategory.TabIndex = 30;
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
            this.tvCategory.Size = new System.Drawing.Size(183, 378);
            this.tvCategory.TabIndex = 0;
            this.tvCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCategory_AfterSelect);
            // 
            // butViewSecurity
            // 
            this.butViewSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewSecurity.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSecuritySmall;
            this.butViewSecurity.Location = new System.Drawing.Point(5, 534);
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
            this.butViewVariableList.Location = new System.Drawing.Point(206, 534);
            this.butViewVariableList.Name = "butViewVariableList";
            this.butViewVariableList.Size = new System.Drawing.Size(186, 26);
            this.butViewVariableList.TabIndex = 25;
            this.butViewVariableList.Text = "View Variables List";
            this.butViewVariableList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butViewVariableList.Click += new System.EventHandler(this.butViewVariableList_Click);
            // 
            // pnlTypes
            // 
            this.pnlTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTypes.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlTypes.Controls.Add(this.pnlTypeContainer);
            this.pnlTypes.Location = new System.Drawing.Point(5, 465);
            this.pnlTypes.Name = "pnlTypes";
            this.pnlTypes.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlTypes.Size = new System.Drawing.Size(196, 67);
            this.pnlTypes.TabIndex = 2;
            // 
            // pnlTypeContainer
            // 
            this.pnlTypeContainer.AutoScroll = true;
            this.pnlTypeContainer.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTypeContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTypeContainer.ForeColor = System.Drawing.Color.Navy;
            this.pnlTypeContainer.Location = new System.Drawing.Point(2, 2);
            this.pnlTypeContainer.Name = "pnlTypeContainer";
            this.pnlTypeContainer.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlTypeContainer.Size = new System.Drawing.Size(192, 63);
            this.pnlTypeContainer.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpMore);
            this.tabControl.Controls.Add(this.tpAdvanced);
            this.tabControl.Location = new System.Drawing.Point(206, 68);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabControl.Size = new System.Drawing.Size(584, 464);
            this.tabControl.TabIndex = 1;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.pnlGeneral);
            this.tpGeneral.Controls.Add(this.pnlSettings);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tpGeneral.Size = new System.Drawing.Size(576, 438);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGeneral.Controls.Add(this.chkAllowRunViaAgent);
            this.pnlGeneral.Controls.Add(this.freConnectionImagePanel);
            this.pnlGeneral.Controls.Add(this.butSelectGroup);
            this.pnlGeneral.Controls.Add(this.cbSecurityGroup);
            this.pnlGeneral.Controls.Add(this.lblSecurityGroup);
            this.pnlGeneral.Controls.Add(this.cbGroup);
            this.pnlGeneral.Controls.Add(this.lblGroupFolder);
            this.pnlGeneral.Controls.Add(this.txtName);
            this.pnlGeneral.Controls.Add(this.lblName);
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(570, 99);
            this.pnlGeneral.TabIndex = 0;
            this.pnlGeneral.Text = "General";
            // 
            // chkAllowRunViaAgent
            // 
            this.chkAllowRunViaAgent.AutoSize = true;
            this.chkAllowRunViaAgent.Location = new System.Drawing.Point(402, 68);
            this.chkAllowRunViaAgent.Name = "chkAllowRunViaAgent";
            this.chkAllowRunViaAgent.Size = new System.Drawing.Size(118, 17);
            this.chkAllowRunViaAgent.TabIndex = 8;
            this.chkAllowRunViaAgent.Text = "Allow run via agent";
            this.chkAllowRunViaAgent.UseVisualStyleBackColor = true;
            // 
            // freConnectionImagePanel
            // 
            this.freConnectionImagePanel.Descriptors = null;
            this.freConnectionImagePanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionImagePanel.ImageBytes = null;
            this.freConnectionImagePanel.IsViewMode = false;
            this.freConnectionImagePanel.Location = new System.Drawing.Point(402, 13);
            this.freConnectionImagePanel.Name = "freConnectionImagePanel";
            this.freConnectionImagePanel.Size = new System.Drawing.Size(147, 36);
            this.freConnectionImagePanel.TabIndex = 7;
            // 
            // butSelectGroup
            // 
            this.butSelectGroup.Location = new System.Drawing.Point(359, 36);
            this.butSelectGroup.Name = "butSelectGroup";
            this.butSelectGroup.Size = new System.Drawing.Size(28, 22);
            this.butSelectGroup.TabIndex = 4;
            this.butSelectGroup.Text = "...";
            this.butSelectGroup.UseVisualStyleBackColor = true;
            this.butSelectGroup.Click += new System.EventHandler(this.butSelectGroup_Click);
            // 
            // cbSecurityGroup
            // 
            this.cbSecurityGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecurityGroup.FormattingEnabled = true;
            this.cbSecurityGroup.Location = new System.Drawing.Point(109, 66);
            this.cbSecurityGroup.Name = "cbSecurityGroup";
            this.cbSecurityGroup.Size = new System.Drawing.Size(214, 21);
            this.cbSecurityGroup.Sorted = true;
            this.cbSecurityGroup.TabIndex = 6;
            this.cbSecurityGroup.Tag = "[Value]";
            // 
            // lblSecurityGroup
            // 
            this.lblSecurityGroup.AutoSize = true;
            this.lblSecurityGroup.Location = new System.Drawing.Point(5, 71);
            this.lblSecurityGroup.Name = "lblSecurityGroup";
            this.lblSecurityGroup.Size = new System.Drawing.Size(77, 13);
            this.lblSecurityGroup.TabIndex = 5;
            this.lblSecurityGroup.Text = "Security group";
            // 
            // cbGroup
            // 
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.Location = new System.Drawing.Point(109, 37);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(244, 21);
            this.cbGroup.Sorted = true;
            this.cbGroup.TabIndex = 3;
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
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(109, 8);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(278, 21);
            this.txtName.TabIndex = 1;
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
            // pnlSettings
            // 
            this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSettings.BackColor = System.Drawing.Color.Transparent;
            this.pnlSettings.Location = new System.Drawing.Point(6, 109);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(564, 324);
            this.pnlSettings.TabIndex = 1;
            // 
            // tpMore
            // 
            this.tpMore.Controls.Add(this.gbMiscellanous);
            this.tpMore.Controls.Add(this.cbVisibility);
            this.tpMore.Controls.Add(this.lblVisibility);
            this.tpMore.Controls.Add(this.freConnectionDescription);
            this.tpMore.Controls.Add(this.lblDescription);
            this.tpMore.Location = new System.Drawing.Point(4, 22);
            this.tpMore.Name = "tpMore";
            this.tpMore.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tpMore.Size = new System.Drawing.Size(576, 438);
            this.tpMore.TabIndex = 2;
            this.tpMore.Text = "More";
            // 
            // gbMiscellanous
            // 
            this.gbMiscellanous.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbMiscellanous.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gbMiscellanous.Location = new System.Drawing.Point(3, 290);
            this.gbMiscellanous.Name = "gbMiscellanous";
            this.gbMiscellanous.Size = new System.Drawing.Size(570, 23);
            this.gbMiscellanous.TabIndex = 25;
            this.gbMiscellanous.Tag = Properties.MsgResources._;
            this.gbMiscellanous.Text = "Miscellaneous";
            // 
            // cbVisibility
            // 
            this.cbVisibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVisibility.FormattingEnabled = true;
            this.cbVisibility.Location = new System.Drawing.Point(214, 329);
            this.cbVisibility.Name = "cbVisibility";
            this.cbVisibility.Size = new System.Drawing.Size(167, 21);
            this.cbVisibility.TabIndex = 24;
            // 
            // lblVisibility
            // 
            this.lblVisibility.AutoSize = true;
            this.lblVisibility.Location = new System.Drawing.Point(14, 333);
            this.lblVisibility.Name = "lblVisibility";
            this.lblVisibility.Size = new System.Drawing.Size(44, 13);
            this.lblVisibility.TabIndex = 23;
            this.lblVisibility.Text = "Visibility";
            // 
            // freConnectionDescription
            // 
            this.freConnectionDescription.BackColor = System.Drawing.Color.Transparent;
            this.freConnectionDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.freConnectionDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionDescription.IsViewMode = false;
            this.freConnectionDescription.Location = new System.Drawing.Point(3, 26);
            this.freConnectionDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.freConnectionDescription.Name = "freConnectionDescription";
            this.freConnectionDescription.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.freConnectionDescription.Size = new System.Drawing.Size(570, 264);
            this.freConnectionDescription.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(3, 3);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(570, 23);
            this.lblDescription.TabIndex = 22;
            this.lblDescription.Tag = Properties.MsgResources._;
            this.lblDescription.Text = "Description";
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.freConnectionShortcutPanel);
            this.tpAdvanced.Controls.Add(this.lblIDs);
            this.tpAdvanced.Controls.Add(this.pnlMiscellaneous);
            this.tpAdvanced.Controls.Add(this.lblMiscellaneous);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tpAdvanced.Size = new System.Drawing.Size(576, 438);
            this.tpAdvanced.TabIndex = 3;
            this.tpAdvanced.Text = "Advanced";
            // 
            // freConnectionShortcutPanel
            // 
            this.freConnectionShortcutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freConnectionShortcutPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionShortcutPanel.Location = new System.Drawing.Point(3, 143);
            this.freConnectionShortcutPanel.Name = "freConnectionShortcutPanel";
            this.freConnectionShortcutPanel.Size = new System.Drawing.Size(570, 292);
            this.freConnectionShortcutPanel.TabIndex = 25;
            // 
            // lblIDs
            // 
            this.lblIDs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIDs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblIDs.Location = new System.Drawing.Point(3, 120);
            this.lblIDs.Name = "lblIDs";
            this.lblIDs.Size = new System.Drawing.Size(570, 23);
            this.lblIDs.TabIndex = 26;
            this.lblIDs.Tag = Properties.MsgResources._;
            this.lblIDs.Text = "IDs";
            // 
            // pnlMiscellaneous
            // 
            this.pnlMiscellaneous.Controls.Add(this.lblEnterpriseOnly2);
            this.pnlMiscellaneous.Controls.Add(this.nuSortPriority);
            this.pnlMiscellaneous.Controls.Add(this.lblSortPriority);
            this.pnlMiscellaneous.Controls.Add(this.lblSortPriorityText);
            this.pnlMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMiscellaneous.Location = new System.Drawing.Point(3, 26);
            this.pnlMiscellaneous.Name = "pnlMiscellaneous";
            this.pnlMiscellaneous.Size = new System.Drawing.Size(570, 94);
            this.pnlMiscellaneous.TabIndex = 5;
            this.pnlMiscellaneous.Text = "Miscellaneous";
            // 
            // lblEnterpriseOnly2
            // 
            this.lblEnterpriseOnly2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnterpriseOnly2.AutoSize = true;
            this.lblEnterpriseOnly2.ForeColor = System.Drawing.Color.Red;
            this.lblEnterpriseOnly2.Location = new System.Drawing.Point(337, 65);
            this.lblEnterpriseOnly2.Mode = EnterpriseLabel.EnterpriseLabelMode.Default;
            this.lblEnterpriseOnly2.Name = "lblEnterpriseOnly2";
            this.lblEnterpriseOnly2.Size = new System.Drawing.Size(191, 13);
            this.lblEnterpriseOnly2.TabIndex = 5;
            this.lblEnterpriseOnly2.Text = "Only available in the Enterprise Edition";
            // 
            // nuSortPriority
            // 
            this.nuSortPriority.Location = new System.Drawing.Point(119, 28);
            this.nuSortPriority.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nuSortPriority.Name = "nuSortPriority";
            this.nuSortPriority.Size = new System.Drawing.Size(64, 21);
            this.nuSortPriority.TabIndex = 1;
            // 
            // lblSortPriority
            // 
            this.lblSortPriority.AutoSize = true;
            this.lblSortPriority.Location = new System.Drawing.Point(14, 31);
            this.lblSortPriority.Name = "lblSortPriority";
            this.lblSortPriority.Size = new System.Drawing.Size(64, 13);
            this.lblSortPriority.TabIndex = 0;
            this.lblSortPriority.Text = "Sort priority";
            // 
            // lblSortPriorityText
            // 
            this.lblSortPriorityText.BackColor = System.Drawing.Color.Transparent;
            this.lblSortPriorityText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblSortPriorityText.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblSortPriorityText.ForeColor = System.Drawing.Color.Navy;
            this.lblSortPriorityText.Location = new System.Drawing.Point(199, 14);
            this.lblSortPriorityText.Name = "lblSortPriorityText";
            this.lblSortPriorityText.Size = new System.Drawing.Size(343, 47);
            this.lblSortPriorityText.TabIndex = 2;
            this.lblSortPriorityText.TabStop = false;
            this.lblSortPriorityText.Text = "The default sorting priority is 0. Change this value to a greater value to show " +
    "the session before others in the list / tree view.";
            // 
            // lblMiscellaneous
            // 
            this.lblMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMiscellaneous.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMiscellaneous.Location = new System.Drawing.Point(3, 3);
            this.lblMiscellaneous.Name = "lblMiscellaneous";
            this.lblMiscellaneous.Size = new System.Drawing.Size(570, 23);
            this.lblMiscellaneous.TabIndex = 23;
            this.lblMiscellaneous.Tag = Properties.MsgResources._;
            this.lblMiscellaneous.Text = "Miscellaneous";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSessionToolLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(794, 61);
            this.freWizardHeader.SubTitle = "Configure a tool that can be executed with the session variables";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Macros/Scripts/Tools";
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(631, 534);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // FrmConnectionSessionTool
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(794, 562);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.butViewSecurity);
            this.Controls.Add(this.butViewVariableList);
            this.Controls.Add(this.pnlTypes);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(810, 600);
            this.Name = "FrmConnectionSessionTool";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmConnectionSessionTool_FormClosed);
            this.Load += new System.EventHandler(this.FrmConnection_Load);
            this.pnlCategory.ResumeLayout(false);
            this.pnlTypes.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.tpMore.ResumeLayout(false);
            this.tpMore.PerformLayout();
            this.tpAdvanced.ResumeLayout(false);
            this.pnlMiscellaneous.ResumeLayout(false);
            this.pnlMiscellaneous.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
