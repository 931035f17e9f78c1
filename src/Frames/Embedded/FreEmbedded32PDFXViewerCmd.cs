using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Stand-in for the PDF-XChange viewer run through the 32-bit host: the PDF is shown like
    /// FreEmbedded32PDFBrowserCmd does.
    /// </summary>
    public class FreEmbedded32PDFXViewerCmd : FreEmbedded32PDFBrowserCmd
    {
        public FreEmbedded32PDFXViewerCmd(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }
    }
}
