/*
 * Dialog that edits one custom variable. LoadOptionVariable fills the fields and sets the list
 * used for the uniqueness check. On OK the trimmed name is compared with that list, ignoring case
 * and skipping the variable being edited. A failing check shows an error and keeps the dialog
 * open; a passing one stores a fresh OptionVariable.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Edits the name and value of a custom variable. OK needs a name that no other variable of
    /// the reference list uses; OptionVariable is then a new variable with the entered values.
    /// </summary>
    public class FrmCustomVariableOptionEditor : FrmPromptBase
    {
        private OptionVariable original;
        private OptionVariable[] referenceOptionVariables;
        private TextBox txtName;
        private TextBox txtValue;

        public OptionVariable OptionVariable { get; private set; }

        public void LoadOptionVariable(OptionVariable variable, OptionVariable[] referenceOptionVariables)
        {
            this.original = variable;
            // A null list becomes empty, so then only a blank name is refused.
            this.referenceOptionVariables = referenceOptionVariables ?? new OptionVariable[0];
            if (variable != null)
            {
                this.txtName.Text = variable.Name;
                this.txtValue.Text = variable.Value;
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtName = AddTextField("txtName", "Name");
            this.txtValue = AddTextField("txtValue", "Value");
            Name = "FrmCustomVariableOptionEditor";
            Text = "Custom Variable";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            string name = this.txtName.Text.Trim();
            // The edited variable is skipped by reference, so renaming "Path" to "PATH" passes,
            // while "path" is refused when another entry named "Path" exists.
            bool exists = this.referenceOptionVariables != null && this.referenceOptionVariables.Any(v => v != null && v != this.original && string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrEmpty(name) || exists)
            {
                UIManager.ShowErrorMessage(exists ? string.Format("The variable {0} already exists.", name) : "The name is required.");
                this.txtName.Focus();
                // Cancelling the close keeps the dialog open with focus on the name, and
                // OptionVariable stays unset.
                e.Cancel = true;
                return;
            }

            // A new object leaves the original unchanged; the value is kept as typed, without
            // trimming.
            this.OptionVariable = new OptionVariable { Name = name, Value = this.txtValue.Text };
        }
    }
}
