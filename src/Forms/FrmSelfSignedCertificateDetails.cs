/*
 * Fills a read-only monospaced text box with a certificate's main fields and the store location
 * and name when the form loads. Certificate and the store properties must be set before the form
 * is shown.
 */
using System;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shows the details of a certificate just generated and the store it was saved to.
    /// </summary>
    public class FrmSelfSignedCertificateDetails : FrmBase
    {
        #region Fields

        private TextBox txtDetails;

        #endregion

        #region Properties

        public X509Certificate2 Certificate { get; set; }

        public StoreLocation CertStoreLocation { get; set; }

        public StoreName CertStoreName { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The single Close button serves as both the Accept and the Cancel button, so Enter and
        /// Esc both close the form with DialogResult.Cancel.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.txtDetails = new TextBox();
            Button butClose = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.txtDetails.Dock = DockStyle.Fill;
            this.txtDetails.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.txtDetails.Multiline = true;
            this.txtDetails.ReadOnly = true;
            this.txtDetails.ScrollBars = ScrollBars.Both;
            this.txtDetails.WordWrap = false;
            butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butClose.DialogResult = DialogResult.Cancel;
            butClose.Location = new Point(437, 8);
            butClose.Size = new Size(75, 23);
            butClose.Text = "Close";
            horizontalPanel.Controls.Add(butClose);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(524, 40);

            this.AcceptButton = butClose;
            this.CancelButton = butClose;
            this.ClientSize = new Size(524, 300);
            this.Controls.Add(this.txtDetails);
            this.Controls.Add(horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmSelfSignedCertificateDetails";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Certificate Details";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With no certificate the text box stays empty.
            if (this.Certificate == null)
            {
                return;
            }

            StringBuilder text = new StringBuilder();
            // Labels are padded to one width so the values line up in the monospaced font.
            text.AppendLine("Subject:      " + this.Certificate.Subject);
            text.AppendLine("Issuer:       " + this.Certificate.Issuer);
            text.AppendLine("Valid from:   " + this.Certificate.NotBefore);
            text.AppendLine("Valid to:     " + this.Certificate.NotAfter);
            text.AppendLine("Serial:       " + this.Certificate.SerialNumber);
            text.AppendLine("Thumbprint:   " + this.Certificate.Thumbprint);
            text.AppendLine("Algorithm:    " + this.Certificate.SignatureAlgorithm.FriendlyName);
            text.AppendLine("Private key:  " + (this.Certificate.HasPrivateKey ? "Yes" : "No"));
            // For example, LocalMachine and My give LocalMachine\My.
            text.AppendLine("Store:        " + this.CertStoreLocation + "\\" + this.CertStoreName);
            this.txtDetails.Text = text.ToString();
        }

        #endregion
    }
}
