namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    partial class FrmRDMOBackupSubscription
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.gbSubscription = new System.Windows.Forms.GroupBox();
            this.butApply = new System.Windows.Forms.Button();
            this.imSerialOk = new System.Windows.Forms.PictureBox();
            this.lblSubscriptionEndValue = new System.Windows.Forms.Label();
            this.lblSubscriptionPlanValue = new System.Windows.Forms.Label();
            this.butBuy = new System.Windows.Forms.LinkLabel();
            this.butSubscriptionPricing = new System.Windows.Forms.LinkLabel();
            this.lblSubscriptionEnd = new System.Windows.Forms.Label();
            this.txtSerial = new System.Windows.Forms.MaskedTextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.lblPlan = new System.Windows.Forms.Label();
            this.butLogin = new System.Windows.Forms.LinkLabel();
            this.butCreateAFreeAccount = new System.Windows.Forms.LinkLabel();
            this.gbRemoteDesktopManagerOnline = new System.Windows.Forms.GroupBox();
            this.lblLoggedUserName = new System.Windows.Forms.Label();
            this.imConnected = new System.Windows.Forms.PictureBox();
            this.butLogOff = new System.Windows.Forms.LinkLabel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.imBackupNamePresent = new System.Windows.Forms.PictureBox();
            this.butSelectBackupName = new System.Windows.Forms.Button();
            this.txtBackupName = new System.Windows.Forms.TextBox();
            this.lblBackupName = new System.Windows.Forms.Label();
            this.butDefaultBackupName = new System.Windows.Forms.LinkLabel();
            this.horizontalPanel1.SuspendLayout();
            this.gbSubscription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imSerialOk)).BeginInit();
            this.gbRemoteDesktopManagerOnline.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imConnected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.gbSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imBackupNamePresent)).BeginInit();
            this.SuspendLayout();
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RDMOBackup48x48;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(584, 61);
            this.freWizardHeader1.SubTitle = "Subscription management";
            this.freWizardHeader1.TabIndex = 1;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Remote Desktop Manager Online Backup";
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(419, 8);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 6;
            this.butOk.Text = "&OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(500, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 8;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 369);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(584, 38);
            this.horizontalPanel1.TabIndex = 11;
            // 
            // gbSubscription
            // 
            this.gbSubscription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSubscription.Controls.Add(this.butApply);
            this.gbSubscription.Controls.Add(this.imSerialOk);
            this.gbSubscription.Controls.Add(this.lblSubscriptionEndValue);
            this.gbSubscription.Controls.Add(this.lblSubscriptionPlanValue);
            this.gbSubscription.Controls.Add(this.butBuy);
            this.gbSubscription.Controls.Add(this.butSubscriptionPricing);
            this.gbSubscription.Controls.Add(this.lblSubscriptionEnd);
            this.gbSubscription.Controls.Add(this.txtSerial);
            this.gbSubscription.Controls.Add(this.lblSerial);
            this.gbSubscription.Controls.Add(this.lblPlan);
            this.gbSubscription.Location = new System.Drawing.Point(7, 138);
            this.gbSubscription.Name = "gbSubscription";
            this.gbSubscription.Size = new System.Drawing.Size(571, 128);
            this.gbSubscription.TabIndex = 12;
            this.gbSubscription.TabStop = false;
            this.gbSubscription.Text = "Subscription";
            // 
            // butApply
            // 
            this.butApply.Location = new System.Drawing.Point(282, 25);
            this.butApply.Name = "butApply";
            this.butApply.Size = new System.Drawing.Size(88, 26);
            this.butApply.TabIndex = 32;
            this.butApply.Text = "Apply";
            this.butApply.UseVisualStyleBackColor = true;
            this.butApply.Click += new System.EventHandler(this.butApply_Click);
            // 
            // imSerialOk
            // 
            this.imSerialOk.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.StatusSuccessSmall;
            this.imSerialOk.InitialImage = null;
            this.imSerialOk.Location = new System.Drawing.Point(440, 13);
            this.imSerialOk.Name = "imSerialOk";
            this.imSerialOk.Size = new System.Drawing.Size(25, 25);
            this.imSerialOk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imSerialOk.TabIndex = 25;
            this.imSerialOk.TabStop = false;
            // 
            // lblSubscriptionEndValue
            // 
            this.lblSubscriptionEndValue.ForeColor = System.Drawing.Color.Navy;
            this.lblSubscriptionEndValue.Location = new System.Drawing.Point(181, 91);
            this.lblSubscriptionEndValue.Name = "lblSubscriptionEndValue";
            this.lblSubscriptionEndValue.Size = new System.Drawing.Size(95, 15);
            this.lblSubscriptionEndValue.TabIndex = 20;
            this.lblSubscriptionEndValue.Text = "Subscription end";
            // 
            // lblSubscriptionPlanValue
            // 
            this.lblSubscriptionPlanValue.ForeColor = System.Drawing.Color.Navy;
            this.lblSubscriptionPlanValue.Location = new System.Drawing.Point(181, 63);
            this.lblSubscriptionPlanValue.Name = "lblSubscriptionPlanValue";
            this.lblSubscriptionPlanValue.Size = new System.Drawing.Size(95, 15);
            this.lblSubscriptionPlanValue.TabIndex = 21;
            this.lblSubscriptionPlanValue.Text = "Plan";
            // 
            // butBuy
            // 
            this.butBuy.AutoSize = true;
            this.butBuy.Location = new System.Drawing.Point(309, 92);
            this.butBuy.Name = "butBuy";
            this.butBuy.Size = new System.Drawing.Size(25, 13);
            this.butBuy.TabIndex = 19;
            this.butBuy.TabStop = true;
            this.butBuy.Text = "Buy";
            this.butBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butBuy_LinkClicked);
            // 
            // butSubscriptionPricing
            // 
            this.butSubscriptionPricing.AutoSize = true;
            this.butSubscriptionPricing.Location = new System.Drawing.Point(309, 67);
            this.butSubscriptionPricing.Name = "butSubscriptionPricing";
            this.butSubscriptionPricing.Size = new System.Drawing.Size(99, 13);
            this.butSubscriptionPricing.TabIndex = 16;
            this.butSubscriptionPricing.TabStop = true;
            this.butSubscriptionPricing.Text = "Subscription pricing";
            this.butSubscriptionPricing.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butSubscriptionPricing_LinkClicked);
            // 
            // lblSubscriptionEnd
            // 
            this.lblSubscriptionEnd.ForeColor = System.Drawing.Color.Navy;
            this.lblSubscriptionEnd.Location = new System.Drawing.Point(77, 91);
            this.lblSubscriptionEnd.Name = "lblSubscriptionEnd";
            this.lblSubscriptionEnd.Size = new System.Drawing.Size(95, 15);
            this.lblSubscriptionEnd.TabIndex = 9;
            this.lblSubscriptionEnd.Text = "Subscription end";
            // 
            // txtSerial
            // 
            this.txtSerial.AsciiOnly = true;
            this.txtSerial.Location = new System.Drawing.Point(77, 29);
            this.txtSerial.Mask = "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(199, 21);
            this.txtSerial.TabIndex = 14;
            this.txtSerial.TextChanged += new System.EventHandler(this.txtSerial_TextChanged);
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(16, 33);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(33, 13);
            this.lblSerial.TabIndex = 13;
            this.lblSerial.Text = "Serial";
            // 
            // lblPlan
            // 
            this.lblPlan.ForeColor = System.Drawing.Color.Navy;
            this.lblPlan.Location = new System.Drawing.Point(77, 63);
            this.lblPlan.Name = "lblPlan";
            this.lblPlan.Size = new System.Drawing.Size(95, 15);
            this.lblPlan.TabIndex = 17;
            this.lblPlan.Text = "Plan";
            // 
            // butLogin
            // 
            this.butLogin.AutoSize = true;
            this.butLogin.Location = new System.Drawing.Point(74, 27);
            this.butLogin.Name = "butLogin";
            this.butLogin.Size = new System.Drawing.Size(32, 13);
            this.butLogin.TabIndex = 18;
            this.butLogin.TabStop = true;
            this.butLogin.Text = "Login";
            this.butLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butLogin_LinkClicked);
            // 
            // butCreateAFreeAccount
            // 
            this.butCreateAFreeAccount.AutoSize = true;
            this.butCreateAFreeAccount.Location = new System.Drawing.Point(163, 27);
            this.butCreateAFreeAccount.Name = "butCreateAFreeAccount";
            this.butCreateAFreeAccount.Size = new System.Drawing.Size(113, 13);
            this.butCreateAFreeAccount.TabIndex = 15;
            this.butCreateAFreeAccount.TabStop = true;
            this.butCreateAFreeAccount.Text = "Create a free account";
            this.butCreateAFreeAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butCreateAnAccount_LinkClicked);
            // 
            // gbRemoteDesktopManagerOnline
            // 
            this.gbRemoteDesktopManagerOnline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbRemoteDesktopManagerOnline.Controls.Add(this.lblLoggedUserName);
            this.gbRemoteDesktopManagerOnline.Controls.Add(this.imConnected);
            this.gbRemoteDesktopManagerOnline.Controls.Add(this.butLogOff);
            this.gbRemoteDesktopManagerOnline.Controls.Add(this.pictureBox);
            this.gbRemoteDesktopManagerOnline.Controls.Add(this.butLogin);
            this.gbRemoteDesktopManagerOnline.Controls.Add(this.butCreateAFreeAccount);
            this.gbRemoteDesktopManagerOnline.Location = new System.Drawing.Point(7, 63);
            this.gbRemoteDesktopManagerOnline.Name = "gbRemoteDesktopManagerOnline";
            this.gbRemoteDesktopManagerOnline.Size = new System.Drawing.Size(571, 71);
            this.gbRemoteDesktopManagerOnline.TabIndex = 13;
            this.gbRemoteDesktopManagerOnline.TabStop = false;
            this.gbRemoteDesktopManagerOnline.Text = "Remote Desktop Manager Online";
            // 
            // lblLoggedUserName
            // 
            this.lblLoggedUserName.AutoSize = true;
            this.lblLoggedUserName.Location = new System.Drawing.Point(80, 50);
            this.lblLoggedUserName.Name = "lblLoggedUserName";
            this.lblLoggedUserName.Size = new System.Drawing.Size(66, 13);
            this.lblLoggedUserName.TabIndex = 25;
            this.lblLoggedUserName.Tag = "[Value]";
            this.lblLoggedUserName.Text = "???@???.???";
            // 
            // imConnected
            // 
            this.imConnected.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.StatusSuccessSmall;
            this.imConnected.InitialImage = null;
            this.imConnected.Location = new System.Drawing.Point(440, 15);
            this.imConnected.Name = "imConnected";
            this.imConnected.Size = new System.Drawing.Size(25, 25);
            this.imConnected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imConnected.TabIndex = 24;
            this.imConnected.TabStop = false;
            // 
            // butLogOff
            // 
            this.butLogOff.AutoSize = true;
            this.butLogOff.Location = new System.Drawing.Point(77, 27);
            this.butLogOff.Name = "butLogOff";
            this.butLogOff.Size = new System.Drawing.Size(38, 13);
            this.butLogOff.TabIndex = 23;
            this.butLogOff.TabStop = true;
            this.butLogOff.Text = "Logoff";
            this.butLogOff.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butLogOff_LinkClicked);
            // 
            // pictureBox
            // 
            this.pictureBox.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RDMO48x48;
            this.pictureBox.InitialImage = null;
            this.pictureBox.Location = new System.Drawing.Point(6, 15);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(48, 48);
            this.pictureBox.TabIndex = 22;
            this.pictureBox.TabStop = false;
            // 
            // gbSettings
            // 
            this.gbSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSettings.BackColor = System.Drawing.Color.Transparent;
            this.gbSettings.Controls.Add(this.imBackupNamePresent);
            this.gbSettings.Controls.Add(this.butSelectBackupName);
            this.gbSettings.Controls.Add(this.txtBackupName);
            this.gbSettings.Controls.Add(this.lblBackupName);
            this.gbSettings.Controls.Add(this.butDefaultBackupName);
            this.gbSettings.Location = new System.Drawing.Point(7, 271);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Size = new System.Drawing.Size(571, 92);
            this.gbSettings.TabIndex = 14;
            this.gbSettings.TabStop = false;
            this.gbSettings.Text = "Backup Settings";
            // 
            // imBackupNamePresent
            // 
            this.imBackupNamePresent.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.StatusSuccessSmall;
            this.imBackupNamePresent.InitialImage = null;
            this.imBackupNamePresent.Location = new System.Drawing.Point(440, 13);
            this.imBackupNamePresent.Name = "imBackupNamePresent";
            this.imBackupNamePresent.Size = new System.Drawing.Size(25, 25);
            this.imBackupNamePresent.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imBackupNamePresent.TabIndex = 30;
            this.imBackupNamePresent.TabStop = false;
            // 
            // butSelectBackupName
            // 
            this.butSelectBackupName.Location = new System.Drawing.Point(342, 28);
            this.butSelectBackupName.Name = "butSelectBackupName";
            this.butSelectBackupName.Size = new System.Drawing.Size(28, 26);
            this.butSelectBackupName.TabIndex = 29;
            this.butSelectBackupName.Text = "...";
            this.butSelectBackupName.UseVisualStyleBackColor = true;
            this.butSelectBackupName.Click += new System.EventHandler(this.butSelectBackupName_Click);
            // 
            // txtBackupName
            // 
            this.txtBackupName.Location = new System.Drawing.Point(104, 30);
            this.txtBackupName.Multiline = true;
            this.txtBackupName.Name = "txtBackupName";
            this.txtBackupName.Size = new System.Drawing.Size(232, 23);
            this.txtBackupName.TabIndex = 1;
            this.txtBackupName.TextChanged += new System.EventHandler(this.txtSerial_TextChanged);
            // 
            // lblBackupName
            // 
            this.lblBackupName.Location = new System.Drawing.Point(14, 22);
            this.lblBackupName.Name = "lblBackupName";
            this.lblBackupName.Size = new System.Drawing.Size(87, 39);
            this.lblBackupName.TabIndex = 0;
            this.lblBackupName.Text = "Backup name";
            this.lblBackupName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // butDefaultBackupName
            // 
            this.butDefaultBackupName.AutoSize = true;
            this.butDefaultBackupName.Location = new System.Drawing.Point(102, 58);
            this.butDefaultBackupName.Name = "butDefaultBackupName";
            this.butDefaultBackupName.Size = new System.Drawing.Size(71, 13);
            this.butDefaultBackupName.TabIndex = 31;
            this.butDefaultBackupName.TabStop = true;
            this.butDefaultBackupName.Text = "Default name";
            this.butDefaultBackupName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butDefaultBackupName_LinkClicked);
            // 
            // FrmRDMOBackupSubscription
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(584, 407);
            this.Controls.Add(this.gbSettings);
            this.Controls.Add(this.gbRemoteDesktopManagerOnline);
            this.Controls.Add(this.gbSubscription);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 445);
            this.Name = "FrmRDMOBackupSubscription";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Shown += new System.EventHandler(this.FrmRDMOBackupSubscription_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            this.gbSubscription.ResumeLayout(false);
            this.gbSubscription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imSerialOk)).EndInit();
            this.gbRemoteDesktopManagerOnline.ResumeLayout(false);
            this.gbRemoteDesktopManagerOnline.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imConnected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.gbSettings.ResumeLayout(false);
            this.gbSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imBackupNamePresent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        System.Windows.Forms.GroupBox gbSubscription;
        private System.Windows.Forms.LinkLabel butCreateAFreeAccount;
        private System.Windows.Forms.MaskedTextBox txtSerial;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.Label lblSubscriptionEnd;
        private System.Windows.Forms.LinkLabel butSubscriptionPricing;
        private System.Windows.Forms.Label lblPlan;
        private System.Windows.Forms.LinkLabel butBuy;
        private System.Windows.Forms.LinkLabel butLogin;
        System.Windows.Forms.Label lblSubscriptionEndValue;
        System.Windows.Forms.Label lblSubscriptionPlanValue;
        private System.Windows.Forms.GroupBox gbRemoteDesktopManagerOnline;
        System.Windows.Forms.PictureBox pictureBox;
        System.Windows.Forms.GroupBox gbSettings;
        private System.Windows.Forms.Button butSelectBackupName;
        private System.Windows.Forms.TextBox txtBackupName;
        private System.Windows.Forms.Label lblBackupName;
        private System.Windows.Forms.LinkLabel butLogOff;
        System.Windows.Forms.PictureBox imConnected;
        System.Windows.Forms.PictureBox imSerialOk;
        System.Windows.Forms.PictureBox imBackupNamePresent;
        System.Windows.Forms.LinkLabel butDefaultBackupName;
        private System.Windows.Forms.Label lblLoggedUserName;
        private System.Windows.Forms.Button butApply;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

    }
}
