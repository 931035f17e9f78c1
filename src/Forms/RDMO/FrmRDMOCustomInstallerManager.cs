/*
 * Manages the online account's custom installers in a single-selection list. RefreshList fills it
 * when the form loads, after each delete attempt and after the editor closes with OK. Each item
 * keeps its RDMOCustomInstaller in Tag, which CurrentInstaller reads back for Delete and both
 * Download buttons. A download is refused with a message until the installer's status is Success.
 * The msi and exe buttons differ only in the flag they pass. If the installer list comes back
 * null, the form closes itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.RDMOProxy;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    /// <summary>
    /// Lists the custom installers of the online account: new ones are requested through the
    /// installer editor, finished ones are downloaded (exe or msi), and any can be deleted.
    /// </summary>
    public class FrmRDMOCustomInstallerManager : FrmBorder
    {
        #region Fields

        private ListViewXP lvInstallers;

        #endregion

        #region Properties

        private RDMOCustomInstaller CurrentInstaller
        {
            // Null when nothing is selected or when the item's Tag is not an installer.
            get { return this.lvInstallers.SelectedItems.Count == 1 ? this.lvInstallers.SelectedItems[0].Tag as RDMOCustomInstaller : null; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Buttons flow right to left, so from left to right they read New..., Download exe,
        /// Download msi, Delete, Close.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.lvInstallers = new ListViewXP();
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            Button butClose = new Button();

            this.lvInstallers.Dock = DockStyle.Fill;
            this.lvInstallers.FullRowSelect = true;
            this.lvInstallers.HideSelection = false;
            this.lvInstallers.MultiSelect = false;
            this.lvInstallers.View = View.Details;
            this.lvInstallers.Columns.Add("Name", 150);
            this.lvInstallers.Columns.Add("Template", 120);
            this.lvInstallers.Columns.Add("Status", 80);
            this.lvInstallers.Columns.Add("Created", 120);
            this.lvInstallers.Columns.Add("Description", 180);

            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            buttons.Padding = new Padding(4);
            butClose.DialogResult = DialogResult.Cancel;
            butClose.Text = "Close";
            buttons.Controls.Add(butClose);
            buttons.Controls.Add(CreateButton("Delete", this.butDelete_Click));
            buttons.Controls.Add(CreateButton("Download msi", (sender, e) => this.Download(true)));
            buttons.Controls.Add(CreateButton("Download exe", (sender, e) => this.Download(false)));
            buttons.Controls.Add(CreateButton("New...", this.butNew_Click));

            this.CancelButton = butClose;
            this.ClientSize = new Size(680, 360);
            this.Controls.Add(this.lvInstallers);
            this.Controls.Add(buttons);
            this.Icon = UIManager.ApplicationIcon;
            this.MinimizeBox = false;
            this.Name = "FrmRDMOCustomInstallerManager";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Custom Installers";
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base call raises the Load event before the list is fetched.
            base.OnLoad(e);
            this.RefreshList();
        }

        private static Button CreateButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.AutoSize = true;
            button.Text = text;
            button.Click += click;
            return button;
        }

        private void butDelete_Click(object sender, EventArgs e)
        {
            RDMOCustomInstaller installer = this.CurrentInstaller;
            if (installer == null || !UIManager.ShowConfirmationMessage(string.Format("Delete the installer {0}?", installer.Name)))
            {
                return;
            }

            // The installer is deleted by its ID converted to a string, not by name.
            RDMODeleteResult result = RDMOManager.DeleteCustomInstaller(installer.ID.ToString());
            if (result != RDMODeleteResult.Success)
            {
                UIManager.ShowErrorMessage("Unable to delete the installer: " + result, false);
            }

            // Reloaded even when the delete fails, so the list matches what the server returns.
            this.RefreshList();
        }

        private void butNew_Click(object sender, EventArgs e)
        {
            using (FrmRDMOCustomInstallerEditor frm = new FrmRDMOCustomInstallerEditor())
            {
                // Only an OK result reloads; a cancelled editor leaves the list as it was.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.RefreshList();
                }
            }
        }

        private void Download(bool isMsi)
        {
            RDMOCustomInstaller installer = this.CurrentInstaller;
            if (installer == null)
            {
                return;
            }

            // Any status other than Success stops here, so unfinished installers cannot be
            // downloaded.
            if (installer.Status != CustomInstallerStatus.Success)
            {
                UIManager.ShowMessage("The installer is not ready yet.");
                return;
            }

            // Passes both name and ID as a string; isMsi true asks for the msi, false for the exe.
            RDMOManager.DownloadCustomInstaller(installer.Name, installer.ID.ToString(), isMsi);
        }

        private void RefreshList()
        {
            // The call is told whether the program runs as a vault.
            RDMOCustomInstaller[] installers = RDMOManager.GetCustomInstallers(ApplicationManager.IsVault);
            if (installers == null)
            {
                // A null result closes the form instead of showing an empty list.
                this.Close();
                return;
            }

            this.lvInstallers.BeginUpdate();
            try
            {
                this.lvInstallers.Items.Clear();
                foreach (RDMOCustomInstaller installer in installers)
                {
                    ListViewItem item = new ListViewItem(installer.Name);
                    item.SubItems.Add(installer.TemplateName);
                    item.SubItems.Add(installer.Status.ToString());
                    item.SubItems.Add(installer.CreationDate.ToString());
                    item.SubItems.Add(installer.Description);
                    item.Tag = installer;
                    this.lvInstallers.Items.Add(item);
                }
            }
            finally
            {
                this.lvInstallers.EndUpdate();
            }
        }

        #endregion
    }
}
