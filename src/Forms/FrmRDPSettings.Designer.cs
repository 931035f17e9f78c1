namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmRDPSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpRDSessionHostServer;
        private System.Windows.Forms.GroupBox gbConnectionSettings;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label lblRDPPort;
        private System.Windows.Forms.TextBox txtRDPPort;
        private System.Windows.Forms.TabPage tpRemoteApp;
        private System.Windows.Forms.GroupBox gbAccessToUnlistedPrograms;
        private System.Windows.Forms.RadioButton rbAllowUsersToStartBothListedAndUnlistedPrograms;
        private System.Windows.Forms.RadioButton rbDoNotAllowUsersToStartUnlistedPrograms;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.CheckBox chkEnableRemoteApp;
        private System.Windows.Forms.CheckBox chkDisableCamera;
        private System.Windows.Forms.CheckBox chkEnableTimeZoneRedirect;
        private System.Windows.Forms.CheckBox chkEnableVirtualizedGraphics;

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
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpRDSessionHostServer = new System.Windows.Forms.TabPage();
            this.gbConnectionSettings = new System.Windows.Forms.GroupBox();
            this.txtRDPPort = new System.Windows.Forms.TextBox();
            this.lblRDPPort = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.tpRemoteApp = new System.Windows.Forms.TabPage();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.chkEnableVirtualizedGraphics = new System.Windows.Forms.CheckBox();
            this.chkEnableTimeZoneRedirect = new System.Windows.Forms.CheckBox();
            this.chkDisableCamera = new System.Windows.Forms.CheckBox();
            this.chkEnableRemoteApp = new System.Windows.Forms.CheckBox();
            this.gbAccessToUnlistedPrograms = new System.Windows.Forms.GroupBox();
            this.rbAllowUsersToStartBothListedAndUnlistedPrograms = new System.Windows.Forms.RadioButton();
            this.rbDoNotAllowUsersToStartUnlistedPrograms = new System.Windows.Forms.RadioButton();
            this.horizontalPanel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpRDSessionHostServer.SuspendLayout();
            this.gbConnectionSettings.SuspendLayout();
            this.tpRemoteApp.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.gbAccessToUnlistedPrograms.SuspendLayout();
            this.SuspendLayout();
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 346);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(530, 38);
            this.horizontalPanel1.TabIndex = 1;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(350, 8);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(439, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butClose_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpRDSessionHostServer);
            this.tabControl.Controls.Add(this.tpRemoteApp);
            this.tabControl.Location = new System.Drawing.Point(9, 10);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(514, 329);
            this.tabControl.TabIndex = 0;
            // 
            // tpRDSessionHostServer
            // 
            this.tpRDSessionHostServer.Controls.Add(this.gbConnectionSettings);
            this.tpRDSessionHostServer.Location = new System.Drawing.Point(4, 22);
            this.tpRDSessionHostServer.Name = "tpRDSessionHostServer";
            this.tpRDSessionHostServer.Padding = new System.Windows.Forms.Padding(3);
            this.tpRDSessionHostServer.Size = new System.Drawing.Size(506, 303);
            this.tpRDSessionHostServer.TabIndex = 0;
            this.tpRDSessionHostServer.Text = "Remote Desktop";
            this.tpRDSessionHostServer.UseVisualStyleBackColor = true;
            // 
            // gbConnectionSettings
            // 
            this.gbConnectionSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbConnectionSettings.Controls.Add(this.txtRDPPort);
            this.gbConnectionSettings.Controls.Add(this.lblRDPPort);
            this.gbConnectionSettings.Controls.Add(this.lblServerName);
            this.gbConnectionSettings.Controls.Add(this.txtServerName);
            this.gbConnectionSettings.Location = new System.Drawing.Point(14, 19);
            this.gbConnectionSettings.Name = "gbConnectionSettings";
            this.gbConnectionSettings.Size = new System.Drawing.Size(479, 85);
            this.gbConnectionSettings.TabIndex = 1;
            this.gbConnectionSettings.TabStop = false;
            this.gbConnectionSettings.Text = "Connection settings";
            // 
            // txtRDPPort
            // 
            this.txtRDPPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRDPPort.Location = new System.Drawing.Point(109, 51);
            this.txtRDPPort.Name = "txtRDPPort";
            this.txtRDPPort.Size = new System.Drawing.Size(151, 21);
            this.txtRDPPort.TabIndex = 4;
            // 
            // lblRDPPort
            // 
            this.lblRDPPort.AutoSize = true;
            this.lblRDPPort.Location = new System.Drawing.Point(15, 54);
            this.lblRDPPort.Name = "lblRDPPort";
            this.lblRDPPort.Size = new System.Drawing.Size(54, 13);
            this.lblRDPPort.TabIndex = 3;
            this.lblRDPPort.Text = "RDP port:";
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Location = new System.Drawing.Point(15, 27);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(72, 13);
            this.lblServerName.TabIndex = 0;
            this.lblServerName.Text = "Server name:";
            // 
            // txtServerName
            // 
            this.txtServerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServerName.Location = new System.Drawing.Point(109, 24);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.ReadOnly = true;
            this.txtServerName.Size = new System.Drawing.Size(364, 21);
            this.txtServerName.TabIndex = 1;
            // 
            // tpRemoteApp
            // 
            this.tpRemoteApp.Controls.Add(this.gbOptions);
            this.tpRemoteApp.Controls.Add(this.chkEnableRemoteApp);
            this.tpRemoteApp.Controls.Add(this.gbAccessToUnlistedPrograms);
            this.tpRemoteApp.Location = new System.Drawing.Point(4, 22);
            this.tpRemoteApp.Name = "tpRemoteApp";
            this.tpRemoteApp.Size = new System.Drawing.Size(506, 303);
            this.tpRemoteApp.TabIndex = 1;
            this.tpRemoteApp.Text = "RemoteApp Manager";
            this.tpRemoteApp.UseVisualStyleBackColor = true;
            // 
            // gbOptions
            // 
            this.gbOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOptions.Controls.Add(this.chkEnableVirtualizedGraphics);
            this.gbOptions.Controls.Add(this.chkEnableTimeZoneRedirect);
            this.gbOptions.Controls.Add(this.chkDisableCamera);
            this.gbOptions.Location = new System.Drawing.Point(14, 129);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(479, 90);
            this.gbOptions.TabIndex = 2;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            // 
            // chkEnableVirtualizedGraphics
            // 
            this.chkEnableVirtualizedGraphics.AutoSize = true;
            this.chkEnableVirtualizedGraphics.Location = new System.Drawing.Point(9, 66);
            this.chkEnableVirtualizedGraphics.Name = "chkEnableVirtualizedGraphics";
            this.chkEnableVirtualizedGraphics.Size = new System.Drawing.Size(153, 17);
            this.chkEnableVirtualizedGraphics.TabIndex = 2;
            this.chkEnableVirtualizedGraphics.Text = "Enable virtualized graphics";
            this.chkEnableVirtualizedGraphics.UseVisualStyleBackColor = true;
            // 
            // chkEnableTimeZoneRedirect
            // 
            this.chkEnableTimeZoneRedirect.AutoSize = true;
            this.chkEnableTimeZoneRedirect.Location = new System.Drawing.Point(9, 43);
            this.chkEnableTimeZoneRedirect.Name = "chkEnableTimeZoneRedirect";
            this.chkEnableTimeZoneRedirect.Size = new System.Drawing.Size(147, 17);
            this.chkEnableTimeZoneRedirect.TabIndex = 1;
            this.chkEnableTimeZoneRedirect.Text = "Enable time zone redirect";
            this.chkEnableTimeZoneRedirect.UseVisualStyleBackColor = true;
            // 
            // chkDisableCamera
            // 
            this.chkDisableCamera.AutoSize = true;
            this.chkDisableCamera.Location = new System.Drawing.Point(9, 20);
            this.chkDisableCamera.Name = "chkDisableCamera";
            this.chkDisableCamera.Size = new System.Drawing.Size(98, 17);
            this.chkDisableCamera.TabIndex = 0;
            this.chkDisableCamera.Text = "Disable camera";
            this.chkDisableCamera.UseVisualStyleBackColor = true;
            // 
            // chkEnableRemoteApp
            // 
            this.chkEnableRemoteApp.AutoSize = true;
            this.chkEnableRemoteApp.Location = new System.Drawing.Point(14, 12);
            this.chkEnableRemoteApp.Name = "chkEnableRemoteApp";
            this.chkEnableRemoteApp.Size = new System.Drawing.Size(117, 17);
            this.chkEnableRemoteApp.TabIndex = 0;
            this.chkEnableRemoteApp.Text = "Enable RemoteApp";
            this.chkEnableRemoteApp.UseVisualStyleBackColor = true;
            this.chkEnableRemoteApp.CheckedChanged += new System.EventHandler(this.chkEnableRemoteApp_CheckedChanged);
            // 
            // gbAccessToUnlistedPrograms
            // 
            this.gbAccessToUnlistedPrograms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAccessToUnlistedPrograms.Controls.Add(this.rbAllowUsersToStartBothListedAndUnlistedPrograms);
            this.gbAccessToUnlistedPrograms.Controls.Add(this.rbDoNotAllowUsersToStartUnlistedPrograms);
            this.gbAccessToUnlistedPrograms.Location = new System.Drawing.Point(14, 35);
            this.gbAccessToUnlistedPrograms.Name = "gbAccessToUnlistedPrograms";
            this.gbAccessToUnlistedPrograms.Size = new System.Drawing.Size(479, 88);
            this.gbAccessToUnlistedPrograms.TabIndex = 1;
            this.gbAccessToUnlistedPrograms.TabStop = false;
            this.gbAccessToUnlistedPrograms.Text = "Access to unlisted programs";
            // 
            // rbAllowUsersToStartBothListedAndUnlistedPrograms
            // 
            this.rbAllowUsersToStartBothListedAndUnlistedPrograms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rbAllowUsersToStartBothListedAndUnlistedPrograms.Location = new System.Drawing.Point(9, 52);
            this.rbAllowUsersToStartBothListedAndUnlistedPrograms.Name = "rbAllowUsersToStartBothListedAndUnlistedPrograms";
            this.rbAllowUsersToStartBothListedAndUnlistedPrograms.Size = new System.Drawing.Size(464, 36);
            this.rbAllowUsersToStartBothListedAndUnlistedPrograms.TabIndex = 1;
            this.rbAllowUsersToStartBothListedAndUnlistedPrograms.TabStop = true;
            this.rbAllowUsersToStartBothListedAndUnlistedPrograms.Text = "Allow users to start both listed and unlisted programs on initial connection.";
            this.rbAllowUsersToStartBothListedAndUnlistedPrograms.UseVisualStyleBackColor = true;
            // 
            // rbDoNotAllowUsersToStartUnlistedPrograms
            // 
            this.rbDoNotAllowUsersToStartUnlistedPrograms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rbDoNotAllowUsersToStartUnlistedPrograms.Checked = true;
            this.rbDoNotAllowUsersToStartUnlistedPrograms.Location = new System.Drawing.Point(9, 20);
            this.rbDoNotAllowUsersToStartUnlistedPrograms.Name = "rbDoNotAllowUsersToStartUnlistedPrograms";
            this.rbDoNotAllowUsersToStartUnlistedPrograms.Size = new System.Drawing.Size(464, 36);
            this.rbDoNotAllowUsersToStartUnlistedPrograms.TabIndex = 0;
            this.rbDoNotAllowUsersToStartUnlistedPrograms.TabStop = true;
            this.rbDoNotAllowUsersToStartUnlistedPrograms.Text = "Do not allow users to start unlisted programs on initial connection (Recommended)" +
                "";
            this.rbDoNotAllowUsersToStartUnlistedPrograms.UseVisualStyleBackColor = true;
            // 
            // FrmRDPSettings
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(530, 384);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(455, 354);
            this.Name = "FrmRDPSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Shown += new System.EventHandler(this.FrmRDPSettings_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpRDSessionHostServer.ResumeLayout(false);
            this.gbConnectionSettings.ResumeLayout(false);
            this.gbConnectionSettings.PerformLayout();
            this.tpRemoteApp.ResumeLayout(false);
            this.tpRemoteApp.PerformLayout();
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.gbAccessToUnlistedPrograms.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
