/*
 * A dialog that gathers email, names, company, country, password and a newsletter choice, and
 * passes them to RDMOManager.CreateAccount to register an online account. Every input control's
 * change event runs SetControlStates, which enables Create only when the required fields are
 * filled, a country past the first list entry is selected and both password boxes match. Clicking
 * Create runs CanSaveFromControls and then SaveFromControls. If either returns false, DialogResult
 * goes back to None so the dialog stays open. DoInitializeComponent builds the controls, fills the
 * country list, copies the checkbox into the newsletter option and sets the first button state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmRDMOCreateAccount : FrmBorder
    {
		#region Fields (22)

		private IContainer components;

		private Button butCancel;

		private Button butOk;

		private OfficePanel groupBoxA;

		private HorizontalPanel horizontalPanel1;

		private CheckBox chkKeepMeInformed;

		private Label lblKeepMeInformed;

		private Label lblConfirmPassword;

		private Label lblPassword;

		private Label lblCountry;

		private TextBox txtCompanyName;

		private Label lblCompany;

		private TextBox txtLastName;

		private Label lblLastName;

		private TextBox txtFirstName;

		private Label lblFirstName;

		private TextBox txtEmail;

		private Label lblEmail;

		private PasswordTextBox txtConfirmPassword;

		private PasswordTextBox txtPassword;

		private ComboBox cbCountry;

		private PasswordQualityProgressBar txtPasswordQuality;
		/// <summary>
		/// Go by each control's TextBox binding rather than its name: frePasswordTextBox1 wraps
		/// txtConfirmPassword and can only reveal it, while frePasswordTextBoxRepeat wraps
		/// txtPassword and can also generate a password.
		/// </summary>
		private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox1;
		private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBoxRepeat;
		private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

		#endregion Fields

		#region Methods (9)

		// Public Methods (4) 
		
        public bool CanSaveFromControls()
        {
            // Checks run in a fixed order, and only the first failure is shown before returning
            // false. Whether the two passwords match is not checked here, because SetControlStates
            // already keeps Create disabled until they do.
            if (string.IsNullOrEmpty(this.txtEmail.Text))
            {
                UIManager.ShowValidationMessage(MsgResources.TheEmailIsRequired);
                return false;
            }
            if (!ValidationHelper.IsValidEmail(this.txtEmail.Text))
            {
                UIManager.ShowErrorMessage(MsgResources.TheEmailIsInvalid, false);
                return false;
            }
            if (string.IsNullOrEmpty(this.txtFirstName.Text))
            {
                UIManager.ShowValidationMessage(MsgResources.TheFirstNameIsRequired);
                return false;
            }
            if (string.IsNullOrEmpty(this.txtLastName.Text))
            {
                UIManager.ShowValidationMessage(MsgResources.TheLastNameIsRequired);
                return false;
            }
            if (string.IsNullOrEmpty(this.cbCountry.Text))
            {
                UIManager.ShowValidationMessage(MsgResources.TheCountryIsRequired);
                return false;
            }
            if (string.IsNullOrEmpty(this.txtPassword.Password))
            {
                UIManager.ShowValidationMessage(MsgResources.ThePasswordIsRequired);
                return false;
            }
            // A six-character password such as "abcdef" stops here, while seven characters pass.
            if (this.txtPassword.Password.Length < 7)
            {
                UIManager.ShowValidationMessage(MsgResources.TheMinimumPasswordLengthIs7Characters);
                return false;
            }
            if (string.IsNullOrEmpty(this.txtConfirmPassword.Password))
            {
                UIManager.ShowValidationMessage(MsgResources.TheConfirmPasswordIsRequired);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null argument is replaced by a new RDMOCreateAccountInfo, so its default values fill
        /// the controls.
        /// </summary>
        public void LoadInControls(RDMOCreateAccountInfo rdmoCreateAccountInfo)
        {
            if (rdmoCreateAccountInfo == null)
                rdmoCreateAccountInfo = new RDMOCreateAccountInfo();

            this.txtEmail.Text = rdmoCreateAccountInfo.Email;
            this.txtFirstName.Text = rdmoCreateAccountInfo.FirstName;
            this.txtLastName.Text = rdmoCreateAccountInfo.LastName;
            this.txtCompanyName.Text = rdmoCreateAccountInfo.CompanyName;

            CountryManager.SetComboBoxCountryCode(this.cbCountry, rdmoCreateAccountInfo.CountryCode);

            this.txtPassword.Password = rdmoCreateAccountInfo.Password;

            this.chkKeepMeInformed.Checked = rdmoCreateAccountInfo.Newsletter;
        }
        public bool SaveFromControls()
        {
            RDMOCreateAccountResult result = RDMOManager.CreateAccount(
                    new RDMOCreateAccountInfo
                    {
                        Email = this.txtEmail.Text,
                        FirstName = this.txtFirstName.Text,
                        LastName = this.txtLastName.Text,
                        CompanyName = this.txtCompanyName.Text,
                        CountryCode = CountryManager.GetCountryCode(this.cbCountry),
                        CountryName = CountryManager.GetCountryCode(this.cbCountry),
                        Password = this.txtPassword.Password,
                        Newsletter = this.chkKeepMeInformed.Checked
                    });

            // Success shows a confirmation, closes the dialog and returns true. UserAlreadyExists
            // also closes the dialog but returns false. Any other result shows an error and leaves
            // the dialog open so the user can retry.
            if (result == RDMOCreateAccountResult.Success)
            {
                UIManager.ShowMessage(MsgResources.YourAccountInformationHaveBeenSavedSuccessfullyConfirmation);
                Close();
                return true;
            }
            else if (result == RDMOCreateAccountResult.UserAlreadyExists)
            {
                UIManager.ShowMessage(MsgResources.SorryThisEmailIsAlreadyRegisteredYouHaveToChooseAnotherOne);
                Close();
                return false;
            }
            else
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToSaveYourAccountInformation, false);
                return false;
            }
        }

        public void SetControlStates()
        {

            // SelectedIndex 0 counts as no country chosen. Password length is not tested here, so
            // a matching three-character password still enables Create, and CanSaveFromControls
            // then rejects it on click.
            this.butOk.Enabled = !string.IsNullOrEmpty(this.txtEmail.Text) && !string.IsNullOrEmpty(this.txtFirstName.Text) &&
                !string.IsNullOrEmpty(this.txtLastName.Text) && cbCountry.SelectedIndex != 0 && !string.IsNullOrEmpty(this.txtPassword.Password) && 
                this.txtPassword.Password == this.txtConfirmPassword.Password;
        }

        // Protected Methods (2) 

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();

            OptionManager.Options.SubscribeToNewsletter = chkKeepMeInformed.Checked;
            CountryManager.InitComboBox(this.cbCountry, true);
            SetControlStates();
        }

        /// <summary>
        /// Disposes the designer container before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		// Private Methods (3) 

        private void butOk_Click(object sender, EventArgs e)
        {
            // butOk has DialogResult.OK, so the dialog would close after this click. Resetting it
            // to None on a failed check keeps the form open for corrections.
            if (!CanSaveFromControls())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            if (!SaveFromControls())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            // The newsletter choice is written to the options only after SaveFromControls returns
            // true.
            OptionManager.Options.SubscribeToNewsletter = chkKeepMeInformed.Checked;
         }

        /// <summary>
        /// Designer layout code. Besides placing controls, it wires every input's change event to
        /// txtEmail_TextChanged and binds the password helpers and quality bar to their text boxes.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.butCancel = new System.Windows.Forms.Button();
			this.butOk = new System.Windows.Forms.Button();
			this.groupBoxA = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
			this.frePasswordTextBox1 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
			this.txtConfirmPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
			this.frePasswordTextBoxRepeat = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
			this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
			this.txtPasswordQuality = new Daldevel.RemoteDesktopManager.Controls.PasswordQualityProgressBar();
			this.cbCountry = new System.Windows.Forms.ComboBox();
			this.chkKeepMeInformed = new System.Windows.Forms.CheckBox();
			this.lblKeepMeInformed = new System.Windows.Forms.Label();
			this.lblConfirmPassword = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblCountry = new System.Windows.Forms.Label();
			this.txtCompanyName = new System.Windows.Forms.TextBox();
			this.lblCompany = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.lblLastName = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lblFirstName = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
			this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
			this.groupBoxA.SuspendLayout();
			this.horizontalPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(473, 8);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 26);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			// 
			// butOk
			// 
			this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOk.Location = new System.Drawing.Point(392, 8);
			this.butOk.Name = "butOk";
			this.butOk.Size = new System.Drawing.Size(75, 26);
			this.butOk.TabIndex = 2;
			this.butOk.Text = "Create";
			this.butOk.UseVisualStyleBackColor = true;
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// groupBoxA
			// 
			this.groupBoxA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxA.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.groupBoxA.Controls.Add(this.frePasswordTextBox1);
			this.groupBoxA.Controls.Add(this.frePasswordTextBoxRepeat);
			this.groupBoxA.Controls.Add(this.txtPasswordQuality);
			this.groupBoxA.Controls.Add(this.cbCountry);
			this.groupBoxA.Controls.Add(this.txtConfirmPassword);
			this.groupBoxA.Controls.Add(this.txtPassword);
			this.groupBoxA.Controls.Add(this.chkKeepMeInformed);
			this.groupBoxA.Controls.Add(this.lblKeepMeInformed);
			this.groupBoxA.Controls.Add(this.lblConfirmPassword);
			this.groupBoxA.Controls.Add(this.lblPassword);
			this.groupBoxA.Controls.Add(this.lblCountry);
			this.groupBoxA.Controls.Add(this.txtCompanyName);
			this.groupBoxA.Controls.Add(this.lblCompany);
			this.groupBoxA.Controls.Add(this.txtLastName);
			this.groupBoxA.Controls.Add(this.lblLastName);
			this.groupBoxA.Controls.Add(this.txtFirstName);
			this.groupBoxA.Controls.Add(this.lblFirstName);
			this.groupBoxA.Controls.Add(this.txtEmail);
			this.groupBoxA.Controls.Add(this.lblEmail);
			this.groupBoxA.Location = new System.Drawing.Point(5, 66);
			this.groupBoxA.Name = "groupBoxA";
			this.groupBoxA.Size = new System.Drawing.Size(546, 244);
			this.groupBoxA.TabIndex = 0;
			// 
			// frePasswordTextBox1
			// 
			this.frePasswordTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.frePasswordTextBox1.BackColor = System.Drawing.Color.Transparent;
			this.frePasswordTextBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.frePasswordTextBox1.CanGeneratePassword = false;
			this.frePasswordTextBox1.CanRevealPassword = true;
			this.frePasswordTextBox1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.frePasswordTextBox1.ForceRevealEnabled = false;
			this.frePasswordTextBox1.Location = new System.Drawing.Point(315, 175);
			this.frePasswordTextBox1.Name = "frePasswordTextBox1";
			this.frePasswordTextBox1.Size = new System.Drawing.Size(46, 24);
			this.frePasswordTextBox1.TabIndex = 39;
			this.frePasswordTextBox1.TabStop = false;
			this.frePasswordTextBox1.TextBox = this.txtConfirmPassword;
			this.frePasswordTextBox1.TouchConnection = null;
			// 
			// txtConfirmPassword
			// 
			this.txtConfirmPassword.Location = new System.Drawing.Point(150, 177);
			this.txtConfirmPassword.Name = "txtConfirmPassword";
			this.txtConfirmPassword.Size = new System.Drawing.Size(159, 21);
			this.txtConfirmPassword.TabIndex = 27;
			this.txtConfirmPassword.UseSystemPasswordChar = true;
			this.txtConfirmPassword.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
			// 
			// frePasswordTextBoxRepeat
			// 
			this.frePasswordTextBoxRepeat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.frePasswordTextBoxRepeat.BackColor = System.Drawing.Color.Transparent;
			this.frePasswordTextBoxRepeat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.frePasswordTextBoxRepeat.CanGeneratePassword = true;
			this.frePasswordTextBoxRepeat.CanRevealPassword = true;
			this.frePasswordTextBoxRepeat.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.frePasswordTextBoxRepeat.ForceRevealEnabled = false;
			this.frePasswordTextBoxRepeat.Location = new System.Drawing.Point(315, 148);
			this.frePasswordTextBoxRepeat.Name = "frePasswordTextBoxRepeat";
			this.frePasswordTextBoxRepeat.Size = new System.Drawing.Size(46, 24);
			this.frePasswordTextBoxRepeat.TabIndex = 38;
			this.frePasswordTextBoxRepeat.TabStop = false;
			this.frePasswordTextBoxRepeat.TextBox = this.txtPassword;
			this.frePasswordTextBoxRepeat.TouchConnection = null;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(150, 150);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(159, 21);
			this.txtPassword.TabIndex = 26;
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
			// 
			// txtPasswordQuality
			// 
			this.txtPasswordQuality.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPasswordQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.txtPasswordQuality.Location = new System.Drawing.Point(150, 205);
			this.txtPasswordQuality.Name = "txtPasswordQuality";
			this.txtPasswordQuality.PercentFill = false;
			this.txtPasswordQuality.Size = new System.Drawing.Size(211, 23);
			this.txtPasswordQuality.TabIndex = 37;
			this.txtPasswordQuality.TextBox = this.txtPassword;
			// 
			// cbCountry
			// 
			this.cbCountry.FormattingEnabled = true;
			this.cbCountry.Location = new System.Drawing.Point(150, 123);
			this.cbCountry.Name = "cbCountry";
			this.cbCountry.Size = new System.Drawing.Size(216, 21);
			this.cbCountry.TabIndex = 24;
			this.cbCountry.Tag = "[Value]";
			this.cbCountry.SelectedIndexChanged += new System.EventHandler(this.txtEmail_TextChanged);
			// 
			// chkKeepMeInformed
			// 
			this.chkKeepMeInformed.AutoSize = true;
			this.chkKeepMeInformed.Checked = true;
			this.chkKeepMeInformed.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkKeepMeInformed.Location = new System.Drawing.Point(391, 212);
			this.chkKeepMeInformed.Name = "chkKeepMeInformed";
			this.chkKeepMeInformed.Size = new System.Drawing.Size(15, 14);
			this.chkKeepMeInformed.TabIndex = 28;
			this.chkKeepMeInformed.UseVisualStyleBackColor = true;
			this.chkKeepMeInformed.CheckedChanged += new System.EventHandler(this.txtEmail_TextChanged);
			// 
			// lblKeepMeInformed
			// 
			this.lblKeepMeInformed.AutoSize = true;
			this.lblKeepMeInformed.Location = new System.Drawing.Point(412, 213);
			this.lblKeepMeInformed.Name = "lblKeepMeInformed";
			this.lblKeepMeInformed.Size = new System.Drawing.Size(93, 13);
			this.lblKeepMeInformed.TabIndex = 30;
			this.lblKeepMeInformed.Text = "Subscribe to newsletter";
			// 
			// lblConfirmPassword
			// 
			this.lblConfirmPassword.Location = new System.Drawing.Point(19, 174);
			this.lblConfirmPassword.Name = "lblConfirmPassword";
			this.lblConfirmPassword.Size = new System.Drawing.Size(102, 27);
			this.lblConfirmPassword.TabIndex = 28;
			this.lblConfirmPassword.Text = "Confirm password";
			this.lblConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(19, 154);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(53, 13);
			this.lblPassword.TabIndex = 26;
			this.lblPassword.Text = "Password";
			// 
			// lblCountry
			// 
			this.lblCountry.AutoSize = true;
			this.lblCountry.Location = new System.Drawing.Point(19, 127);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(46, 13);
			this.lblCountry.TabIndex = 24;
			this.lblCountry.Text = "Country";
			// 
			// txtCompanyName
			// 
			this.txtCompanyName.Location = new System.Drawing.Point(150, 96);
			this.txtCompanyName.Name = "txtCompanyName";
			this.txtCompanyName.Size = new System.Drawing.Size(216, 21);
			this.txtCompanyName.TabIndex = 23;
			this.txtCompanyName.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
			// 
			// lblCompany
			// 
			this.lblCompany.AutoSize = true;
			this.lblCompany.Location = new System.Drawing.Point(19, 100);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(52, 13);
			this.lblCompany.TabIndex = 22;
			this.lblCompany.Text = "Company";
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(150, 69);
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(216, 21);
			this.txtLastName.TabIndex = 21;
			this.txtLastName.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
			// 
			// lblLastName
			// 
			this.lblLastName.AutoSize = true;
			this.lblLastName.Location = new System.Drawing.Point(19, 73);
			this.lblLastName.Name = "lblLastName";
			this.lblLastName.Size = new System.Drawing.Size(56, 13);
			this.lblLastName.TabIndex = 20;
			this.lblLastName.Text = "Last name";
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(150, 42);
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(216, 21);
			this.txtFirstName.TabIndex = 19;
			this.txtFirstName.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
			// 
			// lblFirstName
			// 
			this.lblFirstName.AutoSize = true;
			this.lblFirstName.Location = new System.Drawing.Point(19, 46);
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.Size = new System.Drawing.Size(57, 13);
			this.lblFirstName.TabIndex = 18;
			this.lblFirstName.Text = "First name";
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(150, 16);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(250, 21);
			this.txtEmail.TabIndex = 17;
			this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new System.Drawing.Point(19, 19);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(31, 13);
			this.lblEmail.TabIndex = 16;
			this.lblEmail.Text = "Email";
			// 
			// freWizardHeader1
			// 
			this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardRDMOLarge;
			this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
			this.freWizardHeader1.Name = "freWizardHeader1";
			this.freWizardHeader1.Size = new System.Drawing.Size(556, 61);
			this.freWizardHeader1.SubTitle = "Fill out the appropriate information";
			this.freWizardHeader1.TabIndex = 1;
			this.freWizardHeader1.TabStop = false;
			this.freWizardHeader1.Title = "Create an Online Account (Free)";
			// 
			// horizontalPanel1
			// 
			this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
			this.horizontalPanel1.Controls.Add(this.butCancel);
			this.horizontalPanel1.Controls.Add(this.butOk);
			this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.horizontalPanel1.Location = new System.Drawing.Point(0, 318);
			this.horizontalPanel1.Name = "horizontalPanel1";
			this.horizontalPanel1.Size = new System.Drawing.Size(556, 38);
			this.horizontalPanel1.TabIndex = 20;
			// 
			// FrmRDMOCreateAccount
			// 
			this.AcceptButton = this.butOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(556, 356);
			this.Controls.Add(this.freWizardHeader1);
			this.Controls.Add(this.groupBoxA);
			this.Controls.Add(this.horizontalPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmRDMOCreateAccount";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager";
			this.groupBoxA.ResumeLayout(false);
			this.groupBoxA.PerformLayout();
			this.horizontalPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        /// <summary>
        /// This one handler serves every input control, text, combo box and checkbox alike, so any
        /// edit re-runs SetControlStates.
        /// </summary>
        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

		#endregion Methods

		#region Constructors (1)

        /// <summary>
        /// The constructor has an empty body, and control setup happens in DoInitializeComponent.
        /// </summary>
        public FrmRDMOCreateAccount()
        {
        }


		#endregion Constructors

    }
}
