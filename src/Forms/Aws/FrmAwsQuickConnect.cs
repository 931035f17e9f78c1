/*
 * Collects the SSH login name and private key for a quick connect to an AWS instance, and writes
 * them onto the caller's connection's Putty settings. The key comes either as a file path or as
 * raw text pasted or read from a file, picked by two radio buttons. SetControlStates runs after
 * every change so that only the chosen source's controls are enabled, and OK is enabled only when
 * that source has a value. The connection is changed only in the OK click handler, so cancelling
 * leaves it untouched.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Aws;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms.Aws
{
    public partial class FrmAwsQuickConnect : FrmBorder
    {
        private readonly AwsInstance awsInstance;
        private readonly Connection connection;
        /// <summary>
        /// Holds the last key text loaded by paste or file. It is used only to decide whether Clear
        /// and Paste must ask before discarding existing data.
        /// </summary>
        private string privateKeyData;

        /// <summary>
        /// The instance name control must already exist when this runs, since its text is set here
        /// from the public DNS name.
        /// </summary>
        public FrmAwsQuickConnect(AwsInstance awsInstance, Connection connection)
        {
            this.awsInstance = awsInstance;
            this.connection = connection;

            this.txtAwsInstanceName.Text = this.awsInstance.PublicDnsName;
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK. By then butOk_Click has already
        /// written the settings into the connection, so the caller can read them straight away.
        /// </summary>
        public static bool GetConnectionDetails(AwsInstance awsInstance, Connection connection)
        {
            using (FrmAwsQuickConnect form = new FrmAwsQuickConnect(awsInstance, connection))
            {
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            this.CloseOnEscape = true;

            this.rbPrivateKeyFile.Checked = true;
            this.butPrivateKey.Focus();

            this.SetControlStates();
        }

        /// <summary>
        /// The OK rule depends on the selected source. For example, with the file option checked
        /// and an empty filename, OK stays disabled even if key data text is present.
        /// </summary>
        private void SetControlStates()
        {
            this.txtPrivateKeyFilename.Enabled = this.rbPrivateKeyFile.Checked;
            this.butPrivateKey.Enabled = this.rbPrivateKeyFile.Checked;

            this.txtPrivateKeyData.Enabled = this.rbPrivateKeyData.Checked;
            this.butClear.Enabled = this.rbPrivateKeyData.Checked;
            this.butPaste.Enabled = this.rbPrivateKeyData.Checked;
            this.butPrivateKey2.Enabled = this.rbPrivateKeyData.Checked;

            bool ok = (this.rbPrivateKeyData.Checked && !string.IsNullOrEmpty(this.txtPrivateKeyData.Text))
                || (this.rbPrivateKeyFile.Checked && !string.IsNullOrEmpty(this.txtPrivateKeyFilename.Text));

            this.butOk.Enabled = ok;
        }

        private void butClear_Click(object sender, EventArgs e)
        {
            // The confirmation is skipped when no key data has been loaded yet.
            if (string.IsNullOrEmpty(this.privateKeyData) || UIManager.ShowConfirmationMessage(MsgResources.DoYouWantToDeletePrivateKeyInformations))
            {
                this.txtPrivateKeyData.ReadOnly = false;
                this.txtPrivateKeyData.Text = string.Empty;
                this.privateKeyData = string.Empty;
                this.txtPrivateKeyData.ReadOnly = true;

                this.SetControlStates();
            }
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // Only the chosen key source is written, so the other source's earlier value on the
            // connection stays as it was.
            this.connection.Putty.LoginName = this.txtUserName.Text;

            if (this.rbPrivateKeyFile.Checked)
            {
                this.connection.Putty.PrivateKeyFileName = this.txtPrivateKeyFilename.Text;
                this.connection.Putty.PrivateKeyType = PrivateKeyType.File;
            }
            else
            {
                this.connection.Putty.PrivateKeyData = this.txtPrivateKeyData.Text;
                this.connection.Putty.PrivateKeyType = PrivateKeyType.Data;
            }
        }

        private void butPaste_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.privateKeyData) || UIManager.ShowConfirmationMessage(MsgResources.DoYouWantToOverridePrivateKeyInformations))
            {
                // A read-only TextBox ignores Paste, so ReadOnly is lifted only while the box is
                // filled and set back afterwards.
                this.txtPrivateKeyData.ReadOnly = false;
                this.txtPrivateKeyData.Text = string.Empty;
                this.txtPrivateKeyData.Paste();
                this.privateKeyData = this.txtPrivateKeyData.Text;
                this.txtPrivateKeyData.ReadOnly = true;

                this.SetControlStates();
            }
        }

        private void butPrivateKey2_Click(object sender, EventArgs e)
        {
            this.openFileDialog.Filter = BusinessResources.ExtensionFilterPrivateKeyFilesPriPpkAll;
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The same dialog serves both modes. It stores the path in file mode, or reads the
                // file's text into the data box in data mode.
                if (this.rbPrivateKeyFile.Checked)
                {
                    this.txtPrivateKeyFilename.Text = this.openFileDialog.FileName;
                }
                else
                {
                    this.txtPrivateKeyData.ReadOnly = false;
                    this.txtPrivateKeyData.Text = FileUtils.ReadAllText(this.openFileDialog.FileName);
                    this.privateKeyData = this.txtPrivateKeyData.Text;
                    this.txtPrivateKeyData.ReadOnly = true;
                }

                this.SetControlStates();
            }
        }

        private void butPrivateKey_Click(object sender, EventArgs e)
        {
            this.openFileDialog.Filter = BusinessResources.ExtensionFilterPrivateKeyFilesPriPpkAll;
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (this.rbPrivateKeyFile.Checked)
                {
                    this.txtPrivateKeyFilename.Text = this.openFileDialog.FileName;
                }
                else
                {
                    this.txtPrivateKeyData.ReadOnly = false;
                    this.txtPrivateKeyData.Text = FileUtils.ReadAllText(this.openFileDialog.FileName);
                    this.privateKeyData = this.txtPrivateKeyData.Text;
                    this.txtPrivateKeyData.ReadOnly = true;
                }

                this.SetControlStates();
            }
        }

        /// <summary>
        /// Both radio buttons are wired here, so this runs for the button being unchecked as well
        /// as the one being checked.
        /// </summary>
        private void rbCheckedChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }
    }
}
