/*
 * Opens a session's PDF document in an external program or in an embedded viewer frame. Both entry
 * points parse the XML parameters into a PDFConfiguration. ConnectExternal downloads an http or
 * https PdfFilename to the temp directory with GetPDFTempFile, optionally sending the current
 * user's default credentials, and then launches the local file. CreateEmbeddedFrame picks a frame
 * from PDFViewer: directly in a 32-bit process, or through a FreEmbedded32...Cmd frame in a 64-bit
 * process. It turns COM failures into an install prompt for the configured viewer, and an empty
 * PdfFilename makes both methods return null without a message.
 */
using System;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.IO;
using System.Web;
using System.Net;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn.PDFAddOn;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Forms;

namespace RemoteDesktopManager.AddOn.PDFAddOn
{
    public class PDFAddOn : BaseSessionAddOn3
    {
        public const string ADDON_ID = "{040D2392-51A1-4E9A-A1D7-C88C5A9AD0DD}";

        public override string AddOnDescription
        {
            get { return "PDF AddOn"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override SessionAddOnConnectionCategory ConnectionCategory
        {
            get { return SessionAddOnConnectionCategory.Documents; }
        }

        public override string[] Keywords
        {
            get { return new String[] { "ADOBE", "ACROBAT" }; }
        }

        public override System.Drawing.Image LargeImage
        {
            get { return Resources.DocumentPDFLarge; }
        }

        public override string Name
        {
            get { return "PDF"; }
        }

        public override System.Drawing.Image SmallImage
        {
            get { return Resources.DocumentPDFSmall; }
        }

        public override bool SupportEmbedded
        {
            get
            {
                return true;
            }
        }

        public override bool SupportExternal
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Downloads the URL into the shared temp directory under the last segment of its path, so
        /// a later download with the same name overwrites that copy. Returns the local path, or
        /// null when the URL has no file name, the file is missing afterwards, or an exception is
        /// logged and shown.
        /// </summary>
        public static string GetPDFTempFile(string httpFilename, bool useDefaultCredentials)
        {
            using (new WaitCursor())
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                string originalFileName = Path.GetFileName(httpFilename);

                if (string.IsNullOrEmpty(originalFileName))
                    return null;

                string currentFilePath = FileUtils.Combine(FileManager.TempDirectory, originalFileName);

                try
                {
                    WebClient wc = new WebClient();

                    if (useDefaultCredentials)
                    {
                        // Sends the credentials of the account the process runs under, so servers
                        // that use integrated Windows authentication can accept the request.
                        wc.Credentials = CredentialCache.DefaultCredentials;
                    }

                    wc.DownloadFile(httpFilename, currentFilePath);

                    if (File.Exists(currentFilePath))
                    {
                        return currentFilePath;
                    }

                    return null;
                }
                catch (Exception ex)
                {
                    AddOnServices.LogSilentError(ex);

                    AddOnServices.ShowErrorMessage(String.Format(Daldevel.RemoteDesktopManager.Properties.MsgResources.UnableToRetrieveX, originalFileName));
                    return null;
                }
            }
        }

        public static bool IsValidWebUrl(string url)
        {
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                return false;
            }

            if (url.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) ||
                url.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the Office add-on, this override takes only the parameters and returns the
        /// started Process itself rather than a wrapped result.
        /// </summary>
        public override System.Diagnostics.Process ConnectExternal(string parameters)
        {
            PDFConfiguration pdfConfiguration = PDFConfiguration.FromXml(parameters);

            try
            {
                // An empty or missing PdfFilename skips all of the steps below and returns null
                // with no message.
                if (!string.IsNullOrEmpty(pdfConfiguration.PdfFilename))
                {
                    if (IsValidWebUrl(pdfConfiguration.PdfFilename))
                    {
                        // For a web address the document is first saved locally, and the local
                        // path replaces PdfFilename for the existence check and launch. A null
                        // path means the download has already shown its error.
                        string path = PDFAddOn.GetPDFTempFile(pdfConfiguration.PdfFilename, pdfConfiguration.UseDefaultCredentials);

                        if (string.IsNullOrEmpty(path))
                            return null;

                        pdfConfiguration.PdfFilename = path;
                    }

                    if (!File.Exists(Path.GetFullPath(pdfConfiguration.PdfFilename)))
                    {
                        AddOnServices.ShowErrorMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.TheFileDoesNotExist);
                        return null;
                    }

                    // The shell opens the file with its associated program; a null from
                    // Process.Start is returned as null.
                    System.Diagnostics.Process process = GetExternalProcess(Path.GetFullPath(pdfConfiguration.PdfFilename));
                    return process != null ? process : null;
                }
            }
            catch (Exception ex)
            {
                AddOnServices.LogSilentError(ex);
                // Exceptions are reported with ShowValidationMessage, while the missing-file case
                // above uses ShowErrorMessage.
                AddOnServices.ShowValidationMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.UnableToOpenTheDocument);
            }

            return null;
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return new FrePDFConnectionSettings();
        }

