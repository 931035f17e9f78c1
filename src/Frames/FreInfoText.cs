/*
 * Shows an information icon docked on the left with a label filling the rest of the width. Text
 * and ForeColor are passed through to the label, so setting them on this control restyles the
 * note.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Information note of a dialog: an information icon beside a wrapped text.
    /// </summary>
    public class FreInfoText : FreBase
    {
        #region Fields

        private Label lblText;
        private PictureBox pbIcon;

        #endregion Fields

        #region Properties

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                // The label's color is set directly, so a change here reaches the text at once.
                this.lblText.ForeColor = value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public override string Text
        {
            // The text is kept only in the label; the control's own base Text is never set.
            get { return this.lblText.Text; }
            set { this.lblText.Text = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// WinForms docks the last-added control first, so pbIcon (added after lblText) takes the
        /// left edge and lblText fills the space that remains.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            this.pbIcon = new PictureBox();
            this.lblText = new Label();
            SuspendLayout();

            this.pbIcon.Dock = DockStyle.Left;
            this.pbIcon.Image = SystemIcons.Information.ToBitmap();
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new Size(20, 20);
            this.pbIcon.SizeMode = PictureBoxSizeMode.Zoom;

            this.lblText.Dock = DockStyle.Fill;
            this.lblText.Name = "lblText";
            this.lblText.Padding = new Padding(4, 2, 0, 0);

            Controls.Add(this.lblText);
            Controls.Add(this.pbIcon);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
