/*
 * Editor for a PowerShell quick script: a multiline script box above three start flags.
 * CanSaveFromControls must pass before GetMessage turns the controls into a QuickScript jump
 * message.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Edits a PowerShell quick script: the script the agent runs and how PowerShell starts.
    /// </summary>
    public class FrePowerShellQuickScriptTypeSettings : FreBaseQuickScriptTypeSettings
    {
        #region Fields

        private Label lblScript;
        private TextBox txtScript;
        private FlowLayoutPanel pnlFlags;
        private CheckBox chkNoProfile;
        private CheckBox chkKeepOpen;
        private CheckBox chkRunAsAdministrator;

        #endregion

        #region Constructors

        public FrePowerShellQuickScriptTypeSettings(BaseQuickScriptTypeDescriptor quickScriptTypeDescriptor)
            : base(quickScriptTypeDescriptor)
        {
        }

        #endregion

        #region Methods

        public override bool CanSaveFromControls()
        {
            // Trimming rejects a script made only of spaces or line breaks. GetMessage still sends
            // the untrimmed text.
            if (string.IsNullOrEmpty(this.txtScript.Text.Trim()))
            {
                UIManager.ShowErrorMessage("The script is required.");
                this.txtScript.Focus();
                return false;
            }

            return true;
        }

        public override JumpMessage GetMessage()
        {
            // The working directory never comes from the controls, because
            // UseDefaultWorkingDirectory is always true. Each check box maps straight to its flag.
            return new JumpMessage
                {
                    Type = JumpMessageType.QuickScript,
                    QuickScript = new QuickScriptMessage
                        {
                            Type = QuickScriptMessage.QuickScriptMessageType.PowerShell,
                            CommandLine = this.txtScript.Text,
                            NoProfile = this.chkNoProfile.Checked,
                            KeepOpen = this.chkKeepOpen.Checked,
                            RunAsAdministrator = this.chkRunAsAdministrator.Checked,
                            UseDefaultWorkingDirectory = true
                        }
                };
        }

        /// <summary>
        /// Docked controls are laid out in reverse order of addition. The label therefore takes the
        /// top and the flag panel the bottom, and the script box, added first, fills the space left
        /// between them.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lblScript = new Label { AutoSize = true, Dock = DockStyle.Top, Name = "lblScript", Text = "Script" };
            this.txtScript = new TextBox
                {
                    AcceptsReturn = true,
                    AcceptsTab = true,
                    Dock = DockStyle.Fill,
                    Multiline = true,
                    Name = "txtScript",
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false
                };
            this.pnlFlags = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom, Name = "pnlFlags" };
            this.chkNoProfile = new CheckBox { AutoSize = true, Name = "chkNoProfile", Text = "No profile" };
            this.chkKeepOpen = new CheckBox { AutoSize = true, Name = "chkKeepOpen", Text = "Keep open" };
            this.chkRunAsAdministrator = new CheckBox { AutoSize = true, Name = "chkRunAsAdministrator", Text = "Run as administrator" };
            this.pnlFlags.Controls.AddRange(new Control[] { this.chkNoProfile, this.chkKeepOpen, this.chkRunAsAdministrator });
            this.Controls.Add(this.txtScript);
            this.Controls.Add(this.pnlFlags);
            this.Controls.Add(this.lblScript);
            this.Name = "FrePowerShellQuickScriptTypeSettings";
        }

        #endregion
    }
}
