/*
 * Single-field prompt whose Password property returns what was typed into the password box created
 * in DoInitializeComponent.
 */
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the password of an encrypted visionapp export file.
    /// </summary>
    public class FrmVisionAppPassword : FrmPromptBase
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
            Name = "FrmVisionAppPassword";
            Text = "visionapp Password";
        }
    }
}
