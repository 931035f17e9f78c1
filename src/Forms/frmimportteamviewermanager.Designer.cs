namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmImportTeamViewerManager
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
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.groupBoxA = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.butSqlServer = new System.Windows.Forms.Button();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.txtConfirmPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.lblSQLServer = new System.Windows.Forms.Label();
            this.txtSqlServer = new System.Windows.Forms.TextBox();
            this.chkIgnoreExistingSession = new System.Windows.Forms.CheckBox();
            this.butBrowse = new System.Windows.Forms.Button();
            this.lblDatabaseFilename = new System.Windows.Forms.Label();
            this.txtDatabaseFilename = new System.Windows.Forms.TextBox();
            this.cbDatabaseSystem = new System.Windows.Forms.ComboBox();
            this.lblDatabaseSystem = new System.Windows.Forms.Label();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butTestServer = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxA.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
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
            this.groupBoxA.Controls.Add(this.butSqlServer);
            this.groupBoxA.Controls.Add(this.lblConfirmPassword);
            this.groupBoxA.Controls.Add(this.txtConfirmPassword);
            this.groupBoxA.Controls.Add(this.lblUserName);
            this.groupBoxA.Controls.Add(this.txtUsername);
            this.groupBoxA.Controls.Add(this.lblPassword);
            this.groupBoxA.Controls.Add(this.txtPassword);
            this.groupBoxA.Controls.Add(this.lblDatabase);
            this.groupBoxA.Controls.Add(this.txtDatabase);
            this.groupBoxA.Controls.Add(this.lblSQLServer);
            this.groupBoxA.Controls.Add(this.txtSqlServer);
            this.groupBoxA.Controls.Add(this.chkIgnoreExistingSession);
            this.groupBoxA.Controls.Add(this.butBrowse);
            this.groupBoxA.Controls.Add(this.lblDatabaseFilename);
            this.groupBoxA.Controls.Add(this.txtDatabaseFilename);
            this.groupBoxA.Controls.Add(this.cbDatabaseSystem);
            this.groupBoxA.Controls.Add(this.lblDatabaseSystem);
            this.groupBoxA.Location = new System.Drawing.Point(5, 65);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(582, 241);
            this.groupBoxA.TabIndex = 0;
            // 
            // butSqlServer
            // 
            this.butSqlServer.Location = new System.Drawing.Point(384, 73);
            this.butSqlServer.Name = "butSqlServer";
            this.butSqlServer.Size = new System.Drawing.Size(33, 23);
            this.butSqlServer.TabIndex = 5;
            this.butSqlServer.Text = "...";
            this.butSqlServer.UseVisualStyleBackColor = true;
            this.butSqlServer.Click += new System.EventHandler(this.butServer_Click);
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.Location = new System.Drawing.Point(14, 186);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(93, 13);
            this.lblConfirmPassword.TabIndex = 27;
            this.lblConfirmPassword.Text = "Confirm password";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Location = new System.Drawing.Point(155, 182);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.Size = new System.Drawing.Size(140, 21);
            this.txtConfirmPassword.TabIndex = 24;
            this.txtConfirmPassword.UseSystemPasswordChar = true;
            this.txtConfirmPassword.TextChanged += new System.EventHandler(this.cbDatabaseSystem_SelectedIndexChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(14, 132);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 26;
            this.lblUserName.Text = "User name";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(155, 128);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(140, 21);
            this.txtUsername.TabIndex = 22;
            this.txtUsername.TextChanged += new System.EventHandler(this.cbDatabaseSystem_SelectedIndexChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(14, 159);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 23;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(155, 155);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(140, 21);
            this.txtPassword.TabIndex = 23;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.cbDatabaseSystem_SelectedIndexChanged);
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(14, 105);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(53, 13);
            this.lblDatabase.TabIndex = 22;
            this.lblDatabase.Text = "Database";
            // 
            // txtDatabase
            // 
            this.txtDatabase.Location = new System.Drawing.Point(155, 101);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(140, 21);
            this.txtDatabase.TabIndex = 21;
            this.txtDatabase.TextChanged += new System.EventHandler(this.cbDatabaseSystem_SelectedIndexChanged);
            // 
            // lblSQLServer
            // 
            this.lblSQLServer.AutoSize = true;
            this.lblSQLServer.Location = new System.Drawing.Point(14, 78);
            this.lblSQLServer.Name = "lblSQLServer";
            this.lblSQLServer.Size = new System.Drawing.Size(61, 13);
            this.lblSQLServer.TabIndex = 20;
            this.lblSQLServer.Text = "SQL Server";
            // 
            // txtSqlServer
            // 
            this.txtSqlServer.Location = new System.Drawing.Point(155, 74);
            this.txtSqlServer.Name = "txtSqlServer";
            this.txtSqlServer.Size = new System.Drawing.Size(223, 21);
            this.txtSqlServer.TabIndex = 4;
            this.txtSqlServer.TextChanged += new System.EventHandler(this.cbDatabaseSystem_SelectedIndexChanged);
            // 
            // chkIgnoreExistingSession
            // 
            this.chkIgnoreExistingSession.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIgnoreExistingSession.Location = new System.Drawing.Point(384, 20);
            this.chkIgnoreExistingSession.Name = "chkIgnoreExistingSession";
            this.chkIgnoreExistingSession.Size = new System.Drawing.Size(178, 17);
            this.chkIgnoreExistingSession.TabIndex = 18;
            this.chkIgnoreExistingSession.Text = "Ignore existing session";
            this.chkIgnoreExistingSession.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIgnoreExistingSession.UseVisualStyleBackColor = true;
            // 
            // butBrowse
            // 
            this.butBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butBrowse.Location = new System.Drawing.Point(533, 46);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(33, 23);
            this.butBrowse.TabIndex = 3;
            this.butBrowse.Text = "...";
            this.butBrowse.UseVisualStyleBackColor = true;
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // lblDatabaseFilename
            // 
            this.lblDatabaseFilename.AutoSize = true;
            this.lblDatabaseFilename.Location = new System.Drawing.Point(14, 51);
            this.lblDatabaseFilename.Name = "lblDatabaseFilename";
            this.lblDatabaseFilename.Size = new System.Drawing.Size(96, 13);
            this.lblDatabaseFilename.TabIndex = 3;
            this.lblDatabaseFilename.Text = "Database filename";
            // 
            // txtDatabaseFilename
            // 
            this.txtDatabaseFilename.Location = new System.Drawing.Point(155, 47);
            this.txtDatabaseFilename.Name = "txtDatabaseFilename";
            this.txtDatabaseFilename.Size = new System.Drawing.Size(372, 21);
            this.txtDatabaseFilename.TabIndex = 2;
            this.txtDatabaseFilename.TextChanged += new System.EventHandler(this.txtDatabaseFilename_TextChanged);
            // 
            // cbDatabaseSystem
            // 
            this.cbDatabaseSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDatabaseSystem.FormattingEnabled = true;
            this.cbDatabaseSystem.Items.AddRange(new object[] {
            "Common file database"});
            this.cbDatabaseSystem.Location = new System.Drawing.Point(155, 18);
            this.cbDatabaseSystem.Name = "cbDatabaseSystem";
            this.cbDatabaseSystem.Size = new System.Drawing.Size(223, 21);
            this.cbDatabaseSystem.TabIndex = 1;
            this.cbDatabaseSystem.SelectedIndexChanged += new System.EventHandler(this.cbDatabaseSystem_SelectedIndexChanged);
            // 
            // lblDatabaseSystem
            // 
            this.lblDatabaseSystem.AutoSize = true;
            this.lblDatabaseSystem.Location = new System.Drawing.Point(14, 22);
            this.lblDatabaseSystem.Name = "lblDatabaseSystem";
            this.lblDatabaseSystem.Size = new System.Drawing.Size(90, 13);
            this.lblDatabaseSystem.TabIndex = 0;
            this.lblDatabaseSystem.Text = "Database system";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.TeamViewerLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(592, 61);
            this.freWizardHeader.SubTitle = "Please provide TeamViewer Manager datasource";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "TeamViewer Manager import";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butTestServer);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 313);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(592, 38);
            this.horizontalPanel1.TabIndex = 20;
            // 
            // butTestServer
            // 
            this.butTestServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butTestServer.Enabled = false;
            this.butTestServer.Location = new System.Drawing.Point(22, 7);
            this.butTestServer.Name = "butTestServer";
            this.butTestServer.Size = new System.Drawing.Size(129, 26);
            this.butTestServer.TabIndex = 4;
            this.butTestServer.Text = "Test Server";
            this.butTestServer.UseVisualStyleBackColor = true;
            this.butTestServer.Click += new System.EventHandler(this.butTestServer_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "db";
            this.openFileDialog.Filter = "TeamViewer Database|*.db";
            // 
            // FrmImportTeamViewerManager
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(592, 351);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.groupBoxA);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(598, 379);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(598, 379);
            this.Name = "FrmImportTeamViewerManager";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private Controls.OfficePanel groupBoxA;
        private System.Windows.Forms.Label lblDatabaseSystem;
        private Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.ComboBox cbDatabaseSystem;
        private System.Windows.Forms.Label lblDatabaseFilename;
        private System.Windows.Forms.TextBox txtDatabaseFilename;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button butBrowse;
        private System.Windows.Forms.CheckBox chkIgnoreExistingSession;

        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.Label lblSQLServer;
        private System.Windows.Forms.TextBox txtSqlServer;
        private System.Windows.Forms.Label lblConfirmPassword;
        private AddOn.Controls.PasswordTextBox txtConfirmPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblPassword;
        private AddOn.Controls.PasswordTextBox txtPassword;
        private System.Windows.Forms.Button butTestServer;
        private System.Windows.Forms.Button butSqlServer;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        
    }
}
