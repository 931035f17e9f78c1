/*
 * Editor panel for a VMRC session: LoadInControls fills the form from a VmrcConfiguration parsed
 * from XML, and SaveFromControls copies the same fields into a new configuration and serializes
 * it. CanSaveFromControls gates saving on a server plus either a .vmx path or a VM id.
 * SetControlStates enables username and password only when neither the credential repository nor
 * passthrough authentication is in use, and reruns whenever either one changes.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn.VmrcAddon;

namespace RemoteDesktopManager.AddOn.VmrcAddOn
{
    public partial class FreVMWareVmrcSettings : UserControl, ISessionEditorUserControl2
    {
        #region Constructors
        public FreVMWareVmrcSettings()
        {
            InitializeComponent();

            this.pictureBoxA.Image = Resources.VMwareVmrcConsoleLarge;
        }
        #endregion

        #region Properties
        public string DefaultName
        {
            get { return this.txtServer.Text; }
        }

        public string Host
        {
            get { return this.txtServer.Text; }
        }

        public ISessionEditorParentDialog ParentDialog { get; set; }
        public bool UseCredentialRepository { get; set; }
        #endregion

        #region Methods
        public bool CanSaveFromControls()
        {
            // Example: server "esx1" with only a VM id passes, but an empty server fails even when
            // both VM fields are filled.
            if (!String.IsNullOrEmpty(this.txtServer.Text) &&
                (!String.IsNullOrEmpty(this.txtVm.Text) || !String.IsNullOrEmpty(this.txtVmId.Text)))
            {
                return true;
            }

            UIManager.ShowWarningMessage(MsgResources.ServerNameAndVMNameVMIdIsRequired);
            return false;
        }

        public void LoadInControls(string xml, SessionAddOnEditMode sessionAddOnEditMode)
        {

            VmrcConfiguration configuration = VmrcConfiguration.FromXml(xml);

            this.txtServer.Text = configuration.Hostname;
            this.txtPassword.Password = configuration.Password;
            this.txtUserName.Text = configuration.UserName;
            // Changing Checked raises CheckedChanged, which reruns SetControlStates; if the value
            // is unchanged, no event fires and the enabled state stays as it was.
            this.chkPassthroughAuthentification.Checked = configuration.AuthPassthrough;
            this.chkFullscreen.Checked = configuration.Fullsreen;
            this.txtVm.Text = configuration.VMPathAndFile;
            this.txtVmId.Text = configuration.VMid;
            this.chkUseVMPlayer.Checked = configuration.UseVMPlayer;
        }

        public void NotifyCredentialRepositoryModeChanged(bool usingCredentialRepository)
        {
            // The flag is stored first so that SetControlStates reads the new mode.
            this.UseCredentialRepository = usingCredentialRepository;
            this.SetControlStates();
        }

        public void NotifyEmbeddedModeChanged(bool embeddedMode)
        {
        }

        public void NotifyNameChanged(string name)
        {
            // Only an empty server box is filled, so a host the user typed is not overwritten by a
            // later name change.
            if (String.IsNullOrEmpty(this.txtServer.Text))
            {
                this.txtServer.Text = name;
            }
        }

        public string SaveFromControls()
        {
            // A new instance is built on each save, so fields not set below take its defaults
            // rather than values from the loaded XML.
            VmrcConfiguration configuration = new VmrcConfiguration();

            configuration.Fullsreen = this.chkFullscreen.Checked;
            configuration.Hostname = this.txtServer.Text;
            configuration.Password = this.txtPassword.Password;
            configuration.UserName = this.txtUserName.Text;
            configuration.VMPathAndFile = this.txtVm.Text;
            configuration.VMid = this.txtVmId.Text;
            configuration.AuthPassthrough = this.chkPassthroughAuthentification.Checked;
            configuration.UseVMPlayer = this.chkUseVMPlayer.Checked;

            return configuration.ToXml();
        }

        public void SetControlStates()
        {
            // Repository off and passthrough unchecked enables both boxes; either flag on disables
            // both.
            this.txtUserName.Enabled = (!this.UseCredentialRepository && !this.chkPassthroughAuthentification.Checked);
            this.txtPassword.Enabled = (!this.UseCredentialRepository && !this.chkPassthroughAuthentification.Checked);
        }
        #endregion

        #region Events
        private void chkPassthroughAuth_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }
        #endregion
    }
}
