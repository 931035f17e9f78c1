/*
 * Base of the choice dialogs: subclasses call AddChoice after this layout to add buttons, and read
 * Choice once the dialog closes. The image box stays hidden until MessageImage gets an image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Base of the message dialogs: a message (with an image) above a row of buttons; each
    /// button closes the dialog with its result and records the choice it stands for.
    /// </summary>
    public class FrmChoiceMessage : FrmMessageBase
    {
        #region Fields

        private FlowLayoutPanel flpButtons;
        private HorizontalPanel horizontalPanel;
        private Label lblMessage;
        private PictureBox pbImage;

        #endregion Fields

        #region Properties

        protected Image MessageImage
        {
            get { return this.pbImage.Image; }
            set
            {
                this.pbImage.Image = value;
                // A null image hides the box, so only the text shows.
                this.pbImage.Visible = value != null;
            }
        }

        protected string MessageText
        {
            get { return this.lblMessage.Text; }
            set { this.lblMessage.Text = value; }
        }

        /// <summary>
        /// The choice of the button that closed the dialog.
        /// </summary>
        protected object Choice { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Adds a button (buttons are laid out from the right, in the order added).
        /// </summary>
        protected Button AddChoice(string name, string text, DialogResult result, object choice)
        {
            Button button = new Button();
            button.AutoSize = true;
            button.DialogResult = result;
            button.MinimumSize = new Size(75, 23);
            button.Name = name;
            button.Text = text;
            // Choice is set on Click, before the button's DialogResult closes the modal dialog; a
            // close without a button press leaves Choice unset, so null.
            button.Click += (sender, e) => Choice = choice;
            this.flpButtons.Controls.Add(button);

            // A Cancel button becomes CancelButton; the first other button becomes AcceptButton
            // unless one is already set, so a subclass that wants a later button as the default
            // assigns AcceptButton itself.
            if (result == DialogResult.Cancel)
            {
                CancelButton = button;
            }
            else if (AcceptButton == null)
            {
                AcceptButton = button;
            }

            return button;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.pbImage = new PictureBox();
            this.lblMessage = new Label();
            this.horizontalPanel = new HorizontalPanel();
            this.flpButtons = new FlowLayoutPanel();
            SuspendLayout();

            this.pbImage.Location = new Point(12, 12);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new Size(48, 48);
            this.pbImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbImage.Visible = false;

            this.lblMessage.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.lblMessage.Location = new Point(70, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(368, 90);
            this.lblMessage.Tag = "[Value]";

            this.flpButtons.Dock = DockStyle.Fill;
            this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Padding = new Padding(6);

            this.horizontalPanel.Controls.Add(this.flpButtons);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(450, 44);

            ClientSize = new Size(450, 160);
            Controls.Add(this.pbImage);
            Controls.Add(this.lblMessage);
            Controls.Add(this.horizontalPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = DefaultFormTitle;
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
