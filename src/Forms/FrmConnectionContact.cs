/*
 * Edits a contact entry: the form fills its controls from the connection's contact metadata, lets
 * the user switch the contact type, and writes the controls back into the connection when Ok is
 * pressed. The Load handler fills the controls with the Loading flag set, so SetControlStates and
 * the type-selection handler return early until loading ends. The Shown handler builds the
 * category tree and starts a timer whose first tick runs Prepare. Each contact type and subtype
 * gets one settings frame, created on demand and kept in editorFrameList, and only the frame for
 * the current type is shown. credentialInfo is filled on load, edited through the credentials
 * link, and written back on save.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Controls;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmConnectionContact : FrmConnectionBase
    {
        /// <summary>
        /// Holds the contact's credentials apart from the controls. It is replaced on load, passed
        /// to the credentials editor, and written into the metadata by SaveConnectionFromControls.
        /// </summary>
        private CredentialInfo credentialInfo = new CredentialInfo();

        /// <summary>
        /// Builds the entry name from trimmed values: first "Ann" and last "Lee" give "Ann Lee";
        /// first "Ann" with an empty last name gives "Ann"; empty first and last names fall back to
        /// the trimmed company. If all three are empty the result is empty, which
        /// CanSaveFromControls rejects outside template mode.
        /// </summary>
        public string CurrentName
        {
            get
            {
                if (string.IsNullOrEmpty(txtFirstName.Text.Trim()) && string.IsNullOrEmpty(txtLastName.Text.Trim()))
                {
                    return txtCompany.Text.Trim();
                }
                else if (string.IsNullOrEmpty(txtFirstName.Text.Trim()))
                {
                    return txtLastName.Text.Trim();
                }
                else if (string.IsNullOrEmpty(txtLastName.Text.Trim()))
                {
                    return txtFirstName.Text.Trim();
                }

                return txtFirstName.Text.Trim() + " " + txtLastName.Text.Trim();
            }
        }

        /// <summary>
        /// Null when no editor frame has been created for the current type and subtype.
        /// </summary>
        public string DefaultName
        {
            get
            {
                if (this.CurrentEditorFrame == null)
                {
                    return null;
                }
                return this.CurrentEditorFrame.DefaultName;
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
        /// Converts the base class's ConnectionTypeValue on every read, so it always follows the
        /// current type selection.
        /// </summary>
        private ContactConnectionType ConnectionType
        {
            get { return ContactTypeDescriptor.ToContactConnectionType(ConnectionTypeValue); }
        }

        /// <summary>
        /// Linear scan of the cached frames that returns the first one matching the current type
        /// and subtype, or null. Save, Ok and the selection handler use the result directly, so
        /// they rely on CreateEditorFrame having built a frame for the current type.
        /// </summary>
        private FreContactTypeSettings CurrentEditorFrame
        {
            get
            {
                foreach (FreContactTypeSettings frame in editorFrameList)
                {
                    if (frame.ConnectionTypeDescriptor.IsOfType(this.ConnectionType, ConnectionSubType))
                    {
                        return frame;
                    }
                }

                return null;
            }
        }

        public FrmConnectionContact()
        {
            editorFrameList = new List<FreContactTypeSettings>();
        }

        /// <summary>
        /// Only stores the arguments. editorFrameList is created first because SetControlStates and
        /// CurrentEditorFrame enumerate it.
        /// </summary>
        public FrmConnectionContact(Connection connection, ConnectionOverrideMode overrideMode, ConnectionEditMode connectionEditMode, bool isNew)
        {
            editorFrameList = new List<FreContactTypeSettings>();
            this.Connection = connection;
            this.OverrideMode = overrideMode;
            this.IsNew = isNew;
            this.ConnectionEditMode = connectionEditMode;
        }

        /// <summary>
        /// Also serves as the image panel's OnGetDefaultLargeImage handler. It is subscribed in
        /// InitializeCategories and removed in Dispose.
        /// </summary>
        protected override Image GetDefaultLargeImage()
        {
            return ImageManager.GetDefaultLargeImage(this.ConnectionType, this.ConnectionSubType);
        }

        /// <summary>
        /// True only for a non-null descriptor that matches the contact type and subtype stored in
        /// the loaded connection's metadata.
        /// </summary>
        protected override bool IsSelected(IConnectionTypeDescriptor connectionTypeDescriptor, Connection connectionToLoad)
        {
            return connectionTypeDescriptor != null && connectionTypeDescriptor.IsOfType(connectionToLoad.MetaInformation.ContactType, connectionToLoad.MetaInformation.ConnectionSubType);
        }

        protected override void LoadConnectionInControls(Connection connectionToLoad)
        {
            // While Loading is true, SetControlStates and the selection handler do nothing. The
            // finally block clears the flag even if a step throws.
            this.Loading = true;
            try
            {
                FreTypeDescriptorSelection selection = LoadFreTypeDescriptorSelectionInControls(connectionToLoad);
                // Remembered so a later type change can tell whether the current image is still
                // the default for the old subtype.
                PreviousConnectionSubType = connectionToLoad.MetaInformation.ConnectionSubType;
                // Builds the settings frame for the loaded type before any control is filled. The
                // frame loads this.Connection rather than connectionToLoad.
                CreateEditorFrame(connectionToLoad.MetaInformation.ContactType, connectionToLoad.MetaInformation.ConnectionSubType, selection);
                Combo.Load(cbDisplay, connectionToLoad.DisplayMode, ConnectionDisplayMode.Default, ConnectionDisplayMode.Unknown);
                Combo.Load(cbGender, connectionToLoad.MetaInformation.Gender);

                // The security groups and folders must be in the combos before the index lookup
                // and the Text assignment below.
                LoadGroupInfos(cbSecurityGroup);
                LoadGroups(cbGroup);
                cbSecurityGroup.SelectedIndex = FindSecurityGroupIndex(cbSecurityGroup, connectionToLoad.SecurityGroup);

                cbGroup.Text = connectionToLoad.Group;

                //General
                txtFirstName.Text = connectionToLoad.MetaInformation.FirstName;
                txtLastName.Text = connectionToLoad.MetaInformation.LastName;
                txtMiddleName.Text = connectionToLoad.MetaInformation.MiddleName;
                txtCompany.Text = connectionToLoad.MetaInformation.Company;
                txtTitle.Text = connectionToLoad.MetaInformation.Title;
                Combo.SetValue(cbGender, connectionToLoad.MetaInformation.Gender);


                // Reads from this.Connection, not from connectionToLoad.
                this.credentialInfo = this.Connection.MetaInformation.ToContactCredentialInfo();

                txtEmail.Text = connectionToLoad.MetaInformation.Email;
                txtCell.Text = connectionToLoad.MetaInformation.Cell;
                txtPhone.Text = connectionToLoad.MetaInformation.Phone;
                txtWorkPhone.Text = connectionToLoad.MetaInformation.WorkPhone;
                txtFax.Text = connectionToLoad.MetaInformation.Fax;
                txtSkype.Text = connectionToLoad.MetaInformation.Skype;
                txtWebSite.Text = connectionToLoad.MetaInformation.Website;
                txtCustomerNumber.Text = connectionToLoad.MetaInformation.CustomerNumber;
                // The stored address goes through ReplaceXmlLine for display. Save writes the text
                // box content back unchanged.
                txtAddress.Text = StringUtils.ReplaceXmlLine(connectionToLoad.MetaInformation.Address);
                txtZipCode.Text = connectionToLoad.MetaInformation.ZipCode;
                cbPrefix.Text = connectionToLoad.MetaInformation.Prefix;
                txtCity.Text = connectionToLoad.MetaInformation.City;
                txtState.Text = connectionToLoad.MetaInformation.State;
                cbCountry.Text = connectionToLoad.MetaInformation.Country;

                //More
                freConnectionImagePanel.LoadConnectionInControls(connectionToLoad, ContactTypeManager.Descriptors);
                freConnectionDescription.LoadConnectionInControls(connectionToLoad);
                txtKeywords.Text = connectionToLoad.MetaInformation.Keywords;

                //Information
                freInformation.HideContact = true;
                freInformation.LoadConnectionInControls(connectionToLoad);

                //Sub Connections
                freSubConnectionListPanel.LoadConnectionInControls(connectionToLoad);

                //Advanced
                nuSortPriority.Value = connectionToLoad.SortPriority;
                chkShowInTrayicon.Checked = connectionToLoad.ShowInTrayIcon;

                // An empty stored color leaves the editor at its designer value, Color.Empty.
                // Otherwise the HTML form, such as "#123456", is parsed.
                if (!string.IsNullOrEmpty(connectionToLoad.Color))
                {
                    colorEdit.Color = ColorTranslator.FromHtml(connectionToLoad.Color);
                }

                freConnectionShortcutPanel.LoadConnectionInControls(connectionToLoad, ConnectionEditMode);
            }
            finally
            {
                this.Loading = false;
            }

            // Runs after Loading is cleared; inside the try block it would return at once.
            SetControlStates();
        }

        /// <summary>
        /// Reacts only to a type becoming selected by the user. Events raised during loading and
        /// deselection events are ignored.
        /// </summary>
        protected override void OnFreTypeDescriptorSelectionOnSelectedChanged(object sender, EventArgs e)
        {
            if (this.Loading)
            {
                return;
            }

            FreTypeDescriptorSelection selection = ((FreTypeDescriptorSelection)sender);
            if (!selection.Selected)
            {
                return;
            }

            DeselectFreTypeDescriptorSelection(selection);

            // Does nothing if a frame for this type already exists. SetControlStates then makes
            // that frame the only visible one.
            this.CreateEditorFrame(this.ConnectionType, ConnectionSubType, selection);

            SetControlStates();

            // Replaces the image only if it is still the default for the previous subtype, so an
            // image the user chose is kept across type changes.
            if (ImageManager.IsDefaultLargeImage(this.freConnectionImagePanel.PictureBox.Image, PreviousConnectionSubType, ContactTypeManager.Descriptors))
            {
                this.freConnectionImagePanel.PictureBox.Image = ImageManager.GetDefaultLargeImage(this.ConnectionType, ConnectionSubType);
            }

            // Must come after the image check, which needs the old subtype.
            PreviousConnectionSubType = ConnectionSubType;

            this.CurrentEditorFrame.SubMode = selection.SubMode;
        }

        /// <summary>
        /// Sorts the descriptor array and then reverses it, so types appear in descending sort
        /// order. Excluded descriptors are skipped, and each remaining one becomes a selection item
        /// in pnlTypeContainer.
        /// </summary>
        protected override void RegisterDescriptors()
        {
            ContactTypeDescriptor[] descriptors = ContactTypeManager.Descriptors;
            Array.Sort(descriptors);
            Array.Reverse(descriptors);

            foreach (ContactTypeDescriptor descriptor in descriptors)
            {
                if (IsExcludedDescriptor(descriptor))
                {
                    continue;
                }
                this.AddConnectionType(descriptor);
            }
        }

        protected override void SaveConnectionFromControls(Connection connection)
        {
            // The name is built from trimmed values, while the fields below are stored exactly as
            // typed.
            connection.Name = this.CurrentName;

            connection.MetaInformation.FirstName = txtFirstName.Text;
            connection.MetaInformation.LastName = txtLastName.Text;
            connection.MetaInformation.MiddleName = txtMiddleName.Text;
            connection.MetaInformation.Company = txtCompany.Text;
            connection.MetaInformation.Title = txtTitle.Text;
            connection.MetaInformation.Gender = Combo.GetValue<Gender>(cbGender);

            connection.MetaInformation.FromContactCredentialInfo(this.credentialInfo);
            connection.MetaInformation.Email = txtEmail.Text;
            connection.MetaInformation.Cell = txtCell.Text;
            connection.MetaInformation.Phone = txtPhone.Text;
            connection.MetaInformation.WorkPhone = txtWorkPhone.Text;
            connection.MetaInformation.Fax = txtFax.Text;
            connection.MetaInformation.Skype = txtSkype.Text;
            connection.MetaInformation.Website = txtWebSite.Text;
            connection.MetaInformation.CustomerNumber = txtCustomerNumber.Text;
            connection.MetaInformation.Address = txtAddress.Text;
            connection.MetaInformation.ZipCode = txtZipCode.Text;
            connection.MetaInformation.Prefix = cbPrefix.Text;
            connection.MetaInformation.City = txtCity.Text;
            connection.MetaInformation.State = txtState.Text;
            connection.MetaInformation.Country = cbCountry.Text;
            connection.DisplayMode = Combo.GetValue<ConnectionDisplayMode>(cbDisplay);
            connection.Group = cbGroup.Text;
            connection.ShowInTrayIcon = chkShowInTrayicon.Checked;

            // Type and subtype are stored before the frame saves, so the frame sees the final
            // type.
            connection.MetaInformation.ContactType = this.ConnectionType;
            connection.MetaInformation.ConnectionSubType = ConnectionSubType;
            // If the frame refuses, CancelClose is called and the remaining steps are skipped.
            // Values already assigned above stay on the connection.
            if (!this.CurrentEditorFrame.SaveConnectionFromControls(connection, this.ConnectionType, ConnectionSubType))
            {
                CancelClose();
                return;
            }

            this.freConnectionImagePanel.SaveConnectionFromControls(connection);
            SaveSecurityGroup(connection, cbSecurityGroup);
            this.freConnectionDescription.SaveConnectionFromControls(connection);
            connection.MetaInformation.Keywords = txtKeywords.Text;
            // When the status equals the first fixed identifier and the contact is not expired, it
            // is replaced by the second identifier.
            if (connection.Status == "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}" && !connection.MetaInformation.IsExpired)
            {
                connection.Status = "{B299F468-BC24-43cb-9417-4FEDFC813E7C}";
            }
            this.freInformation.SaveConnectionFromControls(this.ConnectionEditMode, connection);
            freSubConnectionListPanel.SaveConnectionFromControls(connection);

            // Whole numbers only, because DecimalPlaces is left at its default of 0.
            connection.SortPriority = (int)nuSortPriority.Value;

            // An empty color is stored as an empty string. A color such as ARGB(18,52,86) is
            // stored as "#123456".
            if (!this.colorEdit.Color.IsEmpty)
            {
                connection.Color = ColorTranslator.ToHtml(this.colorEdit.Color);
            }
            else
            {
                connection.Color = string.Empty;
                
            }
        }

        protected override void AddConnectionType(IConnectionTypeDescriptor typeDescriptor)
        {
            this.CreateFreTypeDescriptorSelection(typeDescriptor, this.pnlTypeContainer);
        }

        protected override bool CanSaveFromControls()
        {
            // Template mode allows an empty name. Otherwise a name or company is required, and
            // focus goes to the first name box.
            if (!IsTemplateMode && string.IsNullOrEmpty(this.CurrentName))
            {
                UIManager.ShowValidationMessage(MsgResources.TheEntryNameOrCompanyNameIsRequired, txtFirstName);
                return false;
            }

            if (!CanSaveInGroup(cbGroup.Text, this.IsNew, true))
            {
                CancelClose();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The designer controls must exist before RegisterDescriptors adds selection items to
        /// pnlTypeContainer.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            this.freWizardHeader.Image = Resources.DashboardContactLarge;
            this.RegisterDescriptors();
        }

        protected override void SelectFrame(Panel frame)
        {
            // Attachments and logs are loaded only when their page is selected, and again on each
            // later selection.
            if (frame == this.tpAttachments)
            {
                this.freAttachmentList.LoadConnectionInControls(this.Connection);
            }

            if (frame == this.tpLogs)
            {
                this.freConnectionLogList.LoadConnectionInControls(this.Connection);
            }

            base.SelectFrame(frame);
        }

        protected override void SetControlStates()
        {
            // Skipped during loading; LoadConnectionInControls calls it once loading ends.
            if (this.Loading)
            {
                return;
            }

            foreach (FreContactTypeSettings frame in editorFrameList)
            {
                // Only the frame for the current type is visible. All frames still get their
                // states refreshed.
                frame.Visible = this.CurrentEditorFrame == frame;
                frame.SetControlStates();
            }

            pnlTypes.Enabled = !this.IsViewMode;
            this.freConnectionDescription.IsViewMode = this.IsViewMode;
            this.freConnectionImagePanel.IsViewMode = this.IsViewMode;
            this.txtFirstName.ReadOnly = this.IsViewMode;
            this.txtLastName.ReadOnly = this.IsViewMode;
            this.txtMiddleName.ReadOnly = this.IsViewMode;
            this.txtCompany.ReadOnly = this.IsViewMode;
            this.txtTitle.ReadOnly = this.IsViewMode;

            this.txtEmail.ReadOnly = this.IsViewMode;
            this.txtCell.ReadOnly = this.IsViewMode;
            this.txtPhone.ReadOnly = this.IsViewMode;
            this.txtWorkPhone.ReadOnly = this.IsViewMode;
            this.txtFax.ReadOnly = this.IsViewMode;
            this.txtSkype.ReadOnly = this.IsViewMode;
            this.txtWebSite.ReadOnly = this.IsViewMode;
            this.txtCustomerNumber.ReadOnly = this.IsViewMode;
            this.txtAddress.ReadOnly = this.IsViewMode;
            this.txtZipCode.ReadOnly = this.IsViewMode;
            this.cbPrefix.Enabled = !this.IsViewMode;
            this.cbGender.Enabled = !this.IsViewMode;
            this.txtCity.ReadOnly = this.IsViewMode;
            this.txtState.ReadOnly = this.IsViewMode;
            this.cbCountry.Enabled = !this.IsViewMode;
            // Enabled only for an advanced data source, outside view mode, and when not editing a
            // child entry.
            this.cbSecurityGroup.Enabled = ConnectionManager.DataSource.IsAdvancedDataSource && !this.IsViewMode && this.ConnectionEditMode != ConnectionEditMode.Child;
            this.cbDisplay.Enabled = !this.IsViewMode;
            cbGroup.Enabled = this.IsGroupEnabled;
            butSelectGroup.Enabled = this.IsGroupEnabled;
            this.txtKeywords.Enabled = !this.IsViewMode;
            this.freConnectionDescription.SetControlStates();
            // Enabled by edition alone, but pnlMiscellaneous is disabled in view mode, which also
            // disables this control.
            nuSortPriority.Enabled = RegistrationManager.IsEnterpriseEdition;
            this.pnlMiscellaneous.Enabled = !IsViewMode;
            this.freSubConnectionListPanel.SetControlStates();
            this.butViewSecurity.Visible = DataSourceManager.DataSource.Security.IsSecurityGroupSupported;
            this.butViewVariableList.Visible = !this.IsViewMode;
            this.freConnectionShortcutPanel.SetControlStates();
        }

        /// <summary>
        /// Creates at most one frame per type and subtype: an existing match returns early, and so
        /// does an unknown type. A new frame is docked into pnlSettings, loaded from
        /// this.Connection, and linked to its selection item when one is given.
        /// </summary>
        void CreateEditorFrame(ContactConnectionType connectionType, string connectionSubType, FreTypeDescriptorSelection selection)
        {
            foreach (FreContactTypeSettings setting in editorFrameList)
            {
                if (setting.ConnectionTypeDescriptor.IsOfType(connectionType, connectionSubType))
                {
                    return;
                }
            }

            ContactTypeDescriptor typeDescriptor = ContactTypeManager.Find(connectionType, connectionSubType);
            if (typeDescriptor == null)
            {
                return;
            }

            FreContactTypeSettings frame = typeDescriptor.CreateEditor(this.ConnectionEditMode);
            LocalizationManager.TranslateFrame(frame);

            if (frame == null)
            {
                return;
            }

            editorFrameList.Add(frame);
            frame.Dock = DockStyle.Fill;
            this.pnlSettings.Controls.Add(frame);
            frame.LoadConnectionInControls(this.Connection, this);
            if (selection != null)
            {
                selection.FrameUserControl = frame;
            }
        }
        
        private void FrmConnectionContact_FormClosed(object sender, FormClosedEventArgs e)
        {
            CleanupFreTypeDescriptorSelectionList();
        }

        private void FrmConnectionContact_Shown(object sender, EventArgs e)
        {
            //Load the sub connection control
            this.tmFirstLoad.Enabled = true;
            InitializeCategories();
        }

        private void FrmConnection_Load(object sender, EventArgs e)
        {
            this.LoadConnectionInControls(this.Connection);
            SetControlStates();
        }

        private void InitializeCategories()
        {
            // General, More, Information and Advanced are always added. Sub Connections is added
            // only in default or template edit mode and outside the free edition. Attachments and
            // Logs are added only when the data source supports them.
            TreeNode tnGeneral = AddCategory(UIResources.tpGeneral, this.tvCategory.Nodes, this.tpGeneral);
            AddCategory(UIResources.tpMore, this.tvCategory.Nodes, this.tpMore);
            AddCategory(UIResources.tpInformation, this.tvCategory.Nodes, this.tpInformation);

            if (ConnectionEditMode == ConnectionEditMode.Default || ConnectionEditMode == ConnectionEditMode.Template)
            {
                if (!RegistrationManager.IsFreeEdition)
                {
                    AddCategory(UIResources.tpSubConnections, this.tvCategory.Nodes, this.tpSubConnections);
                }
            }

            if (ConnectionManager.DataSource.Attachment.IsSupported)
            {
                AddCategory(UIResources.tpAttachments, this.tvCategory.Nodes, this.tpAttachments);
            }

            if (ConnectionManager.DataSource.Log.IsSupported)
            {
                AddCategory(UIResources.tpLogs, this.tvCategory.Nodes, this.tpLogs);
            }

            AddCategory(UIResources.tpAdvanced, this.tvCategory.Nodes, this.tpAdvanced);

            // Selecting the node raises AfterSelect, which shows the General page.
            this.tvCategory.SelectedNode = tnGeneral;

            GuiHelper.SetExplorerTheme(this.tvCategory);

            // Dispose removes this subscription.
            this.freConnectionImagePanel.OnGetDefaultLargeImage += GetDefaultLargeImage;

            this.freSubConnectionListPanel.UseSimplifiedContextMenu();

            CountryManager.InitComboBox(cbCountry, false);

            Combo.Load(cbGender, this.Connection.MetaInformation.Gender);

            toolTip.SetToolTip(butCallSkype, UIResources.butCallSkype);
            toolTip.SetToolTip(butEmailContact, UIResources.butEmailContact);
            toolTip.SetToolTip(butViewMap, UIResources.butViewMap);
            toolTip.SetToolTip(butOpenWebsite, UIResources.butOpenWebsite);
        }

        private void Prepare()
        {
            // Opens an existing child entry for editing, or adds a new one. If both InitialChild
            // and NewChild are set, both steps run in turn.
            if (InitialChild != null)
            {
                this.SelectFrame(tpSubConnections);
                freSubConnectionListPanel.SelectConnection(InitialChild);
                SubConnectionManager.Edit(freSubConnectionListPanel);
            }

            if (NewChild != null)
            {
                this.SelectFrame(tpSubConnections);
                freSubConnectionListPanel.SelectConnection(NewChild);
                SubConnectionManager.Add(freSubConnectionListPanel, NewChild, true);
            }
        }

        /// <summary>
        /// An empty Skype name does nothing.
        /// </summary>
        private void butCallSkype_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSkype.Text))
            {
                return;
            }

            BusinessHelper.Skype(txtSkype.Text);
        }

        private void butCredentials_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the form's credentialInfo object, which SaveConnectionFromControls later
            // writes back into the metadata.
            ContactTypeManager.EditContactCredentials(this.credentialInfo, this.IsViewMode);
            this.SetControlStates();
        }

        private void butEmailContact_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtEmail.Text))
            {
                return;
            }

            // Subject and body come from the options after variable replacement against this
            // entry. The action is then logged.
            BusinessHelper.MailTo(txtEmail.Text, VariableManager.ReplaceVariables(OptionManager.Options.DefaultMailToSubject, false, false, this.Connection), VariableManager.ReplaceVariables(OptionManager.Options.DefaultMailToBody, false, false, this.Connection));
            LogManager.LogConnectionInformation(this.Connection, "Email created for " + txtEmail.Text);
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // In view mode nothing is saved. Each audit entry of the current frame is appended to
            // ViewLogMessage: entries "A" then "B" with type name "N" give "A [N];\r\n B [N]".
            if (this.IsViewMode)
            {
                foreach (string entry in this.CurrentEditorFrame.AuditEntries)
                {
                    ViewLogMessage = string.Format("{0}{1}{2} [{3}]", ViewLogMessage, (string.IsNullOrEmpty(ViewLogMessage) ? string.Empty : ";\r\n "), entry, this.CurrentEditorFrame.ConnectionTypeDescriptor.Name);
                }

                return;
            }

            // Failed validation calls CancelClose. The button's DialogResult is OK, so without
            // that call the form would close.
            if (!CanSaveFromControls())
            {
                CancelClose();
                return;
            }

            this.SaveConnectionFromControls(this.Connection);
        }

        private void butSelectGroup_Click(object sender, EventArgs e)
        {
            SelectGroup(cbGroup, true, false, true);
        }

        private void butViewMap_Click(object sender, EventArgs e)
        {
            BusinessHelper.OpenMap(txtAddress.Text, txtZipCode.Text, txtCity.Text);
        }

        private void butViewSecurity_Click(object sender, EventArgs e)
        {
            ShowSecurity(cbSecurityGroup);
        }

        private void butViewVariableList_Click(object sender, EventArgs e)
        {
            // The as cast gives null when the last focused control is not a TextBox.
            this.SelectVariables(this.butViewVariableList.LastFocused as TextBox, this.ConnectionEditMode == ConnectionEditMode.Child);
        }

        private void butWebSite_Click(object sender, EventArgs e)
        {
            TrackingManager.OpenUrl(txtWebSite.Text);
        }

        private void colorEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete or Backspace clears the color, which is then saved as an empty string.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                colorEdit.ClosePopup();
                colorEdit.Color = Color.Empty;
            }
        }

        private void tmFirstLoad_Tick(object sender, EventArgs e)
        {
            // Disabled first so Prepare runs only once.
            this.tmFirstLoad.Enabled = false;
            Prepare();
        }

        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The as cast gives null when the node's Tag is not a Panel.
            SelectFrame(tvCategory.SelectedNode.Tag as Panel);
        }
    }
}
