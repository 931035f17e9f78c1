/*
 * Two embedded connectors turn a stored document into a viewer frame. The image connector exports
 * the document to a file and loads it as an Image. The text connector exports raw bytes into a
 * text frame that also keeps the connection for editing. Each returns null instead of a frame when
 * its export yields nothing or fails.
 */
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.AddOn.TextAddOn;
using System.IO;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedImageDocumentConnector : EmbeddedConnector
    {
        #region Fields

        #endregion

        #region Methods

        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            // A null or empty path means nothing was exported, so no frame is built and no file is
            // opened.
            string path = DocumentTypeManager.ExportDocumentToFile(result.Connection);

            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            Image img;

            using(FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                img = Image.FromStream(fs);
            }

            return new FreEmbeddedImage(result, img);
        }

        #endregion
    }

    public class EmbeddedTextDocumentConnector : EmbeddedConnector
    {
        #region Fields

        #endregion

        #region Methods

        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            // Any failure while exporting or building the text frame is reported as an invalid
            // text or RTF document, and the caller gets no frame.
            try
            {
                byte[] data = DocumentTypeManager.ExportDocumentToBytes(result.Connection);

                return new FreEmbeddedText(result, data)
                {
                    EditConnection = result.Connection
                };
            }
            catch
            {
                UIManager.ShowErrorMessage(MsgResources.InvalidTextRtfDocument, false);
                return null;
            }
            
        }

        #endregion
    }
}
