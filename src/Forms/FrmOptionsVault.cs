/*
 * Provides the application's options dialog: it copies settings from OptionManager.Options and
 * LockManager into tabbed controls, checks them when Ok is pressed, and writes them back.
 * DoInitializeComponent builds the controls, turns off automatic checking on the offline-security
 * radios and prompt checkbox, then calls LoadOptionInControls, which ends with SetControlStates to
 * enable or disable the controls that depend on others. Change handlers set flags such as
 * ApplicationPasswordChanged and OfflineSecurityChanged, and IsValid and SaveFromControls read
 * them later. On Ok, IsValid runs first. Only if it passes are the options saved and the Yubikey,
 * Google Authenticator and application logon choices pushed to LockManager. The IForm members
 * forward to the form's own members.
 */
namespace Daldevel.RemoteDesktopManager.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Daldevel.RemoteDesktopManager.AddOn.Controls;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Business.Options;
    using Daldevel.RemoteDesktopManager.Controls;
    using Daldevel.RemoteDesktopManager.Frames;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.Utils;
    /// <summary>
    /// Tabbed options form with the tabs General, Trayicon / Taskbar, Security, Keyboard and
    /// Advanced, plus a bottom panel for language, creation date, Ok and Cancel.
    /// </summary>
    public class FrmOptionsVault : FrmOptionsBase, IOptionForm, IForm
    {
        /// <summary>
        /// Set to true only when loading checks the custom-password radio, meaning an application
        /// password exists without Windows credentials. IsValid then accepts an empty custom
        /// password box as long as the user has not typed in it, so the stored password is kept.
        /// </summary>
        private bool isApplicationPasswordCustomCheckedOriginalValue;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.ImageList imageListInstallationPath;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.Label lblCreationDate;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.GroupBox gbMiscellaneous;
        private System.Windows.Forms.GroupBox groupBoxC;
        private System.Windows.Forms.Label lblClearClipboardDelay;
        private System.Windows.Forms.NumericUpDown nuClearClipboardDelay;
        private System.Windows.Forms.Button butProxySetting;
        private System.Windows.Forms.Label lblDebugLevel;
        private System.Windows.Forms.NumericUpDown nuDebugLevel;
        private Daldevel.RemoteDesktopManager.Controls.ListViewXP lvAdvancedOptions;
        private System.Windows.Forms.ColumnHeader colOtherOptions;
        private System.Windows.Forms.TextBox txtRDMOUrl;
        private System.Windows.Forms.Label lblRDMO;
        private System.Windows.Forms.LinkLabel lblOptionPath;
        private System.Windows.Forms.Label lblMs;
        private System.Windows.Forms.NumericUpDown nuPingTimeout;
        private System.Windows.Forms.Label lblPingTimeout;
        private System.Windows.Forms.Label lblSec2;
        private System.Windows.Forms.NumericUpDown nuStartupDelay;
        private System.Windows.Forms.Label lblDelayInitialConnection;
        private System.Windows.Forms.Label lblOptionSource;
        private System.Windows.Forms.Label lblDelayTirstConnectionText;
        private System.Windows.Forms.TabPage tpSecurity;
        private System.Windows.Forms.GroupBox groupBoxA;
        private System.Windows.Forms.GroupBox gbApplicationSecurityLocal;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtYubikey;
        private System.Windows.Forms.Label lblYubikey;
        private System.Windows.Forms.CheckBox chkRequiredYubikeyAuthentication;
        private System.Windows.Forms.NumericUpDown numLockOnIdleTimeOut;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.CheckBox chkLockOnIdle;
        private System.Windows.Forms.CheckBox chkLockApplicationWhenMinimized;
        private System.Windows.Forms.TabPage tpTrayiconTaskbar;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.CheckBox chkTrayiconIncludeDataSources;
        private System.Windows.Forms.CheckBox chkTrayiconIncludeMaximize;
        private System.Windows.Forms.CheckBox chkTrayiconIncludeRestore;
        private System.Windows.Forms.CheckBox chkTrayiconIncludeSessions;
        private System.Windows.Forms.GroupBox gbGeneral;
        private System.Windows.Forms.CheckBox chkShowCredentialInTrayicon;
        private System.Windows.Forms.Label lblShowInTaskbar;
        private System.Windows.Forms.ComboBox cbTaskbarVisibility;
        private System.Windows.Forms.Label lblShowTrayicon;
        private System.Windows.Forms.ComboBox cbTrayiconVisibility;
        private System.Windows.Forms.CheckBox chkShowOnlyFavoriteInTrayIcon;
        private System.Windows.Forms.CheckBox chkMinimizeOnClose;
        private System.Windows.Forms.TabPage tpGeneral;
        private Daldevel.RemoteDesktopManager.Controls.ListViewXP lvUIOptions;
        private System.Windows.Forms.ColumnHeader colUIOptions;
        private System.Windows.Forms.GroupBox groupBoxB;
        private System.Windows.Forms.NumericUpDown nuMru;
        private System.Windows.Forms.Label lblMostRecentlyUsedMax;
        private System.Windows.Forms.NumericUpDown numTreeViewItemHeight;
        private System.Windows.Forms.Label lblTreeViewItemHeight;
        private System.Windows.Forms.GroupBox gbStartupCloseOptions;
        private System.Windows.Forms.CheckBox chkCheckOpenedConnectionOnClose;
        private System.Windows.Forms.ComboBox cbStartupFormState;
        private System.Windows.Forms.Label lblStartupWindowState;
        private System.Windows.Forms.CheckBox chkShowSplashscreen;
        private System.Windows.Forms.CheckBox chkConfirmExit;
        private System.Windows.Forms.CheckBox chkFocusListByDefault;
        private System.Windows.Forms.CheckBox chkCheckForUpdateAtStartup;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.CheckBox chkCheckForUpdateIncludeBetaVersions;
        private System.Windows.Forms.TabPage tpKeyboard;
        private System.Windows.Forms.GroupBox groupBoxD;
        private System.Windows.Forms.Button butResetDefault;
        private System.Windows.Forms.RadioButton rbApplicationPasswordCustom;
        private System.Windows.Forms.RadioButton rbApplicationPasswordWindows;
        private System.Windows.Forms.RadioButton rbApplicationPasswordNone;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtApplicationPassword;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.GroupBox gbTwoFactorAuthentication;
        private System.Windows.Forms.LinkLabel butSetGoogleAuthenticatorSecret;
        private System.Windows.Forms.CheckBox chkRequiredGoogleAuthenticator;
        private Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel lblEnterpriseOnly5;
        private System.Windows.Forms.GroupBox gbUserInterface;
        private System.Windows.Forms.CheckBox chkUseDataSourceInStatusbar;
        private System.Windows.Forms.CheckBox chkUseFilterInStatusbar;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtConfirmApplicationPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        private System.Windows.Forms.GroupBox gbOfflineSecurity;
        private System.Windows.Forms.CheckBox chkPromptForOfflineAccess;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtConfirmOfflinePassword;
        private System.Windows.Forms.Label lblConfirmPassword2;
        private System.Windows.Forms.RadioButton rbEnhancedSecurity;
        private System.Windows.Forms.RadioButton rbDefaultSecurity;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtOfflinePassword;
        private System.Windows.Forms.Label lblNewPassword2;
        private Daldevel.RemoteDesktopManager.Frames.FreOptionShortcutItemList freOptionShortcutItemList;

        /// <summary>
        /// Opens on OptionPanel.Default. FrmOptions_Load reacts only to OptionPanel.Security, so
        /// every other value leaves the first tab selected.
        /// </summary>
        public FrmOptionsVault()
        {
            this.OpenTabIndex = OptionPanel.Default;
        }

        /// <summary>
        /// The chosen panel is applied in FrmOptions_Load, after the controls have been filled.
        /// </summary>
        public FrmOptionsVault(OptionPanel tabIndex)
        {
            this.OpenTabIndex = tabIndex;
        }

        /// <summary>
        /// InitializeComponent must run before LoadOptionInControls, because loading writes into
        /// the controls it creates. With AutoCheck off, a click no longer toggles these three
        /// controls by itself. OfflineSecurity_Click and chkPromptForOfflineAccess_Click decide
        /// whether the value flips, while the Checked assignments made during loading still apply.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();
            this.chkPromptForOfflineAccess.AutoCheck = false;
            this.rbEnhancedSecurity.AutoCheck = false;
            this.rbDefaultSecurity.AutoCheck = false;
            this.LoadOptionInControls();
        }

        /// <summary>
        /// Runs when the form is shown, which is after LoadOptionInControls. For Security it
        /// replaces the loaded application-password radio with the Windows credentials one, so
        /// SetControlStates runs through the radio's CheckedChanged handler.
        /// </summary>
        private void FrmOptions_Load(object sender, EventArgs e)
        {
            switch (this.OpenTabIndex)
            {
                case OptionPanel.Security:
                    this.tabControl.SelectedTab = this.tpSecurity;
                    this.rbApplicationPasswordWindows.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Returns false at the first rule that fails. Before returning it selects the Security
        /// tab, focuses the field at fault and shows an error. The rules are: a custom application
        /// password is required, its confirmation must match, and with enhanced offline security
        /// the offline password is required and must match its confirmation.
        /// </summary>
        private bool IsValid()
        {
            if (rbApplicationPasswordCustom.Checked && string.IsNullOrEmpty(txtApplicationPassword.Password))
            {
                // An empty box passes only when nothing was typed and custom was already the
                // loaded choice. Example: custom loaded and box untouched gives
                // ApplicationPasswordChanged false and the original value true, so the check
                // passes. Switching from None to custom gives the original value false, so the
                // error is shown.
                if (this.ApplicationPasswordChanged || !this.isApplicationPasswordCustomCheckedOriginalValue)
                {
                    tabControl.SelectedTab = this.tpSecurity;
                    this.txtApplicationPassword.Select();
                    UIManager.ShowErrorMessage(MsgResources.TheApplicationMasterPasswordIsRequired);
                    return false;
                }
            }

            // This check does not look at which radio is selected: any non-empty password must
            // equal its confirmation. SetControlStates disables both boxes unless custom is
            // checked.
            if (!string.IsNullOrEmpty(this.txtApplicationPassword.Password) && this.txtConfirmApplicationPassword.Password != this.txtApplicationPassword.Password)
            {
                this.txtApplicationPassword.Select();
                this.tabControl.SelectedTab = this.tpSecurity;
                this.txtApplicationPassword.Select();
                UIManager.ShowErrorMessage(MsgResources.TheApplicationMasterPasswordDoesNotMatch);
                return false;
            }


            // The offline password rules apply only while Enhanced is checked. With Default,
            // whatever is in the offline boxes is not checked at all.
            if (this.rbEnhancedSecurity.Checked)
            {
                if (string.IsNullOrEmpty(this.txtOfflinePassword.Password))
                {
                    // The password may stay empty only when the stored mode was already Enhanced
                    // and nothing in the offline section changed. Clearing the box fires
                    // txtOfflinePassword_TextChanged, which sets OfflineSecurityChanged, so a
                    // cleared box is reported as missing.
                    if (this.OfflineSecurityChanged || this.OldOfflineSecurity != OfflineSecurity.Enhanced)
                    {
                        this.tabControl.SelectedTab = this.tpSecurity;
                        this.txtOfflinePassword.Select();
                        UIManager.ShowErrorMessage(MsgResources.TheOfflinePasswordIsRequired);
                        return false;
                    }
                }

                // Loading puts the same text into both offline boxes, so untouched boxes always
                // match here.
                if (!string.IsNullOrEmpty(this.txtOfflinePassword.Password) && txtConfirmOfflinePassword.Password != this.txtOfflinePassword.Password)
                {
                    this.tabControl.SelectedTab = this.tpSecurity;
                    this.txtConfirmOfflinePassword.Select();
                    UIManager.ShowErrorMessage(MsgResources.TheOfflinePasswordDoesNotMatch);
                    return false;
                }
            }
            return true;
        }

        #region Miscellaneous

        /// <summary>
        /// Copies every stored option into its control. At the end it resets OfflineSecurityChanged
        /// and recomputes the enabled states.
        /// </summary>
        private void LoadOptionInControls()
        {
            // OptionRestart is captured before any option is edited, so CheckRestartRequired can
            // compare against the starting state.
            OptionRestart = OptionRestart.Current;

            // The language at load time. SaveFromControls compares the chosen language with it to
            // decide whether RestartRequired is set.
            this.Language = OptionManager.Options.CurrentLanguage;

            // Snapshots of the stored Yubikey and authenticator secret. butOk_Click compares
            // against them to tell whether the user changed the Yubikey or still needs to
            // configure the authenticator.
            Yubikey = LockManager.Yubikey;
            GoogleAuthenticatorSecret = LockManager.GoogleAuthenticator;
            this.freOptionShortcutItemList.LoadDataInControls();
            Combo.Load<StartupFormState>(this.cbStartupFormState, OptionManager.Options.StartupFormState);

            Combo.Load<UIElementVisibility>(this.cbTaskbarVisibility, OptionManager.Options.TaskbarVisibility);
            Combo.Load<UIElementVisibility>(this.cbTrayiconVisibility, OptionManager.Options.TrayiconVisibility);

            // NumericUpDown throws ArgumentOutOfRangeException when given a value outside its
            // Minimum and Maximum. For example, a stored ping timeout of 5 fails against the
            // minimum of 10 set in InitializeComponent.
            this.nuStartupDelay.Value = OptionManager.Options.StartupDelay;
            this.nuMru.Value = OptionManager.Options.MRUMaxItem;
            this.nuPingTimeout.Value = OptionManager.Options.PingTimeout;
            this.nuDebugLevel.Value = OptionManager.Options.DebugLevel;

            // Each LoadOptionItem call passes an option name and the list group it is placed
            // under. SaveOptionItem later reads the same names back from the list.
            var ui = this.lvUIOptions.Groups.Add("dashboard", UIResources.gbDashboard);
            var general = this.lvUIOptions.Groups.Add("general", UIResources.gbGeneral);
            var treeview = this.lvUIOptions.Groups.Add("tv", UIResources.gbTreeView);

            this.LoadOptionItem(ui, "AutoFocusDashboard");

            this.LoadOptionItem(general, "DisableScrollbarTheme");
            this.LoadOptionItem(general, "HideMdiOverflow");
            this.LoadOptionItem(general, "AlwaysOnTop");
            this.LoadOptionItem(general, "ShowFavoriteInConnectionList");
            this.LoadOptionItem(general, "ShowTabTitleInApplicationBar");

            this.LoadOptionItem(treeview, "ShowTreeViewGroupLast");
            this.LoadOptionItem(treeview, "DisableDragAndDrop");
            this.LoadOptionItem(treeview, "UseBoldFontInTreeView");
            this.LoadOptionItem(treeview, "CollapseRoot");

            this.LoadOptionItem(treeview, "LoadCredentialsInSessions");
            this.LoadOptionItem(treeview, "LoadSubConnectionInTreeView");

            // Groups for the Advanced tab list. The options are added in mixed order across the
            // three groups.
            var connection = this.lvAdvancedOptions.Groups.Add("ui", UIResources.gbConnection);
            var general2 = this.lvAdvancedOptions.Groups.Add("general", UIResources.gbGeneral);
            ListViewGroup uiGeneral = this.lvAdvancedOptions.Groups.Add("ui", UIResources.gbUIOptions);

            this.LoadOptionItem(general2, "AllowMultiInstance");

            this.LoadOptionItem(uiGeneral, "DisableCustomImages");
            this.LoadOptionItem(uiGeneral, "HideVersionLabel");
            this.LoadOptionItem(uiGeneral, "UseDefaultSort");
            this.LoadOptionItem(uiGeneral, "AlwaysShowGoOfflineButton");

            this.LoadOptionItem(general2, "RefreshBeforeEdit");

            this.LoadOptionItem(connection, "DisableOpenOnEnterKey");
            this.LoadOptionItem(general2, "AppActivateAutoFocus");
            this.LoadOptionItem(connection, "OpenSessionShortcutSilent");

            this.LoadOptionItem(connection, "OfflineNtfsEncryption");

            this.chkConfirmExit.Checked = OptionManager.Options.ConfirmExit;
            this.chkShowSplashscreen.Checked = OptionManager.Options.ShowSplashscreen;
            this.chkCheckForUpdateAtStartup.Checked = OptionManager.Options.CheckForUpdateAtStartup;
            this.chkCheckForUpdateIncludeBetaVersions.Checked = OptionManager.Options.CheckForUpdateIncludeBeta;
            // Set directly because chkCheckForUpdateAtStartup_CheckedChanged only fires when the
            // value changes. When the option is off, the box stays unchecked, no event fires, and
            // the beta box would otherwise stay enabled.
            this.chkCheckForUpdateIncludeBetaVersions.Enabled = OptionManager.Options.CheckForUpdateAtStartup;
            this.chkMinimizeOnClose.Checked = OptionManager.Options.MinimizeOnClose;
            this.chkFocusListByDefault.Checked = OptionManager.Options.FocusListByDefault;
            this.chkShowOnlyFavoriteInTrayIcon.Checked = OptionManager.Options.ShowOnlyFavoriteInTrayIcon;
            this.chkShowCredentialInTrayicon.Checked = OptionManager.Options.ShowCredentialInTrayIcon;

            // Each enum location becomes a boolean here. On save, unchecked maps to
            // NavigationPanelBottom for the filter and NavigationPanelTop for the data source, so
            // any other stored location is written back as one of those two.
            this.chkUseFilterInStatusbar.Checked = OptionManager.Options.FilterLocation == FilterLocation.Statusbar;
            this.chkUseDataSourceInStatusbar.Checked = OptionManager.Options.DataSourceLocation == DataSourceLocation.Statusbar;

            this.chkTrayiconIncludeMaximize.Checked = OptionManager.Options.TrayiconIncludeMaximize;
            this.chkTrayiconIncludeRestore.Checked = OptionManager.Options.TrayiconIncludeRestore;
            this.chkTrayiconIncludeSessions.Checked = OptionManager.Options.TrayiconIncludeSessions;
            this.chkTrayiconIncludeDataSources.Checked = OptionManager.Options.TrayiconIncludeDataSources;

            this.chkLockApplicationWhenMinimized.Checked = OptionManager.Options.AutoLockOnMinimize;
            this.chkLockOnIdle.Checked = OptionManager.Options.AutoLockOnIdle;
            this.numLockOnIdleTimeOut.Value = OptionManager.Options.AutoLockTimeOut;

            this.chkCheckOpenedConnectionOnClose.Checked = OptionManager.Options.CheckOpenedConnectionOnClose;

            // The stored mode, kept so IsValid can tell whether Enhanced is newly selected.
            this.OldOfflineSecurity = OptionManager.Options.OfflineSecurity;

            // The stored password is never put in the box. If one exists (it is not
            // StringUtils.EmptySecureString), both boxes get the same fixed text; otherwise they
            // get null. The confirmation copy keeps IsValid's match check passing while the boxes
            // are untouched.
            this.txtOfflinePassword.Password = OptionManager.Options.OfflinePassword == StringUtils.EmptySecureString ? null : "~NotAPasssword~";
            this.txtConfirmOfflinePassword.Password = this.txtOfflinePassword.Password;

            chkPromptForOfflineAccess.Checked = OptionManager.Options.PromptForOfflineAccess;

            // True only when the prompt is on and the mode is Enhanced. The click and key handlers
            // for the offline section check this flag after calling ClearOfflineSecured, and leave
            // the controls unchanged while it is still set.
            this.OfflineSecured = OptionManager.Options.PromptForOfflineAccess && OptionManager.Options.OfflineSecurity == OfflineSecurity.Enhanced;

            // Any stored value other than Default or Enhanced leaves both radios unchecked.
            switch (this.OldOfflineSecurity)
            {
                case OfflineSecurity.Default:
                    this.rbDefaultSecurity.Checked = true;
                    break;
                case OfflineSecurity.Enhanced:
                    this.rbEnhancedSecurity.Checked = true;
                    break;
            }

            this.lblOptionPath.Text = FileManager.CurrentOptionDirectory;
            this.lblOptionSource.Text = UIResources.lblOptionSource + FileManager.OptionSource;

            // An application password together with Windows credentials selects the Windows radio.
            // An application password alone selects custom and records that for IsValid. No
            // application password selects None.
            if (LockManager.CanLockWithApplicationPassword)
            {
                if (LockManager.CanLockWithWindowsPassword)
                {
                    this.rbApplicationPasswordWindows.Checked = true;
                }
                else
                {
                    this.isApplicationPasswordCustomCheckedOriginalValue = true;
                    this.rbApplicationPasswordCustom.Checked = true;
                }
            }
            else
            {
                this.rbApplicationPasswordNone.Checked = true;
            }

            // The checkbox's CheckedChanged handler calls SetControlStates, so the Yubikey box
            // enables itself when this is true.
            this.chkRequiredYubikeyAuthentication.Checked = LockManager.CanLockWithYubikey;
            this.txtYubikey.Text = LockManager.Yubikey;

            this.chkRequiredGoogleAuthenticator.Checked = LockManager.CanLockWithGoogleAuthenticator;

            txtRDMOUrl.Text = OptionManager.Options.RDMOUrl;

            LocalizationManager.LoadLanguages(this.cbLanguage, OptionManager.Options.CurrentLanguage);

            this.ProxySettings = OptionManager.Options.DefaultProxy;
            // Fills the creation-date label through the UIResources format, using the date format
            // returned by UIManager.GetDateFormat.
            this.lblCreationDate.Text = string.Format(UIResources.lblCreatedOnX, OptionManager.Options.CreationDate.ToString(UIManager.GetDateFormat()));

            this.nuClearClipboardDelay.Value = OptionManager.Options.ClearClipboardDelay;

            // The assignments above, such as checking rbEnhancedSecurity, run
            // rbEnhancedSecurity_CheckedChanged and set this flag. It is cleared here so that only
            // the user's own edits count as an offline-security change.
            this.OfflineSecurityChanged = false;
            this.SetControlStates();
        }

        /// <summary>
        /// Shared click handler for both offline radios, which have AutoCheck off. Clicking the
        /// radio that is already checked does nothing. Otherwise ClearOfflineSecured runs, and if
        /// the section is still secured the selection stays. Example: Default checked and Enhanced
        /// clicked gets past both guards, and the two flips leave Enhanced checked and Default
        /// unchecked.
        /// </summary>
        private void OfflineSecurity_Click(object sender, EventArgs e)
        {
            if (this.rbEnhancedSecurity.Checked && (sender == this.rbEnhancedSecurity))
                return;

            if (this.rbDefaultSecurity.Checked && (sender == this.rbDefaultSecurity))
                return;

            this.ClearOfflineSecured();

            if (this.OfflineSecured)
                return;

            // Flipping both radios swaps which one is checked. The change to rbEnhancedSecurity
            // fires its CheckedChanged handler, which marks the offline security as changed and
            // refreshes control states.
            rbEnhancedSecurity.Checked = !rbEnhancedSecurity.Checked;
            rbDefaultSecurity.Checked = !rbDefaultSecurity.Checked;

        }
        /// <summary>
        /// Copies every control back into OptionManager.Options, saves them, and then applies any
        /// offline-security change. It assumes IsValid has already passed. The order matters:
        /// options are saved before OfflineManager.ChangeOfflineSecurity, and CheckRestartRequired
        /// runs last.
        /// </summary>
        private void SaveFromControls()
        {
            //First save shortcuts list
            this.freOptionShortcutItemList.SaveDataFromControls();

            // The decimal-to-int casts cannot overflow, because each NumericUpDown's Maximum, at
            // most 60000 and for the debug level Int32.MaxValue, fits in an int.
            OptionManager.Options.MRUMaxItem = (int)this.nuMru.Value;
            OptionManager.Options.ShowSplashscreen = this.chkShowSplashscreen.Checked;
            OptionManager.Options.ConfirmExit = this.chkConfirmExit.Checked;
            OptionManager.Options.CheckForUpdateAtStartup = this.chkCheckForUpdateAtStartup.Checked;
            OptionManager.Options.CheckForUpdateIncludeBeta = this.chkCheckForUpdateIncludeBetaVersions.Checked;
            OptionManager.Options.MinimizeOnClose = this.chkMinimizeOnClose.Checked;
            OptionManager.Options.FocusListByDefault = this.chkFocusListByDefault.Checked;
            OptionManager.Options.StartupDelay = (int)this.nuStartupDelay.Value;
            OptionManager.Options.PingTimeout = (int)this.nuPingTimeout.Value;
            OptionManager.Options.ShowOnlyFavoriteInTrayIcon = this.chkShowOnlyFavoriteInTrayIcon.Checked;
            OptionManager.Options.ShowCredentialInTrayIcon = this.chkShowCredentialInTrayicon.Checked;

            if (this.chkUseFilterInStatusbar.Checked)
            {
                OptionManager.Options.FilterLocation = FilterLocation.Statusbar;
            }
            else
            {
                OptionManager.Options.FilterLocation = FilterLocation.NavigationPanelBottom;
            }

            if (this.chkUseDataSourceInStatusbar.Checked)
            {
                OptionManager.Options.DataSourceLocation = DataSourceLocation.Statusbar;
            }
            else
            {
                OptionManager.Options.DataSourceLocation = DataSourceLocation.NavigationPanelTop;
            }

            OptionManager.Options.TrayiconIncludeMaximize = this.chkTrayiconIncludeMaximize.Checked;
            OptionManager.Options.TrayiconIncludeRestore = this.chkTrayiconIncludeRestore.Checked;
            OptionManager.Options.TrayiconIncludeSessions = this.chkTrayiconIncludeSessions.Checked;
            OptionManager.Options.TrayiconIncludeDataSources = this.chkTrayiconIncludeDataSources.Checked;

            OptionManager.Options.DebugLevel = (int)this.nuDebugLevel.Value;

            OptionManager.Options.AutoLockOnMinimize = this.chkLockApplicationWhenMinimized.Checked;
            OptionManager.Options.AutoLockOnIdle = this.chkLockOnIdle.Checked;
            OptionManager.Options.AutoLockTimeOut = (int)this.numLockOnIdleTimeOut.Value;

            OptionManager.Options.CheckOpenedConnectionOnClose = this.chkCheckOpenedConnectionOnClose.Checked;
            OptionManager.Options.RDMOUrl = this.txtRDMOUrl.Text;

            // When nothing is selected, or the selection is not a LanguageInfo, the stored
            // language is left unchanged.
            var lang = this.cbLanguage.SelectedItem as LocalizationManager.LanguageInfo;
            if (lang != null)
            {
                OptionManager.Options.CurrentLanguage = lang.CultureName;
            }

            // Only a real change of culture name, compared with the value captured at load, sets
            // RestartRequired.
            if (this.Language != OptionManager.Options.CurrentLanguage)
                this.RestartRequired = true;

            OptionManager.Options.DefaultProxy = this.ProxySettings;
            OptionManager.Options.StartupFormState = Combo.GetValue<StartupFormState>(this.cbStartupFormState);

            OptionManager.Options.TaskbarVisibility = Combo.GetValue<UIElementVisibility>(this.cbTaskbarVisibility);
            OptionManager.Options.TrayiconVisibility = Combo.GetValue<UIElementVisibility>(this.cbTrayiconVisibility);

            // The option names must match the ones given to LoadOptionItem for the same list, so
            // the checked state of each row is written to the matching option.
            this.SaveOptionItem(this.lvUIOptions, "DisableScrollbarTheme");
            this.SaveOptionItem(this.lvUIOptions, "ShowTreeViewGroupLast");
            this.SaveOptionItem(this.lvUIOptions, "AutoFocusDashboard");
            this.SaveOptionItem(this.lvUIOptions, "DisableDragAndDrop");
            this.SaveOptionItem(this.lvUIOptions, "UseBoldFontInTreeView");
            this.SaveOptionItem(this.lvUIOptions, "HideMdiOverflow");
            this.SaveOptionItem(this.lvUIOptions, "AlwaysOnTop");
            this.SaveOptionItem(this.lvUIOptions, "ShowFavoriteInConnectionList");
            this.SaveOptionItem(this.lvUIOptions, "ShowTabTitleInApplicationBar");
            this.SaveOptionItem(this.lvUIOptions, "CollapseRoot");
            this.SaveOptionItem(this.lvUIOptions, "LoadCredentialsInSessions");
            this.SaveOptionItem(this.lvUIOptions, "LoadSubConnectionInTreeView");

            this.SaveOptionItem(this.lvAdvancedOptions, "AllowMultiInstance");
            this.SaveOptionItem(this.lvAdvancedOptions, "AutoCloseTabOnDisconnect");
            this.SaveOptionItem(this.lvAdvancedOptions, "DisableCustomImages");
            this.SaveOptionItem(this.lvAdvancedOptions, "HideVersionLabel");
            this.SaveOptionItem(this.lvAdvancedOptions, "UseDefaultSort");
            this.SaveOptionItem(this.lvAdvancedOptions, "AlwaysShowGoOfflineButton");
            this.SaveOptionItem(this.lvAdvancedOptions, "AllowMultipleConnectionPerSession");
            this.SaveOptionItem(this.lvAdvancedOptions, "RefreshBeforeEdit");
            this.SaveOptionItem(this.lvAdvancedOptions, "DisableOpenOnEnterKey");
            this.SaveOptionItem(this.lvAdvancedOptions, "AppActivateAutoFocus");
            this.SaveOptionItem(this.lvAdvancedOptions, "UseRDPGatewayGenericCredential");
            this.SaveOptionItem(this.lvAdvancedOptions, "OpenSessionShortcutSilent");
            this.SaveOptionItem(lvAdvancedOptions, "OfflineNtfsEncryption");

            OptionManager.Options.ClearClipboardDelay = (int)this.nuClearClipboardDelay.Value;
            OptionManager.Options.PromptForOfflineAccess = this.chkPromptForOfflineAccess.Checked;

            // Options are written before the offline mode changes. A failure inside
            // ChangeOfflineSecurity therefore still leaves the other settings saved.
            OptionManager.SaveOptions(false);

            // Runs only when the radios or the offline password box changed after loading. It
            // passes the chosen mode, the password box's text and the prompt setting.
            if (this.OfflineSecurityChanged)
                OfflineManager.ChangeOfflineSecurity((this.rbEnhancedSecurity.Checked) ? OfflineSecurity.Enhanced : OfflineSecurity.Default, this.txtOfflinePassword.Password, this.chkPromptForOfflineAccess.Checked);

            this.CheckRestartRequired();
        }
        #endregion

        #region Control States

        /// <summary>
        /// Recomputes enabled and visible states from the current checks, registration and machine.
        /// It is called at the end of loading, by the CheckedChanged handlers on the security
        /// radios and checkboxes, and by several value handlers.
        /// </summary>
        private void SetControlStates()
        {
            this.txtApplicationPassword.Enabled = this.rbApplicationPasswordCustom.Checked;
            this.txtConfirmApplicationPassword.Enabled = this.rbApplicationPasswordCustom.Checked;
            this.txtYubikey.Enabled = this.chkRequiredYubikeyAuthentication.Checked;
            this.butSetGoogleAuthenticatorSecret.Enabled = this.chkRequiredGoogleAuthenticator.Checked;

            // The two-factor checkboxes are usable only with an Enterprise registration. They can
            // still show a loaded checked state while disabled.
            this.chkRequiredYubikeyAuthentication.Enabled = RegistrationManager.IsRegisteredEnterprise;
            this.chkRequiredGoogleAuthenticator.Enabled = RegistrationManager.IsRegisteredEnterprise;

            this.chkLockApplicationWhenMinimized.Enabled = true;
            this.chkLockOnIdle.Enabled = true;
            this.numLockOnIdleTimeOut.Enabled = this.chkLockOnIdle.Checked;

            // The RDMO URL field and its label appear only when SystemManager reports a
            // development computer. The text is still saved either way.
            this.txtRDMOUrl.Visible = SystemManager.IsDevelopmentComputer;
            this.lblRDMO.Visible = SystemManager.IsDevelopmentComputer;

            // The offline password boxes and the prompt checkbox are usable only with Enhanced
            // security.
            this.txtOfflinePassword.Enabled = this.rbEnhancedSecurity.Checked;
            this.txtConfirmOfflinePassword.Enabled = this.rbEnhancedSecurity.Checked;
            this.chkPromptForOfflineAccess.Enabled = this.rbEnhancedSecurity.Checked;
        }

        #endregion

        #region Controls

        /// <summary>
        /// Event-handler form of SetControlStates, wired to the CheckedChanged events in
        /// InitializeComponent.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        /// <summary>
        /// butOk has DialogResult OK, so the form closes unless a step resets it. Validation
        /// failure calls CancelClose, and an invalid Yubikey sets DialogResult.None. The Yubikey,
        /// authenticator and logon steps run after SaveFromControls, so by the time the Yubikey is
        /// rejected the general options have already been saved.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (!this.IsValid())
            {
                this.CancelClose();
                return;
            }
            this.SaveFromControls();

            //YUBIKEY
            //Check if yubikey is in use if not we should fall within one of the other authentication choosed cases
            if (this.chkRequiredYubikeyAuthentication.Checked)
            {
                // Checked if the Yubikey serial has been updated
                if (String.IsNullOrEmpty(Yubikey) || this.txtYubikey.Text != Yubikey)
                {

                    // Validate if the serial of yubikey is valid
                    if (YubicoValidator.ValidateSerial(this.txtYubikey.Text) == false)
                    {
                        // Setting DialogResult to None keeps the dialog open so the serial can be
                        // corrected. The authenticator and logon steps below are skipped.
                        UIManager.ShowValidationMessage(MsgResources.YubikeyIsInvalid);
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                    else
                    {
                        // If valid save it
                        LockManager.Yubikey = txtYubikey.Password;
                    }
                }
            }
            else
            {
                // Unchecking Yubikey authentication clears the stored key.
                LockManager.Yubikey = string.Empty;
            }


            // With the authenticator required but no secret yet, SetGoogleAuthenticatorSecret
            // runs. Its boolean result decides whether GoogleAuthenticatorSecret is stored or the
            // stored secret is cleared. Once a secret exists it is stored again as is.
            if (this.chkRequiredGoogleAuthenticator.Checked)
            {
                if (string.IsNullOrEmpty(GoogleAuthenticatorSecret))
                {
                    if (this.SetGoogleAuthenticatorSecret())
                    {
                        LockManager.GoogleAuthenticator = GoogleAuthenticatorSecret;
                    }
                    else
                    {
                        LockManager.GoogleAuthenticator = string.Empty;
                    }
                }
                else
                {
                    LockManager.GoogleAuthenticator = GoogleAuthenticatorSecret;
                }
            }
            else
            {
                LockManager.GoogleAuthenticator = string.Empty;
            }


            // Only one logon branch runs, because each earlier branch returns. For custom, the
            // password is stored only when it was typed in, so an untouched box keeps the existing
            // logon. Windows stores the "[INTEGRATED]" marker, and None clears the logon.
            if (this.rbApplicationPasswordCustom.Checked)
            {
                if (this.ApplicationPasswordChanged)
                {
                    LockManager.SaveApplicationLogon(txtApplicationPassword.Password);
                }

                return;
            }

            if (this.rbApplicationPasswordWindows.Checked)
            {
                LockManager.SaveApplicationLogon("[INTEGRATED]");
                return;
            }

            LockManager.ClearApplicationLogon();
        }

        /// <summary>
        /// The dialog edits the form's ProxySettings copy. The result goes into
        /// OptionManager.Options only in SaveFromControls, so Cancel on this form discards the
        /// edit. Settings are kept only when the proxy dialog returns OK and CanSaveFromControls
        /// accepts them.
        /// </summary>
        private void butProxySetting_Click(object sender, EventArgs e)
        {
            using (var frmProxySettings = new FrmProxySettings())
            {
                frmProxySettings.LoadInControls(this.ProxySettings);
                if (frmProxySettings.ShowDialog(this) == DialogResult.OK && frmProxySettings.CanSaveFromControls())
                {
                    this.ProxySettings = frmProxySettings.SaveFromControls();
                }
            }
        }

        /// <summary>
        /// Resets only the shortcut frame's displayed list. Nothing is persisted until
        /// SaveFromControls calls SaveDataFromControls.
        /// </summary>
        private void butResetDefault_Click(object sender, EventArgs e)
        {
            this.freOptionShortcutItemList.Reset();
        }

        private void butSetGoogleAuthenticatorSecret_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.SetGoogleAuthenticatorSecret();
        }

        /// <summary>
        /// Unchecking the update option also unchecks the beta box, so a disabled box never saves
        /// true.
        /// </summary>
        private void chkCheckForUpdateAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            this.chkCheckForUpdateIncludeBetaVersions.Enabled = this.chkCheckForUpdateAtStartup.Checked;
            if (!this.chkCheckForUpdateIncludeBetaVersions.Enabled)
            {
                this.chkCheckForUpdateIncludeBetaVersions.Checked = false;
            }
        }

        /// <summary>
        /// Same pattern as OfflineSecurity_Click for the prompt checkbox, which has AutoCheck off.
        /// The checkbox flips only when ClearOfflineSecured leaves OfflineSecured false.
        /// </summary>
        private void chkPromptForOfflineAccess_Click(object sender, EventArgs e)
        {
            this.ClearOfflineSecured();

            if (this.OfflineSecured)
                return;

            this.chkPromptForOfflineAccess.Checked = !this.chkPromptForOfflineAccess.Checked;
        }

        /// <summary>
        /// Starts a process with the option directory path, which opens it through the shell. An
        /// empty label does nothing.
        /// </summary>
        private void lblOptionPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (String.IsNullOrEmpty(this.lblOptionPath.Text))
                return;

            System.Diagnostics.Process.Start(this.lblOptionPath.Text);
        }
        private void nuDebugLevel_ValueChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        /// <summary>
        /// CheckedChanged fires both when Enhanced is checked and when it is unchecked. Any switch
        /// sets the flag, including a switch back to the loaded mode.
        /// </summary>
        private void rbEnhancedSecurity_CheckedChanged(object sender, EventArgs e)
        {
            this.OfflineSecurityChanged = true;
            this.SetControlStates();
        }

        /// <summary>
        /// Any edit, even one that restores the original text, marks the password as changed for
        /// IsValid and butOk_Click.
        /// </summary>
        private void txtApplicationPassword_TextChanged(object sender, EventArgs e)
        {
            this.ApplicationPasswordChanged = true;
        }

        /// <summary>
        /// Shared by both offline boxes. While OfflineSecured is true the keystroke is marked
        /// handled before ClearOfflineSecured runs, so that key is swallowed even if
        /// ClearOfflineSecured clears the flag.
        /// </summary>
        private void txtOfflinePassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.OfflineSecured)
                e.Handled = true;
            this.ClearOfflineSecured();
        }
        /// <summary>
        /// Only the main offline box is wired to this handler. Typing in the confirmation box alone
        /// does not mark a change.
        /// </summary>
        private void txtOfflinePassword_TextChanged(object sender, EventArgs e)
        {
            this.OfflineSecurityChanged = true;
        }
        #endregion

        /// <summary>
        /// components holds the image list created with it in InitializeComponent. Disposing it
        /// releases those parts before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control and wires the event handlers. It also sets the
        /// NumericUpDown ranges that LoadOptionInControls must respect: clear clipboard 10 to 300,
        /// ping 10 to 60000, startup delay 0 to 60, MRU 0 to 20, idle timeout 0 to 60000.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.imageListInstallationPath = new System.Windows.Forms.ImageList(this.components);
            this.butCancel = new System.Windows.Forms.Button();
            this.lblCreationDate = new System.Windows.Forms.Label();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.butOk = new System.Windows.Forms.Button();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.gbMiscellaneous = new System.Windows.Forms.GroupBox();
            this.groupBoxC = new System.Windows.Forms.GroupBox();
            this.lblClearClipboardDelay = new System.Windows.Forms.Label();
            this.nuClearClipboardDelay = new System.Windows.Forms.NumericUpDown();
            this.butProxySetting = new System.Windows.Forms.Button();
            this.lblDebugLevel = new System.Windows.Forms.Label();
            this.nuDebugLevel = new System.Windows.Forms.NumericUpDown();
            this.lvAdvancedOptions = new Daldevel.RemoteDesktopManager.Controls.ListViewXP();
            this.colOtherOptions = new System.Windows.Forms.ColumnHeader();
            this.txtRDMOUrl = new System.Windows.Forms.TextBox();
            this.lblRDMO = new System.Windows.Forms.Label();
            this.lblOptionPath = new System.Windows.Forms.LinkLabel();
            this.lblMs = new System.Windows.Forms.Label();
            this.nuPingTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblPingTimeout = new System.Windows.Forms.Label();
            this.lblSec2 = new System.Windows.Forms.Label();
            this.nuStartupDelay = new System.Windows.Forms.NumericUpDown();
            this.lblDelayInitialConnection = new System.Windows.Forms.Label();
            this.lblOptionSource = new System.Windows.Forms.Label();
            this.lblDelayTirstConnectionText = new System.Windows.Forms.Label();
            this.tpSecurity = new System.Windows.Forms.TabPage();
            this.gbOfflineSecurity = new System.Windows.Forms.GroupBox();
            this.chkPromptForOfflineAccess = new System.Windows.Forms.CheckBox();
            this.txtConfirmOfflinePassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblConfirmPassword2 = new System.Windows.Forms.Label();
            this.rbEnhancedSecurity = new System.Windows.Forms.RadioButton();
            this.rbDefaultSecurity = new System.Windows.Forms.RadioButton();
            this.txtOfflinePassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblNewPassword2 = new System.Windows.Forms.Label();
            this.gbTwoFactorAuthentication = new System.Windows.Forms.GroupBox();
            this.butSetGoogleAuthenticatorSecret = new System.Windows.Forms.LinkLabel();
            this.chkRequiredGoogleAuthenticator = new System.Windows.Forms.CheckBox();
            this.lblEnterpriseOnly5 = new Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel();
            this.txtYubikey = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblYubikey = new System.Windows.Forms.Label();
            this.chkRequiredYubikeyAuthentication = new System.Windows.Forms.CheckBox();
            this.groupBoxA = new System.Windows.Forms.GroupBox();
            this.chkLockApplicationWhenMinimized = new System.Windows.Forms.CheckBox();
            this.chkLockOnIdle = new System.Windows.Forms.CheckBox();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.numLockOnIdleTimeOut = new System.Windows.Forms.NumericUpDown();
            this.gbApplicationSecurityLocal = new System.Windows.Forms.GroupBox();
            this.txtConfirmApplicationPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.rbApplicationPasswordCustom = new System.Windows.Forms.RadioButton();
            this.rbApplicationPasswordWindows = new System.Windows.Forms.RadioButton();
            this.rbApplicationPasswordNone = new System.Windows.Forms.RadioButton();
            this.txtApplicationPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.tpTrayiconTaskbar = new System.Windows.Forms.TabPage();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.chkTrayiconIncludeDataSources = new System.Windows.Forms.CheckBox();
            this.chkTrayiconIncludeMaximize = new System.Windows.Forms.CheckBox();
            this.chkTrayiconIncludeRestore = new System.Windows.Forms.CheckBox();
            this.chkTrayiconIncludeSessions = new System.Windows.Forms.CheckBox();
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.chkShowCredentialInTrayicon = new System.Windows.Forms.CheckBox();
            this.lblShowInTaskbar = new System.Windows.Forms.Label();
            this.cbTaskbarVisibility = new System.Windows.Forms.ComboBox();
            this.lblShowTrayicon = new System.Windows.Forms.Label();
            this.cbTrayiconVisibility = new System.Windows.Forms.ComboBox();
            this.chkShowOnlyFavoriteInTrayIcon = new System.Windows.Forms.CheckBox();
            this.chkMinimizeOnClose = new System.Windows.Forms.CheckBox();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.gbUserInterface = new System.Windows.Forms.GroupBox();
            this.chkUseDataSourceInStatusbar = new System.Windows.Forms.CheckBox();
            this.chkUseFilterInStatusbar = new System.Windows.Forms.CheckBox();
            this.lvUIOptions = new Daldevel.RemoteDesktopManager.Controls.ListViewXP();
            this.colUIOptions = new System.Windows.Forms.ColumnHeader();
            this.groupBoxB = new System.Windows.Forms.GroupBox();
            this.nuMru = new System.Windows.Forms.NumericUpDown();
            this.lblMostRecentlyUsedMax = new System.Windows.Forms.Label();
            this.numTreeViewItemHeight = new System.Windows.Forms.NumericUpDown();
            this.lblTreeViewItemHeight = new System.Windows.Forms.Label();
            this.gbStartupCloseOptions = new System.Windows.Forms.GroupBox();
            this.chkCheckForUpdateIncludeBetaVersions = new System.Windows.Forms.CheckBox();
            this.chkCheckOpenedConnectionOnClose = new System.Windows.Forms.CheckBox();
            this.cbStartupFormState = new System.Windows.Forms.ComboBox();
            this.lblStartupWindowState = new System.Windows.Forms.Label();
            this.chkShowSplashscreen = new System.Windows.Forms.CheckBox();
            this.chkConfirmExit = new System.Windows.Forms.CheckBox();
            this.chkFocusListByDefault = new System.Windows.Forms.CheckBox();
            this.chkCheckForUpdateAtStartup = new System.Windows.Forms.CheckBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpKeyboard = new System.Windows.Forms.TabPage();
            this.groupBoxD = new System.Windows.Forms.GroupBox();
            this.butResetDefault = new System.Windows.Forms.Button();
            this.freOptionShortcutItemList = new Daldevel.RemoteDesktopManager.Frames.FreOptionShortcutItemList();
            this.horizontalPanel1.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.gbMiscellaneous.SuspendLayout();
            this.groupBoxC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuClearClipboardDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuDebugLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuPingTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuStartupDelay)).BeginInit();
            this.tpSecurity.SuspendLayout();
            this.gbOfflineSecurity.SuspendLayout();
            this.gbTwoFactorAuthentication.SuspendLayout();
            this.groupBoxA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLockOnIdleTimeOut)).BeginInit();
            this.gbApplicationSecurityLocal.SuspendLayout();
            this.tpTrayiconTaskbar.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.gbGeneral.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.gbUserInterface.SuspendLayout();
            this.groupBoxB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuMru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTreeViewItemHeight)).BeginInit();
            this.gbStartupCloseOptions.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpKeyboard.SuspendLayout();
            this.groupBoxD.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // imageListInstallationPath
            // 
            this.imageListInstallationPath.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListInstallationPath.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListInstallationPath.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(701, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // lblCreationDate
            // 
            this.lblCreationDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCreationDate.AutoSize = true;
            this.lblCreationDate.Location = new System.Drawing.Point(342, 12);
            this.lblCreationDate.Name = "lblCreationDate";
            this.lblCreationDate.Size = new System.Drawing.Size(68, 15);
            this.lblCreationDate.TabIndex = 50;
            this.lblCreationDate.Tag = "[Value]";
            this.lblCreationDate.Text = "Created on ";
            // 
            // cbLanguage
            // 
            this.cbLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Location = new System.Drawing.Point(99, 8);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(156, 23);
            this.cbLanguage.TabIndex = 49;
            this.cbLanguage.Tag = "[Value]";
            // 
            // lblLanguage
            // 
            this.lblLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(16, 12);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(59, 15);
            this.lblLanguage.TabIndex = 48;
            this.lblLanguage.Text = "Language";
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(622, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.lblCreationDate);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Controls.Add(this.cbLanguage);
            this.horizontalPanel1.Controls.Add(this.lblLanguage);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 454);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(784, 38);
            this.horizontalPanel1.TabIndex = 52;
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.gbMiscellaneous);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(770, 419);
            this.tpAdvanced.TabIndex = 5;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // gbMiscellaneous
            // 
            this.gbMiscellaneous.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbMiscellaneous.BackColor = System.Drawing.Color.Transparent;
            this.gbMiscellaneous.Controls.Add(this.groupBoxC);
            this.gbMiscellaneous.Controls.Add(this.lvAdvancedOptions);
            this.gbMiscellaneous.Controls.Add(this.txtRDMOUrl);
            this.gbMiscellaneous.Controls.Add(this.lblRDMO);
            this.gbMiscellaneous.Controls.Add(this.lblOptionPath);
            this.gbMiscellaneous.Controls.Add(this.lblMs);
            this.gbMiscellaneous.Controls.Add(this.nuPingTimeout);
            this.gbMiscellaneous.Controls.Add(this.lblPingTimeout);
            this.gbMiscellaneous.Controls.Add(this.lblSec2);
            this.gbMiscellaneous.Controls.Add(this.nuStartupDelay);
            this.gbMiscellaneous.Controls.Add(this.lblDelayInitialConnection);
            this.gbMiscellaneous.Controls.Add(this.lblOptionSource);
            this.gbMiscellaneous.Controls.Add(this.lblDelayTirstConnectionText);
            this.gbMiscellaneous.Location = new System.Drawing.Point(3, 3);
            this.gbMiscellaneous.Name = "gbMiscellaneous";
            this.gbMiscellaneous.Size = new System.Drawing.Size(760, 414);
            this.gbMiscellaneous.TabIndex = 0;
            this.gbMiscellaneous.TabStop = false;
            this.gbMiscellaneous.Text = "Miscellaneous";
            // 
            // groupBoxC
            // 
            this.groupBoxC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxC.Controls.Add(this.lblClearClipboardDelay);
            this.groupBoxC.Controls.Add(this.nuClearClipboardDelay);
            this.groupBoxC.Controls.Add(this.butProxySetting);
            this.groupBoxC.Controls.Add(this.lblDebugLevel);
            this.groupBoxC.Controls.Add(this.nuDebugLevel);
            this.groupBoxC.Location = new System.Drawing.Point(574, 111);
            this.groupBoxC.Name = "groupBoxC";
            this.groupBoxC.Size = new System.Drawing.Size(180, 278);
            this.groupBoxC.TabIndex = 51;
            this.groupBoxC.TabStop = false;
            // 
            // lblClearClipboardDelay
            // 
            this.lblClearClipboardDelay.Location = new System.Drawing.Point(10, 52);
            this.lblClearClipboardDelay.Name = "lblClearClipboardDelay";
            this.lblClearClipboardDelay.Size = new System.Drawing.Size(107, 39);
            this.lblClearClipboardDelay.TabIndex = 44;
            this.lblClearClipboardDelay.Text = "Clear clipboard delay";
            this.lblClearClipboardDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nuClearClipboardDelay
            // 
            this.nuClearClipboardDelay.Location = new System.Drawing.Point(123, 63);
            this.nuClearClipboardDelay.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nuClearClipboardDelay.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nuClearClipboardDelay.Name = "nuClearClipboardDelay";
            this.nuClearClipboardDelay.Size = new System.Drawing.Size(51, 21);
            this.nuClearClipboardDelay.TabIndex = 45;
            this.nuClearClipboardDelay.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // butProxySetting
            // 
            this.butProxySetting.Location = new System.Drawing.Point(9, 17);
            this.butProxySetting.Name = "butProxySetting";
            this.butProxySetting.Size = new System.Drawing.Size(165, 27);
            this.butProxySetting.TabIndex = 43;
            this.butProxySetting.Text = "Proxy Settings";
            this.butProxySetting.UseVisualStyleBackColor = true;
            this.butProxySetting.Click += new System.EventHandler(this.butProxySetting_Click);
            // 
            // lblDebugLevel
            // 
            this.lblDebugLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDebugLevel.AutoSize = true;
            this.lblDebugLevel.Location = new System.Drawing.Point(10, 255);
            this.lblDebugLevel.Name = "lblDebugLevel";
            this.lblDebugLevel.Size = new System.Drawing.Size(63, 13);
            this.lblDebugLevel.TabIndex = 24;
            this.lblDebugLevel.Text = "Debug level";
            // 
            // nuDebugLevel
            // 
            this.nuDebugLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nuDebugLevel.Location = new System.Drawing.Point(94, 251);
            this.nuDebugLevel.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nuDebugLevel.Name = "nuDebugLevel";
            this.nuDebugLevel.Size = new System.Drawing.Size(80, 21);
            this.nuDebugLevel.TabIndex = 31;
            this.nuDebugLevel.ValueChanged += new System.EventHandler(this.nuDebugLevel_ValueChanged);
            // 
            // lvAdvancedOptions
            // 
            this.lvAdvancedOptions.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvAdvancedOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvAdvancedOptions.CheckBoxes = true;
            this.lvAdvancedOptions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colOtherOptions});
            this.lvAdvancedOptions.FullRowSelect = true;
            this.lvAdvancedOptions.HideSelection = false;
            this.lvAdvancedOptions.Location = new System.Drawing.Point(9, 111);
            this.lvAdvancedOptions.MultiSelect = false;
            this.lvAdvancedOptions.Name = "lvAdvancedOptions";
            this.lvAdvancedOptions.Size = new System.Drawing.Size(556, 278);
            this.lvAdvancedOptions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvAdvancedOptions.TabIndex = 50;
            this.lvAdvancedOptions.UseCompatibleStateImageBehavior = false;
            this.lvAdvancedOptions.View = System.Windows.Forms.View.Details;
            // 
            // colOtherOptions
            // 
            this.colOtherOptions.Text = "Other Options";
            this.colOtherOptions.Width = 527;
            // 
            // txtRDMOUrl
            // 
            this.txtRDMOUrl.Location = new System.Drawing.Point(341, 60);
            this.txtRDMOUrl.Name = "txtRDMOUrl";
            this.txtRDMOUrl.Size = new System.Drawing.Size(335, 21);
            this.txtRDMOUrl.TabIndex = 34;
            // 
            // lblRDMO
            // 
            this.lblRDMO.AutoSize = true;
            this.lblRDMO.Location = new System.Drawing.Point(297, 64);
            this.lblRDMO.Name = "lblRDMO";
            this.lblRDMO.Size = new System.Drawing.Size(37, 13);
            this.lblRDMO.TabIndex = 33;
            this.lblRDMO.Text = "RDMO";
            // 
            // lblOptionPath
            // 
            this.lblOptionPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblOptionPath.AutoSize = true;
            this.lblOptionPath.Location = new System.Drawing.Point(17, 392);
            this.lblOptionPath.Name = "lblOptionPath";
            this.lblOptionPath.Size = new System.Drawing.Size(64, 13);
            this.lblOptionPath.TabIndex = 26;
            this.lblOptionPath.TabStop = true;
            this.lblOptionPath.Tag = "[Value]";
            this.lblOptionPath.Text = "Option path";
            this.lblOptionPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblOptionPath_LinkClicked);
            // 
            // lblMs
            // 
            this.lblMs.AutoSize = true;
            this.lblMs.Location = new System.Drawing.Point(244, 64);
            this.lblMs.Name = "lblMs";
            this.lblMs.Size = new System.Drawing.Size(20, 13);
            this.lblMs.TabIndex = 6;
            this.lblMs.Text = "ms";
            // 
            // nuPingTimeout
            // 
            this.nuPingTimeout.Location = new System.Drawing.Point(187, 60);
            this.nuPingTimeout.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.nuPingTimeout.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nuPingTimeout.Name = "nuPingTimeout";
            this.nuPingTimeout.Size = new System.Drawing.Size(51, 21);
            this.nuPingTimeout.TabIndex = 5;
            this.nuPingTimeout.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lblPingTimeout
            // 
            this.lblPingTimeout.AutoSize = true;
            this.lblPingTimeout.Location = new System.Drawing.Point(13, 64);
            this.lblPingTimeout.Name = "lblPingTimeout";
            this.lblPingTimeout.Size = new System.Drawing.Size(66, 13);
            this.lblPingTimeout.TabIndex = 4;
            this.lblPingTimeout.Text = "Ping timeout";
            // 
            // lblSec2
            // 
            this.lblSec2.AutoSize = true;
            this.lblSec2.Location = new System.Drawing.Point(244, 25);
            this.lblSec2.Name = "lblSec2";
            this.lblSec2.Size = new System.Drawing.Size(23, 13);
            this.lblSec2.TabIndex = 2;
            this.lblSec2.Text = "sec";
            // 
            // nuStartupDelay
            // 
            this.nuStartupDelay.Location = new System.Drawing.Point(187, 21);
            this.nuStartupDelay.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nuStartupDelay.Name = "nuStartupDelay";
            this.nuStartupDelay.Size = new System.Drawing.Size(51, 21);
            this.nuStartupDelay.TabIndex = 1;
            // 
            // lblDelayInitialConnection
            // 
            this.lblDelayInitialConnection.AutoSize = true;
            this.lblDelayInitialConnection.Location = new System.Drawing.Point(13, 25);
            this.lblDelayInitialConnection.Name = "lblDelayInitialConnection";
            this.lblDelayInitialConnection.Size = new System.Drawing.Size(135, 13);
            this.lblDelayInitialConnection.TabIndex = 0;
            this.lblDelayInitialConnection.Text = "Delay the initial connection";
            // 
            // lblOptionSource
            // 
            this.lblOptionSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOptionSource.Location = new System.Drawing.Point(429, 392);
            this.lblOptionSource.Name = "lblOptionSource";
            this.lblOptionSource.Size = new System.Drawing.Size(321, 13);
            this.lblOptionSource.TabIndex = 27;
            this.lblOptionSource.Tag = "[Value]";
            this.lblOptionSource.Text = "Option source";
            this.lblOptionSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDelayTirstConnectionText
            // 
            this.lblDelayTirstConnectionText.ForeColor = System.Drawing.Color.Navy;
            this.lblDelayTirstConnectionText.Location = new System.Drawing.Point(286, 16);
            this.lblDelayTirstConnectionText.Name = "lblDelayTirstConnectionText";
            this.lblDelayTirstConnectionText.Size = new System.Drawing.Size(323, 44);
            this.lblDelayTirstConnectionText.TabIndex = 3;
            this.lblDelayTirstConnectionText.Text = "* Use this option to delay the first connection to the data source if the computer is not hooked to the network at startup (thin client)";
            // 
            // tpSecurity
            // 
            this.tpSecurity.Controls.Add(this.gbOfflineSecurity);
            this.tpSecurity.Controls.Add(this.gbTwoFactorAuthentication);
            this.tpSecurity.Controls.Add(this.groupBoxA);
            this.tpSecurity.Controls.Add(this.gbApplicationSecurityLocal);
            this.tpSecurity.Location = new System.Drawing.Point(4, 22);
            this.tpSecurity.Name = "tpSecurity";
            this.tpSecurity.Padding = new System.Windows.Forms.Padding(3);
            this.tpSecurity.Size = new System.Drawing.Size(770, 419);
            this.tpSecurity.TabIndex = 9;
            this.tpSecurity.Text = "Security";
            this.tpSecurity.UseVisualStyleBackColor = true;
            // 
            // gbOfflineSecurity
            // 
            this.gbOfflineSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOfflineSecurity.BackColor = System.Drawing.Color.Transparent;
            this.gbOfflineSecurity.Controls.Add(this.chkPromptForOfflineAccess);
            this.gbOfflineSecurity.Controls.Add(this.txtConfirmOfflinePassword);
            this.gbOfflineSecurity.Controls.Add(this.lblConfirmPassword2);
            this.gbOfflineSecurity.Controls.Add(this.rbEnhancedSecurity);
            this.gbOfflineSecurity.Controls.Add(this.rbDefaultSecurity);
            this.gbOfflineSecurity.Controls.Add(this.txtOfflinePassword);
            this.gbOfflineSecurity.Controls.Add(this.lblNewPassword2);
            this.gbOfflineSecurity.Location = new System.Drawing.Point(355, 3);
            this.gbOfflineSecurity.Name = "gbOfflineSecurity";
            this.gbOfflineSecurity.Size = new System.Drawing.Size(407, 163);
            this.gbOfflineSecurity.TabIndex = 1;
            this.gbOfflineSecurity.TabStop = false;
            this.gbOfflineSecurity.Text = "Offline security";
            // 
            // chkPromptForOfflineAccess
            // 
            this.chkPromptForOfflineAccess.AutoSize = true;
            this.chkPromptForOfflineAccess.Location = new System.Drawing.Point(163, 133);
            this.chkPromptForOfflineAccess.Name = "chkPromptForOfflineAccess";
            this.chkPromptForOfflineAccess.Size = new System.Drawing.Size(145, 17);
            this.chkPromptForOfflineAccess.TabIndex = 6;
            this.chkPromptForOfflineAccess.Text = "Prompt for offline access";
            this.chkPromptForOfflineAccess.UseVisualStyleBackColor = true;
            this.chkPromptForOfflineAccess.Click += new System.EventHandler(this.chkPromptForOfflineAccess_Click);
            // 
            // txtConfirmOfflinePassword
            // 
            this.txtConfirmOfflinePassword.Location = new System.Drawing.Point(163, 105);
            this.txtConfirmOfflinePassword.Name = "txtConfirmOfflinePassword";
            this.txtConfirmOfflinePassword.Size = new System.Drawing.Size(152, 21);
            this.txtConfirmOfflinePassword.TabIndex = 5;
            this.txtConfirmOfflinePassword.UseSystemPasswordChar = true;
            this.txtConfirmOfflinePassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOfflinePassword_KeyPress);
            // 
            // lblConfirmPassword2
            // 
            this.lblConfirmPassword2.AutoSize = true;
            this.lblConfirmPassword2.Location = new System.Drawing.Point(42, 109);
            this.lblConfirmPassword2.Name = "lblConfirmPassword2";
            this.lblConfirmPassword2.Size = new System.Drawing.Size(93, 13);
            this.lblConfirmPassword2.TabIndex = 4;
            this.lblConfirmPassword2.Text = "Confirm password";
            // 
            // rbEnhancedSecurity
            // 
            this.rbEnhancedSecurity.AutoSize = true;
            this.rbEnhancedSecurity.Location = new System.Drawing.Point(16, 50);
            this.rbEnhancedSecurity.Name = "rbEnhancedSecurity";
            this.rbEnhancedSecurity.Size = new System.Drawing.Size(113, 17);
            this.rbEnhancedSecurity.TabIndex = 1;
            this.rbEnhancedSecurity.TabStop = true;
            this.rbEnhancedSecurity.Text = "Enhanced security";
            this.rbEnhancedSecurity.UseVisualStyleBackColor = true;
            this.rbEnhancedSecurity.CheckedChanged += new System.EventHandler(this.rbEnhancedSecurity_CheckedChanged);
            this.rbEnhancedSecurity.Click += new System.EventHandler(this.OfflineSecurity_Click);
            // 
            // rbDefaultSecurity
            // 
            this.rbDefaultSecurity.AutoSize = true;
            this.rbDefaultSecurity.Location = new System.Drawing.Point(16, 22);
            this.rbDefaultSecurity.Name = "rbDefaultSecurity";
            this.rbDefaultSecurity.Size = new System.Drawing.Size(101, 17);
            this.rbDefaultSecurity.TabIndex = 0;
            this.rbDefaultSecurity.TabStop = true;
            this.rbDefaultSecurity.Text = "Default security";
            this.rbDefaultSecurity.UseVisualStyleBackColor = true;
            this.rbDefaultSecurity.Click += new System.EventHandler(this.OfflineSecurity_Click);
            // 
            // txtOfflinePassword
            // 
            this.txtOfflinePassword.Location = new System.Drawing.Point(163, 78);
            this.txtOfflinePassword.Name = "txtOfflinePassword";
            this.txtOfflinePassword.Size = new System.Drawing.Size(152, 21);
            this.txtOfflinePassword.TabIndex = 3;
            this.txtOfflinePassword.UseSystemPasswordChar = true;
            this.txtOfflinePassword.TextChanged += new System.EventHandler(this.txtOfflinePassword_TextChanged);
            this.txtOfflinePassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOfflinePassword_KeyPress);
            // 
            // lblNewPassword2
            // 
            this.lblNewPassword2.AutoSize = true;
            this.lblNewPassword2.Location = new System.Drawing.Point(42, 82);
            this.lblNewPassword2.Name = "lblNewPassword2";
            this.lblNewPassword2.Size = new System.Drawing.Size(77, 13);
            this.lblNewPassword2.TabIndex = 2;
            this.lblNewPassword2.Text = "New password";
            // 
            // gbTwoFactorAuthentication
            // 
            this.gbTwoFactorAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTwoFactorAuthentication.Controls.Add(this.butSetGoogleAuthenticatorSecret);
            this.gbTwoFactorAuthentication.Controls.Add(this.chkRequiredGoogleAuthenticator);
            this.gbTwoFactorAuthentication.Controls.Add(this.lblEnterpriseOnly5);
            this.gbTwoFactorAuthentication.Controls.Add(this.txtYubikey);
            this.gbTwoFactorAuthentication.Controls.Add(this.lblYubikey);
            this.gbTwoFactorAuthentication.Controls.Add(this.chkRequiredYubikeyAuthentication);
            this.gbTwoFactorAuthentication.Location = new System.Drawing.Point(3, 168);
            this.gbTwoFactorAuthentication.Name = "gbTwoFactorAuthentication";
            this.gbTwoFactorAuthentication.Size = new System.Drawing.Size(760, 141);
            this.gbTwoFactorAuthentication.TabIndex = 2;
            this.gbTwoFactorAuthentication.TabStop = false;
            this.gbTwoFactorAuthentication.Text = "2-Factor authentication";
            // 
            // butSetGoogleAuthenticatorSecret
            // 
            this.butSetGoogleAuthenticatorSecret.AutoSize = true;
            this.butSetGoogleAuthenticatorSecret.Location = new System.Drawing.Point(45, 104);
            this.butSetGoogleAuthenticatorSecret.Name = "butSetGoogleAuthenticatorSecret";
            this.butSetGoogleAuthenticatorSecret.Size = new System.Drawing.Size(54, 13);
            this.butSetGoogleAuthenticatorSecret.TabIndex = 16;
            this.butSetGoogleAuthenticatorSecret.TabStop = true;
            this.butSetGoogleAuthenticatorSecret.Text = "Configure";
            this.butSetGoogleAuthenticatorSecret.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butSetGoogleAuthenticatorSecret_LinkClicked);
            // 
            // chkRequiredGoogleAuthenticator
            // 
            this.chkRequiredGoogleAuthenticator.AutoSize = true;
            this.chkRequiredGoogleAuthenticator.Location = new System.Drawing.Point(16, 77);
            this.chkRequiredGoogleAuthenticator.Name = "chkRequiredGoogleAuthenticator";
            this.chkRequiredGoogleAuthenticator.Size = new System.Drawing.Size(168, 17);
            this.chkRequiredGoogleAuthenticator.TabIndex = 15;
            this.chkRequiredGoogleAuthenticator.Text = "Require Google Authenticator";
            this.chkRequiredGoogleAuthenticator.UseVisualStyleBackColor = true;
            this.chkRequiredGoogleAuthenticator.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblEnterpriseOnly5
            // 
            this.lblEnterpriseOnly5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnterpriseOnly5.AutoSize = true;
            this.lblEnterpriseOnly5.ForeColor = System.Drawing.Color.Red;
            this.lblEnterpriseOnly5.Location = new System.Drawing.Point(563, 118);
            this.lblEnterpriseOnly5.Name = "lblEnterpriseOnly5";
            this.lblEnterpriseOnly5.Size = new System.Drawing.Size(191, 13);
            this.lblEnterpriseOnly5.TabIndex = 14;
            this.lblEnterpriseOnly5.Text = "Only available in the Enterprise Edition";
            // 
            // txtYubikey
            // 
            this.txtYubikey.Location = new System.Drawing.Point(156, 45);
            this.txtYubikey.Name = "txtYubikey";
            this.txtYubikey.Size = new System.Drawing.Size(352, 21);
            this.txtYubikey.TabIndex = 12;
            this.txtYubikey.UseSystemPasswordChar = true;
            // 
            // lblYubikey
            // 
            this.lblYubikey.AutoSize = true;
            this.lblYubikey.Location = new System.Drawing.Point(45, 49);
            this.lblYubikey.Name = "lblYubikey";
            this.lblYubikey.Size = new System.Drawing.Size(44, 13);
            this.lblYubikey.TabIndex = 11;
            this.lblYubikey.Text = "Yubikey";
            // 
            // chkRequiredYubikeyAuthentication
            // 
            this.chkRequiredYubikeyAuthentication.AutoSize = true;
            this.chkRequiredYubikeyAuthentication.Location = new System.Drawing.Point(16, 20);
            this.chkRequiredYubikeyAuthentication.Name = "chkRequiredYubikeyAuthentication";
            this.chkRequiredYubikeyAuthentication.Size = new System.Drawing.Size(175, 17);
            this.chkRequiredYubikeyAuthentication.TabIndex = 10;
            this.chkRequiredYubikeyAuthentication.Text = "Require Yubikey authentication";
            this.chkRequiredYubikeyAuthentication.UseVisualStyleBackColor = true;
            this.chkRequiredYubikeyAuthentication.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // groupBoxA
            // 
            this.groupBoxA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxA.Controls.Add(this.chkLockApplicationWhenMinimized);
            this.groupBoxA.Controls.Add(this.chkLockOnIdle);
            this.groupBoxA.Controls.Add(this.lblMinutes);
            this.groupBoxA.Controls.Add(this.numLockOnIdleTimeOut);
            this.groupBoxA.Location = new System.Drawing.Point(3, 309);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(760, 108);
            this.groupBoxA.TabIndex = 3;
            this.groupBoxA.TabStop = false;
            // 
            // chkLockApplicationWhenMinimized
            // 
            this.chkLockApplicationWhenMinimized.AutoSize = true;
            this.chkLockApplicationWhenMinimized.Location = new System.Drawing.Point(16, 20);
            this.chkLockApplicationWhenMinimized.Name = "chkLockApplicationWhenMinimized";
            this.chkLockApplicationWhenMinimized.Size = new System.Drawing.Size(178, 17);
            this.chkLockApplicationWhenMinimized.TabIndex = 3;
            this.chkLockApplicationWhenMinimized.Text = "Lock application when minimized";
            this.chkLockApplicationWhenMinimized.UseVisualStyleBackColor = true;
            // 
            // chkLockOnIdle
            // 
            this.chkLockOnIdle.AutoSize = true;
            this.chkLockOnIdle.Location = new System.Drawing.Point(16, 46);
            this.chkLockOnIdle.Name = "chkLockOnIdle";
            this.chkLockOnIdle.Size = new System.Drawing.Size(81, 17);
            this.chkLockOnIdle.TabIndex = 4;
            this.chkLockOnIdle.Text = "Lock on idle";
            this.chkLockOnIdle.UseVisualStyleBackColor = true;
            this.chkLockOnIdle.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(107, 72);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(44, 13);
            this.lblMinutes.TabIndex = 6;
            this.lblMinutes.Text = "minutes";
            // 
            // numLockOnIdleTimeOut
            // 
            this.numLockOnIdleTimeOut.Location = new System.Drawing.Point(48, 69);
            this.numLockOnIdleTimeOut.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.numLockOnIdleTimeOut.Name = "numLockOnIdleTimeOut";
            this.numLockOnIdleTimeOut.Size = new System.Drawing.Size(51, 21);
            this.numLockOnIdleTimeOut.TabIndex = 5;
            // 
            // gbApplicationSecurityLocal
            // 
            this.gbApplicationSecurityLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbApplicationSecurityLocal.BackColor = System.Drawing.Color.Transparent;
            this.gbApplicationSecurityLocal.Controls.Add(this.txtConfirmApplicationPassword);
            this.gbApplicationSecurityLocal.Controls.Add(this.lblConfirmPassword);
            this.gbApplicationSecurityLocal.Controls.Add(this.rbApplicationPasswordCustom);
            this.gbApplicationSecurityLocal.Controls.Add(this.rbApplicationPasswordWindows);
            this.gbApplicationSecurityLocal.Controls.Add(this.rbApplicationPasswordNone);
            this.gbApplicationSecurityLocal.Controls.Add(this.txtApplicationPassword);
            this.gbApplicationSecurityLocal.Controls.Add(this.lblNewPassword);
            this.gbApplicationSecurityLocal.Location = new System.Drawing.Point(3, 3);
            this.gbApplicationSecurityLocal.Name = "gbApplicationSecurityLocal";
            this.gbApplicationSecurityLocal.Size = new System.Drawing.Size(346, 163);
            this.gbApplicationSecurityLocal.TabIndex = 0;
            this.gbApplicationSecurityLocal.TabStop = false;
            this.gbApplicationSecurityLocal.Text = "Application security (local)";
            // 
            // txtConfirmApplicationPassword
            // 
            this.txtConfirmApplicationPassword.Location = new System.Drawing.Point(163, 105);
            this.txtConfirmApplicationPassword.Name = "txtConfirmApplicationPassword";
            this.txtConfirmApplicationPassword.Size = new System.Drawing.Size(152, 21);
            this.txtConfirmApplicationPassword.TabIndex = 22;
            this.txtConfirmApplicationPassword.UseSystemPasswordChar = true;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.Location = new System.Drawing.Point(42, 109);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(93, 13);
            this.lblConfirmPassword.TabIndex = 21;
            this.lblConfirmPassword.Text = "Confirm password";
            // 
            // rbApplicationPasswordCustom
            // 
            this.rbApplicationPasswordCustom.AutoSize = true;
            this.rbApplicationPasswordCustom.Location = new System.Drawing.Point(16, 50);
            this.rbApplicationPasswordCustom.Name = "rbApplicationPasswordCustom";
            this.rbApplicationPasswordCustom.Size = new System.Drawing.Size(164, 17);
            this.rbApplicationPasswordCustom.TabIndex = 20;
            this.rbApplicationPasswordCustom.TabStop = true;
            this.rbApplicationPasswordCustom.Text = "Custom application password";
            this.rbApplicationPasswordCustom.UseVisualStyleBackColor = true;
            this.rbApplicationPasswordCustom.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // rbApplicationPasswordWindows
            // 
            this.rbApplicationPasswordWindows.AutoSize = true;
            this.rbApplicationPasswordWindows.Location = new System.Drawing.Point(16, 132);
            this.rbApplicationPasswordWindows.Name = "rbApplicationPasswordWindows";
            this.rbApplicationPasswordWindows.Size = new System.Drawing.Size(144, 17);
            this.rbApplicationPasswordWindows.TabIndex = 19;
            this.rbApplicationPasswordWindows.TabStop = true;
            this.rbApplicationPasswordWindows.Text = "Use Windows credentials";
            this.rbApplicationPasswordWindows.UseVisualStyleBackColor = true;
            this.rbApplicationPasswordWindows.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // rbApplicationPasswordNone
            // 
            this.rbApplicationPasswordNone.AutoSize = true;
            this.rbApplicationPasswordNone.Location = new System.Drawing.Point(16, 22);
            this.rbApplicationPasswordNone.Name = "rbApplicationPasswordNone";
            this.rbApplicationPasswordNone.Size = new System.Drawing.Size(141, 17);
            this.rbApplicationPasswordNone.TabIndex = 18;
            this.rbApplicationPasswordNone.TabStop = true;
            this.rbApplicationPasswordNone.Text = "No application password";
            this.rbApplicationPasswordNone.UseVisualStyleBackColor = true;
            this.rbApplicationPasswordNone.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // txtApplicationPassword
            // 
            this.txtApplicationPassword.Location = new System.Drawing.Point(163, 78);
            this.txtApplicationPassword.Name = "txtApplicationPassword";
            this.txtApplicationPassword.Size = new System.Drawing.Size(152, 21);
            this.txtApplicationPassword.TabIndex = 17;
            this.txtApplicationPassword.UseSystemPasswordChar = true;
            this.txtApplicationPassword.TextChanged += new System.EventHandler(this.txtApplicationPassword_TextChanged);
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new System.Drawing.Point(42, 82);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(77, 13);
            this.lblNewPassword.TabIndex = 16;
            this.lblNewPassword.Text = "New password";
            // 
            // tpTrayiconTaskbar
            // 
            this.tpTrayiconTaskbar.Controls.Add(this.gbOptions);
            this.tpTrayiconTaskbar.Controls.Add(this.gbGeneral);
            this.tpTrayiconTaskbar.Location = new System.Drawing.Point(4, 22);
            this.tpTrayiconTaskbar.Name = "tpTrayiconTaskbar";
            this.tpTrayiconTaskbar.Padding = new System.Windows.Forms.Padding(3);
            this.tpTrayiconTaskbar.Size = new System.Drawing.Size(770, 419);
            this.tpTrayiconTaskbar.TabIndex = 4;
            this.tpTrayiconTaskbar.Text = "Trayicon / Taskbar";
            this.tpTrayiconTaskbar.UseVisualStyleBackColor = true;
            // 
            // gbOptions
            // 
            this.gbOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOptions.Controls.Add(this.chkTrayiconIncludeDataSources);
            this.gbOptions.Controls.Add(this.chkTrayiconIncludeMaximize);
            this.gbOptions.Controls.Add(this.chkTrayiconIncludeRestore);
            this.gbOptions.Controls.Add(this.chkTrayiconIncludeSessions);
            this.gbOptions.Location = new System.Drawing.Point(3, 136);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(760, 281);
            this.gbOptions.TabIndex = 1;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            // 
            // chkTrayiconIncludeDataSources
            // 
            this.chkTrayiconIncludeDataSources.AutoSize = true;
            this.chkTrayiconIncludeDataSources.Location = new System.Drawing.Point(19, 104);
            this.chkTrayiconIncludeDataSources.Name = "chkTrayiconIncludeDataSources";
            this.chkTrayiconIncludeDataSources.Size = new System.Drawing.Size(268, 17);
            this.chkTrayiconIncludeDataSources.TabIndex = 5;
            this.chkTrayiconIncludeDataSources.Text = "Include data source menus (only if more than one)";
            this.chkTrayiconIncludeDataSources.UseVisualStyleBackColor = true;
            // 
            // chkTrayiconIncludeMaximize
            // 
            this.chkTrayiconIncludeMaximize.AutoSize = true;
            this.chkTrayiconIncludeMaximize.Location = new System.Drawing.Point(19, 77);
            this.chkTrayiconIncludeMaximize.Name = "chkTrayiconIncludeMaximize";
            this.chkTrayiconIncludeMaximize.Size = new System.Drawing.Size(144, 17);
            this.chkTrayiconIncludeMaximize.TabIndex = 4;
            this.chkTrayiconIncludeMaximize.Text = "Include \"Maximize\" menu";
            this.chkTrayiconIncludeMaximize.UseVisualStyleBackColor = true;
            // 
            // chkTrayiconIncludeRestore
            // 
            this.chkTrayiconIncludeRestore.AutoSize = true;
            this.chkTrayiconIncludeRestore.Location = new System.Drawing.Point(19, 50);
            this.chkTrayiconIncludeRestore.Name = "chkTrayiconIncludeRestore";
            this.chkTrayiconIncludeRestore.Size = new System.Drawing.Size(139, 17);
            this.chkTrayiconIncludeRestore.TabIndex = 3;
            this.chkTrayiconIncludeRestore.Text = "Include \"Restore\" menu";
            this.chkTrayiconIncludeRestore.UseVisualStyleBackColor = true;
            // 
            // chkTrayiconIncludeSessions
            // 
            this.chkTrayiconIncludeSessions.AutoSize = true;
            this.chkTrayiconIncludeSessions.Location = new System.Drawing.Point(19, 25);
            this.chkTrayiconIncludeSessions.Name = "chkTrayiconIncludeSessions";
            this.chkTrayiconIncludeSessions.Size = new System.Drawing.Size(172, 17);
            this.chkTrayiconIncludeSessions.TabIndex = 0;
            this.chkTrayiconIncludeSessions.Text = "Include data entries list menus";
            this.chkTrayiconIncludeSessions.UseVisualStyleBackColor = true;
            // 
            // gbGeneral
            // 
            this.gbGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbGeneral.Controls.Add(this.chkShowCredentialInTrayicon);
            this.gbGeneral.Controls.Add(this.lblShowInTaskbar);
            this.gbGeneral.Controls.Add(this.cbTaskbarVisibility);
            this.gbGeneral.Controls.Add(this.lblShowTrayicon);
            this.gbGeneral.Controls.Add(this.cbTrayiconVisibility);
            this.gbGeneral.Controls.Add(this.chkShowOnlyFavoriteInTrayIcon);
            this.gbGeneral.Controls.Add(this.chkMinimizeOnClose);
            this.gbGeneral.Location = new System.Drawing.Point(3, 3);
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Size = new System.Drawing.Size(760, 130);
            this.gbGeneral.TabIndex = 0;
            this.gbGeneral.TabStop = false;
            this.gbGeneral.Text = "General";
            // 
            // chkShowCredentialInTrayicon
            // 
            this.chkShowCredentialInTrayicon.AutoSize = true;
            this.chkShowCredentialInTrayicon.Location = new System.Drawing.Point(329, 76);
            this.chkShowCredentialInTrayicon.Name = "chkShowCredentialInTrayicon";
            this.chkShowCredentialInTrayicon.Size = new System.Drawing.Size(192, 17);
            this.chkShowCredentialInTrayicon.TabIndex = 8;
            this.chkShowCredentialInTrayicon.Text = "Show  credentials in trayicon menu";
            this.chkShowCredentialInTrayicon.UseVisualStyleBackColor = true;
            // 
            // lblShowInTaskbar
            // 
            this.lblShowInTaskbar.Location = new System.Drawing.Point(326, 24);
            this.lblShowInTaskbar.Name = "lblShowInTaskbar";
            this.lblShowInTaskbar.Size = new System.Drawing.Size(102, 36);
            this.lblShowInTaskbar.TabIndex = 2;
            this.lblShowInTaskbar.Text = "Show in taskbar";
            // 
            // cbTaskbarVisibility
            // 
            this.cbTaskbarVisibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTaskbarVisibility.FormattingEnabled = true;
            this.cbTaskbarVisibility.Items.AddRange(new object[] {
            "When not minimized",
            "Always visible",
            "Never visible"});
            this.cbTaskbarVisibility.Location = new System.Drawing.Point(437, 20);
            this.cbTaskbarVisibility.Name = "cbTaskbarVisibility";
            this.cbTaskbarVisibility.Size = new System.Drawing.Size(164, 21);
            this.cbTaskbarVisibility.TabIndex = 3;
            // 
            // lblShowTrayicon
            // 
            this.lblShowTrayicon.AutoSize = true;
            this.lblShowTrayicon.Location = new System.Drawing.Point(19, 24);
            this.lblShowTrayicon.Name = "lblShowTrayicon";
            this.lblShowTrayicon.Size = new System.Drawing.Size(75, 13);
            this.lblShowTrayicon.TabIndex = 0;
            this.lblShowTrayicon.Text = "Show trayicon";
            // 
            // cbTrayiconVisibility
            // 
            this.cbTrayiconVisibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTrayiconVisibility.FormattingEnabled = true;
            this.cbTrayiconVisibility.Items.AddRange(new object[] {
            "When minimized",
            "Always visible",
            "Never visible"});
            this.cbTrayiconVisibility.Location = new System.Drawing.Point(114, 20);
            this.cbTrayiconVisibility.Name = "cbTrayiconVisibility";
            this.cbTrayiconVisibility.Size = new System.Drawing.Size(164, 21);
            this.cbTrayiconVisibility.TabIndex = 1;
            // 
            // chkShowOnlyFavoriteInTrayIcon
            // 
            this.chkShowOnlyFavoriteInTrayIcon.AutoSize = true;
            this.chkShowOnlyFavoriteInTrayIcon.Location = new System.Drawing.Point(19, 76);
            this.chkShowOnlyFavoriteInTrayIcon.Name = "chkShowOnlyFavoriteInTrayIcon";
            this.chkShowOnlyFavoriteInTrayIcon.Size = new System.Drawing.Size(247, 17);
            this.chkShowOnlyFavoriteInTrayIcon.TabIndex = 5;
            this.chkShowOnlyFavoriteInTrayIcon.Text = "Only show favorites sessions in trayicon menu";
            this.chkShowOnlyFavoriteInTrayIcon.UseVisualStyleBackColor = true;
            // 
            // chkMinimizeOnClose
            // 
            this.chkMinimizeOnClose.AutoSize = true;
            this.chkMinimizeOnClose.Location = new System.Drawing.Point(19, 51);
            this.chkMinimizeOnClose.Name = "chkMinimizeOnClose";
            this.chkMinimizeOnClose.Size = new System.Drawing.Size(205, 17);
            this.chkMinimizeOnClose.TabIndex = 4;
            this.chkMinimizeOnClose.Text = "Reduce to trayicon / taskbar on close";
            this.chkMinimizeOnClose.UseVisualStyleBackColor = true;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.gbUserInterface);
            this.tpGeneral.Controls.Add(this.lvUIOptions);
            this.tpGeneral.Controls.Add(this.groupBoxB);
            this.tpGeneral.Controls.Add(this.gbStartupCloseOptions);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(770, 419);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // gbUserInterface
            // 
            this.gbUserInterface.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbUserInterface.Controls.Add(this.chkUseDataSourceInStatusbar);
            this.gbUserInterface.Controls.Add(this.chkUseFilterInStatusbar);
            this.gbUserInterface.Location = new System.Drawing.Point(534, 245);
            this.gbUserInterface.Name = "gbUserInterface";
            this.gbUserInterface.Size = new System.Drawing.Size(231, 172);
            this.gbUserInterface.TabIndex = 50;
            this.gbUserInterface.TabStop = false;
            this.gbUserInterface.Text = "User Interface";
            // 
            // chkUseDataSourceInStatusbar
            // 
            this.chkUseDataSourceInStatusbar.AutoSize = true;
            this.chkUseDataSourceInStatusbar.Location = new System.Drawing.Point(7, 48);
            this.chkUseDataSourceInStatusbar.Name = "chkUseDataSourceInStatusbar";
            this.chkUseDataSourceInStatusbar.Size = new System.Drawing.Size(181, 17);
            this.chkUseDataSourceInStatusbar.TabIndex = 22;
            this.chkUseDataSourceInStatusbar.Text = "Show Data sources in status bar";
            this.chkUseDataSourceInStatusbar.UseVisualStyleBackColor = true;
            // 
            // chkUseFilterInStatusbar
            // 
            this.chkUseFilterInStatusbar.AutoSize = true;
            this.chkUseFilterInStatusbar.Location = new System.Drawing.Point(7, 25);
            this.chkUseFilterInStatusbar.Name = "chkUseFilterInStatusbar";
            this.chkUseFilterInStatusbar.Size = new System.Drawing.Size(142, 17);
            this.chkUseFilterInStatusbar.TabIndex = 17;
            this.chkUseFilterInStatusbar.Text = "Show Filter in status bar";
            this.chkUseFilterInStatusbar.UseVisualStyleBackColor = true;
            // 
            // lvUIOptions
            // 
            this.lvUIOptions.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvUIOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvUIOptions.CheckBoxes = true;
            this.lvUIOptions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colUIOptions});
            this.lvUIOptions.FullRowSelect = true;
            this.lvUIOptions.HideSelection = false;
            this.lvUIOptions.Location = new System.Drawing.Point(6, 120);
            this.lvUIOptions.MultiSelect = false;
            this.lvUIOptions.Name = "lvUIOptions";
            this.lvUIOptions.Size = new System.Drawing.Size(522, 297);
            this.lvUIOptions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvUIOptions.TabIndex = 49;
            this.lvUIOptions.UseCompatibleStateImageBehavior = false;
            this.lvUIOptions.View = System.Windows.Forms.View.Details;
            // 
            // colUIOptions
            // 
            this.colUIOptions.Text = "UI Options";
            this.colUIOptions.Width = 475;
            // 
            // groupBoxB
            // 
            this.groupBoxB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxB.Controls.Add(this.nuMru);
            this.groupBoxB.Controls.Add(this.lblMostRecentlyUsedMax);
            this.groupBoxB.Controls.Add(this.numTreeViewItemHeight);
            this.groupBoxB.Controls.Add(this.lblTreeViewItemHeight);
            this.groupBoxB.Location = new System.Drawing.Point(534, 113);
            this.groupBoxB.Name = "groupBoxB";
            this.groupBoxB.Size = new System.Drawing.Size(231, 132);
            this.groupBoxB.TabIndex = 50;
            this.groupBoxB.TabStop = false;
            // 
            // nuMru
            // 
            this.nuMru.Location = new System.Drawing.Point(174, 68);
            this.nuMru.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nuMru.Name = "nuMru";
            this.nuMru.Size = new System.Drawing.Size(51, 21);
            this.nuMru.TabIndex = 19;
            this.nuMru.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblMostRecentlyUsedMax
            // 
            this.lblMostRecentlyUsedMax.AutoSize = true;
            this.lblMostRecentlyUsedMax.Location = new System.Drawing.Point(6, 72);
            this.lblMostRecentlyUsedMax.Name = "lblMostRecentlyUsedMax";
            this.lblMostRecentlyUsedMax.Size = new System.Drawing.Size(129, 13);
            this.lblMostRecentlyUsedMax.TabIndex = 18;
            this.lblMostRecentlyUsedMax.Text = "Most recently used (max)";
            // 
            // numTreeViewItemHeight
            // 
            this.numTreeViewItemHeight.Location = new System.Drawing.Point(174, 38);
            this.numTreeViewItemHeight.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.numTreeViewItemHeight.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numTreeViewItemHeight.Name = "numTreeViewItemHeight";
            this.numTreeViewItemHeight.Size = new System.Drawing.Size(49, 21);
            this.numTreeViewItemHeight.TabIndex = 17;
            this.numTreeViewItemHeight.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lblTreeViewItemHeight
            // 
            this.lblTreeViewItemHeight.Location = new System.Drawing.Point(4, 31);
            this.lblTreeViewItemHeight.Name = "lblTreeViewItemHeight";
            this.lblTreeViewItemHeight.Size = new System.Drawing.Size(148, 33);
            this.lblTreeViewItemHeight.TabIndex = 16;
            this.lblTreeViewItemHeight.Text = "Tree view item height";
            this.lblTreeViewItemHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbStartupCloseOptions
            // 
            this.gbStartupCloseOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbStartupCloseOptions.BackColor = System.Drawing.Color.Transparent;
            this.gbStartupCloseOptions.Controls.Add(this.chkCheckForUpdateIncludeBetaVersions);
            this.gbStartupCloseOptions.Controls.Add(this.chkCheckOpenedConnectionOnClose);
            this.gbStartupCloseOptions.Controls.Add(this.cbStartupFormState);
            this.gbStartupCloseOptions.Controls.Add(this.lblStartupWindowState);
            this.gbStartupCloseOptions.Controls.Add(this.chkShowSplashscreen);
            this.gbStartupCloseOptions.Controls.Add(this.chkConfirmExit);
            this.gbStartupCloseOptions.Controls.Add(this.chkFocusListByDefault);
            this.gbStartupCloseOptions.Controls.Add(this.chkCheckForUpdateAtStartup);
            this.gbStartupCloseOptions.Location = new System.Drawing.Point(3, 3);
            this.gbStartupCloseOptions.Name = "gbStartupCloseOptions";
            this.gbStartupCloseOptions.Size = new System.Drawing.Size(760, 111);
            this.gbStartupCloseOptions.TabIndex = 0;
            this.gbStartupCloseOptions.TabStop = false;
            this.gbStartupCloseOptions.Text = "Start up/close options";
            // 
            // chkCheckForUpdateIncludeBetaVersions
            // 
            this.chkCheckForUpdateIncludeBetaVersions.AutoSize = true;
            this.chkCheckForUpdateIncludeBetaVersions.Location = new System.Drawing.Point(32, 70);
            this.chkCheckForUpdateIncludeBetaVersions.Name = "chkCheckForUpdateIncludeBetaVersions";
            this.chkCheckForUpdateIncludeBetaVersions.Size = new System.Drawing.Size(200, 17);
            this.chkCheckForUpdateIncludeBetaVersions.TabIndex = 18;
            this.chkCheckForUpdateIncludeBetaVersions.Text = "Includes Beta versions";
            this.chkCheckForUpdateIncludeBetaVersions.UseVisualStyleBackColor = true;
            // 
            // chkCheckOpenedConnectionOnClose
            // 
            this.chkCheckOpenedConnectionOnClose.AutoSize = true;
            this.chkCheckOpenedConnectionOnClose.Location = new System.Drawing.Point(298, 70);
            this.chkCheckOpenedConnectionOnClose.Name = "chkCheckOpenedConnectionOnClose";
            this.chkCheckOpenedConnectionOnClose.Size = new System.Drawing.Size(173, 17);
            this.chkCheckOpenedConnectionOnClose.TabIndex = 7;
            this.chkCheckOpenedConnectionOnClose.Text = "Verify opened session on close";
            this.chkCheckOpenedConnectionOnClose.UseVisualStyleBackColor = true;
            // 
            // cbStartupFormState
            // 
            this.cbStartupFormState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartupFormState.FormattingEnabled = true;
            this.cbStartupFormState.Items.AddRange(new object[] {
            "Last saved",
            "Minimized",
            "Maximized"});
            this.cbStartupFormState.Location = new System.Drawing.Point(598, 29);
            this.cbStartupFormState.Name = "cbStartupFormState";
            this.cbStartupFormState.Size = new System.Drawing.Size(153, 21);
            this.cbStartupFormState.TabIndex = 8;
            // 
            // lblStartupWindowState
            // 
            this.lblStartupWindowState.AutoSize = true;
            this.lblStartupWindowState.Location = new System.Drawing.Point(597, 13);
            this.lblStartupWindowState.Name = "lblStartupWindowState";
            this.lblStartupWindowState.Size = new System.Drawing.Size(110, 13);
            this.lblStartupWindowState.TabIndex = 3;
            this.lblStartupWindowState.Text = "Startup window state";
            // 
            // chkShowSplashscreen
            // 
            this.chkShowSplashscreen.AutoSize = true;
            this.chkShowSplashscreen.Location = new System.Drawing.Point(298, 20);
            this.chkShowSplashscreen.Name = "chkShowSplashscreen";
            this.chkShowSplashscreen.Size = new System.Drawing.Size(118, 17);
            this.chkShowSplashscreen.TabIndex = 5;
            this.chkShowSplashscreen.Text = "Show Splashscreen";
            this.chkShowSplashscreen.UseVisualStyleBackColor = true;
            // 
            // chkConfirmExit
            // 
            this.chkConfirmExit.AutoSize = true;
            this.chkConfirmExit.Location = new System.Drawing.Point(298, 45);
            this.chkConfirmExit.Name = "chkConfirmExit";
            this.chkConfirmExit.Size = new System.Drawing.Size(201, 17);
            this.chkConfirmExit.TabIndex = 6;
            this.chkConfirmExit.Text = "Ask confirmation on application close";
            this.chkConfirmExit.UseVisualStyleBackColor = true;
            // 
            // chkFocusListByDefault
            // 
            this.chkFocusListByDefault.AutoSize = true;
            this.chkFocusListByDefault.Location = new System.Drawing.Point(19, 20);
            this.chkFocusListByDefault.Name = "chkFocusListByDefault";
            this.chkFocusListByDefault.Size = new System.Drawing.Size(123, 17);
            this.chkFocusListByDefault.TabIndex = 1;
            this.chkFocusListByDefault.Text = "Focus list on startup";
            this.chkFocusListByDefault.UseVisualStyleBackColor = true;
            // 
            // chkCheckForUpdateAtStartup
            // 
            this.chkCheckForUpdateAtStartup.AutoSize = true;
            this.chkCheckForUpdateAtStartup.Location = new System.Drawing.Point(19, 45);
            this.chkCheckForUpdateAtStartup.Name = "chkCheckForUpdateAtStartup";
            this.chkCheckForUpdateAtStartup.Size = new System.Drawing.Size(160, 17);
            this.chkCheckForUpdateAtStartup.TabIndex = 2;
            this.chkCheckForUpdateAtStartup.Text = "Check for update at startup";
            this.chkCheckForUpdateAtStartup.UseVisualStyleBackColor = true;
            this.chkCheckForUpdateAtStartup.CheckedChanged += new System.EventHandler(this.chkCheckForUpdateAtStartup_CheckedChanged);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpTrayiconTaskbar);
            this.tabControl.Controls.Add(this.tpSecurity);
            this.tabControl.Controls.Add(this.tpKeyboard);
            this.tabControl.Controls.Add(this.tpAdvanced);
            this.tabControl.Location = new System.Drawing.Point(7, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(778, 445);
            this.tabControl.TabIndex = 0;
            // 
            // tpKeyboard
            // 
            this.tpKeyboard.Controls.Add(this.groupBoxD);
            this.tpKeyboard.Location = new System.Drawing.Point(4, 22);
            this.tpKeyboard.Name = "tpKeyboard";
            this.tpKeyboard.Padding = new System.Windows.Forms.Padding(3);
            this.tpKeyboard.Size = new System.Drawing.Size(770, 419);
            this.tpKeyboard.TabIndex = 10;
            this.tpKeyboard.Text = "Keyboard";
            this.tpKeyboard.UseVisualStyleBackColor = true;
            // 
            // groupBoxD
            // 
            this.groupBoxD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxD.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxD.Controls.Add(this.butResetDefault);
            this.groupBoxD.Controls.Add(this.freOptionShortcutItemList);
            this.groupBoxD.Location = new System.Drawing.Point(5, 4);
            this.groupBoxD.Name = "groupBoxD";
            this.groupBoxD.Size = new System.Drawing.Size(760, 413);
            this.groupBoxD.TabIndex = 2;
            this.groupBoxD.TabStop = false;
            // 
            // butResetDefault
            // 
            this.butResetDefault.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.butResetDefault.Location = new System.Drawing.Point(662, 381);
            this.butResetDefault.Name = "butResetDefault";
            this.butResetDefault.Size = new System.Drawing.Size(94, 25);
            this.butResetDefault.TabIndex = 8;
            this.butResetDefault.Text = "Reset Default";
            this.butResetDefault.UseVisualStyleBackColor = true;
            this.butResetDefault.Click += new System.EventHandler(this.butResetDefault_Click);
            // 
            // freOptionShortcutItemList
            // 
            this.freOptionShortcutItemList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.freOptionShortcutItemList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freOptionShortcutItemList.Location = new System.Drawing.Point(7, 15);
            this.freOptionShortcutItemList.Name = "freOptionShortcutItemList";
            this.freOptionShortcutItemList.Size = new System.Drawing.Size(522, 390);
            this.freOptionShortcutItemList.TabIndex = 7;
            // 
            // FrmOptionsVault
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(784, 492);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.horizontalPanel1);
            this.KeyPreview = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 530);
            this.Name = "FrmOptionsVault";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmOptions_Load);
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.tpAdvanced.ResumeLayout(false);
            this.gbMiscellaneous.ResumeLayout(false);
            this.gbMiscellaneous.PerformLayout();
            this.groupBoxC.ResumeLayout(false);
            this.groupBoxC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuClearClipboardDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuDebugLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuPingTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuStartupDelay)).EndInit();
            this.tpSecurity.ResumeLayout(false);
            this.gbOfflineSecurity.ResumeLayout(false);
            this.gbOfflineSecurity.PerformLayout();
            this.gbTwoFactorAuthentication.ResumeLayout(false);
            this.gbTwoFactorAuthentication.PerformLayout();
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLockOnIdleTimeOut)).EndInit();
            this.gbApplicationSecurityLocal.ResumeLayout(false);
            this.gbApplicationSecurityLocal.PerformLayout();
            this.tpTrayiconTaskbar.ResumeLayout(false);
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            this.tpGeneral.ResumeLayout(false);
            this.gbUserInterface.ResumeLayout(false);
            this.gbUserInterface.PerformLayout();
            this.groupBoxB.ResumeLayout(false);
            this.groupBoxB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuMru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTreeViewItemHeight)).EndInit();
            this.gbStartupCloseOptions.ResumeLayout(false);
            this.gbStartupCloseOptions.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tpKeyboard.ResumeLayout(false);
            this.groupBoxD.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region IForm

        /// <summary>
        /// Explicit IForm members forward to the Form's own members. Inside them, this.X resolves
        /// to the Form member and not to the interface member, so the calls do not recurse.
        /// </summary>
        Form IForm.ActiveMdiChild
        {
            get { return this.ActiveMdiChild; }
        }

        bool IForm.IsDisposed
        {
            get { return this.IsDisposed; }
        }

        Rectangle IForm.ClientRectangle
        {
            get { return this.ClientRectangle; }
        }

        Control.ControlCollection IForm.Controls
        {
            get { return this.Controls; }
        }

        Form[] IForm.MdiChildren
        {
            get { return this.MdiChildren; }
        }

        bool IForm.ShowInTaskbar
        {
            get { return this.ShowInTaskbar; }
            set { this.ShowInTaskbar = value; }
        }

        bool IForm.TopMost
        {
            get { return this.TopMost; }
            set { this.TopMost = value; }
        }

        bool IForm.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        Icon IForm.Icon
        {
            get { return this.Icon; }
            set { this.Icon = value; }
        }

        FormWindowState IForm.WindowState
        {
            get { return this.WindowState; }
            set { this.WindowState = value; }
        }

        void IForm.Activate()
        {
            this.Activate();
        }

        void IForm.Close()
        {
            this.Close();
        }

        void IForm.LayoutMdi(MdiLayout value)
        {
            this.LayoutMdi(value);
        }

        /// <summary>
        /// base.Show calls Form.Show directly, with the same effect as this.Show here, since
        /// IForm.Show is only reachable through the interface.
        /// </summary>
        void IForm.Show()
        {
            base.Show();
        }

        #endregion
    }
}
