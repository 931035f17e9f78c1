/*
 * Dialog for viewing and entering a custom installer subscription serial for the logged-in account
 * and saving it through RDMOManager. When shown, LoadData fills the email, serial and expiry from
 * RDMOManager (or blanks them when logged out), clears needToSave and refreshes control states; a
 * successful login through the link reloads the same way. Typing in the serial sets needToSave,
 * and OK submits the serial only when it was edited and differs from the stored one.
 */
#region

using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;

#endregion

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    public partial class FrmRDMOCustomInstallerSubscription : FrmBase
    {
        #region Variables

        /// <summary>
        /// Set by any change to the serial text and reset by LoadData; butOk_Click saves only while
        /// it is true.
        /// </summary>
        private bool needToSave;

        #endregion

        #region Properties

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrmRDMOCustomInstallerSubscription_Shown(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            if (!RDMOManager.IsLogged)
            {
                // Logged-out state: the serial box is also disabled by SetControlStates, so these
                // blanks cannot be edited.
                lblEmailDesc.Text = string.Empty;
                txtSerial.Text = string.Empty;
                lblSubscriptionEndValue.Text = UIResources.lblUnknownValue;
            }
            else
            {
                lblEmailDesc.Text = RDMOManager.LoggedUserName;
                txtSerial.Text = RDMOManager.CustomInstallerSubscriptionSerial;

                if (RDMOManager.CustomInstallerSubscriptionExpiration == null)
                {
                    lblSubscriptionEndValue.Text = UIResources.lblUnknownValue;
                }
                else
                {
                    lblSubscriptionEndValue.Text = RDMOManager.CustomInstallerSubscriptionExpiration.Value.ToString(UIManager.GetDateFormat(false));
                }
            }

            // Must come after the txtSerial assignment, because setting Text raises TextChanged,
            // which would otherwise leave this flag true although the user edited nothing.
            needToSave = false;

            SetControlStates();
        }

        private void SetControlStates()
        {
            txtSerial.Enabled = RDMOManager.IsLogged;
            butLogin.Enabled = !RDMOManager.IsLogged;
            // The mask's dashes and unfilled positions (seen as spaces) are stripped, so OK
            // enables only when all five groups of five are filled, e.g.
            // "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY" gives 25; a partly typed or empty serial leaves it
            // disabled.
            butOk.Enabled = (txtSerial.Text.Replace("-", string.Empty).Replace(" ", string.Empty).Length == 25);
        }

        private void butBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TrackingManager.OpenUrl("http://vendor.example/Buy/Store");
        }

        private void butCreateAnAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ActionManager.CreateRDMOAccount();
        }

        private void butLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reload only on a successful login so the fields and enabled states match the new
            // session.
            if (ActionManager.RDMOLogin(RDMOLoginDialogSource.CustomInstaller))
            {
                LoadData();
            }
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            if (needToSave == true && RDMOManager.CustomInstallerSubscriptionSerial != txtSerial.Text)
            {
                // butOk's DialogResult is OK, so this keeps the form open by default; only the
                // Success case below closes it, and every error leaves the user on the form to
                // correct the serial.
                DialogResult = DialogResult.None;

                RDMOApplyLicenseResult result = RDMOManager.SaveCustomInstallerLicense(txtSerial.Text);

                switch (result)
                {
                    case RDMOApplyLicenseResult.InvalidLicense:
                        UIManager.ShowErrorMessage(MsgResources.TheSubscriptionKeyIsInvalid, false);
                        break;
                    case RDMOApplyLicenseResult.Success:
                        DialogResult = DialogResult.OK;
                        break;
                    case RDMOApplyLicenseResult.AlreadyUsed:
                        UIManager.ShowErrorMessage(MsgResources.TheSubscriptionIsAlreadyUsed, false);
                        break;
                    case RDMOApplyLicenseResult.Expired:
                        UIManager.ShowErrorMessage(MsgResources.TheSubscriptionIsExpired, false);
                        break;
                    case RDMOApplyLicenseResult.TrialNotValid:
                        UIManager.ShowErrorMessage(MsgResources.TheTrialKeyIsNotValid, false);
                        break;
                    default:
                        // Results not listed above append the enum value to the generic message.
                        UIManager.ShowErrorMessage(MsgResources.UnableToSaveTheSerial + result, false);
                        break;
                }
            }
        }

        private void butSubscriptionPricing_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TrackingManager.OpenUrl("http://vendor.example/Home/Services#CustomInstaller");
        }

        private void txtSerial_TextChanged(object sender, EventArgs e)
        {
            needToSave = true;

            SetControlStates();
        }

        #endregion
    }
}
