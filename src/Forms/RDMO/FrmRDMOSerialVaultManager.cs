/*
 * Loads the signed-in user's licenses from RDMOManager into the shared `data` list, which is bound
 * through bsUserLicenses to the grid, and shows the selected one in read-only detail fields.
 * `currentUserLicense` is the shared selection: grid row entry, the search filter and reselection
 * by ID set it, and LoadCurrentDataInControls reads it. Add, edit and delete first call the
 * server, turn any non-success result into an error message, and then RefreshList reloads the
 * whole list and tries to reselect a license by its ID string. The search box hides rows whose
 * product name does not contain the typed text.
 */
namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    using System;
    using System.Windows.Forms;

    using Daldevel.RemoteDesktopManager.AddOn.Controls;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.RemoteDesktopManager.RDMOProxy;

    public partial class FrmRDMOSerialVaultManager : FrmBase
    {
        /// <summary>
        /// One list instance is kept for the form's lifetime; each refresh clears and refills it,
        /// then assigns it to the binding source again.
        /// </summary>
        private readonly SortableBindingList<RDMOUserLicense> data = new SortableBindingList<RDMOUserLicense>();

        /// <summary>
        /// Null means no license is selected; the edit and delete actions return early in that
        /// case.
        /// </summary>
        private RDMOUserLicense currentUserLicense = null;

        /// <summary>
        /// The designer controls are created only after the base initialization has run;
        /// CloseOnEscape lets Escape close the form.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();
            this.CloseOnEscape = true;
        }

        /// <summary>
        /// Returns true only for RDMOSaveResult.Success. Each listed failure shows the save-failed
        /// message followed by its reason, and any result not listed falls through to false without
        /// a message. A null license returns false without calling the server.
        /// </summary>
        private static bool SaveUserLicenseOnServer(RDMOUserLicense rdmoUserLicense)
        {
            if (rdmoUserLicense == null)
            {
                return false;
            }

            RDMOSaveResult saveResult = RDMOManager.SaveUserLicense(rdmoUserLicense);
            switch (saveResult)
            {
                case RDMOSaveResult.Error:
                    UIManager.ShowErrorMessage(MsgResources.UnableSaveLicense + Environment.NewLine + MsgResources.UnspecifiedError, false);
                    return false;
                case RDMOSaveResult.Success:
                    return true;
                case RDMOSaveResult.AccessDenied:
                    UIManager.ShowErrorMessage(MsgResources.UnableSaveLicense + Environment.NewLine + MsgResources.AccessDenied, false);
                    return false;
                case RDMOSaveResult.InvalidData:
                    UIManager.ShowErrorMessage(MsgResources.UnableSaveLicense + Environment.NewLine + MsgResources.TheDataIsInvalid, false);
                    return false;
                case RDMOSaveResult.AlreadyExists:
                    UIManager.ShowErrorMessage(MsgResources.UnableSaveLicense + Environment.NewLine + MsgResources.AlreadyExists, false);
                    return false;
                case RDMOSaveResult.MaximumReached:
                    UIManager.ShowErrorMessage(MsgResources.UnableSaveLicense + Environment.NewLine + MsgResources.MaximumReached, false);
                    return false;
                case RDMOSaveResult.NotFound:
                    UIManager.ShowErrorMessage(MsgResources.UnableSaveLicense + Environment.NewLine + MsgResources.NotFound, false);
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Sends the current license's Guid as a string and maps the delete result the same way as
        /// a save: true only on Success, and a message plus false for each listed failure.
        /// </summary>
        private bool DeleteUserLicense()
        {
            if (this.currentUserLicense == null)
            {
                return false;
            }

            Guid userLicenseID = this.currentUserLicense.ID;

            RDMODeleteResult deleteResult = RDMOManager.DeleteUserLicense(userLicenseID.ToString());
            switch (deleteResult)
            {
                case RDMODeleteResult.Error:
                    UIManager.ShowErrorMessage(MsgResources.UnableDeleteLicense + Environment.NewLine + MsgResources.UnspecifiedError, false);
                    return false;
                case RDMODeleteResult.Success:
                    return true;
                case RDMODeleteResult.AccessDenied:
                    UIManager.ShowErrorMessage(MsgResources.UnableDeleteLicense + Environment.NewLine + MsgResources.AccessDenied, false);
                    return false;
                case RDMODeleteResult.InvalidData:
                    UIManager.ShowErrorMessage(MsgResources.UnableDeleteLicense + Environment.NewLine + MsgResources.TheDataIsInvalid, false);
                    return false;
                case RDMODeleteResult.NotFound:
                    UIManager.ShowErrorMessage(MsgResources.UnableDeleteLicense + Environment.NewLine + MsgResources.NotFound, false);
                    return false;
            }

            return false;
        }

        /// <summary>
        /// The list is loaded before the login check, so when RDMOManager.IsLogged is false the
        /// form closes right after that load attempt.
        /// </summary>
        private void FrmRDMOSerialVaultManager_Load(object sender, EventArgs e)
        {
            this.RefreshList(null);

            if (!RDMOManager.IsLogged)
            {
                this.Close();
            }
        }

        /// <summary>
        /// With no selection, every detail field is blanked and the expiration label is hidden, and
        /// the method returns before SetControlStates. Otherwise the version, when present, is
        /// appended after a space character: ProductName "X" with ProductVersion "2" shows "X"
        /// followed by BusinessResources.CharSpace and "2".
        /// </summary>
        private void LoadCurrentDataInControls()
        {
            if (this.currentUserLicense == null)
            {
                this.lblProductName.Text = string.Empty;
                this.txtDescription.Text = string.Empty;
                this.txtName.Text = string.Empty;
                this.txtSerial.Text = string.Empty;
                this.txtExpiration.Text = string.Empty;
                this.lblExpiration.Visible = false;
                return;
            }

            this.lblProductName.Text = this.currentUserLicense.ProductName;
            if (!string.IsNullOrEmpty(this.currentUserLicense.ProductVersion))
            {
                this.lblProductName.Text += BusinessResources.CharSpace + this.currentUserLicense.ProductVersion;
            }

            this.txtDescription.Text = this.currentUserLicense.Description;
            this.txtName.Text = this.currentUserLicense.LicenseName;
            this.txtSerial.Text = this.currentUserLicense.LicenseSerial;

            // The expiration label and box are shown only when the license has a date, which is
            // formatted with UIManager.GetDateFormat(false).
            this.lblExpiration.Visible = this.currentUserLicense.LicenseExpiration.HasValue;
            this.txtExpiration.Visible = this.currentUserLicense.LicenseExpiration.HasValue;

            if (!this.currentUserLicense.LicenseExpiration.HasValue)
            {
                this.txtExpiration.Text = string.Empty;
            }
            else
            {
                this.txtExpiration.Text = this.currentUserLicense.LicenseExpiration.Value.ToString(UIManager.GetDateFormat(false));
            }

            this.SetControlStates();
        }

        /// <summary>
        /// When no ID is passed, the current selection's ID is captured before the selection is
        /// cleared. This lets a plain refresh put the same license back as selected once the list
        /// is reloaded.
        /// </summary>
        private void RefreshList(string userLicenseID)
        {
            if (string.IsNullOrEmpty(userLicenseID) && this.currentUserLicense != null)
            {
                userLicenseID = this.currentUserLicense.ID.ToString();
            }

            this.currentUserLicense = null;

            using (new WaitCursor())
            {
                RDMOUserLicense[] licenses = RDMOManager.GetUserLicenses();

                this.data.Clear();
                this.data.AddRange(licenses);

                // The binding source is reassigned and the grid re-initialized after every reload,
                // while the WaitCursor is still shown.
                this.bsUserLicenses.DataSource = this.data;
                UIManager.InitializeUserLicensesDataGridView(this.dgUserLicenses);
            }

            this.LoadCurrentDataInControls();
            this.SetCurrentUserLicense(userLicenseID);
        }

        private void SetControlStates()
        {
            this.butEditLicense.Enabled = this.currentUserLicense != null;
            this.butDelete.Enabled = this.currentUserLicense != null;
            this.butCopyToClipboard.Enabled = this.currentUserLicense != null;
        }

        /// <summary>
        /// An empty ID leaves the selection untouched. Otherwise the ID is compared with each row's
        /// Guid.ToString(). When no row matches, for example after the selected license was
        /// deleted, nothing is selected.
        /// </summary>
        private void SetCurrentUserLicense(string userLicenseID)
        {
            if (string.IsNullOrEmpty(userLicenseID))
            {
                return;
            }

            for (int i = 0; i < this.dgUserLicenses.Rows.Count; i++)
            {
                RDMOUserLicense rdmoUserLicense = this.dgUserLicenses.Rows[i].DataBoundItem as RDMOUserLicense;
                if (rdmoUserLicense == null)
                {
                    continue;
                }

                if (rdmoUserLicense.ID.ToString() == userLicenseID)
                {
                    this.currentUserLicense = this.dgUserLicenses.Rows[i].DataBoundItem as RDMOUserLicense;
                    this.dgUserLicenses.Rows[i].Selected = true;
                    this.LoadCurrentDataInControls();
                }
            }
        }

        /// <summary>
        /// Shows only rows whose product name contains the search text, ignoring case, and makes
        /// the first visible row current. For example, "rem" matches "Remote Desktop Manager"
        /// because both sides are upper-cased before Contains. An empty search text shows every
        /// row.
        /// </summary>
        private void SetFilter()
        {
            bool isNotSelected = true;

            // The grid is left with no current cell before rows are hidden, because a bound grid
            // rejects hiding the row at its current position.
            this.dgUserLicenses.CurrentCell = null;

            for (int i = 0; i < this.dgUserLicenses.Rows.Count; i++)
            {
                RDMOUserLicense rdmoUserLicense = this.dgUserLicenses.Rows[i].DataBoundItem as RDMOUserLicense;
                if (rdmoUserLicense == null)
                {
                    continue;
                }

                bool isVisible = string.IsNullOrEmpty(this.txtSearchText.Text) || rdmoUserLicense.ProductName.ToUpper().Contains(this.txtSearchText.Text.ToUpper());

                this.dgUserLicenses.Rows[i].Visible = isVisible;

                if (isNotSelected && this.dgUserLicenses.Rows[i].Visible)
                {
                    this.currentUserLicense = this.dgUserLicenses.Rows[i].DataBoundItem as RDMOUserLicense;
                    this.dgUserLicenses.Rows[i].Selected = true;

                    this.LoadCurrentDataInControls();

                    isNotSelected = false;
                }
            }

            this.SetControlStates();
        }

        /// <summary>
        /// The new license gets a fresh Guid and the RemoteDesktopManager type before the editor
        /// opens. The same object given to the editor is the one saved afterwards.
        /// </summary>
        private void butAddLicense_Click(object sender, EventArgs e)
        {
            using (FrmRDMOUserLicenseEditor frm = new FrmRDMOUserLicenseEditor())
            {
                RDMOUserLicense rdmoUserLicense = new RDMOUserLicense();
                rdmoUserLicense.ID = Guid.NewGuid();
                rdmoUserLicense.LicenseType = UserLicenseType.RemoteDesktopManager;

                frm.LoadInControls(rdmoUserLicense);

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    if (!SaveUserLicenseOnServer(rdmoUserLicense))
                    {
                        // A failed save only sets the form's DialogResult to Cancel. The list is
                        // still refreshed with the new ID, so the license is selected if the
                        // server stored it.
                        this.DialogResult = DialogResult.Cancel;
                    }

                    this.RefreshList(rdmoUserLicense.ID.ToString());
                }
            }
        }

        /// <summary>
        /// Copies by selecting all of the read-only serial box, so what is copied is the text
        /// currently shown there.
        /// </summary>
        private void butCopyToClipboard_Click(object sender, EventArgs e)
        {
            this.txtSerial.SelectAll();
            this.txtSerial.Copy();
        }

        /// <summary>
        /// Requires a selection and a confirmation. RefreshList(null) then captures the deleted
        /// license's ID, which matches no row after the reload, so nothing is reselected.
        /// </summary>
        private void butDelete_Click(object sender, EventArgs e)
        {
            if (this.currentUserLicense == null)
            {
                return;
            }

            if (!UIManager.ShowConfirmationMessage(MsgResources.DeleteThisLicense))
            {
                return;
            }

            if (this.DeleteUserLicense())
            {
                UIManager.ShowMessage(MsgResources.LicenseSuccessfullyDeleted);
                this.RefreshList(null);
            }
        }

        private void butEditLicense_Click(object sender, EventArgs e)
        {
            if (this.currentUserLicense == null)
            {
                return;
            }

            // The editor receives the current license object itself. That same object is saved,
            // and its ID is used to reselect it after the refresh, whether the save succeeded or
            // failed.
            using (FrmRDMOUserLicenseEditor frm = new FrmRDMOUserLicenseEditor())
            {
                frm.LoadInControls(this.currentUserLicense);

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    if (!SaveUserLicenseOnServer(this.currentUserLicense))
                    {
                        this.DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        UIManager.ShowMessage(MsgResources.LicenseSuccessfullyUpdated);
                    }

                    this.RefreshList(this.currentUserLicense.ID.ToString());
                }
            }
        }

        private void butRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshList(null);
        }

        private void dgUserLicenses_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Reads the bound item of the entered row. A row not bound to a license yields null,
            // which blanks the details.
            this.currentUserLicense = this.dgUserLicenses.Rows[e.RowIndex].DataBoundItem as RDMOUserLicense;
            this.LoadCurrentDataInControls();
        }

        private void lblDescription_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Starts a process on the clicked link text, so the shell opens it with its default
            // handler.
            System.Diagnostics.Process.Start(e.LinkText);
        }

        private void txtSearchText_TextChanged(object sender, EventArgs e)
        {
            // The filter is reapplied on every text change, and it moves the selection to the
            // first matching row each time.
            this.SetFilter();
        }
    }
}
