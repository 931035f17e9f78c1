/*
 * Lets the user pick a .pfx file with a browse button and type its password. When the dialog
 * closes with OK, the whole file is read and kept in Certificate as a Base64 string. If the path
 * does not exist, the dialog stays open and the focus returns to the file field. Certificate stays
 * null until a close with OK succeeds.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Picks a .pfx certificate file and its password for a hosted service. Certificate is the
    /// Base64 content of the file.
    /// </summary>
    public class FrmAzureUploadCertificate : FrmPromptBase
    {
        private Button butBrowse;
        private TextBox txtFile;
        private PasswordTextBox txtPassword;

        public FrmAzureUploadCertificate(string serviceName)
        {
            if (!string.IsNullOrEmpty(serviceName))
            {
                // This runs after DoInitializeComponent has set the plain title, so the service
                // name replaces it. The translation done in the base constructor does not touch
                // it.
                Text = string.Format("Upload Certificate - {0}", serviceName);
            }
        }

        public string Certificate { get; private set; }

        public string Password
        {
            get { return this.txtPassword.Password; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtFile = AddTextField("txtFile", "Certificate file");
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            this.txtFile.Width -= 30;
            this.butBrowse = new Button();
            this.butBrowse.Location = new System.Drawing.Point(this.txtFile.Right + 4, this.txtFile.Top - 1);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(26, 23);
            this.butBrowse.Text = "...";
            this.butBrowse.Click += new EventHandler(this.butBrowse_Click);
            Controls.Add(this.butBrowse);
            Name = "FrmAzureUploadCertificate";
            Text = "Upload Certificate";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            // An empty or wrong path fails File.Exists, which cancels the closing.
            if (!File.Exists(this.txtFile.Text))
            {
                e.Cancel = true;
                this.txtFile.Focus();
                return;
            }

            this.Certificate = Convert.ToBase64String(File.ReadAllBytes(this.txtFile.Text));
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            string path = GuiHelper.OpenFile("Certificate (*.pfx)|*.pfx", true);
            // A null or empty result leaves the current path unchanged.
            if (!string.IsNullOrEmpty(path))
            {
                this.txtFile.Text = path;
            }
        }
    }
}
