/*
 * PDF viewer choices; None is 0 and Default comes last (4).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PDFViewerType
    {
        None,
        AcrobatReader,
        PDFXViewer,
        PDFXViewerPro,
        Default
    }
}
