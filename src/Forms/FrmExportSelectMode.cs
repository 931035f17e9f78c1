/*
 * Collects export options before entries are written to a file: whether to include credentials,
 * and an optional master key. Control states are refreshed when the form is shown, when the
 * master-key box is toggled and when its text changes, so OK stays disabled while a master key is
 * requested but empty. Pressing OK opens a save-file dialog; the chosen path becomes FileName, and
 * dismissing the dialog turns the result into Cancel.
 */
namespace Daldevel.RemoteDesktopManager.Forms
{
	using System;
	using System.IO;
	using System.Security;
	using System.Windows.Forms;
	using Daldevel.RemoteDesktopManager.Business;
	using Daldevel.RemoteDesktopManager.Managers;
	using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
	using Daldevel.Utils;

	public partial class FrmExportSelectMode : FrmBorder
	{
		private string filename;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button butCancel;
		private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
		private System.Windows.Forms.Button butOk;
		private Daldevel.RemoteDesktopManager.Controls.OfficePanel gbOptions;
		private System.Windows.Forms.CheckBox chkIncludeCredentials;
		private System.Windows.Forms.CheckBox chkUseMasterKey;
		private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtMasterkey;
		private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox;
		private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

		public FrmExportSelectMode()
		{
		}

		public string DefaultExportFileName { get; set; }

		public bool IsXml { get; set; }

		public string FileName { get { return this.filename; } }

		public bool IncludeCredentials
		{
			get
			{
				// Permission is re-checked each time this is read, so a checked box still yields
				// false when credential export is not allowed.
				return this.chkIncludeCredentials.Checked && this.CanExportCredentials;
			}
		}

		public SecureString MasterKey
		{
			get
			{
				// Null means no master key; otherwise each read builds a new SecureString from the
				// typed password.
				if (this.chkUseMasterKey.Checked)
				{
					return this.txtMasterkey.Password.ToSecureString();
				}
				return null;
			}
		}

		private bool CanExportCredentials
		{
			get
			{
				// Offline export permission is enough on its own; otherwise every listed condition
				// must hold.
				if (OfflineManager.AllowExport)
				{
					return true;
				}

				return ConnectionManager.IsReady &&
					SecurityManager.CanAdd(null) &&
					SecurityManager.CustomSecurity != null &&
					SecurityManager.CustomSecurity.CanExport &&
					RegistrationManager.IsEnterpriseEdition;
			}
		}

		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			this.InitializeComponent();
		}

		private void FrmImportSelectMode_Shown(object sender, EventArgs e)
		{
			this.SetControlStates();
		}

		private void SetControlStates()
		{
			this.chkIncludeCredentials.Enabled = this.CanExportCredentials;
			this.txtMasterkey.Enabled = this.chkUseMasterKey.Checked;
			this.frePasswordTextBox.Enabled = this.chkUseMasterKey.Checked;

			this.butOk.Enabled = !this.chkUseMasterKey.Checked ||
				!string.IsNullOrEmpty(this.txtMasterkey.Password);
		}

		private void butOk_Click(object sender, EventArgs e)
		{
			string filter = ApplicationManager.Descriptor.DefaultFilter;

            if (this.IsXml)
            {
                // Rewrites DefaultExportFileName itself, so the caller sees the .xml extension
                // after OK.
                this.DefaultExportFileName = Path.ChangeExtension(this.DefaultExportFileName, ".xml");
                filter = "Connection Files (*.xml, *.rdm, *.pvm)|*.xml;*.rdm;*.pvm";
            }

            string saveFile = GuiHelper.SaveFile(filter, this.DefaultExportFileName, null);

			// butOk already carries DialogResult.OK, so the form would close with OK. Overriding
			// it here makes an abandoned save dialog count as Cancel and leaves FileName null.
			if (string.IsNullOrEmpty(saveFile))
			{
				this.DialogResult = DialogResult.Cancel;
				return;
			}
			
			this.filename = saveFile;
		}

