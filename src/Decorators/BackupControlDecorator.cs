/*
 * Drives the backup button in the status bar. Initialize stores the button, gives it the enabled
 * icon and sends its clicks to the backup subscription view. Each SetControlStates call then reads
 * BackupManager again to set the button's visibility, a tooltip that explains the current state,
 * and the enabled or off icon. Initialize must run first, because the button field is only
 * assigned there.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraBars;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    public class BackupControlDecorator : BaseControlDecorator
    {
        private BarButtonItem butBackup;
        /// <summary>
        /// Starts true because Initialize assigns the enabled glyph, so this flag always matches
        /// the icon on screen.
        /// </summary>
        private bool isEnabledGlyph = true;

        public void Initialize(BarButtonItem control)
        {
            this.butBackup = control;
            this.butBackup.Glyph = Resources.StatusBarBackupSmall;
            this.butBackup.ItemClick += new ItemClickEventHandler(this.butBackup_ItemClick);
        }

        public override void SetControlStates()
        {
            this.butBackup.Visibility = ToVisibility(BackupManager.IsSupported);

            bool isEnabled;
            // Ready only when connected and not expired. Otherwise the tooltip gives the most
            // specific reason: not configured first, then expired, else no plan found.
            if (BackupManager.IsConnected && !BackupManager.IsExpired)
            {
                isEnabled = true;
                SetToolTip(this.butBackup, MsgResources.OnlineBackupReady);
            }
            else
            {
                if (!BackupManager.IsConfigured)
                    SetToolTip(this.butBackup, MsgResources.NoBackupConfiguredClickForMoreInformation);
                else
                    SetToolTip(this.butBackup, BackupManager.IsExpired ? MsgResources.BackupSubscriptionIsExpiredClickForMoreInformation : MsgResources.NoBackupPlanFoundClickForMoreInformation);
                isEnabled = false;
            }

            SetGlyph(isEnabled);
        }

        private void SetGlyph(bool isEnabled)
        {
            try
            {
                // The image is swapped only when the state flips, so repeated refreshes don't
                // reassign the glyph.
                if (this.isEnabledGlyph != isEnabled)
                {
                    this.isEnabledGlyph = isEnabled;
                    if (isEnabled)
                        this.butBackup.Glyph = Resources.StatusBarBackupSmall;
                    else
                        this.butBackup.Glyph = Resources.StatusBarBackupOffSmall;
                }
            }
            catch (Exception error)
            {
                // A failed image swap is logged and swallowed so it does not abort
                // SetControlStates.
                LogManager.LogDebugError(error);
            }
        }

        private void butBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            ActionManager.ViewBackupSubscription();
        }
    }
}
