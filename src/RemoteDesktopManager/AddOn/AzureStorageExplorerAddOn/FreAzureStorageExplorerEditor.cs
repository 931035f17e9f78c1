/*
 * Edits an Azure storage explorer session's settings. LoadInControls parses the configuration XML
 * into the text boxes and check boxes, CanSaveFromControls validates them, and SaveFromControls
 * builds a fresh configuration from the controls and serializes it back to XML. The edit mode
 * stored by LoadInControls is read by both validation and SetControlStates. SetControlStates
 * recomputes which controls are enabled whenever the name, key, SSL or development-storage inputs
 * change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace RemoteDesktopManager.AddOn.AzureStorageExplorerAddOn
{
	public partial class FreAzureStorageExplorerEditor : UserControl, ISessionEditorUserControl2
	{
		// http://msdn.microsoft.com/en-us/library/windowsazure/ff683672.aspx
		private const string DevelopmentStorageAccount = "devstoreaccount1";

		/// <summary>
		/// Set only by LoadInControls. In AddEntry mode validation requires a name and a key, and
		/// in EditEntry mode the account name box is disabled.
		/// </summary>
		private SessionAddOnEditMode mode;

		public FreAzureStorageExplorerEditor()
		{
			this.InitializeComponent();
			this.pictureBoxA.Image = Resources.AzureBlobLarge;
		}

		#region ISessionEditorUserControl2 Members

		public string DefaultName
		{
			get
			{
				return this.txtAccountName.Text;
			}
		}

		public string Host
		{
			get { return null; }
		}

		public ISessionEditorParentDialog ParentDialog { get; set; }

		public bool CanSaveFromControls()
		{
			// Both checks apply only when adding an entry, so an edited entry with empty fields
			// still passes.
			if (string.IsNullOrEmpty(this.txtAccountName.Text) && this.mode == SessionAddOnEditMode.AddEntry)
			{
				AddOnServices.ShowErrorMessage(MsgResources.TheAccountNameIsRequired);
				return false;
			}

			// The key is not required when development storage is checked, which matches the key
			// box being disabled in that case.
			if (!this.chkUseDevelopmentStorage.Checked && string.IsNullOrEmpty(this.txtAccountSharedKey.Password) && this.mode == SessionAddOnEditMode.AddEntry)
			{
				AddOnServices.ShowErrorMessage(MsgResources.TheAccountSharedKeyIsRequired);
				return false;
			}

			return true;
		}

		public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
		{
			// Assigned before filling the controls, because setting their values can raise
			// TextChanged or CheckedChanged. Those handlers call SetControlStates, which reads
			// this mode.
			this.mode = sessionMode;
			AzureStorageExplorerConfiguration configuration = AzureStorageExplorerConfiguration.FromXml(xml);

			this.txtAccountName.Text = configuration.AccountName;
			this.txtAccountSharedKey.Password = configuration.AccountSharedKey;
			this.txtContainer.Text = configuration.Container;
			this.chkUseSSL.Checked = configuration.UseSSL;
			this.chkUseDevelopmentStorage.Checked = configuration.UseDevelopmentStorage;
			this.chkShowFilesInTreeView.Checked = configuration.ShowFilesInTreeView;
			this.chkUseXLargeImageForRoot.Checked = configuration.UseXLargeImageForRoot;
			this.chkShowLocalFiles.Checked = configuration.ShowLocalFiles;
			this.txtLocalPath.Text = configuration.LocalPath;
		}

		public void NotifyCredentialRepositoryModeChanged(bool usingCredentialRepository)
		{
			this.SetControlStates();
		}

		public void NotifyEmbeddedModeChanged(bool embeddedMode)
		{
		}

		public void NotifyNameChanged(string name)
		{
			// Copies the entry name only while the account name is empty, so a name already typed
			// is not overwritten.
			if (string.IsNullOrEmpty(this.txtAccountName.Text))
			{
				this.txtAccountName.Text = name;
			}
		}

		public string SaveFromControls()
		{
			AzureStorageExplorerConfiguration configuration = new AzureStorageExplorerConfiguration();

			configuration.AccountName = this.txtAccountName.Text;
			// SetControlStates disables the key box exactly when development storage is checked,
			// so in that case the key is saved as empty rather than kept.
			if (this.txtAccountSharedKey.Enabled)
			{
				configuration.AccountSharedKey = this.txtAccountSharedKey.Password;
			}
			else
			{
				configuration.AccountSharedKey = string.Empty;
			}
			configuration.Container = this.txtContainer.Text;
			configuration.UseSSL = this.chkUseSSL.Checked;
			configuration.UseDevelopmentStorage = this.chkUseDevelopmentStorage.Checked;
			configuration.ShowFilesInTreeView = this.chkShowFilesInTreeView.Checked;
			configuration.UseXLargeImageForRoot = this.chkUseXLargeImageForRoot.Checked;
			configuration.ShowLocalFiles = this.chkShowLocalFiles.Checked;
			configuration.LocalPath = this.txtLocalPath.Text;

			return configuration.ToXml();
		}

		public void SetControlStates()
		{
			this.txtAccountName.Enabled = (this.mode != SessionAddOnEditMode.EditEntry);
			// Testing needs an account name plus either a key or development storage. For example,
			// a filled name with an empty key enables the button only when development storage is
			// checked.
			this.butTestConnection.Enabled = !string.IsNullOrEmpty(this.txtAccountName.Text) && (!string.IsNullOrEmpty(this.txtAccountSharedKey.Password) || this.chkUseDevelopmentStorage.Checked);
			this.txtAccountSharedKey.Enabled = !this.chkUseDevelopmentStorage.Checked;
		}

		#endregion

		private void SetControlStates(object sender, EventArgs e)
		{
			this.SetControlStates();
		}

		private void butBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog fileBrowserDialog = new FolderBrowserDialog())
			{
				fileBrowserDialog.SelectedPath = this.txtLocalPath.Text;
				if (fileBrowserDialog.ShowDialog() != DialogResult.OK)
				{
					// Cancelling leaves the existing path unchanged.
					return;
				}

				this.txtLocalPath.Text = fileBrowserDialog.SelectedPath;
			}
		}

		private void butTestConnection_Click(object sender, EventArgs e)
		{
			// Built from the current control values, so unsaved edits are what gets tested.
			AzureStorageManager.AccountInfo info = new AzureStorageManager.AccountInfo(this.txtAccountName.Text, this.txtAccountSharedKey.Password, this.chkUseSSL.Checked, this.chkUseDevelopmentStorage.Checked);
			// The wait cursor is scoped by using, so it ends whether the test returns or throws.
			using (new WaitCursor())
			{
				if (AzureStorageManager.TestConnection(info))
				{
					AddOnServices.ShowMessage(MsgResources.ConnectionSuccessful);
				}
				else
				{
					AddOnServices.ShowErrorMessage(MsgResources.ConnectionFailed);
				}
			}
		}

		private void chkUseDevelopmentStorage_CheckedChanged(object sender, EventArgs e)
		{
			// Fills in the development account name only when the box is empty, so a typed name
			// survives. The refresh that follows disables the key box and lets the test button
			// enable without a key.
			if (this.chkUseDevelopmentStorage.Checked && string.IsNullOrEmpty(this.txtAccountName.Text))
			{
				this.txtAccountName.Text = DevelopmentStorageAccount;
			}

			this.SetControlStates();
		}
	}
}
