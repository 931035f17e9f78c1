/*
 * Creates and lays out the dialog's controls, wiring radio changes to SetControlStates and button
 * clicks to handlers.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmRDPGatewayCredentials
    {
        /// <summary>
        /// Custom credentials start checked, and OK and Cancel close the dialog with their
        /// DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.rbPasswordDatabase = new System.Windows.Forms.RadioButton();
            this.rbPasswordLocal = new System.Windows.Forms.RadioButton();
            this.butClearPassword = new System.Windows.Forms.Button();
            this.butEditLocalPassword = new System.Windows.Forms.Button();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblDomain = new System.Windows.Forms.Label();
            this.rbToolCredentialRepository = new System.Windows.Forms.RadioButton();
            this.cbCredentialSession = new System.Windows.Forms.ComboBox();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butMyCredentials = new System.Windows.Forms.Button();
            this.rbToolMyDefaultCredentials = new System.Windows.Forms.RadioButton();
            this.rbToolCredentialCustom = new System.Windows.Forms.RadioButton();
            this.panel = new System.Windows.Forms.Panel();
            this.frePasswordTextBox = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.butCredentialSession = new System.Windows.Forms.Button();
            this.horizontalPanel1.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(460, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 14;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(371, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 13;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardGatewayLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(552, 61);
            this.freWizardHeader1.SubTitle = "Please enter your gateway credentials";
            this.freWizardHeader1.TabIndex = 15;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "RDP Gateway credentials";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(202, 89);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(274, 85);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(171, 21);
            this.txtPassword.TabIndex = 9;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // rbPasswordDatabase
            // 
            this.rbPasswordDatabase.AutoSize = true;
            this.rbPasswordDatabase.Location = new System.Drawing.Point(6, 87);
            this.rbPasswordDatabase.Name = "rbPasswordDatabase";
            this.rbPasswordDatabase.Size = new System.Drawing.Size(178, 17);
            this.rbPasswordDatabase.TabIndex = 7;
            this.rbPasswordDatabase.TabStop = true;
            this.rbPasswordDatabase.Text = "Store password in the database";
            this.rbPasswordDatabase.UseVisualStyleBackColor = true;
            this.rbPasswordDatabase.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // rbPasswordLocal
            // 
            this.rbPasswordLocal.AutoSize = true;
            this.rbPasswordLocal.Location = new System.Drawing.Point(4, 5);
            this.rbPasswordLocal.Name = "rbPasswordLocal";
            this.rbPasswordLocal.Size = new System.Drawing.Size(206, 17);
            this.rbPasswordLocal.TabIndex = 4;
            this.rbPasswordLocal.TabStop = true;
            this.rbPasswordLocal.Text = "Store password on the local computer";
            this.rbPasswordLocal.UseVisualStyleBackColor = true;
            this.rbPasswordLocal.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // butClearPassword
            // 
            this.butClearPassword.Location = new System.Drawing.Point(39, 56);
            this.butClearPassword.Name = "butClearPassword";
            this.butClearPassword.Size = new System.Drawing.Size(224, 23);
            this.butClearPassword.TabIndex = 6;
            this.butClearPassword.Text = "Clear Password";
            this.butClearPassword.UseVisualStyleBackColor = true;
            this.butClearPassword.Click += new System.EventHandler(this.butClearPassword_Click);
            // 
            // butEditLocalPassword
            // 
            this.butEditLocalPassword.Location = new System.Drawing.Point(39, 30);
            this.butEditLocalPassword.Name = "butEditLocalPassword";
            this.butEditLocalPassword.Size = new System.Drawing.Size(224, 23);
            this.butEditLocalPassword.TabIndex = 5;
            this.butEditLocalPassword.Text = "Edit Local Password";
            this.butEditLocalPassword.UseVisualStyleBackColor = true;
            this.butEditLocalPassword.Click += new System.EventHandler(this.butSavePassword_Click);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(122, 89);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(235, 21);
            this.txtUserName.TabIndex = 1;
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(122, 119);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(235, 21);
            this.txtDomain.TabIndex = 3;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(45, 93);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "User name";
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new System.Drawing.Point(45, 123);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(42, 13);
            this.lblDomain.TabIndex = 2;
            this.lblDomain.Text = "Domain";
            // 
            // rbToolCredentialRepository
            // 
            this.rbToolCredentialRepository.AutoSize = true;
            this.rbToolCredentialRepository.Location = new System.Drawing.Point(20, 267);
            this.rbToolCredentialRepository.Name = "rbToolCredentialRepository";
            this.rbToolCredentialRepository.Size = new System.Drawing.Size(145, 17);
            this.rbToolCredentialRepository.TabIndex = 10;
            this.rbToolCredentialRepository.TabStop = true;
            this.rbToolCredentialRepository.Text = "Use credential repository";
            this.rbToolCredentialRepository.UseVisualStyleBackColor = true;
            this.rbToolCredentialRepository.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // cbCredentialSession
            // 
            this.cbCredentialSession.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCredentialSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCredentialSession.FormattingEnabled = true;
            this.cbCredentialSession.Location = new System.Drawing.Point(219, 266);
            this.cbCredentialSession.Name = "cbCredentialSession";
            this.cbCredentialSession.Size = new System.Drawing.Size(290, 21);
            this.cbCredentialSession.Sorted = true;
            this.cbCredentialSession.TabIndex = 11;
            this.cbCredentialSession.Tag = "[Value]";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 365);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(552, 38);
            this.horizontalPanel1.TabIndex = 21;
            // 
            // butMyCredentials
            // 
            this.butMyCredentials.Location = new System.Drawing.Point(219, 315);
            this.butMyCredentials.Name = "butMyCredentials";
            this.butMyCredentials.Size = new System.Drawing.Size(35, 24);
            this.butMyCredentials.TabIndex = 43;
            this.butMyCredentials.Text = "...";
            this.butMyCredentials.UseVisualStyleBackColor = true;
            this.butMyCredentials.Click += new System.EventHandler(this.butMyCredentials_Click);
            // 
            // rbToolMyDefaultCredentials
            // 
            this.rbToolMyDefaultCredentials.AutoSize = true;
            this.rbToolMyDefaultCredentials.Location = new System.Drawing.Point(20, 319);
            this.rbToolMyDefaultCredentials.Name = "rbToolMyDefaultCredentials";
            this.rbToolMyDefaultCredentials.Size = new System.Drawing.Size(159, 17);
            this.rbToolMyDefaultCredentials.TabIndex = 42;
            this.rbToolMyDefaultCredentials.TabStop = true;
            this.rbToolMyDefaultCredentials.Text = "Use my personal credentials\r\n";
            this.rbToolMyDefaultCredentials.UseVisualStyleBackColor = true;
            this.rbToolMyDefaultCredentials.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // rbToolCredentialCustom
            // 
            this.rbToolCredentialCustom.AutoSize = true;
            this.rbToolCredentialCustom.Checked = true;
            this.rbToolCredentialCustom.Location = new System.Drawing.Point(20, 67);
            this.rbToolCredentialCustom.Name = "rbToolCredentialCustom";
            this.rbToolCredentialCustom.Size = new System.Drawing.Size(135, 17);
            this.rbToolCredentialCustom.TabIndex = 44;
            this.rbToolCredentialCustom.TabStop = true;
            this.rbToolCredentialCustom.Text = "Use custom credentials";
            this.rbToolCredentialCustom.UseVisualStyleBackColor = true;
            this.rbToolCredentialCustom.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.frePasswordTextBox);
            this.panel.Controls.Add(this.rbPasswordLocal);
            this.panel.Controls.Add(this.butEditLocalPassword);
            this.panel.Controls.Add(this.butClearPassword);
            this.panel.Controls.Add(this.rbPasswordDatabase);
            this.panel.Controls.Add(this.txtPassword);
            this.panel.Controls.Add(this.lblPassword);
            this.panel.Location = new System.Drawing.Point(46, 147);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(505, 109);
            this.panel.TabIndex = 45;
            // 
            // frePasswordTextBox
            // 
            this.frePasswordTextBox.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox.CanGeneratePassword = true;
            this.frePasswordTextBox.CanRevealPassword = true;
            this.frePasswordTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox.ForceRevealEnabled = false;
            this.frePasswordTextBox.Location = new System.Drawing.Point(452, 82);
            this.frePasswordTextBox.Name = "frePasswordTextBox";
            this.frePasswordTextBox.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox.TabIndex = 31;
            this.frePasswordTextBox.TabStop = false;
            this.frePasswordTextBox.TextBox = this.txtPassword;
            this.frePasswordTextBox.TouchConnection = null;
            // 
            // butCredentialSession
            // 
            this.butCredentialSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butCredentialSession.Location = new System.Drawing.Point(514, 265);
            this.butCredentialSession.Name = "butCredentialSession";
            this.butCredentialSession.Size = new System.Drawing.Size(35, 23);
            this.butCredentialSession.TabIndex = 46;
            this.butCredentialSession.Text = "...";
            this.butCredentialSession.UseVisualStyleBackColor = true;
            this.butCredentialSession.Click += new System.EventHandler(this.butCredentialSession_Click);
            // 
            // FrmRDPGatewayCredentials
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(552, 403);
            this.Controls.Add(this.butCredentialSession);
            this.Controls.Add(this.rbToolCredentialCustom);
            this.Controls.Add(this.butMyCredentials);
            this.Controls.Add(this.rbToolMyDefaultCredentials);
            this.Controls.Add(this.cbCredentialSession);
            this.Controls.Add(this.rbToolCredentialRepository);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRDPGatewayCredentials";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
