/*
 * Shows a countdown dialog while waiting for a VPN. A one-second timer advances a progress bar
 * whose maximum is the delay in seconds, and a label shows the remaining time. The dialog closes
 * with Cancel either when the user presses Close Now or automatically once the bar has filled.
 */
using System;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{

	public class FrmWaitingForVPN : FrmBorder
	{
		private System.ComponentModel.IContainer components;
		private Button butCloseNow;
		private PictureBox imApplication;
		private Label lblWaitingForVPNText;
		private System.Windows.Forms.Timer timer;
		private HorizontalPanel horizontalPanel1;
		private ProgressBar progressBar;
		private Label lblTime;

		protected override string PlacementID
		{
			get { return this.GetType().Name; }
		}

		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
			this.progressBar.Minimum = 0;
			this.progressBar.Maximum = 30;
			this.progressBar.Value = 0;
			this.progressBar.Step = 1;
		}

        #region Properties
		/// <summary>
		/// The countdown length in seconds, stored as the progress bar maximum.
		/// DoInitializeComponent sets it to 30, so assign it after that to change it.
		/// </summary>
		public int Delay
		{
			get
			{
				return progressBar.Maximum;
			}
			set
			{
			    progressBar.Maximum = value;
			}
		}
        #endregion

        #region Constructor
        public FrmWaitingForVPN()
		{

		}
		#endregion

		#region Event Handlers

		private void FrmWaitingForVPN_Shown(object sender, EventArgs e)
		{
			this.SetControlStates();
			timer.Enabled = true;
		}

		/// <summary>
		/// Called on each timer tick. On the tick after the bar is full, it clicks Close Now, which
		/// stops the timer and closes the form through its Cancel result.
		/// </summary>
		private void Increment()
		{
			if (progressBar.Value >= progressBar.Maximum)
			{
				this.SetControlStates();
				butCloseNow.PerformClick();
				return;
			}
			progressBar.Value = progressBar.Value + 1;
			this.SetControlStates();
		}

		private void SetControlStates()
		{
			// Counts the remaining seconds including the current one. With Delay 30, Value 29
			// gives "2 secs" and Value 30 gives "1 sec". At Value 0 the result 31 is capped to 30.
			var value = Delay - progressBar.Value + 1;
			if (value > progressBar.Maximum) value = progressBar.Maximum;
			lblTime.Text = value + " " + (value == 1 ? BusinessResources.SecLowercase : BusinessResources.SecsLowercase);
		}

		private void butCloseNow_Click(object sender, EventArgs e)
		{
			this.timer.Enabled = false;
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			Increment();
		}

		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.butCloseNow = new Button();
			this.imApplication = new PictureBox();
			this.lblWaitingForVPNText = new Label();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.horizontalPanel1 = new HorizontalPanel();
			this.progressBar = new ProgressBar();
			this.lblTime = new Label();
			((System.ComponentModel.ISupportInitialize)(this.imApplication)).BeginInit();
			this.horizontalPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// butCloseNow
			// 
			this.butCloseNow.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.butCloseNow.DialogResult = DialogResult.Cancel;
			this.butCloseNow.Location = new Point(317, 7);
			this.butCloseNow.Name = "butCloseNow";
			this.butCloseNow.Size = new Size(107, 26);
			this.butCloseNow.TabIndex = 0;
			this.butCloseNow.Text = "Close Now";
			this.butCloseNow.UseVisualStyleBackColor = true;
			this.butCloseNow.Click += new EventHandler(this.butCloseNow_Click);
			// 
			// imApplication
			// 
			this.imApplication.BackColor = Color.Transparent;
			this.imApplication.Image = Resources.RibbonVPNLarge;
			this.imApplication.Location = new Point(12, 12);
			this.imApplication.Name = "imApplication";
			this.imApplication.Size = new Size(32, 32);
			this.imApplication.TabIndex = 15;
			this.imApplication.TabStop = false;
			// 
			// lblWaitingForVPNText
			// 
			this.lblWaitingForVPNText.Location = new Point(60, 9);
			this.lblWaitingForVPNText.Name = "lblWaitingForVPNText";
			this.lblWaitingForVPNText.Size = new Size(358, 54);
			this.lblWaitingForVPNText.TabIndex = 17;
			this.lblWaitingForVPNText.Text = "Remote Desktop Manager is now waiting for the VPN to be available. Please press Close Now when it's ready. This window will close automatically after the time out.";
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new EventHandler(this.timer_Tick);
			// 
			// horizontalPanel1
			// 
			this.horizontalPanel1.BackColor = Color.Transparent;
			this.horizontalPanel1.Controls.Add(this.progressBar);
			this.horizontalPanel1.Controls.Add(this.butCloseNow);
			this.horizontalPanel1.Dock = DockStyle.Bottom;
			this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.horizontalPanel1.Location = new Point(0, 92);
			this.horizontalPanel1.Name = "horizontalPanel1";
			this.horizontalPanel1.Size = new Size(436, 38);
			this.horizontalPanel1.TabIndex = 18;
			// 
			// progressBar
			// 
			this.progressBar.Location = new Point(12, 9);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new Size(299, 23);
			this.progressBar.TabIndex = 1;
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			this.lblTime.Location = new Point(69, 64);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new Size(42, 13);
			this.lblTime.TabIndex = 19;
			this.lblTime.Tag = "[Value]";
			this.lblTime.Text = "0 secs";
			// 
			// FrmWaitingForVPN
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = SystemColors.ControlLightLight;
			this.CancelButton = this.butCloseNow;
			this.ClientSize = new Size(436, 130);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.imApplication);
			this.Controls.Add(this.lblWaitingForVPNText);
			this.Controls.Add(this.horizontalPanel1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmWaitingForVPN";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager";
			this.Shown += new EventHandler(this.FrmWaitingForVPN_Shown);
			((System.ComponentModel.ISupportInitialize)(this.imApplication)).EndInit();
			this.horizontalPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
