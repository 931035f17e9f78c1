/*
 * Edits the online account. LoadInControls fills the fields from an RDMOAccountInfo, and
 * SaveFromControls sends them to RDMOManager and reports the outcome with a message. The email is
 * shown read-only and is not part of what is saved. OK checks that first name, last name and
 * country are filled, and calls CancelClose when one is not. The form itself never calls
 * SaveFromControls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    /// <summary>
    /// Shows the online account's details (the email is read-only) and saves the edited ones.
    /// </summary>
    public class FrmRDMOEditAccount : FrmBorder
    {
        #region Fields

        private Button butOk;
        private ComboBox cbCountry;
        private CheckBox chkKeepMeInformed;
        private TextBox txtCompanyName;
        private TextBox txtEmail;
        private TextBox txtFirstName;
        private TextBox txtLastName;

        #endregion

        #region Methods

        public void LoadInControls(RDMOAccountInfo accountInfo)
        {
            this.txtEmail.Text = accountInfo.Email;
            this.txtFirstName.Text = accountInfo.FirstName;
            this.txtLastName.Text = accountInfo.LastName;
            this.txtCompanyName.Text = accountInfo.CompanyName;
            // The country combo is set by code, and saving reads both the code and the name back
            // from the same combo.
            CountryManager.SetComboBoxCountryCode(this.cbCountry, accountInfo.CountryCode);
            this.chkKeepMeInformed.Checked = accountInfo.Newsletter;
        }

        /// <summary>
        /// Returns true only when the result is Success. Any other result shows an error and
        /// returns false.
        /// </summary>
        public bool SaveFromControls()
        {
            RDMOSaveAccountResult result = RDMOManager.SaveAccountInfo(
                new RDMOSaveAccountInfo
                {
                    FirstName = this.txtFirstName.Text,
                    LastName = this.txtLastName.Text,
                    CompanyName = this.txtCompanyName.Text,
                    CountryCode = CountryManager.GetCountryCode(this.cbCountry),
                    CountryName = CountryManager.GetCountryName(this.cbCountry),
                    Newsletter = this.chkKeepMeInformed.Checked
                });

            if (result == RDMOSaveAccountResult.Success)
            {
                UIManager.ShowMessage(MsgResources.YourAccountInformationHaveBeenSavedSuccessfullyConfirmation);
                return true;
            }

            UIManager.ShowErrorMessage(MsgResources.UnableToSaveYourAccountInformation, false);
            return false;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            TableLayoutPanel table = new TableLayoutPanel();
            HorizontalPanel horizontalPanel = new HorizontalPanel();
            Button butCancel = new Button();
            this.butOk = new Button();
            this.txtEmail = new TextBox();
            this.txtFirstName = new TextBox();
            this.txtLastName = new TextBox();
            this.txtCompanyName = new TextBox();
            this.cbCountry = new ComboBox();
            this.chkKeepMeInformed = new CheckBox();

            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Dock = DockStyle.Fill;
            table.Padding = new Padding(8);
            this.txtEmail.ReadOnly = true;
            AddRow(table, "Email", this.txtEmail);
            AddRow(table, "First name", this.txtFirstName);
            AddRow(table, "Last name", this.txtLastName);
            AddRow(table, "Company", this.txtCompanyName);
            AddRow(table, "Country", this.cbCountry);
            this.chkKeepMeInformed.AutoSize = true;
            this.chkKeepMeInformed.Text = "Keep me informed";
            AddRow(table, string.Empty, this.chkKeepMeInformed);
            CountryManager.InitComboBox(this.cbCountry, true);

            this.butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(236, 8);
            this.butOk.Size = new Size(75, 23);
            this.butOk.Text = "OK";
            this.butOk.Click += this.butOk_Click;

            butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(317, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";

            horizontalPanel.Controls.Add(this.butOk);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(404, 40);

            this.AcceptButton = this.butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(404, 240);
            this.Controls.Add(table);
            this.Controls.Add(horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = UIManager.ApplicationIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRDMOEditAccount";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Account";
        }

        /// <summary>
        /// Each call puts the label in column 0 and the control in column 1 of the row at RowCount,
        /// then adds one, so the order of calls is the order of rows. The first call lands in row
        /// 0.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string text, Control control)
        {
            Label label = new Label();
            label.Anchor = AnchorStyles.Left;
            label.AutoSize = true;
            label.Text = text;
            // Adding left and right anchoring, on top of whatever the control had, stretches it
            // across the 100 percent column.
            control.Anchor |= AnchorStyles.Left | AnchorStyles.Right;
            table.Controls.Add(label, 0, table.RowCount);
            table.Controls.Add(control, 1, table.RowCount);
            table.RowCount++;
        }

        /// <summary>
        /// Checks run in order and stop at the first empty field, showing its message and calling
        /// CancelClose. Only empty text fails; a value of spaces passes.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtFirstName.Text))
            {
                UIManager.ShowValidationMessage(MsgResources.TheFirstNameIsRequired);
                CancelClose();
            }
            else if (string.IsNullOrEmpty(this.txtLastName.Text))
            {
                UIManager.ShowValidationMessage(MsgResources.TheLastNameIsRequired);
                CancelClose();
            }
            else if (string.IsNullOrEmpty(this.cbCountry.Text))
            {
                UIManager.ShowValidationMessage(MsgResources.TheCountryIsRequired);
                CancelClose();
            }
        }

        #endregion
    }
}
