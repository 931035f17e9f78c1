/*
 * Edits a data-entry connection in a dialog. It loads a Connection into the form's controls, lets
 * the user tick one or more entry types, and writes the controls back into the Connection when OK
 * is pressed. Each registered type gets a checkbox in the type panel. When its descriptor can
 * build an editor, the type also gets a tab page whose Tag points back to that checkbox, and
 * ticking or unticking a type rebuilds the visible tabs from that list. The Load event fills the
 * controls and sets enabled states, the Shown event builds the category tree and starts a one-shot
 * timer for a pending child connection, and FormClosed drops page and event references. Saving
 * validates first, then copies every field, each type editor's settings and the sub-panels into
 * the Connection, stopping with CancelClose when any part rejects its input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmConnectionDataEntry : FrmConnectionBase
    {
        /// <summary>
        /// Every editor page created by AddConnectionType, kept even while its type is unticked;
        /// tabControl only shows the subset whose checkbox is selected, as rebuilt by
        /// RebuildTabControl.
        /// </summary>
        private readonly List<TabPage> tabPages = new List<TabPage>();

        public FrmConnectionDataEntry()
        {
        }

        /// <summary>
        /// Stores the edit mode, the connection and whether it is new; the controls are filled
        /// later from the Load event, not here.
        /// </summary>
        public FrmConnectionDataEntry(Connection connection, ConnectionEditMode connectionEditMode, bool isNew)
        {
            this.ConnectionEditMode = connectionEditMode;
            Connection = connection;
            IsNew = isNew;
        }

        /// <summary>
        /// Suggests a name for when the name box is empty. Editor pages are tried first in tab
        /// order and the first non-empty DefaultName wins; then the URL passed through
        /// BusinessHelper.TrimHttp; then the employee text; otherwise an empty string. Only pages
        /// currently in tabControl count, so unticked types never supply a name.
        /// </summary>
        public string DefaultName
        {
            get
            {
                foreach (TabPage tabPage in tabControl.TabPages)
                {
                    // Each editor page holds its editor as its single control, added in
                    // AddConnectionType, so index 0 is the editor; pages of any other kind give
                    // null and are skipped.
                    FreBaseDataEntrySettings settings = tabPage.Controls[0] as FreBaseDataEntrySettings;
                    if (settings != null && !string.IsNullOrEmpty(settings.DefaultName))
                    {
                        return settings.DefaultName;
                    }
                }

                if (!string.IsNullOrEmpty(txtUrl.Text))
                {
                    return BusinessHelper.TrimHttp(txtUrl.Text);
                }

                if (!string.IsNullOrEmpty(txtEmployee.Text))
                {
                    return txtEmployee.Text;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Both properties read the open-mode combo; SetControlStates uses them to decide whether a
        /// display monitor can be chosen.
        /// </summary>
        public bool OpenEmbedded
        {
            get { return Combo.GetValue<ConnectionDisplayMode>(cbOpenMode) == ConnectionDisplayMode.Embedded; }
        }

        public bool OpenUndocked
        {
            get { return Combo.GetValue<ConnectionDisplayMode>(cbOpenMode) == ConnectionDisplayMode.Undocked; }
        }

        protected override Button AcceptButtonOverride
        {
            get { return butOk; }
        }

        protected override TreeViewXP CategoryTreeView
        {
            get { return tvCategory; }
        }

        protected override FreConnectionImagePanel ImagePanel
        {
            get { return freConnectionImagePanel; }
        }

        /// <summary>
        /// Keeps a name the user already typed unless forceOverride is true; an empty name box is
        /// always filled.
        /// </summary>
        public void AssignName(string name, bool forceOverride)
        {
            if (!string.IsNullOrEmpty(txtName.Text) && !forceOverride)
            {
                return;
            }

            txtName.Text = name;
        }

        public void AssignUrl(string url)
        {
            txtUrl.Text = url;
        }

        /// <summary>
        /// Every descriptor gets a checkbox, but only a data-entry descriptor whose CreateEditor
        /// returns an editor also gets a tab page. The page is tagged with its checkbox so
        /// RebuildTabControl can tell whether to show it and which page belongs to a just-ticked
        /// checkbox.
        /// </summary>
        protected override void AddConnectionType(IConnectionTypeDescriptor typeDescriptor)
        {
            FreTypeDescriptorCheckBox checkBox = CreateFreTypeDescriptorCheckBox(typeDescriptor, pnlTypeContainer);
            DataEntryConnectionTypeDescriptor descriptor = typeDescriptor as DataEntryConnectionTypeDescriptor;
            if (descriptor == null)
            {
                return;
            }

            FreBaseDataEntrySettings editor = descriptor.CreateEditor(this.ConnectionEditMode);
            if (editor != null)
            {
                LocalizationManager.TranslateFrame(editor);
                checkBox.Frame = editor;
                TabPage tabPage = new TabPage(descriptor.Name);
                editor.Dock = DockStyle.Fill;
                tabPage.Controls.Add(editor);
                tabPage.UseVisualStyleBackColor = true;
                tabPage.Tag = checkBox;
                // Inserting at the front reverses the registration order, and together with the
                // reversal in RegisterDescriptors the pages end up in ascending sorted order. For
                // descriptors sorted A, B, C: reversed to C, B, A, then inserted as [C], [B, C],
                // [A, B, C].
                tabPages.Insert(0, tabPage);
            }
        }

        /// <summary>
        /// In template mode no name is required here; the template name is checked in
        /// SaveConnectionFromControls instead.
        /// </summary>
        protected override bool CanSaveFromControls()
        {
            // An empty name is filled with DefaultName before validating, so the next check fails
            // only when no type editor, URL or employee text gives a name either.
            if (this.ConnectionEditMode != ConnectionEditMode.Template && string.IsNullOrEmpty(txtName.Text))
            {
                txtName.Text = DefaultName;
            }

            if (this.ConnectionEditMode != ConnectionEditMode.Template && string.IsNullOrEmpty(txtName.Text) && string.IsNullOrEmpty(DefaultName))
            {
                UIManager.ShowValidationMessage(MsgResources.TheDataEntryNameIsRequired, txtName);
                return false;
            }

            // The group check runs last; a refusal calls CancelClose so the dialog stays open with
            // the user's input intact.
            if (!CanSaveInGroup(cbGroup.Text, IsNew, true))
            {
                CancelClose();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Order matters: the designer controls must exist before RegisterDescriptors adds
        /// checkboxes to pnlTypeContainer and before the combos are loaded. The open-mode list
        /// leaves out Default and Unknown, so only concrete modes can be picked, with External
        /// preselected.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
            freWizardHeader.Image = Resources.DashboardDataEntryLarge;
            RegisterDescriptors();
            freSubConnectionListPanel.UseSimplifiedContextMenu();
            Combo.Load<DataEntryAction>(cbDefaultAction, DataEntryAction.Default);
            freConnectionImagePanel.OnGetDefaultLargeImage += GetDefaultLargeImage;
            freInformation.OnFindHost += OnFreInformationOnOnFindHost;
            Combo.Load<ConnectionDisplayMode>(cbOpenMode, ConnectionDisplayMode.External, new[] { ConnectionDisplayMode.Default, ConnectionDisplayMode.Unknown });
            Combo.Load<DisplayMonitor>(cbDisplayMonitor, DisplayMonitor.Primary);
        }

        /// <summary>
        /// Chooses the image shown when no custom image is set. A type's own default image is used
        /// only when exactly one type is ticked and that type has an image. With zero ticked types,
        /// or two or more, the Credential image is returned; for example, ticking Web and
        /// Credential gives selectedCount 2, so the Credential default is used.
        /// </summary>
        protected override Image GetDefaultLargeImage()
        {
            Image image = null;
            int selectedCount = 0;
            foreach (FreTypeDescriptorCheckBox checkBox in FreTypeDescriptorCheckBoxInternal)
            {
                if (checkBox.Selected)
                {
                    image = ImageManager.GetDefaultLargeImage(checkBox.Frame.ConnectionTypeDescriptor.ConnectionType, checkBox.Frame.ConnectionTypeDescriptor.SubType);
                    selectedCount++;
                }
            }

            if (image != null && selectedCount == 1)
            {
                return image;
            }

            return ImageManager.GetDefaultLargeImage(DataEntryConnectionType.Credential, string.Empty);
        }

        /// <summary>
        /// Fills every control from connectionToLoad. It ends with RebuildTabControl(null), so only
        /// pages of the loaded types are shown and none is deliberately brought to front.
        /// </summary>
        protected override void LoadConnectionInControls(Connection connectionToLoad)
        {
            LoadGroupInfos(cbSecurityGroup);
            LoadGroups(cbGroup);
            freConnectionShortcutPanel.LoadConnectionInControls(connectionToLoad, this.ConnectionEditMode);
            cbSecurityGroup.SelectedIndex = FindSecurityGroupIndex(cbSecurityGroup, Connection.SecurityGroup);
            txtName.Text = connectionToLoad.Name;

            // In template mode the template box gets, in order of preference, the stored template
            // name, then the connection name, then the default template name from resources.
            if (this.ConnectionEditMode == ConnectionEditMode.Template)
            {
                if (string.IsNullOrEmpty(connectionToLoad.TemplateName))
                {
                    if (string.IsNullOrEmpty(connectionToLoad.Name))
                    {
                        txtTemplate.Text = BusinessResources.DefaultTemplateName;
                    }
                    else
                    {
                        txtTemplate.Text = connectionToLoad.Name;
                    }
                }
                else
                {
                    txtTemplate.Text = connectionToLoad.TemplateName;
                }
            }

            cbGroup.Text = connectionToLoad.Group;
            Combo.SetValue<DisplayMonitor>(cbDisplayMonitor, connectionToLoad.DisplayMonitor);
            Combo.SetValue<ConnectionDisplayMode>(cbOpenMode, connectionToLoad.DisplayMode);
            chkViewUrlEmbedded.Checked = connectionToLoad.DataEntry.ViewUrlDisplayMode == ConnectionDisplayMode.Embedded;
            chkOpenModal.Checked = connectionToLoad.DataEntry.OpenModal;
            freInformation.LoadConnectionInControls(connectionToLoad);
            chkIncludeInSharedFavorite.Checked = connectionToLoad.IncludeInFavorite;
            txtUrl.Text = connectionToLoad.DataEntry.Url;
            txtAfterConnectionTypingMacro.Text = connectionToLoad.Events.AfterConnectionTypingMacro;
            // NumericUpDown throws when assigned a value outside its range, so stored values must
            // stay within the designer limits. Those limits are 0 to 60 for the initial wait, 300
            // to 60000 for the delay and 10 to 60000 for the command delay.
            numAfterConnectionTypingMacroInitialDelay.Value = connectionToLoad.Events.AfterConnectionTypingMacroInitialDelay;
            numAfterConnectionTypingMacroDelayValue.Value = connectionToLoad.Events.AfterConnectionTypingMacroDelayValue;
            numAfterConnectionTypingMacroCommandDelayValue.Value = connectionToLoad.Events.AfterConnectionTypingMacroCommandDelayValue;
            txtMacroPassword.Password = connectionToLoad.Events.AfterConnectionTypingMacroPassword;
            txtKeywords.Text = connectionToLoad.MetaInformation.Keywords;
            txtHost.Text = connectionToLoad.DataEntry.Host;
            txtEmployee.Text = connectionToLoad.DataEntry.Employee;

            DateTime? expiration = connectionToLoad.MetaInformation.Expiration;
            // With no expiry the box is unticked and the picker is preset to one year from now, so
            // ticking Expire starts from that date.
            if (!expiration.HasValue)
            {
                chkExpire.Checked = false;
                dtExpiration.Value = DateTime.Now.AddYears(1);
            }
            else
            {
                chkExpire.Checked = true;
                dtExpiration.Value = expiration.Value;
            }

            chkOpenCommentIsRequired.Checked = connectionToLoad.Events.OpenCommentIsRequired;
            chkOpenCommentPrompt.Checked = connectionToLoad.Events.OpenCommentPrompt;
            chkOpenCommentPromptOnBrowserExtensionLink.Checked = connectionToLoad.Events.OpenCommentPromptOnBrowserExtensionLink;
            freConnectionDescription.LoadConnectionInControls(connectionToLoad);
            freSubConnectionListPanel.LoadConnectionInControls(connectionToLoad);

            // Each stored type ticks its matching checkbox and hands its saved settings to that
            // type's editor; a stored type with no matching checkbox is ignored.
            foreach (DataEntryConnectionTypeInfo typeInfo in connectionToLoad.DataEntry.ConnectionTypeInfos)
            {
                FreTypeDescriptorCheckBox checkBox = Find(typeInfo.DataEntryConnectionType, typeInfo.SubConnectionType);
                if (checkBox != null)
                {
                    checkBox.Selected = true;
                    FreBaseDataEntrySettings settings = checkBox.FrameUserControl as FreBaseDataEntrySettings;
                    if (settings != null)
                    {
                        settings.LoadConnectionInControls(connectionToLoad, typeInfo, this);
                    }
                }
            }

            // A connection with no stored types opens with the Credential type ticked.
            if (connectionToLoad.DataEntry.ConnectionTypeInfos.Length == 0)
            {
                FreTypeDescriptorCheckBox credentialCheckBox = Find(DataEntryConnectionType.Credential, string.Empty);
                credentialCheckBox.Selected = true;
            }

            // The designer range is -100 to 100 (minimum -100, default maximum 100); a stored
            // value outside it throws on assignment.
            nuSortPriority.Value = connectionToLoad.SortPriority;
            chkShowFooterEmbedded.Checked = connectionToLoad.ShowFooterEmbedded;
            Combo.SetValue<DataEntryAction>(cbDefaultAction, connectionToLoad.DataEntry.DefaultAction);
            chkShowInTrayicon.Checked = connectionToLoad.ShowInTrayIcon;

            // An empty color string leaves the editor at its Empty color, which saving turns back
            // into an empty string.
            if (!string.IsNullOrEmpty(connectionToLoad.Color))
            {
                colorEdit.Color = ColorTranslator.FromHtml(connectionToLoad.Color);
            }

            freConnectionShortcutPanel.LoadConnectionInControls(connectionToLoad, this.ConnectionEditMode);
            freConnectionImagePanel.LoadConnectionInControls(connectionToLoad, DataEntryConnectionTypeManager.Descriptors);
            RebuildTabControl(null);
        }

        /// <summary>
        /// Runs whenever a type checkbox changes. If the image panel still shows its default image,
        /// it is cleared so it no longer reflects the previous set of types. A tick rebuilds the
        /// tabs with that type's page in front and gives its editor a reference to this form; an
        /// untick rebuilds without choosing a page.
        /// </summary>
        protected override void OnFreTypeDescriptorSelectionOnSelectedChanged(object sender, EventArgs args)
        {
            base.OnFreTypeDescriptorSelectionOnSelectedChanged(sender, args);
            FreTypeDescriptorCheckBox checkBox = sender as FreTypeDescriptorCheckBox;

            if (freConnectionImagePanel.IsDefault(string.Empty))
            {
                freConnectionImagePanel.ClearImage();
            }

            if (checkBox != null && checkBox.Selected)
            {
                RebuildTabControl(checkBox);
                FreBaseDataEntrySettings settings = checkBox.FrameUserControl as FreBaseDataEntrySettings;
                if (settings != null)
                {
                    settings.FrmConnectionDataEntry = this;
                }

                return;
            }

            RebuildTabControl(null);
        }

        /// <summary>
        /// Sorts the descriptors by their own comparison, reverses them, and registers each one
        /// that IsExcludedDescriptor does not reject; AddConnectionType then determines the final
        /// page order.
        /// </summary>
        protected override void RegisterDescriptors()
        {
            DataEntryConnectionTypeDescriptor[] descriptors = DataEntryConnectionTypeManager.Descriptors;
            Array.Sort(descriptors);
            Array.Reverse(descriptors);
            foreach (DataEntryConnectionTypeDescriptor descriptor in descriptors)
            {
                if (!IsExcludedDescriptor(descriptor))
                {
                    this.AddConnectionType(descriptor);
                }
            }
        }

        /// <summary>
        /// Copies the controls into connection. Any step that rejects input calls CancelClose and
        /// returns at once, and fields assigned before that point have already been written to
        /// connection.
        /// </summary>
        protected override void SaveConnectionFromControls(Connection connection)
        {
            // A template stores its name in TemplateName and clears Name; an empty template name
            // stops the save.
            if (this.ConnectionEditMode == ConnectionEditMode.Template)
            {
                if (string.IsNullOrEmpty(txtTemplate.Text))
                {
                    UIManager.ShowValidationMessage(MsgResources.TheTemplateNameIsRequired, txtTemplate);
                    CancelClose();
                    return;
                }

                connection.TemplateName = txtTemplate.Text;
                connection.Name = string.Empty;
            }
            else
            {
                connection.Name = txtName.Text;
            }

            connection.Group = cbGroup.Text;
            connection.DataEntry.Url = txtUrl.Text;
            connection.DataEntry.Host = txtHost.Text;
            connection.DataEntry.Employee = txtEmployee.Text;
            connection.MetaInformation.Keywords = txtKeywords.Text;
            connection.Events.AfterConnectionTypingMacro = txtAfterConnectionTypingMacro.Text;
            connection.Events.AfterConnectionTypingMacroInitialDelay = (int)numAfterConnectionTypingMacroInitialDelay.Value;
            connection.Events.AfterConnectionTypingMacroDelayValue = (int)numAfterConnectionTypingMacroDelayValue.Value;
            connection.Events.AfterConnectionTypingMacroCommandDelayValue = (int)numAfterConnectionTypingMacroCommandDelayValue.Value;
            connection.Events.AfterConnectionTypingMacroPassword = txtMacroPassword.Password;
            // Encrypt is set to true on every save from this form.
            connection.Encrypt = true;

            // Disabled combos do not contribute their selection: a disabled monitor combo saves
            // Primary and a disabled open-mode combo saves Embedded.
            if (cbDisplayMonitor.Enabled)
            {
                connection.DisplayMonitor = Combo.GetValue<DisplayMonitor>(cbDisplayMonitor);
            }
            else
            {
                connection.DisplayMonitor = DisplayMonitor.Primary;
            }

            if (cbOpenMode.Enabled)
            {
                connection.DisplayMode = Combo.GetValue<ConnectionDisplayMode>(cbOpenMode);
            }
            else
            {
                connection.DisplayMode = ConnectionDisplayMode.Embedded;
            }

            if (chkViewUrlEmbedded.Checked)
            {
                connection.DataEntry.ViewUrlDisplayMode = ConnectionDisplayMode.Embedded;
            }
            else
            {
                connection.DataEntry.ViewUrlDisplayMode = ConnectionDisplayMode.Default;
            }

            connection.DataEntry.OpenModal = chkOpenModal.Checked;
            connection.IncludeInFavorite = chkIncludeInSharedFavorite.Checked;

            // Only the date part is stored, so any time of day in the picker is dropped.
            if (chkExpire.Checked)
            {
                connection.MetaInformation.Expiration = dtExpiration.Value.Date;
            }
            else
            {
                connection.MetaInformation.Expiration = null;
            }

            // When the status equals the first fixed identifier and the expiry just saved no
            // longer counts as expired, the status is replaced with the second identifier; any
            // other status is left unchanged.
            if (connection.Status == "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}" && !connection.MetaInformation.IsExpired)
            {
                connection.Status = "{B299F468-BC24-43cb-9417-4FEDFC813E7C}";
            }

            connection.Events.OpenCommentIsRequired = chkOpenCommentIsRequired.Checked;
            connection.Events.OpenCommentPrompt = chkOpenCommentPrompt.Checked;
            connection.Events.OpenCommentPromptOnBrowserExtensionLink = chkOpenCommentPromptOnBrowserExtensionLink.Checked;

            // The information frame is always saved in Default mode, whatever mode this form is
            // in.
            if (!freInformation.SaveConnectionFromControls(ConnectionEditMode.Default, connection))
            {
                CancelClose();
                return;
            }

            // Every type editor is asked to save, ticked or not, and unticked ones receive a null
            // type info. The type list stored on the connection holds only ticked types, in
            // checkbox order.
            List<DataEntryConnectionTypeInfo> typeInfos = new List<DataEntryConnectionTypeInfo>();
            foreach (FreTypeDescriptorCheckBox checkBox in FreTypeDescriptorCheckBoxInternal)
            {
                DataEntryConnectionTypeInfo typeInfo = null;
                if (checkBox.Selected)
                {
                    typeInfo = new DataEntryConnectionTypeInfo((DataEntryConnectionType)checkBox.TypeDescriptor.TypeValue, checkBox.TypeDescriptor.SubType);
                    typeInfos.Add(typeInfo);
                }

                if (!checkBox.Frame.SaveConnectionFromControls(connection, typeInfo))
                {
                    CancelClose();
                    return;
                }
            }

            connection.DataEntry.ConnectionTypeInfos = typeInfos.ToArray();
            SaveSecurityGroup(Connection, cbSecurityGroup);
            freConnectionDescription.SaveConnectionFromControls(connection);
            freConnectionImagePanel.SaveConnectionFromControls(connection);
            freSubConnectionListPanel.SaveConnectionFromControls(connection);
            connection.SortPriority = (int)nuSortPriority.Value;
            connection.ShowFooterEmbedded = chkShowFooterEmbedded.Checked;
            connection.DataEntry.DefaultAction = Combo.GetValue<DataEntryAction>(cbDefaultAction);
            connection.ShowInTrayIcon = chkShowInTrayicon.Checked;

            // ColorTranslator.ToHtml writes named colors by name and others as #RRGGBB; an Empty
            // color is stored as an empty string.
            if (!colorEdit.Color.IsEmpty)
            {
                connection.Color = ColorTranslator.ToHtml(colorEdit.Color);
                return;
            }

            connection.Color = string.Empty;
        }

        /// <summary>
        /// Attachments and logs are loaded only when their page is selected, and reloaded each
        /// time, before the base class shows the page.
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
        }

        /// <summary>
        /// Does nothing until Connection is set; the combo and checkbox events wired in the
        /// designer also call this method.
        /// </summary>
        protected override void SetControlStates()
        {
            if (Connection == null)
            {
                return;
            }

            txtName.Visible = this.ConnectionEditMode == ConnectionEditMode.Default || this.ConnectionEditMode == ConnectionEditMode.Child;
            txtTemplate.Visible = this.ConnectionEditMode == ConnectionEditMode.Template;
            cbSecurityGroup.Enabled = ConnectionManager.DataSource.IsAdvancedDataSource && this.ConnectionEditMode != ConnectionEditMode.Child;
            freConnectionDescription.SetControlStates();
            freInformation.SetControlStates();
            dtExpiration.Enabled = chkExpire.Checked;
            // Availability comes from the stored connection, not from the editors on screen. The
            // box is enabled when Web is a stored type with its browser extension flag on, or
            // Credential is a stored type with its own flag on.
            chkOpenCommentPromptOnBrowserExtensionLink.Enabled =
                (Connection.DataEntry.HasType(DataEntryConnectionType.Web) && Connection.DataEntry.WebEnableWebBrowserExtension) ||
                (Connection.DataEntry.HasType(DataEntryConnectionType.Credential) && Connection.DataEntry.EnableWebBrowserExtension);
            // Enabled when either prompt option is ticked; both prompt checkboxes call back here
            // when they change.
            chkOpenCommentIsRequired.Enabled = chkOpenCommentPrompt.Checked || chkOpenCommentPromptOnBrowserExtensionLink.Checked;

            foreach (FreTypeDescriptorCheckBox checkBox in FreTypeDescriptorCheckBoxInternal)
            {
                checkBox.SetControlStates();
            }

            cbGroup.Enabled = IsGroupEnabled;
            butSelectGroup.Enabled = IsGroupEnabled;
            // The monitor combo is enabled whenever the open mode is not Embedded.
            cbDisplayMonitor.Enabled = !OpenEmbedded || OpenUndocked;
            // Sort priority is editable only in the Enterprise edition; otherwise the loaded value
            // is still saved unchanged.
            nuSortPriority.Enabled = RegistrationManager.IsEnterpriseEdition;
            freSubConnectionListPanel.SetControlStates();
            butViewSecurity.Visible = DataSourceManager.DataSource.Security.IsSecurityGroupSupported;
            freConnectionShortcutPanel.SetControlStates();
        }

        /// <summary>
        /// Returns the checkbox for a type and subtype, comparing subtypes case-insensitively with
        /// null treated as empty. For example, null matches "", and "abc" matches "ABC"; returns
        /// null when nothing matches.
        /// </summary>
        private FreTypeDescriptorCheckBox Find(DataEntryConnectionType dataEntryConnectionType, string connectionSubType)
        {
            foreach (FreTypeDescriptorCheckBox checkBox in FreTypeDescriptorCheckBoxInternal)
            {
                if ((DataEntryConnectionType)checkBox.TypeDescriptor.TypeValue == dataEntryConnectionType
                    && StringUtils.NullToEmpty(checkBox.TypeDescriptor.SubType).ToUpper() == StringUtils.NullToEmpty(connectionSubType).ToUpper())
                {
                    return checkBox;
                }
            }

            return null;
        }

        /// <summary>
        /// Clearing each Tag releases the page's link to its checkbox. The handlers added in
        /// DoInitializeComponent are removed so the frames no longer call into this form.
        /// </summary>
        private void FrmConnectionDataEntry_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (TabPage tabPage in tabPages)
            {
                tabPage.Tag = null;
            }

            tabPages.Clear();
            freConnectionImagePanel.OnGetDefaultLargeImage -= GetDefaultLargeImage;
            freInformation.OnFindHost -= OnFreInformationOnOnFindHost;
        }

        /// <summary>
        /// Focuses the template or name box, starts the one-shot timer that runs Prepare after the
        /// form appears, and builds the category tree.
        /// </summary>
        private void FrmConnectionDataEntry_Shown(object sender, EventArgs e)
        {
            if (this.ConnectionEditMode == ConnectionEditMode.Template)
            {
                txtTemplate.Select();
            }
            else
            {
                txtName.Select();
            }

            tmFirstLoad.Enabled = true;
            InitializeCategories();
        }

        private void FrmConnectionDataEntry_SizeChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void FrmConnection_Load(object sender, EventArgs e)
        {
            LoadGroupInfos(cbSecurityGroup);
            LoadConnectionInControls(Connection);
            SetControlStates();
        }

        /// <summary>
        /// Adds one tree node per page. Sub connections appear only in Default or Template mode and
        /// outside the free edition, and attachments and logs only when the data source supports
        /// them. Selecting the General node at the end raises AfterSelect, which shows that page.
        /// </summary>
        private void InitializeCategories()
        {
            TreeNode generalNode = AddCategory(UIResources.tpGeneral, tvCategory.Nodes, tpGeneral);
            AddCategory(UIResources.tpMore, tvCategory.Nodes, tpMore);
            AddCategory(UIResources.tpInformation, tvCategory.Nodes, tpInformation);

            if (this.ConnectionEditMode == ConnectionEditMode.Default || this.ConnectionEditMode == ConnectionEditMode.Template)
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

            AddCategory(UIResources.tpAdvanced, tvCategory.Nodes, tpAdvanced);
            tvCategory.SelectedNode = generalNode;
            GuiHelper.SetExplorerTheme(tvCategory);
        }

        private string OnFreInformationOnOnFindHost()
        {
            return null;
        }

        /// <summary>
        /// Opens the sub-connection page and either starts editing InitialChild or adds NewChild;
        /// if both are set, both steps run in that order.
        /// </summary>
        private void Prepare()
        {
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
                SubConnectionManager.Add((ISubConnectionProvider)freSubConnectionListPanel, NewChild, true);
            }
        }

        /// <summary>
        /// Shows only the pages whose checkbox is ticked, keeping the order of tabPages. The page
        /// for selection is brought to front if it is among them; with null, the TabControl picks
        /// its own selected page after the reset.
        /// </summary>
        private void RebuildTabControl(FreTypeDescriptorCheckBox selection)
        {
            List<TabPage> visiblePages = new List<TabPage>();
            TabPage selectedPage = null;
            foreach (TabPage tabPage in tabPages)
            {
                FreTypeDescriptorCheckBox checkBox = tabPage.Tag as FreTypeDescriptorCheckBox;
                if (checkBox != null && checkBox.Selected)
                {
                    if (selection == checkBox)
                    {
                        selectedPage = tabPage;
                    }

                    visiblePages.Add(tabPage);
                }
            }

            tabControl.TabPages.Clear();
            tabControl.TabPages.AddRange(visiblePages.ToArray());
            if (selectedPage != null)
            {
                tabControl.SelectedTab = selectedPage;
            }
        }

        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void butAssignFavIcon_Click(object sender, EventArgs e)
        {
            freConnectionImagePanel.AssignImageUrl(txtUrl.Text);
        }

        private void butHelpTypingMacro_Click(object sender, EventArgs e)
        {
            using (FrmHelpTypingMacro form = new FrmHelpTypingMacro())
            {
                form.ShowDialog(this);
            }
        }

        private void butNavigate_Click(object sender, EventArgs e)
        {
            WebBrowserConnector.OpenBrowser(txtUrl.Text);
        }

        /// <summary>
        /// When validation fails, the save is skipped and CancelClose is called. The OK button has
        /// DialogResult OK, which would otherwise close the dialog.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (!CanSaveFromControls())
            {
                CancelClose();
                return;
            }

            SaveConnectionFromControls(Connection);
        }

        private void butSelectGroup_Click(object sender, EventArgs e)
        {
            SelectGroup(cbGroup, true, false, true);
        }

        private void butViewSecurity_Click(object sender, EventArgs e)
        {
            ShowSecurity(cbSecurityGroup);
        }

        /// <summary>
        /// LastFocused is cast to a TextBox, giving null when the last focused control was
        /// something else. The second argument tells the variable list whether a child connection
        /// is being edited.
        /// </summary>
        private void butViewVariableList_Click(object sender, EventArgs e)
        {
            SelectVariables(butViewVariableList.LastFocused as TextBox, this.ConnectionEditMode == ConnectionEditMode.Child);
        }

        private void chkOpenCommentPrompt_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// Delete or Backspace closes the popup and clears the color to Empty, which saving stores
        /// as an empty string.
        /// </summary>
        private void colorEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                colorEdit.ClosePopup();
                colorEdit.Color = Color.Empty;
            }
        }

        /// <summary>
        /// Disabling the timer first makes it fire only once, so Prepare runs a single time after
        /// the form is shown.
        /// </summary>
        private void tmFirstLoad_Tick(object sender, EventArgs e)
        {
            tmFirstLoad.Enabled = false;
            Prepare();
        }

        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectFrame(tvCategory.SelectedNode.Tag as Panel);
        }

        /// <summary>
        /// An OemBackslash key press is suppressed, so it never reaches the name box.
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.OemBackslash)
            {
                e.SuppressKeyPress = true;
            }
        }
    }
}
