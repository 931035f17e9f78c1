/*
 * A modal dialog collects a name, a template, a description and a source for the installer
 * configuration, then submits a new custom installer record with that configuration's bytes
 * through RDMOManager. DoInitializeComponent builds the controls and loads the template list, and
 * each input event calls SetControlStates, which decides whether Create is enabled. On Create,
 * butCreate_Click validates through CanCreate and, in memory mode, runs the packager to get the
 * bytes. It then builds the record, stores it in localCustomInstaller and hands off to
 * CreateCustomInstallerOnServer, which reads the file in file mode and turns the server result
 * into a message. CustomInstallerID then exposes the generated ID to the caller.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    public partial class FrmRDMOCustomInstallerEditor : FrmBorder
    {
        /// <summary>
        /// Set by butCreate_Click just before submission; it stays null until the user clicks
        /// Create and CanCreate passes, so CustomInstallerID returns an empty string before that.
        /// </summary>
        private RDMOCustomInstaller localCustomInstaller = null;

        /// <summary>
        /// Configuration bytes sent with the record. In memory mode the packager dialog fills them;
        /// in file mode CreateCustomInstallerOnServer overwrites them with the file read from disk.
        /// </summary>
        byte[] rdiFileData = null;

        private System.ComponentModel.IContainer components = null;
        private Button butCancel;
        private Button butCreate;
        private OfficePanel pnlContainer;
        private Label lblVersion;
        private Label lblName;
        private TextBox txtName;
        private Button butNew;
        private ComboBox cbTemplates;
        private TextBox txtRdiFileName;
        private Label lblRemoteDesktopInstallerFilename;
        private Button butSearch;
        private Label lblDescription;
        private TextBox txtDescription;
        private RadioButton rbRdiFile;
        private RadioButton rbRdiMemory;
        private HorizontalPanel horizontalPanel1;
        private LinkLabel butWhyIsTheLatestVersionNotAvailable;
        private FreWizardHeader freWizardHeader1;

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            this.RefreshcbTemplates();
        }

        /// <summary>
        /// The Guid string given to the record in butCreate_Click, or empty if no record was built.
        /// </summary>
        public string CustomInstallerID
        {
            get
            {
                if (this.localCustomInstaller == null)
                {
                    return String.Empty;
                }

                return this.localCustomInstaller.ID;
            }
        }

        /// <summary>
        /// Shows one error for the first failed rule and stops there. The rules are checked in this
        /// order: name present, name free of invalid file name characters, template chosen, and in
        /// file mode a file name present.
        /// </summary>
        private bool CanCreate()
        {
            if (String.IsNullOrEmpty(this.txtName.Text))
            {
                UIManager.ShowErrorMessage(MsgResources.TheNameIsRequired);
                return false;
            }
            else
            {
                var invalidChars = System.IO.Path.GetInvalidFileNameChars();
                
                if (this.txtName.Text.IndexOfAny(invalidChars) != -1)
                {
                    // The first offending character is reported, e.g. for "Setup:A" the message
                    // gets ':'.
                    UIManager.ShowErrorMessage(String.Format(MsgResources.TheNameCanNotContainsTheInvalidCharacter, this.txtName.Text[this.txtName.Text.IndexOfAny(invalidChars)]));
                    return false;
                }
            }

            if (String.IsNullOrEmpty(this.cbTemplates.Text))
            {
                UIManager.ShowErrorMessage(MsgResources.TheTemplateIsRequired);
                return false;
            }

            if (this.rbRdiFile.Checked && String.IsNullOrEmpty(this.txtRdiFileName.Text))
            {
                UIManager.ShowErrorMessage(String.Format(MsgResources.XIsRequired, this.lblRemoteDesktopInstallerFilename.Text));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false without a message when there is no record, when memory mode has no bytes,
        /// or when file mode has no file name. Only RDMOSaveResult.Success returns true, and any
        /// result not listed in the switch falls through to false with no message.
        /// </summary>
        private bool CreateCustomInstallerOnServer()
        {
            if (this.localCustomInstaller == null)
            {
                return false;
            }

            if (this.rbRdiMemory.Checked && this.rdiFileData == null)
            {
                return false;
            }
            else if (this.rbRdiFile.Checked && String.IsNullOrEmpty(this.txtRdiFileName.Text))
            {
                return false;
            }
            else
            {
                if (this.rbRdiFile.Checked)
                {
                    if (System.IO.File.Exists(this.txtRdiFileName.Text) == false)
                    {
                        UIManager.ShowErrorMessage(MsgResources.RdiFileDoesNotExist);
                        return false;
                    }
                    else
                    {
                        // The file is read at submission time, so a file chosen earlier but since
                        // removed is caught by the existence check above.
                        this.rdiFileData = Daldevel.Utils.FileUtils.ReadAllBytes(this.txtRdiFileName.Text);
                    }
                }
            }

            RDMOProxy.RDMOSaveResult result = RDMOManager.AddCustomInstaller(this.localCustomInstaller, this.rdiFileData);

            switch (result)
            {
                case RDMOProxy.RDMOSaveResult.Error:

                    UIManager.ShowErrorMessage(MsgResources.UnableToCreateTheNewPackageUnspecifiedError);
                    return false;
                case RDMOProxy.RDMOSaveResult.Success:

                    UIManager.ShowMessage(MsgResources.NewPackageSuccessfullyCreatedAnEmailWillBeSentAsSoon);
                    return true;
                case RDMOProxy.RDMOSaveResult.AccessDenied:

                    UIManager.ShowErrorMessage(MsgResources.UnableToCreateTheNewPackageAccessDenied);
                    return false;
                case RDMOProxy.RDMOSaveResult.InvalidData:

                    UIManager.ShowErrorMessage(MsgResources.UnableToCreateTheNewPackageInvalidData);
                    return false;
                case RDMOProxy.RDMOSaveResult.AlreadyExists:

                    UIManager.ShowErrorMessage(MsgResources.UnableToCreateTheNewPackageAlreadyExists);
                    return false;
                case RDMOProxy.RDMOSaveResult.MaximumReached:

                    UIManager.ShowErrorMessage(MsgResources.UnableToCreateTheNewPackageMaximumReached);
                    return false;
                case RDMOProxy.RDMOSaveResult.NotFound:

                    UIManager.ShowErrorMessage(MsgResources.UnableToCreateTheNewPackageNotFound);
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Clearing first keeps repeated calls from duplicating entries. Names are upper-cased and
        /// have "PVM" removed, e.g. "pvm2012" becomes "2012". butCreate_Click adds the prefix back
        /// in vault mode. SetControlStates runs afterwards because the list now has no selection.
        /// </summary>
        private void RefreshcbTemplates()
        {
            using (new WaitCursor())
            {

                RDMOProxy.RDMOCustomInstallerTemplate[] templates = RDMOManager.GetCustomInstallerTemplates(ApplicationManager.IsVault);
                this.cbTemplates.Items.Clear();

                foreach (RDMOProxy.RDMOCustomInstallerTemplate template in templates)
                {
                    this.cbTemplates.Items.Add(template.TemplateName.ToUpper().Replace("PVM", string.Empty));
                }
            }
            this.SetControlStates();
        }

        /// <summary>
        /// The file name box and the Search and New buttons work only in file mode. Create needs a
        /// name, a template, and either memory mode or a non-empty file name. CanCreate repeats
        /// these checks with messages.
        /// </summary>
        private void SetControlStates()
        {
            this.txtRdiFileName.Enabled = this.rbRdiFile.Checked;
            this.butSearch.Enabled = this.rbRdiFile.Checked;
            this.butNew.Enabled = this.rbRdiFile.Checked;

            this.butCreate.Enabled = (String.IsNullOrEmpty(this.txtName.Text) == false) &&
                                     (String.IsNullOrEmpty(this.cbTemplates.Text) == false) &&
                                     (this.rbRdiMemory.Checked || String.IsNullOrEmpty(this.txtRdiFileName.Text) == false);
        }

        /// <summary>
        /// Called on every template change, so it replaces whatever name the user had typed. Spaces
        /// are removed from the application name before formatting.
        /// </summary>
        private void SetSetupName()
        {
            this.txtName.Text = String.Format(BusinessResources.CustomInstallerSetupName_SetupXY, ApplicationManager.ApplicationName.Replace(" ",String.Empty), this.cbTemplates.Text);
        }

        /// <summary>
        /// butCreate has DialogResult.OK, so the dialog closes with OK unless a failure path calls
        /// CancelClose or sets DialogResult to Cancel.
        /// </summary>
        private void butCreate_Click(object sender, EventArgs e)
        {
            if (this.CanCreate() == false)
            {
                this.CancelClose();
                return;

            }

            if (this.rbRdiMemory.Checked)
            {
                // In memory mode the packager builds the configuration without writing a file, and
                // its bytes become rdiFileData. Cancelling it aborts the create.
                using (FrmRDMOCustomInstallerPackager tmpForm = new FrmRDMOCustomInstallerPackager())
                {
                    tmpForm.Options = OptionManager.Options;
                    tmpForm.PackagerMode = PackagerMode.MemoryOnly;
                    tmpForm.ExitOnFirst = true;

                    if (tmpForm.ShowDialog(this) == DialogResult.OK)
                    {
                        this.rdiFileData = tmpForm.RdiFileData;
                    }
                    else
                    {
                        this.CancelClose();
                        return;
                    }
                }
             
            }
            RDMOCustomInstaller custom = new RDMOCustomInstaller()
            {
                CreationDate = DateTime.Now,                
                Description = this.txtDescription.Text,
                ID = Guid.NewGuid().ToString(),
                Name = this.txtName.Text,
                Status = CustomInstallerStatus.Created,
                TemplateName = this.cbTemplates.Text,
                UserID = string.Empty,
                
            };

            if (ApplicationManager.IsVault)
            {
                // Restores the "PVM" prefix that RefreshcbTemplates stripped for display, e.g.
                // "2012" becomes "PVM2012".
                custom.TemplateName = "PVM" + custom.TemplateName;
            }

            // Overrides the Created status set in the initializer, so the record is submitted as
            // InProgress.
            custom.Status = CustomInstallerStatus.InProgress;

            this.localCustomInstaller = custom;

            if (this.CreateCustomInstallerOnServer() == false)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Runs the packager in file mode and puts the produced file name in the text box, which
        /// triggers txtRdiFileName_TextChanged and updates Create.
        /// </summary>
        private void butNew_Click(object sender, EventArgs e)
        {
            using (FrmRDMOCustomInstallerPackager tmpForm = new FrmRDMOCustomInstallerPackager())
            {
                tmpForm.Options = OptionManager.Options;
                tmpForm.PackagerMode = PackagerMode.RdiFile;
                tmpForm.ExitOnFirst = true;

                if (tmpForm.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtRdiFileName.Text = tmpForm.RdiFileName;
                }
            }            
        }

        private void butSearch_Click(object sender, EventArgs e)
        {
            // The dialog starts in the user's Personal folder and filters on *.rdi files. An empty
            // result means the user cancelled, so the current file name is kept.
            String result = GuiHelper.OpenFile(@"Remote Desktop Manager Installer Files (*.rdi)|*.rdi",
                                               String.Empty,
                                                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                                true);

            if (String.IsNullOrEmpty(result))
                return;

            this.txtRdiFileName.Text = result;
        }

        /// <summary>
        /// The name is regenerated only when a template is actually selected. Control states are
        /// refreshed either way.
        /// </summary>
        private void cbTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.cbTemplates.Text) == false)
            {
                this.SetSetupName();
            }

            this.SetControlStates();
        }

        private void rbRdiFile_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void rbRdiMemory_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void txtRdiFileName_TextChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void butWhyIsTheLatestVersionNotAvailable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TrackingManager.OpenUrl("http://help.vendor.example/installation_custominstallerservice.htm", TrackingManager.CampaignHelp);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the dialog. rbRdiMemory starts checked, which matches the disabled starting
        /// state of the file name box and the Search and New buttons. AcceptButton and CancelButton
        /// map Enter to Create and Escape to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new Button();
            this.butCreate = new Button();
            this.pnlContainer = new OfficePanel();
            this.rbRdiMemory = new RadioButton();
            this.rbRdiFile = new RadioButton();
            this.lblDescription = new Label();
            this.txtDescription = new TextBox();
            this.butSearch = new Button();
            this.txtRdiFileName = new TextBox();
            this.lblRemoteDesktopInstallerFilename = new Label();
            this.cbTemplates = new ComboBox();
            this.butNew = new Button();
            this.lblVersion = new Label();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.freWizardHeader1 = new FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.butWhyIsTheLatestVersionNotAvailable = new LinkLabel();
            this.pnlContainer.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(359, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butCreate
            // 
            this.butCreate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCreate.DialogResult = DialogResult.OK;
            this.butCreate.Location = new System.Drawing.Point(270, 8);
            this.butCreate.Name = "butCreate";
            this.butCreate.Size = new System.Drawing.Size(83, 26);
            this.butCreate.TabIndex = 2;
            this.butCreate.Text = "Create";
            this.butCreate.UseVisualStyleBackColor = true;
            this.butCreate.Click += new EventHandler(this.butCreate_Click);
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.butWhyIsTheLatestVersionNotAvailable);
            this.pnlContainer.Controls.Add(this.rbRdiMemory);
            this.pnlContainer.Controls.Add(this.rbRdiFile);
            this.pnlContainer.Controls.Add(this.lblDescription);
            this.pnlContainer.Controls.Add(this.txtDescription);
            this.pnlContainer.Controls.Add(this.butSearch);
            this.pnlContainer.Controls.Add(this.txtRdiFileName);
            this.pnlContainer.Controls.Add(this.lblRemoteDesktopInstallerFilename);
            this.pnlContainer.Controls.Add(this.cbTemplates);
            this.pnlContainer.Controls.Add(this.butNew);
            this.pnlContainer.Controls.Add(this.lblVersion);
            this.pnlContainer.Controls.Add(this.lblName);
            this.pnlContainer.Controls.Add(this.txtName);
            this.pnlContainer.Location = new System.Drawing.Point(4, 68);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(445, 260);
            this.pnlContainer.TabIndex = 1;
            // 
            // rbRdiMemory
            // 
            this.rbRdiMemory.AutoSize = true;
            this.rbRdiMemory.Checked = true;
            this.rbRdiMemory.Location = new System.Drawing.Point(19, 159);
            this.rbRdiMemory.Name = "rbRdiMemory";
            this.rbRdiMemory.Size = new System.Drawing.Size(234, 17);
            this.rbRdiMemory.TabIndex = 4;
            this.rbRdiMemory.TabStop = true;
            this.rbRdiMemory.Text = "Create a configuration just for this package";
            this.rbRdiMemory.UseVisualStyleBackColor = true;
            this.rbRdiMemory.CheckedChanged += new EventHandler(this.rbRdiMemory_CheckedChanged);
            // 
            // rbRdiFile
            // 
            this.rbRdiFile.AutoSize = true;
            this.rbRdiFile.Location = new System.Drawing.Point(19, 182);
            this.rbRdiFile.Name = "rbRdiFile";
            this.rbRdiFile.Size = new System.Drawing.Size(255, 17);
            this.rbRdiFile.TabIndex = 5;
            this.rbRdiFile.Text = "Using existing Remote Desktop Installer (rdi) file";
            this.rbRdiFile.UseVisualStyleBackColor = true;
            this.rbRdiFile.CheckedChanged += new EventHandler(this.rbRdiFile_CheckedChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(16, 94);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 11;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.Location = new System.Drawing.Point(96, 90);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(303, 63);
            this.txtDescription.TabIndex = 2;
            // 
            // butSearch
            // 
            this.butSearch.Enabled = false;
            this.butSearch.Location = new System.Drawing.Point(326, 222);
            this.butSearch.Name = "butSearch";
            this.butSearch.Size = new System.Drawing.Size(27, 23);
            this.butSearch.TabIndex = 5;
            this.butSearch.Text = "...";
            this.butSearch.UseVisualStyleBackColor = true;
            this.butSearch.Click += new EventHandler(this.butSearch_Click);
            // 
            // txtRdiFileName
            // 
            this.txtRdiFileName.Enabled = false;
            this.txtRdiFileName.Location = new System.Drawing.Point(19, 224);
            this.txtRdiFileName.Name = "txtRdiFileName";
            this.txtRdiFileName.Size = new System.Drawing.Size(303, 21);
            this.txtRdiFileName.TabIndex = 4;
            this.txtRdiFileName.TextChanged += new EventHandler(this.txtRdiFileName_TextChanged);
            // 
            // lblRemoteDesktopInstallerFilename
            // 
            this.lblRemoteDesktopInstallerFilename.AutoSize = true;
            this.lblRemoteDesktopInstallerFilename.Location = new System.Drawing.Point(16, 208);
            this.lblRemoteDesktopInstallerFilename.Name = "lblRemoteDesktopInstallerFilename";
            this.lblRemoteDesktopInstallerFilename.Size = new System.Drawing.Size(171, 13);
            this.lblRemoteDesktopInstallerFilename.TabIndex = 3;
            this.lblRemoteDesktopInstallerFilename.Text = "Remote Desktop Installer filename";
            // 
            // cbTemplates
            // 
            this.cbTemplates.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTemplates.FormattingEnabled = true;
            this.cbTemplates.Location = new System.Drawing.Point(96, 15);
            this.cbTemplates.Name = "cbTemplates";
            this.cbTemplates.Size = new System.Drawing.Size(303, 21);
            this.cbTemplates.Sorted = true;
            this.cbTemplates.TabIndex = 0;
            this.cbTemplates.Tag = "[Value]";
            this.cbTemplates.SelectedIndexChanged += new EventHandler(this.cbTemplates_SelectedIndexChanged);
            // 
            // butNew
            // 
            this.butNew.Enabled = false;
            this.butNew.Location = new System.Drawing.Point(355, 222);
            this.butNew.Name = "butNew";
            this.butNew.Size = new System.Drawing.Size(61, 23);
            this.butNew.TabIndex = 6;
            this.butNew.Text = "New";
            this.butNew.UseVisualStyleBackColor = true;
            this.butNew.Click += new EventHandler(this.butNew_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(16, 18);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(42, 13);
            this.lblVersion.TabIndex = 4;
            this.lblVersion.Text = "Version";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(16, 63);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(34, 13);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(96, 60);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(303, 21);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader1.Dock = DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.freWizardHeader1.Image = Resources.CustomInstallerLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(454, 61);
            this.freWizardHeader1.SubTitle = "Please fill required fields";
            this.freWizardHeader1.TabIndex = 0;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Installation Package Creation";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butCreate);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 335);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(454, 38);
            this.horizontalPanel1.TabIndex = 11;
            // 
            // butWhyIsTheLatestVersionNotAvailable
            // 
            this.butWhyIsTheLatestVersionNotAvailable.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butWhyIsTheLatestVersionNotAvailable.AutoSize = true;
            this.butWhyIsTheLatestVersionNotAvailable.Location = new System.Drawing.Point(204, 39);
            this.butWhyIsTheLatestVersionNotAvailable.Name = "butWhyIsTheLatestVersionNotAvailable";
            this.butWhyIsTheLatestVersionNotAvailable.Size = new System.Drawing.Size(195, 13);
            this.butWhyIsTheLatestVersionNotAvailable.TabIndex = 29;
            this.butWhyIsTheLatestVersionNotAvailable.TabStop = true;
            this.butWhyIsTheLatestVersionNotAvailable.Text = "Why is the latest version not available?";
            this.butWhyIsTheLatestVersionNotAvailable.LinkClicked += new LinkLabelLinkClickedEventHandler(this.butWhyIsTheLatestVersionNotAvailable_LinkClicked);
            // 
            // FrmRDMOCustomInstallerEditor
            // 
            this.AcceptButton = this.butCreate;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(454, 373);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRDMOCustomInstallerEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
