using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace RemoteDesktopManager.AddOn.PDFAddOn
{
    /// <summary>
    /// Stand-in for the PDF-XChange viewer control, which is not available here: the PDF is shown
    /// like FreEmbeddedPDFBrowser does.
    /// </summary>
    public class FreEmbeddedPDFXViewer : FreEmbeddedPDFBrowser
    {
        #region Constructors

        public FreEmbeddedPDFXViewer()
        {
        }

        public FreEmbeddedPDFXViewer(string filename, EmbededConnectionResult connectionResult)
            : base(filename, connectionResult)
        {
        }

        #endregion
    }
}
