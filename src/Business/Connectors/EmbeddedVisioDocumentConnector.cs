/*
 * Opens a document from the connection in an embedded viewer. The document is first prepared into
 * a file name. An empty name aborts silently, and a missing file shows an error; both cases return
 * null. Construction failures wrapped in TargetInvocationException are logged and turned into an
 * install prompt chosen by the file's extension.
 */
using System;
using System.IO;
using System.Reflection;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn.DocumentViewerAddOn;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedVisioDocumentConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            var filename = DocumentTypeManager.PrepareDocument(result.Connection);

            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            if (File.Exists(Path.GetFullPath(filename)) == false)
            {
                UIManager.ShowErrorMessage(MsgResources.TheFileDoesNotExist);
                return null;
            }

            try
            {
                return new FreEmbeddedVisioBrowser(filename);
            }
            catch (TargetInvocationException exception)
            {
                LogManager.LogSilentError(exception);

                string extension = Path.GetExtension(filename);

                // This is a case-insensitive substring test against one concatenated extension
                // list. A match such as ".vsd" shows the drawing-viewer prompt; anything else
                // shows the general office prompt.
                if (string.IsNullOrEmpty(extension) == false && ".vsd.vdx.vss.vsx.vst.vtx.vsw.vdw".ToUpper().Contains(extension.ToUpper()))
                {
                    UIManager.ShowRequiredInstall(MsgResources.VisioViewerMustBeInstalled, @"http://office.microsoft.com/en-us/visio/", Resources.DocumentVisioLarge);
                }
                else
                {
                    UIManager.ShowRequiredInstall(MsgResources.MicrosoftOfficeMustBeInstalled, @"http://office.microsoft.com", Resources.DocumentOfficeLarge);
                }

            }

            return null;
        }
    }
}
