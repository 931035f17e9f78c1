/*
 * Starts a one-second timer when the form is shown, and on each tick asks KeePassManager whether
 * KeePass is active, passing the database flag from the constructor. OK is returned as soon as it
 * answers. The timer is stopped during the check and restarted only while still waiting, so no
 * tick runs after a result is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Waits, once KeePass was started, until its plug-in answers (OK); Cancel or a minute without
    /// an answer gives up.
    /// </summary>
    public class FrmWaitingForKeePass : FrmBorder
    {
        #region Fields

        /// <summary>
        /// Passed to each KeePassManager.IsActive check.
        /// </summary>
        private readonly bool usingDefaultDatabase;
        private ProgressBar progressBar;
        private Timer timer;

        #endregion

        #region Constructors

        public FrmWaitingForKeePass(bool usingDefaultDatabase)
        {
            this.usingDefaultDatabase = usingDefaultDatabase;
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            Label lblMessage = new Label();
            this.progressBar = new ProgressBar();
            this.timer = new Timer();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            lblMessage.Location = new Point(12, 12);
            lblMessage.Size = new Size(380, 34);
            lblMessage.Text = "Waiting for KeePass to start and open its database...";
            this.progressBar.Location = new Point(12, 50);
            this.progressBar.Maximum = 60;
            this.progressBar.Size = new Size(380, 18);
            this.timer.Interval = 1000;
            this.timer.Tick += this.timer_Tick;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(317, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(404, 40);

            this.CancelButton = butCancel;
            this.ClientSize = new Size(404, 124);
            this.Controls.Add(lblMessage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitingForKeePass";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "KeePass";
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.timer.Stop();
            base.OnFormClosed(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Polling starts only once the form is on screen, so a modal caller sees the result
            // through ShowDialog.
            this.timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            this.timer.Stop();
            if (KeePassManager.IsActive(this.usingDefaultDatabase))
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            // Value runs from 0 to 60, one step for each failed check, so the 61st failed check,
            // about 61 seconds in, ends with Cancel.
            if (this.progressBar.Value >= this.progressBar.Maximum)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            this.progressBar.Value++;
            this.timer.Start();
        }

        #endregion
    }
}
