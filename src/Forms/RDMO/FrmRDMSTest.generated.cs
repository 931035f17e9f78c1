/*
 * Collects a domain, a domain machine, a user name and a password, and lets the user try them
 * against the domain before closing. Each edit to the four text boxes runs SetControlStates, which
 * enables the test and group-listing buttons only when all four are filled, and enables Ok once
 * domain and machine are set. Both actions pass the machine, domain, combined user name and
 * password to DomainManager and report the result through UIManager. Callers can only reach Domain
 * and DomainMachine; the credentials stay inside the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
	public class FrmRDMSTest 
        : FrmBase
    {
        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private OfficePanel pnlContainer;
        private HorizontalPanel horizontalPanel1;
        private Button butViewADGroups;
        private Button butTestLogin;
        private Label lblDomain;
        private TextBox txtDomain;
        private Label lblPassword;
        private PasswordTextBox txtPassword;
        private Label lblUserName;
        private TextBox txtUsername;
        private Label lblDomainMachine;
        private TextBox txtDomainMachine;
        private FreWizardHeader freWizardHeader1;

        public string Domain
        {
            get { return txtDomain.Text; }
            set { txtDomain.Text = value; }
        }

        public string DomainMachine
        {
            get { return txtDomainMachine.Text; }
            set { txtDomainMachine.Text = value; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        /// <summary>
        /// Combines the domain and user name fields through DomainManager, and both test actions
        /// use it, so each one tries the same account.
        /// </summary>
        private string GetUserName()
        {
            return DomainManager.GetUserFullName(txtDomain.Text, txtUsername.Text);
        }

        private bool HasValues()
        {
            // There is no trimming here, so a field that holds only a space counts as filled.
            return !string.IsNullOrEmpty(txtDomain.Text)
                && !string.IsNullOrEmpty(txtDomainMachine.Text)
                && !string.IsNullOrEmpty(txtUsername.Text)
                && !string.IsNullOrEmpty(txtPassword.Text);
        }

        private void SetControlStates(object sender, EventArgs e)
        {
            butTestLogin.Enabled = HasValues();
            butViewADGroups.Enabled = HasValues();
            // Ok needs only the domain and machine, because this form uses the user name and
            // password only for the tests. Until the first text change, all three buttons keep
            // their designer state, which is enabled.
            butOk.Enabled = !string.IsNullOrEmpty(txtDomain.Text) && !string.IsNullOrEmpty(txtDomainMachine.Text);
        }

        private void butTestLogin_Click(object sender, EventArgs e)
        {
            if (DomainManager.TestLogin(txtDomainMachine.Text, txtDomain.Text, GetUserName(), txtPassword.Text))
            {
                UIManager.ShowMessage(MsgResources.Success);
                return;
            }

            UIManager.ShowMessage(MsgResources.Failed);
        }

        private void butViewADGroups_Click(object sender, EventArgs e)
        {
            string[] groups = DomainManager.GetUserGroups(txtDomainMachine.Text, txtDomain.Text, GetUserName(), txtPassword.Text, true);
            // A null result shows no message; otherwise the groups are joined with CRLF into one
            // message.
            if (groups != null)
            {
                UIManager.ShowMessage(StringUtils.Concat(groups, "\r\n"));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            butCancel = new Button();
            butOk = new Button();
            pnlContainer = new OfficePanel();
            butViewADGroups = new Button();
            butTestLogin = new Button();
            lblDomain = new Label();
            txtDomain = new TextBox();
            lblPassword = new Label();
            txtPassword = new PasswordTextBox();
            lblUserName = new Label();
            txtUsername = new TextBox();
            lblDomainMachine = new Label();
            txtDomainMachine = new TextBox();
            freWizardHeader1 = new FreWizardHeader();
            horizontalPanel1 = new HorizontalPanel();
            pnlContainer.SuspendLayout();
            horizontalPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // butCancel
            // 
            butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(498, 8);
            butCancel.Name = "butCancel";
            butCancel.Size = new Size(83, 26);
            butCancel.TabIndex = 1;
            butCancel.Text = "Cancel";
            butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(409, 8);
            butOk.Name = "butOk";
            butOk.Size = new Size(83, 26);
            butOk.TabIndex = 0;
            butOk.Text = "Ok";
            butOk.UseVisualStyleBackColor = true;
            // 
            // pnlContainer
            // 
            pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlContainer.BackColor = SystemColors.ControlLightLight;
            pnlContainer.Controls.Add(butViewADGroups);
            pnlContainer.Controls.Add(butTestLogin);
            pnlContainer.Controls.Add(lblDomain);
            pnlContainer.Controls.Add(txtDomain);
            pnlContainer.Controls.Add(lblPassword);
            pnlContainer.Controls.Add(txtPassword);
            pnlContainer.Controls.Add(lblUserName);
            pnlContainer.Controls.Add(txtUsername);
            pnlContainer.Controls.Add(lblDomainMachine);
            pnlContainer.Controls.Add(txtDomainMachine);
            pnlContainer.Location = new Point(4, 68);
            pnlContainer.Name = "pnlContainer";
            pnlContainer.Size = new Size(580, 250);
            pnlContainer.TabIndex = 0;
            // 
            // butViewADGroups
            // 
            butViewADGroups.Location = new Point(315, 99);
            butViewADGroups.Name = "butViewADGroups";
            butViewADGroups.Size = new Size(115, 25);
            butViewADGroups.TabIndex = 9;
            butViewADGroups.Text = "View AD Groups";
            butViewADGroups.UseVisualStyleBackColor = true;
            butViewADGroups.Click += butViewADGroups_Click;
            // 
            // butTestLogin
            // 
            butTestLogin.Location = new Point(315, 68);
            butTestLogin.Name = "butTestLogin";
            butTestLogin.Size = new Size(115, 25);
            butTestLogin.TabIndex = 8;
            butTestLogin.Text = "Test Login";
            butTestLogin.UseVisualStyleBackColor = true;
            butTestLogin.Click += butTestLogin_Click;
            // 
            // lblDomain
            // 
            lblDomain.AutoSize = true;
            lblDomain.Location = new Point(17, 12);
            lblDomain.Name = "lblDomain";
            lblDomain.Size = new Size(42, 13);
            lblDomain.TabIndex = 0;
            lblDomain.Text = "Domain";
            // 
            // txtDomain
            // 
            txtDomain.Location = new Point(157, 8);
            txtDomain.Name = "txtDomain";
            txtDomain.Size = new Size(138, 21);
            txtDomain.TabIndex = 1;
            txtDomain.TextChanged += SetControlStates;
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Location = new Point(17, 102);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(53, 13);
            lblPassword.TabIndex = 6;
            lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            txtPassword.Location = new Point(157, 98);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(138, 21);
            txtPassword.TabIndex = 7;
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.TextChanged += SetControlStates;
            // 
            // lblUserName
            // 
            lblUserName.AutoSize = true;
            lblUserName.Location = new Point(17, 75);
            lblUserName.Name = "lblUserName";
            lblUserName.Size = new Size(55, 13);
            lblUserName.TabIndex = 4;
            lblUserName.Text = "Username";
            // 
            // txtUsername
            // 
            txtUsername.Location = new Point(157, 71);
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new Size(138, 21);
            txtUsername.TabIndex = 5;
            txtUsername.TextChanged += SetControlStates;
            // 
            // lblDomainMachine
            // 
            lblDomainMachine.AutoSize = true;
            lblDomainMachine.Location = new Point(17, 39);
            lblDomainMachine.Name = "lblDomainMachine";
            lblDomainMachine.Size = new Size(84, 13);
            lblDomainMachine.TabIndex = 2;
            lblDomainMachine.Text = "Domain machine";
            // 
            // txtDomainMachine
            // 
            txtDomainMachine.Location = new Point(157, 35);
            txtDomainMachine.Name = "txtDomainMachine";
            txtDomainMachine.Size = new Size(138, 21);
            txtDomainMachine.TabIndex = 3;
            txtDomainMachine.TextChanged += SetControlStates;
            // 
            // freWizardHeader1
            // 
            freWizardHeader1.BackColor = SystemColors.ControlLightLight;
            freWizardHeader1.BackgroundImageLayout = ImageLayout.Stretch;
            freWizardHeader1.Dock = DockStyle.Top;
            freWizardHeader1.Font = new Font("Tahoma", 8.25f);
            freWizardHeader1.Image = Resources.DashboardRDMSLarge;
            freWizardHeader1.Location = new Point(0, 0);
            freWizardHeader1.Name = "freWizardHeader1";
            freWizardHeader1.Size = new Size(589, 61);
            freWizardHeader1.SubTitle = "Please enter the information and test the settings";
            freWizardHeader1.TabIndex = 2;
            freWizardHeader1.TabStop = false;
            freWizardHeader1.Title = "Remote Desktop Manager Active Directory";
            // 
            // horizontalPanel1
            // 
            horizontalPanel1.BackColor = Color.Transparent;
            horizontalPanel1.Controls.Add(butCancel);
            horizontalPanel1.Controls.Add(butOk);
            horizontalPanel1.Dock = DockStyle.Bottom;
            horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            horizontalPanel1.Location = new Point(0, 324);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new Size(589, 38);
            horizontalPanel1.TabIndex = 1;
            // 
            // FrmRDMSTest
            // 
            AcceptButton = butOk;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = butCancel;
            ClientSize = new Size(589, 362);
            Controls.Add(freWizardHeader1);
            Controls.Add(pnlContainer);
            Controls.Add(horizontalPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmRDMSTest";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Remote Desktop Manager";
            pnlContainer.ResumeLayout(false);
            pnlContainer.PerformLayout();
            horizontalPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
