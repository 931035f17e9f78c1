/*
 * Shows a dialog with two tabs where the user chooses how the application and its Jump add-on are
 * licensed, then writes that choice into OptionManager.Options. On load, the stored serials, name
 * and email decide which radio button starts checked on each tab. A stored full serial is hidden
 * behind a read-only placeholder until the edit button is pressed. Radio changes rerun
 * SetControlStates, which enables only the inputs of the checked choice. Pressing OK promotes a
 * non-trial serial typed into a trial box, saves the application registration and, only if that
 * succeeds, the Jump serial. Any failure shows a message and calls CancelClose; HasSerialChanged
 * and HasSerialJumpChanged tell the caller which stored serial was replaced.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Licenses;
using License = Daldevel.RemoteDesktopManager.Business.Licenses.License;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmRegistrationOption : FrmBorder
    {
        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private Label lblSerial2;
        private TextBox txtName;
        private Label lblName;
        private MaskedTextBox txtSerial;
        private RadioButton rbEnterpriseEdition;
        private RadioButton rbEnterpriseEditionTrial;
        private MaskedTextBox txtSerialTrial;
        private Label lblSerial;
        private LinkLabel butRequestTrial;
        private Label lblLicenseDate;
        private LinkLabel butCreateAFreeAccount;
        private RadioButton rbUseRDMORegistration;
        private HorizontalPanel horizontalPanel;
        private TextBox txtEmail;
        private Label lblEmail;
        private CheckBox chkKeepMeInformed;
        private Label lblKeepMeInformed;
        private Button butToggleStandard;
        private Button butEdit;
        /// <summary>
        /// Read-only box with a password character, placed at the same spot as txtSerial; it masks
        /// a stored serial until butEdit_Click swaps it out.
        /// </summary>
        private TextBox txtSerialFake;
        private TabControl tabControl;
        private TabPage tpApplication;
        private TabPage tpJump;
        private PictureBox pictApplication;
        private PictureBox pictJump;
        private Label lblSerialJumpTrial;
        private MaskedTextBox txtSerialTrialJump;
        /// <summary>
        /// Same role as txtSerialFake, laid over txtSerialJump for the stored Jump serial.
        /// </summary>
        private TextBox txtSerialFakeJump;
        private Button butEditJump;
        private Label lblSerialJump;
        private RadioButton rbJumpTrial;
        private RadioButton rbJump;
        private MaskedTextBox txtSerialJump;
        private Label lblEnterpriseTrialExpiration;
        private Label lblJumpTrialExpiration;
        private RadioButton rbJumpNone;
        private FreWizardHeader freWizardHeader;

        /// <summary>
        /// Set to true by SaveRegistration only when the saved serial differs from the stored one;
        /// nothing in this form sets it back to false.
        /// </summary>
        public bool HasSerialChanged { get; set; }
        /// <summary>
        /// Set to true by SaveRegistrationJump when the stored Jump serial is replaced, including
        /// when it is cleared.
        /// </summary>
        public bool HasSerialJumpChanged { get; set; }

        /// <summary>
        /// Passes the two edition radio buttons and the license date label to IsExcluded as the
        /// exclusion list and returns its answer.
        /// </summary>
        public override bool CanTranslateControl(Control control)
        {
            Control[] excludeControl = { rbEnterpriseEdition, rbEnterpriseEditionTrial, lblLicenseDate };
            return IsExcluded(control, excludeControl);
        }

        public void FocusJump()
        {
            tabControl.SelectTab(tpJump);
        }

        /// <summary>
        /// The Jump tab's serial labels reuse the application tab's serial label text.
        /// </summary>
        protected override void CustomTranslate()
        {
            lblSerialJump.Text = UIResources.lblSerial;
            lblSerialJumpTrial.Text = UIResources.lblSerial;
        }

        /// <summary>
        /// InitializeComponent must run before anything touches the controls. Loading comes before
        /// SetControlStates so that the enabled states match the radio buttons the loaders checked.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();

            pictApplication.Image = ApplicationManager.Descriptor.Application48x48;
            pictJump.Image = Resources.Jump48x48;

            chkKeepMeInformed.Checked = OptionManager.Options.SubscribeToNewsletter;
            LoadRegistration();
            LoadRegistrationJump();
            SetControlStates();
        }

        /// <summary>
        /// The trial path is taken when there is no stored serial, the stored name is the "TRIAL"
        /// marker that SaveRegistration writes, or the registration manager reports a trial. It
        /// then returns early, so name and email are not loaded.
        /// </summary>
        private void LoadRegistration()
        {
            if (RegistrationManager.UpgradeExpiration.HasValue)
            {
                lblLicenseDate.Text = RegistrationManager.GetExpirationLabel();
            }

            if (string.IsNullOrEmpty(OptionManager.Options.RegistrationSerial) || OptionManager.Options.RegistrationName == "TRIAL" || RegistrationManager.IsTrial)
            {
                lblEnterpriseTrialExpiration.Text = RegistrationManager.GetTrialRemainingDaysLabel();
                lblEnterpriseTrialExpiration.Visible = true;
                rbEnterpriseEditionTrial.Checked = true;
                txtSerialTrial.Text = OptionManager.Options.RegistrationSerial;
                return;
            }

            rbEnterpriseEdition.Checked = true;
            txtEmail.Text = OptionManager.Options.RegistrationEmail;
            txtName.Text = OptionManager.Options.RegistrationName;
            txtSerial.Text = OptionManager.Options.RegistrationSerial;

            // With a non-default registration, the real serial stays in txtSerial but is hidden.
            // Saving without pressing edit therefore keeps the stored serial.
            if (!OptionManager.Options.UseDefaultRegistration)
            {
                if (!string.IsNullOrEmpty(OptionManager.Options.RegistrationSerial))
                {
                    txtSerialFake.Visible = true;
                    txtSerial.Visible = false;
                    butEdit.Visible = true;
                }
            }
        }

        /// <summary>
        /// Jump starts at None whenever the application has no serial, even if a Jump serial is
        /// stored. It also does so when the Jump serial is empty or counts as an empty serial.
        /// </summary>
        private void LoadRegistrationJump()
        {
            if (string.IsNullOrEmpty(OptionManager.Options.RegistrationSerial) || string.IsNullOrEmpty(OptionManager.Options.RegistrationSerialJump) || RegistrationManager.IsEmptySerial(OptionManager.Options.RegistrationSerialJump))
            {
                rbJumpNone.Checked = true;
                return;
            }

            if (RegistrationManager.IsTrialJump)
            {
                lblJumpTrialExpiration.Text = RegistrationManager.GetTrialJumpRemainingDaysLabel();
                lblJumpTrialExpiration.Visible = true;
                rbJumpTrial.Checked = true;
                txtSerialTrialJump.Text = OptionManager.Options.RegistrationSerialJump;
                return;
            }

            rbJump.Checked = true;
            txtSerialJump.Text = OptionManager.Options.RegistrationSerialJump;

            if (!OptionManager.Options.UseDefaultRegistration)
            {
                if (!string.IsNullOrEmpty(OptionManager.Options.RegistrationSerialJump))
                {
                    txtSerialFakeJump.Visible = true;
                    txtSerialJump.Visible = false;
                    butEditJump.Visible = true;
                }
            }
        }

        /// <summary>
        /// Three paths, picked by the application tab's radio buttons, which share one container
        /// and exclude each other. The RDMO path applies the account license and returns at once.
        /// The trial path stores the name "TRIAL" with no email. Any other state takes the
        /// full-edition path and needs a name and a valid email.
        /// </summary>
        private bool SaveRegistration()
        {
            if (rbUseRDMORegistration.Checked)
            {
                if (RDMOManager.ApplyUserLicense())
                {
                    OptionManager.Options.EditionSelected = true;
                    OptionManager.Options.DontShowFreeUpgradePeriodOver = false;
                    return true;
                }
                return false;
            }

            var email = string.Empty;
            string serial;
            string name;

            if (rbEnterpriseEditionTrial.Checked)
            {
                name = "TRIAL";
                serial = txtSerialTrial.Text;
            }
            else
            {
                // A name of "TRIAL" in any case, for example "Trial", would make LoadRegistration
                // treat the full edition as a trial. It is cleared so the empty-name check below
                // rejects it.
                if (txtName.Text.ToUpper() == "TRIAL")
                {
                    txtName.Text = string.Empty;
                }

                if (string.IsNullOrEmpty(txtName.Text))
                {
                    UIManager.ShowValidationMessage(MsgResources.PleaseEnterAYourNameOrCompanyName, txtName);
                    return false;
                }

                if (string.IsNullOrEmpty(txtEmail.Text) || !ValidationHelper.IsValidEmail(txtEmail.Text))
                {
                    UIManager.ShowValidationMessage(MsgResources.PleaseEnterAValidEmail, txtEmail);
                    return false;
                }
                email = txtEmail.Text;
                name = txtName.Text;
                serial = txtSerial.Text;
            }

            if (!RegistrationManager.IsValidLicense(serial))
            {
                UIManager.ShowValidationMessage(MsgResources.TheSerialNumberIsNotValid);
                tabControl.SelectTab(tpApplication);
                return false;
            }

            // Online validation runs only for a full-edition serial that is not a trial license.
            // Results other than the three rejected below let the save continue.
            if (rbEnterpriseEdition.Checked && !License.IsTrial(serial, ApplicationManager.Descriptor.LicenseProductName, ApplicationManager.Descriptor.LicenseProductVersion))
            {
                var result = RDMOManager.SendRegistrationEnterprise(new RDMOCreateAccountInfo() { Email = txtEmail.Text, Newsletter = chkKeepMeInformed.Checked }, serial);
                if (result == ValidateLicenseOnlineResult.InvalidEmail)
                {
                    UIManager.ShowValidationMessage(MsgResources.UnableToValidateSerialNumberOnlineInvalidEmail);
                    return false;
                }
                
                if (result == ValidateLicenseOnlineResult.InvalidSerial)
                {
                    UIManager.ShowValidationMessage(MsgResources.UnableToValidateSerialNumberOnlineInvalidSerial);
                    return false;
                }

                if (result == ValidateLicenseOnlineResult.BlackListed)
                {
                    UIManager.ShowValidationMessage(MsgResources.UnableToValidateSerialNumberOnlineBlackListed);
                    return false;
                }
            }

            // Options are written only after every check has passed, so a failed validation leaves
            // the stored registration untouched.
            if (serial != OptionManager.Options.RegistrationSerial)
            {
                OptionManager.Options.RegistrationSerial = serial;
                HasSerialChanged = true;
            }
               
            OptionManager.Options.RegistrationEmail = email;
            OptionManager.Options.RegistrationName = name;
            OptionManager.Options.EditionSelected = true;
            OptionManager.Options.DontShowFreeUpgradePeriodOver = false;
            return true;
        }

        /// <summary>
        /// The serial comes from whichever Jump radio is checked; with None checked it stays empty.
        /// Only a non-empty serial is validated, and a failure switches to the Jump tab so the user
        /// sees the field.
        /// </summary>
        private bool SaveRegistrationJump()
        {
            var serialJump = string.Empty;

            if (rbJumpTrial.Checked)
            {
                serialJump = txtSerialTrialJump.Text;
            }
            else if (rbJump.Checked)
            {
                serialJump = txtSerialJump.Text;
            }

            var isEmpty = RegistrationManager.IsEmptySerial(serialJump);

            if (!isEmpty)
            {
                if (!RegistrationManager.IsValidLicenseJump(serialJump))
                {
                    UIManager.ShowValidationMessage(MsgResources.TheSerialNumberIsNotValid);
                    tabControl.SelectTab(tpJump);
                    return false;
                }
            }

            // An empty serial is stored as string.Empty rather than its typed text. Any difference
            // from the stored value raises HasSerialJumpChanged.
            if (serialJump != OptionManager.Options.RegistrationSerialJump)
            {
                OptionManager.Options.RegistrationSerialJump = isEmpty ? string.Empty : serialJump;
                HasSerialJumpChanged = true;
            }

            return true;
        }

        /// <summary>
        /// Jump licensing is enabled only while an application edition (full or trial) is checked.
        /// A Jump serial box is editable only when its radio is both checked and enabled.
        /// </summary>
        private void SetControlStates()
        {
            butToggleStandard.Visible = SystemManager.IsDevelopmentComputer;
            txtEmail.Enabled = rbEnterpriseEdition.Checked;
            chkKeepMeInformed.Enabled = rbEnterpriseEdition.Checked;
            txtName.Enabled = rbEnterpriseEdition.Checked;
            txtSerial.Enabled = rbEnterpriseEdition.Checked;
            txtSerialTrial.Enabled = rbEnterpriseEditionTrial.Checked;
            rbUseRDMORegistration.Visible = ApplicationManager.IsRemoteDesktopManager;
            butCreateAFreeAccount.Visible = ApplicationManager.IsRemoteDesktopManager;

            rbJump.Enabled = rbEnterpriseEdition.Checked || rbEnterpriseEditionTrial.Checked;
            rbJumpTrial.Enabled = rbEnterpriseEdition.Checked || rbEnterpriseEditionTrial.Checked;

            txtSerialJump.Enabled = rbJump.Checked && rbJump.Enabled;
            txtSerialTrialJump.Enabled = rbJumpTrial.Checked && rbJumpTrial.Enabled;
        }

        /// <summary>
        /// Event-handler form wired to the CheckedChanged events of the edition and Jump radio
        /// buttons.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// If a trial radio is checked and its box holds a valid serial that is not a trial
        /// license, the serial is moved to the full-edition box and that radio is checked. The save
        /// then follows the full-edition path, which asks for a name and email.
        /// </summary>
        private void VerifyTrial()
        {
            if (!rbEnterpriseEditionTrial.Checked || string.IsNullOrEmpty(txtSerialTrial.Text))
            {
                return;
            }

            if (License.IsTrial(txtSerialTrial.Text, ApplicationManager.Descriptor.LicenseProductName, ApplicationManager.Descriptor.LicenseProductVersion))
            {
                return;
            }

            if (!RegistrationManager.IsValidLicense(txtSerialTrial.Text))
            {
                return;
            }

            txtSerial.Text = txtSerialTrial.Text;
            txtSerialTrial.Text = string.Empty;
            rbEnterpriseEdition.Checked = true;
        }

        private void VerifyTrialJump()
        {
            if (!rbJumpTrial.Checked || string.IsNullOrEmpty(txtSerialTrialJump.Text))
            {
                return;
            }

            // Checks against the Jump product name and version given here rather than the
            // application descriptor's.
            if (License.IsTrial(txtSerialTrialJump.Text, "RDJ: Remote Desktop Manager Jump", "5.0"))
            {
                return;
            }

            if (!RegistrationManager.IsValidLicense(txtSerialTrialJump.Text))
            {
                return;
            }

            txtSerialJump.Text = txtSerialTrialJump.Text;
            txtSerialTrialJump.Text = string.Empty;
            rbJump.Checked = true;
        }

        private void butCreateAnAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ActionManager.CreateRDMOAccount();
        }

        /// <summary>
        /// Clears the stored serial from the editable box before showing it, so the user must type
        /// the serial again.
        /// </summary>
        private void butEditJump_Click(object sender, EventArgs e)
        {
            txtSerialJump.Text = string.Empty;
            txtSerialJump.Visible = true;
            txtSerialFakeJump.Visible = false;
        }

        private void butEdit_Click(object sender, EventArgs e)
        {
            txtSerial.Text = string.Empty;
            txtSerial.Visible = true;
            txtSerialFake.Visible = false;
        }

        /// <summary>
        /// Order matters: each Verify step can switch radio buttons before its save reads them. The
        /// Jump serial is saved only after the application registration succeeds. If the Jump save
        /// fails, the application settings already written stay in Options.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            OptionManager.Options.SubscribeToNewsletter = chkKeepMeInformed.Checked;

            VerifyTrial();

            if (!SaveRegistration())
            {
                CancelClose();
                return;
            }

            VerifyTrialJump();

            if (!SaveRegistrationJump())
            {
                CancelClose();
            }
        }

        /// <summary>
        /// The button is shown only on a development computer, and this check repeats that rule.
        /// Setting DialogResult to Cancel closes the dialog without saving anything.
        /// </summary>
        private void butToggleStandard_Click(object sender, EventArgs e)
        {
            if (!SystemManager.IsDevelopmentComputer)
            {
                return;
            }

            RegistrationManager.ToggleIsRegisteredEnterprise();
            UIManager.ResetLabels();
            DialogResult = DialogResult.Cancel;
        }

        private void llRequestTrial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RegistrationManager.RequestTrial();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            butOk = new Button();
            butCancel = new Button();
            txtSerialFake = new TextBox();
            butEdit = new Button();
            butToggleStandard = new Button();
            chkKeepMeInformed = new CheckBox();
            txtEmail = new TextBox();
            lblKeepMeInformed = new Label();
            lblEmail = new Label();
            butCreateAFreeAccount = new LinkLabel();
            rbUseRDMORegistration = new RadioButton();
            butRequestTrial = new LinkLabel();
            lblSerial = new Label();
            txtSerialTrial = new MaskedTextBox();
            rbEnterpriseEdition = new RadioButton();
            rbEnterpriseEditionTrial = new RadioButton();
            txtSerial = new MaskedTextBox();
            lblSerial2 = new Label();
            txtName = new TextBox();
            lblName = new Label();
            freWizardHeader = new FreWizardHeader();
            horizontalPanel = new HorizontalPanel();
            lblLicenseDate = new Label();
            tabControl = new TabControl();
            tpApplication = new TabPage();
            lblEnterpriseTrialExpiration = new Label();
            pictApplication = new PictureBox();
            tpJump = new TabPage();
            rbJumpNone = new RadioButton();
            lblJumpTrialExpiration = new Label();
            lblSerialJumpTrial = new Label();
            txtSerialTrialJump = new MaskedTextBox();
            butEditJump = new Button();
            lblSerialJump = new Label();
            rbJumpTrial = new RadioButton();
            rbJump = new RadioButton();
            pictJump = new PictureBox();
            txtSerialFakeJump = new TextBox();
            txtSerialJump = new MaskedTextBox();
            horizontalPanel.SuspendLayout();
            tabControl.SuspendLayout();
            tpApplication.SuspendLayout();
            ((ISupportInitialize)pictApplication).BeginInit();
            tpJump.SuspendLayout();
            ((ISupportInitialize)pictJump).BeginInit();
            SuspendLayout();
            // 
            // butOk
            // 
            butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(467, 6);
            butOk.Name = "butOk";
            butOk.Size = new Size(75, 26);
            butOk.TabIndex = 1;
            butOk.Text = "OK";
            butOk.UseVisualStyleBackColor = true;
            butOk.Click += butOk_Click;
            // 
            // butCancel
            // 
            butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(544, 6);
            butCancel.Name = "butCancel";
            butCancel.Size = new Size(75, 26);
            butCancel.TabIndex = 2;
            butCancel.Text = "Cancel";
            butCancel.UseVisualStyleBackColor = true;
            // 
            // txtSerialFake
            // 
            txtSerialFake.Location = new Point(206, 146);
            txtSerialFake.Name = "txtSerialFake";
            txtSerialFake.ReadOnly = true;
            txtSerialFake.Size = new Size(213, 21);
            txtSerialFake.TabIndex = 36;
            txtSerialFake.Text = "XXXXX-XXXXX-XXXXX-XXXXX-XXXXX";
            txtSerialFake.UseSystemPasswordChar = true;
            txtSerialFake.Visible = false;
            // 
            // butEdit
            // 
            butEdit.Image = Resources.RibbonEditSmall;
            butEdit.Location = new Point(425, 144);
            butEdit.Name = "butEdit";
            butEdit.Size = new Size(26, 24);
            butEdit.TabIndex = 35;
            butEdit.UseVisualStyleBackColor = true;
            butEdit.Visible = false;
            butEdit.Click += butEdit_Click;
            // 
            // butToggleStandard
            // 
            butToggleStandard.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butToggleStandard.Location = new Point(354, 6);
            butToggleStandard.Name = "butToggleStandard";
            butToggleStandard.Size = new Size(107, 25);
            butToggleStandard.TabIndex = 33;
            butToggleStandard.Tag = "[value]";
            butToggleStandard.Text = "Toggle Standard";
            butToggleStandard.UseVisualStyleBackColor = true;
            butToggleStandard.Visible = false;
            butToggleStandard.Click += butToggleStandard_Click;
            // 
            // chkKeepMeInformed
            // 
            chkKeepMeInformed.AutoSize = true;
            chkKeepMeInformed.Checked = true;
            chkKeepMeInformed.CheckState = CheckState.Checked;
            chkKeepMeInformed.Location = new Point(457, 150);
            chkKeepMeInformed.Name = "chkKeepMeInformed";
            chkKeepMeInformed.Size = new Size(15, 14);
            chkKeepMeInformed.TabIndex = 31;
            chkKeepMeInformed.UseVisualStyleBackColor = true;
            // 
            // txtEmail
            // 
            txtEmail.Location = new Point(206, 121);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(213, 21);
            txtEmail.TabIndex = 12;
            // 
            // lblKeepMeInformed
            // 
            lblKeepMeInformed.AutoSize = true;
            lblKeepMeInformed.Location = new Point(473, 150);
            lblKeepMeInformed.Name = "lblKeepMeInformed";
            lblKeepMeInformed.Size = new Size(120, 13);
            lblKeepMeInformed.TabIndex = 32;
            lblKeepMeInformed.Text = "Subscribe to newsletter";
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Location = new Point(119, 124);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new Size(31, 13);
            lblEmail.TabIndex = 11;
            lblEmail.Text = "Email";
            // 
            // butCreateAFreeAccount
            // 
            butCreateAFreeAccount.AutoSize = true;
            butCreateAFreeAccount.Location = new Point(425, 191);
            butCreateAFreeAccount.Name = "butCreateAFreeAccount";
            butCreateAFreeAccount.Size = new Size(113, 13);
            butCreateAFreeAccount.TabIndex = 16;
            butCreateAFreeAccount.TabStop = true;
            butCreateAFreeAccount.Text = "Create a free account";
            butCreateAFreeAccount.LinkClicked += butCreateAnAccount_LinkClicked;
            // 
            // rbUseRDMORegistration
            // 
            rbUseRDMORegistration.AutoSize = true;
            rbUseRDMORegistration.Location = new Point(89, 189);
            rbUseRDMORegistration.Name = "rbUseRDMORegistration";
            rbUseRDMORegistration.Size = new Size(286, 17);
            rbUseRDMORegistration.TabIndex = 15;
            rbUseRDMORegistration.TabStop = true;
            rbUseRDMORegistration.Text = "Use registration from Remote Desktop Manager Online";
            rbUseRDMORegistration.UseVisualStyleBackColor = true;
            // 
            // butRequestTrial
            // 
            butRequestTrial.AutoSize = true;
            butRequestTrial.Location = new Point(425, 50);
            butRequestTrial.Name = "butRequestTrial";
            butRequestTrial.Size = new Size(68, 13);
            butRequestTrial.TabIndex = 7;
            butRequestTrial.TabStop = true;
            butRequestTrial.Text = "Request trial";
            butRequestTrial.LinkClicked += llRequestTrial_LinkClicked;
            // 
            // lblSerial
            // 
            lblSerial.AutoSize = true;
            lblSerial.Location = new Point(119, 50);
            lblSerial.Name = "lblSerial";
            lblSerial.Size = new Size(33, 13);
            lblSerial.TabIndex = 5;
            lblSerial.Text = "Serial";
            // 
            // txtSerialTrial
            // 
            txtSerialTrial.AsciiOnly = true;
            txtSerialTrial.Location = new Point(206, 45);
            txtSerialTrial.Mask = "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            txtSerialTrial.Name = "txtSerialTrial";
            txtSerialTrial.Size = new Size(213, 21);
            txtSerialTrial.TabIndex = 6;
            // 
            // rbEnterpriseEdition
            // 
            rbEnterpriseEdition.AutoSize = true;
            rbEnterpriseEdition.Location = new Point(89, 74);
            rbEnterpriseEdition.Name = "rbEnterpriseEdition";
            rbEnterpriseEdition.Size = new Size(109, 17);
            rbEnterpriseEdition.TabIndex = 8;
            rbEnterpriseEdition.TabStop = true;
            rbEnterpriseEdition.Text = "Enterprise Edition";
            rbEnterpriseEdition.UseVisualStyleBackColor = true;
            rbEnterpriseEdition.CheckedChanged += SetControlStates;
            // 
            // rbEnterpriseEditionTrial
            // 
            rbEnterpriseEditionTrial.AutoSize = true;
            rbEnterpriseEditionTrial.Location = new Point(89, 22);
            rbEnterpriseEditionTrial.Name = "rbEnterpriseEditionTrial";
            rbEnterpriseEditionTrial.Size = new Size(130, 17);
            rbEnterpriseEditionTrial.TabIndex = 4;
            rbEnterpriseEditionTrial.TabStop = true;
            rbEnterpriseEditionTrial.Text = "Enterprise Edition trial";
            rbEnterpriseEditionTrial.UseVisualStyleBackColor = true;
            rbEnterpriseEditionTrial.CheckedChanged += SetControlStates;
            // 
            // txtSerial
            // 
            txtSerial.AsciiOnly = true;
            txtSerial.Location = new Point(206, 146);
            txtSerial.Mask = "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            txtSerial.Name = "txtSerial";
            txtSerial.Size = new Size(213, 21);
            txtSerial.TabIndex = 14;
            // 
            // lblSerial2
            // 
            lblSerial2.AutoSize = true;
            lblSerial2.Location = new Point(119, 149);
            lblSerial2.Name = "lblSerial2";
            lblSerial2.Size = new Size(33, 13);
            lblSerial2.TabIndex = 13;
            lblSerial2.Text = "Serial";
            // 
            // txtName
            // 
            txtName.Location = new Point(206, 96);
            txtName.Name = "txtName";
            txtName.Size = new Size(213, 21);
            txtName.TabIndex = 10;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new Point(119, 99);
            lblName.Name = "lblName";
            lblName.Size = new Size(34, 13);
            lblName.TabIndex = 9;
            lblName.Text = "Name";
            // 
            // freWizardHeader
            // 
            freWizardHeader.BackColor = SystemColors.ControlLightLight;
            freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            freWizardHeader.Dock = DockStyle.Top;
            freWizardHeader.Font = new Font("Tahoma", 8.25f);
            freWizardHeader.Image = Resources.DashboardRegisterVersionLarge;
            freWizardHeader.Location = new Point(0, 0);
            freWizardHeader.Name = "freWizardHeader";
            freWizardHeader.Size = new Size(623, 61);
            freWizardHeader.SubTitle = "Enter your name and registration code if required";
            freWizardHeader.TabIndex = 0;
            freWizardHeader.TabStop = false;
            freWizardHeader.Title = "Select your application edition";
            // 
            // horizontalPanel
            // 
            horizontalPanel.BackColor = Color.Transparent;
            horizontalPanel.Controls.Add(lblLicenseDate);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(butToggleStandard);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            horizontalPanel.Location = new Point(0, 402);
            horizontalPanel.Name = "horizontalPanel";
            horizontalPanel.Size = new Size(623, 38);
            horizontalPanel.TabIndex = 2;
            // 
            // lblLicenseDate
            // 
            lblLicenseDate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblLicenseDate.AutoSize = true;
            lblLicenseDate.Location = new Point(12, 12);
            lblLicenseDate.Name = "lblLicenseDate";
            lblLicenseDate.Size = new Size(0, 15);
            lblLicenseDate.TabIndex = 0;
            // 
            // tabControl
            // 
            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl.Controls.Add(tpApplication);
            tabControl.Controls.Add(tpJump);
            tabControl.Location = new Point(3, 65);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(617, 333);
            tabControl.TabIndex = 0;
            // 
            // tpApplication
            // 
            tpApplication.Controls.Add(lblEnterpriseTrialExpiration);
            tpApplication.Controls.Add(pictApplication);
            tpApplication.Controls.Add(butEdit);
            tpApplication.Controls.Add(chkKeepMeInformed);
            tpApplication.Controls.Add(txtEmail);
            tpApplication.Controls.Add(lblKeepMeInformed);
            tpApplication.Controls.Add(lblName);
            tpApplication.Controls.Add(lblEmail);
            tpApplication.Controls.Add(txtName);
            tpApplication.Controls.Add(butCreateAFreeAccount);
            tpApplication.Controls.Add(lblSerial2);
            tpApplication.Controls.Add(rbUseRDMORegistration);
            tpApplication.Controls.Add(txtSerial);
            tpApplication.Controls.Add(rbEnterpriseEditionTrial);
            tpApplication.Controls.Add(butRequestTrial);
            tpApplication.Controls.Add(rbEnterpriseEdition);
            tpApplication.Controls.Add(lblSerial);
            tpApplication.Controls.Add(txtSerialTrial);
            tpApplication.Controls.Add(txtSerialFake);
            tpApplication.Location = new Point(4, 22);
            tpApplication.Name = "tpApplication";
            tpApplication.Padding = new Padding(3);
            tpApplication.Size = new Size(609, 307);
            tpApplication.TabIndex = 0;
            tpApplication.Text = "Application";
            tpApplication.UseVisualStyleBackColor = true;
            // 
            // lblEnterpriseTrialExpiration
            // 
            lblEnterpriseTrialExpiration.AutoSize = true;
            lblEnterpriseTrialExpiration.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            lblEnterpriseTrialExpiration.Location = new Point(246, 24);
            lblEnterpriseTrialExpiration.Name = "lblEnterpriseTrialExpiration";
            lblEnterpriseTrialExpiration.Size = new Size(64, 13);
            lblEnterpriseTrialExpiration.TabIndex = 38;
            lblEnterpriseTrialExpiration.Tag = "[Value]";
            lblEnterpriseTrialExpiration.Text = "Expiration";
            lblEnterpriseTrialExpiration.Visible = false;
            // 
            // pictApplication
            // 
            pictApplication.Location = new Point(16, 16);
            pictApplication.Name = "pictApplication";
            pictApplication.Size = new Size(48, 48);
            pictApplication.TabIndex = 37;
            pictApplication.TabStop = false;
            // 
            // tpJump
            // 
            tpJump.Controls.Add(rbJumpNone);
            tpJump.Controls.Add(lblJumpTrialExpiration);
            tpJump.Controls.Add(lblSerialJumpTrial);
            tpJump.Controls.Add(txtSerialTrialJump);
            tpJump.Controls.Add(butEditJump);
            tpJump.Controls.Add(lblSerialJump);
            tpJump.Controls.Add(rbJumpTrial);
            tpJump.Controls.Add(rbJump);
            tpJump.Controls.Add(pictJump);
            tpJump.Controls.Add(txtSerialFakeJump);
            tpJump.Controls.Add(txtSerialJump);
            tpJump.Location = new Point(4, 22);
            tpJump.Name = "tpJump";
            tpJump.Padding = new Padding(3);
            tpJump.Size = new Size(609, 307);
            tpJump.TabIndex = 1;
            tpJump.Text = "Jump";
            tpJump.UseVisualStyleBackColor = true;
            // 
            // rbJumpNone
            // 
            rbJumpNone.AutoSize = true;
            rbJumpNone.Checked = true;
            rbJumpNone.Location = new Point(89, 22);
            rbJumpNone.Name = "rbJumpNone";
            rbJumpNone.Size = new Size(50, 17);
            rbJumpNone.TabIndex = 0;
            rbJumpNone.TabStop = true;
            rbJumpNone.Text = "None";
            rbJumpNone.UseVisualStyleBackColor = true;
            // 
            // lblJumpTrialExpiration
            // 
            lblJumpTrialExpiration.AutoSize = true;
            lblJumpTrialExpiration.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            lblJumpTrialExpiration.Location = new Point(246, 55);
            lblJumpTrialExpiration.Name = "lblJumpTrialExpiration";
            lblJumpTrialExpiration.Size = new Size(64, 13);
            lblJumpTrialExpiration.TabIndex = 2;
            lblJumpTrialExpiration.Tag = "[Value]";
            lblJumpTrialExpiration.Text = "Expiration";
            lblJumpTrialExpiration.Visible = false;
            // 
            // lblSerialJumpTrial
            // 
            lblSerialJumpTrial.AutoSize = true;
            lblSerialJumpTrial.Location = new Point(119, 81);
            lblSerialJumpTrial.Name = "lblSerialJumpTrial";
            lblSerialJumpTrial.Size = new Size(33, 13);
            lblSerialJumpTrial.TabIndex = 3;
            lblSerialJumpTrial.Tag = "[Value]";
            lblSerialJumpTrial.Text = "Serial";
            // 
            // txtSerialTrialJump
            // 
            txtSerialTrialJump.AsciiOnly = true;
            txtSerialTrialJump.Location = new Point(200, 78);
            txtSerialTrialJump.Mask = "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            txtSerialTrialJump.Name = "txtSerialTrialJump";
            txtSerialTrialJump.Size = new Size(213, 21);
            txtSerialTrialJump.TabIndex = 4;
            // 
            // butEditJump
            // 
            butEditJump.Image = Resources.RibbonEditSmall;
            butEditJump.Location = new Point(419, 127);
            butEditJump.Name = "butEditJump";
            butEditJump.Size = new Size(26, 24);
            butEditJump.TabIndex = 9;
            butEditJump.UseVisualStyleBackColor = true;
            butEditJump.Visible = false;
            butEditJump.Click += butEditJump_Click;
            // 
            // lblSerialJump
            // 
            lblSerialJump.AutoSize = true;
            lblSerialJump.Location = new Point(119, 133);
            lblSerialJump.Name = "lblSerialJump";
            lblSerialJump.Size = new Size(33, 13);
            lblSerialJump.TabIndex = 6;
            lblSerialJump.Tag = "[Value]";
            lblSerialJump.Text = "Serial";
            // 
            // rbJumpTrial
            // 
            rbJumpTrial.AutoSize = true;
            rbJumpTrial.Location = new Point(89, 53);
            rbJumpTrial.Name = "rbJumpTrial";
            rbJumpTrial.Size = new Size(71, 17);
            rbJumpTrial.TabIndex = 1;
            rbJumpTrial.Text = "Jump trial";
            rbJumpTrial.UseVisualStyleBackColor = true;
            rbJumpTrial.CheckedChanged += SetControlStates;
            // 
            // rbJump
            // 
            rbJump.AutoSize = true;
            rbJump.Location = new Point(89, 105);
            rbJump.Name = "rbJump";
            rbJump.Size = new Size(85, 17);
            rbJump.TabIndex = 5;
            rbJump.Text = "Jump license";
            rbJump.UseVisualStyleBackColor = true;
            rbJump.CheckedChanged += SetControlStates;
            // 
            // pictJump
            // 
            pictJump.Location = new Point(16, 16);
            pictJump.Name = "pictJump";
            pictJump.Size = new Size(48, 48);
            pictJump.TabIndex = 38;
            pictJump.TabStop = false;
            // 
            // txtSerialFakeJump
            // 
            txtSerialFakeJump.Location = new Point(200, 129);
            txtSerialFakeJump.Name = "txtSerialFakeJump";
            txtSerialFakeJump.ReadOnly = true;
            txtSerialFakeJump.Size = new Size(213, 21);
            txtSerialFakeJump.TabIndex = 8;
            txtSerialFakeJump.Text = "XXXXX-XXXXX-XXXXX-XXXXX-XXXXX";
            txtSerialFakeJump.UseSystemPasswordChar = true;
            txtSerialFakeJump.Visible = false;
            // 
            // txtSerialJump
            // 
            txtSerialJump.AsciiOnly = true;
            txtSerialJump.Location = new Point(200, 129);
            txtSerialJump.Mask = "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            txtSerialJump.Name = "txtSerialJump";
            txtSerialJump.Size = new Size(213, 21);
            txtSerialJump.TabIndex = 7;
            // 
            // FrmRegistrationOption
            // 
            AcceptButton = butOk;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = butCancel;
            ClientSize = new Size(623, 440);
            Controls.Add(tabControl);
            Controls.Add(freWizardHeader);
            Controls.Add(horizontalPanel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmRegistrationOption";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FrmRegistration";
            horizontalPanel.ResumeLayout(false);
            horizontalPanel.PerformLayout();
            tabControl.ResumeLayout(false);
            tpApplication.ResumeLayout(false);
            tpApplication.PerformLayout();
            ((ISupportInitialize)pictApplication).EndInit();
            tpJump.ResumeLayout(false);
            tpJump.PerformLayout();
            ((ISupportInitialize)pictJump).EndInit();
            ResumeLayout(false);
        }
    }
}
