namespace RemoteDesktopManager.AddOn.SerialDataEntryAddOn
{
    partial class FreSerialDataEntryEditor
    {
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
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.lblLicenses = new System.Windows.Forms.Label();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.txtRegistrationName = new System.Windows.Forms.TextBox();
            this.lblLicencedTo = new System.Windows.Forms.Label();
            this.lblSoftware = new System.Windows.Forms.Label();
            this.pictureBoxA = new System.Windows.Forms.PictureBox();
            this.txtSoftware = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
            this.SuspendLayout();

            #region componentInitializing
            // 
            // txtSerial
            // 
            this.txtSerial.AcceptsReturn = true;
            this.txtSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)); 
            this.txtSerial.Location = new System.Drawing.Point(204, 94);
            this.txtSerial.Multiline = true;
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSerial.Size = new System.Drawing.Size(311, 231);
            this.txtSerial.TabIndex = 16;
            // 
            // lblLicenses
            // 
            this.lblLicenses.AutoSize = true;
            this.lblLicenses.Location = new System.Drawing.Point(65, 96);
            this.lblLicenses.Name = "lblLicenses";
            this.lblLicenses.Size = new System.Drawing.Size(49, 13);
            this.lblLicenses.TabIndex = 15;
            this.lblLicenses.Text = "Licenses";
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(204, 43);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(178, 20);
            this.txtVersion.TabIndex = 3;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(65, 47);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(42, 13);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "Version";
            // 
            // txtRegistrationName
            // 
            this.txtRegistrationName.Location = new System.Drawing.Point(204, 68);
            this.txtRegistrationName.Name = "txtRegistrationName";
            this.txtRegistrationName.Size = new System.Drawing.Size(178, 20);
            this.txtRegistrationName.TabIndex = 6;
            // 
            // lblLicencedTo
            // 
            this.lblLicencedTo.AutoSize = true;
            this.lblLicencedTo.Location = new System.Drawing.Point(65, 72);
            this.lblLicencedTo.Name = "lblLicencedTo";
            this.lblLicencedTo.Size = new System.Drawing.Size(62, 13);
            this.lblLicencedTo.TabIndex = 5;
            this.lblLicencedTo.Text = "Licensed to";
            // 
            // lblSoftware
            // 
            this.lblSoftware.AutoSize = true;
            this.lblSoftware.Location = new System.Drawing.Point(65, 22);
            this.lblSoftware.Name = "lblSoftware";
            this.lblSoftware.Size = new System.Drawing.Size(49, 13);
            this.lblSoftware.TabIndex = 0;
            this.lblSoftware.Text = "Software";
            // 
            // pictureBoxA
            // 
            this.pictureBoxA.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxA.Location = new System.Drawing.Point(16, 16);
            this.pictureBoxA.Name = "pictureBoxA";
            this.pictureBoxA.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxA.TabIndex = 14;
            this.pictureBoxA.TabStop = false;
            // 
            // txtSoftware
            // 
            this.txtSoftware.Location = new System.Drawing.Point(203, 18);
            this.txtSoftware.Name = "txtSoftware";
            this.txtSoftware.Size = new System.Drawing.Size(267, 20);
            this.txtSoftware.TabIndex = 1;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "sql";
            this.openFileDialog.Filter = "SQL Server files|*.sql";
            #endregion

            // 
            // FreSerialDataEntryEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            #region componentAdding
            // 
            // FreSerialDataEntryEditor
            // 
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.lblLicenses);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.txtRegistrationName);
            this.Controls.Add(this.lblLicencedTo);
            this.Controls.Add(this.lblSoftware);
            this.Controls.Add(this.pictureBoxA);
            this.Controls.Add(this.txtSoftware);
            #endregion
 
            this.Name = "FreSerialDataEntryEditor";
            this.Size = new System.Drawing.Size(535, 335);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.TextBox txtRegistrationName;
        private System.Windows.Forms.Label lblLicencedTo;
        private System.Windows.Forms.Label lblSoftware;
        private System.Windows.Forms.PictureBox pictureBoxA;
        private System.Windows.Forms.TextBox txtSoftware;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label lblLicenses;
    }
}
