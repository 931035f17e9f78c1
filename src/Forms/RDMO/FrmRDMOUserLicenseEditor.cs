/*
 * Edits an RDMOUserLicense in a dialog. LoadInControls keeps the given license and copies its
 * fields into the controls, and SaveFromControls validates the input and writes it back into that
 * same object, so a non-null license must be loaded before saving. Choosing a license type enables
 * the product name and version boxes only for Other.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data;
using System.Windows.Forms;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    public partial class FrmRDMOUserLicenseEditor : FrmBase
    {
        /// <summary>
        /// The object from LoadInControls; SaveFromControls writes into it, so the caller sees the
        /// edits on its own instance.
        /// </summary>
        private RDMOUserLicense localUserLicense;

        public void LoadInControls(RDMOUserLicense rdmoUserLicense)
        {
            if (rdmoUserLicense == null)
            {
                return;
            }
            this.localUserLicense = rdmoUserLicense;

            Combo.SetValue<UserLicenseType>(this.cbLicenseType, rdmoUserLicense.LicenseType);
            this.txtProductName.Text = rdmoUserLicense.ProductName;
            this.txtProductVersion.Text = rdmoUserLicense.ProductVersion;
            this.txtLicenseName.Text = rdmoUserLicense.LicenseName;
            this.txtSerial.Text = rdmoUserLicense.LicenseSerial;
            this.txtDescription.Text = StringUtils.ReplaceXmlLine(rdmoUserLicense.Description);
        }

        public bool SaveFromControls()
        {
            // If validation fails, the license is left untouched.
            if (!this.CanSaveFromControls())
            {
                return false;
            }

            this.localUserLicense.LicenseType = Combo.GetValue<UserLicenseType>(this.cbLicenseType);
            this.localUserLicense.ProductName = this.txtProductName.Text;
            this.localUserLicense.ProductVersion = this.txtProductVersion.Text;
            this.localUserLicense.LicenseName = this.txtLicenseName.Text;
            this.localUserLicense.LicenseSerial = this.txtSerial.Text;
            this.localUserLicense.Description = this.txtDescription.Text;
            
            return true;
        }

        /// <summary>
        /// The combo is filled after InitializeComponent because cbLicenseType does not exist
        /// before the designer code creates it.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();


            Combo.Load<UserLicenseType>(this.cbLicenseType, UserLicenseType.RemoteDesktopManager);
        }

        private bool CanSaveFromControls()
        {
            // Product name is required only while its box is enabled, which is only for type
            // Other; the serial is always required.
            if (this.txtProductName.Enabled && string.IsNullOrEmpty(this.txtProductName.Text))
            {
                UIManager.ShowErrorMessage(MsgResources.TheProductNameIsRequired, false);
                return false;
            }

            if (string.IsNullOrEmpty(this.txtSerial.Text))
            {
                UIManager.ShowErrorMessage(MsgResources.TheSerialIsRequired, false);
                return false;
            }

            return true;
        }

        private void SetControlStates()
        {
            // For example, Other enables both boxes, and RemoteDesktopManager disables both.
            this.txtProductName.Enabled = Combo.GetValue<UserLicenseType>(this.cbLicenseType) == UserLicenseType.Other;
            this.txtProductVersion.Enabled = Combo.GetValue<UserLicenseType>(this.cbLicenseType) == UserLicenseType.Other;
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            // butSave has DialogResult OK, so on a failed save CancelClose is called instead of
            // letting the dialog close.
            if (!this.SaveFromControls())
            {
                this.CancelClose();
            }
        }

        private void cbUserLicenseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }
    }
}
