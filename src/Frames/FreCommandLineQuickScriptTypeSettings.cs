/*
 * Edits a command line quick script with a multiline box for the commands and two check boxes for
 * how the console starts. CanSaveFromControls must pass before GetMessage is used, since
 * GetMessage packs the box's text and both flags into a quick script JumpMessage without checking
 * anything. The text is sent exactly as typed and is not trimmed.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Edits a command line (cmd.exe) quick script: the commands the agent runs and how the
    /// console starts.
    /// </summary>
    public class FreCommandLineQuickScriptTypeSettings : FreBaseQuickScriptTypeSettings
    {
        #region Fields

        private CheckBox chkKeepOpen;
        private CheckBox chkRunAsAdministrator;
        private Label lblScript;
        private FlowLayoutPanel pnlFlags;
        private TextBox txtScript;

        #endregion

        #region Constructors

        public FreCommandLineQuickScriptTypeSettings(BaseQuickScriptTypeDescriptor quickScriptTypeDescriptor)
            : base(quickScriptTypeDescriptor)
        {
        }

        #endregion

        #region Methods

        public override bool CanSaveFromControls()
        {
            // Trim is used only for this check, so a script of spaces or blank lines is refused,
            // while a valid script keeps its surrounding whitespace in GetMessage.
            if (string.IsNullOrEmpty(this.txtScript.Text.Trim()))
            {
                UIManager.ShowErrorMessage("The command line is required.");
                // Focus goes back to the box so the missing commands can be typed at once.
                this.txtScript.Focus();
                return false;
            }

            return true;
        }

        public override JumpMessage GetMessage()
        {
            // UseDefaultWorkingDirectory is always true, because the frame has no control for
            // choosing a working directory.
            return new JumpMessage
                {
                    Type = JumpMessageType.QuickScript,
                    QuickScript = new QuickScriptMessage
                        {
                            Type = QuickScriptMessage.QuickScriptMessageType.CommandLine,
                            CommandLine = this.txtScript.Text,
                            KeepOpen = this.chkKeepOpen.Checked,
                            RunAsAdministrator = this.chkRunAsAdministrator.Checked,
                            UseDefaultWorkingDirectory = true
                        }
                };
        }

        /// <summary>
        /// The Fill text box is added before the bottom panel and the top label, so it is docked
        /// last and takes the space those two leave.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lblScript = new Label { AutoSize = true, Dock = DockStyle.Top, Name = "lblScript", Text = "Commands" };
            this.txtScript = new TextBox
                {
                    AcceptsReturn = true,
                    Dock = DockStyle.Fill,
                    Multiline = true,
                    Name = "txtScript",
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false
                };
            this.pnlFlags = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom, Name = "pnlFlags" };
            this.chkKeepOpen = new CheckBox { AutoSize = true, Name = "chkKeepOpen", Text = "Keep open" };
            this.chkRunAsAdministrator = new CheckBox { AutoSize = true, Name = "chkRunAsAdministrator", Text = "Run as administrator" };
            this.pnlFlags.Controls.AddRange(new Control[] { this.chkKeepOpen, this.chkRunAsAdministrator });
            this.Controls.Add(this.txtScript);
            this.Controls.Add(this.pnlFlags);
            this.Controls.Add(this.lblScript);
            this.Name = "FreCommandLineQuickScriptTypeSettings";
        }

        #endregion
    }
}
