/*
 * Base form for option dialogs that holds the state those dialogs share, such as password,
 * offline-security, proxy and restart flags. It can prompt the user to lift offline security,
 * capture a Google Authenticator secret through a configuration dialog, and translate list view
 * group headers. Groups created with AddGroup carry their resource key in Tag, so Translate can
 * relabel them later.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmOptionsBase : FrmBorder
    {
        #region Properties

        public bool ApplicationPasswordChanged { get; set; }
        public string GoogleAuthenticatorSecret { get; set; }
        public bool OfflineSecured { get; set; }
        public bool OfflineSecurityChanged { get; set; }
        public OfflineSecurity OldOfflineSecurity { get; set; }
        public Business.Options.Option.ProxySettings ProxySettings { get; set; }

        protected string Language { get; set; }
        protected bool Loaded { get; set; }
        protected InstallationPathInfo LoadedInstallationPathInfo { get; set; }
        protected OptionPanel OpenTabIndex { get; set; }
        protected OptionRestart OptionRestart { get; set; }
        public bool RestartRequired { get; protected set; }
        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }
        public string Yubikey { get; set; }

        #endregion

        /// <summary>
        /// Does nothing unless OfflineSecured is set. Otherwise it shows the offline password
        /// dialog again until Cancel, a matching password or an Abort ends the loop. Only a
        /// matching password or a confirmed Abort clears OfflineSecured.
        /// </summary>
        public void ClearOfflineSecured()
        {
            if(!OfflineSecured)
                return;
            
            using(FrmOfflinePassword form = new FrmOfflinePassword())
            {
                form.IsForceClearVisible = true;

                DialogResult dr = form.ShowDialog();
                while (dr != DialogResult.Cancel)
                {
                    if (dr == DialogResult.Abort)
                    {
                        // If the user declines the confirmation, the loop still exits, and the
                        // offline files and the flag are kept.
                        if (UIManager.ShowConfirmationMessage(MsgResources.AreYouSureYouWantToDelete))
                        {
                            OfflineManager.ClearAllOfflineFiles();
                            OfflineSecured = false;
                        }
                        break;
                    }
                    if (dr == DialogResult.OK)
                    {
                        // The stored offline password is compared as a hash, so the entered
                        // password goes through CreateHash before the string comparison. A
                        // mismatch shows the dialog again.
                        if(SecurityManager.CreateHash(form.Password.FromSecureString()) == OptionManager.Options.OfflinePassword.FromSecureString())
                        {
                            this.OfflineSecured = false;
                            break;
                        }
                        dr = form.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true and stores the dialog's key only when the dialog ends with OK. Any other
        /// result leaves GoogleAuthenticatorSecret unchanged.
        /// </summary>
        public bool SetGoogleAuthenticatorSecret()
        {
            using (FrmGoogleAuthenticatorConfiguration frm = new FrmGoogleAuthenticatorConfiguration())
            {
                DialogResult dr = frm.ShowDialog(this);
                if(dr == DialogResult.OK)
                {
                    GoogleAuthenticatorSecret = frm.Key;
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Expects groups whose Tag holds a resource key, as AddGroup sets up. Groups without a
        /// non-empty string tag keep their current header.
        /// </summary>
        public void Translate(ListView listView)
        {
			foreach (ListViewGroup group in listView.Groups)
			{
				string id = group.Tag as string;
				if (!String.IsNullOrEmpty(id))
				{
					group.Header = UIResources.ResourceManager.GetString(id);
				}
			}
        }

        #region Methods

        protected ListViewGroup AddGroup(ListViewXP listView, string id, string text)
		{
			ListViewGroup group = listView.Groups.Add(id, text);
			group.Tag = id;
			return group;
		}

        protected void CheckRestartRequired()
		{
			// Compares the string forms of the stored OptionRestart and OptionRestart.Current, so
			// a restart is flagged whenever the two render differently. OptionRestart must be
			// assigned before this runs.
			RestartRequired = OptionRestart.ToString() != OptionRestart.Current.ToString();
        }

        #endregion Methods
    }
}
