/*
 * Shows upgrade download progress. Each set of Length or Position calls SetControlStates, which
 * writes the kilobyte counts to the label and the progress bar and repaints at once. Position is
 * clamped to the current Length, so Length should be set first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmDownloadUpgradeProgress : FrmBorder
	{
		private long length;
		private long position;
		private IContainer components;
		private ProgressBar progressBar1;
		private Label lblText;

		public long Length
		{
			get { return length; }
			set	{
				length = value;
				SetControlStates();
			}
		}

		public long Position
		{
			get	{
				return position;
			}
			set	{
				// A Position beyond the current Length is cut down to Length, e.g. Length 5000 and
				// value 6000 store 5000.
				if (value > length)
				{
					position = length;
				}
				else
				{
					position = value;
				}
				SetControlStates();
			}
		}


		protected override bool CanTranslateTitle
		{
			get { return false; }
		}

		public override bool CanTranslateControl(Control control)
		{
			// The label is left out of control translation, since SetControlStates fills it from a
			// localized format string.
			return ! ReferenceEquals(control, lblText);
		}

		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();

			InitializeComponent();

			Icon = WinFormsUtils.ApplicationIcon;
		}

		private void FrmDownloadUpgrade_Shown(object sender, EventArgs e)
		{
			Text = UIManager.DefaultFormTitle;
		}

		private void SetControlStates()
		{
			string formatMessage = LocalizationManager.Resources.lblDownloadingXKbOfYKb;
			lblText.Text = string.Format(formatMessage, position / 1024, length / 1024);
			// Whole kilobytes, rounded down: Length 5000 gives Maximum 4 and Position 3000 gives
			// Value 2.
			progressBar1.Maximum = (int)Length / 1024;
			int newPosition =  (int)Position / 1024;

			if (newPosition > progressBar1.Maximum)
			{
				newPosition = progressBar1.Maximum;
			}

			progressBar1.Value = newPosition;

			// Update repaints invalidated areas right away instead of waiting for the message
			// loop.
			this.Update();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.progressBar1 = new ProgressBar();
			this.lblText = new Label();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new Point(12, 30);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(347, 26);
			this.progressBar1.TabIndex = 0;
			// 
			// lblText
			// 
			this.lblText.AutoSize = true;
			this.lblText.Location = new Point(13, 11);
			this.lblText.Name = "lblText";
			this.lblText.Size = new Size(35, 13);
			this.lblText.TabIndex = 1;
			this.lblText.Text = "text";
			// 
			// FrmDownloadUpgradeProgress
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = SystemColors.ControlLightLight;
			this.ClientSize = new Size(371, 78);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmDownloadUpgradeProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Download";
			this.TopMost = true;
			this.Shown += new EventHandler(this.FrmDownloadUpgrade_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
