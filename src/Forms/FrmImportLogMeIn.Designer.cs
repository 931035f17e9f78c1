using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmImportLogMeIn : FrmBorder
    {
        #region Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblRss;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtRssUrl;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel groupBoxA;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.GroupBox gbDashboardLogin;
        private System.Windows.Forms.Button butDashboardCredentialSession;
        private System.Windows.Forms.RadioButton rbDashboardCredentialRepository;
        private System.Windows.Forms.RadioButton rbDashboardCustomCredentials;
        private System.Windows.Forms.ComboBox cbDashboardCredentialSession;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtDashboardPassword;
        private System.Windows.Forms.TextBox txtDashboardEmail;
        private System.Windows.Forms.Label lblPassword2;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.GroupBox gbHostLogin;
        private System.Windows.Forms.RadioButton rbHostCustomCredentials;
        private System.Windows.Forms.Button butHostCredentialSession;
        private System.Windows.Forms.RadioButton rbHostCredentialRepository;
        private System.Windows.Forms.ComboBox cbHostCredentialSession;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtHostPassword;
        private System.Windows.Forms.PictureBox imIcon;
        private System.Windows.Forms.TextBox txtHostUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.CheckBox chkAutoFillLogin;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox1;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox2;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        #endregion

        #region Properties

        public bool AutoFillLogin
        {
            get { return this.chkAutoFillLogin.Checked; }
        }

        public string DashboardCredentialConnectionID
        {
            get
            {
                if (this.cbDashboardCredentialSession == null) { return null; }
                if (this.rbDashboardCustomCredentials.Checked) { return null; }

                if (this.cbDashboardCredentialSession.SelectedItem == null) { return null; }
                return ((Business.Connection)this.cbDashboardCredentialSession.SelectedItem).ID.ToString();
            }
            set
            {
                if (this.cbDashboardCredentialSession == null) { return; }
                this.cbDashboardCredentialSession.SelectedIndex = -1;

                if (string.IsNullOrEmpty(value) || Business.Connection.IsStaticCredentialID(value)) { return; }

                foreach (Business.Connection c in this.cbDashboardCredentialSession.Items)
                {
                    if (c.ID.ToString().ToUpper() == value.ToUpper())
                    {
                        this.cbDashboardCredentialSession.SelectedItem = c;
                        return;
                    }
                }

                Managers.UIManager.ShowValidationMessage(Properties.MsgResources.UnableToFindTheCredentialsSessionThisSettingWillBeLost);
            }
        }

        public string DashboardEmail
        {
            get { return this.txtDashboardEmail.Text; }
        }

        public string DashboardPassword
        {
            get { return this.txtDashboardPassword.Password; }
        }

        public string HostCredentialConnectionID
        {
            get
            {
                if (this.cbHostCredentialSession == null) { return null; }
                if (this.rbHostCustomCredentials.Checked) { return null; }

                if (this.cbHostCredentialSession.SelectedItem == null) { return null; }
                return ((Business.Connection)this.cbHostCredentialSession.SelectedItem).ID.ToString();
            }
            set
            {
                if (this.cbHostCredentialSession == null) { return; }
                this.cbHostCredentialSession.SelectedIndex = -1;

                if (string.IsNullOrEmpty(value) || Business.Connection.IsStaticCredentialID(value)) { return; }

                foreach (Business.Connection c in this.cbHostCredentialSession.Items)
                {
                    if (c.ID.ToString().ToUpper() == value.ToUpper())
                    {
                        this.cbHostCredentialSession.SelectedItem = c;
                        return;
                    }
                }

                Managers.UIManager.ShowValidationMessage(Properties.MsgResources.UnableToFindTheCredentialsSessionThisSettingWillBeLost);
            }
        }

        public string HostPassword
        {
            get { return this.txtHostPassword.Password; }
        }

        public string HostUserName
        {
            get { return this.txtHostUserName.Text; }
        }

        public string RssUrl
        {
            get { return this.txtRssUrl.Text; }
        }

        #endregion

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            Business.GuiHelper.LoadCredentialSessions(this.cbDashboardCredentialSession, null);
            Business.GuiHelper.LoadCredentialSessions(this.cbHostCredentialSession, null);
            
            this.SetControlStates();
        }

        #region Methods

        #region Initialize Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportLogMeIn));
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.groupBoxA = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.gbHostLogin = new System.Windows.Forms.GroupBox();
            this.rbHostCustomCredentials = new System.Windows.Forms.RadioButton();
            this.butHostCredentialSession = new System.Windows.Forms.Button();
            this.rbHostCredentialRepository = new System.Windows.Forms.RadioButton();
            this.cbHostCredentialSession = new System.Windows.Forms.ComboBox();
            this.frePasswordTextBox1 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtHostPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.imIcon = new System.Windows.Forms.PictureBox();
            this.txtHostUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.chkAutoFillLogin = new System.Windows.Forms.CheckBox();
            this.gbDashboardLogin = new System.Windows.Forms.GroupBox();
            this.butDashboardCredentialSession = new System.Windows.Forms.Button();
            this.rbDashboardCredentialRepository = new System.Windows.Forms.RadioButton();
            this.rbDashboardCustomCredentials = new System.Windows.Forms.RadioButton();
            this.cbDashboardCredentialSession = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.frePasswordTextBox2 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtDashboardPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtDashboardEmail = new System.Windows.Forms.TextBox();
            this.lblPassword2 = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtRssUrl = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblRss = new System.Windows.Forms.Label();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.groupBoxA.SuspendLayout();
            this.gbHostLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imIcon)).BeginInit();
            this.gbDashboardLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(507, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Enabled = false;
            this.butOk.Location = new System.Drawing.Point(427, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // groupBoxA
            // 
            this.groupBoxA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxA.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBoxA.Controls.Add(this.gbHostLogin);
            this.groupBoxA.Controls.Add(this.gbDashboardLogin);
            this.groupBoxA.Controls.Add(this.txtRssUrl);
            this.groupBoxA.Controls.Add(this.lblRss);
            this.groupBoxA.Location = new System.Drawing.Point(5, 65);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(582, 323);
            this.groupBoxA.TabIndex = 0;
            // 
            // gbHostLogin
            // 
            this.gbHostLogin.Controls.Add(this.rbHostCustomCredentials);
            this.gbHostLogin.Controls.Add(this.butHostCredentialSession);
            this.gbHostLogin.Controls.Add(this.rbHostCredentialRepository);
            this.gbHostLogin.Controls.Add(this.cbHostCredentialSession);
            this.gbHostLogin.Controls.Add(this.frePasswordTextBox1);
            this.gbHostLogin.Controls.Add(this.txtHostPassword);
            this.gbHostLogin.Controls.Add(this.imIcon);
            this.gbHostLogin.Controls.Add(this.txtHostUserName);
            this.gbHostLogin.Controls.Add(this.lblPassword);
            this.gbHostLogin.Controls.Add(this.lblUserName);
            this.gbHostLogin.Controls.Add(this.chkAutoFillLogin);
            this.gbHostLogin.Location = new System.Drawing.Point(8, 186);
            this.gbHostLogin.Name = "gbHostLogin";
            this.gbHostLogin.Size = new System.Drawing.Size(567, 131);
            this.gbHostLogin.TabIndex = 26;
            this.gbHostLogin.TabStop = false;
            this.gbHostLogin.Text = "Host Login";
            // 
            // rbHostCustomCredentials
            // 
            this.rbHostCustomCredentials.AutoSize = true;
            this.rbHostCustomCredentials.Checked = true;
            this.rbHostCustomCredentials.Location = new System.Drawing.Point(68, 20);
            this.rbHostCustomCredentials.Name = "rbHostCustomCredentials";
            this.rbHostCustomCredentials.Size = new System.Drawing.Size(61, 17);
            this.rbHostCustomCredentials.TabIndex = 34;
            this.rbHostCustomCredentials.TabStop = true;
            this.rbHostCustomCredentials.Text = "Specific";
            this.rbHostCustomCredentials.UseVisualStyleBackColor = true;
            this.rbHostCustomCredentials.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // butHostCredentialSession
            // 
            this.butHostCredentialSession.Location = new System.Drawing.Point(492, 96);
            this.butHostCredentialSession.Name = "butHostCredentialSession";
            this.butHostCredentialSession.Size = new System.Drawing.Size(35, 23);
            this.butHostCredentialSession.TabIndex = 33;
            this.butHostCredentialSession.Text = "...";
            this.butHostCredentialSession.UseVisualStyleBackColor = true;
            this.butHostCredentialSession.Click += new System.EventHandler(this.butHostCredentialSession_Click);
            // 
            // rbHostCredentialRepository
            // 
            this.rbHostCredentialRepository.AutoSize = true;
            this.rbHostCredentialRepository.Location = new System.Drawing.Point(68, 99);
            this.rbHostCredentialRepository.Name = "rbHostCredentialRepository";
            this.rbHostCredentialRepository.Size = new System.Drawing.Size(77, 17);
            this.rbHostCredentialRepository.TabIndex = 32;
            this.rbHostCredentialRepository.TabStop = true;
            this.rbHostCredentialRepository.Text = "Repository";
            this.rbHostCredentialRepository.UseVisualStyleBackColor = true;
            this.rbHostCredentialRepository.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // cbHostCredentialSession
            // 
            this.cbHostCredentialSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHostCredentialSession.FormattingEnabled = true;
            this.cbHostCredentialSession.Items.AddRange(new object[] {
            "Session specified credentials",
            "Credential repository",
            "Embedded credential entry"});
            this.cbHostCredentialSession.Location = new System.Drawing.Point(244, 98);
            this.cbHostCredentialSession.Name = "cbHostCredentialSession";
            this.cbHostCredentialSession.Size = new System.Drawing.Size(242, 21);
            this.cbHostCredentialSession.TabIndex = 31;
            this.cbHostCredentialSession.Tag = "[Value]";
            // 
            // frePasswordTextBox1
            // 
            this.frePasswordTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox1.CanGeneratePassword = true;
            this.frePasswordTextBox1.CanRevealPassword = true;
            this.frePasswordTextBox1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox1.ForceRevealEnabled = false;
            this.frePasswordTextBox1.Location = new System.Drawing.Point(418, 64);
            this.frePasswordTextBox1.Name = "frePasswordTextBox1";
            this.frePasswordTextBox1.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox1.TabIndex = 21;
            this.frePasswordTextBox1.TabStop = false;
            this.frePasswordTextBox1.TextBox = this.txtHostPassword;
            this.frePasswordTextBox1.TouchConnection = null;
            // 
            // txtHostPassword
            // 
            this.txtHostPassword.Location = new System.Drawing.Point(244, 66);
            this.txtHostPassword.Name = "txtHostPassword";
            this.txtHostPassword.Size = new System.Drawing.Size(168, 21);
            this.txtHostPassword.TabIndex = 3;
            this.txtHostPassword.UseSystemPasswordChar = true;
            // 
            // imIcon
            // 
            this.imIcon.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCredentialsLarge;
            this.imIcon.Location = new System.Drawing.Point(17, 20);
            this.imIcon.Name = "imIcon";
            this.imIcon.Size = new System.Drawing.Size(32, 32);
            this.imIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imIcon.TabIndex = 24;
            this.imIcon.TabStop = false;
            // 
            // txtHostUserName
            // 
            this.txtHostUserName.Location = new System.Drawing.Point(244, 41);
            this.txtHostUserName.Name = "txtHostUserName";
            this.txtHostUserName.Size = new System.Drawing.Size(168, 21);
            this.txtHostUserName.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(108, 69);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(108, 44);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "User name";
            // 
            // chkAutoFillLogin
            // 
            this.chkAutoFillLogin.Checked = true;
            this.chkAutoFillLogin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoFillLogin.Location = new System.Drawing.Point(456, 7);
            this.chkAutoFillLogin.Name = "chkAutoFillLogin";
            this.chkAutoFillLogin.Size = new System.Drawing.Size(118, 30);
            this.chkAutoFillLogin.TabIndex = 4;
            this.chkAutoFillLogin.Text = "Auto fill login";
            this.chkAutoFillLogin.UseVisualStyleBackColor = true;
            // 
            // gbDashboardLogin
            // 
            this.gbDashboardLogin.Controls.Add(this.butDashboardCredentialSession);
            this.gbDashboardLogin.Controls.Add(this.rbDashboardCredentialRepository);
            this.gbDashboardLogin.Controls.Add(this.rbDashboardCustomCredentials);
            this.gbDashboardLogin.Controls.Add(this.cbDashboardCredentialSession);
            this.gbDashboardLogin.Controls.Add(this.pictureBox1);
            this.gbDashboardLogin.Controls.Add(this.frePasswordTextBox2);
            this.gbDashboardLogin.Controls.Add(this.txtDashboardPassword);
            this.gbDashboardLogin.Controls.Add(this.txtDashboardEmail);
            this.gbDashboardLogin.Controls.Add(this.lblPassword2);
            this.gbDashboardLogin.Controls.Add(this.lblEmail);
            this.gbDashboardLogin.Location = new System.Drawing.Point(8, 55);
            this.gbDashboardLogin.Name = "gbDashboardLogin";
            this.gbDashboardLogin.Size = new System.Drawing.Size(567, 131);
            this.gbDashboardLogin.TabIndex = 25;
            this.gbDashboardLogin.TabStop = false;
            this.gbDashboardLogin.Text = "Portal Login";
            // 
            // butDashboardCredentialSession
            // 
            this.butDashboardCredentialSession.Location = new System.Drawing.Point(492, 96);
            this.butDashboardCredentialSession.Name = "butDashboardCredentialSession";
            this.butDashboardCredentialSession.Size = new System.Drawing.Size(35, 23);
            this.butDashboardCredentialSession.TabIndex = 30;
            this.butDashboardCredentialSession.Text = "...";
            this.butDashboardCredentialSession.UseVisualStyleBackColor = true;
            this.butDashboardCredentialSession.Click += new System.EventHandler(this.butDashboardCredentialSession_Click);
            // 
            // rbDashboardCredentialRepository
            // 
            this.rbDashboardCredentialRepository.AutoSize = true;
            this.rbDashboardCredentialRepository.Location = new System.Drawing.Point(68, 99);
            this.rbDashboardCredentialRepository.Name = "rbDashboardCredentialRepository";
            this.rbDashboardCredentialRepository.Size = new System.Drawing.Size(77, 17);
            this.rbDashboardCredentialRepository.TabIndex = 29;
            this.rbDashboardCredentialRepository.TabStop = true;
            this.rbDashboardCredentialRepository.Text = "Repository";
            this.rbDashboardCredentialRepository.UseVisualStyleBackColor = true;
            this.rbDashboardCredentialRepository.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // rbDashboardCustomCredentials
            // 
            this.rbDashboardCustomCredentials.AutoSize = true;
            this.rbDashboardCustomCredentials.Checked = true;
            this.rbDashboardCustomCredentials.Location = new System.Drawing.Point(68, 20);
            this.rbDashboardCustomCredentials.Name = "rbDashboardCustomCredentials";
            this.rbDashboardCustomCredentials.Size = new System.Drawing.Size(61, 17);
            this.rbDashboardCustomCredentials.TabIndex = 28;
            this.rbDashboardCustomCredentials.TabStop = true;
            this.rbDashboardCustomCredentials.Text = "Specific";
            this.rbDashboardCustomCredentials.UseVisualStyleBackColor = true;
            this.rbDashboardCustomCredentials.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // cbDashboardCredentialSession
            // 
            this.cbDashboardCredentialSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDashboardCredentialSession.FormattingEnabled = true;
            this.cbDashboardCredentialSession.Items.AddRange(new object[] {
            "Session specified credentials",
            "Credential repository",
            "Embedded credential entry"});
            this.cbDashboardCredentialSession.Location = new System.Drawing.Point(244, 98);
            this.cbDashboardCredentialSession.Name = "cbDashboardCredentialSession";
            this.cbDashboardCredentialSession.Size = new System.Drawing.Size(242, 21);
            this.cbDashboardCredentialSession.TabIndex = 27;
            this.cbDashboardCredentialSession.Tag = "[Value]";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.LogMeInLarge;
            this.pictureBox1.Location = new System.Drawing.Point(17, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // frePasswordTextBox2
            // 
            this.frePasswordTextBox2.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox2.CanGeneratePassword = true;
            this.frePasswordTextBox2.CanRevealPassword = true;
            this.frePasswordTextBox2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox2.ForceRevealEnabled = false;
            this.frePasswordTextBox2.Location = new System.Drawing.Point(418, 64);
            this.frePasswordTextBox2.Name = "frePasswordTextBox2";
            this.frePasswordTextBox2.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox2.TabIndex = 21;
            this.frePasswordTextBox2.TabStop = false;
            this.frePasswordTextBox2.TextBox = this.txtDashboardPassword;
            this.frePasswordTextBox2.TouchConnection = null;
            // 
            // txtDashboardPassword
            // 
            this.txtDashboardPassword.Location = new System.Drawing.Point(244, 66);
            this.txtDashboardPassword.Name = "txtDashboardPassword";
            this.txtDashboardPassword.Size = new System.Drawing.Size(168, 21);
            this.txtDashboardPassword.TabIndex = 3;
            this.txtDashboardPassword.UseSystemPasswordChar = true;
            // 
            // txtDashboardEmail
            // 
            this.txtDashboardEmail.Location = new System.Drawing.Point(244, 41);
            this.txtDashboardEmail.Name = "txtDashboardEmail";
            this.txtDashboardEmail.Size = new System.Drawing.Size(168, 21);
            this.txtDashboardEmail.TabIndex = 1;
            // 
            // lblPassword2
            // 
            this.lblPassword2.AutoSize = true;
            this.lblPassword2.Location = new System.Drawing.Point(108, 69);
            this.lblPassword2.Name = "lblPassword2";
            this.lblPassword2.Size = new System.Drawing.Size(53, 13);
            this.lblPassword2.TabIndex = 2;
            this.lblPassword2.Text = "Password";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(108, 44);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(31, 13);
            this.lblEmail.TabIndex = 0;
            this.lblEmail.Text = "Email";
            // 
            // txtRssUrl
            // 
            this.txtRssUrl.Location = new System.Drawing.Point(104, 17);
            this.txtRssUrl.Multiline = true;
            this.txtRssUrl.Name = "txtRssUrl";
            this.txtRssUrl.Size = new System.Drawing.Size(440, 19);
            this.txtRssUrl.TabIndex = 1;
            this.txtRssUrl.UseSystemPasswordChar = true;
            this.txtRssUrl.TextChanged += new System.EventHandler(this.txtRss_TextChanged);
            // 
            // lblRss
            // 
            this.lblRss.AutoSize = true;
            this.lblRss.Location = new System.Drawing.Point(14, 20);
            this.lblRss.Name = "lblRss";
            this.lblRss.Size = new System.Drawing.Size(24, 13);
            this.lblRss.TabIndex = 0;
            this.lblRss.Text = "Rss";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.LogMeInLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(592, 61);
            this.freWizardHeader.SubTitle = "Please enter the LogMeIn rss url";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "LogMeIn Rss import";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new Point(0, 395);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(592, 38);
            this.horizontalPanel1.TabIndex = 20;
            // 
            // FrmImportLogMeIn
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(592, 433);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.groupBoxA);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(598, 461);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(598, 461);
            this.Name = "FrmImportLogMeIn";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            this.gbHostLogin.ResumeLayout(false);
            this.gbHostLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imIcon)).EndInit();
            this.gbDashboardLogin.ResumeLayout(false);
            this.gbDashboardLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Events

        private void SetControlStates(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void SetControlStates()
        {
            this.gbHostLogin.Enabled = Managers.RegistrationManager.IsEnterpriseEdition;
            
            this.txtDashboardEmail.Enabled = this.rbDashboardCustomCredentials.Checked;
            this.txtDashboardPassword.Enabled = this.rbDashboardCustomCredentials.Checked && !Managers.ConnectionManager.DataSourceSettings.DisableSharedPassword;
            this.cbDashboardCredentialSession.Enabled = this.rbDashboardCredentialRepository.Checked;
            this.butDashboardCredentialSession.Enabled = this.rbDashboardCredentialRepository.Checked;

            this.gbDashboardLogin.Enabled = Managers.RegistrationManager.IsEnterpriseEdition;
            this.txtHostUserName.Enabled = this.rbHostCustomCredentials.Checked;
            this.txtHostPassword.Enabled = this.rbHostCustomCredentials.Checked && !Managers.ConnectionManager.DataSourceSettings.DisableSharedPassword;
            this.cbHostCredentialSession.Enabled = this.rbHostCredentialRepository.Checked;
            this.butHostCredentialSession.Enabled = this.rbHostCredentialRepository.Checked;
        }

        private void butDashboardCredentialSession_Click(object sender, EventArgs e)
        {
            Managers.ActionManager.BrowseCredentials(this.cbDashboardCredentialSession, true, null);
        }

        private void butHostCredentialSession_Click(object sender, EventArgs e)
        {
            Managers.ActionManager.BrowseCredentials(this.cbHostCredentialSession, true, null);
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            if (!Business.ValidationHelper.IsValidWebUrl(this.txtRssUrl.Text))
            {
                this.CancelClose();
                Managers.UIManager.ShowValidationMessage(Properties.MsgResources.TheUrlIsNotValid);
            }
        }

        private void txtRss_TextChanged(object sender, EventArgs e)
        {
            this.butOk.Enabled = !string.IsNullOrEmpty(this.txtRssUrl.Text.Trim());
        }

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
