/*
 * Shows a message with OK and Download choices. Download opens the stored url, and because its
 * result is None, the dialog stays open.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Tells that a program must be installed first, with a link to where it is found.
    /// </summary>
    public class FrmRequiredInstallMessage : FrmChoiceMessage
    {
        private readonly string url;

        public FrmRequiredInstallMessage(string message, string url, string title, Image image)
        {
            this.url = url;
            MessageText = message;
            // A null image falls back to the system information icon.
            MessageImage = image ?? SystemIcons.Information.ToBitmap();
            Text = title;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AcceptButton = AddChoice("butOk", "OK", DialogResult.OK, null);
            Button butDownload = AddChoice("butDownload", "Download", DialogResult.None, null);
            butDownload.Click += (sender, e) =>
            {
                if (!string.IsNullOrEmpty(this.url))
                {
                    Process.Start(this.url);
                }
            };
            Name = "FrmRequiredInstallMessage";
        }
    }
}
