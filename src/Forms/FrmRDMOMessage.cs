/*
 * Shows a dialog saying a feature is limited to another edition, letting the user continue or open
 * the web site through TrackingManager; Cancel shares Continue's handler and just closes.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmRDMOMessage : FrmMessageBase
    {
		public FrmRDMOMessage()
		{
		}

		public FrmRDMOMessage(string message)
		{
			lblMessage.Text = message;
		}

		public override bool CanTranslateControl(Control control)
		{
			// Excludes only lblMessage, keeping the caller's text as given.
			return control != lblMessage;
		}

		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
		}

        private void butContinue_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void butVisitRDMOWebSite_Click(object sender, EventArgs e)
        {
            TrackingManager.OpenUrl("http://vaultonline.example", TrackingManager.CampaignRDMO);
            Close();
        }
	}
}
