/*
 * Fills a checked list with every data entry template, sorted by name, above a user name field, a
 * password field and OK/Cancel buttons. Controls are built in InitializeComponent, which runs from
 * DoInitializeComponent while the base constructor is running. OK starts disabled and is enabled
 * only while at least one template is checked. After the dialog, Templates gives the checked
 * templates in list order, and UserName and Password give the typed values.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Adds several web data entries at once: the checked templates each become an entry with
    /// the same user name and password.
    /// </summary>
    public class FrmBatchAddDataEntries : FrmBorder
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private CheckedListBox clbTemplates;
        private HorizontalPanel horizontalPanel;
        private Label lblPassword;
        private Label lblUserName;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        #endregion

        #region Properties

        public string Password
        {
            get { return this.txtPassword.Password; }
        }

        public DataEntryTemplate[] Templates
        {
            // CheckedItems follows list order, so the templates come back sorted by name.
            get { return this.clbTemplates.CheckedItems.Cast<TemplateItem>().Select(item => item.Template).ToArray(); }
        }

        public string UserName
        {
            get { return this.txtUserName.Text; }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();

            foreach (DataEntryTemplate template in DataEntryConnectionTypeManager.Templates.OrderBy(t => t.Name))
            {
                this.clbTemplates.Items.Add(new TemplateItem(template));
            }
        }

        private void clbTemplates_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before CheckedItems changes, so the count is corrected by the new
            // state. For example, with one item checked, unchecking it gives 1 - 1 = 0, which
            // disables OK.
            this.butOk.Enabled = this.clbTemplates.CheckedItems.Count + (e.NewValue == CheckState.Checked ? 1 : -1) > 0;
        }

        private void InitializeComponent()
        {
            this.clbTemplates = new CheckedListBox();
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new PasswordTextBox();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.SuspendLayout();

            this.clbTemplates.CheckOnClick = true;
            this.clbTemplates.Location = new Point(12, 12);
            this.clbTemplates.Name = "clbTemplates";
            this.clbTemplates.Size = new Size(380, 260);
            this.clbTemplates.ItemCheck += new ItemCheckEventHandler(this.clbTemplates_ItemCheck);
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(12, 285);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User name";
            this.txtUserName.Location = new Point(130, 282);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(262, 21);
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(12, 313);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password";
            this.txtPassword.Location = new Point(130, 310);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(262, 21);

            this.butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Enabled = false;
            this.butOk.Location = new Point(236, 8);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 23);
            this.butOk.Text = "OK";
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(317, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 23);
            this.butCancel.Text = "Cancel";
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(404, 40);

            this.AcceptButton = this.butOk;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(404, 384);
            this.Controls.AddRange(new Control[] { this.clbTemplates, this.lblUserName, this.txtUserName, this.lblPassword, this.txtPassword, this.horizontalPanel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBatchAddDataEntries";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Batch Add Data Entries";
            this.ResumeLayout(false);
        }

        #endregion

        #region Nested type: TemplateItem

        /// <summary>
        /// Wraps a template so the list shows its Name through ToString while still holding the
        /// template itself.
        /// </summary>
        private sealed class TemplateItem
        {
            public TemplateItem(DataEntryTemplate template)
            {
                this.Template = template;
            }

            public DataEntryTemplate Template { get; private set; }

            public override string ToString()
            {
                return this.Template.Name;
            }
        }

        #endregion
    }
}
