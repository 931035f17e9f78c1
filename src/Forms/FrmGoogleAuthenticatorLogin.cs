/*
 * A prompt on FrmPromptBase that collects a second factor code and an optional choice to trust
 * this device. The constructor body uses chkTrustThisDevice, so it relies on DoInitializeComponent
 * having already created the fields. Callers read Key and TrustThisDevice after the dialog closes.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the second factor code (authenticator code); the device can be trusted
    /// so that the code is not asked again.
    /// </summary>
    public class FrmGoogleAuthenticatorLogin : FrmPromptBase
    {
        private CheckBox chkTrustThisDevice;
        private TextBox txtKey;

        public FrmGoogleAuthenticatorLogin()
            : this(null, false)
        {
        }

        public FrmGoogleAuthenticatorLogin(bool showTrustThisDevice)
            : this(null, showTrustThisDevice)
        {
        }

        public FrmGoogleAuthenticatorLogin(string title, bool showTrustThisDevice)
        {
            // A null or empty title keeps the caption set in DoInitializeComponent.
            if (!string.IsNullOrEmpty(title))
            {
                Text = title;
            }

            this.chkTrustThisDevice.Visible = showTrustThisDevice;
        }

        public string Key
        {
            // Spaces around the typed code are removed before it is returned.
            get { return this.txtKey.Text.Trim(); }
        }

        public bool TrustThisDevice
        {
            // A hidden check box counts as unchecked, so a checked state is ignored when the
            // option is not offered.
            get { return this.chkTrustThisDevice.Visible && this.chkTrustThisDevice.Checked; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtKey = AddTextField("txtKey", "Code");
            this.chkTrustThisDevice = AddCheckBox("chkTrustThisDevice", "Trust this device");
            Name = "FrmGoogleAuthenticatorLogin";
            Text = "Google Authenticator";
        }
    }
}
