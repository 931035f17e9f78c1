/*
 * A prompt for one InstallationPathInfo, asking for a list of installation folders and an optional
 * executable override. The constructor fills the fields from the info and InstallationPathManager,
 * enables the override only where it is supported, and shows the download link only when a URL
 * exists. On OK, OnFormClosing accepts the entry as soon as one folder from the split list passes
 * CheckFileNameIsValid; otherwise it asks the user, and a refusal cancels the close. Callers read
 * Path and ExecutableOverride, both trimmed, after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks where an outside program is installed (and, where supported, the executable to run
    /// instead of the default one). A folder where the program's files are not found is kept
    /// only once the user confirms it.
    /// </summary>
    public class FrmInstallationPathOption : FrmPromptBase
    {
        private readonly InstallationPathInfo installationPathInfo;
        private Button butBrowse;
        private LinkLabel lnkDownload;
        private TextBox txtExecutableOverride;
        private TextBox txtPath;

        public FrmInstallationPathOption(InstallationPathInfo installationPathInfo)
        {
            this.installationPathInfo = installationPathInfo;
            // The PathValue entries are joined with semicolons, so two folders A and B appear as
            // the single editable text "A;B".
            this.txtPath.Text = string.Join(";", installationPathInfo.PathValue);
            this.txtExecutableOverride.Text = InstallationPathManager.GetExecutableOverride(installationPathInfo.Name);
            this.txtExecutableOverride.Enabled = installationPathInfo.SupportExecutableOverride;
            this.lnkDownload.Visible = !string.IsNullOrEmpty(installationPathInfo.DownloadUrl);
            // The caption falls back to Name when Title is null or empty, and the closing question
            // reuses this caption.
            Text = string.IsNullOrEmpty(installationPathInfo.Title) ? installationPathInfo.Name : installationPathInfo.Title;
        }

        public string ExecutableOverride
        {
            get { return this.txtExecutableOverride.Text.Trim(); }
        }

        public string Path
        {
            get { return this.txtPath.Text.Trim(); }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtPath = AddTextField("txtPath", "Installation folder");
            this.txtExecutableOverride = AddTextField("txtExecutableOverride", "Executable override");
            this.txtPath.Width -= 30;

            this.butBrowse = new Button();
            this.butBrowse.Location = new Point(this.txtPath.Right + 4, this.txtPath.Top - 1);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new Size(26, 23);
            this.butBrowse.Text = "...";
            this.butBrowse.Click += new EventHandler(this.butBrowse_Click);
            this.lnkDownload = new LinkLabel();
            this.lnkDownload.AutoSize = true;
            this.lnkDownload.Location = new Point(this.txtExecutableOverride.Left, this.txtExecutableOverride.Bottom + 8);
            this.lnkDownload.Name = "lnkDownload";
            this.lnkDownload.Text = "Download";
            this.lnkDownload.LinkClicked += (sender, e) => WebBrowserConnector.OpenBrowser(this.installationPathInfo.DownloadUrl);
            Controls.Add(this.butBrowse);
            Controls.Add(this.lnkDownload);
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + 24);
            Name = "FrmInstallationPathOption";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Any result other than OK skips the folder check entirely.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            // Empty entries are skipped, and a single valid folder is enough to close without
            // asking.
            foreach (string path in InstallationPathManager.SplitPath(this.Path, true))
            {
                if (!string.IsNullOrEmpty(path) && InstallationPathManager.CheckFileNameIsValid(path, this.installationPathInfo, this.ExecutableOverride))
                {
                    return;
                }
            }

            // This line is reached when no entry is valid, including an empty path box. Answering
            // no keeps the dialog open and puts focus back in the path box.
            if (!UIManager.ShowConfirmationMessage(string.Format("{0} was not found in this folder. Do you want to keep it?", this.Text)))
            {
                e.Cancel = true;
                this.txtPath.Focus();
            }
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The folder dialog starts at the first entry of the split path list.
                dialog.SelectedPath = InstallationPathManager.SplitPath(this.Path, true)[0];
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen folder replaces the whole text, including any other entries
                    // separated by semicolons.
                    this.txtPath.Text = dialog.SelectedPath;
                }
            }
        }
    }
}
