/*
 * Opens a session's Office-type document either in an external program or in an embedded frame.
 * ConnectExternal and CreateEmbeddedFrame both parse the session's XML parameters into an
 * OfficeConfiguration and call Prepare to resolve the path. Prepare exports the session's
 * attachment to a file when the document is stored there. Before an external launch, an http or
 * https path is downloaded to the temp directory by DownloadWebFile, while the embedded frame
 * receives the URL as it is. Failures that are caught are logged silently, shown through
 * AddOnServices messages, and end in a null result.
 */
using System;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System.IO;
using System.Reflection;
using System.Web;
using System.Net;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Forms;

namespace RemoteDesktopManager.AddOn.OfficeAddOn
{
    public class OfficeAddOn : BaseSessionAddOn3
    {
        public const string ADDON_ID = "{1619150F-6EF6-4850-98F7-5E335B72DFB2}";

        public override string AddOnDescription
        {
            get { return "Microsoft Office AddOn (Word, Excel and Power Point)"; }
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
            get { return new String[] { "WORD", "EXCEL", "POWERPOINT", "MICROSOFT", "VISIO" }; }
        }

        public override System.Drawing.Image LargeImage
        {
            get { return Resources.DocumentOfficeLarge; }
        }

        public override string Name
        {
            get { return "Office (Word, Excel and Power Point)"; }
        }

        public override System.Drawing.Image SmallImage
        {
            get { return Resources.DocumentOfficeSmall; }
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

        public static string DownloadWebFile(string httpFilename)
        {
            using (new WaitCursor())
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                string originalFileName = Path.GetFileName(httpFilename);

                if (string.IsNullOrEmpty(originalFileName))
                    return null;

                string currentFilePath = FileUtils.Combine(FileManager.TempDirectory, originalFileName);

                // ConnectExternal marks each downloaded copy read-only, so the flag is cleared
                // first to let DownloadFile overwrite a same-named file left by an earlier launch.
                FileUtils.SetFileReadOnly(currentFilePath, false);

                try
                {
                    WebClient wc = new WebClient();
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

        public override ExternalConnectionAddOnResult ConnectExternal(string parameters, ISession2 session)
        {
            // Parsing runs before the try, so any exception from FromXml is not caught by this
            // method.
            OfficeConfiguration officeConfiguration = OfficeConfiguration.FromXml(parameters);

            try
            {
                string path = Prepare(session, officeConfiguration);

                if (string.IsNullOrEmpty(path))
                    return null;

                if (IsValidWebUrl(path))
                {
                    string filePath = OfficeAddOn.DownloadWebFile(path);

                    if (string.IsNullOrEmpty(filePath))
                        return null;

                    // The local copy is made read-only before launch, and DownloadWebFile clears
                    // the flag on the next download to the same name. Setting Filename changes
                    // only this parsed configuration, not the parameters string.
                    FileUtils.SetFileReadOnly(filePath, true);
                    officeConfiguration.Filename = filePath;
                    path = filePath;
                }

                // The full path is used because a relative Filename is resolved against the
                // process's current directory.
                if (!File.Exists(Path.GetFullPath(path)))
                {
                    AddOnServices.ShowErrorMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.TheFileDoesNotExist);
                    return null;
                }

                // Process.Start on a document path opens it with the program the shell associates
                // with its extension. It returns null when no new process is started, and then
                // this method returns null as well.
                System.Diagnostics.Process process = GetExternalProcess(Path.GetFullPath(path));
                return process != null ? new ExternalConnectionAddOnResult(process) : null;
            }
            catch (Exception ex)
            {
                AddOnServices.LogSilentError(ex);
                AddOnServices.ShowErrorMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.UnableToOpenTheDocument);
            }

            return null;
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return new FreOfficeConnectionSettings();
        }

        public override IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters, ISession2 session)
        {
            // Unlike ConnectExternal, parsing and Prepare run outside the try here, so a failed
            // attachment export reaches the caller.
            OfficeConfiguration officeConfiguration = OfficeConfiguration.FromXml(parameters);
            string path = Prepare(session, officeConfiguration);

            try
            {
                if (string.IsNullOrEmpty(path))
                    return null;

                // Web URLs skip the existence check and reach the frame without being downloaded;
                // only local paths must exist.
                if (!IsValidWebUrl(path) && !File.Exists(Path.GetFullPath(path)))
                {
                    AddOnServices.ShowErrorMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.TheFileDoesNotExist);
                    return null;
                }

                // In a 32-bit process the document is hosted directly. In a 64-bit process the
                // path becomes the CommandLine of a Connection and is hosted through
                // FreEmbedded32OfficeCmd. If neither flag is set, control falls through to the
                // final return null.
                if (SystemUtils.RunningInX86)
                {
                    return new FreEmbeddedOfficeBrowser(path, null);
                }
                else if (SystemUtils.RunningInX64)
                {
                    Daldevel.RemoteDesktopManager.Business.Connection connection = new Daldevel.RemoteDesktopManager.Business.Connection();
                    connection.CommandLine = path;
                    Daldevel.RemoteDesktopManager.Business.Connectors.Results.EmbededConnectionResult result = new Daldevel.RemoteDesktopManager.Business.Connectors.Results.EmbededConnectionResult(ConnectionType.CommandLine, connection, OpenConnectionMode.Embedded);
                    return new Daldevel.RemoteDesktopManager.Frames.Embedded.FreEmbedded32OfficeCmd(result);
                }
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Only a TargetInvocationException is handled here; any other exception propagates
                // to the caller.
                AddOnServices.LogSilentError(ex);

                // The extension and the concatenated extension list are both upper-cased and
                // matched as a substring. For example, a path ending in .vsd gives .VSD, which is
                // found in the list and selects the VisioViewerMustBeInstalled prompt; any other
                // extension gets the MicrosoftOfficeMustBeInstalled prompt.
                String extension = System.IO.Path.GetExtension(path);
                //documents with extensions Visio
                if (!string.IsNullOrEmpty(extension) && ".vsd.vdx.vss.vsx.vst.vtx.vsw.vdw".ToUpper().Contains(extension.ToUpper()))
                {
                    AddOnServices.ShowRequiredInstall(Daldevel.RemoteDesktopManager.Properties.MsgResources.VisioViewerMustBeInstalled, "http://office.microsoft.com/en-us/visio/", AddOnServices.ApplicationName, Resources.DocumentOfficeLarge);
                }
                else
                {
                    AddOnServices.ShowRequiredInstall(Daldevel.RemoteDesktopManager.Properties.MsgResources.MicrosoftOfficeMustBeInstalled, "http://office.microsoft.com", AddOnServices.ApplicationName, Resources.DocumentOfficeLarge);
                }
            }

            return null;
        }

        static System.Diagnostics.Process GetExternalProcess(string arguments)
        {
            return System.Diagnostics.Process.Start(arguments);
        }

        /// <summary>
        /// Returns the path to open. For DocumentDataMode.EmbeddedInAttachment, AttachmentManager
        /// exports the session's attachment, keyed by session.ID, and its returned path is used.
        /// Otherwise Filename is returned unchanged, and it may be a local path or a URL.
        /// </summary>
        static string Prepare(ISession2 session, OfficeConfiguration officeConfiguration)
        {
            if (officeConfiguration.DocumentDataMode == DocumentDataMode.EmbeddedInAttachment)
                return AttachmentManager.ExportToFileEmbeddedAttachment(session.ID.ToString(), string.Empty, true, officeConfiguration.Filename);
            else
                return officeConfiguration.Filename;
        }
    }
}
