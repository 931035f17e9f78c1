namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmConnectionOverride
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
            if (disposing && components != null)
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
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.chkDisplayMode = new System.Windows.Forms.CheckBox();
            this.cbDisplay = new System.Windows.Forms.ComboBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.cbDisplayMonitor = new System.Windows.Forms.ComboBox();
            this.freCredentialConnectionOverride = new Daldevel.RemoteDesktopManager.Frames.ConnectionSettings.FreCredentialConnectionOverride();
            this.tpSettings = new System.Windows.Forms.TabPage();
            this.tpMore = new System.Windows.Forms.TabPage();
            this.chkOverrideMore = new System.Windows.Forms.CheckBox();
            this.chkKeepTabPageOpenedOnDisconnect = new System.Windows.Forms.CheckBox();
            this.tpVPN = new System.Windows.Forms.TabPage();
            this.freVPNCredentialConnectionOverride = new Daldevel.RemoteDesktopManager.Frames.ConnectionSettings.FreCredentialConnectionOverride();
            this.tpTools = new System.Windows.Forms.TabPage();
            this.freToolsCredentialConnectionOverride = new Daldevel.RemoteDesktopManager.Frames.ConnectionSettings.FreCredentialConnectionOverride();
            this.horizontalPanel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpSettings.SuspendLayout();
            this.tpMore.SuspendLayout();
            this.tpVPN.SuspendLayout();
            this.tpTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(536, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(456, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // pnlContainer
            // 
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(3, 3);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(603, 368);
            this.pnlContainer.TabIndex = 0;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 474);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(624, 38);
            this.horizontalPanel1.TabIndex = 3;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardUserSpecificLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(624, 61);
            this.freWizardHeader.SubTitle = "Enter your settings override";
            this.freWizardHeader.TabIndex = 4;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Specific settings";
            // 
            // chkDisplayMode
            // 
            this.chkDisplayMode.AutoSize = true;
            this.chkDisplayMode.Location = new System.Drawing.Point(14, 12);
            this.chkDisplayMode.Name = "chkDisplayMode";
            this.chkDisplayMode.Size = new System.Drawing.Size(60, 17);
            this.chkDisplayMode.TabIndex = 5;
            this.chkDisplayMode.Text = "Display";
            this.chkDisplayMode.UseVisualStyleBackColor = true;
            this.chkDisplayMode.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // cbDisplay
            // 
            this.cbDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisplay.FormattingEnabled = true;
            this.cbDisplay.Items.AddRange(new object[] {
            "External",
            "Embedded (tabbed)"});
            this.cbDisplay.Location = new System.Drawing.Point(100, 10);
            this.cbDisplay.Name = "cbDisplay";
            this.cbDisplay.Size = new System.Drawing.Size(165, 21);
            this.cbDisplay.TabIndex = 6;
            this.cbDisplay.SelectedIndexChanged += new System.EventHandler(this.SetControlStates);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpSettings);
            this.tabControl.Controls.Add(this.tpMore);
            this.tabControl.Controls.Add(this.tpVPN);
            this.tabControl.Controls.Add(this.tpTools);
            this.tabControl.Location = new System.Drawing.Point(4, 67);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(617, 400);
            this.tabControl.TabIndex = 7;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.cbDisplayMonitor);
            this.tpGeneral.Controls.Add(this.freCredentialConnectionOverride);
            this.tpGeneral.Controls.Add(this.cbDisplay);
            this.tpGeneral.Controls.Add(this.chkDisplayMode);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(609, 374);
            this.tpGeneral.TabIndex = 1;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // cbDisplayMonitor
            // 
            this.cbDisplayMonitor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisplayMonitor.FormattingEnabled = true;
            this.cbDisplayMonitor.Location = new System.Drawing.Point(301, 10);
            this.cbDisplayMonitor.Name = "cbDisplayMonitor";
            this.cbDisplayMonitor.Size = new System.Drawing.Size(159, 21);
            this.cbDisplayMonitor.TabIndex = 8;
            // 
            // freCredentialConnectionOverride
            // 
            this.freCredentialConnectionOverride.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.freCredentialConnectionOverride.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freCredentialConnectionOverride.Location = new System.Drawing.Point(3, 34);
            this.freCredentialConnectionOverride.Name = "freCredentialConnectionOverride";
            this.freCredentialConnectionOverride.Size = new System.Drawing.Size(600, 334);
            this.freCredentialConnectionOverride.TabIndex = 7;
            // 
            // tpSettings
            // 
            this.tpSettings.Controls.Add(this.pnlContainer);
            this.tpSettings.Location = new System.Drawing.Point(4, 22);
            this.tpSettings.Name = "tpSettings";
            this.tpSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpSettings.Size = new System.Drawing.Size(609, 374);
            this.tpSettings.TabIndex = 0;
            this.tpSettings.Text = "Settings";
            this.tpSettings.UseVisualStyleBackColor = true;
            // 
            // tpMore
            // 
            this.tpMore.Controls.Add(this.chkOverrideMore);
            this.tpMore.Controls.Add(this.chkKeepTabPageOpenedOnDisconnect);
            this.tpMore.Location = new System.Drawing.Point(4, 22);
            this.tpMore.Name = "tpMore";
            this.tpMore.Padding = new System.Windows.Forms.Padding(3);
            this.tpMore.Size = new System.Drawing.Size(609, 374);
            this.tpMore.TabIndex = 2;
            this.tpMore.Text = "More";
            this.tpMore.UseVisualStyleBackColor = true;
            // 
            // chkOverrideMore
            // 
            this.chkOverrideMore.AutoSize = true;
            this.chkOverrideMore.Location = new System.Drawing.Point(14, 12);
            this.chkOverrideMore.Name = "chkOverrideMore";
            this.chkOverrideMore.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideMore.TabIndex = 17;
            this.chkOverrideMore.Tag = "[Value]";
            this.chkOverrideMore.Text = "Override";
            this.chkOverrideMore.UseVisualStyleBackColor = true;
            this.chkOverrideMore.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkKeepTabPageOpenedOnDisconnect
            // 
            this.chkKeepTabPageOpenedOnDisconnect.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkKeepTabPageOpenedOnDisconnect.Location = new System.Drawing.Point(48, 33);
            this.chkKeepTabPageOpenedOnDisconnect.Name = "chkKeepTabPageOpenedOnDisconnect";
            this.chkKeepTabPageOpenedOnDisconnect.Size = new System.Drawing.Size(193, 31);
            this.chkKeepTabPageOpenedOnDisconnect.TabIndex = 16;
            this.chkKeepTabPageOpenedOnDisconnect.Text = "Keep tab page opened on disconnect";
            this.chkKeepTabPageOpenedOnDisconnect.UseVisualStyleBackColor = true;
            // 
            // tpVPN
            // 
            this.tpVPN.Controls.Add(this.freVPNCredentialConnectionOverride);
            this.tpVPN.Location = new System.Drawing.Point(4, 22);
            this.tpVPN.Name = "tpVPN";
            this.tpVPN.Padding = new System.Windows.Forms.Padding(3);
            this.tpVPN.Size = new System.Drawing.Size(609, 374);
            this.tpVPN.TabIndex = 3;
            this.tpVPN.Text = "VPN";
            this.tpVPN.UseVisualStyleBackColor = true;
            // 
            // freVPNCredentialConnectionOverride
            // 
            this.freVPNCredentialConnectionOverride.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.freVPNCredentialConnectionOverride.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freVPNCredentialConnectionOverride.Location = new System.Drawing.Point(3, 5);
            this.freVPNCredentialConnectionOverride.Name = "freVPNCredentialConnectionOverride";
            this.freVPNCredentialConnectionOverride.Size = new System.Drawing.Size(600, 362);
            this.freVPNCredentialConnectionOverride.TabIndex = 8;
            // 
            // tpTools
            // 
            this.tpTools.Controls.Add(this.freToolsCredentialConnectionOverride);
            this.tpTools.Location = new System.Drawing.Point(4, 22);
            this.tpTools.Name = "tpTools";
            this.tpTools.Padding = new System.Windows.Forms.Padding(3);
            this.tpTools.Size = new System.Drawing.Size(609, 374);
            this.tpTools.TabIndex = 4;
            this.tpTools.Text = "Tools";
            this.tpTools.UseVisualStyleBackColor = true;
            // 
            // freToolsCredentialConnectionOverride
            // 
            this.freToolsCredentialConnectionOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.freToolsCredentialConnectionOverride.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freToolsCredentialConnectionOverride.Location = new System.Drawing.Point(3, 5);
            this.freToolsCredentialConnectionOverride.Name = "freToolsCredentialConnectionOverride";
            this.freToolsCredentialConnectionOverride.Size = new System.Drawing.Size(600, 302);
            this.freToolsCredentialConnectionOverride.TabIndex = 8;
            // 
            // FrmConnectionOverride
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(624, 512);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 550);
            this.Name = "FrmConnectionOverride";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmConnection_Load);
            this.horizontalPanel1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpSettings.ResumeLayout(false);
            this.tpMore.ResumeLayout(false);
            this.tpMore.PerformLayout();
            this.tpVPN.ResumeLayout(false);
            this.tpTools.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Panel pnlContainer;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.CheckBox chkDisplayMode;
        private System.Windows.Forms.ComboBox cbDisplay;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpSettings;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.ComboBox cbDisplayMonitor;
        private System.Windows.Forms.TabPage tpMore;
        private System.Windows.Forms.CheckBox chkOverrideMore;
        private System.Windows.Forms.CheckBox chkKeepTabPageOpenedOnDisconnect;
        private System.Windows.Forms.TabPage tpVPN;
        private System.Windows.Forms.TabPage tpTools;
        private Frames.FreBaseConnectionOverride frame;
        private Daldevel.RemoteDesktopManager.Frames.ConnectionSettings.FreCredentialConnectionOverride freCredentialConnectionOverride;
        private Daldevel.RemoteDesktopManager.Frames.ConnectionSettings.FreCredentialConnectionOverride freToolsCredentialConnectionOverride;
        private Daldevel.RemoteDesktopManager.Frames.ConnectionSettings.FreCredentialConnectionOverride freVPNCredentialConnectionOverride;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
