namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmSSHKeyGenerator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.freWizardHeaderSSHKeyGenerator = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.gbOptions = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.butGenerate = new System.Windows.Forms.Button();
            this.cbBits = new System.Windows.Forms.ComboBox();
            this.lblKeySize = new System.Windows.Forms.Label();
            this.rbDSA = new System.Windows.Forms.RadioButton();
            this.rbRSA = new System.Windows.Forms.RadioButton();
            this.lblKeyAlgorithm = new System.Windows.Forms.Label();
            this.gbKey = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.txtFingerprint2 = new System.Windows.Forms.TextBox();
            this.lblSHA1Fingerprint = new System.Windows.Forms.Label();
            this.butLoadPrivateKey = new System.Windows.Forms.Button();
            this.butSavePrivateKey = new System.Windows.Forms.Button();
            this.butSavePublicKey = new System.Windows.Forms.Button();
            this.txtFingerprint = new System.Windows.Forms.TextBox();
            this.lblMD5Fingerprint = new System.Windows.Forms.Label();
            this.txtOpenSsh = new System.Windows.Forms.TextBox();
            this.lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile = new System.Windows.Forms.Label();
            this.lblPassphrase = new System.Windows.Forms.Label();
            this.lblConfirmPassphrase = new System.Windows.Forms.Label();
            this.txtPassphrase = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtConfirmPassphrase = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.lblEnterpriseOnly = new Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel();
            this.butClose = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gbOptions.SuspendLayout();
            this.gbKey.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // freWizardHeaderSSHKeyGenerator
            // 
            this.freWizardHeaderSSHKeyGenerator.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeaderSSHKeyGenerator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeaderSSHKeyGenerator.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeaderSSHKeyGenerator.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeaderSSHKeyGenerator.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSSHGeneratorLarge;
            this.freWizardHeaderSSHKeyGenerator.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeaderSSHKeyGenerator.Name = "freWizardHeaderSSHKeyGenerator";
            this.freWizardHeaderSSHKeyGenerator.Size = new System.Drawing.Size(621, 61);
            this.freWizardHeaderSSHKeyGenerator.SubTitle = "Manage your private keys";
            this.freWizardHeaderSSHKeyGenerator.TabIndex = 1;
            this.freWizardHeaderSSHKeyGenerator.TabStop = false;
            this.freWizardHeaderSSHKeyGenerator.Title = "SSH Key Generator";
            // 
            // gbOptions
            // 
            this.gbOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOptions.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbOptions.Controls.Add(this.txtComment);
            this.gbOptions.Controls.Add(this.lblComment);
            this.gbOptions.Controls.Add(this.butGenerate);
            this.gbOptions.Controls.Add(this.cbBits);
            this.gbOptions.Controls.Add(this.lblKeySize);
            this.gbOptions.Controls.Add(this.rbDSA);
            this.gbOptions.Controls.Add(this.rbRSA);
            this.gbOptions.Controls.Add(this.lblKeyAlgorithm);
            this.gbOptions.Location = new System.Drawing.Point(6, 63);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(609, 95);
            this.gbOptions.TabIndex = 2;
            this.gbOptions.Text = "Options";
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(136, 67);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(322, 21);
            this.txtComment.TabIndex = 14;
            this.txtComment.Text = "username@hostname";
            this.toolTip.SetToolTip(this.txtComment, "This is included in the key, but not mandatory.");
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(8, 71);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(52, 13);
            this.lblComment.TabIndex = 13;
            this.lblComment.Text = "Comment";
            // 
            // butGenerate
            // 
            this.butGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butGenerate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butGenerate.Location = new System.Drawing.Point(525, 64);
            this.butGenerate.Name = "butGenerate";
            this.butGenerate.Size = new System.Drawing.Size(75, 26);
            this.butGenerate.TabIndex = 5;
            this.butGenerate.Text = "&Generate";
            this.butGenerate.Click += new System.EventHandler(this.butGenerate_Click);
            // 
            // cbBits
            // 
            this.cbBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBits.Items.AddRange(new object[] {
            "512",
            "1024",
            "2048",
            "4096"});
            this.cbBits.Location = new System.Drawing.Point(136, 37);
            this.cbBits.Name = "cbBits";
            this.cbBits.Size = new System.Drawing.Size(96, 21);
            this.cbBits.TabIndex = 4;
            this.cbBits.Tag = "[Value]";
            // 
            // lblKeySize
            // 
            this.lblKeySize.AutoSize = true;
            this.lblKeySize.Location = new System.Drawing.Point(8, 41);
            this.lblKeySize.Name = "lblKeySize";
            this.lblKeySize.Size = new System.Drawing.Size(46, 13);
            this.lblKeySize.TabIndex = 3;
            this.lblKeySize.Text = "Key size";
            this.lblKeySize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbDSA
            // 
            this.rbDSA.AutoSize = true;
            this.rbDSA.Location = new System.Drawing.Point(245, 10);
            this.rbDSA.Name = "rbDSA";
            this.rbDSA.Size = new System.Drawing.Size(48, 17);
            this.rbDSA.TabIndex = 2;
            this.rbDSA.Text = "DSA";
            this.rbDSA.CheckedChanged += new System.EventHandler(this.rbRSA_CheckedChanged);
            // 
            // rbRSA
            // 
            this.rbRSA.AutoSize = true;
            this.rbRSA.Checked = true;
            this.rbRSA.Location = new System.Drawing.Point(136, 10);
            this.rbRSA.Name = "rbRSA";
            this.rbRSA.Size = new System.Drawing.Size(49, 17);
            this.rbRSA.TabIndex = 1;
            this.rbRSA.TabStop = true;
            this.rbRSA.Text = "RSA";
            this.rbRSA.CheckedChanged += new System.EventHandler(this.rbRSA_CheckedChanged);
            // 
            // lblKeyAlgorithm
            // 
            this.lblKeyAlgorithm.AutoSize = true;
            this.lblKeyAlgorithm.Location = new System.Drawing.Point(8, 13);
            this.lblKeyAlgorithm.Name = "lblKeyAlgorithm";
            this.lblKeyAlgorithm.Size = new System.Drawing.Size(72, 13);
            this.lblKeyAlgorithm.TabIndex = 0;
            this.lblKeyAlgorithm.Text = "Key algorithm";
            this.lblKeyAlgorithm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbKey
            // 
            this.gbKey.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbKey.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbKey.Controls.Add(this.txtFingerprint2);
            this.gbKey.Controls.Add(this.lblSHA1Fingerprint);
            this.gbKey.Controls.Add(this.butLoadPrivateKey);
            this.gbKey.Controls.Add(this.butSavePrivateKey);
            this.gbKey.Controls.Add(this.butSavePublicKey);
            this.gbKey.Controls.Add(this.txtFingerprint);
            this.gbKey.Controls.Add(this.lblMD5Fingerprint);
            this.gbKey.Controls.Add(this.txtOpenSsh);
            this.gbKey.Controls.Add(this.lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile);
            this.gbKey.Controls.Add(this.lblPassphrase);
            this.gbKey.Controls.Add(this.lblConfirmPassphrase);
            this.gbKey.Controls.Add(this.txtPassphrase);
            this.gbKey.Controls.Add(this.txtConfirmPassphrase);
            this.gbKey.Location = new System.Drawing.Point(6, 161);
            this.gbKey.Name = "gbKey";
            this.gbKey.Size = new System.Drawing.Size(609, 250);
            this.gbKey.TabIndex = 3;
            this.gbKey.Text = "Key";
            // 
            // txtFingerprint2
            // 
            this.txtFingerprint2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFingerprint2.Location = new System.Drawing.Point(136, 126);
            this.txtFingerprint2.Name = "txtFingerprint2";
            this.txtFingerprint2.ReadOnly = true;
            this.txtFingerprint2.Size = new System.Drawing.Size(464, 21);
            this.txtFingerprint2.TabIndex = 12;
            // 
            // lblSHA1Fingerprint
            // 
            this.lblSHA1Fingerprint.AutoSize = true;
            this.lblSHA1Fingerprint.Location = new System.Drawing.Point(7, 130);
            this.lblSHA1Fingerprint.Name = "lblSHA1Fingerprint";
            this.lblSHA1Fingerprint.Size = new System.Drawing.Size(92, 13);
            this.lblSHA1Fingerprint.TabIndex = 11;
            this.lblSHA1Fingerprint.Text = "SHA-1 Fingerprint";
            // 
            // butLoadPrivateKey
            // 
            this.butLoadPrivateKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butLoadPrivateKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butLoadPrivateKey.Location = new System.Drawing.Point(8, 211);
            this.butLoadPrivateKey.Name = "butLoadPrivateKey";
            this.butLoadPrivateKey.Size = new System.Drawing.Size(112, 32);
            this.butLoadPrivateKey.TabIndex = 8;
            this.butLoadPrivateKey.Text = "Load private key...";
            this.butLoadPrivateKey.Click += new System.EventHandler(this.butLoadPrivateKey_Click);
            // 
            // butSavePrivateKey
            // 
            this.butSavePrivateKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.butSavePrivateKey.Enabled = false;
            this.butSavePrivateKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butSavePrivateKey.Location = new System.Drawing.Point(485, 211);
            this.butSavePrivateKey.Name = "butSavePrivateKey";
            this.butSavePrivateKey.Size = new System.Drawing.Size(115, 32);
            this.butSavePrivateKey.TabIndex = 10;
            this.butSavePrivateKey.Text = "&Save private key...";
            this.butSavePrivateKey.Click += new System.EventHandler(this.butSavePrivateKey_Click);
            // 
            // butSavePublicKey
            // 
            this.butSavePublicKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.butSavePublicKey.Enabled = false;
            this.butSavePublicKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butSavePublicKey.Location = new System.Drawing.Point(365, 211);
            this.butSavePublicKey.Name = "butSavePublicKey";
            this.butSavePublicKey.Size = new System.Drawing.Size(115, 32);
            this.butSavePublicKey.TabIndex = 9;
            this.butSavePublicKey.Text = "&Save public key...";
            this.butSavePublicKey.Click += new System.EventHandler(this.butSavePublicKey_Click);
            // 
            // txtFingerprint
            // 
            this.txtFingerprint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFingerprint.Location = new System.Drawing.Point(136, 99);
            this.txtFingerprint.Name = "txtFingerprint";
            this.txtFingerprint.ReadOnly = true;
            this.txtFingerprint.Size = new System.Drawing.Size(464, 21);
            this.txtFingerprint.TabIndex = 3;
            // 
            // lblMD5Fingerprint
            // 
            this.lblMD5Fingerprint.AutoSize = true;
            this.lblMD5Fingerprint.Location = new System.Drawing.Point(7, 103);
            this.lblMD5Fingerprint.Name = "lblMD5Fingerprint";
            this.lblMD5Fingerprint.Size = new System.Drawing.Size(83, 13);
            this.lblMD5Fingerprint.TabIndex = 2;
            this.lblMD5Fingerprint.Text = "MD5 Fingerprint";
            // 
            // txtOpenSsh
            // 
            this.txtOpenSsh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOpenSsh.Location = new System.Drawing.Point(10, 26);
            this.txtOpenSsh.Multiline = true;
            this.txtOpenSsh.Name = "txtOpenSsh";
            this.txtOpenSsh.ReadOnly = true;
            this.txtOpenSsh.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOpenSsh.Size = new System.Drawing.Size(593, 63);
            this.txtOpenSsh.TabIndex = 1;
            // 
            // lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile
            // 
            this.lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile.AutoSize = true;
            this.lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile.Location = new System.Drawing.Point(8, 9);
            this.lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile.Name = "lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile";
            this.lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile.Size = new System.Drawing.Size(261, 13);
            this.lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile.TabIndex = 0;
            this.lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile.Text = "You can add this into OpenSSH\'s authorized_keys file";
            // 
            // lblPassphrase
            // 
            this.lblPassphrase.AutoSize = true;
            this.lblPassphrase.Location = new System.Drawing.Point(7, 157);
            this.lblPassphrase.Name = "lblPassphrase";
            this.lblPassphrase.Size = new System.Drawing.Size(62, 13);
            this.lblPassphrase.TabIndex = 4;
            this.lblPassphrase.Text = "Passphrase";
            // 
            // lblConfirmPassphrase
            // 
            this.lblConfirmPassphrase.AutoSize = true;
            this.lblConfirmPassphrase.Location = new System.Drawing.Point(7, 184);
            this.lblConfirmPassphrase.Name = "lblConfirmPassphrase";
            this.lblConfirmPassphrase.Size = new System.Drawing.Size(102, 13);
            this.lblConfirmPassphrase.TabIndex = 6;
            this.lblConfirmPassphrase.Text = "Confirm passphrase";
            // 
            // txtPassphrase
            // 
            this.txtPassphrase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassphrase.Location = new System.Drawing.Point(136, 153);
            this.txtPassphrase.Name = "txtPassphrase";
            this.txtPassphrase.PasswordChar = '*';
            this.txtPassphrase.Size = new System.Drawing.Size(464, 21);
            this.txtPassphrase.TabIndex = 5;
            this.txtPassphrase.UseSystemPasswordChar = true;
            // 
            // txtConfirmPassphrase
            // 
            this.txtConfirmPassphrase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfirmPassphrase.Location = new System.Drawing.Point(136, 180);
            this.txtConfirmPassphrase.Name = "txtConfirmPassphrase";
            this.txtConfirmPassphrase.PasswordChar = '*';
            this.txtConfirmPassphrase.Size = new System.Drawing.Size(464, 21);
            this.txtConfirmPassphrase.TabIndex = 7;
            this.txtConfirmPassphrase.UseSystemPasswordChar = true;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.lblEnterpriseOnly);
            this.horizontalPanel1.Controls.Add(this.butClose);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 417);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(621, 38);
            this.horizontalPanel1.TabIndex = 11;
            // 
            // lblEnterpriseOnly
            // 
            this.lblEnterpriseOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnterpriseOnly.AutoSize = true;
            this.lblEnterpriseOnly.ForeColor = System.Drawing.Color.Red;
            this.lblEnterpriseOnly.Location = new System.Drawing.Point(243, 12);
            this.lblEnterpriseOnly.Name = "lblEnterpriseOnly";
            this.lblEnterpriseOnly.Size = new System.Drawing.Size(209, 15);
            this.lblEnterpriseOnly.TabIndex = 65;
            this.lblEnterpriseOnly.Text = "Only available in the Enterprise Edition";
            // 
            // butClose
            // 
            this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butClose.Location = new System.Drawing.Point(530, 7);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(83, 26);
            this.butClose.TabIndex = 1;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // FrmSSHKeyGenerator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(621, 455);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.gbKey);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.freWizardHeaderSSHKeyGenerator);
            this.Name = "FrmSSHKeyGenerator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmSSHKeyGenerator_Load);
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.gbKey.ResumeLayout(false);
            this.gbKey.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        Daldevel.RemoteDesktopManager.Controls.OfficePanel gbOptions;
        System.Windows.Forms.Button butGenerate;
        System.Windows.Forms.ComboBox cbBits;
        System.Windows.Forms.Label lblKeySize;
        System.Windows.Forms.RadioButton rbDSA;
        System.Windows.Forms.RadioButton rbRSA;
        System.Windows.Forms.Label lblKeyAlgorithm;
        Daldevel.RemoteDesktopManager.Controls.OfficePanel gbKey;
        System.Windows.Forms.TextBox txtFingerprint2;
        System.Windows.Forms.Label lblSHA1Fingerprint;
        System.Windows.Forms.Button butLoadPrivateKey;
        System.Windows.Forms.Button butSavePrivateKey;
        System.Windows.Forms.Button butSavePublicKey;
        System.Windows.Forms.TextBox txtFingerprint;
        System.Windows.Forms.Label lblMD5Fingerprint;
        System.Windows.Forms.TextBox txtOpenSsh;
        System.Windows.Forms.Label lblYouCanAddThisIntoOpenSSHAuthorizedKeysFile;
        System.Windows.Forms.Label lblPassphrase;
        System.Windows.Forms.Label lblConfirmPassphrase;
        Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassphrase;
        Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtConfirmPassphrase;
        Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        System.Windows.Forms.Button butClose;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel lblEnterpriseOnly;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.ToolTip toolTip;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeaderSSHKeyGenerator;
    }
}
