/*
 * Settings frame for a Run quick script, turning the typed program, arguments, folder and
 * elevation flag into a QuickScript JumpMessage. CanSaveFromControls is the gate that rejects a
 * blank program. GetMessage then packages the control values.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Edits a Run quick script: the program the agent starts, its arguments and folder.
    /// </summary>
    public class FreRunQuickScriptTypeSettings : FreBaseQuickScriptTypeSettings
    {
        #region Fields

        private TableLayoutPanel tblSettings;
        private TextBox txtCommandLine;
        private TextBox txtArguments;
        private TextBox txtWorkingDirectory;
        private CheckBox chkRunAsAdministrator;

        #endregion

        #region Constructors

        public FreRunQuickScriptTypeSettings(BaseQuickScriptTypeDescriptor quickScriptTypeDescriptor)
            : base(quickScriptTypeDescriptor)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Trimming first means a program made only of spaces is rejected as well; focus returns to
        /// the box so the user can correct it.
        /// </summary>
        public override bool CanSaveFromControls()
        {
            if (string.IsNullOrEmpty(this.txtCommandLine.Text.Trim()))
            {
                UIManager.ShowErrorMessage("The program to run is required.");
                this.txtCommandLine.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the program is trimmed; arguments and folder are sent as typed.
        /// UseDefaultWorkingDirectory is true only for a truly empty folder, so "  " counts as a
        /// given folder.
        /// </summary>
        public override JumpMessage GetMessage()
        {
            return new JumpMessage
                {
                    Type = JumpMessageType.QuickScript,
                    QuickScript = new QuickScriptMessage
                        {
                            Type = QuickScriptMessage.QuickScriptMessageType.Run,
                            CommandLine = this.txtCommandLine.Text.Trim(),
                            Arguments = this.txtArguments.Text,
                            WorkingDirectory = this.txtWorkingDirectory.Text,
                            UseDefaultWorkingDirectory = string.IsNullOrEmpty(this.txtWorkingDirectory.Text),
                            RunAsAdministrator = this.chkRunAsAdministrator.Checked
                        }
                };
        }

        /// <summary>
        /// The check box has no caption cell; it takes column 1 of the next free row, and the
        /// post-increment both places it at the current RowCount and reserves that row.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tblSettings = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Name = "tblSettings" };
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.txtCommandLine = this.AddRow("Program", "txtCommandLine");
            this.txtArguments = this.AddRow("Arguments", "txtArguments");
            this.txtWorkingDirectory = this.AddRow("Working directory", "txtWorkingDirectory");
            this.chkRunAsAdministrator = new CheckBox { AutoSize = true, Name = "chkRunAsAdministrator", Text = "Run as administrator" };
            this.tblSettings.Controls.Add(this.chkRunAsAdministrator, 1, this.tblSettings.RowCount++);
            this.Controls.Add(this.tblSettings);
            this.Name = "FreRunQuickScriptTypeSettings";
        }

        /// <summary>
        /// The label name swaps the first three characters of name for "lbl", e.g. "txtArguments"
        /// gives "lblArguments", so name needs at least three characters. Both cells use the
        /// current RowCount before it is advanced.
        /// </summary>
        private TextBox AddRow(string caption, string name)
        {
            var label = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbl" + name.Substring(3), Text = caption };
            var textBox = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Name = name };
            this.tblSettings.Controls.Add(label, 0, this.tblSettings.RowCount);
            this.tblSettings.Controls.Add(textBox, 1, this.tblSettings.RowCount);
            this.tblSettings.RowCount++;
            return textBox;
        }

        #endregion
    }
}
