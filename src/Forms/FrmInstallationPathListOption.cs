/*
 * Edits the installation path options: the embedded panel loads the shared options at
 * initialization and writes them back when Ok is clicked.
 */
using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmInstallationPathListOption : FrmBorder
	{
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
			freInstallationPathOptionPanel.LoadOptionInControls(Managers.OptionManager.Options);
		}

        private void butOk_Click(object sender, EventArgs e)
	    {
            freInstallationPathOptionPanel.SaveOptionFromControls(Managers.OptionManager.Options);
        }


	}
}
