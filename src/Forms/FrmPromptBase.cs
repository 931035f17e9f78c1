/*
 * Base dialog whose DoInitializeComponent sets up a fixed dialog holding only the OK/Cancel panel
 * docked at the bottom. Subclasses call it first, then add rows with AddTextField,
 * AddPasswordField or AddCheckBox. Each row is placed at nextTop, which then moves down by
 * RowHeight, so rows appear top to bottom in the order they are added.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Base of the small dialogs that ask for a few values (user name, password, key...): fields
    /// are added as labelled rows above the OK and Cancel buttons.
    /// </summary>
    public class FrmPromptBase : FrmBasePassword
    {
        #region Constants

        private const int FieldLeft = 130;
        private const int RowHeight = 28;

        #endregion Constants

        #region Fields

        private Button butCancel;
        private Button butOk;
        private HorizontalPanel horizontalPanel;
        /// <summary>
        /// Top of the next row; it starts 12 pixels below the top of the client area.
        /// </summary>
        private int nextTop = 12;

        #endregion Fields

        #region Properties

        protected Button OkButton
        {
            get { return this.butOk; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Unlike a text field, a checkbox row has no label and leaves ClientSize as it is.
        /// </summary>
        protected CheckBox AddCheckBox(string name, string text)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.AutoSize = true;
            checkBox.Location = new Point(FieldLeft, this.nextTop);
            checkBox.Name = name;
            checkBox.Text = text;
            Controls.Add(checkBox);
            this.nextTop += RowHeight;
            return checkBox;
        }

        protected PasswordTextBox AddPasswordField(string name, string text)
        {
            PasswordTextBox textBox = new PasswordTextBox();
            AddField(name, text, textBox);
            return textBox;
        }

        protected TextBox AddTextField(string name, string text)
        {
            TextBox textBox = new TextBox();
            AddField(name, text, textBox);
            return textBox;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();

            this.butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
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

            AcceptButton = this.butOk;
            CancelButton = this.butCancel;
            ClientSize = new Size(404, 60);
            Controls.Add(this.horizontalPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void AddField(string name, string text, TextBox textBox)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, this.nextTop + 3);
            // Drops the first three characters of the name, so "txtPassword" gives "lblPassword";
            // names need at least three characters.
            label.Name = "lbl" + name.Substring(3);
            label.Text = text;

            textBox.Location = new Point(FieldLeft, this.nextTop);
            textBox.Name = name;
            textBox.Size = new Size(260, 21);
            textBox.Tag = "[Value]";

            Controls.Add(label);
            Controls.Add(textBox);
            this.nextTop += RowHeight;
            // The height follows the last row plus room for the button panel: one field leaves
            // nextTop at 40, giving a client height of 92.
            ClientSize = new Size(ClientSize.Width, this.nextTop + 52);
        }

        #endregion Methods
    }
}
