/*
 * Asks for the combination of one database file in a modal dialog, shown beside the file's name.
 * The Open button, which closes the dialog with OK, is enabled only while the combination box
 * holds text. The caller reads Passphrase after the dialog closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmPasswordSafePassphrase : FrmBasePassword
	{
		public FrmPasswordSafePassphrase()
		{
		}

		public FrmPasswordSafePassphrase(string passwordSafeDatabase)
		{
			InitializeComponent();
			
			// Runs before any text exists, so Open starts disabled.
			SetControlStates();
		    if (string.IsNullOrEmpty(passwordSafeDatabase)){return;}
            // For example, "C:\Safes\Work.psafe3" gives "Work"; a null or empty name leaves the
            // label's design-time text.
            string databaseName = Path.GetFileNameWithoutExtension(passwordSafeDatabase);
            if (string.IsNullOrEmpty(databaseName)) { return; }
		    lblDatabaseValue.Text = databaseName;
		}

        public override bool CanTranslateControl(Control control)
           {
               // The database-name label is kept out of translation, so the file name is not
               // altered.
               return (control != lblDatabaseValue);
           }

		private void FrmApplicationLogin_Shown(object sender, EventArgs e)
		{
			txtSafeCombination.Focus();
		}

		private void SetControlStates()
		{
			butOpen.Enabled = !string.IsNullOrEmpty(txtSafeCombination.Text);
		}

		private void txtSafeCombination_TextChanged(object sender, EventArgs e)
		{
			SetControlStates();
		}

		public string Passphrase
		{
			get { return txtSafeCombination.Text; }
		}
	}
}
