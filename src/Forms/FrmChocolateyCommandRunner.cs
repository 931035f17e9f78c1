/*
 * Read-only monospace log of a choco run: a background thread feeds lines through LineChanged and
 * signals the end through RunFinshed, and both hop to the UI thread. Until that signal the user
 * cannot close the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shows the output of a running choco command. The lines arrive from a background thread;
    /// the Close button is enabled once the command has finished.
    /// </summary>
    public class FrmChocolateyCommandRunner : FrmBorder
    {
        #region Fields

        private Button butClose;
        private HorizontalPanel horizontalPanel;
        private TextBox txtOutput;
        /// <summary>
        /// Set only by RunFinshed; while false, user attempts to close the window are cancelled.
        /// </summary>
        private bool finished;

        #endregion

        #region Methods

        public void LineChanged(string line)
        {
            if (this.IsDisposed)
            {
                return;
            }

            // BeginInvoke queues the call without blocking the worker thread; the rerun on the UI
            // thread checks IsDisposed again.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string>(this.LineChanged), line);
                return;
            }

            this.txtOutput.AppendText(line + Environment.NewLine);
        }

        public void RunFinshed()
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.RunFinshed));
                return;
            }

            this.finished = true;
            this.butClose.Enabled = true;
            this.butClose.Focus();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only UserClosing is blocked, so closes for other reasons, such as the application
            // shutting down, still go through.
            if (!this.finished && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        private void InitializeComponent()
        {
            this.txtOutput = new TextBox();
            this.horizontalPanel = new HorizontalPanel();
            this.butClose = new Button();
            this.SuspendLayout();

            this.txtOutput.Dock = DockStyle.Fill;
            this.txtOutput.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = ScrollBars.Both;
            this.txtOutput.WordWrap = false;

            this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butClose.DialogResult = DialogResult.OK;
            this.butClose.Enabled = false;
            this.butClose.Location = new Point(513, 8);
            this.butClose.Name = "butClose";
            this.butClose.Size = new Size(75, 23);
            this.butClose.Text = "Close";
            this.horizontalPanel.Controls.Add(this.butClose);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(600, 40);

            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmChocolateyCommandRunner";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Chocolatey";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
