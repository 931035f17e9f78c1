/*
 * Shows a dialog announcing a newer version, with the current and new version numbers, a beta
 * marker and the change history page in an embedded browser. The caller sets the properties before
 * showing the form, because the Shown handler reads them to fill the labels, load the history page
 * and decide whether Download is visible. Download closes the dialog with OK and queues a
 * background job. That job fetches the installer and processes it, and on failure it opens the
 * update page instead. View opens the update page. Skip this Version stores the version in
 * options. Close dismisses the dialog with No.
 */
using System;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Windows.Forms;
using System.Threading;
using DevExpress.Utils;
using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public class FrmUpdateAvailable : FrmBorder
	{
		private System.ComponentModel.IContainer components;
		private HorizontalPanel horizontalPanel1;
		private Button butViewUpdate;
		private Button butClose;
		private WebBrowser webChangeHistory;
		private ToolStrip toolStripLabels;
		private ToolStripLabel lblNewVersionAvailable;
		private ToolStripLabel lblYouCurrentlyHave;
		private ToolStripLabel lblCurrentVersionValue;
		private ToolStripLabel lblNewVersionValue;
		private Panel panel1;
		private PanelBorder panelBorder1;
		private Label lblLicenseDate;
		private Button butUpdate;
		private ToolStripLabel toolStripLabel1;
		private ToolStripLabel lblBeta;
		private Button butSkipVersion;
		private FreWizardHeader freWizardHeader1;

		protected override string PlacementID
		{
			get
			{
				return DefaultPlacementID;
			}
		}


		#region Properties

		public bool IsBeta { get; set; }
		public Version Version { get; set; }
	    public string VersionExe { get; set; }
		public string VersionHistoryUrl { get; set; }
		public string VersionUrl { get; set; }

		#endregion

		#region Constructor

		public FrmUpdateAvailable()
		{
			
		}

		#endregion

		#region Base Class Event Handlers
		/// <summary>
		/// Runs the designer setup first so the controls exist. It then removes the tool strip
		/// border and lets Escape close the form. The license label is filled only when an upgrade
		/// expiration is known.
		/// </summary>
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
			this.toolStripLabels.Renderer = new NoBorderRenderer();
			this.CloseOnEscape = true;

			if(RegistrationManager.UpgradeExpiration !=null)this.lblLicenseDate.Text = RegistrationManager.GetExpirationLabel();
		}
		/// <summary>
		/// Download is shown only when an installer path is present and the free upgrade period is
		/// not over. Otherwise the user can only view the page, skip or close.
		/// </summary>
		private void FrmUpdateAvailable_Shown(object sender, EventArgs e)
		{
			this.lblBeta.Visible = IsBeta;
			this.butUpdate.Visible = !String.IsNullOrEmpty(VersionExe) && !RegistrationManager.IsFreeUpgradePeriodOver;
			this.lblCurrentVersionValue.Text = String.Format(UIResources.lblVersionX, SystemManager.AssemblyVersion);
			this.lblNewVersionValue.Text = String.Format(UIResources.lblVersionX, Version);

            // A null URL leaves the browser blank. A malformed one makes the Uri constructor
            // throw, which is logged without stopping the dialog from showing.
            if (VersionHistoryUrl != null)
            {
                try
                {
                    webChangeHistory.Url = new Uri(VersionHistoryUrl);
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex, true);
                }
            }
		}
		#endregion

		#region Event Handlers

		private void butClose_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.No;
		}

		/// <summary>
		/// Sets OK so the modal dialog closes right away, then hands the work to ThreadManager.
		/// VersionUrl is copied to a local so the queued action uses the value read at click time.
		/// </summary>
		private void butDownload_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		    var url = VersionUrl;

			ThreadManager.Push(new Action(() =>
			{
                try
                {
                    // Downloads to the shared destination file and pauses 2.5 seconds before
                    // processing that same file. Any exception is logged and reported, and the
                    // user is sent to the update web page instead.
                    UpdateManager.DownloadUpdate(VersionExe, UpdateManager.DestinationFileName);
                    Application.DoEvents();
                    Thread.Sleep(2500);
                    UpdateManager.ProcessDownloadedUpdate(UpdateManager.DestinationFileName);
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex, true);
                    UIManager.ShowMessage(MsgResources.UnableToCompleteAutoUpdate);
                    TrackingManager.OpenUrl(url, TrackingManager.CampaignCheckUpdate);
                }
			}),100);
		}

		private void butOpenUpdatePage_Click(object sender, EventArgs e)
		{
			TrackingManager.OpenUrl(VersionUrl, TrackingManager.CampaignCheckUpdate);
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Saves this version as the one to skip. The dialog is then closed with No by the button's
		/// designer DialogResult, not by this handler.
		/// </summary>
		private void butSkipVersion_Click(object sender, EventArgs e)
		{
			OptionManager.Options.CheckForUpdateVersionToSkip = Version.ToString();
			OptionManager.SaveOptions(false);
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
			this.panel1 = new Panel();
			this.panelBorder1 = new PanelBorder();
			this.webChangeHistory = new WebBrowser();
			this.toolStripLabels = new ToolStrip();
			this.lblNewVersionAvailable = new ToolStripLabel();
			this.lblNewVersionValue = new ToolStripLabel();
			this.lblCurrentVersionValue = new ToolStripLabel();
			this.lblYouCurrentlyHave = new ToolStripLabel();
			this.toolStripLabel1 = new ToolStripLabel();
			this.lblBeta = new ToolStripLabel();
			this.horizontalPanel1 = new HorizontalPanel();
			this.butSkipVersion = new Button();
			this.butUpdate = new Button();
			this.lblLicenseDate = new Label();
			this.butViewUpdate = new Button();
			this.butClose = new Button();
			this.freWizardHeader1 = new FreWizardHeader();
			this.panel1.SuspendLayout();
			this.panelBorder1.SuspendLayout();
			this.toolStripLabels.SuspendLayout();
			this.horizontalPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelBorder1);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(0, 86);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new Padding(12, 6, 12, 12);
			this.panel1.Size = new Size(684, 363);
			this.panel1.TabIndex = 5;
			// 
			// panelBorder1
			// 
			this.panelBorder1.BorderStyle = BorderStyle.FixedSingle;
			this.panelBorder1.Controls.Add(this.webChangeHistory);
			this.panelBorder1.Dock = DockStyle.Fill;
			this.panelBorder1.Location = new Point(12, 6);
			this.panelBorder1.Name = "panelBorder1";
			this.panelBorder1.Size = new Size(660, 345);
			this.panelBorder1.TabIndex = 2;
			// 
			// webChangeHistory
			// 
			this.webChangeHistory.Dock = DockStyle.Fill;
			this.webChangeHistory.Location = new Point(0, 0);
			this.webChangeHistory.MinimumSize = new Size(20, 20);
			this.webChangeHistory.Name = "webChangeHistory";
			this.webChangeHistory.Size = new Size(658, 343);
			this.webChangeHistory.TabIndex = 2;
			// 
			// toolStripLabels
			// 
			this.toolStripLabels.AllowMerge = false;
			this.toolStripLabels.CanOverflow = false;
			this.toolStripLabels.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStripLabels.Items.AddRange(new ToolStripItem[] {
				this.lblNewVersionAvailable,
				this.lblNewVersionValue,
				this.lblCurrentVersionValue,
				this.lblYouCurrentlyHave,
				this.toolStripLabel1,
				this.lblBeta});
			this.toolStripLabels.Location = new Point(0, 61);
			this.toolStripLabels.Name = "toolStripLabels";
			this.toolStripLabels.Padding = new Padding(0, 6, 1, 0);
			this.toolStripLabels.ShowItemToolTips = false;
			this.toolStripLabels.Size = new Size(684, 25);
			this.toolStripLabels.TabIndex = 4;
			// 
			// lblNewVersionAvailable
			// 
			this.lblNewVersionAvailable.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblNewVersionAvailable.Margin = new Padding(12, 1, 0, 2);
			this.lblNewVersionAvailable.Name = "lblNewVersionAvailable";
			this.lblNewVersionAvailable.Size = new Size(152, 16);
			this.lblNewVersionAvailable.Text = "A new version is available!";
			this.lblNewVersionAvailable.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblNewVersionValue
			// 
			this.lblNewVersionValue.Margin = new Padding(12, 1, 0, 2);
			this.lblNewVersionValue.Name = "lblNewVersionValue";
			this.lblNewVersionValue.Size = new Size(86, 16);
			this.lblNewVersionValue.Tag = "[Value]";
			this.lblNewVersionValue.Text = "Version X.X.X.X";
			this.lblNewVersionValue.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblCurrentVersionValue
			// 
			this.lblCurrentVersionValue.Alignment = ToolStripItemAlignment.Right;
			this.lblCurrentVersionValue.Margin = new Padding(0, 1, 12, 2);
			this.lblCurrentVersionValue.Name = "lblCurrentVersionValue";
			this.lblCurrentVersionValue.Size = new Size(86, 16);
			this.lblCurrentVersionValue.Tag = "[Value]";
			this.lblCurrentVersionValue.Text = "Version X.X.X.X";
			this.lblCurrentVersionValue.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblYouCurrentlyHave
			// 
			this.lblYouCurrentlyHave.Alignment = ToolStripItemAlignment.Right;
			this.lblYouCurrentlyHave.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblYouCurrentlyHave.Margin = new Padding(0, 1, 12, 2);
			this.lblYouCurrentlyHave.Name = "lblYouCurrentlyHave";
			this.lblYouCurrentlyHave.Size = new Size(112, 16);
			this.lblYouCurrentlyHave.Text = "You currently have";
			this.lblYouCurrentlyHave.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new Size(13, 16);
			this.toolStripLabel1.Text = "  ";
			// 
			// lblBeta
			// 
			this.lblBeta.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
			this.lblBeta.ForeColor = Color.MediumBlue;
			this.lblBeta.Name = "lblBeta";
			this.lblBeta.Size = new Size(33, 16);
			this.lblBeta.Text = "Beta";
			// 
			// horizontalPanel1
			// 
			this.horizontalPanel1.BackColor = Color.Transparent;
			this.horizontalPanel1.Controls.Add(this.butSkipVersion);
			this.horizontalPanel1.Controls.Add(this.butUpdate);
			this.horizontalPanel1.Controls.Add(this.lblLicenseDate);
			this.horizontalPanel1.Controls.Add(this.butViewUpdate);
			this.horizontalPanel1.Controls.Add(this.butClose);
			this.horizontalPanel1.Dock = DockStyle.Bottom;
			this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.horizontalPanel1.Location = new Point(0, 449);
			this.horizontalPanel1.Name = "horizontalPanel1";
			this.horizontalPanel1.Size = new Size(684, 38);
			this.horizontalPanel1.TabIndex = 3;
			// 
			// butSkipVersion
			// 
			this.butSkipVersion.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.butSkipVersion.BackColor = SystemColors.Control;
			this.butSkipVersion.DialogResult = DialogResult.No;
			this.butSkipVersion.Location = new Point(475, 7);
			this.butSkipVersion.Name = "butSkipVersion";
			this.butSkipVersion.Size = new Size(115, 26);
			this.butSkipVersion.TabIndex = 4;
			this.butSkipVersion.Text = "Skip this Version";
			this.butSkipVersion.UseVisualStyleBackColor = true;
			this.butSkipVersion.Click += new EventHandler(this.butSkipVersion_Click);
			// 
			// butUpdate
			// 
			this.butUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.butUpdate.BackColor = SystemColors.Control;
			this.butUpdate.Location = new Point(299, 7);
			this.butUpdate.Name = "butUpdate";
			this.butUpdate.Size = new Size(85, 26);
			this.butUpdate.TabIndex = 3;
			this.butUpdate.Text = "Download";
			this.butUpdate.UseVisualStyleBackColor = true;
			this.butUpdate.Click += new EventHandler(this.butDownload_Click);
			// 
			// lblLicenseDate
			// 
			this.lblLicenseDate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.lblLicenseDate.AutoSize = true;
			this.lblLicenseDate.Location = new Point(10, 10);
			this.lblLicenseDate.Name = "lblLicenseDate";
			this.lblLicenseDate.Size = new Size(0, 15);
			this.lblLicenseDate.TabIndex = 2;
			this.lblLicenseDate.Tag = "[Value]";
			// 
			// butViewUpdate
			// 
			this.butViewUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.butViewUpdate.BackColor = SystemColors.Control;
			this.butViewUpdate.Location = new Point(387, 7);
			this.butViewUpdate.Name = "butViewUpdate";
			this.butViewUpdate.Size = new Size(85, 26);
			this.butViewUpdate.TabIndex = 0;
			this.butViewUpdate.Text = "View";
			this.butViewUpdate.UseVisualStyleBackColor = true;
			this.butViewUpdate.Click += new EventHandler(this.butOpenUpdatePage_Click);
			// 
			// butClose
			// 
			this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.butClose.BackColor = SystemColors.Control;
			this.butClose.DialogResult = DialogResult.No;
			this.butClose.Location = new Point(593, 7);
			this.butClose.Name = "butClose";
			this.butClose.Size = new Size(85, 26);
			this.butClose.TabIndex = 1;
			this.butClose.Text = "Close";
			this.butClose.UseVisualStyleBackColor = true;
			this.butClose.Click += new EventHandler(this.butClose_Click);
			// 
			// freWizardHeader1
			// 
			this.freWizardHeader1.BackColor = SystemColors.ControlLightLight;
			this.freWizardHeader1.BackgroundImageLayout = ImageLayout.Stretch;
			this.freWizardHeader1.Dock = DockStyle.Top;
			this.freWizardHeader1.Font = new Font("Tahoma", 8.25F);
			this.freWizardHeader1.Image = null;
			this.freWizardHeader1.Location = new Point(0, 0);
			this.freWizardHeader1.Name = "freWizardHeader1";
			this.freWizardHeader1.Size = new Size(684, 61);
			this.freWizardHeader1.SubTitle = "Update information";
			this.freWizardHeader1.TabIndex = 0;
			this.freWizardHeader1.TabStop = false;
			this.freWizardHeader1.Title = "Remote Desktop Manager";
			// 
			// FrmUpdateAvailable
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(684, 487);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStripLabels);
			this.Controls.Add(this.horizontalPanel1);
			this.Controls.Add(this.freWizardHeader1);
			this.MinimumSize = new Size(700, 525);
			this.Name = "FrmUpdateAvailable";
			this.Text = "frmUpdateAvailable";
			this.Shown += new EventHandler(this.FrmUpdateAvailable_Shown);
			this.panel1.ResumeLayout(false);
			this.panelBorder1.ResumeLayout(false);
			this.toolStripLabels.ResumeLayout(false);
			this.toolStripLabels.PerformLayout();
			this.horizontalPanel1.ResumeLayout(false);
			this.horizontalPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
