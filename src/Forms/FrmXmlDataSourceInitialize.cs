/*
 * Dialog for setting up an XML data source's encryption: the user picks default encryption or a
 * master key typed twice, and may ask to be prompted for it at start-up. Each change to the radio
 * buttons or key boxes re-runs SetControlStates, which turns the key boxes and the Save button on
 * or off. On Save, a custom key whose two entries differ brings up an error and CancelClose is
 * called. The caller then reads MasterKey and PromptForMasterKeyPassword.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmXmlDataSourceInitialize : FrmBase
    {
        private IContainer components;
        private Button butCancel;
        private Button butSave;
        private Label lblMasterKey;
        private PasswordTextBox txtMasterkey;
        private HorizontalPanel horizontalPanel1;
        private RadioButton rbUseDefaultMasterkey;
        private RadioButton rbUseMyOwnMasterkey;
        private CheckBox chkAlwaysAskMasterkeyOnStartup;
        private Label lblRepeatMasterkey;
        private PasswordTextBox txtRepeatMasterkey;
        private PasswordQualityProgressBar txtPasswordQuality;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBoxMasterKey;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBoxRepeat;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;
        private Daldevel.RemoteDesktopManager.Frames.FreInfoText lblRememberMasterkeyWarning;

        public string MasterKey {get { return txtMasterkey.Password; }}
        public bool PromptForMasterKeyPassword {get { return this.chkAlwaysAskMasterkeyOnStartup.Checked; }}

        /// <summary>
        /// InitializeComponent must run first, because SetControlStates reads controls it creates.
        /// The frames get their text boxes afterwards because the designer code sets their TextBox
        /// to null.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            this.SetControlStates();
            this.frePasswordTextBoxMasterKey.TextBox = txtMasterkey;
            this.frePasswordTextBoxRepeat.TextBox = txtRepeatMasterkey;
        }

        private void FrmXmlDataSourceInitialize_Shown(object sender, EventArgs e)
        {
            // The designer sets TopMost to true, so the dialog opens above other windows; this
            // releases it once it has been shown.
            TopMost = false;
        }

        private void SetControlStates()
        {
            // Save is enabled for default encryption, or when both key boxes hold text. For
            // example, "abc" and an empty repeat box leave it disabled. Matching is checked only
            // in butSave_Click.
            this.butSave.Enabled = this.rbUseDefaultMasterkey.Checked || (!string.IsNullOrEmpty(this.txtMasterkey.Password) && !string.IsNullOrEmpty(this.txtRepeatMasterkey.Password));
            this.txtMasterkey.Enabled = this.rbUseMyOwnMasterkey.Checked;
            this.txtRepeatMasterkey.Enabled = this.rbUseMyOwnMasterkey.Checked;
        }

        /// <summary>
        /// Handler wired to both key boxes' TextChanged and both radio buttons' CheckedChanged.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            if (this.rbUseMyOwnMasterkey.Checked)
            {
                // butSave has DialogResult.OK, so a click would otherwise close the dialog; on a
                // mismatch, the error is shown and CancelClose is called.
                if (this.txtMasterkey.Text != this.txtRepeatMasterkey.Text)
                {
                    UIManager.ShowErrorMessage(MsgResources.TheEnteredMasterKeyDoesNotMatchWithTheRepeatedValue, false);
                    this.CancelClose();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.butSave = new System.Windows.Forms.Button();
            this.lblMasterKey = new System.Windows.Forms.Label();
            this.txtMasterkey = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.rbUseDefaultMasterkey = new System.Windows.Forms.RadioButton();
            this.rbUseMyOwnMasterkey = new System.Windows.Forms.RadioButton();
            this.chkAlwaysAskMasterkeyOnStartup = new System.Windows.Forms.CheckBox();
            this.lblRepeatMasterkey = new System.Windows.Forms.Label();
            this.txtRepeatMasterkey = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.frePasswordTextBoxMasterKey = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.lblRememberMasterkeyWarning = new Daldevel.RemoteDesktopManager.Frames.FreInfoText();
            this.frePasswordTextBoxRepeat = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtPasswordQuality = new Daldevel.RemoteDesktopManager.Controls.PasswordQualityProgressBar();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(491, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butSave
            // 
            this.butSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.butSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butSave.Location = new System.Drawing.Point(402, 6);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(83, 26);
            this.butSave.TabIndex = 0;
            this.butSave.Text = "Save";
            this.butSave.UseVisualStyleBackColor = true;
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // lblMasterKey
            // 
            this.lblMasterKey.AutoSize = true;
            this.lblMasterKey.Location = new System.Drawing.Point(76, 134);
            this.lblMasterKey.Name = "lblMasterKey";
            this.lblMasterKey.Size = new System.Drawing.Size(60, 13);
            this.lblMasterKey.TabIndex = 3;
            this.lblMasterKey.Text = "Master key";
            // 
            // txtMasterkey
            // 
            this.txtMasterkey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMasterkey.Location = new System.Drawing.Point(193, 131);
            this.txtMasterkey.Name = "txtMasterkey";
            this.txtMasterkey.PasswordChar = '*';
            this.txtMasterkey.Size = new System.Drawing.Size(313, 21);
            this.txtMasterkey.TabIndex = 4;
            this.txtMasterkey.UseSystemPasswordChar = true;
            this.txtMasterkey.TextChanged += new System.EventHandler(this.SetControlStates);
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardResetPasswordLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(584, 61);
            this.freWizardHeader1.SubTitle = "Configure your security settings";
            this.freWizardHeader1.TabIndex = 0;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Xml data source initialization";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butSave);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 324);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(584, 38);
            this.horizontalPanel1.TabIndex = 9;
            // 
            // rbUseDefaultMasterkey
            // 
            this.rbUseDefaultMasterkey.AutoSize = true;
            this.rbUseDefaultMasterkey.Checked = true;
            this.rbUseDefaultMasterkey.Location = new System.Drawing.Point(25, 74);
            this.rbUseDefaultMasterkey.Name = "rbUseDefaultMasterkey";
            this.rbUseDefaultMasterkey.Size = new System.Drawing.Size(134, 17);
            this.rbUseDefaultMasterkey.TabIndex = 1;
            this.rbUseDefaultMasterkey.TabStop = true;
            this.rbUseDefaultMasterkey.Text = "Use default encryption";
            this.rbUseDefaultMasterkey.UseVisualStyleBackColor = true;
            this.rbUseDefaultMasterkey.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // rbUseMyOwnMasterkey
            // 
            this.rbUseMyOwnMasterkey.AutoSize = true;
            this.rbUseMyOwnMasterkey.Location = new System.Drawing.Point(25, 102);
            this.rbUseMyOwnMasterkey.Name = "rbUseMyOwnMasterkey";
            this.rbUseMyOwnMasterkey.Size = new System.Drawing.Size(207, 17);
            this.rbUseMyOwnMasterkey.TabIndex = 2;
            this.rbUseMyOwnMasterkey.TabStop = true;
            this.rbUseMyOwnMasterkey.Text = "Encrypt with a password (master key)";
            this.rbUseMyOwnMasterkey.UseVisualStyleBackColor = true;
            this.rbUseMyOwnMasterkey.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkAlwaysAskMasterkeyOnStartup
            // 
            this.chkAlwaysAskMasterkeyOnStartup.AutoSize = true;
            this.chkAlwaysAskMasterkeyOnStartup.Location = new System.Drawing.Point(193, 223);
            this.chkAlwaysAskMasterkeyOnStartup.Name = "chkAlwaysAskMasterkeyOnStartup";
            this.chkAlwaysAskMasterkeyOnStartup.Size = new System.Drawing.Size(191, 17);
            this.chkAlwaysAskMasterkeyOnStartup.TabIndex = 7;
            this.chkAlwaysAskMasterkeyOnStartup.Text = "Always ask master key on start up";
            this.chkAlwaysAskMasterkeyOnStartup.UseVisualStyleBackColor = true;
            // 
            // lblRepeatMasterkey
            // 
            this.lblRepeatMasterkey.Location = new System.Drawing.Point(76, 156);
            this.lblRepeatMasterkey.Name = "lblRepeatMasterkey";
            this.lblRepeatMasterkey.Size = new System.Drawing.Size(98, 33);
            this.lblRepeatMasterkey.TabIndex = 5;
            this.lblRepeatMasterkey.Text = "Repeat master key";
            this.lblRepeatMasterkey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRepeatMasterkey
            // 
            this.txtRepeatMasterkey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRepeatMasterkey.Location = new System.Drawing.Point(193, 160);
            this.txtRepeatMasterkey.Name = "txtRepeatMasterkey";
            this.txtRepeatMasterkey.PasswordChar = '*';
            this.txtRepeatMasterkey.Size = new System.Drawing.Size(313, 21);
            this.txtRepeatMasterkey.TabIndex = 6;
            this.txtRepeatMasterkey.UseSystemPasswordChar = true;
            this.txtRepeatMasterkey.TextChanged += new System.EventHandler(this.SetControlStates);
            // 
            // frePasswordTextBoxMasterKey
            // 
            this.frePasswordTextBoxMasterKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBoxMasterKey.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBoxMasterKey.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBoxMasterKey.CanGeneratePassword = true;
            this.frePasswordTextBoxMasterKey.CanRevealPassword = true;
            this.frePasswordTextBoxMasterKey.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBoxMasterKey.ForceRevealEnabled = false;
            this.frePasswordTextBoxMasterKey.Location = new System.Drawing.Point(512, 129);
            this.frePasswordTextBoxMasterKey.Name = "frePasswordTextBoxMasterKey";
            this.frePasswordTextBoxMasterKey.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBoxMasterKey.TabIndex = 18;
            this.frePasswordTextBoxMasterKey.TabStop = false;
            this.frePasswordTextBoxMasterKey.TextBox = null;
            this.frePasswordTextBoxMasterKey.TouchConnection = null;
            // 
            // lblRememberMasterkeyWarning
            // 
            this.lblRememberMasterkeyWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblRememberMasterkeyWarning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblRememberMasterkeyWarning.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblRememberMasterkeyWarning.ForeColor = System.Drawing.Color.Navy;
            this.lblRememberMasterkeyWarning.Location = new System.Drawing.Point(192, 245);
            this.lblRememberMasterkeyWarning.Name = "lblRememberMasterkeyWarning";
            this.lblRememberMasterkeyWarning.Size = new System.Drawing.Size(377, 70);
            this.lblRememberMasterkeyWarning.TabIndex = 8;
            this.lblRememberMasterkeyWarning.TabStop = false;
            this.lblRememberMasterkeyWarning.Text = "We won\'t be able to recover your data if you lose your master key. Please ensure " +
    "that you remember or backup your master key in a safe place.";
            // 
            // frePasswordTextBoxRepeat
            // 
            this.frePasswordTextBoxRepeat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBoxRepeat.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBoxRepeat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBoxRepeat.CanGeneratePassword = false;
            this.frePasswordTextBoxRepeat.CanRevealPassword = true;
            this.frePasswordTextBoxRepeat.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBoxRepeat.ForceRevealEnabled = false;
            this.frePasswordTextBoxRepeat.Location = new System.Drawing.Point(512, 158);
            this.frePasswordTextBoxRepeat.Name = "frePasswordTextBoxRepeat";
            this.frePasswordTextBoxRepeat.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBoxRepeat.TabIndex = 19;
            this.frePasswordTextBoxRepeat.TabStop = false;
            this.frePasswordTextBoxRepeat.TextBox = null;
            this.frePasswordTextBoxRepeat.TouchConnection = null;
            // 
            // txtPasswordQuality
            // 
            this.txtPasswordQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPasswordQuality.Location = new System.Drawing.Point(193, 188);
            this.txtPasswordQuality.Name = "txtPasswordQuality";
            this.txtPasswordQuality.PercentFill = false;
            this.txtPasswordQuality.Size = new System.Drawing.Size(313, 23);
            this.txtPasswordQuality.TabIndex = 34;
            this.txtPasswordQuality.TextBox = this.txtMasterkey;
            // 
            // FrmXmlDataSourceInitialize
            // 
            this.AcceptButton = this.butSave;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.txtPasswordQuality);
            this.Controls.Add(this.frePasswordTextBoxRepeat);
            this.Controls.Add(this.lblRememberMasterkeyWarning);
            this.Controls.Add(this.frePasswordTextBoxMasterKey);
            this.Controls.Add(this.txtRepeatMasterkey);
            this.Controls.Add(this.lblRepeatMasterkey);
            this.Controls.Add(this.chkAlwaysAskMasterkeyOnStartup);
            this.Controls.Add(this.rbUseMyOwnMasterkey);
            this.Controls.Add(this.rbUseDefaultMasterkey);
            this.Controls.Add(this.lblMasterKey);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.txtMasterkey);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FrmXmlDataSourceInitialize";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager - Password";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FrmXmlDataSourceInitialize_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Component Designer generated code
    }
}
