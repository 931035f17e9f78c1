/*
 * Lets the user pick a typing macro with a button and turns it into terminal commands. The picked
 * macro's after-connection typing text becomes the single command, or there are no commands.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// A typing macro entry whose keystrokes are sent to the terminal.
    /// </summary>
    public class FreTypingMacroTerminalScriptTypeSettings : FreBaseTerminalScriptTypeSettings
    {
        #region Fields

        private Button butSelect;
        private Label lblMacro;
        private Connection macro;
        private TextBox txtMacro;

        #endregion

        #region Constructors

        public FreTypingMacroTerminalScriptTypeSettings(BaseTerminalScriptTypeDescriptor terminalScriptTypeDescriptor)
            : base(terminalScriptTypeDescriptor)
        {
        }

        #endregion

        #region Methods

        public override string[] GetCommands()
        {
            // No macro chosen, or a macro with empty typing text, yields an empty array rather
            // than null.
            if (this.macro == null || string.IsNullOrEmpty(this.macro.Events.AfterConnectionTypingMacro))
            {
                return new string[0];
            }

            return new[] { this.macro.Events.AfterConnectionTypingMacro };
        }

        public override string GetLogInfo()
        {
            return this.macro == null ? base.GetLogInfo() : this.macro.Name;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lblMacro = new Label { AutoSize = true, Location = new System.Drawing.Point(3, 8), Name = "lblMacro", Text = "Typing macro" };
            this.txtMacro = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top, Location = new System.Drawing.Point(80, 4), Name = "txtMacro", ReadOnly = true, Size = new System.Drawing.Size(220, 21) };
            this.butSelect = new Button { Anchor = AnchorStyles.Right | AnchorStyles.Top, Location = new System.Drawing.Point(306, 3), Name = "butSelect", Size = new System.Drawing.Size(30, 23), Text = "..." };
            this.butSelect.Click += this.ButSelectClick;
            this.Controls.Add(this.lblMacro);
            this.Controls.Add(this.txtMacro);
            this.Controls.Add(this.butSelect);
            this.Name = "FreTypingMacroTerminalScriptTypeSettings";
            this.Size = new System.Drawing.Size(340, 60);
        }

        private void ButSelectClick(object sender, EventArgs e)
        {
            // Guid.Empty means nothing was picked, so the previous macro is kept.
            Guid id = TerminalScriptManager.SelectTypingMacro();
            if (id == Guid.Empty)
            {
                return;
            }

            // An id not found among the macros sets macro to null. That empties the text box and
            // makes GetCommands return no commands.
            this.macro = ConnectionManager.Macros.FirstOrDefault(c => c.ID == id);
            this.txtMacro.Text = this.macro == null ? string.Empty : this.macro.Name;
        }

        #endregion
    }
}
