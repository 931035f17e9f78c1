using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    /// <summary>
    /// Sign-in to the online services: email and password, and whether to sign in automatically
    /// next time. The sign-in itself is done by the caller with the values entered.
    /// </summary>
    public class FrmRDMOLogin : FrmPromptBase
    {
        private CheckBox chkAutomaticSignIn;
        private PasswordTextBox txtPassword;
        private TextBox txtEmail;

        public bool AutomaticSignIn
        {
            get { return this.chkAutomaticSignIn.Checked; }
        }

        /// <summary>
        /// What asked for the sign-in.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RDMOLoginDialogSource DialogSource { get; set; }

        public string Email
        {
            get { return this.txtEmail.Text.Trim(); }
            set { this.txtEmail.Text = value; }
        }

        [DefaultValue(true)]
        public bool EmailEditable
        {
            get { return !this.txtEmail.ReadOnly; }
            set { this.txtEmail.ReadOnly = !value; }
        }

        /// <summary>
        /// The sign-in is for the whole program (shown with automatic sign-in) rather than for one
        /// data source.
        /// </summary>
        [DefaultValue(true)]
        public bool GlobalMode
        {
            get { return this.chkAutomaticSignIn.Visible; }
            set { this.chkAutomaticSignIn.Visible = value; }
        }

        public string Password
        {
            get { return this.txtPassword.Password; }
            set { this.txtPassword.Password = value; }
        }

        /// <summary>
        /// The dialog only asks the password to check against the offline copy (the caller checks
        /// it), so automatic sign-in is not offered.
        /// </summary>
        [DefaultValue(false)]
        public bool ValidateOfflinePasswordMode
        {
            get { return !GlobalMode; }
            set { GlobalMode = !value; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtEmail = AddTextField("txtEmail", "Email");
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            this.chkAutomaticSignIn = AddCheckBox("chkAutomaticSignIn", "Sign in automatically");
            OkButton.Click += (sender, e) =>
            {
                if (string.IsNullOrEmpty(Email) || string.IsNullOrEmpty(Password))
                {
                    CancelClose();
                }
            };
            Name = "FrmRDMOLogin";
            Text = "Sign in";
        }
    }
}