		private void chkUseMasterKey_CheckedChanged(object sender, EventArgs e)
		{
			this.SetControlStates();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.butCancel = new System.Windows.Forms.Button();
			this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
			this.butOk = new System.Windows.Forms.Button();
			this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
			this.gbOptions = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
			this.chkUseMasterKey = new System.Windows.Forms.CheckBox();
			this.frePasswordTextBox = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
			this.txtMasterkey = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
			this.chkIncludeCredentials = new System.Windows.Forms.CheckBox();
			this.horizontalPanel1.SuspendLayout();
			this.gbOptions.SuspendLayout();
			this.SuspendLayout();
			//
			// butCancel
			//
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(466, 7);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(83, 26);
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			//
			// horizontalPanel1
			//
			this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
			this.horizontalPanel1.Controls.Add(this.butCancel);
			this.horizontalPanel1.Controls.Add(this.butOk);
			this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.horizontalPanel1.Location = new System.Drawing.Point(0, 314);
			this.horizontalPanel1.Name = "horizontalPanel1";
			this.horizontalPanel1.Size = new System.Drawing.Size(554, 38);
			this.horizontalPanel1.TabIndex = 2;
			//
			// butOk
			//
			this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOk.Location = new System.Drawing.Point(381, 7);
			this.butOk.Name = "butOk";
			this.butOk.Size = new System.Drawing.Size(83, 26);
			this.butOk.TabIndex = 2;
			this.butOk.Text = "Ok";
			this.butOk.UseVisualStyleBackColor = true;
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			//
			// freWizardHeader
			//
			this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardExportLarge;
			this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
			this.freWizardHeader.Name = "freWizardHeader";
			this.freWizardHeader.Size = new System.Drawing.Size(554, 61);
			this.freWizardHeader.SubTitle = "Please specify the settings and press Ok to continue.";
			this.freWizardHeader.TabIndex = 0;
			this.freWizardHeader.TabStop = false;
			this.freWizardHeader.Title = "Export Entries";
			//
			// gbOptions
			//
			this.gbOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gbOptions.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.gbOptions.Controls.Add(this.chkUseMasterKey);
			this.gbOptions.Controls.Add(this.frePasswordTextBox);
			this.gbOptions.Controls.Add(this.txtMasterkey);
			this.gbOptions.Controls.Add(this.chkIncludeCredentials);
			this.gbOptions.Location = new System.Drawing.Point(4, 67);
			this.gbOptions.Name = "gbOptions";
			this.gbOptions.Size = new System.Drawing.Size(544, 240);
			this.gbOptions.TabIndex = 8;
			this.gbOptions.Text = "Options";
			//
			// chkUseMasterKey
			//
			this.chkUseMasterKey.Location = new System.Drawing.Point(17, 46);
			this.chkUseMasterKey.Name = "chkUseMasterKey";
			this.chkUseMasterKey.Size = new System.Drawing.Size(112, 17);
			this.chkUseMasterKey.TabIndex = 43;
			this.chkUseMasterKey.Text = "Use Master Key";
			this.chkUseMasterKey.UseVisualStyleBackColor = true;
			this.chkUseMasterKey.CheckedChanged += new System.EventHandler(this.chkUseMasterKey_CheckedChanged);
			//
			// frePasswordTextBox
			//
			this.frePasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.frePasswordTextBox.BackColor = System.Drawing.Color.Transparent;
			this.frePasswordTextBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.frePasswordTextBox.CanGeneratePassword = false;
			this.frePasswordTextBox.CanRevealPassword = true;
			this.frePasswordTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.frePasswordTextBox.ForceRevealEnabled = false;
			this.frePasswordTextBox.Location = new System.Drawing.Point(480, 42);
			this.frePasswordTextBox.Name = "frePasswordTextBox";
			this.frePasswordTextBox.Size = new System.Drawing.Size(46, 24);
			this.frePasswordTextBox.TabIndex = 42;
			this.frePasswordTextBox.TabStop = false;
			this.frePasswordTextBox.TextBox = this.txtMasterkey;
			this.frePasswordTextBox.TouchConnection = null;
			//
			// txtMasterkey
			//
			this.txtMasterkey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtMasterkey.Location = new System.Drawing.Point(145, 44);
			this.txtMasterkey.Name = "txtMasterkey";
			this.txtMasterkey.PasswordChar = '*';
			this.txtMasterkey.Size = new System.Drawing.Size(332, 21);
			this.txtMasterkey.TabIndex = 41;
			this.txtMasterkey.UseSystemPasswordChar = true;
			this.txtMasterkey.TextChanged += new System.EventHandler(this.chkUseMasterKey_CheckedChanged);
			//
			// chkIncludeCredentials
			//
			this.chkIncludeCredentials.Location = new System.Drawing.Point(17, 19);
			this.chkIncludeCredentials.Name = "chkIncludeCredentials";
			this.chkIncludeCredentials.Size = new System.Drawing.Size(282, 17);
			this.chkIncludeCredentials.TabIndex = 0;
			this.chkIncludeCredentials.Text = "Include credentials";
			this.chkIncludeCredentials.UseVisualStyleBackColor = true;
			//
			// FrmExportSelectMode
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(554, 352);
			this.Controls.Add(this.gbOptions);
			this.Controls.Add(this.freWizardHeader);
			this.Controls.Add(this.horizontalPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(438, 197);
			this.Name = "FrmExportSelectMode";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager";
			this.Shown += new System.EventHandler(this.FrmImportSelectMode_Shown);
			this.horizontalPanel1.ResumeLayout(false);
			this.gbOptions.ResumeLayout(false);
			this.gbOptions.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
