namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmAzureConfigureOperatingSystem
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
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.pnlContainer = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.cbOsFamily = new System.Windows.Forms.ComboBox();
            this.cbOsVersion = new System.Windows.Forms.ComboBox();
            this.lblOperatingSystemSubstantiallyCompatibleWithTheSelectedOSFamily = new System.Windows.Forms.Label();
            this.lblOsVersion = new System.Windows.Forms.Label();
            this.lblOsFamily = new System.Windows.Forms.Label();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(400, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(311, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.cbOsFamily);
            this.pnlContainer.Controls.Add(this.cbOsVersion);
            this.pnlContainer.Controls.Add(this.lblOperatingSystemSubstantiallyCompatibleWithTheSelectedOSFamily);
            this.pnlContainer.Controls.Add(this.lblOsVersion);
            this.pnlContainer.Controls.Add(this.lblOsFamily);
            this.pnlContainer.Location = new System.Drawing.Point(4, 64);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(479, 152);
            this.pnlContainer.TabIndex = 0;
            // 
            // cbOsFamily
            // 
            this.cbOsFamily.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbOsFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOsFamily.FormattingEnabled = true;
            this.cbOsFamily.Location = new System.Drawing.Point(10, 37);
            this.cbOsFamily.Name = "cbOsFamily";
            this.cbOsFamily.Size = new System.Drawing.Size(461, 21);
            this.cbOsFamily.TabIndex = 0;
            this.cbOsFamily.Tag = "[Value]";
            this.cbOsFamily.SelectedIndexChanged += new System.EventHandler(this.cbOsFamily_SelectedIndexChanged);
            // 
            // cbOsVersion
            // 
            this.cbOsVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbOsVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOsVersion.FormattingEnabled = true;
            this.cbOsVersion.Location = new System.Drawing.Point(10, 77);
            this.cbOsVersion.Name = "cbOsVersion";
            this.cbOsVersion.Size = new System.Drawing.Size(461, 21);
            this.cbOsVersion.TabIndex = 1;
            this.cbOsVersion.Tag = "[Value]";
            // 
            // lblOperatingSystemSubstantiallyCompatibleWithTheSelectedOSFamily
            // 
            this.lblOperatingSystemSubstantiallyCompatibleWithTheSelectedOSFamily.AutoSize = true;
            this.lblOperatingSystemSubstantiallyCompatibleWithTheSelectedOSFamily.Location = new System.Drawing.Point(8, 115);
            this.lblOperatingSystemSubstantiallyCompatibleWithTheSelectedOSFamily.Name = "lblOperatingSystemSubstantiallyCompatibleWithTheSelectedOSFamily";
            this.lblOperatingSystemSubstantiallyCompatibleWithTheSelectedOSFamily.Size = new System.Drawing.Size(351, 13);
            this.lblOperatingSystemSubstantiallyCompatibleWithTheSelectedOSFamily.TabIndex = 4;
            this.lblOperatingSystemSubstantiallyCompatibleWithTheSelectedOSFamily.Text = "*Operating System substantially compatible with the selected OS F" +
                "amily";
            // 
            // lblOsVersion
            // 
            this.lblOsVersion.AutoSize = true;
            this.lblOsVersion.Location = new System.Drawing.Point(8, 61);
            this.lblOsVersion.Name = "lblOsVersion";
            this.lblOsVersion.Size = new System.Drawing.Size(59, 13);
            this.lblOsVersion.TabIndex = 2;
            this.lblOsVersion.Text = "OS version";
            // 
            // lblOsFamily
            // 
            this.lblOsFamily.AutoSize = true;
            this.lblOsFamily.Location = new System.Drawing.Point(8, 21);
            this.lblOsFamily.Name = "lblOsFamily";
            this.lblOsFamily.Size = new System.Drawing.Size(58, 13);
            this.lblOsFamily.TabIndex = 0;
            this.lblOsFamily.Text = "OS family*";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Daldevel.RemoteDesktopManager.Properties.Resources.AzureDeploymentConfigureOSLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(487, 61);
            this.freWizardHeader.SubTitle = "Upgrade your Operating System settings";
            this.freWizardHeader.TabIndex = 2;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Configure OS";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 222);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(487, 38);
            this.horizontalPanel1.TabIndex = 1;
            // 
            // FrmAzureConfigureOperatingSystem
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(487, 260);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAzureConfigureOperatingSystem";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private Controls.OfficePanel pnlContainer;
        private Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Label lblOsFamily;
        private System.Windows.Forms.Label lblOperatingSystemSubstantiallyCompatibleWithTheSelectedOSFamily;
        private System.Windows.Forms.Label lblOsVersion;
        private System.Windows.Forms.ComboBox cbOsVersion;
        private System.Windows.Forms.ComboBox cbOsFamily;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
