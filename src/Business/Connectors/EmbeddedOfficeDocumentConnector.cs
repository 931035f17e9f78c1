/*
 * Builds embedded viewers for Office and PDF documents. Each CreateFrame gets the document path
 * from DocumentTypeManager and returns null for an empty path or a missing file. It then picks a
 * viewer by process bitness: a 32-bit process hosts the add-on control directly with the file
 * path, while a 64-bit process builds a new Connection describing the document and hands it to a
 * FreEmbedded32…Cmd frame. Construction failures are logged, an install prompt for the needed
 * viewer is shown, and null is returned.
 */
using System;
using System.IO;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedOfficeDocumentConnector : EmbeddedConnector
    {

        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            string filename = DocumentTypeManager.PrepareDocument(result.Connection);
            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            if (!File.Exists(Path.GetFullPath(filename)))
            {
                UIManager.ShowErrorMessage(MsgResources.TheFileDoesNotExist, false);
                return null;
            }

            FreEmbeddedView embeddedView;
            try
            {


                // In a 32-bit process the Office add-on browser is created in-process with the
                // file path; in a 64-bit process a new Connection whose CommandLine is the file
                // path is wrapped as a CommandLine result for FreEmbedded32OfficeCmd. Any other
                // architecture gets null with no message.
                if (SystemUtils.RunningInX86)
                {
                    embeddedView = new global::RemoteDesktopManager.AddOn.OfficeAddOn.FreEmbeddedOfficeBrowser(filename, result);
                }
                else if (SystemUtils.RunningInX64)
                {
                    Connection connection = new Connection();
                    connection.CommandLine = filename;

                    EmbededConnectionResult connectionResult = new EmbededConnectionResult(ConnectionType.CommandLine, connection, OpenConnectionMode.Embedded);
                    embeddedView = new FreEmbedded32OfficeCmd(connectionResult);
                }
                else
                {
                    embeddedView = null;
                }
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                LogManager.LogSilentError(ex, true);

                string ext = Path.GetExtension(filename);

                // The extension is matched, case-insensitively, as a substring of the joined Visio
                // list; e.g. ".Vsd" upper-cases to ".VSD" and is found. Anything else gets the
                // VisioViewer prompt's sibling, the MicrosoftOfficeMustBeInstalled prompt.
                if (!String.IsNullOrEmpty(ext) && ".vsd.vdx.vss.vsx.vst.vtx.vsw.vdw".ToUpper().Contains(ext.ToUpper()))
                {
                    UIManager.ShowRequiredInstall(MsgResources.VisioViewerMustBeInstalled, "http://office.microsoft.com/en-us/visio/", Resources.DocumentVisioLarge);
                }
                else
                {
                    UIManager.ShowRequiredInstall(MsgResources.MicrosoftOfficeMustBeInstalled, "http://office.microsoft.com", Resources.DocumentOfficeLarge);
                }

                embeddedView = null;
            }

            return embeddedView;
        }
    }


    /// <summary>
    /// Chooses among three PDF viewer frames from the document's PDFViewer setting. Any other
    /// value, such as None, tries the AcrobatReader frame first and falls back to the PDFXViewer
    /// frame on COMException.
    /// </summary>
    public class EmbeddedPDFDocumentConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            string filename = DocumentTypeManager.PrepareDocument(result.Connection);

            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            if (!File.Exists(Path.GetFullPath(filename)))
            {
                UIManager.ShowErrorMessage(MsgResources.TheFileDoesNotExist, false);
                return null;
            }

            PDFViewerType pdfViewerType = result.Connection.Document.PDFViewer;
            FreEmbeddedView embeddedView;
            try
            {
                if (SystemUtils.RunningInX86)
                {
                    // The 32-bit branch hosts the add-on PDF controls in-process, passing the file
                    // path and the original result.
                    switch (pdfViewerType)
                    {
                        case PDFViewerType.AcrobatReader:
                            embeddedView = new global::RemoteDesktopManager.AddOn.PDFAddOn.FreEmbeddedPDFBrowser(filename, result);
                            break;
                        case PDFViewerType.PDFXViewer:
                            embeddedView = new global::RemoteDesktopManager.AddOn.PDFAddOn.FreEmbeddedPDFXViewer(filename, result);
                            break;
                        case PDFViewerType.PDFXViewerPro:
                            embeddedView = new global::RemoteDesktopManager.AddOn.PDFAddOn.FreEmbeddedPDFXViewerPro(filename, result);
                            break;
                        default:
                            // Only the Acrobat frame's COMException is caught here; if the
                            // PDFXViewer retry also throws, the outer handler reports it.
                            try
                            {
                                embeddedView = new global::RemoteDesktopManager.AddOn.PDFAddOn.FreEmbeddedPDFBrowser(filename, result);
                            }
                            catch (System.Runtime.InteropServices.COMException)
                            {
                                embeddedView = new global::RemoteDesktopManager.AddOn.PDFAddOn.FreEmbeddedPDFXViewer(filename, result);
                            }
                            break;
                    }
                }
                else if (SystemUtils.RunningInX64)
                {
                    Connection connection = new Connection();
                    global::RemoteDesktopManager.AddOn.PDFAddOn.PDFConfiguration pdfConfiguration = new global::RemoteDesktopManager.AddOn.PDFAddOn.PDFConfiguration();
                    // The enum value is cast straight to the add-on's PDFViewerKind, so both enums
                    // must keep matching numeric values.
                    pdfConfiguration.PDFViewer = (global::RemoteDesktopManager.AddOn.PDFAddOn.PDFConfiguration.PDFViewerKind)result.Connection.Document.PDFViewer;
                    pdfConfiguration.PdfFilename = filename;
                    // The viewer choice and path travel as XML in AddOn.Properties of a new
                    // Connection; the 64-bit frames receive this AddOn result, not the original
                    // connection.
                    connection.AddOn.Properties = pdfConfiguration.ToXml();
                    EmbededConnectionResult connectionResult = new EmbededConnectionResult(ConnectionType.AddOn, connection, OpenConnectionMode.Embedded);

                    switch (pdfViewerType)
                    {
                        case PDFViewerType.AcrobatReader:
                            embeddedView = new FreEmbedded32PDFBrowserCmd(connectionResult);
                            break;
                        case PDFViewerType.PDFXViewer:
                            embeddedView = new FreEmbedded32PDFXViewerCmd(connectionResult);
                            break;
                        case PDFViewerType.PDFXViewerPro:
                            embeddedView = new FreEmbedded32PDFXViewerProCmd(connectionResult);
                            break;
                        default:
                            try
                            {
                                embeddedView = new FreEmbedded32PDFBrowserCmd(connectionResult);
                            }
                            catch (System.Runtime.InteropServices.COMException)
                            {
                                embeddedView = new FreEmbedded32PDFXViewerCmd(connectionResult);
                            }
                            break;
                    }
                }
                else
                {
                    embeddedView = null;
                }



            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                LogManager.LogSilentError(ex, true);
                // None and AcrobatReader lead to the AdobeReaderPdfMustBeInstalled prompt and the
                // PDFXViewer kinds to the PDFXChangeViewerMustBeInstalled prompt; null is returned
                // either way.
                if (pdfViewerType == PDFViewerType.None || pdfViewerType == PDFViewerType.AcrobatReader)
                {
                    UIManager.ShowRequiredInstall(MsgResources.AdobeReaderPdfMustBeInstalled, "http://www.adobe.com/go/EN_US-H-GET-READER", Resources.DocumentPDFLarge);
                }
                else
                {
                    UIManager.ShowRequiredInstall(MsgResources.PDFXChangeViewerMustBeInstalled, "http://www.tracker-software.com/downloads/PDFXVwer.exe", Resources.DocumentPDFLarge);
                }

                embeddedView = null;
            }

            return embeddedView;
        }
    }
}
