/*
 * Lets the user choose which parts of the layout to reset. The checkboxes start from the stored
 * reset flags, and Ok stays disabled until at least one box is checked. Clicking Ok copies every
 * box back into the options and saves them.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmResetLayoutOption : FrmBorder
    {

        /// <summary>
        /// When ribbon is false, the window and quick access toolbar boxes are hidden but still
        /// receive their stored values. A hidden box that is checked therefore still counts toward
        /// enabling Ok and is saved.
        /// </summary>
        public FrmResetLayoutOption(bool ribbon)
        {
	        chkWindowsLayout.Visible = ribbon;
	        chkQuickAccessToolBarLayout.Visible = ribbon;
			
            chkNavigationPaneLayout.Checked = OptionManager.Options.ResetNavigationPaneLayout;
            chkFilterSettings.Checked = OptionManager.Options.ResetFilterSettings;
		    chkQuickAccessToolBarLayout.Checked = OptionManager.Options.ResetQuickAccessToolBarLayout;
            chkWindowsLayout.Checked = OptionManager.Options.ResetWindowsLayout;
            chkTreeColumns.Checked = OptionManager.Options.ResetTreeColumns;
        }

	    public bool ResetTreeColumns
	    {
		    get
		    {
			    return chkTreeColumns.Checked;
		    }
	    }

        public bool ResetFilterSettings
        {
            get
            {
                return chkFilterSettings.Checked;
            }
        }

        public bool ResetNavigationPaneLayout
        {
            get
            {
                return chkNavigationPaneLayout.Checked;
            }
        }

	    public bool ResetQuickAccessToolBarLayout
	    {
		    get
		    {
				return chkQuickAccessToolBarLayout.Checked;
			}
	    }

	    public bool ResetWindowsLayout
        {
            get
            {
                return chkWindowsLayout.Checked;
            }
		}

		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
			SetControlStates();
		}

        private void SetControlStates()
        {
            // Ok is enabled only while at least one of the five boxes is checked, so an empty
            // reset selection can never be saved.
            butOk.Enabled = chkFilterSettings.Checked || chkWindowsLayout.Checked || chkNavigationPaneLayout.Checked || chkQuickAccessToolBarLayout.Checked || chkTreeColumns.Checked;
        }

		private void butOk_Click(object sender, EventArgs e)
		{
		    // Writes all five flags, including boxes hidden when ribbon is false, and then
		    // persists the options.
		    OptionManager.Options.ResetNavigationPaneLayout = ResetNavigationPaneLayout;
            OptionManager.Options.ResetFilterSettings = ResetFilterSettings;
            OptionManager.Options.ResetQuickAccessToolBarLayout = ResetQuickAccessToolBarLayout;
            OptionManager.Options.ResetWindowsLayout = ResetWindowsLayout;
		    OptionManager.Options.ResetTreeColumns = ResetTreeColumns;
            OptionManager.SaveOptions(false);
		}

	    /// <summary>
	    /// All five checkboxes share this handler, so the Ok button follows every change to any of
	    /// them.
	    /// </summary>
	    private void chkFilter_CheckedChanged(object sender, EventArgs e)
	    {
		    SetControlStates();
	    }


    }

}
