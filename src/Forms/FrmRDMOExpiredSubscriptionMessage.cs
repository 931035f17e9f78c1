/*
 * Shows an expired-subscription dialog that offers to open a store page, open an information page,
 * or reveal a panel for typing a subscription key. ToggleVisibleSerialKey hides or shows that
 * panel, shifting buttons and resizing the form by the panel's height. Submitting sends the
 * trimmed key to the current RDMO data source. A success closes the dialog; any other result shows
 * a red line in the panel.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmRDMOExpiredSubscriptionMessage : FrmMessageBase
	{
		public FrmRDMOExpiredSubscriptionMessage()
		{
		}

		public FrmRDMOExpiredSubscriptionMessage(string message)
		{
			lblMessage.Text = message;
			// Only this constructor starts with the key panel hidden; forceHide hides it even
			// though the designer leaves it visible, and shrinks the form to match.
			ToggleVisibleSerialKey(true);
		}

		public override bool CanTranslateControl(Control control)
		{
			return control != lblMessage;
		}

		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
			CloseOnEscape = true;
		}

		private void ToggleVisibleSerialKey(bool forceHide = false)
		{
			var toggleHeight = pnlSubscriptionKey.Height;

			// With the designer's 43-pixel panel, hiding moves butMoreInformation up from 177 to
			// 134 and makes the form 43 pixels shorter; showing it again reverses both shifts.
			if (pnlSubscriptionKey.Visible || forceHide)
			{
				this.pnlSubscriptionKey.Visible = false;
				this.butCancel.Top -= toggleHeight;
				this.butMoreInformation.Top -= toggleHeight;
				this.Height -= toggleHeight;
			}
			else
			{
				this.pnlSubscriptionKey.Visible = true;
				this.butCancel.Top += toggleHeight;
				this.butMoreInformation.Top += toggleHeight;
				this.Height += toggleHeight;
			}
		}

        private void butBuy_Click(object sender, EventArgs e)
        {
            TrackingManager.OpenUrl("http://vaultonline.example/Buy/Store", TrackingManager.CampaignRDMO);
            Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

		private void butEnterSubscriptionKey_Click(object sender, EventArgs e)
		{
			ToggleVisibleSerialKey();
		}

        private void butMoreInformation_Click(object sender, EventArgs e)
        {
			TrackingManager.OpenUrl("http://vaultonline.example", TrackingManager.CampaignRDMO);
			Close();
        }

		private void butSubmitYourKey_Click(object sender, EventArgs e)
		{
			var dataSource = ConnectionManager.DataSource as RDMOConnectionDataSource;

			// If the current data source is not an RDMO one, the click does nothing and the dialog
			// stays open with no message.
			if (dataSource == null)
			{
				return;
			}

			using (new WaitCursor())
			{
				var result = dataSource.ApplyLicense(txtSubscriptionKey.Text.Trim());

				// Only Success closes the dialog; every other result keeps it open and shows a
				// message under the key box so the user can retry.
				switch (result)
				{
					case RDMOApplyLicenseResult.InvalidLicense:
						lblSubscriptionMessage.Text = MsgResources.TheSubscriptionKeyIsInvalid;
						lblSubscriptionMessage.Visible = true;
						break;

					case RDMOApplyLicenseResult.Success:
						Close();
						break;

					case RDMOApplyLicenseResult.AlreadyUsed:
						lblSubscriptionMessage.Text = MsgResources.TheSubscriptionIsAlreadyUsed;
						lblSubscriptionMessage.Visible = true;
						break;

					case RDMOApplyLicenseResult.Expired:
						lblSubscriptionMessage.Text = MsgResources.TheSubscriptionIsExpired;
						lblSubscriptionMessage.Visible = true;
						break;

					default:
						lblSubscriptionMessage.Text = MsgResources.UnableToSave;
						lblSubscriptionMessage.Visible = true;
						break;
				}
			}

		}
	}
}
