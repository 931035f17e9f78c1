/*
 * Shows the name of a connection as the window title and header title, with the given message as
 * the subtitle. Below the header it stacks read-only rows for user name, domain and password, then
 * fits the height to them. The constructor needs DoInitializeComponent to have run first, because
 * it uses the header and the starting row position that method sets.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shows the credentials of an entry (user name, domain and password in clear) in a small
    /// window, with the message the entry shows when it opens.
    /// </summary>
    public class FrmViewPassword : FrmBorder
    {
        #region Fields

        private Button butClose;
        private FreWizardHeader freWizardHeader;
        private HorizontalPanel horizontalPanel;
        /// <summary>
        /// Y position of the next row. It starts 12 pixels below the header and grows by 28 for
        /// each row.
        /// </summary>
        private int nextTop;

        #endregion Fields

        #region Constructors

        public FrmViewPassword(Connection connection, string userName, string domain, string password, string message)
        {
            // With a null connection the title and the header are left empty.
            Text = connection == null ? string.Empty : connection.Name;
            this.freWizardHeader.Title = Text;
            this.freWizardHeader.SubTitle = message;

            AddRow("txtUserName", "User name", userName);
            AddRow("txtDomain", "Domain", domain);
            AddRow("txtPassword", "Password", password);
            // The height fits the rows: with a 60-pixel header, nextTop is 72 + 3 × 28 = 156, so
            // the client height becomes 156 + 40 + 8 = 204.
            ClientSize = new Size(ClientSize.Width, this.nextTop + this.horizontalPanel.Height + 8);
        }

        #endregion Constructors

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.freWizardHeader = new FreWizardHeader();
            this.horizontalPanel = new HorizontalPanel();
            this.butClose = new Button();
            SuspendLayout();

            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Name = "freWizardHeader";

            this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butClose.DialogResult = DialogResult.Cancel;
            this.butClose.Location = new Point(317, 8);
            this.butClose.Name = "butClose";
            this.butClose.Size = new Size(75, 23);
            this.butClose.Text = "Close";
            this.butClose.Click += (sender, e) => Close();

            this.horizontalPanel.Controls.Add(this.butClose);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(404, 40);

            CancelButton = this.butClose;
            ClientSize = new Size(404, 200);
            Controls.Add(this.horizontalPanel);
            Controls.Add(this.freWizardHeader);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmViewPassword";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);

            this.nextTop = this.freWizardHeader.Height + 12;
        }

        /// <summary>
        /// name must start with a three-character prefix, because the label name is "lbl" plus the
        /// rest of it: "txtDomain" gives "lblDomain". A name shorter than three characters throws.
        /// </summary>
        private void AddRow(string name, string text, string value)
        {
            Label label = new Label();
            label.AutoSize = true;
            // The label sits 3 pixels below the top of its text box.
            label.Location = new Point(12, this.nextTop + 3);
            label.Name = "lbl" + name.Substring(3);
            label.Text = text;

            TextBox textBox = new TextBox();
            textBox.Location = new Point(130, this.nextTop);
            textBox.Name = name;
            textBox.ReadOnly = true;
            textBox.Size = new Size(262, 21);
            textBox.Tag = "[Value]";
            // A null value is shown as an empty box.
            textBox.Text = value ?? string.Empty;

            Controls.Add(label);
            Controls.Add(textBox);
            this.nextTop += 28;
        }

        #endregion Methods
    }
}
