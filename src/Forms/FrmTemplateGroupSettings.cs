/*
 * Prompt with name and description fields for a template group Connection. The constructor fills
 * the fields from the group. OnFormClosing writes them back only when the dialog closes with OK
 * and the name is not blank.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Names a template group (a template made of several entries) before it is saved; OK writes
    /// the name and description into the group.
    /// </summary>
    public class FrmTemplateGroupSettings : FrmPromptBase
    {
        private readonly Connection templateGroup;
        private TextBox txtDescription;
        private TextBox txtName;

        /// <summary>
        /// The text boxes must already exist here, since DoInitializeComponent creates them.
        /// </summary>
        public FrmTemplateGroupSettings(Connection templateGroup)
        {
            this.templateGroup = templateGroup;
            this.txtName.Text = templateGroup.TemplateName;
            this.txtDescription.Text = templateGroup.Description;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtName = AddTextField("txtName", "Template name");
            this.txtDescription = AddTextField("txtDescription", "Description");
            Name = "FrmTemplateGroupSettings";
            Text = "Template Group";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Cancel, or any result other than OK, closes without changing the group.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            string name = this.txtName.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                UIManager.ShowValidationMessage("The name is required.", this.txtName);
                // Cancelling the close keeps the dialog open, so OK never returns while the name
                // is blank.
                e.Cancel = true;
                return;
            }

            // The trimmed name becomes both the entry name and the template name.
            this.templateGroup.Name = name;
            this.templateGroup.TemplateName = name;
            this.templateGroup.Description = this.txtDescription.Text.Trim();
        }
    }
}
