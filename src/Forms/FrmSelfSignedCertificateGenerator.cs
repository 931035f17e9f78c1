/*
 * Builds a self-signed certificate from a common name, key size and validity dates, then either
 * writes it to a password-protected PFX file or installs it into a chosen certificate store. On
 * load the form fills its inputs from saved options and default dates, and on close it writes the
 * name and key size back. Save picks the output path from the radio buttons. Both paths validate
 * through CanGenerate before generating. The radio buttons' CheckedChanged events decide which
 * inputs are enabled.
 */
namespace Daldevel.RemoteDesktopManager.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;
    using System.Windows.Forms;
    using Crypto;
    using Controls;
    using Business;
    using Managers;
    using Properties;

    public class FrmSelfSignedCertificateGenerator : FrmBase
    {
        private IContainer components;

        private OfficePanel gbProperties;
        private Label lblValidTo;
        private Label lblValidFrom;
        private Label lblKeySizeBits;
        private Label lblCommonName;
        private ComboBox cbKeySize;
        private TextBox txtCommonName;
        private ErrorProvider errorProvider;
        private OfficePanel gbOptions;
        private AddOn.Controls.PasswordTextBox txtPassword;
        private Label lblPassword;
        private DateTimePicker dtValidTo;
        private DateTimePicker dtValidFrom;
        private Label lblLocation;
        private ComboBox cbStoreName;
        private Label lblStore;
        private ComboBox cbStoreLocation;
        private HorizontalPanel horizontalPanel1;
        private Button butCancel;
        private Button butSave;
        private RadioButton rbSaveToFilePFX;
        private RadioButton rbSaveToCertificateStore;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        /// <summary>
        /// Adds a "cn=" prefix unless the text already starts with it, ignoring case: "server01"
        /// becomes "cn=server01", while "CN=host" stays as typed.
        /// </summary>
        public string DistinguishedName => txtCommonName.Text.StartsWith("cn=", StringComparison.OrdinalIgnoreCase) ? txtCommonName.Text : "cn=" + txtCommonName.Text;
        protected override string PlacementID { get { return DefaultPlacementID; } }

        /// <summary>
        /// The store combos are loaded after InitializeComponent so that the controls exist, with
        /// CurrentUser and My as defaults.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            
            InitializeComponent();

            Combo.Load(cbStoreLocation, StoreLocation.CurrentUser);
            Combo.Load(cbStoreName, StoreName.My);
        }

        /// <summary>
        /// The password is required only for PFX output, so installing into a store passes with an
        /// empty password.
        /// </summary>
        private bool CanGenerate()
        {
            if (!CertificateManager.ValidateDN(DistinguishedName, txtCommonName))
                return false;

            if (this.rbSaveToFilePFX.Checked && string.IsNullOrEmpty(txtPassword.Password))
            {
                UIManager.ShowValidationMessage(MsgResources.PasswordIsRequired, txtPassword);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null when validation fails, and callers must check for it. The wait indicator is
        /// disposed as the generated certificate is returned.
        /// </summary>
        private X509Certificate2 GenerateCertificate()
        {
            if (!CanGenerate())
                return null;

            using (new WaitProgressHandler("Generating certificate data"))
            {
                var properties = new SelfSignedCertProperties
                {
                    Name = new X500DistinguishedName(DistinguishedName),
                    ValidFrom = dtValidFrom.Value,
                    ValidTo = dtValidTo.Value,
                    KeyBitLength = CertificateManager.KeySizeToInt(Combo.GetValue<CertificateKeySize>(cbKeySize)),
                    IsPrivateKeyExportable = true
                };

                return CertificateManager.Generate(properties);
            }
        }
        
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveOptions();
        }

        /// <summary>
        /// Validity starts seven days before today and ends ten years after today. SetControlStates
        /// runs last so the enabled inputs match the initial radio selection.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Combo.Load(cbKeySize, OptionManager.Options.DefaultCertificateKeySize);

            txtCommonName.Text = OptionManager.Options.DefaultCertificateCommonName;

            DateTime today = DateTime.Today;

            dtValidFrom.Value = today.AddDays(-7);
            dtValidTo.Value = today.AddYears(10);

            SetControlStates();
        }

        /// <summary>
        /// Only the raw name text, without any added "cn=" prefix, and the key size are kept. The
        /// dates, password and store choice are not kept.
        /// </summary>
        private void SaveOptions()
        {
            OptionManager.Options.DefaultCertificateCommonName = txtCommonName.Text;
            OptionManager.Options.DefaultCertificateKeySize = Combo.GetValue<CertificateKeySize>(cbKeySize);
        }

        /// <summary>
        /// The certificate returned by InstallCertificate replaces the generated one. A null result
        /// skips the details dialog.
        /// </summary>
        private void SaveToCertificateStore()
        {
            var cert = GenerateCertificate();

            if (cert == null)
                return;

            cert = CertificateManager.InstallCertificate(cert, Combo.GetValue<StoreName>(cbStoreName), Combo.GetValue<StoreLocation>(cbStoreLocation));

            if (cert == null)
                return;

            ShowCertificateDetails(cert);
        }

        /// <summary>
        /// Validation runs before the file dialog, so invalid input never prompts for a path. The
        /// path is made absolute so that GetDirectoryName yields a folder to open after saving.
        /// </summary>
        private void SaveToFile()
        {
            if (!CanGenerate())
                return;

            var filePath = GuiHelper.SaveFile("PFX file (*.pfx)|*.pfx", null, null);

            if (string.IsNullOrEmpty(filePath))
                return;

            var cert = GenerateCertificate();

            filePath = Path.GetFullPath(filePath);

            if (cert == null)
                return;

            CertificateManager.SaveToPfx(cert, filePath, txtPassword.Password);

            FileManager.BrowseFolder(Path.GetDirectoryName(filePath));
        }

        /// <summary>
        /// The password box is enabled only for file output, and the store combos only for store
        /// output.
        /// </summary>
        private void SetControlStates()
        {
            txtPassword.Enabled = rbSaveToFilePFX.Checked;
            cbStoreName.Enabled = rbSaveToCertificateStore.Checked;
            cbStoreLocation.Enabled = rbSaveToCertificateStore.Checked;
        }

        /// <summary>
        /// Both radio buttons' CheckedChanged events use this overload.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// The details dialog gets the store location and name currently selected in the combos.
        /// </summary>
        private void ShowCertificateDetails(X509Certificate2 certificate)
        {
            using (var frmDetails = new FrmSelfSignedCertificateDetails { Certificate = certificate, CertStoreLocation = Combo.GetValue<StoreLocation>(cbStoreLocation), CertStoreName = Combo.GetValue<StoreName>(cbStoreName) })
            {
                frmDetails.ShowDialog();
            }
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            if (rbSaveToFilePFX.Checked)
                SaveToFile();
            else
                SaveToCertificateStore();
        }

        /// <summary>
        /// components owns the error provider, so disposing it releases that provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Save and Cancel carry DialogResult OK and Cancel. Save's Click runs butSave_Click, and
        /// Load and FormClosed are wired to the option handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbProperties = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.dtValidTo = new System.Windows.Forms.DateTimePicker();
            this.dtValidFrom = new System.Windows.Forms.DateTimePicker();
            this.cbKeySize = new System.Windows.Forms.ComboBox();
            this.txtCommonName = new System.Windows.Forms.TextBox();
            this.lblValidTo = new System.Windows.Forms.Label();
            this.lblValidFrom = new System.Windows.Forms.Label();
            this.lblKeySizeBits = new System.Windows.Forms.Label();
            this.lblCommonName = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbOptions = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.rbSaveToCertificateStore = new System.Windows.Forms.RadioButton();
            this.cbStoreName = new System.Windows.Forms.ComboBox();
            this.rbSaveToFilePFX = new System.Windows.Forms.RadioButton();
            this.lblStore = new System.Windows.Forms.Label();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.cbStoreLocation = new System.Windows.Forms.ComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butCancel = new System.Windows.Forms.Button();
            this.butSave = new System.Windows.Forms.Button();
            this.gbProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.gbOptions.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbProperties
            // 
            this.gbProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbProperties.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbProperties.Controls.Add(this.dtValidTo);
            this.gbProperties.Controls.Add(this.dtValidFrom);
            this.gbProperties.Controls.Add(this.cbKeySize);
            this.gbProperties.Controls.Add(this.txtCommonName);
            this.gbProperties.Controls.Add(this.lblValidTo);
            this.gbProperties.Controls.Add(this.lblValidFrom);
            this.gbProperties.Controls.Add(this.lblKeySizeBits);
            this.gbProperties.Controls.Add(this.lblCommonName);
            this.gbProperties.Location = new System.Drawing.Point(6, 64);
            this.gbProperties.Name = "gbProperties";
            this.gbProperties.Size = new System.Drawing.Size(565, 128);
            this.gbProperties.TabIndex = 1;
            this.gbProperties.Text = "Properties";
            // 
            // dtValidTo
            // 
            this.dtValidTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtValidTo.Location = new System.Drawing.Point(132, 94);
            this.dtValidTo.Name = "dtValidTo";
            this.dtValidTo.Size = new System.Drawing.Size(94, 21);
            this.dtValidTo.TabIndex = 4;
            // 
            // dtValidFrom
            // 
            this.dtValidFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtValidFrom.Location = new System.Drawing.Point(132, 67);
            this.dtValidFrom.Name = "dtValidFrom";
            this.dtValidFrom.Size = new System.Drawing.Size(94, 21);
            this.dtValidFrom.TabIndex = 4;
            // 
            // cbKeySize
            // 
            this.cbKeySize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKeySize.FormattingEnabled = true;
            this.cbKeySize.Items.AddRange(new object[] {
            "1024",
            "16384",
            "2048",
            "384",
            "4096",
            "512",
            "8192"});
            this.cbKeySize.Location = new System.Drawing.Point(132, 40);
            this.cbKeySize.Name = "cbKeySize";
            this.cbKeySize.Size = new System.Drawing.Size(94, 21);
            this.cbKeySize.TabIndex = 3;
            this.cbKeySize.Tag = "[Value]";
            // 
            // txtCommonName
            // 
            this.txtCommonName.Location = new System.Drawing.Point(132, 13);
            this.txtCommonName.Name = "txtCommonName";
            this.txtCommonName.Size = new System.Drawing.Size(335, 21);
            this.txtCommonName.TabIndex = 2;
            // 
            // lblValidTo
            // 
            this.lblValidTo.AutoSize = true;
            this.lblValidTo.Location = new System.Drawing.Point(26, 98);
            this.lblValidTo.Name = "lblValidTo";
            this.lblValidTo.Size = new System.Drawing.Size(42, 13);
            this.lblValidTo.TabIndex = 0;
            this.lblValidTo.Text = "Valid to";
            // 
            // lblValidFrom
            // 
            this.lblValidFrom.AutoSize = true;
            this.lblValidFrom.Location = new System.Drawing.Point(26, 71);
            this.lblValidFrom.Name = "lblValidFrom";
            this.lblValidFrom.Size = new System.Drawing.Size(54, 13);
            this.lblValidFrom.TabIndex = 0;
            this.lblValidFrom.Text = "Valid from";
            // 
            // lblKeySizeBits
            // 
            this.lblKeySizeBits.AutoSize = true;
            this.lblKeySizeBits.Location = new System.Drawing.Point(26, 44);
            this.lblKeySizeBits.Name = "lblKeySizeBits";
            this.lblKeySizeBits.Size = new System.Drawing.Size(74, 13);
            this.lblKeySizeBits.TabIndex = 0;
            this.lblKeySizeBits.Text = "Key size (bits)";
            // 
            // lblCommonName
            // 
            this.lblCommonName.AutoSize = true;
            this.lblCommonName.Location = new System.Drawing.Point(26, 17);
            this.lblCommonName.Name = "lblCommonName";
            this.lblCommonName.Size = new System.Drawing.Size(77, 13);
            this.lblCommonName.TabIndex = 0;
            this.lblCommonName.Text = "Common name";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // gbOptions
            // 
            this.gbOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOptions.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbOptions.Controls.Add(this.rbSaveToCertificateStore);
            this.gbOptions.Controls.Add(this.cbStoreName);
            this.gbOptions.Controls.Add(this.rbSaveToFilePFX);
            this.gbOptions.Controls.Add(this.lblStore);
            this.gbOptions.Controls.Add(this.txtPassword);
            this.gbOptions.Controls.Add(this.cbStoreLocation);
            this.gbOptions.Controls.Add(this.lblLocation);
            this.gbOptions.Controls.Add(this.lblPassword);
            this.gbOptions.Location = new System.Drawing.Point(6, 198);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(565, 169);
            this.gbOptions.TabIndex = 4;
            this.gbOptions.Text = "Options";
            // 
            // rbSaveToCertificateStore
            // 
            this.rbSaveToCertificateStore.AutoSize = true;
            this.rbSaveToCertificateStore.Location = new System.Drawing.Point(29, 67);
            this.rbSaveToCertificateStore.Name = "rbSaveToCertificateStore";
            this.rbSaveToCertificateStore.Size = new System.Drawing.Size(141, 17);
            this.rbSaveToCertificateStore.TabIndex = 10;
            this.rbSaveToCertificateStore.Text = "Save to certificate store";
            this.rbSaveToCertificateStore.UseVisualStyleBackColor = true;
            this.rbSaveToCertificateStore.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // cbStoreName
            // 
            this.cbStoreName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStoreName.FormattingEnabled = true;
            this.cbStoreName.Items.AddRange(new object[] {
            "CurrentUser",
            "LocalMachine"});
            this.cbStoreName.Location = new System.Drawing.Point(132, 124);
            this.cbStoreName.Name = "cbStoreName";
            this.cbStoreName.Size = new System.Drawing.Size(197, 21);
            this.cbStoreName.Sorted = true;
            this.cbStoreName.TabIndex = 1;
            this.cbStoreName.Tag = "[Value]";
            // 
            // rbSaveToFilePFX
            // 
            this.rbSaveToFilePFX.AutoSize = true;
            this.rbSaveToFilePFX.Checked = true;
            this.rbSaveToFilePFX.Location = new System.Drawing.Point(29, 12);
            this.rbSaveToFilePFX.Name = "rbSaveToFilePFX";
            this.rbSaveToFilePFX.Size = new System.Drawing.Size(106, 17);
            this.rbSaveToFilePFX.TabIndex = 9;
            this.rbSaveToFilePFX.TabStop = true;
            this.rbSaveToFilePFX.Text = "Save to file (pfx)";
            this.rbSaveToFilePFX.UseVisualStyleBackColor = true;
            this.rbSaveToFilePFX.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblStore
            // 
            this.lblStore.AutoSize = true;
            this.lblStore.Location = new System.Drawing.Point(55, 128);
            this.lblStore.Name = "lblStore";
            this.lblStore.Size = new System.Drawing.Size(33, 13);
            this.lblStore.TabIndex = 0;
            this.lblStore.Text = "Store";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(132, 38);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(197, 21);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // cbStoreLocation
            // 
            this.cbStoreLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStoreLocation.FormattingEnabled = true;
            this.cbStoreLocation.Location = new System.Drawing.Point(132, 94);
            this.cbStoreLocation.Name = "cbStoreLocation";
            this.cbStoreLocation.Size = new System.Drawing.Size(197, 21);
            this.cbStoreLocation.Sorted = true;
            this.cbStoreLocation.TabIndex = 1;
            this.cbStoreLocation.Tag = "[Value]";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(55, 98);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(47, 13);
            this.lblLocation.TabIndex = 0;
            this.lblLocation.Text = "Location";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(55, 41);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "Password";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.CertificateGeneratorLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(577, 61);
            this.freWizardHeader.SubTitle = "Enter the self signed certificate properties";
            this.freWizardHeader.TabIndex = 7;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Self Signed Certificate";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butSave);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 373);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(577, 38);
            this.horizontalPanel1.TabIndex = 8;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(490, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butSave
            // 
            this.butSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butSave.Location = new System.Drawing.Point(401, 7);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(83, 26);
            this.butSave.TabIndex = 0;
            this.butSave.Text = "Save";
            this.butSave.UseVisualStyleBackColor = true;
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // FrmSelfSignedCertificateGenerator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(577, 411);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.gbProperties);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmSelfSignedCertificateGenerator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pluralsight's Self-Cert";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.gbProperties.ResumeLayout(false);
            this.gbProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
