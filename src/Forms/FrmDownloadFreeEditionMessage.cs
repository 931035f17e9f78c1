using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Tells that the standard edition is no longer supported: the user can download the free
    /// edition or register an enterprise serial. IsEnterpriseEdition is true only once a serial
    /// has been accepted by the registration check.
    /// </summary>
    public class FrmDownloadFreeEditionMessage : FrmChoiceMessage
    {
        public FrmDownloadFreeEditionMessage()
        {
            MessageText = "The standard edition is no longer supported. Download the free edition, or register an enterprise serial to keep using this installation.";
            MessageImage = System.Drawing.SystemIcons.Warning.ToBitmap();
        }

        public bool IsEnterpriseEdition
        {
            get { return RegistrationManager.IsEnterpriseEdition; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            CancelButton = AddChoice("butClose", "Close", DialogResult.Cancel, null);
            Button butRegister = AddChoice("butRegister", "Register...", DialogResult.None, null);
            Button butDownload = AddChoice("butDownload", "Download", DialogResult.OK, null);
            AcceptButton = butDownload;
            butRegister.Click += (sender, e) =>
            {
                if (RegistrationManager.ShowRegisterEnterprise(false) && this.IsEnterpriseEdition)
                {
                    DialogResult = DialogResult.OK;
                }
            };
            butDownload.Click += (sender, e) => WebBrowserConnector.OpenBrowser(ApplicationManager.Descriptor.WebSiteDownloadFree);
            ClientSize = new System.Drawing.Size(450, 160);
            Name = "FrmDownloadFreeEditionMessage";
        }
    }
}
