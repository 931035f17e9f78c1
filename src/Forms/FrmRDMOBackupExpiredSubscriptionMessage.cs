/*
 * Shows a fixed-size, topmost dialog saying a subscription has expired. It offers to open a store
 * page or an information page through TrackingManager with the RDMO campaign. Either choice, or
 * Cancel, closes the dialog.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmRDMOBackupExpiredSubscriptionMessage : FrmMessageBase
	{
		public FrmRDMOBackupExpiredSubscriptionMessage()
		{
		}

		public FrmRDMOBackupExpiredSubscriptionMessage(string message) : this()
		{
			lblMessage.Text = message;
		}

		public override bool CanTranslateControl(Control control)
		{
			// Returns false only for lblMessage, so the caller's message text is left as given;
			// every other control returns true.
			return control != lblMessage;
		}

		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
			CloseOnEscape = true;
		}

		private void butBuy_Click(object sender, EventArgs e)
		{
			TrackingManager.OpenUrl("http://vaultsite.example/Buy/Store", TrackingManager.CampaignRDMO);
			Close();
		}

		private void butCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void butMoreInformation_Click(object sender, EventArgs e)
		{
			TrackingManager.OpenUrl("http://vaultsite.example/Home/Services", TrackingManager.CampaignRDMO);
			Close();
		}
	}
}
