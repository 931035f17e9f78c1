/*
 * Terminal-script settings frame that keeps only a file path and reads the file's lines as the
 * commands at run time. GetCommands resolves environment variables and turns any read failure into
 * an empty command list after logging and showing it. The browse button fills the path box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// A script file whose lines are sent to the terminal in order; the file is read when the
    /// script runs.
    /// </summary>
    public class FreScriptFileTerminalScriptTypeSettings : FreBaseTerminalScriptTypeSettings
    {
        #region Fields

        private Button butBrowse;
        private Label lblFileName;
        private TextBox txtFileName;

        #endregion

        #region Constructors

        public FreScriptFileTerminalScriptTypeSettings(BaseTerminalScriptTypeDescriptor terminalScriptTypeDescriptor)
            : base(terminalScriptTypeDescriptor)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// The lines of the file, or none when it cannot be read (the error is shown).
        /// </summary>
        public override string[] GetCommands()
        {
            string fileName = this.txtFileName.Text;
            // No path means no commands, with no error shown.
            if (string.IsNullOrEmpty(fileName))
            {
                return new string[0];
            }

            try
            {
                // Variables are expanded at read time, so "%TEMP%\login.txt" resolves against the
                // current environment.
                return File.ReadAllLines(Environment.ExpandEnvironmentVariables(fileName));
            }
            catch (Exception ex)
            {
                // Every exception type ends here, so callers get an empty array instead of an
                // exception.
                LogManager.LogSilentError(ex, true);
                UIManager.ShowErrorMessage(ex.Message);
                return new string[0];
            }
        }

        /// <summary>
        /// Returns the path as typed, with no variable expansion.
        /// </summary>
        public override string GetLogInfo()
        {
            return this.txtFileName.Text;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lblFileName = new Label { AutoSize = true, Location = new System.Drawing.Point(3, 8), Name = "lblFileName", Text = "Script file" };
            this.txtFileName = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top, Location = new System.Drawing.Point(80, 4), Name = "txtFileName", Size = new System.Drawing.Size(220, 21) };
            this.butBrowse = new Button { Anchor = AnchorStyles.Right | AnchorStyles.Top, Location = new System.Drawing.Point(306, 3), Name = "butBrowse", Size = new System.Drawing.Size(30, 23), Text = "..." };
            this.butBrowse.Click += this.ButBrowseClick;
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.butBrowse);
            this.Name = "FreScriptFileTerminalScriptTypeSettings";
            this.Size = new System.Drawing.Size(340, 60);
        }

        /// <summary>
        /// The dialog opens on the current path; cancelling leaves the text as it was.
        /// </summary>
        private void ButBrowseClick(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.FileName = this.txtFileName.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtFileName.Text = dialog.FileName;
                }
            }
        }

        #endregion
    }
}
