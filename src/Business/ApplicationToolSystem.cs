/*
 * Describes a built-in tool that launches an executable. Execute expands variables in the stored
 * path, starts it through the shell with the stored parameters, and shows an error message when
 * Windows cannot start it. GetImage picks the tool's images in order of preference: a user-set
 * icon first, then a named image from the image manager, then the icon of the executable itself.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using Daldevel.RemoteDesktopManager.Controls;
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ApplicationToolSystem : BaseApplicationTool
    {
        #region Properties

        public Image Icon { get; set; }

        public string IconName { get; set; }

        public override bool IsSystem
        {
            get
            {
                return true;
            }
        }

        public override Image LargeImage
        {
            get
            {
                return GetImage(32);
            }
        }

        public override Image SmallImage
        {
            get
            {
                return GetImage(16);
            }
        }

        #endregion Properties
        #region Methods

        public override void Execute()
        {
            try
            {
                string exe = VariableManager.ExpandVariables(Executable);

                ProcessStartInfo psi = new ProcessStartInfo(exe);
                // Shell execution lets the expanded path be a document or a name the shell
                // resolves, not only a full path to an executable file.
                psi.UseShellExecute = true;
                psi.Arguments = Parameters;

                if (File.Exists(exe))
                {
                    Process.Start(psi);
                }
                else
                {
                    // When the expanded path is not found as a file, the start is retried inside a
                    // Wow64RedirectionDisabler scope, so the path is looked up with file-system
                    // redirection disabled while the using block is open.
                    using (new Wow64RedirectionDisabler(100))
                    {
                        Process.Start(psi);
                    }
                }
            }
            catch (Win32Exception)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindTheExecutable, false);
            }
        }

        /// <summary>
        /// defaultWidth chooses the size: values above 16 select the "Large" named image, otherwise
        /// the "Small" one. For example, LargeImage passes 32 and asks for IconName + "Large". The
        /// same width is handed to the image manager when it falls back to the executable's icon.
        /// </summary>
        private Image GetImage(int defaultWidth)
        {
            // Check for custom user icon
            if (Icon != null)
                return Icon;

            Image img = null;

            // Check App icon name
            if (!string.IsNullOrEmpty(IconName))
            {
                if (defaultWidth > 16)
                    img = ImageManager.GetImage(IconName + "Large");
                else
                    img = ImageManager.GetImage(IconName + "Small");
            }

            if (img != null)
                return img;

            string exe = VariableManager.ExpandVariables(Executable);

            // Take default file icon
            if (System.IO.File.Exists(exe))
                return ImageManager.GetImage(exe, defaultWidth);

            return ImageManager.GetImage(exe, defaultWidth);
        }

        #endregion Methods
    }
}