        public override IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters)
        {
            // Parsing runs before the try, so exceptions from FromXml reach the caller.
            PDFConfiguration pdfConfiguration = PDFConfiguration.FromXml(parameters);

            try
            {
                if (!string.IsNullOrEmpty(pdfConfiguration.PdfFilename))
                {
                    // A URL is passed on without a download or an existence check; only local
                    // paths must exist.
                    if (!IsValidWebUrl(pdfConfiguration.PdfFilename) && !File.Exists(Path.GetFullPath(pdfConfiguration.PdfFilename)))
                    {
                        AddOnServices.ShowErrorMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.TheFileDoesNotExist);
                        return null;
                    }

                    // In a 32-bit process the frame for the configured PDFViewer is created
                    // in-process.
                    if (SystemUtils.RunningInX86)
                    {
                        switch (pdfConfiguration.PDFViewer)
                        {
                            case PDFConfiguration.PDFViewerKind.AcrobatReader:
                                return new FreEmbeddedPDFBrowser();
                            case PDFConfiguration.PDFViewerKind.PDFXViewer:
                                return new FreEmbeddedPDFXViewer();
                            case PDFConfiguration.PDFViewerKind.PDFXViewerPro:
                                return new FreEmbeddedPDFXViewerPro();
                            // Any value not named in the cases first tries the AcrobatReader
                            // frame. It falls back to the PDFXViewer frame when that constructor
                            // throws a COMException, and a COMException from the fallback reaches
                            // the outer catch.
                            default:
                                try
                                {
                                    return new FreEmbeddedPDFBrowser();
                                }
                                catch (System.Runtime.InteropServices.COMException)
                                {
                                    return new FreEmbeddedPDFXViewer();
                                }
                        }
                    }
                    else if (SystemUtils.RunningInX64)
                    {
                        Daldevel.RemoteDesktopManager.Business.Connection connection = new Daldevel.RemoteDesktopManager.Business.Connection();
                        // The full parameters XML goes into the connection's add-on properties, so
                        // the 32-bit host frame receives the whole configuration rather than just
                        // a path.
                        connection.AddOn.Properties = parameters;
                        Daldevel.RemoteDesktopManager.Business.Connectors.Results.EmbededConnectionResult result = new Daldevel.RemoteDesktopManager.Business.Connectors.Results.EmbededConnectionResult(ConnectionType.AddOn, connection, OpenConnectionMode.Embedded);

                        switch (pdfConfiguration.PDFViewer)
                        {
                            case PDFConfiguration.PDFViewerKind.AcrobatReader:
                                return new Daldevel.RemoteDesktopManager.Frames.Embedded.FreEmbedded32PDFBrowserCmd(result);
                            case PDFConfiguration.PDFViewerKind.PDFXViewer:
                                return new Daldevel.RemoteDesktopManager.Frames.Embedded.FreEmbedded32PDFXViewerCmd(result);
                            case PDFConfiguration.PDFViewerKind.PDFXViewerPro:
                                return new Daldevel.RemoteDesktopManager.Frames.Embedded.FreEmbedded32PDFXViewerProCmd(result);
                            // This uses the same fallback order as the 32-bit branch, with the Cmd
                            // host frames.
                            default:
                                try
                                {
                                    return new Daldevel.RemoteDesktopManager.Frames.Embedded.FreEmbedded32PDFBrowserCmd(result);
                                }
                                catch (System.Runtime.InteropServices.COMException)
                                {
                                    return new Daldevel.RemoteDesktopManager.Frames.Embedded.FreEmbedded32PDFXViewerCmd(result);
                                }
                        }
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Reached when the chosen viewer, or the fallback, cannot be created through COM.
                // The prompt follows the configured value: the enum's zero value or AcrobatReader
                // gets AdobeReaderPdfMustBeInstalled, and any other value gets
                // PDFXChangeViewerMustBeInstalled.
                AddOnServices.LogSilentError(ex);

                if ((int)pdfConfiguration.PDFViewer == 0 || pdfConfiguration.PDFViewer == PDFConfiguration.PDFViewerKind.AcrobatReader)
                {
                    AddOnServices.ShowRequiredInstall(Daldevel.RemoteDesktopManager.Properties.MsgResources.AdobeReaderPdfMustBeInstalled, "http://www.adobe.com/go/EN_US-H-GET-READER", AddOnServices.ApplicationName, Resources.DocumentPDFLarge);
                }
                else
                {
                    AddOnServices.ShowRequiredInstall(Daldevel.RemoteDesktopManager.Properties.MsgResources.PDFXChangeViewerMustBeInstalled, "http://www.tracker-software.com/downloads/PDFXVwer.exe", AddOnServices.ApplicationName, Resources.DocumentPDFLarge);
                }
            }

            // Also reached when neither RunningInX86 nor RunningInX64 is set.
            return null;
        }

        static System.Diagnostics.Process GetExternalProcess(string arguments)
        {
            return System.Diagnostics.Process.Start(arguments);
        }
    }
}
