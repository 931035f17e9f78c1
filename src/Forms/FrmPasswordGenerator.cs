/*
 * Presents a password generator dialog that turns the settings in its controls into a
 * PasswordConfiguration, asks PasswordGeneratorHelper for a batch of candidate passwords and lists
 * them with a quality score and a phonetic spelling. Settings move both ways:
 * LoadPasswordConfigurationInControls copies a configuration into the controls and
 * SavePasswordConfigurationFromControls copies them back out, and the default configuration and
 * the named templates in OptionManager.Options both go through this pair. The mode combo decides
 * which settings panel is visible, while the template combo swaps whole configurations and locks
 * the mode for named templates. Two flags stop each combo's change handler from setting off the
 * other. Edits are written back to the current template when the template combo gains focus and
 * when the form closes, and callers read the chosen password through Value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Security;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmPasswordGenerator : FrmBorder
    {
        #region Fields

        /// <summary>
        /// Set while cbTemplate_SelectedIndexChanged runs, so that loading a template's mode into
        /// cbMode does not make cbMode_SelectedIndexChanged jump the template combo back to the
        /// default entry.
        /// </summary>
        private bool disableRefreshMode;
        /// <summary>
        /// Set while cbMode_SelectedIndexChanged moves the template combo to the default entry, so
        /// that cbTemplate_SelectedIndexChanged does not reload the stored default and overwrite
        /// the mode the user just picked.
        /// </summary>
        private bool disableRefreshTemplate;

        /// <summary>
        /// Upper bound on how many candidates one Generate click can add; empty or forbidden
        /// results are dropped rather than retried, so the list can hold fewer.
        /// </summary>
        private const int MaxPreviewPasswords = 30;

        /// <summary>
        /// When a caller assigns this, the Select button is shown and a double-click on a password
        /// triggers it.
        /// </summary>
        public TextBox TextBox { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Returns null when nothing was generated, the selected password when there is one (the
        /// list allows at most one selection), and otherwise the first password in the list.
        /// </summary>
        public string Value
        {
            get
            {
                if (lvPasswords.Items.Count == 0)
                {
                    return null;
                }

                if( lvPasswords.SelectedItems.Count == 1)
                {
                    return lvPasswords.SelectedItems[0].Text;
                }
                
                //Item not selected return 1st password
                return lvPasswords.Items[0].Text;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The length, digits and custom-character values go to both the specified-settings
        /// controls and their pronounceable-panel copies, so switching mode shows the same values.
        /// The NumericUpDown setters throw when a value is outside the designer limits, so Length
        /// must be 1 to 1024 and Numerics, Syllables and Symbols 0 to 15.
        /// </summary>
        public void LoadPasswordConfigurationInControls(PasswordConfiguration passwordConfiguration)
        {
            numPasswordLength.Value = passwordConfiguration.Length;
            chkUpperCase.Checked = passwordConfiguration.IncludeUpperCase;
            chkLowerCase.Checked = passwordConfiguration.IncludeLowerCase;
            chkDigits.Checked = passwordConfiguration.IncludeDigits;
            chkSpecialChar.Checked = passwordConfiguration.IncludeSpecialChar;
            chkHighAnsi.Checked = passwordConfiguration.IncludeHighAnsi;
            chkMinus.Checked = passwordConfiguration.IncludeMinus;
            chkUnderline.Checked = passwordConfiguration.IncludeUnderline;
            chkSpace.Checked = passwordConfiguration.IncludeSpace;
            chkBrackets.Checked = passwordConfiguration.IncludeBrackets;
            chkXmlCompliant.Checked = passwordConfiguration.XmlCompliant;
            txtCustomChars.Text = passwordConfiguration.CustomCharacters;
            chkPatternShuffleCharacters.Checked = passwordConfiguration.PatternShuffleCharacters;
            cbPattern.Text = passwordConfiguration.Pattern;
            numNumerics.Value = passwordConfiguration.Numerics;
            numSyllables.Value = passwordConfiguration.Syllables;
            numSymbols.Value = passwordConfiguration.Symbols;

            Combo.Load<PasswordGeneratorMode>(cbMode, passwordConfiguration.Mode);
            Combo.Load<PronounceableCaseMode>(cbCaseMode, passwordConfiguration.PronounceableCaseMode);
            numPasswordLength2.Value = passwordConfiguration.Length;
            chkDigits2.Checked = passwordConfiguration.IncludeDigits;
            chkMorePronounceable.Checked = passwordConfiguration.MorePronounceable;
            txtCustomChars2.Text = passwordConfiguration.CustomCharacters;

            // Refreshes which panel is visible, because loading the mode combo can change the
            // mode.
            SetControlStates();
        }

        /// <summary>
        /// Runs the designer setup before theming the list and filling the pattern combo's
        /// recent-pattern history, since both need the controls to exist.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
            GuiHelper.SetExplorerTheme(lvPasswords);
            LoadMruPatterns();
        }

        /// <summary>
        /// Writes the controls back into whichever template is selected. Index 0 is the default
        /// entry, so those values are copied into the shared default configuration object in place.
        /// For a named template a fresh configuration replaces the first list entry with the same
        /// name, and the options are persisted.
        /// </summary>
        private void EditCurrentPasswordConfigurationTemplate()
        {
            //Default
            if (cbTemplate.SelectedIndex == 0)
            {
                SavePasswordConfigurationFromControls(OptionManager.Options.PasswordGenerator);
            }
            else
            {
                var currentPasswordConfigurationTemplate = new PasswordConfiguration();
                SavePasswordConfigurationFromControls(currentPasswordConfigurationTemplate);
                currentPasswordConfigurationTemplate.Name = cbTemplate.Text;

                for (var i = 0; i < OptionManager.Options.PasswordConfigurationTemplates.Count; i++)
                {
                    if (OptionManager.Options.PasswordConfigurationTemplates[i].Name == currentPasswordConfigurationTemplate.Name)
                    {
                        OptionManager.Options.PasswordConfigurationTemplates[i] = currentPasswordConfigurationTemplate;
                        break;
                    }
                }

                OptionManager.SaveOptions(false);
            };
        }

        /// <summary>
        /// Runs after OnFormLoad has appended the character examples, so the pronounceable panel's
        /// copies take the finished captions, e.g. chkDigits2 becomes "Digits (0, 1, 2, ...)".
        /// </summary>
        private void FrmPasswordGenerator_Shown(object sender, EventArgs e)
        {
            SetControlStates();
            lblPasswordLength2.Text = lblPasswordLength.Text;
            chkDigits2.Text = chkDigits.Text;
            lblCustomChars2.Text = lblCustomChars.Text;
        }

        /// <summary>
        /// Builds one configuration snapshot from the controls and generates up to
        /// MaxPreviewPasswords candidates from it, then selects the first one so the quality bar
        /// and phonetic box describe it.
        /// </summary>
        private void GeneratePreviewPasswords()
        {
            //Save Mru
            if (Combo.GetValue<PasswordGeneratorMode>(cbMode) == PasswordGeneratorMode.Pattern &&
                !string.IsNullOrEmpty(cbPattern.Text))
            {
                // Only non-empty patterns typed in Pattern mode go into the recent-pattern
                // history, and the combo list is rebuilt so it shows the new entry at once.
                OptionManager.Options.PasswordGenerator.AddMRUPattern(cbPattern.Text);
                LoadMruPatterns();
            }

            lvPasswords.Items.Clear();
            // Resets the quality bar so it is blank if no password survives the filtering below.
            txtPasswordQuality.SetValue(-1);
            var passwordConfiguration = new PasswordConfiguration();
            SavePasswordConfigurationFromControls(passwordConfiguration);

            // Materialized once so the forbidden list is not fetched again for each of the 30
            // candidates.
            var forbiddenPasswords = PasswordQualityEstimator.GetForbiddenPasswords().ToArray();

            // Generate preview passwords
            for (uint i = 0; i < MaxPreviewPasswords; ++i)
            {
                string newPassword;
                int estimation;
                var tentative = 0;
                do
                {
                    // In Strong mode a candidate scoring below 60 is regenerated. The counter is
                    // checked after each attempt, so when every estimate stays low the loop runs 6
                    // times (tentative 1 to 6) and keeps the last result. Other modes set the
                    // estimate to 60 and exit after one attempt.
                    tentative++;
                    newPassword = PasswordGeneratorHelper.Generate(passwordConfiguration);
                    if (passwordConfiguration.Mode == PasswordGeneratorMode.Strong)
                    {
                        estimation = PasswordQualityEstimator.EstimatePasswordWithGoogleMethod(newPassword);
                    }
                    else
                    {
                        estimation = 60;
                    }
                } while ((tentative <= 5) && (estimation < 60));

                // A candidate that is empty or exactly matches a forbidden password is skipped,
                // not regenerated.
                if (!string.IsNullOrEmpty(newPassword) && forbiddenPasswords.All(forbiddenPassword => newPassword != forbiddenPassword))
                {
                    lvPasswords.Items.Add(newPassword);
                }
            }

            // Estimate password quality
            if (lvPasswords.Items.Count > 0)
            {
                txtPasswordQuality.SetValue(PasswordQualityEstimator.EstimatePasswordWithGoogleMethod(lvPasswords.Items[0].Text));
                lvPasswords.Focus();
                // Selecting the first item raises lvPasswords_SelectedIndexChanged, which also
                // fills in the phonetic text for it.
                lvPasswords.Items[0].Focused = true;
                lvPasswords.Items[0].Selected = true;
            }

            SetControlStates();
        }

        /// <summary>
        /// Rebuilds the pattern combo's drop-down from the stored recent-pattern array, and adds
        /// nothing when that array is empty.
        /// </summary>
        private void LoadMruPatterns()
        {
            cbPattern.Items.Clear();
            if (OptionManager.Options.PasswordGenerator.MRUPatternArray.Length > 0)
            {
                cbPattern.Items.AddRange(OptionManager.Options.PasswordGenerator.MRUPatternArray);
            }
        }

        /// <summary>
        /// In a WinForms caption a single ampersand marks a mnemonic, so "&amp;&amp;" is needed to
        /// display one "&amp;" in the special-character example.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            chkUpperCase.Text += " (A, B, C, ...)";
            chkLowerCase.Text += " (a, b, c, ...)";
            chkDigits.Text    += " (0, 1, 2, ...)";
            chkMinus.Text     += " (-)";
            chkUnderline.Text += " (_)";
            chkSpace.Text     += " ( )";
            chkSpecialChar.Text += " (!, $, %, &&, ...)";
            chkBrackets.Text    += " ([, ], {, }, (, ), <, >)";

            LoadPasswordConfigurationInControls(OptionManager.Options.PasswordGenerator);
            // Setting index 0 after refilling the combo raises cbTemplate_SelectedIndexChanged,
            // which reloads the default configuration and unlocks every panel.
            RefreshTemplateCombobox();
            cbTemplate.SelectedIndex = 0;
        }

        /// <summary>
        /// Entry 0 is always the default configuration, and entries from 1 onward follow the order
        /// of PasswordConfigurationTemplates, which other code relies on when it treats index 0 as
        /// the default.
        /// </summary>
        private void RefreshTemplateCombobox()
        {
            cbTemplate.Items.Clear();
            cbTemplate.Items.Add(BusinessResources.Template_Default);
            foreach (var configurationTemplate in OptionManager.Options.PasswordConfigurationTemplates)
            {
                cbTemplate.Items.Add(configurationTemplate.Name);
            }
        }

        /// <summary>
        /// Fills the given configuration in place from the controls; the caller owns the object and
        /// decides whether it is stored.
        /// </summary>
        private void SavePasswordConfigurationFromControls(PasswordConfiguration configuration)
        {
            configuration.Length = (int)numPasswordLength.Value;

            configuration.IncludeUpperCase = chkUpperCase.Checked;
            configuration.IncludeLowerCase = chkLowerCase.Checked;
            configuration.IncludeDigits = chkDigits.Checked;
            configuration.IncludeSpecialChar = chkSpecialChar.Checked;
            configuration.IncludeHighAnsi = chkHighAnsi.Checked;
            configuration.IncludeMinus = chkMinus.Checked;
            configuration.IncludeUnderline = chkUnderline.Checked;
            configuration.IncludeSpace = chkSpace.Checked;
            configuration.IncludeBrackets = chkBrackets.Checked;

            configuration.CustomCharacters = txtCustomChars.Text;
            configuration.ExcludeCharacters = txtExcludeChars.Text;
            if (chkXmlCompliant.Checked)
            {
                configuration.XmlCompliant = chkXmlCompliant.Checked;
                // XML-compliant output is enforced by appending the five XML-special characters to
                // the exclusion list, e.g. an exclusion text of "0O" becomes "0O&<>'\"".
                configuration.ExcludeCharacters += "&<>'\"";
            }

            configuration.PatternShuffleCharacters = chkPatternShuffleCharacters.Checked;
            configuration.Pattern = cbPattern.Text;

            configuration.Mode = Combo.GetValue<PasswordGeneratorMode>(cbMode);
            configuration.Pattern = cbPattern.Text;
            configuration.PatternShuffleCharacters = chkPatternShuffleCharacters.Checked;

            configuration.Length = (int)numPasswordLength.Value;
            configuration.Syllables = (int)numSyllables.Value;
            configuration.Symbols = (int)numSymbols.Value;
            configuration.Numerics = (int)numNumerics.Value;

            // In Pronounceable mode the length, digits and custom characters come from that
            // panel's own controls, replacing the values read from the specified-settings panel
            // above.
            if (configuration.Mode == PasswordGeneratorMode.Pronounceable)
            {
                configuration.Length = (int)numPasswordLength2.Value;
                configuration.PronounceableCaseMode = Combo.GetValue<PronounceableCaseMode>(cbCaseMode);
                configuration.IncludeDigits = chkDigits2.Checked;
                configuration.MorePronounceable = chkMorePronounceable.Checked;
                configuration.CustomCharacters = txtCustomChars2.Text;
            }
        }

        /// <summary>
        /// At most one of the four panels is visible; in Strong mode none of them is. Select needs
        /// at least one generated password, Add is only allowed on the default entry, and Delete
        /// only on a named template.
        /// </summary>
        private void SetControlStates()
        {
            pnlUseSpecifiedSettings.Visible = Combo.GetValue<PasswordGeneratorMode>(cbMode) == PasswordGeneratorMode.SpecifiedSettings;
            pnlUsePattern.Visible = Combo.GetValue<PasswordGeneratorMode>(cbMode) == PasswordGeneratorMode.Pattern;
            pnlHumanReadable.Visible = Combo.GetValue<PasswordGeneratorMode>(cbMode) == PasswordGeneratorMode.HumanReadable;
            pnlPronounceable.Visible = Combo.GetValue<PasswordGeneratorMode>(cbMode) == PasswordGeneratorMode.Pronounceable;

            butSelect.Visible = TextBox != null;
            butSelect.Enabled = lvPasswords.Items.Count > 0;

            butDelete.Enabled = cbTemplate.SelectedIndex != 0;
            butAdd.Enabled = cbTemplate.SelectedIndex == 0;
        }

        #endregion

        #region Events

        /// <summary>
        /// Saves the current control values as a new named template. A name that exactly matches an
        /// existing template is rejected with an error and nothing changes.
        /// </summary>
        private void butAdd_Click(object sender, EventArgs e)
        {
            using (var frmNewName = new FrmNewName())
            {
                frmNewName.HeaderTitle = UIResources.TemplateName;
                if (frmNewName.ShowDialog() == DialogResult.OK)
                {
                    if (OptionManager.Options.PasswordConfigurationTemplates.Any(passwordConfigurationTemplate => passwordConfigurationTemplate.Name == frmNewName.TextValue))
                    {
                        UIManager.ShowErrorMessage(MsgResources.DuplicateTemplateName);
                        return;
                    }

                    var newTemplate = new PasswordConfiguration();
                    SavePasswordConfigurationFromControls(newTemplate);
                    newTemplate.Name = frmNewName.TextValue;
                    OptionManager.Options.PasswordConfigurationTemplates.Add(newTemplate);
                    OptionManager.SaveOptions(false);
                    RefreshTemplateCombobox();
                    // The new template is appended last, so selecting the last index raises
                    // cbTemplate_SelectedIndexChanged, which loads the template and locks the mode
                    // combo.
                    cbTemplate.SelectedIndex = cbTemplate.Items.Count - 1;
                }
            }
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Copies the selected password, or the first one when nothing is selected.
        /// </summary>
        private void butCopyToClipboard_Click(object sender, EventArgs e)
        {
            if (lvPasswords.Items.Count > 0)
            {
                //Item selected copy selected password
                if (lvPasswords.SelectedItems.Count == 1)
                {
                    ClipboardManager.SetText(lvPasswords.SelectedItems[0].Text);
                }
                else //Item not selected copy 1st password
                {
                    ClipboardManager.SetText(lvPasswords.Items[0].Text);
                }
                    
            }
            //No item
            else
            {
                DialogResult = DialogResult.Yes;
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes every template whose name matches the combo text and
        /// falls back to the default entry.
        /// </summary>
        private void butDelete_Click(object sender, EventArgs e)
        {
            if (UIManager.ShowYesNoQuestionMessage(MsgResources.DoYouReallyWantToDeleteThisTemplate) 
                != DialogResult.Yes)
            {
                return;
            }
            // Iterates backwards so that RemoveAt does not shift entries that have not been
            // checked yet.
            for (var i = OptionManager.Options.PasswordConfigurationTemplates.Count - 1; i >= 0; i--)
            {
                if (OptionManager.Options.PasswordConfigurationTemplates[i].Name == cbTemplate.Text)
                {
                    OptionManager.Options.PasswordConfigurationTemplates.RemoveAt(i);
                }
            }
            OptionManager.SaveOptions(false);
            RefreshTemplateCombobox();
            cbTemplate.SelectedIndex = 0;
        }

        private void butForbiddenPassword_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmForbiddenPassword())
            {
                frm.ShowDialog();
            }
        }

        private void butGenerate_Click(object sender, EventArgs e)
        {
            GeneratePreviewPasswords();
        }

        private void butHelpPasswordGenerator_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmHelpPasswordGenerator())
                frm.ShowDialog(this);
        }

        /// <summary>
        /// A manual mode change detaches the form from any named template by moving the template
        /// combo to the default entry under disableRefreshTemplate, so the stored default is not
        /// reloaded over the new mode.
        /// </summary>
        private void cbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disableRefreshMode)
            {
                return;
            }

            disableRefreshTemplate = true;
            try
            {
                if (cbTemplate.Items.Count > 0)
                {
                    cbTemplate.SelectedIndex = 0;
                }
                SetControlStates();
            }
            finally
            {
                disableRefreshTemplate = false;
            }
        }

        /// <summary>
        /// Captures edits made to the current template before the user can pick another one from
        /// the combo.
        /// </summary>
        private void cbTemplate_Enter(object sender, EventArgs e)
        {
            EditCurrentPasswordConfigurationTemplate();
        }

        /// <summary>
        /// Loads the chosen template into the controls under disableRefreshMode. For a named
        /// template the panel matching its mode and the mode combo are disabled; choosing the
        /// default entry re-enables them all and loads the default configuration.
        /// </summary>
        private void cbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disableRefreshTemplate)
            {
                return;
            }

            disableRefreshMode = true;
            try
            {
                var passwordConfigurationTemplate = new PasswordConfiguration();
                //find in template
                if (cbTemplate.SelectedIndex != 0)
                {
                    foreach (var configurationTemplate in OptionManager.Options.PasswordConfigurationTemplates)
                    {
                        if (configurationTemplate.Name == cbTemplate.Text)
                        {
                            passwordConfigurationTemplate = configurationTemplate;
                            switch (passwordConfigurationTemplate.Mode)
                            {
                                case PasswordGeneratorMode.HumanReadable:
                                    pnlHumanReadable.Enabled = false;
                                    break;
                                case PasswordGeneratorMode.Pattern:
                                    pnlUsePattern.Enabled = false;
                                    break;
                                case PasswordGeneratorMode.Pronounceable:
                                    pnlPronounceable.Enabled = false;
                                    break;
                                case PasswordGeneratorMode.SpecifiedSettings:
                                    pnlUseSpecifiedSettings.Enabled = false;
                                    break;
                                case PasswordGeneratorMode.Strong:
                                    pnlSettings.Enabled = false;
                                    break;
                            }
                            cbMode.Enabled = false;
                            break;
                        }
                    }
                }
                //remove restriction if default template
                else
                {
                    cbMode.Enabled = true;
                    pnlHumanReadable.Enabled = true;
                    pnlPronounceable.Enabled = true;
                    pnlSettings.Enabled = true;
                    pnlUsePattern.Enabled = true;
                    pnlUseSpecifiedSettings.Enabled = true;

                    passwordConfigurationTemplate = OptionManager.Options.PasswordGenerator;
                }

                LoadPasswordConfigurationInControls(passwordConfigurationTemplate);
                
                SetControlStates();
            }
            finally
            {
                disableRefreshMode = false;
            }
        }

        /// <summary>
        /// When a target TextBox was given, a double-click acts like pressing Select; that button's
        /// DialogResult of OK closes a modal dialog with that result.
        /// </summary>
        private void lvPasswords_DoubleClick(object sender, EventArgs e)
        {
            if (TextBox != null)
            {
                butSelect.PerformClick();
            }
        }

        /// <summary>
        /// Runs only when exactly one item is selected, so clearing the selection leaves the
        /// previous score and phonetic text on screen.
        /// </summary>
        private void lvPasswords_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvPasswords.SelectedItems.Count == 1)
            {
                var password = lvPasswords.SelectedItems[0].Text;
                txtPasswordQuality.SetValue(PasswordQualityEstimator.EstimatePasswordWithGoogleMethod(password));

                string phonetic;
                if (PasswordGeneratorHelper.GetPhoneticRepresentationOfString(password, out phonetic))
                {
                    textPhonetic.Text = phonetic;
                }
                else
                {
                    textPhonetic.Text = UIResources.lblThePhoneticRepresentationCannotBeGenerated;
                }
            }
        }

        /// <summary>
        /// Writes the last edits back into the selected template as the dialog closes.
        /// </summary>
        private void FrmPasswordGenerator_FormClosed(object sender, FormClosedEventArgs e)
        {
            EditCurrentPasswordConfigurationTemplate();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Drops the TextBox reference as well as the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            TextBox = null;

            base.Dispose(disposing);
        }

        #endregion

        #region Code Maintained Without Designer

        /// <summary>
        /// Control fields created and wired by InitializeComponent below.
        /// </summary>
        private IContainer components;
        private Button butGenerate;
        private Button butClose;
        private Label lblPasswordLength;
        private NumericUpDown numPasswordLength;
        private Panel groupBox;
        private Controls.OfficePanel pnlSettings;
        private CheckBox chkHighAnsi;
        private CheckBox chkBrackets;
        private CheckBox chkSpecialChar;
        private CheckBox chkSpace;
        private CheckBox chkUnderline;
        private CheckBox chkMinus;
        private CheckBox chkDigits;
        private CheckBox chkLowerCase;
        private CheckBox chkUpperCase;
        private Label lblCustomChars;
        private TextBox txtCustomChars;
        private Controls.HorizontalPanel horizontalPanel1;
        private Button butCopyToClipboard;
        private Panel pnlUseSpecifiedSettings;
        private Panel pnlUsePattern;
        private CheckBox chkPatternShuffleCharacters;
        private Label lblPattern;
        private ComboBox cbPattern;
        private Button butHelpPasswordGenerator;
        private Button butSelect;
        private Controls.PasswordQualityProgressBar txtPasswordQuality;
        private ListView lvPasswords;
        private TextBox textPhonetic;
        private Label lblExcludeFollowingCharacters;
        private TextBox txtExcludeChars;
        private CheckBox chkXmlCompliant;
        private ComboBox cbMode;
        private Label lblMode;
        private Panel pnlHumanReadable;
        private Label lblSyllables;
        private NumericUpDown numNumerics;
        private Label lblNumeric;
        private NumericUpDown numSyllables;
        private NumericUpDown numSymbols;
        private Label lblSymbols;
        private Panel pnlPronounceable;
        private Label lblCustomChars2;
        private TextBox txtCustomChars2;
        private CheckBox chkDigits2;
        private Label lblPasswordLength2;
        private NumericUpDown numPasswordLength2;
        private CheckBox chkMorePronounceable;
        private Label lblCaseMode;
        private ComboBox cbCaseMode;
        private Button butForbiddenPassword;
        private Button butDelete;
        private Button butAdd;
        private ComboBox cbTemplate;
        private Label lblTemplate;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;


        /// <summary>
        /// Builds the layout and event wiring. The four mode panels sit at almost the same spot
        /// inside groupBox, so SetControlStates' visibility settings decide which one appears.
        /// Enter triggers Generate and Escape triggers Close, and Select and Copy to Clipboard
        /// carry the OK and Yes dialog results.
        /// </summary>
        private void InitializeComponent()
        {
            this.butGenerate = new System.Windows.Forms.Button();
            this.butClose = new System.Windows.Forms.Button();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.pnlSettings = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.groupBox = new System.Windows.Forms.Panel();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.butDelete = new System.Windows.Forms.Button();
            this.butAdd = new System.Windows.Forms.Button();
            this.cbTemplate = new System.Windows.Forms.ComboBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.textPhonetic = new System.Windows.Forms.TextBox();
            this.lvPasswords = new System.Windows.Forms.ListView();
            this.txtPasswordQuality = new Daldevel.RemoteDesktopManager.Controls.PasswordQualityProgressBar();
            this.butCopyToClipboard = new System.Windows.Forms.Button();
            this.pnlPronounceable = new System.Windows.Forms.Panel();
            this.lblCaseMode = new System.Windows.Forms.Label();
            this.cbCaseMode = new System.Windows.Forms.ComboBox();
            this.lblCustomChars2 = new System.Windows.Forms.Label();
            this.txtCustomChars2 = new System.Windows.Forms.TextBox();
            this.chkMorePronounceable = new System.Windows.Forms.CheckBox();
            this.chkDigits2 = new System.Windows.Forms.CheckBox();
            this.lblPasswordLength2 = new System.Windows.Forms.Label();
            this.numPasswordLength2 = new System.Windows.Forms.NumericUpDown();
            this.pnlHumanReadable = new System.Windows.Forms.Panel();
            this.numSymbols = new System.Windows.Forms.NumericUpDown();
            this.lblSymbols = new System.Windows.Forms.Label();
            this.numNumerics = new System.Windows.Forms.NumericUpDown();
            this.lblNumeric = new System.Windows.Forms.Label();
            this.numSyllables = new System.Windows.Forms.NumericUpDown();
            this.lblSyllables = new System.Windows.Forms.Label();
            this.pnlUsePattern = new System.Windows.Forms.Panel();
            this.butHelpPasswordGenerator = new System.Windows.Forms.Button();
            this.chkPatternShuffleCharacters = new System.Windows.Forms.CheckBox();
            this.lblPattern = new System.Windows.Forms.Label();
            this.cbPattern = new System.Windows.Forms.ComboBox();
            this.pnlUseSpecifiedSettings = new System.Windows.Forms.Panel();
            this.lblExcludeFollowingCharacters = new System.Windows.Forms.Label();
            this.txtExcludeChars = new System.Windows.Forms.TextBox();
            this.chkXmlCompliant = new System.Windows.Forms.CheckBox();
            this.lblCustomChars = new System.Windows.Forms.Label();
            this.chkHighAnsi = new System.Windows.Forms.CheckBox();
            this.chkBrackets = new System.Windows.Forms.CheckBox();
            this.chkSpecialChar = new System.Windows.Forms.CheckBox();
            this.txtCustomChars = new System.Windows.Forms.TextBox();
            this.chkSpace = new System.Windows.Forms.CheckBox();
            this.chkUnderline = new System.Windows.Forms.CheckBox();
            this.chkMinus = new System.Windows.Forms.CheckBox();
            this.chkDigits = new System.Windows.Forms.CheckBox();
            this.chkLowerCase = new System.Windows.Forms.CheckBox();
            this.chkUpperCase = new System.Windows.Forms.CheckBox();
            this.lblPasswordLength = new System.Windows.Forms.Label();
            this.numPasswordLength = new System.Windows.Forms.NumericUpDown();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butForbiddenPassword = new System.Windows.Forms.Button();
            this.butSelect = new System.Windows.Forms.Button();
            this.pnlSettings.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.pnlPronounceable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPasswordLength2)).BeginInit();
            this.pnlHumanReadable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSymbols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumerics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSyllables)).BeginInit();
            this.pnlUsePattern.SuspendLayout();
            this.pnlUseSpecifiedSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPasswordLength)).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butGenerate
            // 
            this.butGenerate.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butGenerate.Location = new System.Drawing.Point(531, 236);
            this.butGenerate.Name = "butGenerate";
            this.butGenerate.Size = new System.Drawing.Size(125, 26);
            this.butGenerate.TabIndex = 0;
            this.butGenerate.Text = "Generate";
            this.butGenerate.UseVisualStyleBackColor = true;
            this.butGenerate.Click += new System.EventHandler(this.butGenerate_Click);
            // 
            // butClose
            // 
            this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butClose.Location = new System.Drawing.Point(602, 6);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(68, 26);
            this.butClose.TabIndex = 1;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardPasswordGeneratorLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(678, 61);
            this.freWizardHeader1.SubTitle = "Fill the required setting to generate your password";
            this.freWizardHeader1.TabIndex = 22;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Password generator";
            // 
            // pnlSettings
            // 
            this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSettings.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlSettings.Controls.Add(this.groupBox);
            this.pnlSettings.Location = new System.Drawing.Point(4, 64);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Padding = new System.Windows.Forms.Padding(3);
            this.pnlSettings.Size = new System.Drawing.Size(670, 444);
            this.pnlSettings.TabIndex = 0;
            this.pnlSettings.Text = "Settings";
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.Controls.Add(this.lblTemplate);
            this.groupBox.Controls.Add(this.butDelete);
            this.groupBox.Controls.Add(this.butAdd);
            this.groupBox.Controls.Add(this.cbTemplate);
            this.groupBox.Controls.Add(this.lblMode);
            this.groupBox.Controls.Add(this.cbMode);
            this.groupBox.Controls.Add(this.textPhonetic);
            this.groupBox.Controls.Add(this.lvPasswords);
            this.groupBox.Controls.Add(this.txtPasswordQuality);
            this.groupBox.Controls.Add(this.butCopyToClipboard);
            this.groupBox.Controls.Add(this.butGenerate);
            this.groupBox.Controls.Add(this.pnlPronounceable);
            this.groupBox.Controls.Add(this.pnlHumanReadable);
            this.groupBox.Controls.Add(this.pnlUsePattern);
            this.groupBox.Controls.Add(this.pnlUseSpecifiedSettings);
            this.groupBox.Location = new System.Drawing.Point(6, 4);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(660, 434);
            this.groupBox.TabIndex = 4;
            // 
            // lblTemplate
            // 
            this.lblTemplate.AutoSize = true;
            this.lblTemplate.Location = new System.Drawing.Point(0, 10);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(51, 13);
            this.lblTemplate.TabIndex = 52;
            this.lblTemplate.Text = "Template";
            // 
            // butDelete
            // 
            this.butDelete.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
            this.butDelete.Location = new System.Drawing.Point(318, 4);
            this.butDelete.Name = "butDelete";
            this.butDelete.Size = new System.Drawing.Size(28, 24);
            this.butDelete.TabIndex = 50;
            this.butDelete.Tag = "[Value]";
            this.butDelete.UseVisualStyleBackColor = true;
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // butAdd
            // 
            this.butAdd.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.NewSmall;
            this.butAdd.Location = new System.Drawing.Point(284, 4);
            this.butAdd.Name = "butAdd";
            this.butAdd.Size = new System.Drawing.Size(28, 24);
            this.butAdd.TabIndex = 49;
            this.butAdd.Tag = "[Value]";
            this.butAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.butAdd.UseVisualStyleBackColor = true;
            this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
            // 
            // cbTemplate
            // 
            this.cbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTemplate.Location = new System.Drawing.Point(76, 6);
            this.cbTemplate.Name = "cbTemplate";
            this.cbTemplate.Size = new System.Drawing.Size(198, 21);
            this.cbTemplate.TabIndex = 48;
            this.cbTemplate.Tag = "[Value]";
            this.cbTemplate.SelectedIndexChanged += new System.EventHandler(this.cbTemplate_SelectedIndexChanged);
            this.cbTemplate.Enter += new System.EventHandler(this.cbTemplate_Enter);
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(0, 37);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(33, 13);
            this.lblMode.TabIndex = 45;
            this.lblMode.Text = "Mode";
            // 
            // cbMode
            // 
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.Location = new System.Drawing.Point(76, 35);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(198, 21);
            this.cbMode.TabIndex = 44;
            this.cbMode.Tag = "[Value]";
            this.cbMode.SelectedIndexChanged += new System.EventHandler(this.cbMode_SelectedIndexChanged);
            // 
            // textPhonetic
            // 
            this.textPhonetic.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textPhonetic.Location = new System.Drawing.Point(6, 383);
            this.textPhonetic.Multiline = true;
            this.textPhonetic.Name = "textPhonetic";
            this.textPhonetic.ReadOnly = true;
            this.textPhonetic.Size = new System.Drawing.Size(521, 45);
            this.textPhonetic.TabIndex = 43;
            // 
            // lvPasswords
            // 
            this.lvPasswords.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvPasswords.Location = new System.Drawing.Point(6, 236);
            this.lvPasswords.MultiSelect = false;
            this.lvPasswords.Name = "lvPasswords";
            this.lvPasswords.Size = new System.Drawing.Size(521, 111);
            this.lvPasswords.TabIndex = 42;
            this.lvPasswords.UseCompatibleStateImageBehavior = false;
            this.lvPasswords.View = System.Windows.Forms.View.List;
            this.lvPasswords.SelectedIndexChanged += new System.EventHandler(this.lvPasswords_SelectedIndexChanged);
            this.lvPasswords.DoubleClick += new System.EventHandler(this.lvPasswords_DoubleClick);
            // 
            // txtPasswordQuality
            // 
            this.txtPasswordQuality.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPasswordQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPasswordQuality.Location = new System.Drawing.Point(6, 353);
            this.txtPasswordQuality.Name = "txtPasswordQuality";
            this.txtPasswordQuality.PercentFill = false;
            this.txtPasswordQuality.Size = new System.Drawing.Size(521, 23);
            this.txtPasswordQuality.TabIndex = 39;
            this.txtPasswordQuality.TextBox = null;
            // 
            // butCopyToClipboard
            // 
            this.butCopyToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butCopyToClipboard.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.butCopyToClipboard.Location = new System.Drawing.Point(531, 264);
            this.butCopyToClipboard.Name = "butCopyToClipboard";
            this.butCopyToClipboard.Size = new System.Drawing.Size(125, 26);
            this.butCopyToClipboard.TabIndex = 2;
            this.butCopyToClipboard.Text = "Copy to Clipboard";
            this.butCopyToClipboard.UseVisualStyleBackColor = true;
            this.butCopyToClipboard.Click += new System.EventHandler(this.butCopyToClipboard_Click);
            // 
            // pnlPronounceable
            // 
            this.pnlPronounceable.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPronounceable.Controls.Add(this.lblCaseMode);
            this.pnlPronounceable.Controls.Add(this.cbCaseMode);
            this.pnlPronounceable.Controls.Add(this.lblCustomChars2);
            this.pnlPronounceable.Controls.Add(this.txtCustomChars2);
            this.pnlPronounceable.Controls.Add(this.chkMorePronounceable);
            this.pnlPronounceable.Controls.Add(this.chkDigits2);
            this.pnlPronounceable.Controls.Add(this.lblPasswordLength2);
            this.pnlPronounceable.Controls.Add(this.numPasswordLength2);
            this.pnlPronounceable.Location = new System.Drawing.Point(1, 61);
            this.pnlPronounceable.Name = "pnlPronounceable";
            this.pnlPronounceable.Size = new System.Drawing.Size(655, 171);
            this.pnlPronounceable.TabIndex = 47;
            // 
            // lblCaseMode
            // 
            this.lblCaseMode.AutoSize = true;
            this.lblCaseMode.Location = new System.Drawing.Point(6, 39);
            this.lblCaseMode.Name = "lblCaseMode";
            this.lblCaseMode.Size = new System.Drawing.Size(60, 13);
            this.lblCaseMode.TabIndex = 47;
            this.lblCaseMode.Text = "Case mode";
            // 
            // cbCaseMode
            // 
            this.cbCaseMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCaseMode.Location = new System.Drawing.Point(133, 36);
            this.cbCaseMode.Name = "cbCaseMode";
            this.cbCaseMode.Size = new System.Drawing.Size(314, 21);
            this.cbCaseMode.TabIndex = 46;
            this.cbCaseMode.Tag = "";
            // 
            // lblCustomChars2
            // 
            this.lblCustomChars2.AutoSize = true;
            this.lblCustomChars2.Location = new System.Drawing.Point(12, 125);
            this.lblCustomChars2.Name = "lblCustomChars2";
            this.lblCustomChars2.Size = new System.Drawing.Size(181, 13);
            this.lblCustomChars2.TabIndex = 20;
            this.lblCustomChars2.Text = "Also include the following characters";
            // 
            // txtCustomChars2
            // 
            this.txtCustomChars2.Location = new System.Drawing.Point(214, 117);
            this.txtCustomChars2.Name = "txtCustomChars2";
            this.txtCustomChars2.Size = new System.Drawing.Size(328, 21);
            this.txtCustomChars2.TabIndex = 21;
            // 
            // chkMorePronounceable
            // 
            this.chkMorePronounceable.AutoSize = true;
            this.chkMorePronounceable.Location = new System.Drawing.Point(15, 96);
            this.chkMorePronounceable.Name = "chkMorePronounceable";
            this.chkMorePronounceable.Size = new System.Drawing.Size(124, 17);
            this.chkMorePronounceable.TabIndex = 19;
            this.chkMorePronounceable.Text = "More pronounceable";
            this.chkMorePronounceable.UseVisualStyleBackColor = true;
            // 
            // chkDigits2
            // 
            this.chkDigits2.AutoSize = true;
            this.chkDigits2.Checked = true;
            this.chkDigits2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDigits2.Location = new System.Drawing.Point(15, 74);
            this.chkDigits2.Name = "chkDigits2";
            this.chkDigits2.Size = new System.Drawing.Size(52, 17);
            this.chkDigits2.TabIndex = 18;
            this.chkDigits2.Text = "Digits";
            this.chkDigits2.UseVisualStyleBackColor = true;
            // 
            // lblPasswordLength2
            // 
            this.lblPasswordLength2.Location = new System.Drawing.Point(6, 0);
            this.lblPasswordLength2.Name = "lblPasswordLength2";
            this.lblPasswordLength2.Size = new System.Drawing.Size(118, 18);
            this.lblPasswordLength2.TabIndex = 14;
            this.lblPasswordLength2.Text = "Password length";
            this.lblPasswordLength2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numPasswordLength2
            // 
            this.numPasswordLength2.Location = new System.Drawing.Point(133, 6);
            this.numPasswordLength2.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numPasswordLength2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPasswordLength2.Name = "numPasswordLength2";
            this.numPasswordLength2.Size = new System.Drawing.Size(69, 21);
            this.numPasswordLength2.TabIndex = 15;
            this.numPasswordLength2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numPasswordLength2.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // pnlHumanReadable
            // 
            this.pnlHumanReadable.Controls.Add(this.numSymbols);
            this.pnlHumanReadable.Controls.Add(this.lblSymbols);
            this.pnlHumanReadable.Controls.Add(this.numNumerics);
            this.pnlHumanReadable.Controls.Add(this.lblNumeric);
            this.pnlHumanReadable.Controls.Add(this.numSyllables);
            this.pnlHumanReadable.Controls.Add(this.lblSyllables);
            this.pnlHumanReadable.Location = new System.Drawing.Point(1, 61);
            this.pnlHumanReadable.Name = "pnlHumanReadable";
            this.pnlHumanReadable.Size = new System.Drawing.Size(607, 171);
            this.pnlHumanReadable.TabIndex = 46;
            // 
            // numSymbols
            // 
            this.numSymbols.Location = new System.Drawing.Point(75, 82);
            this.numSymbols.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numSymbols.Name = "numSymbols";
            this.numSymbols.Size = new System.Drawing.Size(69, 21);
            this.numSymbols.TabIndex = 19;
            this.numSymbols.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSymbols
            // 
            this.lblSymbols.AutoSize = true;
            this.lblSymbols.Location = new System.Drawing.Point(12, 84);
            this.lblSymbols.Name = "lblSymbols";
            this.lblSymbols.Size = new System.Drawing.Size(46, 13);
            this.lblSymbols.TabIndex = 18;
            this.lblSymbols.Text = "Symbols";
            // 
            // numNumerics
            // 
            this.numNumerics.Location = new System.Drawing.Point(75, 48);
            this.numNumerics.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numNumerics.Name = "numNumerics";
            this.numNumerics.Size = new System.Drawing.Size(69, 21);
            this.numNumerics.TabIndex = 17;
            this.numNumerics.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numNumerics.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // lblNumeric
            // 
            this.lblNumeric.AutoSize = true;
            this.lblNumeric.Location = new System.Drawing.Point(12, 50);
            this.lblNumeric.Name = "lblNumeric";
            this.lblNumeric.Size = new System.Drawing.Size(45, 13);
            this.lblNumeric.TabIndex = 16;
            this.lblNumeric.Text = "Numeric";
            // 
            // numSyllables
            // 
            this.numSyllables.Location = new System.Drawing.Point(75, 14);
            this.numSyllables.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numSyllables.Name = "numSyllables";
            this.numSyllables.Size = new System.Drawing.Size(69, 21);
            this.numSyllables.TabIndex = 15;
            this.numSyllables.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numSyllables.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // lblSyllables
            // 
            this.lblSyllables.AutoSize = true;
            this.lblSyllables.Location = new System.Drawing.Point(12, 16);
            this.lblSyllables.Name = "lblSyllables";
            this.lblSyllables.Size = new System.Drawing.Size(48, 13);
            this.lblSyllables.TabIndex = 14;
            this.lblSyllables.Text = "Syllables";
            // 
            // pnlUsePattern
            // 
            this.pnlUsePattern.Controls.Add(this.butHelpPasswordGenerator);
            this.pnlUsePattern.Controls.Add(this.chkPatternShuffleCharacters);
            this.pnlUsePattern.Controls.Add(this.lblPattern);
            this.pnlUsePattern.Controls.Add(this.cbPattern);
            this.pnlUsePattern.Location = new System.Drawing.Point(1, 63);
            this.pnlUsePattern.Name = "pnlUsePattern";
            this.pnlUsePattern.Size = new System.Drawing.Size(607, 171);
            this.pnlUsePattern.TabIndex = 16;
            // 
            // butHelpPasswordGenerator
            // 
            this.butHelpPasswordGenerator.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butHelpPasswordGenerator.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.HelpSmall;
            this.butHelpPasswordGenerator.Location = new System.Drawing.Point(570, 35);
            this.butHelpPasswordGenerator.Name = "butHelpPasswordGenerator";
            this.butHelpPasswordGenerator.Size = new System.Drawing.Size(30, 24);
            this.butHelpPasswordGenerator.TabIndex = 17;
            this.butHelpPasswordGenerator.UseVisualStyleBackColor = true;
            this.butHelpPasswordGenerator.Click += new System.EventHandler(this.butHelpPasswordGenerator_Click);
            // 
            // chkPatternShuffleCharacters
            // 
            this.chkPatternShuffleCharacters.AutoSize = true;
            this.chkPatternShuffleCharacters.Location = new System.Drawing.Point(12, 71);
            this.chkPatternShuffleCharacters.Name = "chkPatternShuffleCharacters";
            this.chkPatternShuffleCharacters.Size = new System.Drawing.Size(114, 17);
            this.chkPatternShuffleCharacters.TabIndex = 16;
            this.chkPatternShuffleCharacters.Text = "Shuffle characters";
            this.chkPatternShuffleCharacters.UseVisualStyleBackColor = true;
            // 
            // lblPattern
            // 
            this.lblPattern.AutoSize = true;
            this.lblPattern.Location = new System.Drawing.Point(12, 16);
            this.lblPattern.Name = "lblPattern";
            this.lblPattern.Size = new System.Drawing.Size(43, 13);
            this.lblPattern.TabIndex = 14;
            this.lblPattern.Text = "Pattern";
            // 
            // cbPattern
            // 
            this.cbPattern.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPattern.Location = new System.Drawing.Point(32, 37);
            this.cbPattern.Name = "cbPattern";
            this.cbPattern.Size = new System.Drawing.Size(532, 21);
            this.cbPattern.TabIndex = 15;
            // 
            // pnlUseSpecifiedSettings
            // 
            this.pnlUseSpecifiedSettings.Controls.Add(this.lblExcludeFollowingCharacters);
            this.pnlUseSpecifiedSettings.Controls.Add(this.txtExcludeChars);
            this.pnlUseSpecifiedSettings.Controls.Add(this.chkXmlCompliant);
            this.pnlUseSpecifiedSettings.Controls.Add(this.lblCustomChars);
            this.pnlUseSpecifiedSettings.Controls.Add(this.chkHighAnsi);
            this.pnlUseSpecifiedSettings.Controls.Add(this.chkBrackets);
            this.pnlUseSpecifiedSettings.Controls.Add(this.chkSpecialChar);
            this.pnlUseSpecifiedSettings.Controls.Add(this.txtCustomChars);
            this.pnlUseSpecifiedSettings.Controls.Add(this.chkSpace);
            this.pnlUseSpecifiedSettings.Controls.Add(this.chkUnderline);
            this.pnlUseSpecifiedSettings.Controls.Add(this.chkMinus);
            this.pnlUseSpecifiedSettings.Controls.Add(this.chkDigits);
            this.pnlUseSpecifiedSettings.Controls.Add(this.chkLowerCase);
            this.pnlUseSpecifiedSettings.Controls.Add(this.chkUpperCase);
            this.pnlUseSpecifiedSettings.Controls.Add(this.lblPasswordLength);
            this.pnlUseSpecifiedSettings.Controls.Add(this.numPasswordLength);
            this.pnlUseSpecifiedSettings.Location = new System.Drawing.Point(1, 62);
            this.pnlUseSpecifiedSettings.Name = "pnlUseSpecifiedSettings";
            this.pnlUseSpecifiedSettings.Size = new System.Drawing.Size(600, 171);
            this.pnlUseSpecifiedSettings.TabIndex = 14;
            // 
            // lblExcludeFollowingCharacters
            // 
            this.lblExcludeFollowingCharacters.AutoSize = true;
            this.lblExcludeFollowingCharacters.Location = new System.Drawing.Point(12, 148);
            this.lblExcludeFollowingCharacters.Name = "lblExcludeFollowingCharacters";
            this.lblExcludeFollowingCharacters.Size = new System.Drawing.Size(166, 13);
            this.lblExcludeFollowingCharacters.TabIndex = 15;
            this.lblExcludeFollowingCharacters.Text = "Exclude the following characters:";
            // 
            // txtExcludeChars
            // 
            this.txtExcludeChars.Location = new System.Drawing.Point(214, 144);
            this.txtExcludeChars.Name = "txtExcludeChars";
            this.txtExcludeChars.Size = new System.Drawing.Size(328, 21);
            this.txtExcludeChars.TabIndex = 16;
            // 
            // chkXmlCompliant
            // 
            this.chkXmlCompliant.AutoSize = true;
            this.chkXmlCompliant.Location = new System.Drawing.Point(404, 52);
            this.chkXmlCompliant.Name = "chkXmlCompliant";
            this.chkXmlCompliant.Size = new System.Drawing.Size(95, 17);
            this.chkXmlCompliant.TabIndex = 14;
            this.chkXmlCompliant.Text = "XML Compliant";
            this.chkXmlCompliant.UseVisualStyleBackColor = true;
            // 
            // lblCustomChars
            // 
            this.lblCustomChars.AutoSize = true;
            this.lblCustomChars.Location = new System.Drawing.Point(12, 125);
            this.lblCustomChars.Name = "lblCustomChars";
            this.lblCustomChars.Size = new System.Drawing.Size(185, 13);
            this.lblCustomChars.TabIndex = 12;
            this.lblCustomChars.Text = "Also include the following characters:";
            // 
            // chkHighAnsi
            // 
            this.chkHighAnsi.AutoSize = true;
            this.chkHighAnsi.Location = new System.Drawing.Point(404, 30);
            this.chkHighAnsi.Name = "chkHighAnsi";
            this.chkHighAnsi.Size = new System.Drawing.Size(128, 17);
            this.chkHighAnsi.TabIndex = 10;
            this.chkHighAnsi.Text = "High ANSI characters";
            this.chkHighAnsi.UseVisualStyleBackColor = true;
            // 
            // chkBrackets
            // 
            this.chkBrackets.AutoSize = true;
            this.chkBrackets.Location = new System.Drawing.Point(214, 96);
            this.chkBrackets.Name = "chkBrackets";
            this.chkBrackets.Size = new System.Drawing.Size(67, 17);
            this.chkBrackets.TabIndex = 8;
            this.chkBrackets.Text = "Brackets";
            this.chkBrackets.UseVisualStyleBackColor = true;
            // 
            // chkSpecialChar
            // 
            this.chkSpecialChar.AutoSize = true;
            this.chkSpecialChar.Location = new System.Drawing.Point(214, 74);
            this.chkSpecialChar.Name = "chkSpecialChar";
            this.chkSpecialChar.Size = new System.Drawing.Size(59, 17);
            this.chkSpecialChar.TabIndex = 6;
            this.chkSpecialChar.Text = "Special";
            this.chkSpecialChar.UseVisualStyleBackColor = true;
            // 
            // txtCustomChars
            // 
            this.txtCustomChars.Location = new System.Drawing.Point(214, 117);
            this.txtCustomChars.Name = "txtCustomChars";
            this.txtCustomChars.Size = new System.Drawing.Size(328, 21);
            this.txtCustomChars.TabIndex = 13;
            // 
            // chkSpace
            // 
            this.chkSpace.AutoSize = true;
            this.chkSpace.Location = new System.Drawing.Point(214, 52);
            this.chkSpace.Name = "chkSpace";
            this.chkSpace.Size = new System.Drawing.Size(55, 17);
            this.chkSpace.TabIndex = 4;
            this.chkSpace.Text = "Space";
            this.chkSpace.UseVisualStyleBackColor = true;
            // 
            // chkUnderline
            // 
            this.chkUnderline.AutoSize = true;
            this.chkUnderline.Location = new System.Drawing.Point(214, 32);
            this.chkUnderline.Name = "chkUnderline";
            this.chkUnderline.Size = new System.Drawing.Size(71, 17);
            this.chkUnderline.TabIndex = 11;
            this.chkUnderline.Text = "Underline";
            this.chkUnderline.UseVisualStyleBackColor = true;
            // 
            // chkMinus
            // 
            this.chkMinus.AutoSize = true;
            this.chkMinus.Location = new System.Drawing.Point(15, 96);
            this.chkMinus.Name = "chkMinus";
            this.chkMinus.Size = new System.Drawing.Size(53, 17);
            this.chkMinus.TabIndex = 9;
            this.chkMinus.Text = "Minus";
            this.chkMinus.UseVisualStyleBackColor = true;
            // 
            // chkDigits
            // 
            this.chkDigits.AutoSize = true;
            this.chkDigits.Checked = true;
            this.chkDigits.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDigits.Location = new System.Drawing.Point(15, 74);
            this.chkDigits.Name = "chkDigits";
            this.chkDigits.Size = new System.Drawing.Size(52, 17);
            this.chkDigits.TabIndex = 7;
            this.chkDigits.Text = "Digits";
            this.chkDigits.UseVisualStyleBackColor = true;
            // 
            // chkLowerCase
            // 
            this.chkLowerCase.AutoSize = true;
            this.chkLowerCase.Checked = true;
            this.chkLowerCase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLowerCase.Location = new System.Drawing.Point(15, 52);
            this.chkLowerCase.Name = "chkLowerCase";
            this.chkLowerCase.Size = new System.Drawing.Size(81, 17);
            this.chkLowerCase.TabIndex = 5;
            this.chkLowerCase.Text = "Lower-case";
            this.chkLowerCase.UseVisualStyleBackColor = true;
            // 
            // chkUpperCase
            // 
            this.chkUpperCase.AutoSize = true;
            this.chkUpperCase.Checked = true;
            this.chkUpperCase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpperCase.Location = new System.Drawing.Point(15, 30);
            this.chkUpperCase.Name = "chkUpperCase";
            this.chkUpperCase.Size = new System.Drawing.Size(81, 17);
            this.chkUpperCase.TabIndex = 3;
            this.chkUpperCase.Text = "Upper-case";
            this.chkUpperCase.UseVisualStyleBackColor = true;
            // 
            // lblPasswordLength
            // 
            this.lblPasswordLength.Location = new System.Drawing.Point(6, 0);
            this.lblPasswordLength.Name = "lblPasswordLength";
            this.lblPasswordLength.Size = new System.Drawing.Size(118, 18);
            this.lblPasswordLength.TabIndex = 1;
            this.lblPasswordLength.Text = "Password length";
            this.lblPasswordLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numPasswordLength
            // 
            this.numPasswordLength.Location = new System.Drawing.Point(133, 6);
            this.numPasswordLength.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numPasswordLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPasswordLength.Name = "numPasswordLength";
            this.numPasswordLength.Size = new System.Drawing.Size(69, 21);
            this.numPasswordLength.TabIndex = 2;
            this.numPasswordLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numPasswordLength.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butForbiddenPassword);
            this.horizontalPanel1.Controls.Add(this.butSelect);
            this.horizontalPanel1.Controls.Add(this.butClose);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 513);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.horizontalPanel1.Size = new System.Drawing.Size(678, 38);
            this.horizontalPanel1.TabIndex = 21;
            // 
            // butForbiddenPassword
            // 
            this.butForbiddenPassword.Location = new System.Drawing.Point(11, 6);
            this.butForbiddenPassword.Name = "butForbiddenPassword";
            this.butForbiddenPassword.Size = new System.Drawing.Size(125, 26);
            this.butForbiddenPassword.TabIndex = 4;
            this.butForbiddenPassword.Text = "Forbidden Password";
            this.butForbiddenPassword.UseVisualStyleBackColor = true;
            this.butForbiddenPassword.Click += new System.EventHandler(this.butForbiddenPassword_Click);
            // 
            // butSelect
            // 
            this.butSelect.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butSelect.Location = new System.Drawing.Point(461, 6);
            this.butSelect.Name = "butSelect";
            this.butSelect.Size = new System.Drawing.Size(128, 26);
            this.butSelect.TabIndex = 3;
            this.butSelect.Text = "Select";
            this.butSelect.UseVisualStyleBackColor = true;
            // 
            // FrmPasswordGenerator
            // 
            this.AcceptButton = this.butGenerate;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(678, 551);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPasswordGenerator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Password Generator";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmPasswordGenerator_FormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.FrmPasswordGenerator_Shown);
            this.pnlSettings.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.pnlPronounceable.ResumeLayout(false);
            this.pnlPronounceable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPasswordLength2)).EndInit();
            this.pnlHumanReadable.ResumeLayout(false);
            this.pnlHumanReadable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSymbols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumerics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSyllables)).EndInit();
            this.pnlUsePattern.ResumeLayout(false);
            this.pnlUsePattern.PerformLayout();
            this.pnlUseSpecifiedSettings.ResumeLayout(false);
            this.pnlUseSpecifiedSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPasswordLength)).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
