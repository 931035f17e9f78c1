/*
 * Describes the Image document type. Files matching the bmp, gif, jpg, jpeg, png, tif and tiff
 * filter open with it, either embedded in an EmbeddedImageDocumentConnector or through a plain
 * DocumentConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Image document type; files matching its filter open with it.
    /// </summary>
    public class ImageDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public ImageDocumentTypeDescriptor()
            : base("Image", DocumentConnectionType.Image, Resources.DocumentImageSmall, Resources.DocumentImageLarge)
        {
        }

        public override string Filter
        {
            get { return "Images (*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff"; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        /// <summary>
        /// IsEmbeddedMode, from the base class, chooses between the two. The cast gives both
        /// branches of the conditional the common type BaseConnector.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return this.IsEmbeddedMode(connection, openConnectionMode) ? (BaseConnector)new EmbeddedImageDocumentConnector() : new DocumentConnector();
        }
    }
}
