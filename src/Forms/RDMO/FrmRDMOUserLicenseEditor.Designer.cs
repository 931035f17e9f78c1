namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    partial class FrmRDMOUserLicenseEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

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
            this.butCancel = new global::System.Windows.Forms.Button();
            this.butSave = new global::System.Windows.Forms.Button();
            this.pnlContainer = new global::Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.lblSerial = new global::System.Windows.Forms.Label();
            this.txtSerial = new global::System.Windows.Forms.TextBox();
            this.lblLicenseName = new global::System.Windows.Forms.Label();
            this.txtLicenseName = new global::System.Windows.Forms.TextBox();
            this.lblProductVersion = new global::System.Windows.Forms.Label();
            this.txtProductVersion = new global::System.Windows.Forms.TextBox();
            this.lblDescription = new global::System.Windows.Forms.Label();
            this.txtDescription = new global::System.Windows.Forms.TextBox();
            this.cbLicenseType = new global::System.Windows.Forms.ComboBox();
            this.lblLicenseType = new global::System.Windows.Forms.Label();
            this.lblProductName = new global::System.Windows.Forms.Label();
            this.txtProductName = new global::System.Windows.Forms.TextBox();
            this.freWizardHeader1 = new global::Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new global::Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new global::System.Drawing.Point(350, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new global::System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butSave
            // 
            this.butSave.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.butSave.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.butSave.Location = new global::System.Drawing.Point(261, 7);
            this.butSave.Name = "butSave";
            this.butSave.Size = new global::System.Drawing.Size(83, 26);
            this.butSave.TabIndex = 2;
            this.butSave.Text = "Save";
            this.butSave.UseVisualStyleBackColor = true;
            this.butSave.Click += new global::System.EventHandler(this.butSave_Click);
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
            | global::System.Windows.Forms.AnchorStyles.Left)
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.BackColor = global::System.Drawing.SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.lblSerial);
            this.pnlContainer.Controls.Add(this.txtSerial);
            this.pnlContainer.Controls.Add(this.lblLicenseName);
            this.pnlContainer.Controls.Add(this.txtLicenseName);
            this.pnlContainer.Controls.Add(this.lblProductVersion);
            this.pnlContainer.Controls.Add(this.txtProductVersion);
            this.pnlContainer.Controls.Add(this.lblDescription);
            this.pnlContainer.Controls.Add(this.txtDescription);
            this.pnlContainer.Controls.Add(this.cbLicenseType);
            this.pnlContainer.Controls.Add(this.lblLicenseType);
            this.pnlContainer.Controls.Add(this.lblProductName);
            this.pnlContainer.Controls.Add(this.txtProductName);
            this.pnlContainer.Location = new global::System.Drawing.Point(4, 67);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new global::System.Drawing.Size(433, 235);
            this.pnlContainer.TabIndex = 1;
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new global::System.Drawing.Point(13, 129);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new global::System.Drawing.Size(33, 13);
            this.lblSerial.TabIndex = 19;
            this.lblSerial.Text = "Serial";
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new global::System.Drawing.Point(101, 125);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new global::System.Drawing.Size(313, 21);
            this.txtSerial.TabIndex = 5;
            // 
            // lblLicenseName
            // 
            this.lblLicenseName.AutoSize = true;
            this.lblLicenseName.Location = new global::System.Drawing.Point(13, 102);
            this.lblLicenseName.Name = "lblLicenseName";
            this.lblLicenseName.Size = new global::System.Drawing.Size(71, 13);
            this.lblLicenseName.TabIndex = 17;
            this.lblLicenseName.Text = "License name";
            // 
            // txtLicenseName
            // 
            this.txtLicenseName.Location = new global::System.Drawing.Point(101, 98);
            this.txtLicenseName.Name = "txtLicenseName";
            this.txtLicenseName.Size = new global::System.Drawing.Size(313, 21);
            this.txtLicenseName.TabIndex = 4;
            // 
            // lblProductVersion
            // 
            this.lblProductVersion.AutoSize = true;
            this.lblProductVersion.Location = new global::System.Drawing.Point(13, 75);
            this.lblProductVersion.Name = "lblProductVersion";
            this.lblProductVersion.Size = new global::System.Drawing.Size(82, 13);
            this.lblProductVersion.TabIndex = 15;
            this.lblProductVersion.Text = "Product version";
            // 
            // txtProductVersion
            // 
            this.txtProductVersion.Enabled = false;
            this.txtProductVersion.Location = new global::System.Drawing.Point(101, 71);
            this.txtProductVersion.Name = "txtProductVersion";
            this.txtProductVersion.Size = new global::System.Drawing.Size(313, 21);
            this.txtProductVersion.TabIndex = 3;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new global::System.Drawing.Point(13, 156);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new global::System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 11;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.Location = new global::System.Drawing.Point(101, 152);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = global::System.Windows.Forms.ScrollBars.Both;
            this.txtDescription.Size = new global::System.Drawing.Size(313, 70);
            this.txtDescription.TabIndex = 6;
            // 
            // cbLicenseType
            // 
            this.cbLicenseType.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLicenseType.FormattingEnabled = true;
            this.cbLicenseType.Items.AddRange(new object[] {
            "Other",
            "Remote Desktop Manager"});
            this.cbLicenseType.Location = new global::System.Drawing.Point(101, 13);
            this.cbLicenseType.Name = "cbLicenseType";
            this.cbLicenseType.Size = new global::System.Drawing.Size(216, 21);
            this.cbLicenseType.TabIndex = 1;
            this.cbLicenseType.SelectedIndexChanged += new global::System.EventHandler(this.cbUserLicenseType_SelectedIndexChanged);
            // 
            // lblLicenseType
            // 
            this.lblLicenseType.AutoSize = true;
            this.lblLicenseType.Location = new global::System.Drawing.Point(13, 16);
            this.lblLicenseType.Name = "lblLicenseType";
            this.lblLicenseType.Size = new global::System.Drawing.Size(67, 13);
            this.lblLicenseType.TabIndex = 4;
            this.lblLicenseType.Text = "License type";
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new global::System.Drawing.Point(13, 48);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new global::System.Drawing.Size(73, 13);
            this.lblProductName.TabIndex = 2;
            this.lblProductName.Text = "Product name";
            // 
            // txtProductName
            // 
            this.txtProductName.Enabled = false;
            this.txtProductName.Location = new global::System.Drawing.Point(101, 44);
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.Size = new global::System.Drawing.Size(313, 21);
            this.txtProductName.TabIndex = 2;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = global::System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new global::System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.CustomInstallerLarge;
            this.freWizardHeader1.Location = new global::System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new global::System.Drawing.Size(442, 61);
            this.freWizardHeader1.SubTitle = "Please fill required fields";
            this.freWizardHeader1.TabIndex = 0;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Installation Package Creation";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = global::System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butSave);
            this.horizontalPanel1.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new global::System.Drawing.Font("Segoe UI", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new global::System.Drawing.Point(0, 309);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new global::System.Drawing.Size(442, 38);
            this.horizontalPanel1.TabIndex = 12;
            // 
            // FrmRDMOUserLicenseEditor
            // 
            this.AcceptButton = this.butSave;
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new global::System.Drawing.Size(442, 347);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRDMOUserLicenseEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private global::System.Windows.Forms.Button butCancel;
        private global::System.Windows.Forms.Button butSave;
        private global::Daldevel.RemoteDesktopManager.Controls.OfficePanel pnlContainer;
        private global::System.Windows.Forms.Label lblLicenseType;
        private global::System.Windows.Forms.Label lblProductName;
        private global::System.Windows.Forms.TextBox txtProductName;
        private global::System.Windows.Forms.ComboBox cbLicenseType;
        private global::System.Windows.Forms.Label lblDescription;
        private global::System.Windows.Forms.TextBox txtDescription;
        private global::System.Windows.Forms.Label lblLicenseName;
        private global::System.Windows.Forms.TextBox txtLicenseName;
        private global::System.Windows.Forms.Label lblProductVersion;
        private global::System.Windows.Forms.TextBox txtProductVersion;
        private global::System.Windows.Forms.Label lblSerial;
        private global::System.Windows.Forms.TextBox txtSerial;
        private global::Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;
        private global::Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
    }
}
