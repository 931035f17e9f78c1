/*
 * Shows the active security provider and lets the user switch the data source to another one. The
 * form starts in view mode. The change link swaps the provider label for a list of provider names
 * filled at initialization, and the help text follows the selected name, or the active provider
 * when none is selected. Apply creates the chosen provider and lets it configure itself against
 * the data source. After a confirmation it passes the refreshed connections to the data source's
 * ChangeSecurityProvider, and on success it persists, refreshes and returns to view mode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSecurityProvider : FrmBorder
    {
        public override bool CanTranslateControl(Control control)
        {
            // The only excluded control is the label whose text LoadInControls sets to the active
            // provider's name.
            Control[] excluded = { lblSecurityProvider };
            return IsExcluded(control, excluded);
        }

        /// <summary>
        /// The list holds provider names only; SetHelp and butSaveChange_LinkClicked turn the
        /// selected name back into a provider through CreateSecurityProvider.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();

            this.CloseOnEscape = true;

            foreach (ISecurityProvider provider in SecurityManager.Providers)
            {
                this.cbNewSecurityProvider.Items.Add(provider.Name);
            }
        }

        private void FrmSecurityProvider_Load(object sender, EventArgs e)
        {
            LoadInControls();
        }
        /// <summary>
        /// Also called after a successful change, so the label shows the new provider and the form
        /// drops back to view mode.
        /// </summary>
        private void LoadInControls()
        {
            lblSecurityProvider.Text = SecurityManager.Provider.Name;

            SetControlStates(false);
        }

        /// <summary>
        /// True shows the list with Apply and Cancel and hides the label and change link; false
        /// does the reverse, and help is refreshed each time.
        /// </summary>
        private void SetControlStates(bool editMode)
        {
            lblSecurityProvider.Visible = !editMode;
            butChangeSecuritySettings.Visible = !editMode;

            cbNewSecurityProvider.Visible = editMode;
            butApplyChange.Visible = editMode;
            butCancelChange.Visible = editMode;

            SetHelp();
        }

        private void SetHelp()
        {
            // The help for a selected name comes from a new instance made by
            // CreateSecurityProvider, not from the active provider.
            if (!string.IsNullOrEmpty(this.cbNewSecurityProvider.Text))
            {
                lblHelp.Text = SecurityManager.CreateSecurityProvider(cbNewSecurityProvider.Text).Description;
            }
            else
            {
                lblHelp.Text = SecurityManager.Provider.Description;
            }
        }


        private void butCancelChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetControlStates(false);
        }

        private void butEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetControlStates(true);
            // Focus moves to the list so a provider can be picked at once.
            this.cbNewSecurityProvider.Select();
        }

        private void butSaveChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With nothing selected, Apply does nothing and the form stays in edit mode.
            if (string.IsNullOrEmpty(cbNewSecurityProvider.Text))
                return;

            ISecurityProvider securityProvider = SecurityManager.CreateSecurityProvider(cbNewSecurityProvider.Text);
            

            // Configure the interface of the new provider.
            SecurityProviderConfigurationResult securityProviderConfigurationResult = securityProvider.Configure(ConnectionManager.DataSource);
            // An unfinished configuration stops here with nothing changed and edit mode kept.
            if (!securityProviderConfigurationResult.IsConfigured)
                return;

            // Warning user we will process all connections
            string msg = string.Format("{0}{1}{2}", MsgResources.AllDataSourceSessionsWillBeProcessedWithTheNewSecurityProvider, Environment.NewLine, MsgResources.PriorToRunningThisProcessPleaseVerifyThatNoOneIsEditingOrAddingAnySession);

            // Warning about history
            if (ConnectionManager.DataSource.Log.IsVersionHistorySupported)
            {
                // Repeating argument {1} puts a blank line between the paragraphs.
                msg = string.Format("{0}{1}{1}{2}", msg, Environment.NewLine, MsgResources.WarningHistoricalSessionHistoryDetailInformationWillNotBeAvailableForCompareOnceYouveAppliedTheNewSecurityProviderSettings);
            }

            // AREYOUSURE
            msg = string.Format("{0}{1}{1}{2}", msg, Environment.NewLine, MsgResources.AreYouReadyToApplyTheNewSecurityProviderSettings);
            // Any answer but Yes leaves edit mode without changing anything.
            if (UIManager.ShowYesNoQuestionMessage(msg) != System.Windows.Forms.DialogResult.Yes)
            {
                SetControlStates(false);
                return;
            }

            // The refresh comes before the cache is read, so the change covers the current
            // sessions.
            ConnectionManager.RefreshConnections();
            Connection[] connections = ConnectionManager.ConnectionsCache;
            // Configuration is persisted and caches, settings and view refreshed only when the
            // change succeeds; on failure the form stays in edit mode.
            if (ConnectionManager.DataSource.Security.ChangeSecurityProvider(securityProvider, securityProviderConfigurationResult, connections))
            {
                securityProviderConfigurationResult.Persist();
                ConnectionManager.ResetCache();
                ConnectionManager.RefreshDataSourceSettings();
                UIManager.FrmMain.RefreshView(false);
                LoadInControls();
            }           
        }

        private void cbNewSecurityProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetHelp();
        }
    }
}
