namespace RemoteDesktopManager.AddOn.VmrcAddOn
{
    partial class FreVMWareVmrcSettings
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
            this.gbVMNameConfiguration = new System.Windows.Forms.GroupBox();
            this.txtVmId = new System.Windows.Forms.TextBox();
            this.lblOr = new System.Windows.Forms.Label();
            this.lblVMId = new System.Windows.Forms.Label();
            this.lblVmxFilename = new System.Windows.Forms.Label();
            this.txtVm = new System.Windows.Forms.TextBox();
            this.gbVirtualCenterESXServer = new System.Windows.Forms.GroupBox();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.chkPassthroughAuthentification = new System.Windows.Forms.CheckBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblServerIpDns = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.chkFullscreen = new System.Windows.Forms.CheckBox();
            this.pictureBoxA = new System.Windows.Forms.PictureBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.chkUseVMPlayer = new System.Windows.Forms.CheckBox();
            this.frePasswordTextBox = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.gbVMNameConfiguration.SuspendLayout();
            this.gbVirtualCenterESXServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbVMNameConfiguration
            // 
            this.gbVMNameConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbVMNameConfiguration.Controls.Add(this.txtVmId);
            this.gbVMNameConfiguration.Controls.Add(this.lblOr);
            this.gbVMNameConfiguration.Controls.Add(this.lblVMId);
            this.gbVMNameConfiguration.Controls.Add(this.lblVmxFilename);
            this.gbVMNameConfiguration.Controls.Add(this.txtVm);
            this.gbVMNameConfiguration.Location = new System.Drawing.Point(62, 162);
            this.gbVMNameConfiguration.Name = "gbVMNameConfiguration";
            this.gbVMNameConfiguration.Size = new System.Drawing.Size(422, 99);
            this.gbVMNameConfiguration.TabIndex = 8;
            this.gbVMNameConfiguration.TabStop = false;
            this.gbVMNameConfiguration.Text = "VM Name / Configuration";
            // 
            // txtVmId
            // 
            this.txtVmId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVmId.Location = new System.Drawing.Point(93, 61);
            this.txtVmId.Name = "txtVmId";
            this.txtVmId.Size = new System.Drawing.Size(321, 20);
            this.txtVmId.TabIndex = 7;
            // 
            // lblOr
            // 
            this.lblOr.AutoSize = true;
            this.lblOr.Location = new System.Drawing.Point(184, 45);
            this.lblOr.Name = "lblOr";
            this.lblOr.Size = new System.Drawing.Size(16, 13);
            this.lblOr.TabIndex = 6;
            this.lblOr.Text = "or";
            // 
            // lblVMId
            // 
            this.lblVMId.AutoSize = true;
            this.lblVMId.Location = new System.Drawing.Point(6, 64);
            this.lblVMId.Name = "lblVMId";
            this.lblVMId.Size = new System.Drawing.Size(35, 13);
            this.lblVMId.TabIndex = 5;
            this.lblVMId.Text = "VM Id";
            // 
            // lblVmxFilename
            // 
            this.lblVmxFilename.AutoSize = true;
            this.lblVmxFilename.Location = new System.Drawing.Point(6, 25);
            this.lblVmxFilename.Name = "lblVmxFilename";
            this.lblVmxFilename.Size = new System.Drawing.Size(71, 13);
            this.lblVmxFilename.TabIndex = 5;
            this.lblVmxFilename.Text = ".vmx filename";
            // 
            // txtVm
            // 
            this.txtVm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVm.Location = new System.Drawing.Point(93, 22);
            this.txtVm.Name = "txtVm";
            this.txtVm.Size = new System.Drawing.Size(323, 20);
            this.txtVm.TabIndex = 2;
            // 
            // gbVirtualCenterESXServer
            // 
            this.gbVirtualCenterESXServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbVirtualCenterESXServer.Controls.Add(this.frePasswordTextBox);
            this.gbVirtualCenterESXServer.Controls.Add(this.txtPassword);
            this.gbVirtualCenterESXServer.Controls.Add(this.chkPassthroughAuthentification);
            this.gbVirtualCenterESXServer.Controls.Add(this.lblPassword);
            this.gbVirtualCenterESXServer.Controls.Add(this.lblUsername);
            this.gbVirtualCenterESXServer.Controls.Add(this.lblServerIpDns);
            this.gbVirtualCenterESXServer.Controls.Add(this.txtUserName);
            this.gbVirtualCenterESXServer.Controls.Add(this.txtServer);
            this.gbVirtualCenterESXServer.Location = new System.Drawing.Point(62, 22);
            this.gbVirtualCenterESXServer.Name = "gbVirtualCenterESXServer";
            this.gbVirtualCenterESXServer.Size = new System.Drawing.Size(422, 131);
            this.gbVirtualCenterESXServer.TabIndex = 5;
            this.gbVirtualCenterESXServer.TabStop = false;
            this.gbVirtualCenterESXServer.Text = "Virtual Center / ESX(i) Server";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(93, 99);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(218, 20);
            this.txtPassword.TabIndex = 6;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // chkPassthroughAuthentification
            // 
            this.chkPassthroughAuthentification.AutoSize = true;
            this.chkPassthroughAuthentification.Location = new System.Drawing.Point(95, 50);
            this.chkPassthroughAuthentification.Name = "chkPassthroughAuthentification";
            this.chkPassthroughAuthentification.Size = new System.Drawing.Size(161, 17);
            this.chkPassthroughAuthentification.TabIndex = 1;
            this.chkPassthroughAuthentification.Text = "Passthrough Authentification";
            this.chkPassthroughAuthentification.UseVisualStyleBackColor = true;
            this.chkPassthroughAuthentification.CheckedChanged += new System.EventHandler(this.chkPassthroughAuth_CheckedChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(2, 102);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Password";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(2, 76);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(55, 13);
            this.lblUsername.TabIndex = 3;
            this.lblUsername.Text = "Username";
            // 
            // lblServerIpDns
            // 
            this.lblServerIpDns.AutoSize = true;
            this.lblServerIpDns.Location = new System.Drawing.Point(2, 27);
            this.lblServerIpDns.Name = "lblServerIpDns";
            this.lblServerIpDns.Size = new System.Drawing.Size(85, 13);
            this.lblServerIpDns.TabIndex = 4;
            this.lblServerIpDns.Text = "Server IP / DNS";
            // 
            // txtUserName
            // 
            this.txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUserName.Location = new System.Drawing.Point(93, 73);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(218, 20);
            this.txtUserName.TabIndex = 2;
            // 
            // txtServer
            // 
            this.txtServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServer.Location = new System.Drawing.Point(93, 24);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(322, 20);
            this.txtServer.TabIndex = 0;
            // 
            // chkFullscreen
            // 
            this.chkFullscreen.AutoSize = true;
            this.chkFullscreen.Location = new System.Drawing.Point(62, 267);
            this.chkFullscreen.Name = "chkFullscreen";
            this.chkFullscreen.Size = new System.Drawing.Size(103, 17);
            this.chkFullscreen.TabIndex = 7;
            this.chkFullscreen.Text = "Fullscreen mode";
            this.chkFullscreen.UseVisualStyleBackColor = true;
            // 
            // pictureBoxA
            // 
            this.pictureBoxA.Location = new System.Drawing.Point(17, 20);
            this.pictureBoxA.Name = "pictureBoxA";
            this.pictureBoxA.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxA.TabIndex = 6;
            this.pictureBoxA.TabStop = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(504, 346);
            this.tabControl.TabIndex = 9;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.groupBox);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(496, 320);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.chkUseVMPlayer);
            this.groupBox.Controls.Add(this.gbVMNameConfiguration);
            this.groupBox.Controls.Add(this.gbVirtualCenterESXServer);
            this.groupBox.Controls.Add(this.chkFullscreen);
            this.groupBox.Controls.Add(this.pictureBoxA);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Location = new System.Drawing.Point(3, 3);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(490, 314);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            // 
            // chkUseVMPlayer
            // 
            this.chkUseVMPlayer.AutoSize = true;
            this.chkUseVMPlayer.Location = new System.Drawing.Point(62, 290);
            this.chkUseVMPlayer.Name = "chkUseVMPlayer";
            this.chkUseVMPlayer.Size = new System.Drawing.Size(119, 17);
            this.chkUseVMPlayer.TabIndex = 9;
            this.chkUseVMPlayer.Text = "Use VMware Player";
            this.chkUseVMPlayer.UseVisualStyleBackColor = true;
            // 
            // frePasswordTextBox
            // 
            this.frePasswordTextBox.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox.CanGeneratePassword = true;
            this.frePasswordTextBox.CanRevealPassword = true;
            this.frePasswordTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox.ForceRevealEnabled = false;
            this.frePasswordTextBox.Location = new System.Drawing.Point(316, 97);
            this.frePasswordTextBox.Name = "frePasswordTextBox";
            this.frePasswordTextBox.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox.TabIndex = 25;
            this.frePasswordTextBox.TabStop = false;
            this.frePasswordTextBox.TextBox = this.txtPassword;
            this.frePasswordTextBox.TouchConnection = null;
            // 
            // FreVMWareVmrcSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.MinimumSize = new System.Drawing.Size(394, 198);
            this.Name = "FreVMWareVmrcSettings";
            this.Size = new System.Drawing.Size(504, 346);
            this.gbVMNameConfiguration.ResumeLayout(false);
            this.gbVMNameConfiguration.PerformLayout();
            this.gbVirtualCenterESXServer.ResumeLayout(false);
            this.gbVirtualCenterESXServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox gbVMNameConfiguration;
        private System.Windows.Forms.TextBox txtVmId;
        private System.Windows.Forms.Label lblOr;
        private System.Windows.Forms.Label lblVMId;
        private System.Windows.Forms.Label lblVmxFilename;
        private System.Windows.Forms.TextBox txtVm;
        private System.Windows.Forms.GroupBox gbVirtualCenterESXServer;
        private System.Windows.Forms.CheckBox chkPassthroughAuthentification;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblServerIpDns;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.PictureBox pictureBoxA;
        private System.Windows.Forms.CheckBox chkFullscreen;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.CheckBox chkUseVMPlayer;

    }
}
