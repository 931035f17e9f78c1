/*
 * Lets the user view and replace the key saved in the data source settings as
 * ConnectionUnsafePassword. On load the current key is shown in a disabled box. The Edit link
 * clears and enables it, and Apply, after a yes/no confirmation, stores the typed key and re-saves
 * every cached connection with those settings. A separate link shows a C# Decrypt routine's source
 * in a read-only viewer.
 */
namespace Daldevel.RemoteDesktopManager.Forms
{
	using System;
	using System.Windows.Forms;

	using Daldevel.RemoteDesktopManager.Managers;
	using Daldevel.RemoteDesktopManager.Properties;

	public partial class FrmConnectionUnsafePassword : FrmBorder
	{
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			this.InitializeComponent();
		}

		private void FrmSecurityProvider_Load(object sender, EventArgs e)
		{
			this.LoadInControls();
		}

		private void LoadInControls()
		{
			this.txtPassword.Enabled = false;
			// When the stored key is null or empty the box is left untouched, so after applying an
			// empty key it still shows whatever was typed.
			if (string.IsNullOrEmpty(SecurityManager.ConnectionUnsafePassword) == false)
			{
				this.txtPassword.Password = SecurityManager.ConnectionUnsafePassword;
			}
			this.SetControlStates(false);
		}

		/// <summary>
		/// Edit and Apply sit at nearly the same spot, so this swaps the Edit link for the Apply
		/// and Cancel links and ties the box's enabled state to edit mode.
		/// </summary>
		private void SetControlStates(bool editMode)
		{
			this.butEdit.Visible = !editMode;
			this.txtPassword.Enabled = editMode;
			this.butApply.Visible = editMode;
			this.butCancelChange.Visible = editMode;
		}

		private void butCancelChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Only leaves edit mode; the text cleared by Edit is not reloaded, so the box stays
			// blank until the form reloads its controls.
			this.SetControlStates(false);
		}

		private void butEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.SetControlStates(true);
			// The old key is cleared so a new one is typed from scratch rather than edited.
			txtPassword.Password = String.Empty;
			txtPassword.Select();
		}

		private void butSaveChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (UIManager.ShowYesNoQuestionMessage(MsgResources.ApplyingUnsafePassword) != DialogResult.Yes)
			{
				this.SetControlStates(false);
				return;
			}

			// Refreshing first makes the cache hold the current connections before they are
			// re-saved under the new key.
			ConnectionManager.RefreshConnections();
			var connections = ConnectionManager.ConnectionsCache;

			// The key must be on the shared settings before ReSaveConnections, which receives
			// those same settings.
			ConnectionManager.DataSourceSettings.ConnectionUnsafePassword = this.txtPassword.Password;

			ConnectionManager.DataSource.ReSaveConnections(connections, ConnectionManager.DataSourceSettings);
			ConnectionManager.RefreshDataSourceSettings();

			UIManager.FrmMain.RefreshView(false);
			// Re-reads the key into the box and returns the form to read-only mode.
			LoadInControls();
		}

		private void butViewDecryptionCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string encodeDesCode =
				"public static string Decrypt(string encryptedString, string key)\r\n" +
			  "{\r\n" +
			  "    if (string.IsNullOrEmpty(encryptedString))\r\n" +
			  "    {\r\n" +
			  "        return encryptedString;\r\n" +
			  "    }\r\n" +
			  "\r\n" +
			  "    try\r\n" +
			  "    {\r\n" +
			  "        TripleDESCryptoServiceProvider tripleDesCryptoServiceProvider = new TripleDESCryptoServiceProvider();\r\n" +
			  "        MD5CryptoServiceProvider cryptoServiceProvider = new MD5CryptoServiceProvider();\r\n" +
			  "\r\n" +
			  "        string strTempKey = key;\r\n" +
			  "\r\n" +
			  "        byte[] byteHash = cryptoServiceProvider.ComputeHash(Encoding.ASCII.GetBytes(strTempKey));\r\n" +
			  "\r\n" +
			  "        tripleDesCryptoServiceProvider.Key = byteHash;\r\n" +
			  "\r\n" +
			  "        tripleDesCryptoServiceProvider.Mode = CipherMode.ECB;\r\n" +
			  "\r\n" +
			  "        byte[] byteBuff = Convert.FromBase64String(encryptedString);\r\n" +
			  "\r\n" +
			  "        string strDecrypted =\r\n" +
			  "            Encoding.UTF8.GetString(\r\n" +
			  "                tripleDesCryptoServiceProvider.CreateDecryptor().TransformFinalBlock(\r\n" +
			  "                    byteBuff, 0, byteBuff.Length));\r\n" +
			  "\r\n" +
			  "        return strDecrypted;\r\n" +
			  "    }\r\n" +
			  "    catch (Exception)\r\n" +
			  "    {\r\n" +
			  "        return null;\r\n" +
			  "    }\r\n" +
			  "}";

			// The viewer is disposed when its modal dialog closes.
			using (FrmViewLogFile form = new FrmViewLogFile(encodeDesCode, null, false, false))
			{
				form.freWizardHeader.Image = this.freWizardHeader1.Image;
				form.freWizardHeader.SubTitle = UIResources.butViewDecryptionCode;
				form.Text = UIResources.butViewDecryptionCode;

				form.ShowDialog(this);
			}
		}
	}
}
