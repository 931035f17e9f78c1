/*
 * Runs the registration dialog, where the user picks online-account registration, a name with a
 * serial number, or registering later, and the choice is written to OptionManager.Options.
 * DoInitializeComponent builds the designer controls, loads the stored registration into them,
 * sets which controls are enabled or visible, and fills the days-left label. The OK button calls
 * SaveRegistration, and only a successful save sets canClose, which the FormClosing handler reads
 * to cancel any close attempted before then. HasSerialChanged is raised whenever a new serial is
 * stored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Licenses;
using License = Daldevel.RemoteDesktopManager.Business.Licenses.License;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmRegistrationFreeOption : FrmBorder
    {
        /// <summary>
        /// Starts false, so FormClosing cancels every close until a successful save in butOk_Click
        /// sets it.
        /// </summary>
        bool canClose;
        
        /// <summary>
        /// Set when a serial is generated from the online account or a typed serial differs from
        /// the stored one; nothing here resets it to false.
        /// </summary>
        public bool HasSerialChanged {get; set;}

        /// <summary>
        /// LoadRegistration runs before SetControlStates so that the enabled states follow the
        /// radio button it has just checked.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            
            // Windows Forms UI Designer
            InitializeComponent();

            chkKeepMeInformed.Checked = OptionManager.Options.SubscribeToNewsletter;
            pictApplication.Image = ApplicationManager.Descriptor.Application48x48;

            LoadRegistration();
            SetControlStates();
            SetRegistrationLabel();
        }

        private void SetRegistrationLabel()
        {
            // Exactly 1 gives the singular text and 2 or more the plural text, so 30 is formatted
            // as "30 days". Zero or a negative count gives the must-register text.
            if (RegistrationManager.FreeRegistrationDaysLeft == 1)
            {
                lblDaysLeft.Text = string.Format(MsgResources.YouHaveXDayLeftToRegister, RegistrationManager.FreeRegistrationDaysLeft);
            }
            else if (RegistrationManager.FreeRegistrationDaysLeft > 1)
            {
                lblDaysLeft.Text = string.Format(MsgResources.YouHaveXDaysLeftToRegister, RegistrationManager.FreeRegistrationDaysLeft);
            }
            else
            {
                lblDaysLeft.Text = MsgResources.YouNeedToRegister;
            }
        }

        private void FrmRegistrationFreeOption_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !canClose;
        }

        /// <summary>
        /// A null or empty stored serial selects Register later; otherwise the stored name and
        /// serial fill the fields and Use serial number is selected. Either way this replaces the
        /// online option that the designer checks by default.
        /// </summary>
        private void LoadRegistration()
        {
            if (string.IsNullOrEmpty(OptionManager.Options.RegistrationSerial))
            {
                rbRegisterLater.Checked = true;
            }
            else
            {
                rbUseSerial.Checked = true;  
                txtName.Text = OptionManager.Options.RegistrationName;
                txtSerial.Text = OptionManager.Options.RegistrationSerial; 
            }

            
        }

        private bool SaveRegistration()
        {
            // Clears both the stored serial and name, so an earlier serial is dropped; the
            // newsletter option is not saved on this path.
            if (rbRegisterLater.Checked)
            {
                OptionManager.Options.RegistrationSerial = String.Empty;
                OptionManager.Options.RegistrationName = String.Empty;
            }
            else
            {
                OptionManager.Options.SubscribeToNewsletter = chkKeepMeInformed.Checked;
                if (rbUseRDMORegistration.Checked)
                {
                    // On failure this returns false without showing a validation message of its
                    // own, so the dialog stays open.
                    if (RDMOManager.ApplyUserLicense() && !string.IsNullOrEmpty(RDMOManager.LoggedUserName))
                    {
                        HasSerialChanged = true;
                        // The serial is generated from the logged-in user name and the product
                        // name and version rather than typed by the user.
                        OptionManager.Options.RegistrationSerial = License.GenerateKey(RDMOManager.LoggedUserName, ApplicationManager.Descriptor.LicenseProductName, ApplicationManager.Descriptor.LicenseProductVersion, DateTime.Now, 1).Serial;
                        OptionManager.Options.RegistrationName = RDMOManager.LoggedUserName;

                        TagRegistration(RDMOManager.LoggedUserName);
                    }
                    else
                        return false;
                }
                else if (string.IsNullOrEmpty(txtName.Text))
                {
                    // The name is checked before the serial, so a missing name is reported first.
                    UIManager.ShowValidationMessage(MsgResources.PleaseEnterAYourNameOrCompanyName, txtName);
                    return false;
                }
                else if (!RegistrationManager.IsValidLicense(txtSerial.Text))
                {
                    UIManager.ShowValidationMessage(MsgResources.TheSerialNumberIsNotValid);
                    return false;
                }
                else
                {
                    //****************TAGUING NEW NAIVE USERS*********************//
                    string name = txtName.Text;
                    string serial = txtSerial.Text;
                    if (rbUseSerial.Checked == true)
                    {
                        // Only serials that are not trial serials send the registration tag, with
                        // the entered name used as the email.
                        if (License.IsTrial(serial, ApplicationManager.Descriptor.LicenseProductName, ApplicationManager.Descriptor.LicenseProductVersion) == false)
                        {
                            TagRegistration(name);
                        }
                    }
                    //********************************************************//

                    if (serial != OptionManager.Options.RegistrationSerial)
                    {
                        OptionManager.Options.RegistrationSerial = serial;
                        HasSerialChanged = true;
                    }

                    OptionManager.Options.RegistrationName = name;
                }            
            }

            return true;
        }

        private void TagRegistration(string email)
        {
            var newAccountInfo = new RDMOCreateAccountInfo();
            newAccountInfo.Email = email;
            // The newsletter flag comes from the checkbox state at the moment of sending.
            newAccountInfo.Newsletter = chkKeepMeInformed.Checked;

            RDMOManager.SendRegistrationStandard(newAccountInfo);
        }

        private void SetControlStates()
        {
            txtName.Enabled = rbUseSerial.Checked;
            txtSerial.Enabled = rbUseSerial.Checked;
            rbUseRDMORegistration.Visible = ApplicationManager.IsRemoteDesktopManager;
            butCreateAFreeAccount.Visible = ApplicationManager.IsRemoteDesktopManager;

            // With no free days left, Register later is disabled and the user must choose another
            // option.
            rbRegisterLater.Enabled = RegistrationManager.FreeRegistrationDaysLeft > 0;
            chkKeepMeInformed.Enabled = rbUseSerial.Checked;
            
        }

        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void butCreateAnAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ActionManager.CreateRDMOAccount();
        }

        /// <summary>
        /// When the save fails canClose stays false, so the button's OK DialogResult does not close
        /// the form, and CancelClose is called.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (SaveRegistration())
            {
                canClose = true;
            }
            else
            {
                CancelClose();
            }
        }

        private void llViewEnterpriseFeatures_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteFeatures, TrackingManager.CampaignRegistration);
        }
    }
}
