namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmAzureCreateNewDeployment
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.TextBox txtSubscription;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel pnlContainer;
        private System.Windows.Forms.Label lblSubscription;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Label lblTargetEnvironment;
        private System.Windows.Forms.TextBox txtTargetEnvironment;
        private System.Windows.Forms.Label lblServiceName;
        private System.Windows.Forms.TextBox txtServiceName;
        private System.Windows.Forms.Label lblPackageLocation;
        private System.Windows.Forms.TextBox txtPackageLocation;
        private System.Windows.Forms.Label lblDeploymentName;
        private System.Windows.Forms.TextBox txtDeploymentName;
        private System.Windows.Forms.Label lblConfigurationFile;
        private System.Windows.Forms.TextBox txtConfigurationFile;
        private System.Windows.Forms.Button butPackageBrowseLocally;
        private System.Windows.Forms.Button butPackageBrowseStorage;
        private System.Windows.Forms.Button butConfigurationBrowseLocally;
        private System.Windows.Forms.Button butConfigurationBrowseStorage;
        private global::Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.butConfigurationBrowseStorage = new System.Windows.Forms.Button();
            this.butPackageBrowseStorage = new System.Windows.Forms.Button();
            this.butConfigurationBrowseLocally = new System.Windows.Forms.Button();
            this.lblConfigurationFile = new System.Windows.Forms.Label();
            this.txtConfigurationFile = new System.Windows.Forms.TextBox();
            this.lblPackageLocation = new System.Windows.Forms.Label();
            this.txtPackageLocation = new System.Windows.Forms.TextBox();
            this.lblDeploymentName = new System.Windows.Forms.Label();
            this.txtDeploymentName = new System.Windows.Forms.TextBox();
            this.lblTargetEnvironment = new System.Windows.Forms.Label();
            this.txtTargetEnvironment = new System.Windows.Forms.TextBox();
            this.lblServiceName = new System.Windows.Forms.Label();
            this.txtServiceName = new System.Windows.Forms.TextBox();
            this.lblSubscription = new System.Windows.Forms.Label();
            this.butPackageBrowseLocally = new System.Windows.Forms.Button();
            this.txtSubscription = new System.Windows.Forms.TextBox();
            this.freWizardHeader = new global::Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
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
            this.pnlContainer.Controls.Add(this.butConfigurationBrowseStorage);
            this.pnlContainer.Controls.Add(this.butPackageBrowseStorage);
            this.pnlContainer.Controls.Add(this.butConfigurationBrowseLocally);
            this.pnlContainer.Controls.Add(this.lblConfigurationFile);
            this.pnlContainer.Controls.Add(this.txtConfigurationFile);
            this.pnlContainer.Controls.Add(this.lblPackageLocation);
            this.pnlContainer.Controls.Add(this.txtPackageLocation);
            this.pnlContainer.Controls.Add(this.lblDeploymentName);
            this.pnlContainer.Controls.Add(this.txtDeploymentName);
            this.pnlContainer.Controls.Add(this.lblTargetEnvironment);
            this.pnlContainer.Controls.Add(this.txtTargetEnvironment);
            this.pnlContainer.Controls.Add(this.lblServiceName);
            this.pnlContainer.Controls.Add(this.txtServiceName);
            this.pnlContainer.Controls.Add(this.lblSubscription);
            this.pnlContainer.Controls.Add(this.butPackageBrowseLocally);
            this.pnlContainer.Controls.Add(this.txtSubscription);
            this.pnlContainer.Location = new System.Drawing.Point(4, 64);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(479, 287);
            this.pnlContainer.TabIndex = 1;
            // 
            // butConfigurationBrowseStorage
            // 
            this.butConfigurationBrowseStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butConfigurationBrowseStorage.Location = new System.Drawing.Point(352, 235);
            this.butConfigurationBrowseStorage.Name = "butConfigurationBrowseStorage";
            this.butConfigurationBrowseStorage.Size = new System.Drawing.Size(119, 22);
            this.butConfigurationBrowseStorage.TabIndex = 9;
            this.butConfigurationBrowseStorage.Text = "Browse storage...";
            this.butConfigurationBrowseStorage.UseVisualStyleBackColor = true;
            this.butConfigurationBrowseStorage.Click += new System.EventHandler(this.butConfigurationBrowseStorage_Click);
            // 
            // butPackageBrowseStorage
            // 
            this.butPackageBrowseStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butPackageBrowseStorage.Location = new System.Drawing.Point(352, 195);
            this.butPackageBrowseStorage.Name = "butPackageBrowseStorage";
            this.butPackageBrowseStorage.Size = new System.Drawing.Size(119, 22);
            this.butPackageBrowseStorage.TabIndex = 6;
            this.butPackageBrowseStorage.Text = "Browse storage...";
            this.butPackageBrowseStorage.UseVisualStyleBackColor = true;
            this.butPackageBrowseStorage.Click += new System.EventHandler(this.butPackageBrowseStorage_Click);
            // 
            // butConfigurationBrowseLocally
            // 
            this.butConfigurationBrowseLocally.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butConfigurationBrowseLocally.Location = new System.Drawing.Point(227, 235);
            this.butConfigurationBrowseLocally.Name = "butConfigurationBrowseLocally";
            this.butConfigurationBrowseLocally.Size = new System.Drawing.Size(119, 22);
            this.butConfigurationBrowseLocally.TabIndex = 8;
            this.butConfigurationBrowseLocally.Text = "Browse locally...";
            this.butConfigurationBrowseLocally.UseVisualStyleBackColor = true;
            this.butConfigurationBrowseLocally.Click += new System.EventHandler(this.butConfigurationBrowseLocally_Click);
            // 
            // lblConfigurationFile
            // 
            this.lblConfigurationFile.AutoSize = true;
            this.lblConfigurationFile.Location = new System.Drawing.Point(8, 221);
            this.lblConfigurationFile.Name = "lblConfigurationFile";
            this.lblConfigurationFile.Size = new System.Drawing.Size(89, 13);
            this.lblConfigurationFile.TabIndex = 14;
            this.lblConfigurationFile.Text = "Configuration file";
            // 
            // txtConfigurationFile
            // 
            this.txtConfigurationFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfigurationFile.Location = new System.Drawing.Point(11, 237);
            this.txtConfigurationFile.Name = "txtConfigurationFile";
            this.txtConfigurationFile.Size = new System.Drawing.Size(210, 21);
            this.txtConfigurationFile.TabIndex = 7;
            this.txtConfigurationFile.TextChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblPackageLocation
            // 
            this.lblPackageLocation.AutoSize = true;
            this.lblPackageLocation.Location = new System.Drawing.Point(8, 181);
            this.lblPackageLocation.Name = "lblPackageLocation";
            this.lblPackageLocation.Size = new System.Drawing.Size(87, 13);
            this.lblPackageLocation.TabIndex = 12;
            this.lblPackageLocation.Text = "Package location";
            // 
            // txtPackageLocation
            // 
            this.txtPackageLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPackageLocation.Location = new System.Drawing.Point(11, 197);
            this.txtPackageLocation.Name = "txtPackageLocation";
            this.txtPackageLocation.Size = new System.Drawing.Size(210, 21);
            this.txtPackageLocation.TabIndex = 4;
            this.txtPackageLocation.TextChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblDeploymentName
            // 
            this.lblDeploymentName.AutoSize = true;
            this.lblDeploymentName.Location = new System.Drawing.Point(8, 141);
            this.lblDeploymentName.Name = "lblDeploymentName";
            this.lblDeploymentName.Size = new System.Drawing.Size(93, 13);
            this.lblDeploymentName.TabIndex = 10;
            this.lblDeploymentName.Text = "Deployment name";
            // 
            // txtDeploymentName
            // 
            this.txtDeploymentName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDeploymentName.Location = new System.Drawing.Point(11, 157);
            this.txtDeploymentName.Name = "txtDeploymentName";
            this.txtDeploymentName.Size = new System.Drawing.Size(460, 21);
            this.txtDeploymentName.TabIndex = 3;
            this.txtDeploymentName.TextChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblTargetEnvironment
            // 
            this.lblTargetEnvironment.AutoSize = true;
            this.lblTargetEnvironment.Location = new System.Drawing.Point(8, 101);
            this.lblTargetEnvironment.Name = "lblTargetEnvironment";
            this.lblTargetEnvironment.Size = new System.Drawing.Size(102, 13);
            this.lblTargetEnvironment.TabIndex = 8;
            this.lblTargetEnvironment.Text = "Target environment";
            // 
            // txtTargetEnvironment
            // 
            this.txtTargetEnvironment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTargetEnvironment.Location = new System.Drawing.Point(11, 117);
            this.txtTargetEnvironment.Name = "txtTargetEnvironment";
            this.txtTargetEnvironment.ReadOnly = true;
            this.txtTargetEnvironment.Size = new System.Drawing.Size(460, 21);
            this.txtTargetEnvironment.TabIndex = 2;
            this.txtTargetEnvironment.TabStop = false;
            // 
            // lblServiceName
            // 
            this.lblServiceName.AutoSize = true;
            this.lblServiceName.Location = new System.Drawing.Point(8, 61);
            this.lblServiceName.Name = "lblServiceName";
            this.lblServiceName.Size = new System.Drawing.Size(71, 13);
            this.lblServiceName.TabIndex = 6;
            this.lblServiceName.Text = "Service name";
            // 
            // txtServiceName
            // 
            this.txtServiceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceName.Location = new System.Drawing.Point(11, 77);
            this.txtServiceName.Name = "txtServiceName";
            this.txtServiceName.ReadOnly = true;
            this.txtServiceName.Size = new System.Drawing.Size(460, 21);
            this.txtServiceName.TabIndex = 1;
            this.txtServiceName.TabStop = false;
            // 
            // lblSubscription
            // 
            this.lblSubscription.AutoSize = true;
            this.lblSubscription.Location = new System.Drawing.Point(8, 21);
            this.lblSubscription.Name = "lblSubscription";
            this.lblSubscription.Size = new System.Drawing.Size(65, 13);
            this.lblSubscription.TabIndex = 4;
            this.lblSubscription.Text = "Subscription";
            // 
            // butPackageBrowseLocally
            // 
            this.butPackageBrowseLocally.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butPackageBrowseLocally.Location = new System.Drawing.Point(227, 195);
            this.butPackageBrowseLocally.Name = "butPackageBrowseLocally";
            this.butPackageBrowseLocally.Size = new System.Drawing.Size(119, 22);
            this.butPackageBrowseLocally.TabIndex = 5;
            this.butPackageBrowseLocally.Text = "Browse locally...";
            this.butPackageBrowseLocally.UseVisualStyleBackColor = true;
            this.butPackageBrowseLocally.Click += new System.EventHandler(this.butPackageBrowseLocally_Click);
            // 
            // txtSubscription
            // 
            this.txtSubscription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubscription.Location = new System.Drawing.Point(11, 37);
            this.txtSubscription.Name = "txtSubscription";
            this.txtSubscription.ReadOnly = true;
            this.txtSubscription.Size = new System.Drawing.Size(460, 21);
            this.txtSubscription.TabIndex = 0;
            this.txtSubscription.TabStop = false;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.AzureDeploymentNewProductionLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(487, 61);
            this.freWizardHeader.SubTitle = "Create a new Azure Deployment";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Create new Deployment";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 357);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(487, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // FrmAzureCreateNewDeployment
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(487, 395);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAzureCreateNewDeployment";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
