/*
 * Runs an SSH key generator dialog: the user either generates a new RSA or DSA key at a size
 * picked from a bound combo box, or loads a private key from a file after a passphrase prompt.
 * Both paths store the key in privateKey, show its fingerprints, build the OpenSSH public-key line
 * and enable the save buttons. The save handlers write that same key as a private key file, in a
 * format chosen by the dialog's filter index, or as a public key file. When the enterprise label
 * is visible after load, the generate, load and save buttons are disabled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Rebex.Net;
using Rebex.Security.Certificates;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSSHKeyGenerator : FrmBase
    {
        /// <summary>
        /// Holds the only key size offered for DSA, 1024; it is swapped into cbBits when DSA is
        /// checked.
        /// </summary>
        private DataTable dsaData;
        /// <summary>
        /// Null until a key is generated or loaded; the save handlers and ConstructOpenSSHString
        /// use it without a null check and rely on their buttons being enabled only after it is
        /// set.
        /// </summary>
        SshPrivateKey privateKey;
        /// <summary>
        /// Holds the RSA key sizes 512, 1024, 2048 and 4096, with an int value and a string display
        /// column.
        /// </summary>
        private DataTable rsaData;

        /// <summary>
        /// The tables must be built before binding; once cbBits is bound, SelectedValue is the int
        /// "value" column rather than a designer string item, and index 1 selects 1024.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();
            CheckForIllegalCrossThreadCalls = true;
            GenerateDataForComboBox();
            cbBits.DataSource = rsaData;
            cbBits.ValueMember = "value";
            cbBits.DisplayMember = "display";
            cbBits.SelectedIndex = 1;
        }

        private void ConstructOpenSSHString(SshHostKeyAlgorithm algorithm)
        {
            // Requires privateKey to be set; callers invoke this only right after generating or
            // loading a key.
            byte[] pubkey = privateKey.GetPublicKey();
            string type;

            switch (algorithm)
            {
                case SshHostKeyAlgorithm.RSA:
                    type = "ssh-rsa";
                    break;

                case SshHostKeyAlgorithm.DSS:
                    type = "ssh-dss";
                    break;

                // Any other algorithm shows an error and returns without touching txtOpenSsh, so
                // it keeps its previous text.
                default:
                    UIManager.ShowErrorMessage(MsgResources.UnsupportedAlgorithm, false);
                    return;
            }

            // Produces the authorized_keys form "type base64 comment", e.g. "ssh-rsa <base64 of
            // the public key> username@hostname"; an empty comment leaves a trailing space.
            string result = string.Format("{0} {1} {2}", type, Convert.ToBase64String(pubkey), txtComment.Text);

            txtOpenSsh.Text = result;
        }

        private void FrmSSHKeyGenerator_Load(object sender, EventArgs e)
        {
            // Must run before the Visible checks below, which use the label's visibility to enable
            // or disable the buttons.
            lblEnterpriseOnly.SetControlStates();

            butGenerate.Enabled = !lblEnterpriseOnly.Visible;
            butLoadPrivateKey.Enabled = !lblEnterpriseOnly.Visible;
            // The save buttons also require a key.
            butSavePublicKey.Enabled = !lblEnterpriseOnly.Visible && privateKey != null;
            butSavePrivateKey.Enabled = !lblEnterpriseOnly.Visible && privateKey != null;
        }

        private void GenerateDataForComboBox()
        {
            // Both tables share the "value"/"display" schema so the ValueMember and DisplayMember
            // set at initialization stay valid when the DataSource is swapped.
            rsaData = new DataTable();
            rsaData.Columns.Add("value", typeof(int));
            rsaData.Columns.Add("display", typeof(string));
            rsaData.Rows.Add(rsaData.NewRow());
            rsaData.Rows[0]["value"] = 512;
            rsaData.Rows[0]["display"] = "512";
            rsaData.Rows.Add(rsaData.NewRow());
            rsaData.Rows[1]["value"] = 1024;
            rsaData.Rows[1]["display"] = "1024";
            rsaData.Rows.Add(rsaData.NewRow());
            rsaData.Rows[2]["value"] = 2048;
            rsaData.Rows[2]["display"] = "2048";
            rsaData.Rows.Add(rsaData.NewRow());
            rsaData.Rows[3]["value"] = 4096;
            rsaData.Rows[3]["display"] = "4096";

            dsaData = new DataTable();
            dsaData.Columns.Add("value", typeof(int));
            dsaData.Columns.Add("display", typeof(string));
            dsaData.Rows.Add(dsaData.NewRow());
            dsaData.Rows[0]["value"] = 1024;
            dsaData.Rows[0]["display"] = 1024;
        }

        private void butGenerate_Click(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                Cursor.Current = Cursors.WaitCursor;
                SshHostKeyAlgorithm algorithm;
                if (rbRSA.Checked)
                {
                    algorithm = SshHostKeyAlgorithm.RSA;
                }
                else
                {
                    algorithm = SshHostKeyAlgorithm.DSS;
                }

                // The cast works only because cbBits is bound to a table whose "value" column is
                // typed int.
                int keySize = (int) cbBits.SelectedValue;

                privateKey = SshPrivateKey.Generate(algorithm, keySize);

                // Both fingerprints of the new key are shown: MD5 in the first box, SHA-1 in the
                // second.
                txtFingerprint.Text = privateKey.Fingerprint.ToString(SignatureHashAlgorithm.MD5);
                txtFingerprint2.Text = privateKey.Fingerprint.ToString(SignatureHashAlgorithm.SHA1);

                ConstructOpenSSHString(algorithm);

                // Only a non-empty OpenSSH line is copied to the clipboard.
                if (!string.IsNullOrEmpty(txtOpenSsh.Text))
                {
                    ClipboardManager.Copy(txtOpenSsh.Text, false);
                    UIManager.ShowMessage(MsgResources.NewPrivateKeyHasBeenCopiedInTheClipboard);
                }

                butSavePrivateKey.Enabled = true;
                butSavePublicKey.Enabled = true;
            }
        }

        private void butLoadPrivateKey_Click(object sender, EventArgs e)
        {
            openFileDialog.FileName = string.Empty;
            openFileDialog.Filter = BusinessResources.ExtensionFilterPrivateKeyFilesPriPpkAll;

            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {

                    using (FrmNewSecureName frmSecure = new FrmNewSecureName())
                    {
                        frmSecure.HeaderTitle = MsgResources.PassphraseForTheKeyFile;
                        frmSecure.Label = MsgResources.Passphrase;
                        // The prompt starts empty.
                        frmSecure.TextValue = string.Empty;

                        if (frmSecure.ShowDialog(this) == DialogResult.OK)
                        {
                            privateKey = new SshPrivateKey(openFileDialog.FileName, frmSecure.TextValue);
                            // Setting these radio buttons raises rbRSA_CheckedChanged, which
                            // rebinds cbBits and resets its selection to the default for the
                            // loaded algorithm.
                            rbRSA.Checked = privateKey.KeyAlgorithm == SshHostKeyAlgorithm.RSA;
                            rbDSA.Checked = privateKey.KeyAlgorithm == SshHostKeyAlgorithm.DSS;
                            // Only the first fingerprint box is refreshed here, using the
                            // fingerprint's default ToString format.
                            txtFingerprint.Text = privateKey.Fingerprint.ToString();

                            ConstructOpenSSHString(privateKey.KeyAlgorithm);

                            // Clears any passphrase typed earlier so it is not silently reused
                            // when saving the loaded key.
                            txtPassphrase.Password = string.Empty;
                            txtConfirmPassphrase.Password = string.Empty;

                            butSavePrivateKey.Enabled = true;
                            butSavePublicKey.Enabled = true;
                        }
                        else
                        {
                            // Cancelling the passphrase prompt returns before the success message
                            // below.
                            UIManager.ShowWarningMessage(string.Format(MsgResources.LoadingOfFileXWasCanceled, openFileDialog.FileName));
                            return;
                        }
                    }


                }
                catch (Exception ex)
                {
                    // Any failure while reading the key file is reported with the exception
                    // message, and the method returns.
                    UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToLoadTheKey, ex.Message), false);
                    return;
                }

                UIManager.ShowMessage(MsgResources.KeyWasSuccessfulyLoaded);
            }
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void butSavePrivateKey_Click(object sender, EventArgs e)
        {
            // The passphrase and its confirmation must match; otherwise nothing is saved.
            if (txtPassphrase.Password != txtConfirmPassphrase.Password)
            {
                UIManager.ShowErrorMessage(MsgResources.GivenPassphrasesDoNotMatch, false);
                return;
            }

            string passphrase;
            // An empty passphrase needs the user's confirmation and is then passed as null, saving
            // the key without a passphrase.
            if (txtPassphrase.Password == string.Empty)
            {
                bool res = UIManager.ShowConfirmationMessage(MsgResources.AreYouSureYouWantToSaveThisKeyWithoutAPassphrase);
                if (!res)
                    return;
                passphrase = null;
            }
            else
            {
                passphrase = txtPassphrase.Password;
            }

            saveFileDialog.FileName = string.Empty;
            saveFileDialog.DefaultExt = "pri";
            saveFileDialog.Filter = BusinessResources.ExtensionFilterPKCS8PriPpkPri;
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                int filterIndex = saveFileDialog.FilterIndex;
                SshPrivateKeyFormat format;

                // FilterIndex is 1-based: 1 selects PKCS#8, 2 PuTTY, 3 OpenSSH; any other index
                // falls back to PKCS#8.
                switch (filterIndex)
                {
                    case 1:
                        format = SshPrivateKeyFormat.Pkcs8;
                        break;

                    case 2:
                        format = SshPrivateKeyFormat.Putty;
                        break;

                    case 3:
                        format = SshPrivateKeyFormat.OpenSsh;
                        break;

                    default:
                        format = SshPrivateKeyFormat.Pkcs8;
                        break;
                }
                // The comment box's current text is written into the key just before saving, so
                // edits made after generating or loading are kept.
                privateKey.Comment = txtComment.Text;
                privateKey.Save(saveFileDialog.FileName, passphrase, format);

                UIManager.ShowMessage(MsgResources.ThePrivateKeyWasSuccessfulySaved);
            }
        }

        private void butSavePublicKey_Click(object sender, EventArgs e)
        {
            saveFileDialog.FileName = string.Empty;
            saveFileDialog.Filter = BusinessResources.ExtensionFilterPublicKey;
            saveFileDialog.DefaultExt = "pub";
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                privateKey.Comment = txtComment.Text;
                privateKey.SavePublicKey(saveFileDialog.FileName);
                UIManager.ShowMessage(MsgResources.ThePublicKeyWasSuccessfulySaved);
            }
        }

        /// <summary>
        /// Handles CheckedChanged for both radio buttons, so one switch runs this twice; both runs
        /// read rbRSA.Checked and end in the same state.
        /// </summary>
        private void rbRSA_CheckedChanged(object sender, EventArgs e)
        {
            if (rbRSA.Checked)
            {
                cbBits.DataSource = rsaData;
                // Switching to RSA always resets the size to 1024, index 1, and drops any earlier
                // choice.
                cbBits.SelectedIndex = 1;
            }
            else
            {
                cbBits.DataSource = dsaData;
                // DSA offers a single size, so index 0 selects 1024.
                cbBits.SelectedIndex = 0;
            }
        }
    }
}
