using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace RemoteDesktopManager.AddOn.PDFAddOn
{
    /// <summary>
    /// Stand-in for the PDF-XChange viewer (Pro) control, which is not available here: the PDF is shown
    /// like FreEmbeddedPDFBrowser does.
    /// </summary>
    public class FreEmbeddedPDFXViewerPro : FreEmbeddedPDFBrowser
    {
        #region Constructors

        public FreEmbeddedPDFXViewerPro()
        {
        }

        public FreEmbeddedPDFXViewerPro(string filename, EmbededConnectionResult connectionResult)
            : base(filename, connectionResult)
        {
        }

        #endregion
    }
}
