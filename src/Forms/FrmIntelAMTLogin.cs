/*
 * Prompt for Intel AMT credentials built from FrmPromptBase fields. IsKVMMode switches between a
 * full login and a password-only prompt by disabling the user name box and changing the window
 * title.
 */
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the Intel AMT credentials; in KVM mode only the KVM password is asked.
    /// </summary>
    public class FrmIntelAMTLogin : FrmPromptBase
    {
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        public bool IsKVMMode
        {
            // KVM mode has no field of its own. It is read back from whether the user name box is
            // disabled, so enabling that box anywhere else also turns the mode off.
            get { return !this.txtUserName.Enabled; }
            set
            {
                this.txtUserName.Enabled = !value;
                Text = value ? "Intel AMT KVM Password" : "Intel AMT Login";
            }
        }

        public string Password
        {
            get { return this.txtPassword.Password; }
        }

        public string UserName
        {
            get { return this.txtUserName.Text; }
            set { this.txtUserName.Text = value; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtUserName = AddTextField("txtUserName", "User name");
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            Name = "FrmIntelAMTLogin";
            Text = "Intel AMT Login";
        }
    }
}
