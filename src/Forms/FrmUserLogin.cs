/*
 * Shows a credentials dialog, exposing username and domain for reading and writing and the
 * password only for reading, with OK enabled only when both username and password are non-empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmUserLogin : FrmBasePassword
	{
		public string Domain
		{
			get
			{
				return txtDomain.Text;
			}
			set
			{
				txtDomain.Text = value;
			}
		}

		public string Password
		{
			get { return txtPassword.Password; }
		}

		public string UserName
		{
			get
			{
				return txtUserName.Text;
			}
			set
			{
				txtUserName.Text = value;
			}
		}

		/// <summary>
		/// InitializeComponent must run before SetControlStates, since it creates butOk and the
		/// text boxes that SetControlStates reads.
		/// </summary>
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
			SetControlStates();
		}

		/// <summary>
		/// A prefilled username moves focus straight to the password box.
		/// </summary>
		private void FrmUserLogin_Shown(object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(txtUserName.Text))
			{
				txtUserName.Select();
			}
			else
			{
				txtPassword.Select();
			}
		}

		private void SetControlStates(object sender, System.EventArgs e)
		{
			SetControlStates();
		}

		private void SetControlStates()
		{
			// Domain is optional and does not affect whether OK is enabled.
			butOk.Enabled = !string.IsNullOrEmpty(txtUserName.Text) && !string.IsNullOrEmpty(txtPassword.Password);
		}
	}
}
