/*
 * Shows the image given to the constructor in a white picture box that fills the tab; zoom mode
 * scales it to fit while keeping its proportions.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Shows an image document, scaled to the tab and centred.
    /// </summary>
    public class FreEmbeddedImage : FreEmbeddedView
    {
        #region Fields

        private PictureBox picImage;

        #endregion

        #region Constructors

        public FreEmbeddedImage(EmbededConnectionResult connectionResult, Image image)
            : base(connectionResult)
        {
            this.picImage.Image = image;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The view disposes the image it was given, so the caller must not use or dispose that
        /// image once the view is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.picImage.Image != null)
            {
                this.picImage.Image.Dispose();
                this.picImage.Image = null;
            }

            base.Dispose(disposing);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.picImage = new PictureBox { BackColor = Color.White, Dock = DockStyle.Fill, Name = "picImage", SizeMode = PictureBoxSizeMode.Zoom };
            this.Controls.Add(this.picImage);
            this.Name = "FreEmbeddedImage";
        }

        #endregion
    }
}
