/*
 * Collects the options for deleting data source logs: a cutoff date, which defaults to six months
 * before today, and an optional backup file, checked by default. Callers read Backup, DateTime and
 * FileName after OK. The closing check keeps the dialog open when the backup is on without a file
 * name, or when the user declines the confirmation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks up to which date the logs of the data source are deleted, and whether they are first
    /// saved to an XML file. OK needs a file name when the backup is asked for, and a confirmation.
    /// </summary>
    public class FrmDeleteDataSourceLogs : FrmPromptBase
    {
        private Button butBrowse;
        private CheckBox chkBackup;
        private DateTimePicker dtpDate;
        private TextBox txtFileName;

        public bool Backup
        {
            get { return this.chkBackup.Checked; }
        }

        public DateTime DateTime
        {
            // The time of day is dropped, so the cutoff is midnight of the picked date.
            get { return this.dtpDate.Value.Date; }
        }

        public string FileName
        {
            // Trimmed, so a name made only of spaces counts as empty in the closing check.
            get { return this.txtFileName.Text.Trim(); }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.chkBackup = AddCheckBox("chkBackup", "Back up the logs before deleting them");
            this.chkBackup.Checked = true;
            this.chkBackup.CheckedChanged += (sender, e) => this.SetControlStates();
            this.txtFileName = AddTextField("txtFileName", "Backup file");
            this.txtFileName.Width -= 30;
            this.butBrowse = new Button { Location = new Point(this.txtFileName.Right + 4, this.txtFileName.Top - 1), Name = "butBrowse", Size = new Size(26, 23), Text = "..." };
            this.butBrowse.Click += new EventHandler(this.butBrowse_Click);
            int top = this.txtFileName.Bottom + 7;
            Label lblDate = new Label { AutoSize = true, Location = new Point(12, top + 3), Name = "lblDate", Text = "Delete logs up to" };
            this.dtpDate = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(this.txtFileName.Left, top), Name = "dtpDate", Size = new Size(150, 21), Value = System.DateTime.Today.AddMonths(-6) };
            Controls.Add(this.butBrowse);
            Controls.Add(lblDate);
            Controls.Add(this.dtpDate);
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + 28);
            Name = "FrmDeleteDataSourceLogs";
            Text = "Delete Logs";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            if (this.Backup && string.IsNullOrEmpty(this.FileName))
            {
                // This check stops silently, with focus on the file box and no message.
                this.txtFileName.Focus();
                e.Cancel = true;
                return;
            }

            // {0:d} shows the cutoff in the short date pattern of the current culture.
            if (!UIManager.ShowConfirmationMessage(string.Format("The logs created up to {0:d} will be deleted. Do you want to continue?", this.DateTime)))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Called only when the check box changes. The initial checked state already matches the
        /// controls' default Enabled value.
        /// </summary>
        private void SetControlStates()
        {
            this.txtFileName.Enabled = this.chkBackup.Checked;
            this.butBrowse.Enabled = this.chkBackup.Checked;
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            string fileName = GuiHelper.SaveFile("XML files (*.xml)|*.xml", "ConnectionLogs.xml", null);
            // Only a non-empty result replaces the text; otherwise the current file name is kept.
            if (!string.IsNullOrEmpty(fileName))
            {
                this.txtFileName.Text = fileName;
            }
        }
    }
}
