/*
 * Lets the user log in to or out of the online service, enter a 25-character subscription key and
 * pick the name a backup is stored under. LoadData runs when the form is first shown and after
 * login or logoff, filling the boxes from RDMOManager and the current data source. Every edit to
 * the serial or backup-name box runs txtSerial_TextChanged. That handler raises needToSave and
 * serialChanged, then refreshes LoadLabels and SetControlStates. Apply sends a changed key to
 * RDMOManager and clears both flags. OK also stores the backup name and saves options.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    public partial class FrmRDMOBackupSubscription : FrmBorder
    {
        /// <summary>
        /// Set by any text change in either box. Apply checks it before sending a key to the
        /// server.
        /// </summary>
        bool needToSave = false;
        /// <summary>
        /// Marks an edited key not yet applied. While true, the plan and end labels are blanked,
        /// the Apply button is enabled and the serial status icon shows failure.
        /// </summary>
        bool serialChanged = false;
        /// <summary>
        /// Returns false only for the two value labels, whose text is filled in at run time; every
        /// other control returns true.
        /// </summary>
        public override bool CanTranslateControl(Control control)
        {
            if (control == lblSubscriptionEndValue)
            {
                return false;
            }
            if (control == lblSubscriptionPlanValue)
            {
                return false;
            }
            return true;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        /// <summary>
        /// Returns true when there is nothing to send, the key equals the stored one, or the server
        /// accepts it; each rejection shows a message and returns false with the flags left set.
        /// </summary>
        bool Apply()
        {
            if (this.needToSave)
            {
                if (RDMOManager.OnlineBackupSubscriptionSerial != this.txtSerial.Text)
                {
                    var result =  RDMOManager.SaveOnlineBackupLicense(this.txtSerial.Text);
                    switch (result)
                    {
                        case RDMOProxy.RDMOApplyLicenseResult.InvalidLicense:
                            UIManager.ShowErrorMessage(MsgResources.TheSubscriptionKeyIsInvalid);
                            return false;
                        case RDMOProxy.RDMOApplyLicenseResult.Success:
                            this.serialChanged = false;
                            this.needToSave = false;
                            return true;
                        case RDMOProxy.RDMOApplyLicenseResult.AlreadyUsed:
                            UIManager.ShowErrorMessage(MsgResources.TheSubscriptionIsAlreadyUsed);
                            return false;
                        case RDMOProxy.RDMOApplyLicenseResult.Expired:
                            UIManager.ShowErrorMessage(MsgResources.TheSubscriptionIsExpired);
                            return false;
                        case RDMOProxy.RDMOApplyLicenseResult.TrialNotValid:
                            UIManager.ShowErrorMessage(MsgResources.TheTrialKeyIsNotValid);
                            return false;
                        default:
                            // Any result not matched above is shown by its enum name after the
                            // message.
                            UIManager.ShowErrorMessage(MsgResources.UnableToSaveTheSerial + result.ToString());
                            return false;

                    }
                }
            }

            // Reached when nothing was pending or the key was unchanged, so both flags are cleared
            // without a server call.
            this.serialChanged = false;
            this.needToSave = false;
            return true;
        }

        private void FrmRDMOBackupSubscription_Shown(object sender, EventArgs e)
        {
            LoadData();
        }

        void LoadData()
        {
            if (!RDMOManager.IsLogged)
            {
                this.txtSerial.Text = string.Empty;
            }
            else
            {
                // Assigning Text fires TextChanged, so it is only assigned when the value differs.
                if (this.txtSerial.Text != RDMOManager.OnlineBackupSubscriptionSerial)
                {
                    this.txtSerial.Text = RDMOManager.OnlineBackupSubscriptionSerial;
                }
            }

            // On the first show the box still has its default Enabled state; later it follows the
            // state that SetControlStates last set.
            if (this.txtBackupName.Enabled)
            {
                txtBackupName.Text = ConnectionManager.DataSource.OnlineBackupDataSourceName;
            }

            // Assigning Text above fires txtSerial_TextChanged and raises both flags, so they are
            // cleared here so loaded values do not count as edits.
            this.needToSave = false;
            this.serialChanged = false;
            LoadLabels();
            SetControlStates();
        }

        void LoadLabels()
        {
            if (RDMOManager.IsLogged)
            {
                if (serialChanged)
                {
                    this.lblSubscriptionEndValue.Text = string.Empty;
                    this.lblSubscriptionPlanValue.Text = string.Empty;
                }
                else
                {

                    if (RDMOManager.OnlineBackupSubscriptionExpiration == null)
                    {
                        this.lblSubscriptionEndValue.Text = UIResources.lblUnknownValue; 
                    }
                    else
                    {
						// The end date is shown only while the backup is not expired; otherwise
						// the expired message replaces it.
						if (!BackupManager.IsExpired)
                        {
                            this.lblSubscriptionEndValue.Text = RDMOManager.OnlineBackupSubscriptionExpiration.Value.ToString(UIManager.GetDateFormat());
                        }
                        else
                        {
                            this.lblSubscriptionEndValue.Text = MsgResources.LoadDataExpired;
                        }
                    }
                    this.lblSubscriptionPlanValue.Text = RDMOManager.OnlineBackupSubscriptionPlan.ToString();
                }
            }
            else
            {
                this.lblSubscriptionEndValue.Text = UIResources.lblUnknownValue;
                this.lblSubscriptionPlanValue.Text = UIResources.lblUnknownValue;
            }
        }

        void SetControlStates()
        {
            txtSerial.Enabled = RDMOManager.IsLogged;
            butLogin.Visible = !RDMOManager.IsLogged;
            butLogOff.Visible = RDMOManager.IsLogged;
            butCreateAFreeAccount.Visible = !RDMOManager.IsLogged;
            // Dashes and spaces are stripped, so only typed characters are counted. For example, a
            // full key "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY" leaves 25 and enables OK, while "ABCDE-FG"
            // leaves 7.
            this.butOk.Enabled = (this.txtSerial.Text.Replace("-", String.Empty).Replace(" ", String.Empty).Length == 25);

            if (BackupManager.IsExpired)
            {
                this.lblSubscriptionEndValue.ForeColor = Color.Red;
            }
            else
            {
                this.lblSubscriptionEndValue.ForeColor = Color.Navy;
            }
            // Backup-name editing needs a complete key and an unexpired backup. The select and
            // default-name controls follow the same state.
            txtBackupName.Enabled = butOk.Enabled && !BackupManager.IsExpired;
            butSelectBackupName.Enabled = txtBackupName.Enabled;
            butDefaultBackupName.Enabled = txtBackupName.Enabled;

            this.butApply.Enabled = this.serialChanged;

            if (RDMOManager.IsLogged)
            {
                imConnected.Image = Resources.StatusSuccessSmall;
            }
            else
            {
                imConnected.Image = Resources.FailSmall;
            }

            // Success is shown only for a complete, unexpired key with no unapplied edit.
            if (this.butOk.Enabled
                && !(BackupManager.IsExpired) 
                && !this.serialChanged)
            {
                imSerialOk.Image = Resources.StatusSuccessSmall;
            }
            else
            {
                imSerialOk.Image = Resources.FailSmall;
            }

            if (!string.IsNullOrEmpty(this.txtBackupName.Text))
            {
                imBackupNamePresent.Image = Resources.StatusSuccessSmall;
            }
            else
            {
                imBackupNamePresent.Image = Resources.FailSmall;
            }
            lblLoggedUserName.Visible = RDMOManager.IsLogged;
            if (RDMOManager.IsLogged)
            {
                lblLoggedUserName.Text = RDMOManager.LoggedUserName;
            }
        }

        /// <summary>
        /// Ignores Apply's result and refreshes the labels and controls either way.
        /// </summary>
        private void butApply_Click(object sender, EventArgs e)
        {
            Apply();
            LoadLabels();
            SetControlStates();
        }

        private void butBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TrackingManager.OpenUrl("http://vendor-site.example/Buy/Store");
        }

        private void butCreateAnAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ActionManager.CreateRDMOAccount();
        }

        /// <summary>
        /// Setting Text fires the shared TextChanged handler, which marks the form as needing a
        /// save.
        /// </summary>
        private void butDefaultBackupName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.txtBackupName.Text = ConnectionManager.DataSource.Name;
        }

        private void butLogOff_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ActionManager.RDMOLogoff();
            LoadData();
        }

        /// <summary>
        /// If login fails, the form is left as it is.
        /// </summary>
        private void butLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!ActionManager.RDMOLogin(RDMOLoginDialogSource.OnlineBackup))
            {
                return;
            }
            LoadData();
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            if (!Apply())
            {
                // butOk's DialogResult is OK, so resetting it to None keeps the form open after a
                // failed Apply.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                // The backup name is stored only after Apply succeeds, then options are saved.
                ConnectionManager.DataSource.OnlineBackupDataSourceName = txtBackupName.Text;
                OptionManager.SaveOptions();
            }
        }

        private void butSelectBackupName_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmRDMOSelectBackupDataSource())
            {
                frm.LoadDataSources();
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The box changes only when the selection dialog returns OK.
                    this.txtBackupName.Text = frm.SelectedDataSource;
                }
            }
        }

        private void butSubscriptionPricing_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TrackingManager.OpenUrl("http://vendor-site.example/Home/OnlineBackup");
        }

        /// <summary>
        /// Both the serial box and the backup-name box send their TextChanged here.
        /// </summary>
        private void txtSerial_TextChanged(object sender, EventArgs e)
        {
            serialChanged = true;
            needToSave = true;
            LoadLabels();
            SetControlStates();
        }
    }
}
