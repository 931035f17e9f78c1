using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the password of a Cisco VPN when the entry prompts for it.
    /// </summary>
    public class FrmCiscoPassword : FrmPromptBase
    {
        private PasswordTextBox txtPassword;

        public string Password
        {
            get { return this.txtPassword.Password; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            Name = "FrmCiscoPassword";
            Text = "Cisco VPN Password";
        }
    }
}
