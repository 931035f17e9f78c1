/*
 * Edits the shared data source settings in a tabbed dialog. On Load each value from
 * ConnectionManager.DataSourceSettings is copied into a control; OK validates the minimal version
 * text, copies the controls back into that settings object, saves it through ConnectionManager and
 * then asks the main form to refresh its control states. Excluded item types are edited in child
 * dialogs and held in a field until OK, so Cancel discards them along with everything else. One
 * SetControlStates routine keeps the idle timeout, minimal version and offline expiration inputs
 * enabled only while the option they depend on is on.
 */
#region

using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

#endregion

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmDataSourceSettings : FrmBorder
    {
        private System.ComponentModel.IContainer components;
        private Button butOk;
        private Button butCancel;
        private HorizontalPanel horizontalPanel1;
        private TabControl tabControl;
        private TabPage tpGeneral;
        private NumericUpDown numOfflineExpiration;
        private Label lblDays;
        private Label lblExpiration;
        private CheckBox chkAllowLocalSpecificSettings;
        private CheckBox chkAllowUserSpecificSettings;
        private TabPage tpPasswordPolicy;
        private LinkLabel butAllowPasswordForExternalSystem;
        private NumericUpDown numPasswordHistory;
        private Label lblItems;
        private Label lblPasswordHistory;
        private CheckBox chkAllowSendKeyPassword;
        private CheckBox chkAllowClipboardPassword;
        private CheckBox chkAllowRevealPasswordForAdminAndAuthorizedUsers;
        private CheckBox chkDisablePasswordVariableInCommandLine;
        private CheckBox chkDisableLocalPassword;
        private CheckBox chkDisableSharedPassword;
        private TabPage tpVersionManagement;
        private Label lblDataSourceSettingsVersionExample;
        private TextBox txtMinimalVersion;
        private CheckBox chkCheckMinimalVersion;
        private TextBox txtSystemMessage;
        private Label lblClientInstallPathUrl;
        private TextBox txtInstallerPath;
        private Label lblSerialSiteGlobal;
        private Button butClear;
        private Label lblVersionValue;
        private Button butCurrent;
        private MaskedTextBox txtSerial;
        private CheckBox chkDisableAutoUpdate;
        private CheckBox chkDisableSharedFavorites;
        private CheckBox chkDisableDragAndDrop;
        private ComboBox cbOfflineMode;
        private Label lblOfflineMode;
        private CheckBox chkAllowLogCommentsEditing;
        private TabPage tpSystemMessage;
        private CheckBox chkForceApplicationPasswordWindows;
        private CheckBox chkPromptForCredentialsBeforeGoingOffline;
        private CheckBox chkDisableStackTrace;
        private CheckBox chkHideRegistration;
        private TabPage tpTypes;
        private Button butDocument;
        private Button butContact;
        private Button butGroup;
        private Button butCredentials;
        private Button butSession;
        private OfficeLabel gbTypeAvailability;
        private CheckBox chkDisableUserSpecificSettingsPassword;
        private CheckBox chkDisableToolPassword;
        private OfficeLabel lblOffline;
        private OfficeLabel lblSecurity;
        private OfficeLabel gbGeneral;
        private OfficeLabel lblPassword;
        private OfficeLabel gbVersion;
        private OfficeLabel gbSystemMessage;
        private CheckBox chkLockApplicationWhenMinimized;
        private CheckBox chkLockOnIdle;
        private Label lblMinutes;
        private NumericUpDown numLockOnIdleTimeOut;
        private CheckBox chkDisableDataSourcePassword;
        private CheckBox chkDisablePrivateVault;
        private CheckBox chkForceApplicationPasswordGoogle;
        private CheckBox chkDisableQuickConnect;

        /// <summary>
        /// Reads the mode currently selected in the combo, not the stored setting; SetControlStates
        /// and the OK handler both rely on this live value.
        /// </summary>
        public OfflineMode OfflineMode
        {
            get { return Combo.GetValue<OfflineMode>(this.cbOfflineMode); }
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        /// <summary>
        /// Working copy of the excluded type list, filled on Load, replaced by Edit when a child
        /// dialog returns OK, and written back only in butOk_Click. It is one array for all item
        /// kinds, so each kind's dialog receives and returns the whole list.
        /// </summary>
        private string[] excludedTypes;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        private Daldevel.RemoteDesktopManager.Frames.FreInfoText lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged;

        /// <summary>
        /// InitializeComponent must run before SetControlStates, which reads controls it creates.
        /// This first call uses designer defaults; Load later fixes the states through the change
        /// events its assignments raise.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();
            this.SetControlStates();

            lblVersionValue.Text = string.Format(UIResources.lblVersionX, SystemManager.AssemblyVersion);
        }

        /// <summary>
        /// Session types use their own dialog without descriptors, while every other kind passes
        /// ConnectionManager.GetDescriptors for that kind to the generic dialog. In both cases the
        /// field is overwritten only on DialogResult.OK, so closing a child dialog any other way
        /// keeps the previous list.
        /// </summary>
        private void Edit(ItemTypeEnum itemTypeEnum)
        {
            if (itemTypeEnum == ItemTypeEnum.Session)
            {
                using (FrmExcludedSessionOptions frm = new FrmExcludedSessionOptions())
                {
                    frm.ExcludedTypes = this.excludedTypes;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.excludedTypes = frm.ExcludedTypes;
                    }
                }
            }
            else
            {
                using (FrmExcludedTypeOptions frm = new FrmExcludedTypeOptions(ConnectionManager.GetDescriptors(itemTypeEnum)))
                {
                    frm.ExcludedTypes = this.excludedTypes;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.excludedTypes = frm.ExcludedTypes;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the combo before any value is selected, then maps stored settings onto controls.
        /// Assigning Checked or the combo value raises the wired CheckedChanged and
        /// SelectedIndexChanged handlers, which re-run SetControlStates as the values arrive.
        /// </summary>
        private void FrmDatabaseSettings_Load(object sender, EventArgs e)
        {
            Combo.Load(this.cbOfflineMode, OfflineMode.ReadOnly, OfflineMode.Cache);
            DataSourceSettings dataSourceSettings = ConnectionManager.DataSourceSettings;
            OfflineMode offlineMode = dataSourceSettings.OfflineMode;
            // A stored Cache mode is shown as Disabled, so the combo then holds Disabled and
            // pressing OK writes Disabled back rather than Cache.
            if (offlineMode == OfflineMode.Cache)
            {
                offlineMode = OfflineMode.Disabled;
            }

            this.excludedTypes = dataSourceSettings.ExcludedTypes;

            Combo.SetValue(this.cbOfflineMode, offlineMode);
            this.chkCheckMinimalVersion.Checked = dataSourceSettings.CheckMinimalVersion;
            this.chkDisableSharedPassword.Checked = dataSourceSettings.DisableSharedPassword;
            this.chkDisableLocalPassword.Checked = dataSourceSettings.DisableLocalPassword;
            this.chkDisablePasswordVariableInCommandLine.Checked = dataSourceSettings.DisablePasswordVariable;
            this.chkDisableToolPassword.Checked = dataSourceSettings.DisableToolPassword;
            this.chkDisableUserSpecificSettingsPassword.Checked = dataSourceSettings.DisableUserSpecificSettingsPassword;

            this.chkDisablePrivateVault.Checked = dataSourceSettings.DisablePrivateVault;
            this.chkDisableDataSourcePassword.Checked = dataSourceSettings.DisableDataSourcePassword;
            this.chkDisableQuickConnect.Checked = dataSourceSettings.DisableQuickConnect;



            this.chkDisableDragAndDrop.Checked = dataSourceSettings.DisableDragAndDrop;
            this.chkAllowRevealPasswordForAdminAndAuthorizedUsers.Checked = dataSourceSettings.AllowRevealPassword;
            this.chkAllowClipboardPassword.Checked = dataSourceSettings.AllowClipboardPassword;
            this.chkAllowSendKeyPassword.Checked = dataSourceSettings.AllowSendKeyPassword;
            this.chkAllowLocalSpecificSettings.Checked = dataSourceSettings.AllowLocalSpecificSettings;
            this.chkAllowLogCommentsEditing.Checked = dataSourceSettings.AllowLogCommentsEditing;
            this.chkForceApplicationPasswordWindows.Checked = dataSourceSettings.ForceApplicationPasswordWindows;
            this.chkForceApplicationPasswordGoogle.Checked = dataSourceSettings.ForceApplicationGoogleAuthentification;

            // DefaultBoolean is three-valued: only True ticks the box, so both Default and False
            // show unchecked, and OK later writes Default for an unchecked box.
            if (dataSourceSettings.AutoLockOnMinimize == DefaultBoolean.True)
            {
                this.chkLockApplicationWhenMinimized.Checked = true;
            }

            // The timeout is loaded even when lock on idle is off; NumericUpDown.Value throws if
            // the stored number lies outside 0..60000.
            this.numLockOnIdleTimeOut.Value = dataSourceSettings.AutoLockTimeOut;
            if (dataSourceSettings.AutoLockOnIdle == DefaultBoolean.True)
            {
                this.chkLockOnIdle.Checked = true;
            }

            this.chkDisableSharedFavorites.Checked = dataSourceSettings.DisableSharedFavorites;
            // Only AlwaysPrompt ticks the box; OK saves either AlwaysPrompt or Disabled, so any
            // other stored value becomes Disabled on save.
            this.chkPromptForCredentialsBeforeGoingOffline.Checked = dataSourceSettings.PromptForOfflinePassword == PromptForOfflinePassword.AlwaysPrompt;
            this.chkDisableAutoUpdate.Checked = dataSourceSettings.DisableAutoUpdate;
            this.chkAllowUserSpecificSettings.Checked = dataSourceSettings.AllowUserSpecificSettings;
            // Both this value and the password history must lie in 0..30, the designer range of
            // their spinners, or the Value setter throws.
            this.numOfflineExpiration.Value = dataSourceSettings.OfflineModeExpiration;
            this.numPasswordHistory.Value = dataSourceSettings.PasswordHistory;
            this.txtSystemMessage.Text = StringUtils.ReplaceXmlLine(dataSourceSettings.SystemMessage);
            this.txtSerial.Text = dataSourceSettings.Serial;
            this.chkDisableStackTrace.Checked = dataSourceSettings.DisableStackTrace;

            this.chkPromptForCredentialsBeforeGoingOffline.Visible = ConnectionManager.DataSource.Security.IsOfflinePasswordValidationSupported;

            // The same two text boxes serve both products. If both flags were true, the RDM values
            // loaded second would overwrite the PVM ones; if neither is true the boxes stay empty
            // and nothing is saved for them.
            if (ApplicationManager.IsVault)
            {
                this.txtInstallerPath.Text = dataSourceSettings.PVMInstallerPath;
                this.txtMinimalVersion.Text = dataSourceSettings.PVMMinimalVersion;
            }

            if (ApplicationManager.IsRemoteDesktopManager)
            {
                this.txtInstallerPath.Text = dataSourceSettings.RDMInstallerPath;
                this.txtMinimalVersion.Text = dataSourceSettings.RDMMinimalVersion;
            }

            this.chkHideRegistration.Checked = dataSourceSettings.HideRegistration;
        }

        /// <summary>
        /// Example: unticking lock on idle disables the minutes spinner, and choosing Disabled in
        /// the offline combo disables the expiration days.
        /// </summary>
        private void SetControlStates()
        {
            this.txtMinimalVersion.Enabled = this.chkCheckMinimalVersion.Checked;
            this.numOfflineExpiration.Enabled = this.OfflineMode != OfflineMode.Disabled;

            this.numLockOnIdleTimeOut.Enabled = this.chkLockOnIdle.Checked;
        }

        /// <summary>
        /// Event-handler form wired to chkLockOnIdle, chkCheckMinimalVersion and cbOfflineMode, so
        /// each change re-evaluates all dependent controls at once.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private bool ValidateControls()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.txtMinimalVersion.Text))
                {
                    Version version = new Version(this.txtMinimalVersion.Text);
                    if (version.Major > 100)
                    {
                        return false;
                    }
                }
            }
            catch
            {
                UIManager.ShowErrorMessage(MsgResources.PleaseEnterAValidVersion, false);
                this.txtMinimalVersion.Select();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the external system password dialog owned by this form; its result is not read
        /// here.
        /// </summary>
        private void butAllowPasswordForExternalSystem_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (FrmConnectionUnsafePassword form = new FrmConnectionUnsafePassword())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// A cleared message is saved as an empty string when OK is pressed.
        /// </summary>
        private void butClear_Click(object sender, EventArgs e)
        {
            this.txtSystemMessage.Text = string.Empty;
        }

        private void butContact_Click(object sender, EventArgs e)
        {
            this.Edit(ItemTypeEnum.Contact);
        }

        private void butCredentials_Click(object sender, EventArgs e)
        {
            this.Edit(ItemTypeEnum.Credential);
        }

        /// <summary>
        /// Fills in the running assembly version but leaves the minimal version checkbox unchanged.
        /// </summary>
        private void butCurrent_Click(object sender, EventArgs e)
        {
            this.txtMinimalVersion.Text = SystemManager.AssemblyVersion;
        }

        private void butDocument_Click(object sender, EventArgs e)
        {
            this.Edit(ItemTypeEnum.Document);
        }

        private void butGroup_Click(object sender, EventArgs e)
        {
            this.Edit(ItemTypeEnum.Group);
        }

        /// <summary>
        /// butOk has DialogResult.OK, so validation failure calls CancelClose and returns before
        /// any setting is touched.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (!this.ValidateControls())
            {
                this.CancelClose();
                return;
            }

            // Controls are written into the object returned by
            // ConnectionManager.DataSourceSettings, and that same object is passed to
            // SaveDataSourceSettings below.
            DataSourceSettings dataSourceSettings = ConnectionManager.DataSourceSettings;
            dataSourceSettings.OfflineMode = this.OfflineMode;
            dataSourceSettings.CheckMinimalVersion = this.chkCheckMinimalVersion.Checked;

            if (this.chkLockApplicationWhenMinimized.Checked)
            {
                dataSourceSettings.AutoLockOnMinimize = DefaultBoolean.True;
            }
            else
            {
                dataSourceSettings.AutoLockOnMinimize = DefaultBoolean.Default;
            }

            // When idle locking is off the timeout is stored as 0 regardless of the spinner, so
            // the next Load shows 0 minutes.
            if (this.chkLockOnIdle.Checked)
            {
                dataSourceSettings.AutoLockOnIdle = DefaultBoolean.True;
                dataSourceSettings.AutoLockTimeOut = (int) this.numLockOnIdleTimeOut.Value;
            }
            else
            {
                dataSourceSettings.AutoLockOnIdle = DefaultBoolean.Default;
                dataSourceSettings.AutoLockTimeOut = 0;
            }

            dataSourceSettings.ForceApplicationPasswordWindows = this.chkForceApplicationPasswordWindows.Checked;
            dataSourceSettings.ForceApplicationGoogleAuthentification = this.chkForceApplicationPasswordGoogle.Checked;
            dataSourceSettings.DisableStackTrace = this.chkDisableStackTrace.Checked;
            dataSourceSettings.DisableSharedPassword = this.chkDisableSharedPassword.Checked;
            dataSourceSettings.DisableLocalPassword = this.chkDisableLocalPassword.Checked;
            dataSourceSettings.DisablePasswordVariable = this.chkDisablePasswordVariableInCommandLine.Checked;
            dataSourceSettings.DisableToolPassword = this.chkDisableToolPassword.Checked;
            dataSourceSettings.DisableUserSpecificSettingsPassword = this.chkDisableUserSpecificSettingsPassword.Checked;

            dataSourceSettings.DisablePrivateVault= this.chkDisablePrivateVault.Checked;
            dataSourceSettings.DisableDataSourcePassword = this.chkDisableDataSourcePassword.Checked;
            dataSourceSettings.DisableQuickConnect = this.chkDisableQuickConnect.Checked;
            dataSourceSettings.DisableDragAndDrop = this.chkDisableDragAndDrop.Checked;
            dataSourceSettings.AllowRevealPassword = this.chkAllowRevealPasswordForAdminAndAuthorizedUsers.Checked;
            dataSourceSettings.AllowClipboardPassword = this.chkAllowClipboardPassword.Checked;
            dataSourceSettings.AllowSendKeyPassword = this.chkAllowSendKeyPassword.Checked;
            dataSourceSettings.AllowLocalSpecificSettings = this.chkAllowLocalSpecificSettings.Checked;
            dataSourceSettings.AllowLogCommentsEditing = this.chkAllowLogCommentsEditing.Checked;
            dataSourceSettings.DisableSharedFavorites = this.chkDisableSharedFavorites.Checked;
            dataSourceSettings.PromptForOfflinePassword = this.chkPromptForCredentialsBeforeGoingOffline.Checked
                ? PromptForOfflinePassword.AlwaysPrompt : PromptForOfflinePassword.Disabled;
            dataSourceSettings.DisableAutoUpdate = this.chkDisableAutoUpdate.Checked;
            dataSourceSettings.AllowUserSpecificSettings = this.chkAllowUserSpecificSettings.Checked;
            dataSourceSettings.OfflineModeExpiration = (int)this.numOfflineExpiration.Value;
            dataSourceSettings.PasswordHistory = (int)this.numPasswordHistory.Value;
            // Saved as typed; unlike Load, no StringUtils conversion is applied on the way back.
            dataSourceSettings.SystemMessage = this.txtSystemMessage.Text;
            dataSourceSettings.Serial = this.txtSerial.Text;
            dataSourceSettings.HideRegistration = this.chkHideRegistration.Checked;
            // Persists whatever the type dialogs left in the field, or the loaded list if none was
            // accepted.
            dataSourceSettings.ExcludedTypes = this.excludedTypes;

            // Mirrors the product branches in Load, so the text boxes go to the same PVM or RDM
            // fields they were read from.
            if (ApplicationManager.IsVault)
            {
                dataSourceSettings.PVMInstallerPath = this.txtInstallerPath.Text;
                dataSourceSettings.PVMMinimalVersion = this.txtMinimalVersion.Text;
            }

            if (ApplicationManager.IsRemoteDesktopManager)
            {
                dataSourceSettings.RDMInstallerPath = this.txtInstallerPath.Text;
                dataSourceSettings.RDMMinimalVersion = this.txtMinimalVersion.Text;
            }

            // Saves first, then refreshes the main form so its controls reflect the new policy.
            ConnectionManager.SaveDataSourceSettings(dataSourceSettings);
            UIManager.FrmMain.SetControlStates();
        }

        private void butSession_Click(object sender, EventArgs e)
        {
            this.Edit(ItemTypeEnum.Session);
        }

        /// <summary>
        /// Releases the designer container when disposing, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout with five tabs. OK and Cancel are the accept and cancel buttons;
        /// Cancel has no click handler, so cancelling writes nothing. The serial mask needs five
        /// groups of five ASCII alphanumerics, and the Load handler is wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chkForceApplicationPasswordGoogle = new System.Windows.Forms.CheckBox();
            this.chkDisablePrivateVault = new System.Windows.Forms.CheckBox();
            this.chkLockApplicationWhenMinimized = new System.Windows.Forms.CheckBox();
            this.chkLockOnIdle = new System.Windows.Forms.CheckBox();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.numLockOnIdleTimeOut = new System.Windows.Forms.NumericUpDown();
            this.lblOffline = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.lblSecurity = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.gbGeneral = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.chkDisableStackTrace = new System.Windows.Forms.CheckBox();
            this.chkPromptForCredentialsBeforeGoingOffline = new System.Windows.Forms.CheckBox();
            this.chkForceApplicationPasswordWindows = new System.Windows.Forms.CheckBox();
            this.chkAllowLogCommentsEditing = new System.Windows.Forms.CheckBox();
            this.lblOfflineMode = new System.Windows.Forms.Label();
            this.cbOfflineMode = new System.Windows.Forms.ComboBox();
            this.chkDisableDragAndDrop = new System.Windows.Forms.CheckBox();
            this.chkDisableSharedFavorites = new System.Windows.Forms.CheckBox();
            this.numOfflineExpiration = new System.Windows.Forms.NumericUpDown();
            this.lblDays = new System.Windows.Forms.Label();
            this.lblExpiration = new System.Windows.Forms.Label();
            this.chkAllowLocalSpecificSettings = new System.Windows.Forms.CheckBox();
            this.chkAllowUserSpecificSettings = new System.Windows.Forms.CheckBox();
            this.tpPasswordPolicy = new System.Windows.Forms.TabPage();
            this.chkDisableDataSourcePassword = new System.Windows.Forms.CheckBox();
            this.lblPassword = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.chkDisableUserSpecificSettingsPassword = new System.Windows.Forms.CheckBox();
            this.chkDisableToolPassword = new System.Windows.Forms.CheckBox();
            this.butAllowPasswordForExternalSystem = new System.Windows.Forms.LinkLabel();
            this.numPasswordHistory = new System.Windows.Forms.NumericUpDown();
            this.lblItems = new System.Windows.Forms.Label();
            this.lblPasswordHistory = new System.Windows.Forms.Label();
            this.chkAllowSendKeyPassword = new System.Windows.Forms.CheckBox();
            this.chkAllowClipboardPassword = new System.Windows.Forms.CheckBox();
            this.chkAllowRevealPasswordForAdminAndAuthorizedUsers = new System.Windows.Forms.CheckBox();
            this.chkDisablePasswordVariableInCommandLine = new System.Windows.Forms.CheckBox();
            this.chkDisableLocalPassword = new System.Windows.Forms.CheckBox();
            this.chkDisableSharedPassword = new System.Windows.Forms.CheckBox();
            this.tpVersionManagement = new System.Windows.Forms.TabPage();
            this.gbVersion = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.chkHideRegistration = new System.Windows.Forms.CheckBox();
            this.txtSerial = new System.Windows.Forms.MaskedTextBox();
            this.butCurrent = new System.Windows.Forms.Button();
            this.lblSerialSiteGlobal = new System.Windows.Forms.Label();
            this.lblClientInstallPathUrl = new System.Windows.Forms.Label();
            this.txtInstallerPath = new System.Windows.Forms.TextBox();
            this.lblDataSourceSettingsVersionExample = new System.Windows.Forms.Label();
            this.txtMinimalVersion = new System.Windows.Forms.TextBox();
            this.chkCheckMinimalVersion = new System.Windows.Forms.CheckBox();
            this.chkDisableAutoUpdate = new System.Windows.Forms.CheckBox();
            this.tpSystemMessage = new System.Windows.Forms.TabPage();
            this.gbSystemMessage = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged = new Daldevel.RemoteDesktopManager.Frames.FreInfoText();
            this.butClear = new System.Windows.Forms.Button();
            this.txtSystemMessage = new System.Windows.Forms.TextBox();
            this.tpTypes = new System.Windows.Forms.TabPage();
            this.gbTypeAvailability = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.butDocument = new System.Windows.Forms.Button();
            this.butContact = new System.Windows.Forms.Button();
            this.butGroup = new System.Windows.Forms.Button();
            this.butCredentials = new System.Windows.Forms.Button();
            this.butSession = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.lblVersionValue = new System.Windows.Forms.Label();
            this.chkDisableQuickConnect = new System.Windows.Forms.CheckBox();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLockOnIdleTimeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOfflineExpiration)).BeginInit();
            this.tpPasswordPolicy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPasswordHistory)).BeginInit();
            this.tpVersionManagement.SuspendLayout();
            this.tpSystemMessage.SuspendLayout();
            this.tpTypes.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(502, 5);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 27);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(583, 5);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 27);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpPasswordPolicy);
            this.tabControl.Controls.Add(this.tpVersionManagement);
            this.tabControl.Controls.Add(this.tpSystemMessage);
            this.tabControl.Controls.Add(this.tpTypes);
            this.tabControl.Location = new System.Drawing.Point(7, 65);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(653, 386);
            this.tabControl.TabIndex = 1;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkDisableQuickConnect);
            this.tpGeneral.Controls.Add(this.chkForceApplicationPasswordGoogle);
            this.tpGeneral.Controls.Add(this.chkDisablePrivateVault);
            this.tpGeneral.Controls.Add(this.chkLockApplicationWhenMinimized);
            this.tpGeneral.Controls.Add(this.chkLockOnIdle);
            this.tpGeneral.Controls.Add(this.lblMinutes);
            this.tpGeneral.Controls.Add(this.numLockOnIdleTimeOut);
            this.tpGeneral.Controls.Add(this.lblOffline);
            this.tpGeneral.Controls.Add(this.lblSecurity);
            this.tpGeneral.Controls.Add(this.gbGeneral);
            this.tpGeneral.Controls.Add(this.chkDisableStackTrace);
            this.tpGeneral.Controls.Add(this.chkPromptForCredentialsBeforeGoingOffline);
            this.tpGeneral.Controls.Add(this.chkForceApplicationPasswordWindows);
            this.tpGeneral.Controls.Add(this.chkAllowLogCommentsEditing);
            this.tpGeneral.Controls.Add(this.lblOfflineMode);
            this.tpGeneral.Controls.Add(this.cbOfflineMode);
            this.tpGeneral.Controls.Add(this.chkDisableDragAndDrop);
            this.tpGeneral.Controls.Add(this.chkDisableSharedFavorites);
            this.tpGeneral.Controls.Add(this.numOfflineExpiration);
            this.tpGeneral.Controls.Add(this.lblDays);
            this.tpGeneral.Controls.Add(this.lblExpiration);
            this.tpGeneral.Controls.Add(this.chkAllowLocalSpecificSettings);
            this.tpGeneral.Controls.Add(this.chkAllowUserSpecificSettings);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(645, 360);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkForceApplicationPasswordGoogle
            // 
            this.chkForceApplicationPasswordGoogle.AutoSize = true;
            this.chkForceApplicationPasswordGoogle.Location = new System.Drawing.Point(20, 262);
            this.chkForceApplicationPasswordGoogle.Name = "chkForceApplicationPasswordGoogle";
            this.chkForceApplicationPasswordGoogle.Size = new System.Drawing.Size(282, 17);
            this.chkForceApplicationPasswordGoogle.TabIndex = 21;
            this.chkForceApplicationPasswordGoogle.Text = "Force application security with Google Authentificator";
            this.chkForceApplicationPasswordGoogle.UseVisualStyleBackColor = true;
            // 
            // chkDisablePrivateVault
            // 
            this.chkDisablePrivateVault.AutoSize = true;
            this.chkDisablePrivateVault.Location = new System.Drawing.Point(20, 102);
            this.chkDisablePrivateVault.Name = "chkDisablePrivateVault";
            this.chkDisablePrivateVault.Size = new System.Drawing.Size(124, 17);
            this.chkDisablePrivateVault.TabIndex = 20;
            this.chkDisablePrivateVault.Text = "Disable private vault";
            this.chkDisablePrivateVault.UseVisualStyleBackColor = true;
            // 
            // chkLockApplicationWhenMinimized
            // 
            this.chkLockApplicationWhenMinimized.AutoSize = true;
            this.chkLockApplicationWhenMinimized.Location = new System.Drawing.Point(20, 285);
            this.chkLockApplicationWhenMinimized.Name = "chkLockApplicationWhenMinimized";
            this.chkLockApplicationWhenMinimized.Size = new System.Drawing.Size(178, 17);
            this.chkLockApplicationWhenMinimized.TabIndex = 16;
            this.chkLockApplicationWhenMinimized.Text = "Lock application when minimized";
            this.chkLockApplicationWhenMinimized.UseVisualStyleBackColor = true;
            // 
            // chkLockOnIdle
            // 
            this.chkLockOnIdle.AutoSize = true;
            this.chkLockOnIdle.Location = new System.Drawing.Point(20, 308);
            this.chkLockOnIdle.Name = "chkLockOnIdle";
            this.chkLockOnIdle.Size = new System.Drawing.Size(81, 17);
            this.chkLockOnIdle.TabIndex = 17;
            this.chkLockOnIdle.Text = "Lock on idle";
            this.chkLockOnIdle.UseVisualStyleBackColor = true;
            this.chkLockOnIdle.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(111, 335);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(44, 13);
            this.lblMinutes.TabIndex = 19;
            this.lblMinutes.Text = "minutes";
            // 
            // numLockOnIdleTimeOut
            // 
            this.numLockOnIdleTimeOut.Location = new System.Drawing.Point(52, 332);
            this.numLockOnIdleTimeOut.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.numLockOnIdleTimeOut.Name = "numLockOnIdleTimeOut";
            this.numLockOnIdleTimeOut.Size = new System.Drawing.Size(51, 21);
            this.numLockOnIdleTimeOut.TabIndex = 18;
            // 
            // lblOffline
            // 
            this.lblOffline.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOffline.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOffline.Location = new System.Drawing.Point(4, 126);
            this.lblOffline.Name = "lblOffline";
            this.lblOffline.Size = new System.Drawing.Size(636, 23);
            this.lblOffline.TabIndex = 7;
            this.lblOffline.Text = "Offline";
            // 
            // lblSecurity
            // 
            this.lblSecurity.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSecurity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSecurity.Location = new System.Drawing.Point(4, 211);
            this.lblSecurity.Name = "lblSecurity";
            this.lblSecurity.Size = new System.Drawing.Size(636, 23);
            this.lblSecurity.TabIndex = 14;
            this.lblSecurity.Text = "Security";
            // 
            // gbGeneral
            // 
            this.gbGeneral.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbGeneral.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gbGeneral.Location = new System.Drawing.Point(4, 3);
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Size = new System.Drawing.Size(636, 23);
            this.gbGeneral.TabIndex = 0;
            this.gbGeneral.Text = "General";
            // 
            // chkDisableStackTrace
            // 
            this.chkDisableStackTrace.AutoSize = true;
            this.chkDisableStackTrace.Location = new System.Drawing.Point(287, 79);
            this.chkDisableStackTrace.Name = "chkDisableStackTrace";
            this.chkDisableStackTrace.Size = new System.Drawing.Size(116, 17);
            this.chkDisableStackTrace.TabIndex = 6;
            this.chkDisableStackTrace.Text = "Disable stack trace";
            this.chkDisableStackTrace.UseVisualStyleBackColor = true;
            // 
            // chkPromptForCredentialsBeforeGoingOffline
            // 
            this.chkPromptForCredentialsBeforeGoingOffline.AutoSize = true;
            this.chkPromptForCredentialsBeforeGoingOffline.Location = new System.Drawing.Point(115, 188);
            this.chkPromptForCredentialsBeforeGoingOffline.Name = "chkPromptForCredentialsBeforeGoingOffline";
            this.chkPromptForCredentialsBeforeGoingOffline.Size = new System.Drawing.Size(229, 17);
            this.chkPromptForCredentialsBeforeGoingOffline.TabIndex = 13;
            this.chkPromptForCredentialsBeforeGoingOffline.Text = "Prompt for credentials before going offline";
            this.chkPromptForCredentialsBeforeGoingOffline.UseVisualStyleBackColor = true;
            // 
            // chkForceApplicationPasswordWindows
            // 
            this.chkForceApplicationPasswordWindows.AutoSize = true;
            this.chkForceApplicationPasswordWindows.Location = new System.Drawing.Point(20, 239);
            this.chkForceApplicationPasswordWindows.Name = "chkForceApplicationPasswordWindows";
            this.chkForceApplicationPasswordWindows.Size = new System.Drawing.Size(272, 17);
            this.chkForceApplicationPasswordWindows.TabIndex = 15;
            this.chkForceApplicationPasswordWindows.Text = "Force application security with Windows credentials";
            this.chkForceApplicationPasswordWindows.UseVisualStyleBackColor = true;
            // 
            // chkAllowLogCommentsEditing
            // 
            this.chkAllowLogCommentsEditing.AutoSize = true;
            this.chkAllowLogCommentsEditing.Location = new System.Drawing.Point(287, 56);
            this.chkAllowLogCommentsEditing.Name = "chkAllowLogCommentsEditing";
            this.chkAllowLogCommentsEditing.Size = new System.Drawing.Size(154, 17);
            this.chkAllowLogCommentsEditing.TabIndex = 5;
            this.chkAllowLogCommentsEditing.Text = "Allow log comments editing";
            this.chkAllowLogCommentsEditing.UseVisualStyleBackColor = true;
            // 
            // lblOfflineMode
            // 
            this.lblOfflineMode.AutoSize = true;
            this.lblOfflineMode.Location = new System.Drawing.Point(20, 161);
            this.lblOfflineMode.Name = "lblOfflineMode";
            this.lblOfflineMode.Size = new System.Drawing.Size(68, 13);
            this.lblOfflineMode.TabIndex = 8;
            this.lblOfflineMode.Text = "Offline mode";
            // 
            // cbOfflineMode
            // 
            this.cbOfflineMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOfflineMode.FormattingEnabled = true;
            this.cbOfflineMode.Location = new System.Drawing.Point(115, 158);
            this.cbOfflineMode.Name = "cbOfflineMode";
            this.cbOfflineMode.Size = new System.Drawing.Size(141, 21);
            this.cbOfflineMode.Sorted = true;
            this.cbOfflineMode.TabIndex = 9;
            this.cbOfflineMode.Tag = "[Value]";
            this.cbOfflineMode.SelectedIndexChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkDisableDragAndDrop
            // 
            this.chkDisableDragAndDrop.AutoSize = true;
            this.chkDisableDragAndDrop.Location = new System.Drawing.Point(287, 33);
            this.chkDisableDragAndDrop.Name = "chkDisableDragAndDrop";
            this.chkDisableDragAndDrop.Size = new System.Drawing.Size(131, 17);
            this.chkDisableDragAndDrop.TabIndex = 4;
            this.chkDisableDragAndDrop.Text = "Disable drag and drop";
            this.chkDisableDragAndDrop.UseVisualStyleBackColor = true;
            // 
            // chkDisableSharedFavorites
            // 
            this.chkDisableSharedFavorites.AutoSize = true;
            this.chkDisableSharedFavorites.Location = new System.Drawing.Point(20, 79);
            this.chkDisableSharedFavorites.Name = "chkDisableSharedFavorites";
            this.chkDisableSharedFavorites.Size = new System.Drawing.Size(142, 17);
            this.chkDisableSharedFavorites.TabIndex = 3;
            this.chkDisableSharedFavorites.Text = "Disable shared favorites";
            this.chkDisableSharedFavorites.UseVisualStyleBackColor = true;
            // 
            // numOfflineExpiration
            // 
            this.numOfflineExpiration.Location = new System.Drawing.Point(342, 159);
            this.numOfflineExpiration.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numOfflineExpiration.Name = "numOfflineExpiration";
            this.numOfflineExpiration.Size = new System.Drawing.Size(64, 21);
            this.numOfflineExpiration.TabIndex = 11;
            this.numOfflineExpiration.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(412, 158);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(30, 13);
            this.lblDays.TabIndex = 12;
            this.lblDays.Text = "days";
            // 
            // lblExpiration
            // 
            this.lblExpiration.AutoSize = true;
            this.lblExpiration.Location = new System.Drawing.Point(262, 161);
            this.lblExpiration.Name = "lblExpiration";
            this.lblExpiration.Size = new System.Drawing.Size(55, 13);
            this.lblExpiration.TabIndex = 10;
            this.lblExpiration.Text = "Expiration";
            // 
            // chkAllowLocalSpecificSettings
            // 
            this.chkAllowLocalSpecificSettings.AutoSize = true;
            this.chkAllowLocalSpecificSettings.Location = new System.Drawing.Point(20, 56);
            this.chkAllowLocalSpecificSettings.Name = "chkAllowLocalSpecificSettings";
            this.chkAllowLocalSpecificSettings.Size = new System.Drawing.Size(196, 17);
            this.chkAllowLocalSpecificSettings.TabIndex = 2;
            this.chkAllowLocalSpecificSettings.Text = "Allow local machine specific settings";
            this.chkAllowLocalSpecificSettings.UseVisualStyleBackColor = true;
            // 
            // chkAllowUserSpecificSettings
            // 
            this.chkAllowUserSpecificSettings.AutoSize = true;
            this.chkAllowUserSpecificSettings.Location = new System.Drawing.Point(20, 33);
            this.chkAllowUserSpecificSettings.Name = "chkAllowUserSpecificSettings";
            this.chkAllowUserSpecificSettings.Size = new System.Drawing.Size(154, 17);
            this.chkAllowUserSpecificSettings.TabIndex = 1;
            this.chkAllowUserSpecificSettings.Text = "Allow user specific settings";
            this.chkAllowUserSpecificSettings.UseVisualStyleBackColor = true;
            // 
            // tpPasswordPolicy
            // 
            this.tpPasswordPolicy.Controls.Add(this.chkDisableDataSourcePassword);
            this.tpPasswordPolicy.Controls.Add(this.lblPassword);
            this.tpPasswordPolicy.Controls.Add(this.chkDisableUserSpecificSettingsPassword);
            this.tpPasswordPolicy.Controls.Add(this.chkDisableToolPassword);
            this.tpPasswordPolicy.Controls.Add(this.butAllowPasswordForExternalSystem);
            this.tpPasswordPolicy.Controls.Add(this.numPasswordHistory);
            this.tpPasswordPolicy.Controls.Add(this.lblItems);
            this.tpPasswordPolicy.Controls.Add(this.lblPasswordHistory);
            this.tpPasswordPolicy.Controls.Add(this.chkAllowSendKeyPassword);
            this.tpPasswordPolicy.Controls.Add(this.chkAllowClipboardPassword);
            this.tpPasswordPolicy.Controls.Add(this.chkAllowRevealPasswordForAdminAndAuthorizedUsers);
            this.tpPasswordPolicy.Controls.Add(this.chkDisablePasswordVariableInCommandLine);
            this.tpPasswordPolicy.Controls.Add(this.chkDisableLocalPassword);
            this.tpPasswordPolicy.Controls.Add(this.chkDisableSharedPassword);
            this.tpPasswordPolicy.Location = new System.Drawing.Point(4, 22);
            this.tpPasswordPolicy.Name = "tpPasswordPolicy";
            this.tpPasswordPolicy.Padding = new System.Windows.Forms.Padding(3);
            this.tpPasswordPolicy.Size = new System.Drawing.Size(645, 360);
            this.tpPasswordPolicy.TabIndex = 1;
            this.tpPasswordPolicy.Text = "Password Policy";
            this.tpPasswordPolicy.UseVisualStyleBackColor = true;
            // 
            // chkDisableDataSourcePassword
            // 
            this.chkDisableDataSourcePassword.AutoSize = true;
            this.chkDisableDataSourcePassword.Location = new System.Drawing.Point(20, 148);
            this.chkDisableDataSourcePassword.Name = "chkDisableDataSourcePassword";
            this.chkDisableDataSourcePassword.Size = new System.Drawing.Size(255, 17);
            this.chkDisableDataSourcePassword.TabIndex = 13;
            this.chkDisableDataSourcePassword.Text = "Disable password saving for data source access";
            this.chkDisableDataSourcePassword.UseVisualStyleBackColor = true;
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPassword.Location = new System.Drawing.Point(4, 3);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(636, 23);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "Password";
            // 
            // chkDisableUserSpecificSettingsPassword
            // 
            this.chkDisableUserSpecificSettingsPassword.AutoSize = true;
            this.chkDisableUserSpecificSettingsPassword.Location = new System.Drawing.Point(20, 102);
            this.chkDisableUserSpecificSettingsPassword.Name = "chkDisableUserSpecificSettingsPassword";
            this.chkDisableUserSpecificSettingsPassword.Size = new System.Drawing.Size(254, 17);
            this.chkDisableUserSpecificSettingsPassword.TabIndex = 4;
            this.chkDisableUserSpecificSettingsPassword.Text = "Disable password saving (user specific settings)";
            this.chkDisableUserSpecificSettingsPassword.UseVisualStyleBackColor = true;
            // 
            // chkDisableToolPassword
            // 
            this.chkDisableToolPassword.AutoSize = true;
            this.chkDisableToolPassword.Location = new System.Drawing.Point(20, 79);
            this.chkDisableToolPassword.Name = "chkDisableToolPassword";
            this.chkDisableToolPassword.Size = new System.Drawing.Size(177, 17);
            this.chkDisableToolPassword.TabIndex = 3;
            this.chkDisableToolPassword.Text = "Disable password saving (tools)";
            this.chkDisableToolPassword.UseVisualStyleBackColor = true;
            // 
            // butAllowPasswordForExternalSystem
            // 
            this.butAllowPasswordForExternalSystem.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butAllowPasswordForExternalSystem.AutoSize = true;
            this.butAllowPasswordForExternalSystem.Location = new System.Drawing.Point(461, 336);
            this.butAllowPasswordForExternalSystem.Name = "butAllowPasswordForExternalSystem";
            this.butAllowPasswordForExternalSystem.Size = new System.Drawing.Size(178, 13);
            this.butAllowPasswordForExternalSystem.TabIndex = 12;
            this.butAllowPasswordForExternalSystem.TabStop = true;
            this.butAllowPasswordForExternalSystem.Text = "Allow password for external system";
            this.butAllowPasswordForExternalSystem.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butAllowPasswordForExternalSystem_LinkClicked);
            // 
            // numPasswordHistory
            // 
            this.numPasswordHistory.Location = new System.Drawing.Point(113, 274);
            this.numPasswordHistory.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numPasswordHistory.Name = "numPasswordHistory";
            this.numPasswordHistory.Size = new System.Drawing.Size(64, 21);
            this.numPasswordHistory.TabIndex = 10;
            this.numPasswordHistory.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblItems
            // 
            this.lblItems.AutoSize = true;
            this.lblItems.Location = new System.Drawing.Point(183, 276);
            this.lblItems.Name = "lblItems";
            this.lblItems.Size = new System.Drawing.Size(32, 13);
            this.lblItems.TabIndex = 11;
            this.lblItems.Text = "items";
            // 
            // lblPasswordHistory
            // 
            this.lblPasswordHistory.AutoSize = true;
            this.lblPasswordHistory.Location = new System.Drawing.Point(18, 276);
            this.lblPasswordHistory.Name = "lblPasswordHistory";
            this.lblPasswordHistory.Size = new System.Drawing.Size(89, 13);
            this.lblPasswordHistory.TabIndex = 9;
            this.lblPasswordHistory.Text = "Password history";
            // 
            // chkAllowSendKeyPassword
            // 
            this.chkAllowSendKeyPassword.AutoSize = true;
            this.chkAllowSendKeyPassword.Location = new System.Drawing.Point(20, 239);
            this.chkAllowSendKeyPassword.Name = "chkAllowSendKeyPassword";
            this.chkAllowSendKeyPassword.Size = new System.Drawing.Size(202, 17);
            this.chkAllowSendKeyPassword.TabIndex = 8;
            this.chkAllowSendKeyPassword.Text = "Allow password in macro (send keys)";
            this.chkAllowSendKeyPassword.UseVisualStyleBackColor = true;
            // 
            // chkAllowClipboardPassword
            // 
            this.chkAllowClipboardPassword.AutoSize = true;
            this.chkAllowClipboardPassword.Location = new System.Drawing.Point(20, 216);
            this.chkAllowClipboardPassword.Name = "chkAllowClipboardPassword";
            this.chkAllowClipboardPassword.Size = new System.Drawing.Size(309, 17);
            this.chkAllowClipboardPassword.TabIndex = 7;
            this.chkAllowClipboardPassword.Text = "Allow copy password in clipboard (if enabled in the session)";
            this.chkAllowClipboardPassword.UseVisualStyleBackColor = true;
            // 
            // chkAllowRevealPasswordForAdminAndAuthorizedUsers
            // 
            this.chkAllowRevealPasswordForAdminAndAuthorizedUsers.AutoSize = true;
            this.chkAllowRevealPasswordForAdminAndAuthorizedUsers.Location = new System.Drawing.Point(20, 193);
            this.chkAllowRevealPasswordForAdminAndAuthorizedUsers.Name = "chkAllowRevealPasswordForAdminAndAuthorizedUsers";
            this.chkAllowRevealPasswordForAdminAndAuthorizedUsers.Size = new System.Drawing.Size(403, 17);
            this.chkAllowRevealPasswordForAdminAndAuthorizedUsers.TabIndex = 6;
            this.chkAllowRevealPasswordForAdminAndAuthorizedUsers.Text = "Allow reveal password for administrator and authorized users (Ctrl+Alt+Enter)";
            this.chkAllowRevealPasswordForAdminAndAuthorizedUsers.UseVisualStyleBackColor = true;
            // 
            // chkDisablePasswordVariableInCommandLine
            // 
            this.chkDisablePasswordVariableInCommandLine.AutoSize = true;
            this.chkDisablePasswordVariableInCommandLine.Location = new System.Drawing.Point(20, 125);
            this.chkDisablePasswordVariableInCommandLine.Name = "chkDisablePasswordVariableInCommandLine";
            this.chkDisablePasswordVariableInCommandLine.Size = new System.Drawing.Size(223, 17);
            this.chkDisablePasswordVariableInCommandLine.TabIndex = 5;
            this.chkDisablePasswordVariableInCommandLine.Text = "Disable password variable for all sessions";
            this.chkDisablePasswordVariableInCommandLine.UseVisualStyleBackColor = true;
            // 
            // chkDisableLocalPassword
            // 
            this.chkDisableLocalPassword.AutoSize = true;
            this.chkDisableLocalPassword.Location = new System.Drawing.Point(20, 56);
            this.chkDisableLocalPassword.Name = "chkDisableLocalPassword";
            this.chkDisableLocalPassword.Size = new System.Drawing.Size(175, 17);
            this.chkDisableLocalPassword.TabIndex = 2;
            this.chkDisableLocalPassword.Text = "Disable password saving (local)";
            this.chkDisableLocalPassword.UseVisualStyleBackColor = true;
            // 
            // chkDisableSharedPassword
            // 
            this.chkDisableSharedPassword.AutoSize = true;
            this.chkDisableSharedPassword.Location = new System.Drawing.Point(20, 33);
            this.chkDisableSharedPassword.Name = "chkDisableSharedPassword";
            this.chkDisableSharedPassword.Size = new System.Drawing.Size(187, 17);
            this.chkDisableSharedPassword.TabIndex = 1;
            this.chkDisableSharedPassword.Text = "Disable password saving (shared)";
            this.chkDisableSharedPassword.UseVisualStyleBackColor = true;
            // 
            // tpVersionManagement
            // 
            this.tpVersionManagement.Controls.Add(this.gbVersion);
            this.tpVersionManagement.Controls.Add(this.chkHideRegistration);
            this.tpVersionManagement.Controls.Add(this.txtSerial);
            this.tpVersionManagement.Controls.Add(this.butCurrent);
            this.tpVersionManagement.Controls.Add(this.lblSerialSiteGlobal);
            this.tpVersionManagement.Controls.Add(this.lblClientInstallPathUrl);
            this.tpVersionManagement.Controls.Add(this.txtInstallerPath);
            this.tpVersionManagement.Controls.Add(this.lblDataSourceSettingsVersionExample);
            this.tpVersionManagement.Controls.Add(this.txtMinimalVersion);
            this.tpVersionManagement.Controls.Add(this.chkCheckMinimalVersion);
            this.tpVersionManagement.Controls.Add(this.chkDisableAutoUpdate);
            this.tpVersionManagement.Location = new System.Drawing.Point(4, 22);
            this.tpVersionManagement.Name = "tpVersionManagement";
            this.tpVersionManagement.Padding = new System.Windows.Forms.Padding(3);
            this.tpVersionManagement.Size = new System.Drawing.Size(645, 360);
            this.tpVersionManagement.TabIndex = 2;
            this.tpVersionManagement.Text = "Version Management";
            this.tpVersionManagement.UseVisualStyleBackColor = true;
            // 
            // gbVersion
            // 
            this.gbVersion.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gbVersion.Location = new System.Drawing.Point(4, 3);
            this.gbVersion.Name = "gbVersion";
            this.gbVersion.Size = new System.Drawing.Size(636, 23);
            this.gbVersion.TabIndex = 0;
            this.gbVersion.Text = "Version";
            // 
            // chkHideRegistration
            // 
            this.chkHideRegistration.AutoSize = true;
            this.chkHideRegistration.Location = new System.Drawing.Point(160, 179);
            this.chkHideRegistration.Name = "chkHideRegistration";
            this.chkHideRegistration.Size = new System.Drawing.Size(114, 17);
            this.chkHideRegistration.TabIndex = 10;
            this.chkHideRegistration.Text = "Hide serial number";
            this.chkHideRegistration.UseVisualStyleBackColor = true;
            // 
            // txtSerial
            // 
            this.txtSerial.AsciiOnly = true;
            this.txtSerial.Location = new System.Drawing.Point(160, 150);
            this.txtSerial.Mask = "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(206, 21);
            this.txtSerial.TabIndex = 9;
            // 
            // butCurrent
            // 
            this.butCurrent.Location = new System.Drawing.Point(181, 76);
            this.butCurrent.Name = "butCurrent";
            this.butCurrent.Size = new System.Drawing.Size(75, 27);
            this.butCurrent.TabIndex = 4;
            this.butCurrent.Text = "Current";
            this.butCurrent.UseVisualStyleBackColor = true;
            this.butCurrent.Click += new System.EventHandler(this.butCurrent_Click);
            // 
            // lblSerialSiteGlobal
            // 
            this.lblSerialSiteGlobal.AutoSize = true;
            this.lblSerialSiteGlobal.Location = new System.Drawing.Point(18, 154);
            this.lblSerialSiteGlobal.Name = "lblSerialSiteGlobal";
            this.lblSerialSiteGlobal.Size = new System.Drawing.Size(95, 13);
            this.lblSerialSiteGlobal.TabIndex = 8;
            this.lblSerialSiteGlobal.Text = "Serial (Site/Global)";
            // 
            // lblClientInstallPathUrl
            // 
            this.lblClientInstallPathUrl.AutoSize = true;
            this.lblClientInstallPathUrl.Location = new System.Drawing.Point(18, 126);
            this.lblClientInstallPathUrl.Name = "lblClientInstallPathUrl";
            this.lblClientInstallPathUrl.Size = new System.Drawing.Size(106, 13);
            this.lblClientInstallPathUrl.TabIndex = 6;
            this.lblClientInstallPathUrl.Text = "Client install path/Url";
            // 
            // txtInstallerPath
            // 
            this.txtInstallerPath.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInstallerPath.Location = new System.Drawing.Point(160, 122);
            this.txtInstallerPath.Name = "txtInstallerPath";
            this.txtInstallerPath.Size = new System.Drawing.Size(476, 21);
            this.txtInstallerPath.TabIndex = 7;
            // 
            // lblDataSourceSettingsVersionExample
            // 
            this.lblDataSourceSettingsVersionExample.AutoSize = true;
            this.lblDataSourceSettingsVersionExample.ForeColor = System.Drawing.Color.Navy;
            this.lblDataSourceSettingsVersionExample.Location = new System.Drawing.Point(262, 83);
            this.lblDataSourceSettingsVersionExample.Name = "lblDataSourceSettingsVersionExample";
            this.lblDataSourceSettingsVersionExample.Size = new System.Drawing.Size(62, 13);
            this.lblDataSourceSettingsVersionExample.TabIndex = 5;
            this.lblDataSourceSettingsVersionExample.Text = "ex: 5.8.3.0";
            // 
            // txtMinimalVersion
            // 
            this.txtMinimalVersion.Location = new System.Drawing.Point(49, 79);
            this.txtMinimalVersion.Name = "txtMinimalVersion";
            this.txtMinimalVersion.Size = new System.Drawing.Size(118, 21);
            this.txtMinimalVersion.TabIndex = 3;
            // 
            // chkCheckMinimalVersion
            // 
            this.chkCheckMinimalVersion.AutoSize = true;
            this.chkCheckMinimalVersion.Location = new System.Drawing.Point(20, 56);
            this.chkCheckMinimalVersion.Name = "chkCheckMinimalVersion";
            this.chkCheckMinimalVersion.Size = new System.Drawing.Size(98, 17);
            this.chkCheckMinimalVersion.TabIndex = 2;
            this.chkCheckMinimalVersion.Text = "Minimal version";
            this.chkCheckMinimalVersion.UseVisualStyleBackColor = true;
            this.chkCheckMinimalVersion.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkDisableAutoUpdate
            // 
            this.chkDisableAutoUpdate.AutoSize = true;
            this.chkDisableAutoUpdate.Location = new System.Drawing.Point(20, 33);
            this.chkDisableAutoUpdate.Name = "chkDisableAutoUpdate";
            this.chkDisableAutoUpdate.Size = new System.Drawing.Size(122, 17);
            this.chkDisableAutoUpdate.TabIndex = 1;
            this.chkDisableAutoUpdate.Text = "Disable auto update";
            this.chkDisableAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // tpSystemMessage
            // 
            this.tpSystemMessage.Controls.Add(this.gbSystemMessage);
            this.tpSystemMessage.Controls.Add(this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged);
            this.tpSystemMessage.Controls.Add(this.butClear);
            this.tpSystemMessage.Controls.Add(this.txtSystemMessage);
            this.tpSystemMessage.Location = new System.Drawing.Point(4, 22);
            this.tpSystemMessage.Name = "tpSystemMessage";
            this.tpSystemMessage.Padding = new System.Windows.Forms.Padding(3);
            this.tpSystemMessage.Size = new System.Drawing.Size(645, 360);
            this.tpSystemMessage.TabIndex = 3;
            this.tpSystemMessage.Text = "System Message";
            this.tpSystemMessage.UseVisualStyleBackColor = true;
            // 
            // gbSystemMessage
            // 
            this.gbSystemMessage.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSystemMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gbSystemMessage.Location = new System.Drawing.Point(4, 3);
            this.gbSystemMessage.Name = "gbSystemMessage";
            this.gbSystemMessage.Size = new System.Drawing.Size(636, 23);
            this.gbSystemMessage.TabIndex = 28;
            this.gbSystemMessage.Text = "System Message";
            // 
            // lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged
            // 
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.AutoSize = true;
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.BackColor = System.Drawing.Color.Transparent;
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.ForeColor = System.Drawing.Color.Navy;
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.Location = new System.Drawing.Point(17, 245);
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.Name = "lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged";
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.Size = new System.Drawing.Size(523, 40);
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.TabIndex = 9;
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.TabStop = false;
            this.lblTheMessageWillDisplayOnEveryOpenOfTheDataSourceAndWhenTheMessageHasChanged.Text = "The message will display on every open of the data source or when the message has" +
    " changed.";
            // 
            // butClear
            // 
            this.butClear.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butClear.Location = new System.Drawing.Point(546, 34);
            this.butClear.Name = "butClear";
            this.butClear.Size = new System.Drawing.Size(93, 27);
            this.butClear.TabIndex = 10;
            this.butClear.Text = "Clear";
            this.butClear.UseVisualStyleBackColor = true;
            this.butClear.Click += new System.EventHandler(this.butClear_Click);
            // 
            // txtSystemMessage
            // 
            this.txtSystemMessage.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSystemMessage.Location = new System.Drawing.Point(17, 38);
            this.txtSystemMessage.Multiline = true;
            this.txtSystemMessage.Name = "txtSystemMessage";
            this.txtSystemMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSystemMessage.Size = new System.Drawing.Size(523, 198);
            this.txtSystemMessage.TabIndex = 9;
            // 
            // tpTypes
            // 
            this.tpTypes.Controls.Add(this.gbTypeAvailability);
            this.tpTypes.Controls.Add(this.butDocument);
            this.tpTypes.Controls.Add(this.butContact);
            this.tpTypes.Controls.Add(this.butGroup);
            this.tpTypes.Controls.Add(this.butCredentials);
            this.tpTypes.Controls.Add(this.butSession);
            this.tpTypes.Location = new System.Drawing.Point(4, 22);
            this.tpTypes.Name = "tpTypes";
            this.tpTypes.Padding = new System.Windows.Forms.Padding(3);
            this.tpTypes.Size = new System.Drawing.Size(645, 360);
            this.tpTypes.TabIndex = 4;
            this.tpTypes.Text = "Types";
            this.tpTypes.UseVisualStyleBackColor = true;
            // 
            // gbTypeAvailability
            // 
            this.gbTypeAvailability.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTypeAvailability.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gbTypeAvailability.Location = new System.Drawing.Point(4, 3);
            this.gbTypeAvailability.Name = "gbTypeAvailability";
            this.gbTypeAvailability.Size = new System.Drawing.Size(636, 23);
            this.gbTypeAvailability.TabIndex = 27;
            this.gbTypeAvailability.Text = "Type Availability";
            // 
            // butDocument
            // 
            this.butDocument.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDocumentSmall;
            this.butDocument.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butDocument.Location = new System.Drawing.Point(22, 175);
            this.butDocument.Name = "butDocument";
            this.butDocument.Size = new System.Drawing.Size(194, 27);
            this.butDocument.TabIndex = 26;
            this.butDocument.Tag = "[Value]";
            this.butDocument.Text = "Document";
            this.butDocument.UseVisualStyleBackColor = true;
            this.butDocument.Click += new System.EventHandler(this.butDocument_Click);
            // 
            // butContact
            // 
            this.butContact.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonContactSmall;
            this.butContact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butContact.Location = new System.Drawing.Point(22, 142);
            this.butContact.Name = "butContact";
            this.butContact.Size = new System.Drawing.Size(194, 27);
            this.butContact.TabIndex = 25;
            this.butContact.Tag = "[Value]";
            this.butContact.Text = "Contact";
            this.butContact.UseVisualStyleBackColor = true;
            this.butContact.Click += new System.EventHandler(this.butContact_Click);
            // 
            // butGroup
            // 
            this.butGroup.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonGroupSmall;
            this.butGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butGroup.Location = new System.Drawing.Point(22, 109);
            this.butGroup.Name = "butGroup";
            this.butGroup.Size = new System.Drawing.Size(194, 27);
            this.butGroup.TabIndex = 24;
            this.butGroup.Tag = "[Value]";
            this.butGroup.Text = "Group";
            this.butGroup.UseVisualStyleBackColor = true;
            this.butGroup.Click += new System.EventHandler(this.butGroup_Click);
            // 
            // butCredentials
            // 
            this.butCredentials.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCredentialsSmall;
            this.butCredentials.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butCredentials.Location = new System.Drawing.Point(22, 76);
            this.butCredentials.Name = "butCredentials";
            this.butCredentials.Size = new System.Drawing.Size(194, 27);
            this.butCredentials.TabIndex = 23;
            this.butCredentials.Tag = "[Value]";
            this.butCredentials.Text = "Credentials";
            this.butCredentials.UseVisualStyleBackColor = true;
            this.butCredentials.Click += new System.EventHandler(this.butCredentials_Click);
            // 
            // butSession
            // 
            this.butSession.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSessionSmall;
            this.butSession.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butSession.Location = new System.Drawing.Point(22, 43);
            this.butSession.Name = "butSession";
            this.butSession.Size = new System.Drawing.Size(194, 27);
            this.butSession.TabIndex = 22;
            this.butSession.Tag = "[Value]";
            this.butSession.Text = "Session";
            this.butSession.UseVisualStyleBackColor = true;
            this.butSession.Click += new System.EventHandler(this.butSession_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardDataSourceSettingsLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(664, 61);
            this.freWizardHeader.SubTitle = "Configure the shared data source settings and policies";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Data source settings";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.lblVersionValue);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 458);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(664, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // lblVersionValue
            // 
            this.lblVersionValue.AutoSize = true;
            this.lblVersionValue.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionValue.Location = new System.Drawing.Point(8, 11);
            this.lblVersionValue.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.lblVersionValue.MaximumSize = new System.Drawing.Size(0, 17);
            this.lblVersionValue.Name = "lblVersionValue";
            this.lblVersionValue.Size = new System.Drawing.Size(46, 15);
            this.lblVersionValue.TabIndex = 0;
            this.lblVersionValue.Tag = "[Value]";
            this.lblVersionValue.Text = "Version";
            this.lblVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDisableQuickConnect
            // 
            this.chkDisableQuickConnect.AutoSize = true;
            this.chkDisableQuickConnect.Location = new System.Drawing.Point(287, 102);
            this.chkDisableQuickConnect.Name = "chkDisableQuickConnect";
            this.chkDisableQuickConnect.Size = new System.Drawing.Size(128, 17);
            this.chkDisableQuickConnect.TabIndex = 22;
            this.chkDisableQuickConnect.Text = "Disable quick connect";
            this.chkDisableQuickConnect.UseVisualStyleBackColor = true;
            // 
            // FrmDataSourceSettings
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(664, 496);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 534);
            this.Name = "FrmDataSourceSettings";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmDatabaseSettings_Load);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLockOnIdleTimeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOfflineExpiration)).EndInit();
            this.tpPasswordPolicy.ResumeLayout(false);
            this.tpPasswordPolicy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPasswordHistory)).EndInit();
            this.tpVersionManagement.ResumeLayout(false);
            this.tpVersionManagement.PerformLayout();
            this.tpSystemMessage.ResumeLayout(false);
            this.tpSystemMessage.PerformLayout();
            this.tpTypes.ResumeLayout(false);
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
