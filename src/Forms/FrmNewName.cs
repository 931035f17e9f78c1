/*
 * Single-field dialog that returns one line of text. HeaderTitle sets the window caption and Label
 * sets the caption beside the box. Subclasses can supply a different text box through
 * CreateTextBox, which InitializeComponent calls before positioning it.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for one line of text (a name), under a title the caller sets.
    /// </summary>
    public class FrmNewName : FrmBase
    {
        #region Fields

        /// <summary>
        /// Protected so that subclasses overriding CreateTextBox can reach the box they supplied.
        /// </summary>
        protected TextBox txtValue;

        private Button butCancel;
        private Button butOk;
        private HorizontalPanel horizontalPanel;
        private Label lblValue;

        #endregion

        #region Properties

        public string HeaderTitle
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string Label
        {
            get { return this.lblValue.Text; }
            set { this.lblValue.Text = value; }
        }

        public string TextValue
        {
            get { return this.txtValue.Text; }
            set { this.txtValue.Text = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hook for a TextBox subtype. Whatever it returns gets its position, size, name and tab
        /// index from InitializeComponent.
        /// </summary>
        protected virtual TextBox CreateTextBox()
        {
            return new TextBox();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // A preset TextValue is highlighted, so typing replaces it while an arrow key keeps it
            // for editing.
            this.txtValue.Focus();
            this.txtValue.SelectAll();
        }

        private void InitializeComponent()
        {
            this.lblValue = new Label();
            this.txtValue = this.CreateTextBox();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();

            this.lblValue.AutoSize = true;
            this.lblValue.Location = new Point(16, 19);
            this.lblValue.Name = "lblValue";
            this.lblValue.Text = "Name";
            this.txtValue.Location = new Point(106, 15);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(280, 21);
            this.txtValue.TabIndex = 0;

            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(224, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(80, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(310, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(80, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(400, 38);
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);

            this.AcceptButton = this.butOk;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(400, 92);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNewName";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
