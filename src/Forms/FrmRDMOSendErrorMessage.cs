/*
 * Shows a dialog that collects an email address, a name, a company and free-text details for an
 * error report, and hands them back in an EmailInfo. LoadInControls fills the boxes and keeps the
 * given object, so it must run before SaveFromControls, which writes trimmed values back into that
 * same object and returns it. Send closes the dialog with OK only when CanSaveFromControls passes.
 * Send is enabled only while the email box has text.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmRDMOSendErrorMessage : FrmBorder
    {
        #region Fields (14)

        /// <summary>
        /// Set by LoadInControls; SaveFromControls changes this object in place rather than
        /// creating a new one.
        /// </summary>
        private Daldevel.RemoteDesktopManager.Business.EmailInfo emailInfo;
        private System.ComponentModel.IContainer components;
        private Button butCancel;
        private Button butSend;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel groupBoxA;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private TextBox txtCompanyName;
        private Label lblCompany;
        private TextBox txtEmail;
        private Label lblEmail;
        private TextBox txtDetails;
        private Label lblDetailsOfWhatYouWereDoing;
        private TextBox txtName;
        private Label lblName;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

        #endregion Fields

        #region Constructors (1)

        public FrmRDMOSendErrorMessage()
        {            
        }

        #endregion Constructors

        #region Methods (10)

        /// <summary>
        /// Checks run in order, and only the first failure's message is shown.
        /// </summary>
        public bool CanSaveFromControls()
        {
            if (string.IsNullOrEmpty(txtEmail.Text))
            {
                UIManager.ShowValidationMessage(MsgResources.TheEmailIsRequired);
                return false;
            }
            if (!ValidationHelper.IsValidEmail(txtEmail.Text))
            {
                UIManager.ShowValidationMessage(MsgResources.TheEmailIsInvalid);
                return false;
            }
            return true;
        }

        public void LoadInControls(Daldevel.RemoteDesktopManager.Business.EmailInfo info)
        {
            this.emailInfo = info;
            this.txtEmail.Text = info.Email;
            this.txtName.Text = info.Name;

            if (string.IsNullOrEmpty(info.CompanyName))
            {
                // Null becomes empty on the caller's object itself, while the company box keeps
                // whatever text it had.
                info.CompanyName = string.Empty;
            }
            else
            {
                // With an empty name and company "A/B/C", the company box gets "A" and the name
                // gets "B/C", because the split limit of 2 keeps later slashes. IndexOf > 0 stops
                // a leading slash from splitting.
                if (string.IsNullOrEmpty(this.txtName.Text) && info.CompanyName.IndexOf('/') > 0)
                {
                    this.txtCompanyName.Text = info.CompanyName.Split(new char[] { '/' }, 2)[0];
                    this.txtName.Text = info.CompanyName.Split(new char[] { '/' }, 2)[1];
                }
                else
                {
                    this.txtCompanyName.Text = info.CompanyName;
                }
            }            
            this.txtDetails.Text = info.Message;
        }

        public Daldevel.RemoteDesktopManager.Business.EmailInfo SaveFromControls()
        {
            this.emailInfo.Email = this.txtEmail.Text.Trim();
            this.emailInfo.CompanyName = this.txtCompanyName.Text.Trim();
            this.emailInfo.Name = this.txtName.Text.Trim();
            this.emailInfo.Message = AdaptDetailsForWeb(this.txtDetails.Text);
            return this.emailInfo;
        }

        public void SetControlStates()
        {
            this.butSend.Enabled = !string.IsNullOrEmpty(this.txtEmail.Text);            
        }

        /// <summary>
        /// SetControlStates reads txtEmail, so it must follow InitializeComponent; Send then starts
        /// disabled while the email box is empty.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
            SetControlStates();
        }        

        /// <summary>
        /// Empty input stays empty. Otherwise the text goes through StringUtils.ReplaceEnterForWeb
        /// and gets a leading "&lt;br/&gt;".
        /// </summary>
        private static string AdaptDetailsForWeb(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return "<br/>" + StringUtils.ReplaceEnterForWeb(text);
        }



        /// <summary>
        /// The company box's TextChanged is also wired here, but the state still depends only on
        /// the email text.
        /// </summary>
        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            SetControlStates();           
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            if (!CanSaveFromControls())
            {
                // Setting None cancels the close that butSend's DialogResult of OK would otherwise
                // cause.
                this.DialogResult = DialogResult.None;                
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            butCancel = new Button();
            butSend = new Button();
            groupBoxA = new OfficePanel();
            txtName = new TextBox();
            lblName = new Label();
            txtDetails = new TextBox();
            lblDetailsOfWhatYouWereDoing = new Label();
            txtCompanyName = new TextBox();
            lblCompany = new Label();
            txtEmail = new TextBox();
            lblEmail = new Label();
            freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            horizontalPanel1 = new HorizontalPanel();
            groupBoxA.SuspendLayout();
            horizontalPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // butCancel
            // 
            butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new System.Drawing.Point(581, 6);
            butCancel.Name = "butCancel";
            butCancel.Size = new System.Drawing.Size(75, 26);
            butCancel.TabIndex = 1;
            butCancel.Text = "Cancel";
            butCancel.UseVisualStyleBackColor = true;
            // 
            // butSend
            // 
            butSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butSend.DialogResult = DialogResult.OK;
            butSend.Location = new System.Drawing.Point(444, 6);
            butSend.Name = "butSend";
            butSend.Size = new System.Drawing.Size(131, 26);
            butSend.TabIndex = 0;
            butSend.Text = "Send";
            butSend.UseVisualStyleBackColor = true;
            butSend.Click += butOk_Click;
            // 
            // groupBoxA
            // 
            groupBoxA.Anchor =  AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxA.BackColor = System.Drawing.SystemColors.ControlLightLight;
            groupBoxA.Controls.Add(txtName);
            groupBoxA.Controls.Add(lblName);
            groupBoxA.Controls.Add(txtDetails);
            groupBoxA.Controls.Add(lblDetailsOfWhatYouWereDoing);
            groupBoxA.Controls.Add(txtCompanyName);
            groupBoxA.Controls.Add(lblCompany);
            groupBoxA.Controls.Add(txtEmail);
            groupBoxA.Controls.Add(lblEmail);
            groupBoxA.Location = new System.Drawing.Point(5, 66);
            groupBoxA.Name = "groupBoxA";
            groupBoxA.Size = new System.Drawing.Size(656, 292);
            groupBoxA.TabIndex = 1;
            // 
            // txtName
            // 
            txtName.Location = new System.Drawing.Point(84, 49);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(351, 21);
            txtName.TabIndex = 3;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(19, 52);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(34, 13);
            lblName.TabIndex = 2;
            lblName.Text = "Name";
            // 
            // txtDetails
            // 
            txtDetails.AcceptsReturn = true;
            txtDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtDetails.Location = new System.Drawing.Point(22, 129);
            txtDetails.Multiline = true;
            txtDetails.Name = "txtDetails";
            txtDetails.ScrollBars = ScrollBars.Both;
            txtDetails.Size = new System.Drawing.Size(611, 150);
            txtDetails.TabIndex = 7;
            txtDetails.WordWrap = false;
            // 
            // lblDetailsOfWhatYouWereDoing
            // 
            lblDetailsOfWhatYouWereDoing.AutoSize = true;
            lblDetailsOfWhatYouWereDoing.Location = new System.Drawing.Point(19, 110);
            lblDetailsOfWhatYouWereDoing.Name = "lblDetailsOfWhatYouWereDoing";
            lblDetailsOfWhatYouWereDoing.Size = new System.Drawing.Size(156, 13);
            lblDetailsOfWhatYouWereDoing.TabIndex = 6;
            lblDetailsOfWhatYouWereDoing.Text = "Details of what you were doing";
            // 
            // txtCompanyName
            // 
            txtCompanyName.Location = new System.Drawing.Point(84, 76);
            txtCompanyName.Name = "txtCompanyName";
            txtCompanyName.Size = new System.Drawing.Size(351, 21);
            txtCompanyName.TabIndex = 5;
            txtCompanyName.TextChanged += txtEmail_TextChanged;
            // 
            // lblCompany
            // 
            lblCompany.AutoSize = true;
            lblCompany.Location = new System.Drawing.Point(19, 79);
            lblCompany.Name = "lblCompany";
            lblCompany.Size = new System.Drawing.Size(52, 13);
            lblCompany.TabIndex = 4;
            lblCompany.Text = "Company";
            // 
            // txtEmail
            // 
            txtEmail.Location = new System.Drawing.Point(84, 22);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new System.Drawing.Size(351, 21);
            txtEmail.TabIndex = 1;
            txtEmail.TextChanged += txtEmail_TextChanged;
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Location = new System.Drawing.Point(19, 25);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(31, 13);
            lblEmail.TabIndex = 0;
            lblEmail.Text = "Email";
            // 
            // freWizardHeader1
            // 
            freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            freWizardHeader1.Image = null;
            freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            freWizardHeader1.Name = "freWizardHeader1";
            freWizardHeader1.Size = new System.Drawing.Size(666, 61);
            freWizardHeader1.SubTitle = "Fill out the appropriate information";
            freWizardHeader1.TabIndex = 0;
            freWizardHeader1.TabStop = false;
            freWizardHeader1.Title = "Send an Error to Daldevel Inc.";
            // 
            // horizontalPanel1
            // 
            horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            horizontalPanel1.Controls.Add(butCancel);
            horizontalPanel1.Controls.Add(butSend);
            horizontalPanel1.Dock = DockStyle.Bottom;
            horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            horizontalPanel1.Location = new System.Drawing.Point(0, 364);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new System.Drawing.Size(666, 38);
            horizontalPanel1.TabIndex = 2;
            // 
            // FrmRDMOSendErrorMessage
            // 
            AcceptButton = butSend;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = butCancel;
            ClientSize = new System.Drawing.Size(666, 402);
            Controls.Add(freWizardHeader1);
            Controls.Add(groupBoxA);
            Controls.Add(horizontalPanel1);
			
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmRDMOSendErrorMessage";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Remote Desktop Manager";
            TopMost = true;
            groupBoxA.ResumeLayout(false);
            groupBoxA.PerformLayout();
            horizontalPanel1.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion Methods
    }
}
