/*
 * Builds a server sign-in prompt on FrmPromptBase with user name, password, a remember-password
 * box and a Go offline button that closes the dialog with Abort. The other properties read or
 * toggle those controls.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    /// <summary>
    /// Sign-in to a server data source: user name and password, whether to remember the password
    /// and, when offered, a button to work offline instead (DialogResult.Abort).
    /// </summary>
    public class FrmRDMSLogin : FrmPromptBase
    {
        private Button butGoOffline;
        private CheckBox chkRememberPassword;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        /// <summary>
        /// The password is always asked: remembering it is not offered.
        /// </summary>
        [DefaultValue(false)]
        public bool AlwaysAskForPassword
        {
            // Inverts the remember box's visibility: setting this true hides the box.
            get { return !this.chkRememberPassword.Visible; }
            set { this.chkRememberPassword.Visible = !value; }
        }

        public string Password
        {
            get { return this.txtPassword.Password; }
            set { this.txtPassword.Password = value; }
        }

        public bool RememberPassword
        {
            // Also requires the box to be visible, so a hidden but checked box still gives false.
            get { return this.chkRememberPassword.Visible && this.chkRememberPassword.Checked; }
        }

        [DefaultValue(true)]
        public bool ShowGoOffline
        {
            get { return this.butGoOffline.Visible; }
            set { this.butGoOffline.Visible = value; }
        }

        public string UserName
        {
            get { return this.txtUserName.Text; }
            set { this.txtUserName.Text = value; }
        }

        [DefaultValue(true)]
        public bool UserNameEditable
        {
            get { return !this.txtUserName.ReadOnly; }
            set { this.txtUserName.ReadOnly = !value; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtUserName = AddTextField("txtUserName", "User name");
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            this.chkRememberPassword = AddCheckBox("chkRememberPassword", "Remember password");

            this.butGoOffline = new Button();
            this.butGoOffline.DialogResult = DialogResult.Abort;
            this.butGoOffline.Location = new System.Drawing.Point(12, ClientSize.Height - 32);
            this.butGoOffline.Name = "butGoOffline";
            this.butGoOffline.Size = new System.Drawing.Size(100, 23);
            this.butGoOffline.Text = "Go offline";
            Controls.Add(this.butGoOffline);
            this.butGoOffline.BringToFront();

            Name = "FrmRDMSLogin";
            Text = "Sign in";
        }
    }
}
