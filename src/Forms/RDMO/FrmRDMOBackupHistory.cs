/*
 * Shows the online backup history of one destination in a single-selection list and acts on the
 * chosen backup. The list stays empty until LoadBackupHistory is called, since nothing else fills
 * it. That call stores the destination name that RefreshList and the delete call pass to
 * RDMOManager, and hides Delete when only restoring is offered. Each list item carries its
 * RDMOBackupHistory in Tag, which CurrentHistory reads back for both actions. Delete and Restore
 * both ask for confirmation first, and a successful restore ends the dialog with OK.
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
    /// Lists the online backups kept for a backup destination: the selected one can be restored
    /// over the current entries, or deleted unless only the restore action is offered.
    /// </summary>
    public class FrmRDMOBackupHistory : FrmBorder
    {
        #region Fields

        private Button butDelete;
        private string destinationName;
        private ListViewXP lvHistory;

        #endregion

        #region Properties

        private RDMOBackupHistory CurrentHistory
        {
            // Null when nothing is selected or when the selected item's Tag is not a backup entry.
            // MultiSelect is off, so a count of one is the normal selected case.
            get { return this.lvHistory.SelectedItems.Count == 1 ? this.lvHistory.SelectedItems[0].Tag as RDMOBackupHistory : null; }
        }

        #endregion

        #region Methods

        public void LoadBackupHistory(string destinationName, bool showRestoreActionOnly)
        {
            this.destinationName = destinationName;
            this.butDelete.Visible = !showRestoreActionOnly;
            this.RefreshList();
        }

        /// <summary>
        /// The button panel flows right to left, so the first one added (Close) sits rightmost,
        /// followed by Delete and then Restore.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.lvHistory = new ListViewXP();
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            Button butClose = new Button();

            this.lvHistory.Dock = DockStyle.Fill;
            this.lvHistory.FullRowSelect = true;
            this.lvHistory.HideSelection = false;
            this.lvHistory.MultiSelect = false;
            this.lvHistory.View = View.Details;
            this.lvHistory.Columns.Add("Date", 140);
            this.lvHistory.Columns.Add("Machine", 120);
            this.lvHistory.Columns.Add("User", 120);
            this.lvHistory.Columns.Add("Note", 220);

            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            buttons.Padding = new Padding(4);
            butClose.DialogResult = DialogResult.Cancel;
            butClose.Text = "Close";
            this.butDelete = CreateButton("Delete", this.butDelete_Click);
            buttons.Controls.Add(butClose);
            buttons.Controls.Add(this.butDelete);
            buttons.Controls.Add(CreateButton("Restore", this.butRestore_Click));

            this.CancelButton = butClose;
            this.ClientSize = new Size(640, 360);
            this.Controls.Add(this.lvHistory);
            this.Controls.Add(buttons);
            this.Icon = UIManager.ApplicationIcon;
            this.MinimizeBox = false;
            this.Name = "FrmRDMOBackupHistory";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Online Backup History";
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
            RDMOBackupHistory history = this.CurrentHistory;
            if (history == null || !UIManager.ShowConfirmationMessage(string.Format("Delete the backup of {0}?", history.CreationDate)))
            {
                return;
            }

            RDMODeleteResult result = RDMOManager.DeleteBackupHistory(this.destinationName, history.ID);
            if (result != RDMODeleteResult.Success)
            {
                UIManager.ShowErrorMessage("Unable to delete the backup: " + result, false);
            }

            // The list is reloaded even after a failed delete, so it shows what the server still
            // returns.
            this.RefreshList();
        }

        private void butRestore_Click(object sender, EventArgs e)
        {
            RDMOBackupHistory history = this.CurrentHistory;
            if (history == null || !UIManager.ShowConfirmationMessage(string.Format("Restore the backup of {0}? The current entries will be replaced.", history.CreationDate)))
            {
                return;
            }

            // Restore is keyed by the backup's ID alone; the destination name is not passed.
            if (BackupManager.Restore(history.ID))
            {
                UIManager.ShowMessage("The backup has been restored.");
                // Setting DialogResult on a modal form closes it, so the caller gets OK only after
                // a successful restore. A failure keeps the dialog open.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                UIManager.ShowErrorMessage("Unable to restore the backup.", false);
            }
        }

        private void RefreshList()
        {
            // A null answer is treated as an empty history, so the list is simply cleared.
            RDMOBackupHistory[] histories = RDMOManager.GetBackupHistory(this.destinationName) ?? new RDMOBackupHistory[0];

            // BeginUpdate stops redrawing while the items are replaced, and the finally block
            // makes sure EndUpdate runs even if filling throws.
            this.lvHistory.BeginUpdate();
            try
            {
                this.lvHistory.Items.Clear();
                foreach (RDMOBackupHistory history in histories)
                {
                    ListViewItem item = new ListViewItem(history.CreationDate.ToString());
                    item.SubItems.Add(history.MachineName);
                    item.SubItems.Add(history.UserName);
                    item.SubItems.Add(history.Note);
                    item.Tag = history;
                    this.lvHistory.Items.Add(item);
                }
            }
            finally
            {
                this.lvHistory.EndUpdate();
            }
        }

        #endregion
    }
}
