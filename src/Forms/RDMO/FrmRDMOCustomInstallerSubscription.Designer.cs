using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    partial class FrmRDMOCustomInstallerSubscription
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Methods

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
        void InitializeComponent()
        {
            this.freWizardHeader = new FreWizardHeader();
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.horizontalPanel1 = new HorizontalPanel();
            this.gbSubscription = new Controls.OfficePanel();
            this.lblEmailDesc = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblSubscriptionEndValue = new System.Windows.Forms.Label();
            this.butBuy = new System.Windows.Forms.LinkLabel();
            this.butLogin = new System.Windows.Forms.LinkLabel();
            this.butSubscriptionPricing = new System.Windows.Forms.LinkLabel();
            this.lblSubscriptionEnd = new System.Windows.Forms.Label();
            this.butCreateAnAccount = new System.Windows.Forms.LinkLabel();
            this.txtSerial = new System.Windows.Forms.MaskedTextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.horizontalPanel1.SuspendLayout();
            this.gbSubscription.SuspendLayout();
            this.SuspendLayout();
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.CustomInstallerLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(606, 61);
            this.freWizardHeader.SubTitle = "Subscription management";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Remote Desktop Custom Installer Service";
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(441, 8);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 6;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(522, 8);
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
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 288);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(606, 38);
            this.horizontalPanel1.TabIndex = 11;
            // 
            // gbSubscription
            // 
            this.gbSubscription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSubscription.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbSubscription.Controls.Add(this.lblEmailDesc);
            this.gbSubscription.Controls.Add(this.lblEmail);
            this.gbSubscription.Controls.Add(this.lblSubscriptionEndValue);
            this.gbSubscription.Controls.Add(this.butBuy);
            this.gbSubscription.Controls.Add(this.butLogin);
            this.gbSubscription.Controls.Add(this.butSubscriptionPricing);
            this.gbSubscription.Controls.Add(this.lblSubscriptionEnd);
            this.gbSubscription.Controls.Add(this.butCreateAnAccount);
            this.gbSubscription.Controls.Add(this.txtSerial);
            this.gbSubscription.Controls.Add(this.lblSerial);
            this.gbSubscription.Location = new System.Drawing.Point(7, 65);
            this.gbSubscription.Name = "gbSubscription";
            this.gbSubscription.Size = new System.Drawing.Size(593, 218);
            this.gbSubscription.TabIndex = 12;
            this.gbSubscription.Text = "Subscription";
            // 
            // lblEmailDesc
            // 
            this.lblEmailDesc.AutoSize = true;
            this.lblEmailDesc.Location = new System.Drawing.Point(77, 17);
            this.lblEmailDesc.Name = "lblEmailDesc";
            this.lblEmailDesc.Size = new System.Drawing.Size(31, 13);
            this.lblEmailDesc.TabIndex = 22;
            this.lblEmailDesc.Tag = "[Value]";
            this.lblEmailDesc.Text = "Email";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(16, 17);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(31, 13);
            this.lblEmail.TabIndex = 21;
            this.lblEmail.Text = "Email";
            // 
            // lblSubscriptionEndValue
            // 
            this.lblSubscriptionEndValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSubscriptionEndValue.ForeColor = System.Drawing.Color.Navy;
            this.lblSubscriptionEndValue.Location = new System.Drawing.Point(181, 83);
            this.lblSubscriptionEndValue.Name = "lblSubscriptionEndValue";
            this.lblSubscriptionEndValue.Size = new System.Drawing.Size(95, 15);
            this.lblSubscriptionEndValue.TabIndex = 20;
            this.lblSubscriptionEndValue.Text = "Subscription end";
            // 
            // butBuy
            // 
            this.butBuy.AutoSize = true;
            this.butBuy.Location = new System.Drawing.Point(147, 174);
            this.butBuy.Name = "butBuy";
            this.butBuy.Size = new System.Drawing.Size(25, 13);
            this.butBuy.TabIndex = 19;
            this.butBuy.TabStop = true;
            this.butBuy.Text = "Buy";
            this.butBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butBuy_LinkClicked);
            // 
            // butLogin
            // 
            this.butLogin.AutoSize = true;
            this.butLogin.Location = new System.Drawing.Point(309, 39);
            this.butLogin.Name = "butLogin";
            this.butLogin.Size = new System.Drawing.Size(32, 13);
            this.butLogin.TabIndex = 18;
            this.butLogin.TabStop = true;
            this.butLogin.Text = "Login";
            this.butLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butLogin_LinkClicked);
            // 
            // butSubscriptionPricing
            // 
            this.butSubscriptionPricing.AutoSize = true;
            this.butSubscriptionPricing.Location = new System.Drawing.Point(16, 174);
            this.butSubscriptionPricing.Name = "butSubscriptionPricing";
            this.butSubscriptionPricing.Size = new System.Drawing.Size(99, 13);
            this.butSubscriptionPricing.TabIndex = 16;
            this.butSubscriptionPricing.TabStop = true;
            this.butSubscriptionPricing.Text = "Subscription pricing";
            this.butSubscriptionPricing.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butSubscriptionPricing_LinkClicked);
            // 
            // lblSubscriptionEnd
            // 
            this.lblSubscriptionEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSubscriptionEnd.ForeColor = System.Drawing.Color.Navy;
            this.lblSubscriptionEnd.Location = new System.Drawing.Point(77, 83);
            this.lblSubscriptionEnd.Name = "lblSubscriptionEnd";
            this.lblSubscriptionEnd.Size = new System.Drawing.Size(95, 15);
            this.lblSubscriptionEnd.TabIndex = 9;
            this.lblSubscriptionEnd.Text = "Subscription end";
            // 
            // butCreateAnAccount
            // 
            this.butCreateAnAccount.AutoSize = true;
            this.butCreateAnAccount.Location = new System.Drawing.Point(309, 69);
            this.butCreateAnAccount.Name = "butCreateAnAccount";
            this.butCreateAnAccount.Size = new System.Drawing.Size(113, 13);
            this.butCreateAnAccount.TabIndex = 15;
            this.butCreateAnAccount.TabStop = true;
            this.butCreateAnAccount.Text = "Create a free account";
            this.butCreateAnAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butCreateAnAccount_LinkClicked);
            // 
            // txtSerial
            // 
            this.txtSerial.AsciiOnly = true;
            this.txtSerial.Location = new System.Drawing.Point(77, 35);
            this.txtSerial.Mask = "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(199, 21);
            this.txtSerial.TabIndex = 14;
            this.txtSerial.TextChanged += new System.EventHandler(this.txtSerial_TextChanged);
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(16, 39);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(33, 13);
            this.lblSerial.TabIndex = 13;
            this.lblSerial.Text = "Serial";
            // 
            // FrmRDMOCustomInstallerSubscription
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(606, 326);
            this.Controls.Add(this.gbSubscription);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "FrmRDMOCustomInstallerSubscription";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += new System.EventHandler(this.FrmRDMOCustomInstallerSubscription_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            this.gbSubscription.ResumeLayout(false);
            this.gbSubscription.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private HorizontalPanel horizontalPanel1;
        private OfficePanel gbSubscription;
        private System.Windows.Forms.LinkLabel butCreateAnAccount;
        private System.Windows.Forms.MaskedTextBox txtSerial;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.Label lblSubscriptionEnd;
        private System.Windows.Forms.LinkLabel butSubscriptionPricing;
        private System.Windows.Forms.LinkLabel butBuy;
        private System.Windows.Forms.LinkLabel butLogin;
        private System.Windows.Forms.Label lblSubscriptionEndValue;
        private System.Windows.Forms.Label lblEmailDesc;
        private System.Windows.Forms.Label lblEmail;
        private FreWizardHeader freWizardHeader;

    }
}
