/*
 * A Stopwatch and a 500 ms timer both start in ShowDialogWithDelay, and a separate one-shot timer
 * shows the form modally later. Each tick sets the progress bar to the whole seconds elapsed. When
 * Delay is reached the tick sets Canceled and, if the form is visible, closes it with Cancel. If
 * the wait ends before the delayed show fires, the form is never shown.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shown while a message waits for the remote agent's channel to open: it appears only after a
    /// delay, counts down Delay seconds, and sets Canceled when the user cancels or time runs out.
    /// The sender polls Canceled and hides the form once the message went through.
    /// </summary>
    public class FrmWaitingForAgent : FrmBorder
    {
        #region Fields

        /// <summary>
        /// Measures from the call to ShowDialogWithDelay, not from when the form appears, so time
        /// spent hidden counts toward Delay.
        /// </summary>
        private readonly Stopwatch elapsed = new Stopwatch();
        private ProgressBar progressBar;
        private Timer timer;

        #endregion

        #region Properties

        public bool Canceled { get; private set; }

        /// <summary>
        /// Seconds to wait for the agent in all.
        /// </summary>
        public int Delay
        {
            get { return this.progressBar.Maximum; }
            // Values below one are raised to one: Delay = 0 gives a one-second wait.
            set { this.progressBar.Maximum = Math.Max(1, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the countdown now and shows the dialog once delay milliseconds have passed, unless
        /// the wait is over by then.
        /// </summary>
        public void ShowDialogWithDelay(int delay)
        {
            this.elapsed.Start();
            this.timer.Start();
            // A local timer used once: it disposes itself on its first tick, so it fires only
            // once.
            Timer showTimer = new Timer();
            showTimer.Interval = Math.Max(1, delay);
            showTimer.Tick += (sender, e) =>
            {
                showTimer.Dispose();
                // Shows the form only if it has not been disposed, canceled or already shown,
                // which covers a wait that ended before the delay ran out.
                if (!this.IsDisposed && !this.Canceled && !this.Visible)
                {
                    // ShowDialog blocks inside this tick handler, but the modal message loop keeps
                    // the 500 ms timer ticking.
                    this.ShowDialog(UIManager.OwnerForm);
                }
            };
            showTimer.Start();
        }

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
            lblMessage.Text = "Waiting for the agent of the remote session...";
            this.progressBar.Location = new Point(12, 50);
            this.progressBar.Maximum = 15;
            this.progressBar.Size = new Size(380, 18);
            this.timer.Interval = 500;
            this.timer.Tick += this.timer_Tick;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(317, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            butCancel.Click += (sender, e) => this.Canceled = true;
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
            this.Name = "FrmWaitingForAgent";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Agent";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.timer.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // A user close counts as a cancel only when a dialog result has been set, for example
            // by the Cancel button or Escape.
            if (e.CloseReason == CloseReason.UserClosing && this.DialogResult != DialogResult.None)
            {
                this.Canceled = true;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Seconds are truncated, so 2.9 s counts as 2. With Delay 15, the wait ends on the
            // first tick at or after 15 s.
            int seconds = (int)this.elapsed.Elapsed.TotalSeconds;
            this.progressBar.Value = Math.Min(seconds, this.progressBar.Maximum);
            if (seconds >= this.progressBar.Maximum)
            {
                this.timer.Stop();
                this.Canceled = true;
                // If the form is not visible yet, only Canceled is set, and the delayed show then
                // skips ShowDialog.
                if (this.Visible)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
        }

        #endregion
    }
}
