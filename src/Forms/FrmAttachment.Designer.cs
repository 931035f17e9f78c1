namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmAttachment : Daldevel.RemoteDesktopManager.Forms.FrmConnectionBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.GroupBox gbGeneral;
        private System.Windows.Forms.CheckBox chkViewEmbedded;
        private System.Windows.Forms.ComboBox cbSecurityGroup;
        private System.Windows.Forms.Label lblSecurityGroup;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.TabPage tpMore;
        private System.Windows.Forms.GroupBox gbOther;
        private System.Windows.Forms.CheckBox chkAllowExport;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
        private Daldevel.RemoteDesktopManager.Controls.PasswordQualityProgressBar txtPasswordQuality;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblColor;
        private DevExpress.XtraEditors.ColorEdit colorEdit;
        private System.Windows.Forms.Label lblFileSizeValue;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.Button butBrowse;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblTitle;

        #region Constructors

        public FrmAttachment()
        {
            this.editorFrameList = new System.Collections.Generic.List<Daldevel.RemoteDesktopManager.Frames.DocumentSettings.FreBaseAttachmentTypeSettings>();
            this.initialFileName = string.Empty;
        }

        public FrmAttachment(Daldevel.RemoteDesktopManager.Business.AttachmentItem attachmentItem, bool isNew, string fileName = "")
        {
            this.editorFrameList = new System.Collections.Generic.List<Daldevel.RemoteDesktopManager.Frames.DocumentSettings.FreBaseAttachmentTypeSettings>();
            this.initialFileName = string.Empty;

            this.attachmentItem = attachmentItem;
            this.isNew = isNew;
            this.initialFileName = fileName;
        }

        #endregion

        #region Properties

        public string FileName
        {
            get { return this.txtFileName.Text; }
        }

        public string Filter
        {
            get { return this.CurrentEditorFrame.ConnectionTypeDescriptor.Filter; }
        }

        public bool ReadOnly { get; set; }

        private DocumentConnectionType ConnectionType
        {
            get { return Business.DocumentTypeDescriptor.ToConnectionDocumentType(this.ConnectionTypeValue); }
        }

        private Daldevel.RemoteDesktopManager.Frames.DocumentSettings.FreBaseAttachmentTypeSettings CurrentEditorFrame
        {
            get
            {
                foreach (Daldevel.RemoteDesktopManager.Frames.DocumentSettings.FreBaseAttachmentTypeSettings control in this.editorFrameList)
                {
                    if (control.ConnectionTypeDescriptor.IsOfType(this.ConnectionType, this.ConnectionSubType))
                        return control;
                }

                return null;
            }
        }

        private bool OpenEmbedded
        {
            get { return this.chkViewEmbedded.Checked && this.CurrentEditorFrame.ConnectionTypeDescriptor.SupportEmbedded; }
        }

        #endregion

        #region Methods

        protected override void AddConnectionType(Business.IConnectionTypeDescriptor typeDescriptor)
        {
            CreateFreTypeDescriptorSelection(typeDescriptor, this.pnlTypes);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();
            this.RegisterDescriptors();

            this.butDocumentConnections.Font = new System.Drawing.Font(this.butDocumentConnections.Font, System.Drawing.FontStyle.Bold);
        }

        protected bool IsSelected(Business.IConnectionTypeDescriptor connectionTypeDescriptor, Business.AttachmentItem item)
        {            
            return connectionTypeDescriptor != null && connectionTypeDescriptor.IsOfType(item.Document.DocumentType, item.Document.ConnectionSubType);
        }

        protected Daldevel.RemoteDesktopManager.Frames.FreTypeDescriptorSelection LoadFreTypeDescriptorSelectionInControls(Business.AttachmentItem item)
        {
            Daldevel.RemoteDesktopManager.Frames.FreTypeDescriptorSelection selectedControl = null;

            foreach (Daldevel.RemoteDesktopManager.Frames.FreTypeDescriptorSelection freBaseTypeDescriptor in this.FreTypeDescriptorSelectionInternal)
            {
                Business.IConnectionTypeDescriptor typeDescriptor = freBaseTypeDescriptor.TypeDescriptor as Business.IConnectionTypeDescriptor;

                bool selected = this.IsSelected(typeDescriptor, item);
                freBaseTypeDescriptor.Selected = selected;

                if (selected)
                {
                    // Bring the selected control into view
                    System.Windows.Forms.ScrollableControl parent = freBaseTypeDescriptor.Parent as System.Windows.Forms.ScrollableControl;
                    if (parent != null)
                    {
                        parent.Visible = true;
                        parent.ScrollControlIntoView(freBaseTypeDescriptor);
                    }

                    selectedControl = freBaseTypeDescriptor;
                }
            }

            return selectedControl;
        }

        protected override void OnFreTypeDescriptorSelectionOnSelectedChanged(object sender, System.EventArgs e)
        {
            if (this.Loading)
                return;

            Frames.FreTypeDescriptorSelection retainFreTypeDescriptorSelection = (Frames.FreTypeDescriptorSelection) sender;
            if (!retainFreTypeDescriptorSelection.Selected)
                return;

            this.DeselectFreTypeDescriptorSelection(retainFreTypeDescriptorSelection);
            this.CreateEditorFrame(this.ConnectionType, this.ConnectionSubType, retainFreTypeDescriptorSelection);
            this.SetControlStates();

            this.PreviousConnectionSubType = this.ConnectionSubType;
        }

        protected override void RegisterDescriptors()
        {
            Business.DocumentTypeDescriptor[] typeDescriptors = Managers.DocumentTypeManager.Descriptors;
            System.Array.Sort(typeDescriptors);
            System.Array.Reverse(typeDescriptors);

            foreach (Business.DocumentTypeDescriptor documentTypeDescriptor in typeDescriptors)
            {
                if (this.IsExcludedDescriptor(documentTypeDescriptor))
                    continue;

                this.AddConnectionType(documentTypeDescriptor);
            }
        }

        protected override void SetControlStates()
        {
            foreach (Frames.DocumentSettings.FreBaseAttachmentTypeSettings control in this.editorFrameList)
            {
                control.Visible = this.CurrentEditorFrame == control;
                control.EmbeddedMode = this.OpenEmbedded;
                control.SetControlStates();
            }

            this.pnlTypes.Enabled = !IsViewMode;
            this.chkViewEmbedded.Visible = this.CurrentEditorFrame != null && this.CurrentEditorFrame.ConnectionTypeDescriptor.SupportEmbedded && this.CurrentEditorFrame.ConnectionTypeDescriptor.SupportExternal;

            this.txtFileName.Enabled = isNew && !this.ReadOnly;
            this.butBrowse.Enabled = isNew && !this.ReadOnly;
            this.txtTitle.Enabled = !this.ReadOnly;
            this.txtDescription.Enabled = !this.ReadOnly;
            txtPassword.Enabled = !this.ReadOnly;

            frePasswordTextBox.CanRevealPassword = true;
            frePasswordTextBox.ForceRevealEnabled = true;
            frePasswordTextBox.SetControlStates();
        }

        private void CreateEditorFrame(DocumentConnectionType connectionType, string connectionSubType, Frames.FreTypeDescriptorSelection selection)
        {
            foreach (Frames.DocumentSettings.FreBaseAttachmentTypeSettings control in this.editorFrameList)
            {
                if (control.ConnectionTypeDescriptor.IsOfType(connectionType, connectionSubType))
                    return;
            }

            Business.DocumentTypeDescriptor descriptor = Managers.DocumentTypeManager.Find(connectionType, connectionSubType);
            if (descriptor == null)
                return;

            Frames.DocumentSettings.FreBaseAttachmentTypeSettings frame = descriptor.CreateAttachmentEditor(this.ConnectionEditMode);
            Managers.LocalizationManager.TranslateFrame(frame);

            if (frame == null)
                return;

            this.editorFrameList.Add(frame);
            frame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSettings.Controls.Add(frame);
            frame.LoadConnectionInControls(this.attachmentItem, this);

            if (selection != null)
                selection.FrameUserControl = frame;
        }

        private void FrmAttachment_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.CleanupFreTypeDescriptorSelectionList();
        }

        private void FrmAttachment_Load(object sender, System.EventArgs e)
        {
            this.LoadDataInControls(this.attachmentItem);
        }

        private void LoadDataInControls(Business.AttachmentItem item)
        {
            if (item == null)
            {
                this.txtFileName.Text = string.Empty;
                this.txtDescription.Text = string.Empty;
                this.txtTitle.Text = string.Empty;
                this.txtPassword.Password = string.Empty;
                this.lblFileSizeValue.Text = string.Empty;

                this.SetControlStates();
                return;
            }

            Frames.FreTypeDescriptorSelection freTypeDescriptorSelection = this.LoadFreTypeDescriptorSelectionInControls(item);
            this.PreviousConnectionSubType = item.Document.ConnectionSubType;
            this.CreateEditorFrame(item.Document.DocumentType, item.Document.ConnectionSubType, freTypeDescriptorSelection);

            FrmConnectionBase.LoadGroupInfos(this.cbSecurityGroup);
            this.cbSecurityGroup.SelectedIndex = FrmConnectionBase.FindSecurityGroupIndex(this.cbSecurityGroup, item.SecurityGroup);

            if (string.IsNullOrEmpty(initialFileName))
            {
                this.txtTitle.Text = item.Title;
                this.txtFileName.Text = item.Filename;
                this.lblFileSizeValue.Text = Utils.StringUtils.FormatByteToString(item.Size, true);
            }
            else
            {
                this.txtFileName.Text = initialFileName;
                this.txtTitle.Text = System.IO.Path.GetFileNameWithoutExtension(initialFileName);
                this.lblFileSizeValue.Text = Utils.StringUtils.FormatByteToString(Utils.FileUtils.GetFileSize(initialFileName), false);
                this.SetDocumentType(initialFileName);
            }
            
            this.txtDescription.Text = item.Description;
            this.txtPassword.Password = item.Password;
            this.chkViewEmbedded.Checked = item.DisplayMode == ConnectionDisplayMode.Embedded;

            this.SetControlStates();
        }

        private void SaveDataFromControls(Business.AttachmentItem item)
        {
            this.SaveSecurityGroup(item);

            item.Title = this.txtTitle.Text;
            item.Description = this.txtDescription.Text;
            item.Password = this.txtPassword.Password;
            item.Document.DocumentType = this.ConnectionType;
            item.Document.ConnectionSubType = this.ConnectionSubType;

            if (!this.CurrentEditorFrame.SaveConnectionFromControls(item, this.ConnectionType, this.ConnectionSubType))
            {
                this.CancelClose();
                return;
            }

            if (chkViewEmbedded.Checked && this.CurrentEditorFrame.ConnectionTypeDescriptor.SupportEmbedded)
                item.DisplayMode = ConnectionDisplayMode.Embedded;
            else
                item.DisplayMode = ConnectionDisplayMode.External;
        }

        private void SaveSecurityGroup(Business.AttachmentItem item)
        {
            System.Guid guid = System.Guid.Empty;
            if (this.cbSecurityGroup.SelectedItem != null)
            {
                object rdmGroup = ((System.Data.DataRowView)this.cbSecurityGroup.SelectedItem)["ID"];
                guid = Utils.StringUtils.ToGuid(rdmGroup);
            }

            item.SecurityGroup = guid;
        }

        private void SetDocumentType(string fileName)
        {
            bool isFiltfound = false;
            string extension = System.IO.Path.GetExtension(fileName);

            if (string.IsNullOrEmpty(extension))
                return;

            Business.DocumentTypeDescriptor[] typeDescriptors = Managers.DocumentTypeManager.Descriptors;
            System.Array.Sort(typeDescriptors);
            System.Array.Reverse(typeDescriptors);

            Business.DocumentTypeDescriptor documentTypeDescriptorUsed = null;
            foreach (Business.DocumentTypeDescriptor documentTypeDescriptor in typeDescriptors)
            {
                if (this.IsExcludedDescriptor(documentTypeDescriptor))
                    continue;

                if (documentTypeDescriptor.Filter.ToUpper().Contains(extension.ToUpper()))
                {
                    isFiltfound = true;
                    documentTypeDescriptorUsed = documentTypeDescriptor;
                    break;
                }
            }

            if (!isFiltfound)
                return;

            foreach (Frames.FreTypeDescriptorSelection control in this.FreTypeDescriptorSelectionInternal)
            {
                if (documentTypeDescriptorUsed.TypeValue == control.TypeDescriptor.TypeValue)
                {
                    control.Selected = true;
                    break;
                }
            }
        }

        private bool ValidateData()
        {
            if (string.IsNullOrEmpty(this.txtTitle.Text))
            {
                Managers.UIManager.ShowValidationMessage(Properties.MsgResources.TheTitleIsRequired);
                return false;
            }

            if (isNew && !System.IO.File.Exists(txtFileName.Text))
            {
                Managers.UIManager.ShowValidationMessage(Properties.MsgResources.TheFilenameIsRequired);
                return false;
            }

            return true;
        }

        private void butBrowse_Click(object sender, System.EventArgs e)
        {
            var file = Business.GuiHelper.OpenFile(this.Filter, this.txtFileName.Text, true);

            if (string.IsNullOrEmpty(file))
                return;

            this.txtFileName.Text = file;

            if (string.IsNullOrEmpty(this.txtTitle.Text))
            {
                this.txtTitle.Text = System.IO.Path.GetFileNameWithoutExtension(file);
            }

            this.lblFileSizeValue.Text = Utils.StringUtils.FormatByteToString(Utils.FileUtils.GetFileSize(file), false);

            var connectionType = (DocumentConnectionType)this.CurrentEditorFrame.ConnectionTypeDescriptor.TypeValue;

            if (connectionType != DocumentConnectionType.File || !System.IO.Path.HasExtension(file))
                return;

            this.SetDocumentType(file);
        }

        private void butOk_Click(object sender, System.EventArgs e)
        {
            if (!ValidateData())
            {
                this.CancelClose();
                return;
            }

            if (this.attachmentItem == null)
                return;

            this.SaveDataFromControls(this.attachmentItem);
        }

        private void chkViewEmbedded_CheckedChanged(object sender, System.EventArgs e)
        {
            this.SetControlStates();
        }

        private void colorEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete || e.KeyCode == System.Windows.Forms.Keys.Back)
            {
                this.colorEdit.ClosePopup();
                this.colorEdit.Color = System.Drawing.Color.Empty;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.lblFileSizeValue = new System.Windows.Forms.Label();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.butBrowse = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.chkViewEmbedded = new System.Windows.Forms.CheckBox();
            this.cbSecurityGroup = new System.Windows.Forms.ComboBox();
            this.lblSecurityGroup = new System.Windows.Forms.Label();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.tpMore = new System.Windows.Forms.TabPage();
            this.gbOther = new System.Windows.Forms.GroupBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.colorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.chkAllowExport = new System.Windows.Forms.CheckBox();
            this.frePasswordTextBox = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtPasswordQuality = new Daldevel.RemoteDesktopManager.Controls.PasswordQualityProgressBar();
            this.lblPassword = new System.Windows.Forms.Label();
            this.pnlTypes = new Daldevel.RemoteDesktopManager.Controls.PanelBorder();
            this.pnlCredentials = new System.Windows.Forms.Panel();
            this.butDocumentConnections = new System.Windows.Forms.Button();
            this.tcTypes = new System.Windows.Forms.TabControl();
            this.horizontalPanel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.gbGeneral.SuspendLayout();
            this.tpMore.SuspendLayout();
            this.gbOther.SuspendLayout();
            this.colorEdit.Properties.BeginInit();
            this.pnlTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(645, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(726, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardAttachmentLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(809, 61);
            this.freWizardHeader1.SubTitle = "View the attachment details";
            this.freWizardHeader1.TabIndex = 3;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Attachment";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 529);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(809, 38);
            this.horizontalPanel1.TabIndex = 22;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpMore);
            this.tabControl.Location = new System.Drawing.Point(205, 66);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(602, 458);
            this.tabControl.TabIndex = 23;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.gbGeneral);
            this.tpGeneral.Controls.Add(this.pnlSettings);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(594, 432);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // gbGeneral
            // 
            this.gbGeneral.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbGeneral.Controls.Add(this.lblFileSizeValue);
            this.gbGeneral.Controls.Add(this.lblFileSize);
            this.gbGeneral.Controls.Add(this.butBrowse);
            this.gbGeneral.Controls.Add(this.txtFileName);
            this.gbGeneral.Controls.Add(this.lblFileName);
            this.gbGeneral.Controls.Add(this.txtDescription);
            this.gbGeneral.Controls.Add(this.lblDescription);
            this.gbGeneral.Controls.Add(this.txtTitle);
            this.gbGeneral.Controls.Add(this.lblTitle);
            this.gbGeneral.Controls.Add(this.chkViewEmbedded);
            this.gbGeneral.Controls.Add(this.cbSecurityGroup);
            this.gbGeneral.Controls.Add(this.lblSecurityGroup);
            this.gbGeneral.Location = new System.Drawing.Point(5, 3);
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Size = new System.Drawing.Size(584, 182);
            this.gbGeneral.TabIndex = 0;
            this.gbGeneral.TabStop = false;
            this.gbGeneral.Text = "General";
            // 
            // lblFileSizeValue
            // 
            this.lblFileSizeValue.AutoSize = true;
            this.lblFileSizeValue.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFileSizeValue.Location = new System.Drawing.Point(420, 50);
            this.lblFileSizeValue.Name = "lblFileSizeValue";
            this.lblFileSizeValue.Size = new System.Drawing.Size(41, 13);
            this.lblFileSizeValue.TabIndex = 35;
            this.lblFileSizeValue.Tag = "[Value]";
            this.lblFileSizeValue.Text = "Filesize";
            // 
            // lblFileSize
            // 
            this.lblFileSize.AutoSize = true;
            this.lblFileSize.Location = new System.Drawing.Point(348, 50);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(44, 13);
            this.lblFileSize.TabIndex = 34;
            this.lblFileSize.Text = "File size";
            // 
            // butBrowse
            // 
            this.butBrowse.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butBrowse.Location = new System.Drawing.Point(432, 19);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(28, 22);
            this.butBrowse.TabIndex = 25;
            this.butBrowse.Text = "...";
            this.butBrowse.UseVisualStyleBackColor = true;
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.Location = new System.Drawing.Point(109, 20);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(317, 21);
            this.txtFileName.TabIndex = 24;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(8, 24);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(52, 13);
            this.lblFileName.TabIndex = 23;
            this.lblFileName.Text = "File name";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.AcceptsTab = true;
            this.txtDescription.Location = new System.Drawing.Point(109, 73);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDescription.Size = new System.Drawing.Size(318, 58);
            this.txtDescription.TabIndex = 29;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(10, 77);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 28;
            this.lblDescription.Text = "Description";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(109, 46);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(217, 21);
            this.txtTitle.TabIndex = 27;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(10, 50);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(27, 13);
            this.lblTitle.TabIndex = 26;
            this.lblTitle.Text = "Title";
            // 
            // chkViewEmbedded
            // 
            this.chkViewEmbedded.AutoSize = true;
            this.chkViewEmbedded.Location = new System.Drawing.Point(475, 23);
            this.chkViewEmbedded.Name = "chkViewEmbedded";
            this.chkViewEmbedded.Size = new System.Drawing.Size(101, 17);
            this.chkViewEmbedded.TabIndex = 22;
            this.chkViewEmbedded.Text = "View embedded";
            this.chkViewEmbedded.UseVisualStyleBackColor = true;
            this.chkViewEmbedded.CheckedChanged += new System.EventHandler(this.chkViewEmbedded_CheckedChanged);
            // 
            // cbSecurityGroup
            // 
            this.cbSecurityGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecurityGroup.FormattingEnabled = true;
            this.cbSecurityGroup.Location = new System.Drawing.Point(109, 139);
            this.cbSecurityGroup.Name = "cbSecurityGroup";
            this.cbSecurityGroup.Size = new System.Drawing.Size(214, 21);
            this.cbSecurityGroup.Sorted = true;
            this.cbSecurityGroup.TabIndex = 6;
            this.cbSecurityGroup.Tag = "[Value]";
            // 
            // lblSecurityGroup
            // 
            this.lblSecurityGroup.AutoSize = true;
            this.lblSecurityGroup.Location = new System.Drawing.Point(13, 144);
            this.lblSecurityGroup.Name = "lblSecurityGroup";
            this.lblSecurityGroup.Size = new System.Drawing.Size(46, 13);
            this.lblSecurityGroup.TabIndex = 5;
            this.lblSecurityGroup.Text = "Security";
            // 
            // pnlSettings
            // 
            this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSettings.BackColor = System.Drawing.Color.Transparent;
            this.pnlSettings.Location = new System.Drawing.Point(6, 191);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(582, 236);
            this.pnlSettings.TabIndex = 1;
            // 
            // tpMore
            // 
            this.tpMore.Controls.Add(this.gbOther);
            this.tpMore.Location = new System.Drawing.Point(4, 22);
            this.tpMore.Name = "tpMore";
            this.tpMore.Padding = new System.Windows.Forms.Padding(3);
            this.tpMore.Size = new System.Drawing.Size(594, 432);
            this.tpMore.TabIndex = 2;
            this.tpMore.Text = "More";
            this.tpMore.UseVisualStyleBackColor = true;
            // 
            // gbOther
            // 
            this.gbOther.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOther.Controls.Add(this.lblColor);
            this.gbOther.Controls.Add(this.colorEdit);
            this.gbOther.Controls.Add(this.chkAllowExport);
            this.gbOther.Controls.Add(this.frePasswordTextBox);
            this.gbOther.Controls.Add(this.txtPasswordQuality);
            this.gbOther.Controls.Add(this.txtPassword);
            this.gbOther.Controls.Add(this.lblPassword);
            this.gbOther.Location = new System.Drawing.Point(7, 221);
            this.gbOther.Name = "gbOther";
            this.gbOther.Size = new System.Drawing.Size(685, 145);
            this.gbOther.TabIndex = 3;
            this.gbOther.TabStop = false;
            this.gbOther.Text = "Other";
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(13, 24);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(32, 13);
            this.lblColor.TabIndex = 41;
            this.lblColor.Text = "Color";
            // 
            // colorEdit
            // 
            this.colorEdit.EditValue = System.Drawing.Color.Empty;
            this.colorEdit.Location = new System.Drawing.Point(118, 20);
            this.colorEdit.Name = "colorEdit";
            this.colorEdit.Size = new System.Drawing.Size(153, 20);
            this.colorEdit.TabIndex = 40;
            this.colorEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.colorEdit_KeyDown);
            // 
            // chkAllowExport
            // 
            this.chkAllowExport.AutoSize = true;
            this.chkAllowExport.Location = new System.Drawing.Point(12, 52);
            this.chkAllowExport.Name = "chkAllowExport";
            this.chkAllowExport.Size = new System.Drawing.Size(83, 17);
            this.chkAllowExport.TabIndex = 39;
            this.chkAllowExport.Text = "Allow export";
            this.chkAllowExport.UseVisualStyleBackColor = true;
            // 
            // frePasswordTextBox
            // 
            this.frePasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox.CanGeneratePassword = true;
            this.frePasswordTextBox.CanRevealPassword = true;
            this.frePasswordTextBox.ForceRevealEnabled = false;
            this.frePasswordTextBox.Location = new System.Drawing.Point(343, 79);
            this.frePasswordTextBox.Name = "frePasswordTextBox";
            this.frePasswordTextBox.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox.TabIndex = 38;
            this.frePasswordTextBox.TabStop = false;
            this.frePasswordTextBox.TextBox = this.txtPassword;
            this.frePasswordTextBox.TouchConnection = null;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(104, 82);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(233, 21);
            this.txtPassword.TabIndex = 36;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtPasswordQuality
            // 
            this.txtPasswordQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.txtPasswordQuality.Location = new System.Drawing.Point(104, 110);
            this.txtPasswordQuality.Name = "txtPasswordQuality";
            this.txtPasswordQuality.PercentFill = false;
            this.txtPasswordQuality.Size = new System.Drawing.Size(233, 23);
            this.txtPasswordQuality.TabIndex = 37;
            this.txtPasswordQuality.TextBox = this.txtPassword;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 85);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 35;
            this.lblPassword.Text = "Password";
            // 
            // pnlTypes
            // 
            this.pnlTypes.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTypes.Controls.Add(this.pnlCredentials);
            this.pnlTypes.Controls.Add(this.butDocumentConnections);
            this.pnlTypes.Location = new System.Drawing.Point(7, 70);
            this.pnlTypes.Name = "pnlTypes";
            this.pnlTypes.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTypes.Size = new System.Drawing.Size(188, 454);
            this.pnlTypes.TabIndex = 25;
            // 
            // pnlCredentials
            // 
            this.pnlCredentials.AutoScroll = true;
            this.pnlCredentials.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCredentials.ForeColor = System.Drawing.Color.Navy;
            this.pnlCredentials.Location = new System.Drawing.Point(2, 2);
            this.pnlCredentials.Name = "pnlCredentials";
            this.pnlCredentials.Padding = new System.Windows.Forms.Padding(2);
            this.pnlCredentials.Size = new System.Drawing.Size(184, 422);
            this.pnlCredentials.TabIndex = 0;
            // 
            // butDocumentConnections
            // 
            this.butDocumentConnections.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.butDocumentConnections.Location = new System.Drawing.Point(2, 424);
            this.butDocumentConnections.Name = "butDocumentConnections";
            this.butDocumentConnections.Size = new System.Drawing.Size(184, 28);
            this.butDocumentConnections.TabIndex = 1;
            this.butDocumentConnections.Text = "Documents";
            this.butDocumentConnections.UseVisualStyleBackColor = true;
            // 
            // tcTypes
            // 
            this.tcTypes.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tcTypes.Location = new System.Drawing.Point(3, 64);
            this.tcTypes.Name = "tcTypes";
            this.tcTypes.SelectedIndex = 0;
            this.tcTypes.Size = new System.Drawing.Size(197, 465);
            this.tcTypes.TabIndex = 24;
            // 
            // FrmAttachment
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(809, 567);
            this.Controls.Add(this.pnlTypes);
            this.Controls.Add(this.tcTypes);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(440, 275);
            this.Name = "FrmAttachment";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAttachment_FormClosed);
            this.Load += new System.EventHandler(this.FrmAttachment_Load);
            this.horizontalPanel1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            this.tpMore.ResumeLayout(false);
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            this.colorEdit.Properties.EndInit();
            this.pnlTypes.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private readonly Business.AttachmentItem attachmentItem;
        private readonly string initialFileName;
        private readonly bool isNew;
        private Daldevel.RemoteDesktopManager.Controls.PanelBorder pnlTypes;
        private System.Windows.Forms.Panel pnlCredentials;
        private System.Windows.Forms.Button butDocumentConnections;
        private System.Windows.Forms.TabControl tcTypes;
        private System.Collections.Generic.List<Daldevel.RemoteDesktopManager.Frames.DocumentSettings.FreBaseAttachmentTypeSettings> editorFrameList;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;
        #endregion
    }
}
