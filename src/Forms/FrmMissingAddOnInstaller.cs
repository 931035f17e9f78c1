/*
 * Dialog that lists add-on identifiers by display name and, on Install, tries to install the
 * checked ones through AddOnManager. Rows are added in the same order as the missingAddOns array,
 * so a checked row index maps straight back to its identifier. The dialog result reports whether
 * any install succeeded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lists the add-ons that entries need and that are not installed; OK installs the checked
    /// ones and closes with OK when at least one was installed.
    /// </summary>
    public class FrmMissingAddOnInstaller : FrmBase
    {
        #region Fields

        private Button butCancel;
        private Button butInstall;
        private CheckedListBox clbAddOns;
        private HorizontalPanel horizontalPanel;
        private Label lblMessage;
        /// <summary>
        /// Kept in the order the rows were added, because butInstall_Click indexes into it with
        /// checked row positions.
        /// </summary>
        private string[] missingAddOns;

        #endregion

        #region Constructors

        public FrmMissingAddOnInstaller(string[] missingAddOns)
        {
            // A null array becomes empty, which leaves the list blank and gives Install nothing to
            // do.
            this.missingAddOns = missingAddOns ?? new string[0];
            foreach (string addOnID in this.missingAddOns)
            {
                // The list box must already exist here, so DoInitializeComponent has run before
                // this body. A row starts checked only when its identifier parses as a GUID, and a
                // null display name shows as an empty row.
                this.clbAddOns.Items.Add(StringUtils.NullToEmpty(AddOnManager.AddOnName(addOnID)), StringUtils.IsGuid(addOnID));
            }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.lblMessage = new Label();
            this.clbAddOns = new CheckedListBox();
            this.horizontalPanel = new HorizontalPanel();
            this.butInstall = new Button();
            this.butCancel = new Button();

            this.lblMessage.Dock = DockStyle.Top;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new Padding(6);
            this.lblMessage.Size = new Size(404, 30);
            this.lblMessage.Text = "Some entries need add-ons that are not installed. Select the add-ons to install.";
            this.clbAddOns.CheckOnClick = true;
            this.clbAddOns.Dock = DockStyle.Fill;
            this.clbAddOns.Name = "clbAddOns";

            this.butInstall.Location = new Point(236, 8);
            this.butInstall.Name = "butInstall";
            this.butInstall.Size = new Size(75, 23);
            this.butInstall.Text = "Install";
            this.butInstall.Click += this.butInstall_Click;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(317, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 23);
            this.butCancel.Text = "Cancel";
            this.horizontalPanel.Controls.Add(this.butInstall);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(404, 40);

            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(404, 260);
            this.Controls.Add(this.clbAddOns);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmMissingAddOnInstaller";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Missing Add-Ons";
        }

        private void butInstall_Click(object sender, EventArgs e)
        {
            bool installed = false;
            foreach (int index in this.clbAddOns.CheckedIndices)
            {
                string addOnID = this.missingAddOns[index];
                // Rows whose identifier is not a GUID are skipped even when the user checks them.
                if (StringUtils.IsGuid(addOnID) && AddOnManager.InstallAddOn(new Guid(addOnID), false))
                {
                    installed = true;
                }
            }

            // Setting DialogResult closes the modal dialog. It is OK only if at least one install
            // returned true, and Cancel otherwise, even when rows were checked.
            this.DialogResult = installed ? DialogResult.OK : DialogResult.Cancel;
        }

        #endregion
    }
}
