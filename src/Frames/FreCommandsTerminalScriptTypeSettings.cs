/*
 * Lets commands be typed one per line and hands them back as the ordered command list of the
 * terminal script and as its log text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Commands typed in place, one a line, sent to the terminal in order.
    /// </summary>
    public class FreCommandsTerminalScriptTypeSettings : FreBaseTerminalScriptTypeSettings
    {
        #region Fields

        private Label lblCommands;
        private TextBox txtCommands;

        #endregion

        #region Constructors

        public FreCommandsTerminalScriptTypeSettings(BaseTerminalScriptTypeDescriptor terminalScriptTypeDescriptor)
            : base(terminalScriptTypeDescriptor)
        {
        }

        #endregion

        #region Methods

        public override string[] GetCommands()
        {
            // Only empty lines are dropped and whitespace-only lines are kept, so the lines "dir",
            // "", "ls" give two commands.
            return this.txtCommands.Lines.Where(line => !string.IsNullOrEmpty(line)).ToArray();
        }

        public override string GetLogInfo()
        {
            // The log shows the same filtered commands, one per line, instead of the base text of
            // the descriptor.
            return string.Join(Environment.NewLine, this.GetCommands());
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lblCommands = new Label { AutoSize = true, Dock = DockStyle.Top, Name = "lblCommands", Text = "Commands (one per line)" };
            this.txtCommands = new TextBox
                {
                    AcceptsReturn = true,
                    Dock = DockStyle.Fill,
                    Multiline = true,
                    Name = "txtCommands",
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false
                };
            this.Controls.Add(this.txtCommands);
            this.Controls.Add(this.lblCommands);
            this.Name = "FreCommandsTerminalScriptTypeSettings";
        }

        #endregion
    }
}
