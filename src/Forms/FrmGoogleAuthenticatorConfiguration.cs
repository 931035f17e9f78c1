/*
 * Generates a new authenticator secret, shows it with the account name, and points the picture box
 * at a QR-code URL built from both. The user then enters a code from their authenticator app.
 * Validate is enabled only while that box has text. Clicking it checks the code against the secret
 * and keeps the dialog open if the check fails. After an OK close, the caller reads the secret
 * through Key.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmGoogleAuthenticatorConfiguration : FrmBasePassword
    {
        private IContainer components;
        private Button butCancel;
        private Button butValidate;
        private Label lblSecretKey;
        private TextBox txtSecretCode;
        private Timer tmFocus;
        private HorizontalPanel horizontalPanel1;
        private PictureBox pictSecretCode;
        private Label lblValidationCode;
        private TextBox txtValidationCode;
        private Label lblAccount;
        private TextBox txtAccount;
        private OfficePanel panel;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

        /// <summary>
        /// Returns the generated secret from the read-only box, so it is the same value that was
        /// encoded in the QR-code URL.
        /// </summary>
        public string Key
        {
            get { return this.txtSecretCode.Text; }
        }

        /// <summary>
        /// InitializeComponent must run first, because the controls are null until it creates them.
        /// SetControlStates then sees an empty code box, so Validate starts disabled. The QR URL is
        /// built last because it reads the account and secret boxes that were just filled.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            this.SetControlStates();

            this.txtSecretCode.Text = GoogleAuthenticatorHelper.GenerateSecret();
            this.txtAccount.Text = GoogleAuthenticatorHelper.AccountName;
            this.pictSecretCode.ImageLocation = GoogleAuthenticatorHelper.GetQRCodeUrl(this.txtAccount.Text, this.txtSecretCode.Text);
        }

        private void FrmApplicationLogin_Shown(object sender, EventArgs e)
        {
            this.txtValidationCode.Focus();
        }

        /// <summary>
        /// Only checks that the code box is not empty; the code's content is judged in
        /// butValidate_Click.
        /// </summary>
        private void SetControlStates()
        {
            bool isValidationCodeSpecified = !string.IsNullOrEmpty(this.txtValidationCode.Text);

            butValidate.Enabled = isValidationCodeSpecified;
        }

        private void butValidate_Click(object sender, EventArgs e)
        {            
            // butValidate carries DialogResult.OK, so setting None on a failed check stops the
            // dialog from closing and lets the user try another code.
            if (!GoogleAuthenticatorHelper.IsValid(Key, this.txtValidationCode.Text, 1))
            {
                this.DialogResult = DialogResult.None;
                UIManager.ShowMessage(MsgResources.UnableToValidateYourGoogleAuthenticator);
            }
        }

        private void txtValidationCode_TextChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.butCancel = new System.Windows.Forms.Button();
            this.butValidate = new System.Windows.Forms.Button();
            this.lblSecretKey = new System.Windows.Forms.Label();
            this.txtSecretCode = new System.Windows.Forms.TextBox();
            this.tmFocus = new System.Windows.Forms.Timer(this.components);
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pictSecretCode = new System.Windows.Forms.PictureBox();
            this.lblValidationCode = new System.Windows.Forms.Label();
            this.txtValidationCode = new System.Windows.Forms.TextBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.panel = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.horizontalPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictSecretCode)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(425, 5);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butValidate
            // 
            this.butValidate.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.butValidate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butValidate.Location = new System.Drawing.Point(336, 5);
            this.butValidate.Name = "butValidate";
            this.butValidate.Size = new System.Drawing.Size(83, 26);
            this.butValidate.TabIndex = 0;
            this.butValidate.Text = "Validate";
            this.butValidate.UseVisualStyleBackColor = true;
            this.butValidate.Click += new System.EventHandler(this.butValidate_Click);
            // 
            // lblSecretKey
            // 
            this.lblSecretKey.AutoSize = true;
            this.lblSecretKey.Location = new System.Drawing.Point(11, 220);
            this.lblSecretKey.Name = "lblSecretKey";
            this.lblSecretKey.Size = new System.Drawing.Size(58, 13);
            this.lblSecretKey.TabIndex = 4;
            this.lblSecretKey.Text = "Secret key";
            // 
            // txtSecretCode
            // 
            this.txtSecretCode.Location = new System.Drawing.Point(126, 216);
            this.txtSecretCode.Name = "txtSecretCode";
            this.txtSecretCode.ReadOnly = true;
            this.txtSecretCode.Size = new System.Drawing.Size(259, 21);
            this.txtSecretCode.TabIndex = 5;
            // 
            // tmFocus
            // 
            this.tmFocus.Interval = 200;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.GoogleAuthenticatorLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(517, 61);
            this.freWizardHeader1.SubTitle = "Please configure Google Authenticator on your smartphone and enter the validation" +
                " code";
            this.freWizardHeader1.TabIndex = 3;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Google Authenticator setup";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butValidate);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 369);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(517, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // pictSecretCode
            // 
            this.pictSecretCode.Location = new System.Drawing.Point(160, 7);
            this.pictSecretCode.Name = "pictSecretCode";
            this.pictSecretCode.Size = new System.Drawing.Size(200, 200);
            this.pictSecretCode.TabIndex = 13;
            this.pictSecretCode.TabStop = false;
            // 
            // lblValidationCode
            // 
            this.lblValidationCode.AutoSize = true;
            this.lblValidationCode.Location = new System.Drawing.Point(11, 273);
            this.lblValidationCode.Name = "lblValidationCode";
            this.lblValidationCode.Size = new System.Drawing.Size(79, 13);
            this.lblValidationCode.TabIndex = 0;
            this.lblValidationCode.Text = "Validation code";
            // 
            // txtValidationCode
            // 
            this.txtValidationCode.Location = new System.Drawing.Point(126, 269);
            this.txtValidationCode.Name = "txtValidationCode";
            this.txtValidationCode.Size = new System.Drawing.Size(200, 21);
            this.txtValidationCode.TabIndex = 1;
            this.txtValidationCode.TextChanged += new System.EventHandler(this.txtValidationCode_TextChanged);
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new System.Drawing.Point(11, 246);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(46, 13);
            this.lblAccount.TabIndex = 6;
            this.lblAccount.Text = "Account";
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new System.Drawing.Point(126, 242);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.ReadOnly = true;
            this.txtAccount.Size = new System.Drawing.Size(259, 21);
            this.txtAccount.TabIndex = 7;
            // 
            // panel
            // 
            this.panel.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.panel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel.Controls.Add(this.lblAccount);
            this.panel.Controls.Add(this.pictSecretCode);
            this.panel.Controls.Add(this.txtAccount);
            this.panel.Controls.Add(this.txtSecretCode);
            this.panel.Controls.Add(this.lblValidationCode);
            this.panel.Controls.Add(this.lblSecretKey);
            this.panel.Controls.Add(this.txtValidationCode);
            this.panel.Location = new System.Drawing.Point(3, 65);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(510, 298);
            this.panel.TabIndex = 14;
            // 
            // FrmGoogleAuthenticatorConfiguration
            // 
            this.AcceptButton = this.butValidate;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(517, 407);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGoogleAuthenticatorConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager - Logon";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FrmApplicationLogin_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictSecretCode)).EndInit();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
