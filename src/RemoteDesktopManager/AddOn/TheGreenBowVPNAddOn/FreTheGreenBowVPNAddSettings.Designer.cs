namespace RemoteDesktopManager.AddOn.TheGreenBowVPNAddOn
{
    partial class FreTheGreenBowVPNAddSettings
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FreTheGreenBowVPNAddSettings));
            this.lblFileName = new System.Windows.Forms.Label();
            this.rbImportSession = new System.Windows.Forms.RadioButton();
            this.rbExistingSession = new System.Windows.Forms.RadioButton();
            this.cbImportedSession = new System.Windows.Forms.ComboBox();
            this.txtImportFile = new System.Windows.Forms.TextBox();
            this.txtImportDescription = new System.Windows.Forms.TextBox();
            this.butRefreshList = new System.Windows.Forms.Button();
            this.lblImportPassword = new System.Windows.Forms.Label();
            this.cbExistingSession = new System.Windows.Forms.ComboBox();
            this.pictureBoxA = new System.Windows.Forms.PictureBox();
            this.lblTheGreeBowFormatExample = new System.Windows.Forms.Label();
            this.txtImportPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.butBrowseImportFile = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(112, 106);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(87, 15);
            this.lblFileName.TabIndex = 6;
            this.lblFileName.Text = "File name";
            // 
            // rbImportSession
            // 
            this.rbImportSession.AutoSize = true;
            this.rbImportSession.Location = new System.Drawing.Point(102, 73);
            this.rbImportSession.Name = "rbImportSession";
            this.rbImportSession.Size = new System.Drawing.Size(120, 21);
            this.rbImportSession.TabIndex = 4;
            this.rbImportSession.Text = "Import session";
            this.rbImportSession.UseVisualStyleBackColor = true;
            // 
            // rbExistingSession
            // 
            this.rbExistingSession.Checked = true;
            this.rbExistingSession.Location = new System.Drawing.Point(102, 15);
            this.rbExistingSession.Name = "rbExistingSession";
            this.rbExistingSession.Size = new System.Drawing.Size(121, 38);
            this.rbExistingSession.TabIndex = 0;
            this.rbExistingSession.TabStop = true;
            this.rbExistingSession.Text = "Existing session";
            this.rbExistingSession.UseVisualStyleBackColor = true;
            // 
            // cbImportedSession
            // 
            this.cbImportedSession.Enabled = false;
            this.cbImportedSession.FormattingEnabled = true;
            this.cbImportedSession.Location = new System.Drawing.Point(226, 71);
            this.cbImportedSession.Name = "cbImportedSession";
            this.cbImportedSession.Size = new System.Drawing.Size(274, 24);
            this.cbImportedSession.TabIndex = 5;
            // 
            // txtImportFile
            // 
            this.txtImportFile.Enabled = false;
            this.txtImportFile.Location = new System.Drawing.Point(226, 102);
            this.txtImportFile.Name = "txtImportFile";
            this.txtImportFile.ReadOnly = true;
            this.txtImportFile.Size = new System.Drawing.Size(274, 22);
            this.txtImportFile.TabIndex = 7;
            // 
            // txtImportDescription
            // 
            this.txtImportDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImportDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtImportDescription.Location = new System.Drawing.Point(114, 167);
            this.txtImportDescription.Multiline = true;
            this.txtImportDescription.Name = "txtImportDescription";
            this.txtImportDescription.ReadOnly = true;
            this.txtImportDescription.Size = new System.Drawing.Size(422, 105);
            this.txtImportDescription.TabIndex = 12;
            this.txtImportDescription.Text = resources.GetString("txtImportDescription.Text");
            // 
            // butRefreshList
            // 
            this.butRefreshList.Location = new System.Drawing.Point(506, 23);
            this.butRefreshList.Name = "butRefreshList";
            this.butRefreshList.Size = new System.Drawing.Size(30, 23);
            this.butRefreshList.TabIndex = 2;
            this.butRefreshList.UseVisualStyleBackColor = true;
            this.butRefreshList.Visible = false;
            // 
            // lblImportPassword
            // 
            this.lblImportPassword.Location = new System.Drawing.Point(112, 124);
            this.lblImportPassword.Name = "lblImportPassword";
            this.lblImportPassword.Size = new System.Drawing.Size(106, 34);
            this.lblImportPassword.TabIndex = 9;
            this.lblImportPassword.Text = "Import password";
            this.lblImportPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbExistingSession
            // 
            this.cbExistingSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cbExistingSession.FormattingEnabled = true;
            this.cbExistingSession.Location = new System.Drawing.Point(226, 24);
            this.cbExistingSession.Name = "cbExistingSession";
            this.cbExistingSession.Size = new System.Drawing.Size(274, 21);
            this.cbExistingSession.TabIndex = 1;
            // 
            // pictureBoxA
            // 
            this.pictureBoxA.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxA.Location = new System.Drawing.Point(22, 12);
            this.pictureBoxA.Name = "pictureBoxA";
            this.pictureBoxA.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxA.TabIndex = 76;
            this.pictureBoxA.TabStop = false;
            // 
            // lblTheGreeBowFormatExample
            // 
            this.lblTheGreeBowFormatExample.AutoSize = true;
            this.lblTheGreeBowFormatExample.ForeColor = System.Drawing.Color.Navy;
            this.lblTheGreeBowFormatExample.Location = new System.Drawing.Point(209, 51);
            this.lblTheGreeBowFormatExample.Name = "lblTheGreeBowFormatExample";
            this.lblTheGreeBowFormatExample.Size = new System.Drawing.Size(175, 17);
            this.lblTheGreeBowFormatExample.TabIndex = 3;
            this.lblTheGreeBowFormatExample.Text = "Format: [phase1]-[phase2]";
            // 
            // txtImportPassword
            // 
            this.txtImportPassword.Enabled = false;
            this.txtImportPassword.Location = new System.Drawing.Point(226, 130);
            this.txtImportPassword.Name = "txtImportPassword";
            this.txtImportPassword.Password = "";
            this.txtImportPassword.Size = new System.Drawing.Size(274, 22);
            this.txtImportPassword.TabIndex = 10;
            this.txtImportPassword.UseSystemPasswordChar = true;
            // 
            // butBrowseImportFile
            // 
            this.butBrowseImportFile.Enabled = false;
            this.butBrowseImportFile.Location = new System.Drawing.Point(506, 102);
            this.butBrowseImportFile.Name = "butBrowseImportFile";
            this.butBrowseImportFile.Size = new System.Drawing.Size(30, 23);
            this.butBrowseImportFile.TabIndex = 8;
            this.butBrowseImportFile.Text = "...";
            this.butBrowseImportFile.UseVisualStyleBackColor = true;
            this.butBrowseImportFile.Click += new System.EventHandler(this.butBrowseImportFile_Click);
            // 
            // FreTheGreenBowVPNAddSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.butBrowseImportFile);
            this.Controls.Add(this.txtImportPassword);
            this.Controls.Add(this.lblTheGreeBowFormatExample);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.rbImportSession);
            this.Controls.Add(this.rbExistingSession);
            this.Controls.Add(this.cbImportedSession);
            this.Controls.Add(this.txtImportFile);
            this.Controls.Add(this.txtImportDescription);
            this.Controls.Add(this.butRefreshList);
            this.Controls.Add(this.lblImportPassword);
            this.Controls.Add(this.cbExistingSession);
            this.Controls.Add(this.pictureBoxA);
            this.Name = "FreTheGreenBowVPNAddSettings";
            this.Size = new System.Drawing.Size(557, 300);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.RadioButton rbImportSession;
        private System.Windows.Forms.RadioButton rbExistingSession;
        private System.Windows.Forms.ComboBox cbImportedSession;
        private System.Windows.Forms.TextBox txtImportFile;
        private System.Windows.Forms.TextBox txtImportDescription;
        private System.Windows.Forms.Button butRefreshList;
        private System.Windows.Forms.Label lblImportPassword;
        private System.Windows.Forms.ComboBox cbExistingSession;
        private System.Windows.Forms.PictureBox pictureBoxA;
        private System.Windows.Forms.Label lblTheGreeBowFormatExample;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtImportPassword;
        private System.Windows.Forms.Button butBrowseImportFile;
    }
}
