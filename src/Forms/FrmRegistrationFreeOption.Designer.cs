namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmRegistrationFreeOption
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.butOk = new System.Windows.Forms.Button();
            this.butCreateAFreeAccount = new System.Windows.Forms.LinkLabel();
            this.rbUseRDMORegistration = new System.Windows.Forms.RadioButton();
            this.butViewEnterpriseFeatures = new System.Windows.Forms.LinkLabel();
            this.rbUseSerial = new System.Windows.Forms.RadioButton();
            this.rbRegisterLater = new System.Windows.Forms.RadioButton();
            this.txtSerial = new System.Windows.Forms.MaskedTextBox();
            this.lblSerial2 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butCloseApplication = new System.Windows.Forms.Button();
            this.tpApplication = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.chkKeepMeInformed = new System.Windows.Forms.CheckBox();
            this.lblDaysLeft = new System.Windows.Forms.Label();
            this.lblKeepMeInformed = new System.Windows.Forms.Label();
            this.pictApplication = new System.Windows.Forms.PictureBox();
            this.horizontalPanel.SuspendLayout();
            this.tpApplication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictApplication)).BeginInit();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(483, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(108, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCreateAFreeAccount
            // 
            this.butCreateAFreeAccount.AutoSize = true;
            this.butCreateAFreeAccount.Location = new System.Drawing.Point(450, 28);
            this.butCreateAFreeAccount.Name = "butCreateAFreeAccount";
            this.butCreateAFreeAccount.Size = new System.Drawing.Size(113, 13);
            this.butCreateAFreeAccount.TabIndex = 16;
            this.butCreateAFreeAccount.TabStop = true;
            this.butCreateAFreeAccount.Text = "Create a free account";
            this.butCreateAFreeAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butCreateAnAccount_LinkClicked);
            // 
            // rbUseRDMORegistration
            // 
            this.rbUseRDMORegistration.AutoSize = true;
            this.rbUseRDMORegistration.Checked = true;
            this.rbUseRDMORegistration.Location = new System.Drawing.Point(85, 26);
            this.rbUseRDMORegistration.Name = "rbUseRDMORegistration";
            this.rbUseRDMORegistration.Size = new System.Drawing.Size(286, 17);
            this.rbUseRDMORegistration.TabIndex = 15;
            this.rbUseRDMORegistration.TabStop = true;
            this.rbUseRDMORegistration.Text = "Use registration from Remote Desktop Manager Online";
            this.rbUseRDMORegistration.UseVisualStyleBackColor = true;
            // 
            // butViewEnterpriseFeatures
            // 
            this.butViewEnterpriseFeatures.ActiveLinkColor = System.Drawing.Color.Blue;
            this.butViewEnterpriseFeatures.AutoSize = true;
            this.butViewEnterpriseFeatures.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butViewEnterpriseFeatures.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.butViewEnterpriseFeatures.LinkColor = System.Drawing.Color.Blue;
            this.butViewEnterpriseFeatures.Location = new System.Drawing.Point(16, 12);
            this.butViewEnterpriseFeatures.Name = "butViewEnterpriseFeatures";
            this.butViewEnterpriseFeatures.Size = new System.Drawing.Size(152, 15);
            this.butViewEnterpriseFeatures.TabIndex = 1;
            this.butViewEnterpriseFeatures.TabStop = true;
            this.butViewEnterpriseFeatures.Text = "View the Enterprise features";
            this.butViewEnterpriseFeatures.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llViewEnterpriseFeatures_LinkClicked);
            // 
            // rbUseSerial
            // 
            this.rbUseSerial.AutoSize = true;
            this.rbUseSerial.Location = new System.Drawing.Point(85, 60);
            this.rbUseSerial.Name = "rbUseSerial";
            this.rbUseSerial.Size = new System.Drawing.Size(110, 17);
            this.rbUseSerial.TabIndex = 8;
            this.rbUseSerial.Text = "Use serial number";
            this.rbUseSerial.UseVisualStyleBackColor = true;
            this.rbUseSerial.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // rbRegisterLater
            // 
            this.rbRegisterLater.AutoSize = true;
            this.rbRegisterLater.Location = new System.Drawing.Point(85, 146);
            this.rbRegisterLater.Name = "rbRegisterLater";
            this.rbRegisterLater.Size = new System.Drawing.Size(90, 17);
            this.rbRegisterLater.TabIndex = 0;
            this.rbRegisterLater.Text = "Register later";
            this.rbRegisterLater.UseVisualStyleBackColor = true;
            this.rbRegisterLater.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // txtSerial
            // 
            this.txtSerial.AsciiOnly = true;
            this.txtSerial.Location = new System.Drawing.Point(202, 109);
            this.txtSerial.Mask = "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(213, 21);
            this.txtSerial.TabIndex = 14;
            // 
            // lblSerial2
            // 
            this.lblSerial2.AutoSize = true;
            this.lblSerial2.Location = new System.Drawing.Point(115, 112);
            this.lblSerial2.Name = "lblSerial2";
            this.lblSerial2.Size = new System.Drawing.Size(33, 13);
            this.lblSerial2.TabIndex = 13;
            this.lblSerial2.Text = "Serial";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(202, 82);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(213, 21);
            this.txtName.TabIndex = 10;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(115, 85);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(34, 13);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "Name";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardRegisterVersionLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(595, 61);
            this.freWizardHeader.SubTitle = "Enter your name and registration code if required";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Register the application";
            // 
            // horizontalPanel
            // 
            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.butCloseApplication);
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butViewEnterpriseFeatures);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 353);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(595, 38);
            this.horizontalPanel.TabIndex = 2;
            // 
            // butCloseApplication
            // 
            this.butCloseApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCloseApplication.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCloseApplication.Location = new System.Drawing.Point(333, 6);
            this.butCloseApplication.Name = "butCloseApplication";
            this.butCloseApplication.Size = new System.Drawing.Size(144, 26);
            this.butCloseApplication.TabIndex = 2;
            this.butCloseApplication.Text = "Close Application";
            this.butCloseApplication.UseVisualStyleBackColor = true;
            // 
            // tpApplication
            // 
            this.tpApplication.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tpApplication.Controls.Add(this.chkKeepMeInformed);
            this.tpApplication.Controls.Add(this.lblDaysLeft);
            this.tpApplication.Controls.Add(this.lblKeepMeInformed);
            this.tpApplication.Controls.Add(this.pictApplication);
            this.tpApplication.Controls.Add(this.rbRegisterLater);
            this.tpApplication.Controls.Add(this.lblName);
            this.tpApplication.Controls.Add(this.txtName);
            this.tpApplication.Controls.Add(this.butCreateAFreeAccount);
            this.tpApplication.Controls.Add(this.lblSerial2);
            this.tpApplication.Controls.Add(this.rbUseRDMORegistration);
            this.tpApplication.Controls.Add(this.txtSerial);
            this.tpApplication.Controls.Add(this.rbUseSerial);
            this.tpApplication.Location = new System.Drawing.Point(2, 65);
            this.tpApplication.Name = "tpApplication";
            this.tpApplication.Padding = new System.Windows.Forms.Padding(3);
            this.tpApplication.Size = new System.Drawing.Size(589, 283);
            this.tpApplication.TabIndex = 0;
            this.tpApplication.Text = "Application";
            // 
            // chkKeepMeInformed
            // 
            this.chkKeepMeInformed.AutoSize = true;
            this.chkKeepMeInformed.Checked = true;
            this.chkKeepMeInformed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKeepMeInformed.Location = new System.Drawing.Point(427, 112);
            this.chkKeepMeInformed.Name = "chkKeepMeInformed";
            this.chkKeepMeInformed.Size = new System.Drawing.Size(15, 14);
            this.chkKeepMeInformed.TabIndex = 33;
            this.chkKeepMeInformed.UseVisualStyleBackColor = true;
            // 
            // lblDaysLeft
            // 
            this.lblDaysLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDaysLeft.AutoSize = true;
            this.lblDaysLeft.BackColor = System.Drawing.Color.Transparent;
            this.lblDaysLeft.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDaysLeft.ForeColor = System.Drawing.Color.Black;
            this.lblDaysLeft.Location = new System.Drawing.Point(82, 244);
            this.lblDaysLeft.Name = "lblDaysLeft";
            this.lblDaysLeft.Size = new System.Drawing.Size(177, 13);
            this.lblDaysLeft.TabIndex = 38;
            this.lblDaysLeft.Tag = "[Value]";
            this.lblDaysLeft.Text = "You have 30 days left to register.";
            this.lblDaysLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKeepMeInformed
            // 
            this.lblKeepMeInformed.AutoSize = true;
            this.lblKeepMeInformed.Location = new System.Drawing.Point(443, 112);
            this.lblKeepMeInformed.Name = "lblKeepMeInformed";
            this.lblKeepMeInformed.Size = new System.Drawing.Size(120, 13);
            this.lblKeepMeInformed.TabIndex = 34;
            this.lblKeepMeInformed.Text = "Subscribe to newsletter";
            // 
            // pictApplication
            // 
            this.pictApplication.Location = new System.Drawing.Point(16, 16);
            this.pictApplication.Name = "pictApplication";
            this.pictApplication.Size = new System.Drawing.Size(48, 48);
            this.pictApplication.TabIndex = 37;
            this.pictApplication.TabStop = false;
            // 
            // FrmRegistrationFreeOption
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(595, 391);
            this.Controls.Add(this.tpApplication);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegistrationFreeOption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmRegistration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRegistrationFreeOption_FormClosing);
            this.horizontalPanel.ResumeLayout(false);
            this.horizontalPanel.PerformLayout();
            this.tpApplication.ResumeLayout(false);
            this.tpApplication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictApplication)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Label lblSerial2;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.MaskedTextBox txtSerial;
        private System.Windows.Forms.RadioButton rbRegisterLater;
        private System.Windows.Forms.RadioButton rbUseSerial;
        private System.Windows.Forms.LinkLabel butViewEnterpriseFeatures;
        private System.Windows.Forms.LinkLabel butCreateAFreeAccount;
        private System.Windows.Forms.RadioButton rbUseRDMORegistration;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel tpApplication;
        private System.Windows.Forms.PictureBox pictApplication;
        private System.Windows.Forms.Button butCloseApplication;
        private System.Windows.Forms.Label lblDaysLeft;
        private System.Windows.Forms.CheckBox chkKeepMeInformed;
        private System.Windows.Forms.Label lblKeepMeInformed;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
