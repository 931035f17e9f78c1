/*
 * Edits the name and description of one GroupInfo. The constructor copies the group's values into
 * the text boxes, and SetControlStates keeps OK disabled while the trimmed name is empty.
 * OnFormClosing writes the values back into the same object only when the dialog closes with OK,
 * so Cancel leaves the group untouched.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Edits the name and description of a security group. OK needs a name and writes both back
    /// into the group's row.
    /// </summary>
    public class FrmGroupInfo : FrmPromptBase
    {
        private readonly GroupInfo groupInfo;
        private TextBox txtDescription;
        private TextBox txtName;

        public FrmGroupInfo(GroupInfo groupInfo)
        {
            this.groupInfo = groupInfo;
            this.txtName.Text = groupInfo.Name;
            this.txtDescription.Text = groupInfo.Description;
            this.SetControlStates();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtName = AddTextField("txtName", "Name");
            this.txtDescription = AddTextField("txtDescription", "Description");
            this.txtDescription.Multiline = true;
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Height = 80;
            this.txtName.TextChanged += (sender, e) => this.SetControlStates();
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + 60);
            Name = "FrmGroupInfo";
            Text = "Security Group";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The name is stored trimmed, while the description is stored exactly as typed.
            if (DialogResult == DialogResult.OK)
            {
                this.groupInfo.Name = this.txtName.Text.Trim();
                this.groupInfo.Description = this.txtDescription.Text;
            }
        }

        private void SetControlStates()
        {
            // A name made only of spaces counts as empty and keeps OK disabled.
            OkButton.Enabled = this.txtName.Text.Trim().Length > 0;
        }
    }
}
