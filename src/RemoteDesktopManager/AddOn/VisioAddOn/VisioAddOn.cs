/*
 * Registers Visio documents as a session add-on that can open a file in an external application or
 * inside an embedded viewer frame. ConnectExternal and CreateEmbeddedFrame both parse the same XML
 * parameters into VisioConfiguration and check that the file exists. Each returns null when
 * nothing is opened. The properties only describe the add-on to the host: identity, name,
 * keywords, category, icons and the two supported modes.
 */
using System;
using System.Drawing;
using Daldevel.RemoteDesktopManager.AddOn;
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Properties;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.AddOn.TextAddOn;

namespace RemoteDesktopManager.AddOn.VisioAddOn
{
    public class VisioAddOn : BaseSessionAddOn3
    {
        #region Constants

        /// <summary>
        /// AddOnID parses this string on every read, so the constant and the property always agree.
        /// </summary>
        public const string ADDON_ID = "{AE5119B6-5752-44C0-8AB5-B1C13D3C9645}";

        #endregion

        #region Properties

        public override string[] Keywords
        {
            get
            {
                return new string[] { "MICROSOFT", "OFFICE" };
            }
        }

        public override string AddOnDescription
        {
            get
            {
                return "Visio AddOn";
            }
        }

        public override Guid AddOnID
        {
            get
            {
                return new Guid(ADDON_ID);
            }
        }

        public override SessionAddOnConnectionCategory ConnectionCategory
        {
            get
            {
                return SessionAddOnConnectionCategory.Documents;
            }
        }

        public override Image LargeImage
        {
            get
            {
                return Resources.DocumentVisioLarge;
            }
        }

        public override string Name
        {
            get
            {
                return "Visio";
            }
        }

        public override Image SmallImage
        {
            get
            {
                return Resources.DocumentVisioSmall;
            }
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

        #endregion

        #region Methods

        /// <summary>
        /// Starts the file by its full path, so the application associated with its extension opens
        /// it; relative names resolve against the current directory. An empty file name returns
        /// null with no message. FromXml runs before the try, so its exceptions reach the caller.
        /// </summary>
        public override Process ConnectExternal(string parameters)
        {
            VisioConfiguration config = VisioConfiguration.FromXml(parameters);

            try
            {
                if (!string.IsNullOrEmpty(config.VisioFilename) )
                {
                    if (!File.Exists(Path.GetFullPath(config.VisioFilename)))
                    {
                        AddOnServices.ShowErrorMessage(MsgResources.TheFileDoesNotExist);
                        return null;
                    }

                    Process current = GetExternalProcess(Path.GetFullPath(config.VisioFilename));

                    // Process.Start returns null when no new process is created, which also ends
                    // in a null result.
                    if (current != null)
                    {
                        return current;
                    }
                }
            }
            catch (Exception ex)
            {
                AddOnServices.LogSilentError(ex);
                AddOnServices.ShowErrorMessage(MsgResources.UnableToOpenTheDocument);

                
            }

            return null;
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return new FreVisioConnectionSettings();
        }

        /// <summary>
        /// Only COMException is caught, so a viewer control that cannot be created leads to an
        /// install prompt, while other exceptions reach the caller. The file is checked by its full
        /// path, but the frame receives the name as configured.
        /// </summary>
        public override IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters)
        {
            VisioConfiguration config = VisioConfiguration.FromXml(parameters);

            try
            {
                if (!string.IsNullOrEmpty(config.VisioFilename))
                {
                    if (!File.Exists(Path.GetFullPath(config.VisioFilename)))
                    {
                        AddOnServices.ShowErrorMessage(MsgResources.TheFileDoesNotExist);
                        return null;
                    }

                    return new RemoteDesktopManager.AddOn.DocumentViewerAddOn.FreEmbeddedVisioBrowser(config.VisioFilename);
                }
                else
                {
                    return null;
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // activex not working or not installed.
                AddOnServices.LogSilentError(ex);
                // The prompt names the missing viewer, a download page, the host application name
                // and the Visio icon; no frame is returned.
                AddOnServices.ShowRequiredInstall(MsgResources.VisioViewerMustBeInstalled, "http://www.microsoft.com/downloads/en/details.aspx?displaylang=en&FamilyID=f9ed50b0-c7df-4fb8-89f8-db2932e624f7", AddOnServices.ApplicationName, Resources.DocumentVisioLarge);
                return null;
            }
        }

        /// <summary>
        /// Path.GetFullPath is applied again; for an already full path, as ConnectExternal passes,
        /// it returns the same path.
        /// </summary>
        private static Process GetExternalProcess(string arguments)
        {
            return Process.Start(Path.GetFullPath(arguments));
        }

        #endregion        
    }
}
