/*
 * Adds OK, Download and Open folder choices; the last two leave the dialog open and pass the link
 * or folder to Process.Start when set.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Tells how to install an add-on by hand: download its archive and extract it into the
    /// add-on folder.
    /// </summary>
    public class FrmAddOnManualInstallationMessage : FrmChoiceMessage
    {
        [DefaultValue(null)]
        public string AddOnName { get; set; }

        [DefaultValue(null)]
        public string InstallationPath { get; set; }

        [DefaultValue(null)]
        public string ZipUrl { get; set; }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AcceptButton = AddChoice("butOk", "OK", DialogResult.OK, null);
            Button butDownload = AddChoice("butDownload", "Download", DialogResult.None, null);
            butDownload.Click += (sender, e) =>
            {
                if (!string.IsNullOrEmpty(ZipUrl))
                {
                    Process.Start(ZipUrl);
                }
            };
            Button butOpenFolder = AddChoice("butOpenFolder", "Open folder", DialogResult.None, null);
            butOpenFolder.Click += (sender, e) =>
            {
                if (!string.IsNullOrEmpty(InstallationPath))
                {
                    Process.Start(InstallationPath);
                }
            };
            Name = "FrmAddOnManualInstallationMessage";
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // Built at show time, so properties set after construction are used; null values
            // format as empty text.
            MessageText = string.Format("Download the {0} add-on and extract it into:{1}{2}", AddOnName, System.Environment.NewLine, InstallationPath);
        }
    }
}
