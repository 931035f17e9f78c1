namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmRefactoringExtractCredentialEntry : FrmBorder
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel groupBoxA;
        private System.Windows.Forms.TextBox txtNewCedentialEntryName;
        private System.Windows.Forms.Label lblNewEntryName;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.CheckBox chkShowMatchingSessionsWithNewCredentialEntry;
        private System.Windows.Forms.CheckBox chkCreateCredentialInSameGroup;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public bool ApplyToAllMatchingSession
        {
            get { return chkShowMatchingSessionsWithNewCredentialEntry.Checked; }
            set { chkShowMatchingSessionsWithNewCredentialEntry.Checked = value; }
        }

        public bool CreateCredentialInSameGroup
        {
            get { return chkCreateCredentialInSameGroup.Checked; }
            set { chkCreateCredentialInSameGroup.Checked = value; }
        }

        public string NewCedentialEntryName
        {
            get { return txtNewCedentialEntryName.Text; }
            set { txtNewCedentialEntryName.Text = value; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();

            chkCreateCredentialInSameGroup.Checked = Managers.OptionManager.OptionExtension.RefactoringExtractCredentialInSameGroup;
            chkShowMatchingSessionsWithNewCredentialEntry.Checked = Managers.OptionManager.OptionExtension.RefactoringExtractCredentialShowMatchingSessions;
        }

        private void butOk_Click(object sender, System.EventArgs e)
        {
            Managers.OptionManager.OptionExtension.RefactoringExtractCredentialInSameGroup = chkCreateCredentialInSameGroup.Checked;
            Managers.OptionManager.OptionExtension.RefactoringExtractCredentialShowMatchingSessions = chkShowMatchingSessionsWithNewCredentialEntry.Checked;
        }

        private void txtTextValue_TextChanged(object sender, System.EventArgs e)
        {
            butOk.Enabled = !string.IsNullOrEmpty(txtNewCedentialEntryName.Text.Trim());
        }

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
            this.chkCreateCredentialInSameGroup = new System.Windows.Forms.CheckBox();
            this.chkShowMatchingSessionsWithNewCredentialEntry = new System.Windows.Forms.CheckBox();
            this.txtNewCedentialEntryName = new System.Windows.Forms.TextBox();
            this.lblNewEntryName = new System.Windows.Forms.Label();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.groupBoxA.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(386, 7);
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
            this.butOk.Location = new System.Drawing.Point(306, 7);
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
            this.groupBoxA.Controls.Add(this.chkCreateCredentialInSameGroup);
            this.groupBoxA.Controls.Add(this.chkShowMatchingSessionsWithNewCredentialEntry);
            this.groupBoxA.Controls.Add(this.txtNewCedentialEntryName);
            this.groupBoxA.Controls.Add(this.lblNewEntryName);
            this.groupBoxA.Location = new System.Drawing.Point(5, 67);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(461, 121);
            this.groupBoxA.TabIndex = 0;
            // 
            // chkCreateCredentialInSameGroup
            // 
            this.chkCreateCredentialInSameGroup.AutoSize = true;
            this.chkCreateCredentialInSameGroup.Location = new System.Drawing.Point(116, 79);
            this.chkCreateCredentialInSameGroup.Name = "chkCreateCredentialInSameGroup";
            this.chkCreateCredentialInSameGroup.Size = new System.Drawing.Size(217, 17);
            this.chkCreateCredentialInSameGroup.TabIndex = 4;
            this.chkCreateCredentialInSameGroup.Text = "Create the credential in the same group";
            this.chkCreateCredentialInSameGroup.UseVisualStyleBackColor = true;
            // 
            // chkShowMatchingSessionsWithNewCredentialEntry
            // 
            this.chkShowMatchingSessionsWithNewCredentialEntry.AutoSize = true;
            this.chkShowMatchingSessionsWithNewCredentialEntry.Checked = true;
            this.chkShowMatchingSessionsWithNewCredentialEntry.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowMatchingSessionsWithNewCredentialEntry.Location = new System.Drawing.Point(116, 56);
            this.chkShowMatchingSessionsWithNewCredentialEntry.Name = "chkShowMatchingSessionsWithNewCredentialEntry";
            this.chkShowMatchingSessionsWithNewCredentialEntry.Size = new System.Drawing.Size(285, 17);
            this.chkShowMatchingSessionsWithNewCredentialEntry.TabIndex = 3;
            this.chkShowMatchingSessionsWithNewCredentialEntry.Text = "Show matching sessions with the new credential entry";
            this.chkShowMatchingSessionsWithNewCredentialEntry.UseVisualStyleBackColor = true;
            // 
            // txtNewCedentialEntryName
            // 
            this.txtNewCedentialEntryName.Location = new System.Drawing.Point(116, 17);
            this.txtNewCedentialEntryName.Multiline = true;
            this.txtNewCedentialEntryName.Name = "txtNewCedentialEntryName";
            this.txtNewCedentialEntryName.Size = new System.Drawing.Size(232, 19);
            this.txtNewCedentialEntryName.TabIndex = 1;
            this.txtNewCedentialEntryName.TextChanged += new System.EventHandler(this.txtTextValue_TextChanged);
            // 
            // lblNewEntryName
            // 
            this.lblNewEntryName.AutoSize = true;
            this.lblNewEntryName.Location = new System.Drawing.Point(14, 20);
            this.lblNewEntryName.Name = "lblNewEntryName";
            this.lblNewEntryName.Size = new System.Drawing.Size(86, 13);
            this.lblNewEntryName.TabIndex = 0;
            this.lblNewEntryName.Tag = Properties.MsgResources._;
            this.lblNewEntryName.Text = "New entry name";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardCredentialsLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(471, 62);
            this.freWizardHeader.SubTitle = "A credential entry will be extracted from the selected session and will be linked" +
    " to the session.";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Credential Entry Extraction";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 195);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(471, 38);
            this.horizontalPanel1.TabIndex = 20;
            // 
            // FrmRefactoringExtractCredentialEntry
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(471, 233);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.groupBoxA);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRefactoringExtractCredentialEntry";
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
    }
}
