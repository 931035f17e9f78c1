/*
 * Three password fields: current key, new key and confirmation. Checks run only when the form
 * closes with OK. If the current key does not match the one held by the data source, or the two
 * new keys differ, a message is shown and the close is cancelled so the user can correct it. After
 * OK the caller reads the new key from MasterKey.
 */
using System.Security;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Changes the master key of the current XML data source: the current key must be given when
    /// one is set, and the new one is entered twice.
    /// </summary>
    public class FrmXmlDataSourceChangeMasterKey : FrmPromptBase
    {
        private PasswordTextBox txtConfirmMasterKey;
        private PasswordTextBox txtCurrentMasterKey;
        private PasswordTextBox txtNewMasterKey;

        public SecureString MasterKey
        {
            // Builds a new SecureString from the new-key box on each read.
            get { return StringUtils.ToSecureString(this.txtNewMasterKey.Password); }
        }

        private static string CurrentMasterKey
        {
            get
            {
                BaseXmlConnectionDataSource dataSource = ConnectionManager.DataSource as BaseXmlConnectionDataSource;
                // When the data source is not XML-based or has no master key, the expected current
                // key is empty, so the current-key box must be left blank.
                return dataSource == null || dataSource.MasterKey == null ? string.Empty : dataSource.MasterKey.FromSecureString();
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtCurrentMasterKey = AddPasswordField("txtCurrentMasterKey", "Current master key");
            this.txtNewMasterKey = AddPasswordField("txtNewMasterKey", "New master key");
            this.txtConfirmMasterKey = AddPasswordField("txtConfirmMasterKey", "Confirm master key");
            Name = "FrmXmlDataSourceChangeMasterKey";
            Text = "Change Master Key";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Closing with any other result skips all checks.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            // The current key is checked first, so at most one message is shown and a wrong
            // current key is reported even when the new keys match.
            if (this.txtCurrentMasterKey.Password != CurrentMasterKey)
            {
                UIManager.ShowValidationMessage("The current master key is invalid.", this.txtCurrentMasterKey);
                // Cancelling the close keeps the dialog open with its fields as typed.
                e.Cancel = true;
            }
            else if (this.txtNewMasterKey.Password != this.txtConfirmMasterKey.Password)
            {
                UIManager.ShowValidationMessage("The master keys do not match.", this.txtConfirmMasterKey);
                e.Cancel = true;
            }
        }
    }
}
